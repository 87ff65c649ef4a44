/*
 * Serves one mainboard model by turning numbered setting and readout requests into hardware access
 * through service objects: SMBus byte reads and writes for voltage regulators, monitor-chip
 * registers for fans, temperatures and sensor voltages, CMOS bit fields, PCI configuration ports
 * and named BIOS items. The constructor builds the option and voltage tables in parallel, then
 * locates the VTT item and snapshots default fan registers. Getters cache into fields and touch
 * hardware only when bHWAction is true and SystemInfor returns a non-empty label for the item,
 * which acts as the per-feature switch. Voltage settings travel as table indices shared by
 * getVolCount, getVol, setVol, getVolDefault and the warning methods.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;

namespace CommandCenter.MB.X79
{
    /// <summary>
    /// Voltage items are kept as paired lists built in the same loop: a display list in units of
    /// 1/VOLT_UNIT and, for SMBus-driven items, a byte list holding the register value for the same
    /// index, so index k of Vol3 and of Vol3ToSMBVal always describe one setting.
    /// Core-count-dependent calls read m_CoreNo, which stays 0 until getCPUCoreAndThreadNumber has
    /// run, so that call must come before getCoreTemperature, the turbo-ratio calls and
    /// setCoreCPUMutilper.
    /// </summary>
    class MS7736 : Mainboard
    {
        #region enum
        /// <summary>
        /// SMBus slave address and register pairs used with the SMBus service and with uP1618.
        /// Several names share a number: VOL1_SLV, VOL2_SLV and CPU_PHASE are the same slave, and
        /// slaves 0x20, 0x26 and 0x28 each carry one VOLn item on port 3 plus two REFVOL items on
        /// ports 1 and 2. The members are only ever cast to int here, so duplicate values cause no
        /// ambiguity in this code.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0x8A,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0x28,
            VOL3_PORT = 0x03,
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x22,
            VOL6_PORT = 0x03,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x01,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x02,
            REFVOL3_SLV = 0x20,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x20,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x28,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x28,
            REFVOL6_PORT = 0x02,
            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 0x01,
            REFVOL8_SLV = 0x2A,
            REFVOL8_PORT = 0x02,
            REFVOL9_SLV = 0x24,
            REFVOL9_PORT = 0x01,
            REFVOL10_SLV = 0x24,
            REFVOL10_PORT = 0x02,
            CPU_PHASE = 0x8A,
            /// <summary>
            /// POWER_METER and HW_MONITOR2 share 0x5C, the same number passed to the comm service
            /// constructor alongside 0x5A, which equals HW_MONITOR3.
            /// </summary>
            POWER_METER = 0x5C,
            LED = 0x32,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
            POWERGEN = 0x00,
            GENIE4155 = 0x1C,
        }

        /// <summary>
        /// Limits in the same integer units as the voltage tables, so Vol1_Upper 145000 reads 1.45
        /// once divided by VOLT_UNIT. IsWarningLevel flags entries above an Upper value, and
        /// getWarningLevel picks the entry nearest to it as maxIndex. The Lower values are 0, below
        /// every entry the shown tables produce.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The 95 to 110 band matches the 95f and 110f literals that getWarningLevel searches
            /// for in the base-clock table.
            /// </summary>
            FSB_Upper = 110,
            FSB_Lower = 95,
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            Vol2_Upper = 145000,
            Vol2_Lower = 0,
            Vol3_Upper = 173500,
            Vol3_Lower = 0,
            Vol4_Upper = 173500,
            Vol4_Lower = 0,
            Vol5_Upper = 135000,
            Vol5_Lower = 0,
            Vol6_Upper = 210000,
            Vol6_Lower = 0,
            RefVol_Upper = 80000,
            RefVol_Lower = 0,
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

        /// <summary>
        /// Selectors for getPowerCardValue; the amp and watt methods read all three and apply a
        /// separate scale and offset to each.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }
        #endregion

        /// <summary>
        /// Passed as the trailing argument to the uP1618 VCore offset read and to setVCore.
        /// </summary>
        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns table integers into displayed values: 120000 / 100000 gives 1.2,
        /// which getVolCount prints as "1.2000" and getVol returns as 1.2.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

        #region property
        /// <summary>
        /// Cached readings. Each getter rewrites its field only when called with bHWAction true and
        /// the item's SystemInfor label is non-empty; otherwise it returns the last stored value,
        /// which starts at 0. Vol fields hold table values in VOLT_UNIT units, RefVol fields the
        /// Vref table values.
        /// </summary>
        long m_Vol1 = 0;
        long m_Vol2 = 0;
        long m_Vol3 = 0;
        long m_Vol4 = 0;
        long m_Vol5 = 0;
        long m_Vol6 = 0;
        float m_RefVol1 = 0;
        float m_RefVol2 = 0;
        float m_RefVol3 = 0;
        float m_RefVol4 = 0;
        float m_RefVol5 = 0;
        float m_RefVol6 = 0;
        float m_RefVol7 = 0;
        float m_RefVol8 = 0;
        float m_RefVol9 = 0;
        float m_RefVol10 = 0;
        float m_GPUFrequency = 0;

        float m_CPUSensorVolt = 0;
        float m_33SensorVolt = 0;
        float m_5SensorVolt = 0;
        float m_12SensorVolt = 0;
        float m_GPUSensorVolt = 0;

        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper: whichever was last called with bHWAction
        /// true decides what both return afterwards, and getCPUCoreFreq reads it without
        /// refreshing.
        /// </summary>
        float  m_CPUMutilper = 0;
        int m_OCGenie = 0;
        /// <summary>
        /// Filled by getCPUCoreAndThreadNumber and read by every core-count-dependent forwarder; 0
        /// before that call.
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
        int m_CPUFan = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;
        double m_Iin = 0;
        double m_Iout = 0;
        double m_Vin = 0;
        double m_Vout = 0;
        float m_HWVol1 = 0;
        float m_HWVol2 = 0;
        float m_HWVol3 = 0;
        float m_HWVol4 = 0;
        float m_HWVol5 = 0;
        float m_HWVol6 = 0;
        /// <summary>
        /// Packed phase state: for m_Phase1 bit 4 is the non-auto flag and the low nibble the phase
        /// count; for the others the value shifted right by four indexes csPhase2To6.
        /// </summary>
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        int m_svid = 0;

        /// <summary>
        /// Stored mode numbers; setGPMode only records the value and runGPMode applies it.
        /// </summary>
        int GPMode = 0;
        int OCMode = 0;

        /// <summary>
        /// Cached LED states; getPhaseLED returns the inverse of these, so a stored true reads back
        /// as off.
        /// </summary>
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;
        #endregion

        #region local variable
        /// <summary>
        /// Service objects created once in the constructor and shared by all methods. read_INI
        /// points at a configuration file that setFanTempControl writes and GetDefaultFanMode
        /// reads, linking the two across program runs.
        /// </summary>
        Class.Class_INI read_INI = null;
        Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class.Class_MSISMBService Class_MSISMBService = null;
        Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class.Class_MSICPUService Class_MSICPUService = null;
        Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Helpers built in the constructor on top of the same service instances, so they see the
        /// same hardware handles as this class.
        /// </summary>
        DDR.Timing.DDRTIMING ddrtiming = null;
        CPU.CPU CPU = null;
        UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Position and item number of the VTT voltage found by the constructor; -1 means not
        /// found, and runGPMode skips the voltage restore while either is negative.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        /// <summary>
        /// Option strings for getVolCount, filled by buildTable during construction; each list
        /// belongs to exactly one buildTable case.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed byte sequences built once in the constructor; apsconfig is handed unchanged to
        /// uP1618 for phase checks and phase writes.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit runs; get/setFanLimit index it directly.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Register snapshots taken in the constructor. DefaultValue[0] is the fan-mode byte read
        /// by GetDefaultFanMode, entries 1 to 12 are four values per fan for the first three fans,
        /// and 13 to 15 are their control defaults; hw1DefaultValue[0] and [1] serve fans 3 and 4.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        List<int> hw3DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list reused by the core-ratio and core-frequency fallbacks; it is cleared and
        /// refilled on each fallback.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// The same list instance is passed by reference to every GetBIOS and GetBIOSB call.
        /// </summary>
        List<string> slTemp = new List<string>();

        int MBID = 0;
        int MBVER = 0;
        string sMB = "";
        string sCPUID = "";
        string sMarketName = "";
        string sCPUName = "";
        /// <summary>
        /// Set in the constructor before the tables are built, because buildVolTable5 picks its
        /// voltage range from it.
        /// </summary>
        bool bIvyBridge_E = false;
        #endregion
        /// <summary>
        /// Converts a raw sensor byte to an integer through one of two quadratics split at 128,
        /// truncating toward zero. Traced: 0 gives 60, 100 gives -13 + 88.32 + 60.623 = 135.943 so
        /// 135, 127 gives 151, 128 gives 48, and 200 gives -116 - 24.14 + 111.63 = -28.51 so -28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double result;
            if (MOSTemp < 128)
            {
                // MOSTemp is a byte, so the product is computed as an int before the double
                // multiply and cannot overflow for 0 to 255.
                result = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * (MOSTemp) + 60.623;
            }
            else
            {
                result = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * (MOSTemp) + 111.63;
            }
            return (int)result;
        }
        /// <summary>
        /// Order matters: the comm service must exist before the CPU and DDR helpers receive it,
        /// the CPU name must be read before the tables are built, and the tables must exist before
        /// the VTT scan looks up a position in them. The constructor blocks until all table
        /// building finishes.
        /// </summary>
        public MS7736(string _sMB)
        {
            sMB = _sMB;
	        this.Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "X79", 1, 1, 0, 0, 0, 0x5C, 0x5A, 0x04);
            read_INI = new Class.Class_INI(@"C:\PELRAVEL\Command Center\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("IDT9FGL1216", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            CPU = new CPU.Intel.SandyBridgeCPU_EP.SandyBridgeCPU_EP(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(129), 4, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // Reads the CPU name strings now because buildVolTable5, run inside the parallel loop
            // below, shifts its whole range when bIvyBridge_E is set.
            Class_MSICPUService.getCPUInfo_Name(ref sCPUID, ref sMarketName, ref sCPUName);
            bIvyBridge_E = sCPUName.IndexOf("Intel Ivy Bridge-E") != -1;

            // Runs buildTable for every item number 0 to 60 on pool threads and returns only after
            // all have finished. Switch labels are distinct, so each number enters at most one
            // case, and each case appends to its own lists, so no two iterations add to the same
            // list here; a new case that shares a list with another would race. Case values
            // outside 0 to 60 are not built by this loop.
            int j, count = 61;
            Action<int> action =
                (i) =>
                {
                    buildTable(i);
                };
            Parallel.For(j = 0, count, action);
            // Scans items 7 to 12 for a label containing "VTT" in any case and reads that item's
            // current position from hardware. If several labels match, the last one wins; if none
            // does, vtt and vttVol stay -1. vtt can also end as -1 when the byte read back is not
            // in the table, since getVol reports IndexOf's result.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // Fills the fixed phase byte lists; apsconfig must be filled before any phase check or
            // phase write.
            buildPhaseLimit();
            buildPhaseConfig();

            // Snapshots the monitor-chip registers as they stand when this object is created; the
            // "default" fan methods later report these captured values rather than re-reading.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
            this.sCPU = "X79";
        }
        /// <summary>
        /// Builds the DDR timing ranges; this is kept out of the constructor and runs only when
        /// DelayLoading is called.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        /// <summary>
        /// mbver defaults to 1 when the caller gives only the board id.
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

        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// These three bytes are passed to uP1618 by checkCPUAutoPhase and setPhase1; calling this
        /// method again would append a second copy.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five entries of 1000, one per fan index 0 to 4. It does not clear first, so a
        /// second call leaves ten entries and the first five are still the ones read.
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
        /// fanid must be 0 to 4 after initFanLimit has run; otherwise the list indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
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
            ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Reads through the DDR helper's X79-named getter for the given channel; Channel defaults
        /// to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sTiming = "";
            sTiming = ddrtiming.GetValueX79(Timing, Channel);
            return sTiming;
        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.SetValueX79(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads the memory ratio from PCI configuration space and scales it by the base clock. The
        /// low six bits all set (0x3F) are treated as not ready: the loop sleeps 100 ms and retries
        /// with no retry limit, so the call does not return until another value appears. The raw
        /// masked ratio is returned through ratio.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int result = 0;
            while (true)
            {
                // Uses the standard configuration-address port 0xCF8 followed by a read of the
                // data port 0xCFC; the two calls must stay in this order.
                Class_PELRAVELCommService.writeIOPortByDWORD(0xCF8, 0x80FF5198);
                result = Class_PELRAVELCommService.readIOPort(0xCFC);
                result &= 0x3F;
                if (result < 0x3F)
                    break;
                Thread.CurrentThread.Join(100);
            }
            ratio = result;
            // Traced: ratio 12 with blck 100 gives (159996 + 5) * 100 / 10000 = 1600.01, truncated
            // to 1600; ratio 6 with blck 99.95 gives 80003 * 99.95 / 10000 = 799.63, truncated to
            // 799.
            result = (int)(Convert.ToDouble((result * 13333 + 5)*blck/10000.0));
            // Snaps the three one-below results that truncation produces, as in the 799 case, up
            // to the round value; any other result is returned as computed.
            if (result == 799) result = 800;
            if (result == 1599) result = 1600;
            if (result == 2399) result = 2400;
            return result;
        }

        /// <summary>
        /// Multiplies the truncated base clock by the truncated cached multiplier: 100.4 and 34.0
        /// give 100 * 34 = 3400. The multiplier is not refreshed here, so it is 0 until
        /// getCPUMutilper(true) or getCPUsetMutilper(true) has run.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int iMutilper = 0;
            int iClockperCore = 0;

            iClockperCore = (int)getCPUClock();
            iMutilper = (int)getCPUMutilper();
            iMutilper = iClockperCore * iMutilper;

            return iMutilper;
        }

        /// <summary>
        /// Without bHWAction this returns the cached value, which getCPUsetMutilper also
        /// overwrites.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = this.Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }

        public override int getCPUBIOSsetMutilper()
        {
            int value = (int)Convert.ToDouble(Class_PELRAVELCommService.readPCICFG(0xFF, 10, 0, 0xD8));
            return value;
        }

        /// <summary>
        /// The CPU service fills CPURatioLimit by reference under the "GetCPUsetMutilper" key; it
        /// stays 0 if the service leaves it untouched.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float CPURatioLimit = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref CPURatioLimit);
            return CPURatioLimit;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }

            return m_CPUMutilper;
        }

        public override void getCPUCoreSetMutilper(int iCoreNo, ref List<int> CPUCorSetMutilper)
        {
            Class_MSICPUService.GetCoreRatioMutilper(iCoreNo, ref CPUCorSetMutilper);
        }

        /// <summary>
        /// Appends one default ratio limit per core under keys "Core1Raiolimit", "Core2Raiolimit"
        /// and so on; six cores add six entries. The caller's list is not cleared first. The core
        /// count comes from a fresh query, which also updates m_CoreNo and m_ThreadNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float data = 0;
            int CoreNo = 0;
            int ThreadNo = 0;

            this.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref data);
                value.Add(data);

            }
        }

        /// <summary>
        /// bHWAction is ignored: the CPU service is always queried, and the counts are copied into
        /// the fields other methods rely on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached core count; 0 until getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// The limit comes back through a ref int and is cast to uint, so a negative value such as
        /// -1 would become 4294967295.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int RatioLimit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref RatioLimit, ref TurboRatioLimit, bHWAction);
            return (uint)RatioLimit;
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
        /// Asks the clock service for live per-core ratios. An empty list or a negative first entry
        /// triggers the fallback, which replaces the result with the maximum turbo ratios read
        /// fresh from the CPU service, one per core, up to sixteen entries.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Each guarded add indexes TurboRatio directly, so TurboRatio must hold at least
                // iCoreNo entries or the indexer throws.
                if (iCoreNo > 0) CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) CurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) CurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) CurrentCoreRatio.Add(TurboRatio[7]);
                if (iCoreNo > 8) CurrentCoreRatio.Add(TurboRatio[8]);
                if (iCoreNo > 9) CurrentCoreRatio.Add(TurboRatio[9]);
                if (iCoreNo > 10) CurrentCoreRatio.Add(TurboRatio[10]);
                if (iCoreNo > 11) CurrentCoreRatio.Add(TurboRatio[11]);
                if (TurboRatio.Count > 12) CurrentCoreRatio.Add(TurboRatio[12]);
                if (iCoreNo > 13) CurrentCoreRatio.Add(TurboRatio[13]);
                if (iCoreNo > 14) CurrentCoreRatio.Add(TurboRatio[14]);
                if (iCoreNo > 15) CurrentCoreRatio.Add(TurboRatio[15]);
            }
            return CurrentCoreRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each turbo ratio is multiplied by the current
        /// base clock: ratio 38 at 100 gives 3800.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // getCPUClock ignores its flag and reads the clock service on every call, so each
                // added entry triggers its own clock read.
                if (iCoreNo > 0) CurrentCoreRatio.Add(TurboRatio[0] * this.getCPUClock(true));
                if (iCoreNo > 1) CurrentCoreRatio.Add(TurboRatio[1] * this.getCPUClock());
                if (iCoreNo > 2) CurrentCoreRatio.Add(TurboRatio[2] * this.getCPUClock());
                if (iCoreNo > 3) CurrentCoreRatio.Add(TurboRatio[3] * this.getCPUClock());
                if (iCoreNo > 4) CurrentCoreRatio.Add(TurboRatio[4] * this.getCPUClock());
                if (TurboRatio.Count > 5) CurrentCoreRatio.Add(TurboRatio[5] * this.getCPUClock());
                if (iCoreNo > 6) CurrentCoreRatio.Add(TurboRatio[6] * this.getCPUClock());
                if (iCoreNo > 7) CurrentCoreRatio.Add(TurboRatio[7] * this.getCPUClock());
                if (iCoreNo > 8) CurrentCoreRatio.Add(TurboRatio[8] * this.getCPUClock());
                if (iCoreNo > 9) CurrentCoreRatio.Add(TurboRatio[9] * this.getCPUClock());
                if (iCoreNo > 10) CurrentCoreRatio.Add(TurboRatio[10] * this.getCPUClock());
                if (iCoreNo > 11) CurrentCoreRatio.Add(TurboRatio[11] * this.getCPUClock());
                if (iCoreNo > 12) CurrentCoreRatio.Add(TurboRatio[12] * this.getCPUClock());
                if (iCoreNo > 13) CurrentCoreRatio.Add(TurboRatio[13] * this.getCPUClock());
                if (iCoreNo > 14) CurrentCoreRatio.Add(TurboRatio[14] * this.getCPUClock());
                if (iCoreNo > 15) CurrentCoreRatio.Add(TurboRatio[15] * this.getCPUClock());
            }
            return CurrentCoreRatio;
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
        /// Reads the core voltage offset from the regulator at VOL1_SLV; getVol adds getVCoreVID,
        /// which returns 0 here, so the core voltage reported equals this offset.
        /// </summary>
        public override long getVCoreOffset()
        {
            return this.uP1618.getVCoreOffset((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, VOLTAGE);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #region Temp
        /// <summary>
        /// Returns a temperature selected by item number, refreshing the cached value only when
        /// bHWAction is true and SystemInfor has a label for that item. Unknown numbers return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case 121:
                    // The CPU figure is Tjmax minus the core reading: readings of 100 and 35 give
                    // 65. Items 124 and 125 return those two raw readings directly, uncached and
                    // regardless of bHWAction.
                    if (bHWAction && SystemInfor(121) != "")
                        m_CPUTemp = this.Class_MSICPUService.getCPUCoreTempTjmax() - this.Class_MSICPUService.getCPUCoreTemp();
                    result = m_CPUTemp;
                    break;
                case 122:
                    // Read from monitor register 0x76; setFanTempControl also reads this system
                    // temperature live for fans 3 to 5.
                    if (bHWAction && SystemInfor(122) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    result = m_SYSTemp;
                    break;
                // SystemInfor returns an empty label for 123 and the reading is fixed at 0.
                case 123:
                    result = 0;
                    break;
                case 124:
                    result = this.Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125:
                    result = this.Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case 91:
                    if (bHWAction && SystemInfor(91) != "")
                        m_MOSTemp1 = 20;

                    result = m_MOSTemp1;
                    break;
                case 92:
                    if (bHWAction && SystemInfor(92) != "")
                        m_MOSTemp2 = 25;

                    result = m_MOSTemp2;
                    break;
                case 93:
                    if (bHWAction && SystemInfor(93) != "")
                        m_MOSTemp3 = 30;

                    result = m_MOSTemp3;
                    break;
                case 94:
                    if (bHWAction && SystemInfor(94) != "")
                        m_MOSTemp4 = 35;

                    result = m_MOSTemp4;
                    break;
                case 95:
                    if (bHWAction && SystemInfor(95) != "")
                        m_MOSTemp5 = 40;

                    result = m_MOSTemp5;
                    break;
                case 96:
                    if (bHWAction && SystemInfor(96) != "")
                        m_MOSTemp6 = 45;

                    result = m_MOSTemp6;
                    break;
                case 97:
                    if (bHWAction && SystemInfor(97) != "")
                        m_MOSTemp7 = 50;

                    result = m_MOSTemp7;
                    break;
                case 98:
                    if (bHWAction && SystemInfor(98) != "")
                        m_MOSTemp8 = 55;

                    result = m_MOSTemp8;
                    break;
                case 99:
                    if (bHWAction && SystemInfor(99) != "")
                        m_MOSTemp9 = 60;

                    result = m_MOSTemp9;
                    break;
                case 100:
                    if (bHWAction && SystemInfor(100) != "")
                        m_MOSTemp10 = 65;

                    result = m_MOSTemp10;
                    break;
            }

            return result;
        }
        #endregion
        #region Vol
        /// <summary>
        /// Clears csItem and refills it with display strings for the item. The return value is the
        /// count only for the table-based items; for the PLL override, fan threshold, phase and
        /// fan-control lists it stays 0 although csItem is filled, so callers must use csItem.Count
        /// there. Unknown items return 0 with csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int result = 0;
            string strVol;

            switch (Vol)
            {
                // One decimal place: a ratio of 23 becomes "23.0". Inserting at i into the cleared
                // list appends in order.
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_GPURATIO:
                    result = (int)vt.GPURatio.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strVol);
                    }

                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PLL_Voltage_Override:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_Ratio:
                    result = (int)vt.Multiplier.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.BASECLOCK:
                    result = (int)vt.FSB.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strVol);
                    }
                    break;
                // -1 in the table marks the "Auto" entry; other values are divided by VOLT_UNIT
                // and shown with four decimals, so 120000 becomes "1.2000".
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    result = (int)vt.Vol1.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol1[i] == -1) strVol = string.Format("{0}", "Auto");
                        else strVol = string.Format("{0:0.0000}", vt.Vol1[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE:
                    result = (int)vt.Vol2.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol2[i] == -1) strVol = string.Format("{0}", "Auto");
                        else strVol = string.Format("{0:0.0000}", vt.Vol2[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE:
                    result = (int)vt.Vol3.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol3[i] == -1) strVol = string.Format("{0}", "Auto");
                        else strVol = string.Format("{0:0.0000}", vt.Vol3[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE: 
                    result = (int)vt.Vol4.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol4[i] == -1) strVol = string.Format("{0}", "Auto");
                        else strVol = string.Format("{0:0.0000}", vt.Vol4[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE:  
                    result = (int)vt.Vol5.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol5[i] == -1) strVol = string.Format("{0}", "Auto");
                        else strVol = string.Format("{0:0.0000}", vt.Vol5[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE: 
                    result = (int)vt.Vol6.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol6[i] == -1) strVol = string.Format("{0}", "Auto");
                        else strVol = string.Format("{0:0.0000}", vt.Vol6[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                // The Vref tables hold no -1 entry, so every value is formatted: 43500 becomes
                // "0.4350".
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE: 
                    result = (int)vt.DDRRef.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE: 
                    result = (int)vt.DDRRef2.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef2[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE:  
                    result = (int)vt.DDRRef3.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef3[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE:  
                    result = (int)vt.DDRRef4.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef4[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE: 
                    result = (int)vt.DDRRef5.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef5[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE: 
                    result = (int)vt.DDRRef6.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef6[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE: 
                    result = (int)vt.DDRRef7.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef7[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE: 
                    result = (int)vt.DDRRef8.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef8[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE:  
                    result = (int)vt.DDRRef9.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef9[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE_1_5V:  
                    result = (int)vt.DDRRef10.Count();
                    for (int i = 0; i < result; i++)
                    {
                        strVol = string.Format("{0:0.0000}", vt.DDRRef10[i] / ((double)VOLT_UNIT));
                        csItem.Insert(i, strVol);
                    }
                    break;

                // These options come from lists built by buildTable, so they are empty if the
                // matching case was never run.
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_PHASE:   
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;

                // Five phase items share the two-entry "Auto"/"Disable" list built under
                // CPU_IO_PHASE.
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_IO_PHASE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_PHASE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_PHASE:
                case (int)ExtensionMethods.SYSTEMINFOR.PHASECFG4:
                case (int)ExtensionMethods.SYSTEMINFOR.DrMOS:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                // Four fan items share the percentage list built under the CPU_FAN case.
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            
            return result;
        }

        /// <summary>
        /// bHWAction is ignored; every call reads the clock service.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double CPUClock = 0;

            CPUClock = Class_PELRAVELClockService.GetClockValue();

            return CPUClock;
        }

        /// <summary>
        /// Changes the base clock either through the BIOS item or directly through the clock
        /// service and returns true when the BIOS route was used. The BIOS route is taken when the
        /// "Direct OC Button" item reads "Enabled", or when the change moves onto or off exactly
        /// 100; every other combination, including the 110 and 140 bands, goes to the clock
        /// service.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            bool bResult = false;
            bool bDirectOC = false;
            double NowCPUClock = Class_PELRAVELClockService.GetClockValue();


            // bResult receives whether the item exists, but the decision below looks only at the
            // returned text.
            string OCButton = GetBIOS("Direct OC Button", ref bResult);
            
            
            if (OCButton == "Enabled")
            {
                bDirectOC = true;
            }
            else
            {
                // Traced: now 100.0 to 103 satisfies the second clause; now 105.6 to 100 satisfies
                // the first, since the current clock is compared untruncated; now 103 to 105
                // satisfies neither and stays on the direct path.
                if ((int)Convert.ToDouble(fsb) == 100 && NowCPUClock != 100 || (int)Convert.ToDouble(fsb) != 100 && (int)Convert.ToDouble(NowCPUClock) == 100)
                    bDirectOC = true;
                else if ((int)Convert.ToDouble(NowCPUClock) < 110 && (int)Convert.ToDouble(fsb) < 110)
                    bDirectOC = false;
                else if ((int)Convert.ToDouble(NowCPUClock) < 140 && (int)Convert.ToDouble(fsb) < 140)
                    bDirectOC = false;
                else if ((int)Convert.ToDouble(NowCPUClock) >= 140 && (int)Convert.ToDouble(fsb) >= 140)
                    bDirectOC = false;
            }



            if (bDirectOC)
            {
                // The BIOS item receives one decimal place: 103 becomes "103.0".
                SetBIOS("CPU Base Clock (MHz)", fsb.ToString("0.0"), "");
            }
            else
	            Class_PELRAVELClockService.SetClockValue((int)Convert.ToDouble(fsb), "");


            return bDirectOC;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// 0xFFFF is reported as 0 so callers never see that raw value as a speed. The cached value
        /// is returned without refresh when bHWAction is false.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(53) != "") m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(55) != "") m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(56) != "") m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }

        /// <summary>
        /// Fans 3 and 4 are read from the second monitor chip and fan 5 from the third, each with
        /// its own register number.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(57) != "") m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(58) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(59) != "") m_SYSFan5 = Class_PELRAVELSuperIOService.hw3_GetFanSpeed(0x16);
            return m_SYSFan5 == 0xFFFF ? 0 : m_SYSFan5;
        }

        /// <summary>
        /// Returns the item's value divided by VOLT_UNIT and, for table items, its table index
        /// through pos1. pos1 is reset to 0 first, so calls that do not refresh report 0 rather
        /// than the stored position.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float result = 0;
            byte resultByte = 0;

            switch (Vol)
            {
                // Frequency is ratio times half the base clock, scaled up by 100000 so the final
                // division cancels it: ratio 22 at 100 gives 22 * 50 * 100000, returned as 1100. A
                // base clock reading of 0 is replaced by 100; otherwise the clock is read a second
                // time.
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_GPUFREQ:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        int iRatio = 0;
                        iRatio = Class_PELRAVELCommService.readMemory(0xFED15949);

                        double dClock = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        m_GPUFrequency = iRatio * (float)(dClock / 2) * 100000;
                    }
                    result = m_GPUFrequency;
                    break;

                // getVCoreVID returns 0 here, so the value is the regulator offset alone. pos1 is
                // its exact index in Vol1, or -1 when that value is not a table entry.
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        {
                            m_Vol1 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                    }
                    result = m_Vol1;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        {
                            m_Vol2 = uP1618.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV);
                            pos1 = vt.Vol2.IndexOf(m_Vol2);
                        }
                    }
                    result = m_Vol2;
                    break;
                // Reads the regulator byte and maps it back through the byte list. 0x40 is not in
                // the list and is rewritten to 0, which sits at index 6 after the six entries for
                // 70 down to 65, so it reports Vol3[6] = 150000, returned as 1.5.
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(resultByte);
                        // A byte missing from the list leaves pos1 at -1 and keeps the previous
                        // cached value instead of indexing out of range.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE:
                    if (bHWAction && SystemInfor(12) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                // Same read-and-map pattern for the Vref tables: byte 0 sits at index 63 and
                // reports 75000, returned as 0.75.
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(14) != "")
                    {

                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(15) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(16) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count()) m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef5ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE: 
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    result = m_RefVol8;
                    break;
                // Uses the ninth Vref table, whose byte 0 sits at index 2 and reports 110000.
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE: 
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    result = m_RefVol9;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE_1_5V:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        resultByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (resultByte == 0x40) resultByte = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(resultByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    result = m_RefVol10;
                    break;
                // Sensor readings are multiplied by 100 and then divided by VOLT_UNIT, a net
                // division by 1000: a reading of 1050 is returned as 1.05.
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_VCCCORE:
                    if (bHWAction && SystemInfor(39) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    result = m_HWVol1 * 100;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_SA:
                    if (bHWAction && SystemInfor(40) != "")
                    {
                        // This channel is doubled before caching: a reading of 800 is stored as
                        // 1600 and returned as 1.6.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25) * 2;
                    }
                    result = m_HWVol2 * 100;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_B:
                    if (bHWAction && SystemInfor(41) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) * 2;
                    }
                    result = m_HWVol3 * 100;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_C:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11);
                    }
                    result = m_HWVol4 * 100;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_D:

                    if (bHWAction && SystemInfor(43) != "")
                    {
                        m_HWVol5 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x12);
                    }
                    result = m_HWVol5 * 100;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_E:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        m_HWVol6 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x13) * 2;
                    }
                    result = m_HWVol6 * 100;
                    break;
            }
            // Float division by the int constant; unknown items return 0.
            return result / VOLT_UNIT;
        }
        /// <summary>
        /// Returns the table index of the item's default setting, or -1 when the default value is
        /// not in the table or the item is unknown. The result is an index stored in a double.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {

                // Looks up the first value that getCPUMaxMinNonTurboRatio returns by reference in
                // the multiplier table.
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_Ratio:
                    int multiper = 0;
                    int maxNonTurboRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref multiper, ref maxNonTurboRatio);
                    result = vt.Multiplier.IndexOf(multiper);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    // 1200 * 100000 / 1000 = 120000, displayed as 1.2000. When the first table
                    // entry is negative, the "Auto" marker -1 is looked up instead, so the default
                    // becomes the Auto entry.
                    long BIOSDefaultVal = 1200 * VOLT_UNIT / 1000;
                    if (vt.Vol1[0] < 0) BIOSDefaultVal = -1;
                    result = vt.Vol1.IndexOf(BIOSDefaultVal);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE:
                    // IndexOf of the first element is always 0; an empty table throws on the
                    // indexer.
                    result = vt.Vol2.IndexOf(vt.Vol2[0]);
                    break;
                // Byte 0 is the register default in these tables, at index 6 for Vol3 and Vol4, 2
                // for Vol5 and 4 for Vol6.
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE:
                    result = vt.Vol3ToSMBVal.IndexOf((byte)0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE:
                    result = vt.Vol4ToSMBVal.IndexOf((byte)0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE:
                    result = vt.Vol5ToSMBVal.IndexOf((byte)0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE:
                    result = vt.Vol6ToSMBVal.IndexOf((byte)0);
                    break;
                // Byte 0 sits at index 63 in the eight channel Vref tables, at 2 in the ninth and
                // at 3 in the tenth.
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE: 
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE: 
                    result = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE: 
                    result = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE:
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE: 
                    result = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE:
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE:
                    result = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE: 
                    result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE: 
                    result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE_1_5V:
                    result = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the entry at index pos is above the item's Upper threshold. pos must be a
        /// valid index for the item's table or the indexer throws; unknown items and the base clock
        /// return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool IsWarning = false;
            switch (Vtype)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.BASECLOCK:
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    // Traced with Vol3: entries are 150000 + 1500 * i above index 6, so the first
                    // entry above 173500 is 174000 at index 22.
                    if (vt.Vol1[pos] > (long)VOLTAGE_THRESHOLD.Vol1_Upper || vt.Vol1[pos] < 0 && vt.Vol1[pos] > 0)
                        IsWarning = true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE:
                    if (vt.Vol2[pos] > (long)VOLTAGE_THRESHOLD.Vol2_Upper || vt.Vol2[pos] < 0 && vt.Vol2[pos] > 0)
                        IsWarning = true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE:
                    if (vt.Vol3[pos] > (long)VOLTAGE_THRESHOLD.Vol3_Upper || vt.Vol3[pos] < 0 && vt.Vol3[pos] > 0)
                        IsWarning = true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE:
                    if (vt.Vol4[pos] > (long)VOLTAGE_THRESHOLD.Vol4_Upper || vt.Vol4[pos] < 0 && vt.Vol4[pos] > 0)
                        IsWarning = true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE:
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper || vt.Vol5[pos] < 0 && vt.Vol5[pos] > 0)
                        IsWarning = true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper || vt.Vol6[pos] < 0 && vt.Vol6[pos] > 0)
                        IsWarning = true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE:  
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE:  
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE:  
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE:  
                    // All eight Vref items are checked against DDRRef; buildRefVolTable1 to 8
                    // produce identical values, so the answer matches for any channel when DDRRef
                    // was built. 80000 at index 65 is not above the limit, 82500 at index 66 is.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper || vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Lower)
                        IsWarning = true;
                    break;
            }
            return IsWarning;
        }

        /// <summary>
        /// Returns the index range for the warning display: minIndex 0 and maxIndex at the table
        /// entry nearest the item's Upper threshold. OrderBy is stable, so a tie goes to the entry
        /// earlier in the table, and First throws InvalidOperationException on an empty table.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.BASECLOCK:
                    // Uses the index of 95 and 110 in the base-clock table, falling back to the
                    // first and last index when either value is absent.
                    minIndex = vt.FSB.IndexOf(95f) > -1 ? vt.FSB.IndexOf(95f) : 0;
                    maxIndex = vt.FSB.IndexOf(110f) > -1 ? vt.FSB.IndexOf(110f) : vt.FSB.Count - 1; 

                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    {
                        bool bBackward = true;
                        // Traced with Vol3: 172500 lies 1000 from 173500 and 174000 lies 500, so
                        // maxIndex is 22. For Vol5 with the flag set, 134000 and 136000 tie at
                        // 1000 from 135000 and the earlier, index 19, wins.
                        int VR = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(VR) > -1) maxIndex = vt.Vol1.IndexOf(VR); else maxIndex = 0;
                        bBackward = false;
                        minIndex = 0;
                        break;
                    }
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE:
                    {
                        bool bBackward = true;
                        int VR = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(VR) > -1) maxIndex = vt.Vol2.IndexOf(VR); else maxIndex = 0;
                        bBackward = false;
                        minIndex = 0;
                        break;
                    }
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE:
                    {
                        bool bBackward = true;
                        int VR = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(VR) > -1) maxIndex = vt.Vol3.IndexOf(VR); else maxIndex = 0;
                        bBackward = false;
                        minIndex = 0;
                        break;
                    }
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE:
                    {
                        bool bBackward = true;
                        int VR = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(VR) > -1) maxIndex = vt.Vol4.IndexOf(VR); else maxIndex = 0;
                        bBackward = false;
                        minIndex = 0;
                        break;
                    }
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE:
                    {
                        bool bBackward = true;
                        int VR = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(VR) > -1) maxIndex = vt.Vol5.IndexOf(VR); else maxIndex = 0;
                        bBackward = false;
                        minIndex = 0;
                        break;
                    }
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE:
                    {
                        bool bBackward = true;
                        int VR = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(VR) > -1) maxIndex = vt.Vol6.IndexOf(VR); else maxIndex = 0;
                        bBackward = false;
                        minIndex = 0;
                        break;
                    }
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE:
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE:  
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE:  
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE:  
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE:  
                    {
                        bool bBackward = true;
                        // 80000 is an exact entry in DDRRef, so maxIndex is 65 for every Vref
                        // item.
                        int VR = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(VR) > -1) maxIndex = vt.DDRRef.IndexOf(VR); else maxIndex = 0;
                        bBackward = false;
                        minIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the absolute difference by squaring and taking the square root: target 145000
        /// and value 144375 give 625. Both arguments are narrowed to int before subtracting.
        /// </summary>
        private int GetVoltageDiscount(long target, long value)
        {
            int c = (int)target - (int)value;
            double x;
            x = Math.Pow(c, 2);
            double d = Math.Sqrt(x);
            return (int)d;
        }

        /// <summary>
        /// Reading divided by 1000 without the SystemInfor gate: only bHWAction decides the
        /// refresh. This channel, 0x22, is the one getVol doubles for SENSOR_B; it is not doubled
        /// here.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_GPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000.0f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000.0f;
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Doubled after dividing: a reading of 1650 gives 3.3.
            if (bHWAction) m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000.0f * 2;
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Evaluated left to right in float: a reading of 950 gives 0.95 * 247 / 47, about
            // 4.99.
            if (bHWAction) m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000.0f * 247/47;
            return m_5SensorVolt;
        }


        public override float get12SensorVolt(bool bHWAction = false)
        {

            // A reading of 1090 gives 1.09 * 220 / 20, about 11.99.
            if (bHWAction) m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000.0f * 220 / 20;
            return m_12SensorVolt;
        }
        #endregion

        #region VolTable
        /// <summary>
        /// Vol1 and Vol2 are filled by uP1618 and get no byte lists, which is why getVol and setVol
        /// go through uP1618 for these two items.
        /// </summary>
        private void buildVolTable1()
        {
            uP1618.BuildVcoreTable(ref vt.Vol1, false, 0);

        }

        private void buildVolTable2()
        {
            uP1618.BuildGPUVoltageTable(ref vt.Vol2, 0, 0);

        }

        /// <summary>
        /// Builds Vol3 with its register bytes in two segments: bytes 70 down to 65 map to 105000
        /// up to 142500 in 7500 steps, then bytes 0 to 63 map to 150000 up to 244500 in 1500 steps,
        /// 70 entries in all. Byte 64 is absent, which is why getVol rewrites 0x40 to 0.
        /// </summary>
        private void buildVolTable3()
        {
            int count = 65;
            for (int i = 70; i >= count; i--)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                // (i - 70) * 37500 / -5 counts 7500 per step below 70: i = 68 gives 15000, so
                // 120000.
                vt.Vol3.Add(105000 + Math.Abs((i - 70) * 37500 / -5));
            }
            count = 63;

            for (int i = 0; i <= count; i++)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                vt.Vol3.Add(150000 + Math.Abs(i * 94500 / 63));
            }
        }

        /// <summary>
        /// Produces the same values and bytes as buildVolTable3, stored in the Vol4 lists.
        /// </summary>
        private void buildVolTable4()
        {
            int count = 65;
            for (int i = 70; i >= count; i--)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + Math.Abs((i - 70) * 37500 / -5));
            }

            count = 63;

            for (int i = 0; i <= count; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(150000 + Math.Abs(i * 94500 / 63));
            }
        }

        /// <summary>
        /// Bytes 66 and 65 give the low pair, then bytes 0 to 32 climb in 2000 steps: 85000, 95000,
        /// then 105000 to 169000. With bIvyBridge_E set, everything is 5000 lower: 80000, 90000,
        /// then 100000 to 164000. Either way the table has 35 entries.
        /// </summary>
        private void buildVolTable5()
        {
            long lowStart = bIvyBridge_E ? 80000 : 85000;
            long lowEnd = bIvyBridge_E ? 90000 : 95000;
            long highStart = bIvyBridge_E ? VOLT_UNIT : 105000;
            long highEnd = bIvyBridge_E ? 164000 : 169000;

            int count = 65;
            for (int i = 66; i >= count; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // The division by -1 with Math.Abs makes i = 65 add the full low span: 85000 +
                // 10000 = 95000.
                vt.Vol5.Add(lowStart + Math.Abs((i - 66) * (lowEnd - lowStart) / -1));
            }
            count = 32;

            for (int i = 0; i <= count; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(highStart + Math.Abs(i * (highEnd - highStart) / 32));
            }
        }


        /// <summary>
        /// Bytes 68 down to 65 give 140000 to 170000 in 10000 steps, then bytes 0 to 35 give 180000
        /// to 250000 in 2000 steps; 40 entries, byte 0 at index 4.
        /// </summary>
        private void buildVolTable6()
        {
            int count = 65;
            for (int i = 68; i >= count; i--)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(140000 + Math.Abs((i - 68) * 30000 / -3));
            }

            count = 35;

            for (int i = 0; i <= count; i++)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(180000 + Math.Abs(i * 70000 / 35));
            }
        }
        #endregion
        #region initbuildTable
        /// <summary>
        /// Fills the list for one item number; the constructor calls it for every number 0 to 60 in
        /// parallel. Voltage tables are built only when SystemInfor gives the item a label, so
        /// unlabelled items keep empty tables and later lookups on them find nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_GPURATIO: 
                    CPU.BuildGPURatioTable(ref vt.GPURatio);

                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PLL_Voltage_Override: 
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_Ratio:
                    // Passes whether SystemInfor(129), upper-cased, equals a fixed chipset string.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor(129).ToUpper() == "Z68"));
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.BASECLOCK:
                    CPU.BuildFSBTable(ref vt.FSB);

                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (SystemInfor(7) != "") buildVolTable1();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE: 
                    if (SystemInfor(8) != "") buildVolTable2();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE: 
                    if (SystemInfor(9) != "") buildVolTable3();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE: 
                    if (SystemInfor(10) != "") buildVolTable4();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE: 
                    if (SystemInfor(11) != "") buildVolTable5();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE: 
                    if (SystemInfor(12) != "") buildVolTable6();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE: 
                    if (SystemInfor(14) != "") buildRefVolTable1();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE: 
                    if (SystemInfor(15) != "") buildRefVolTable2();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE: 
                    if (SystemInfor(16) != "") buildRefVolTable3();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE: 
                    if (SystemInfor(17) != "") buildRefVolTable4();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE: 
                    if (SystemInfor(18) != "") buildRefVolTable5();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE: 
                    if (SystemInfor(19) != "") buildRefVolTable6();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE: 
                    if (SystemInfor(20) != "") buildRefVolTable7();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE: 
                    if (SystemInfor(21) != "") buildRefVolTable8();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE: 
                    if (SystemInfor(22) != "") buildRefVolTable9();
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE_1_5V:
                    if (SystemInfor(23) != "") buildRefVolTable10();
                    break;
                
                // Both phase lists offer "Auto" at index 0 and "Disable" at index 1, the indices
                // getPhase derives from the stored phase value.
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_PHASE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");

                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_IO_PHASE:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");

                    break;
                // Produces 50 entries from "100 rpm" to "5000 rpm" in 100 rpm steps.
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    string FanLevel;
                    for (int i = 1; i <= 50; i++)
                    {
                        FanLevel = string.Format("{0} rpm", i * 100);
                        csFanThreshold.Add(FanLevel);
                    }
                    break;
                // Order matches FanControlPosToValue: position 0 is "100" and position 3 is "25".
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        #region RefVolTable
        /// <summary>
        /// Bytes 63 down to 0 map to 43500 up to 75000 in 500 steps, then bytes 65 to 80 map to
        /// 77500 up to 115000 in 2500 steps; 80 entries, byte 0 at index 63, byte 64 absent.
        /// </summary>
        private void buildRefVolTable1()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // (i - 63) * 31500 / -63 is 500 per step below 63: i = 60 gives 1500, so 45000.
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // (i - 65) * 37500 / 15 is 2500 per step: i = 66 gives 80000, the RefVol_Upper
                // value.
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        /// <summary>
        /// buildRefVolTable2 through 8 repeat the same values and bytes into their own lists.
        /// </summary>
        private void buildRefVolTable2()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        private void buildRefVolTable3()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        private void buildRefVolTable4()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        private void buildRefVolTable5()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        private void buildRefVolTable6()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        private void buildRefVolTable7()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        private void buildRefVolTable8()
        {
            int count = 80;

            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= count; i = i + 1)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }
        /// <summary>
        /// Bytes 66 and 65 give 90000 and 100000, then bytes 0 to 40 give 110000 to 190000 in 2000
        /// steps; 43 entries.
        /// </summary>
        private void buildRefVolTable9()
        {
            int count = 40;
            for (int i = 66; i >= 65; i--)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                vt.DDRRef9.Add(90000 + Math.Abs((i - 66) * 10000 / -1));
            }
            for (int i = 0; i <= count; i = i + 1)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                vt.DDRRef9.Add(110000 + Math.Abs(i * 80000 / 40));
            }
        }
        /// <summary>
        /// Bytes 67 to 65 give 120000, 130000 and 140000, then bytes 0 to 20 give 150000 to 190000
        /// in 2000 steps; 24 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            int count = 20;

            for (int i = 67; i >= 65; i--)
            {

                vt.DDRRef10ToSMBVal.Add((byte)i);
                vt.DDRRef10.Add(120000 + Math.Abs((i - 67) * 20000 / -2));
            }
            for (int i = 0; i <= count; i = i + 1)
            {
                vt.DDRRef10ToSMBVal.Add((byte)i);
                vt.DDRRef10.Add(150000 + Math.Abs(i * 40000 / 20));
            }
        }
        #endregion
        #endregion
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int index = 0;
            return index;
        }


        /// <summary>
        /// Reads the fan's control setting from its own chip and register; the helper also fills
        /// CPUFanSpeed by reference. Unknown fans return 0 and leave CPUFanSpeed unchanged.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    result = Class_PELRAVELSuperIOService.hw_getFanControl(0xA3, ref CPUFanSpeed);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    result = Class_PELRAVELSuperIOService.hw_getFanControl(0xB3, ref CPUFanSpeed);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    result = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    result = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    result = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    result = Class_PELRAVELSuperIOService.hw3_getFanControl(0x75,ref CPUFanSpeed);
                    break;
            }
            return result;
        }

        /// <summary>
        /// All six fans go through hw_getAutoFan; fan 5 uses the same register number as fan 3 and
        /// differs only in the final flag.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xA3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xB3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }

        /// <summary>
        /// Reads the constructor snapshot instead of hardware: DefaultValue[13] to [15] for the
        /// first three fans and hw1DefaultValue[0] and [1] for fans 3 and 4. Fan 5 and unknown fans
        /// return 0, and CPUFanSpeed is never written.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    result = DefaultValue[13];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    result = DefaultValue[14];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    result = DefaultValue[15];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    result = hw1DefaultValue[0];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    result = hw1DefaultValue[1];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Read-modify-write of the shared mode register 0x96: each of the first three fans owns a
        /// two-bit field that is set to 11 before the control value is written. Traced from 0x15:
        /// the CPU fan gives 0x14 | 0x03 = 0x17 and system fan 1 gives 0x11 | 0x0C = 0x1D; the
        /// other fields are kept.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    data &= 0xFC;
                    data |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xA3, pos);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    data &= 0xF3;
                    data |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xB3, pos);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    data &= 0xCF;
                    data |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x75, pos);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x85, pos);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    Class_PELRAVELSuperIOService.hw3_setFanControl(0x75, pos);
                    break;
            }
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string str = "";
            // pos is not clamped: 4 yields "0 %" and 5 yields "-25 %".
            int a = 100-pos * 25;
            str = String.Format("{0}", a);
            str += " %";
            return str;
        }

        /// <summary>
        /// Reads the speed and temperature limits for one fan. Speeds are converted from 0 to 255
        /// register values to rounded percentages; temperatures are returned as read. The
        /// intermediate level values are discarded, and HW2 is not read.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Level2Speed = 0, Level3Speed = 0, Level4Speed = 0, Level2Temp = 0, Level3Temp = 0;

            byte data;
            switch (FanControl)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);
                    // (data / 255 * 1000 + 5) / 10 is the percentage plus 0.5, then truncated: 128
                    // gives 50.696 so 50, 191 gives 75, 255 gives 100 and 0 gives 0.
                    MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);
                    MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);
                    MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);
                    MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    // The helpers return temperatures from high to low and speeds from maximum to
                    // minimum; only the end points are kept.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref Level3Temp, ref Level2Temp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref Level4Speed, ref Level3Speed, ref Level2Speed, ref MinSpeed);
                    MinSpeed = (int)((MinSpeed / 255f * 1000f + 5f) / 10f);
                    MaxSpeed = (int)((MaxSpeed / 255f * 1000f + 5f) / 10f);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref Level3Temp, ref Level2Temp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref Level4Speed, ref Level3Speed, ref Level2Speed, ref MinSpeed);
                    MinSpeed = (int)((MinSpeed / 255f * 1000f + 5f) / 10f);
                    MaxSpeed = (int)((MaxSpeed / 255f * 1000f + 5f) / 10f);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref Level3Temp, ref Level2Temp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref Level4Speed, ref Level3Speed, ref Level2Speed, ref MinSpeed);
                    MinSpeed = (int)((MinSpeed / 255f * 1000f + 5f) / 10f);
                    MaxSpeed = (int)((MaxSpeed / 255f * 1000f + 5f) / 10f);
                    break;
            }
        }

        /// <summary>
        /// Same outputs as getFanTempControl, but the first three fans read the constructor
        /// snapshot, four DefaultValue entries each in the order minimum speed, maximum speed, low
        /// and high temperature.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Level2Speed = 0, Level3Speed = 0, Level4Speed = 0, Level2Temp = 0, Level3Temp = 0;
            byte data;
            switch (FanControl)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    data = (byte)DefaultValue[1];
                    MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    data = (byte)DefaultValue[2];
                    MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    data = (byte)DefaultValue[5];
                    MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    data = (byte)DefaultValue[6];
                    MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    data = (byte)DefaultValue[9];
                    MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    data = (byte)DefaultValue[10];
                    MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    // Fans 3 to 5 are read from the live registers, and their speeds are returned
                    // without the percent conversion applied in getFanTempControl.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref Level3Temp, ref Level2Temp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref Level4Speed, ref Level3Speed, ref Level2Speed, ref MinSpeed);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref Level3Temp, ref Level2Temp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref Level4Speed, ref Level3Speed, ref Level2Speed, ref MinSpeed);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref Level3Temp, ref Level2Temp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref Level4Speed, ref Level3Speed, ref Level2Speed, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Switches a fan to temperature control and writes its curve. The mode byte of each chip
        /// is read first; only the first chip's byte is changed and written back.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte data, data1;
            data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            data1 = (byte)Class_PELRAVELSuperIOService.hw1_getFanMode(0x60);
            switch (FanControl)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    // Sets the CPU field to 01, the value GetFanMode reports as true: 0x3F becomes
                    // 0x3D.
                    data &= 0xFC;
                    data |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    // LowTemp fills two consecutive temperature arguments, and 0x7E is a fixed
                    // final argument, the same value setAutoFan passes first.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xA3, MinSpeed, MaxSpeed,
                        LowTemp, LowTemp, HighTemp, 0x7E);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    data &= 0xF3;
                    data |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xB3, MinSpeed, MaxSpeed,
                        LowTemp, LowTemp, HighTemp, 0x7E);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    data &= 0xCF;
                    data |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3, MinSpeed, MaxSpeed,
                        LowTemp, LowTemp, HighTemp, 0x7E);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    // The current system temperature is read from hardware and handed to the
                    // helper along with the new limits.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)ExtensionMethods.SYSTEMINFOR.TEMP_SYS, true));
                    // The stored "1" is what GetDefaultFanMode later reports for this fan,
                    // including after a restart, since it is kept in the configuration file.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)ExtensionMethods.SYSTEMINFOR.TEMP_SYS, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    Class_PELRAVELSuperIOService.hw3_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw3_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw3_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)ExtensionMethods.SYSTEMINFOR.TEMP_SYS, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN5", "1");
                    break;
            }
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x7E, 0x76, 0x76);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// Reports true when the fan's two-bit field in register 0x96 is 01, the value
        /// setFanTempControl writes; 11 from setFanControl reads false. Traced: 0x15 gives system
        /// fan 1 a field of 1, so true; 0x1D gives 3, so false. Fans with no field here always
        /// return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int result = 0;
            result = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    if ((result & 0x3) == 0x01) return true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    if (((result & 0xC) >> 2) == 0x1) return true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    if (((result & 0x30) >> 4) == 0x1) return true;
                    break;
                default:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the mode byte captured at construction for the first three fans and the
        /// configuration-file flags for fans 3 to 5; unknown fans return false, unlike GetFanMode.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string str = "";
            int result = 0;
            result = DefaultValue[0];
            switch (Fan)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    if ((result & 0x3) == 0x1) return true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    if (((result & 0xC) >> 2) == 0x1) return true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    if (((result & 0x30) >> 4) == 0x1) return true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    str = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (str == "1") return true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    str = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (str == "1") return true;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    str = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (str == "1") return true;
                    break;
            }
            return false;
        }

        public override double getPowerCardValue(int pw)
        {
            bool bHWAction = false;
            return 0;
        }

        /// <summary>
        /// The reading is multiplied by 8 and given four decimals: 1.5 becomes "12.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string volt = "";
            double dVol = getPowerCardValue(pw);
            volt = (dVol * 8).ToString("#0.0000");
            return volt;
        }

        /// <summary>
        /// Sums three current terms built from the three readings. Traced with readings 0, 0 and
        /// 10.104: the first term is 0 / 54.214 + 1 = 1, the second is 0, the third is (80.832 -
        /// 80.832) / 88.9467 + 1 = 1, giving "02.00 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double Iout = 0, RSENout = 0, Vout = 0, RSENvout = 0;

            Iout = getPowerCardValue((int)POWERCARD.V1);
            RSENout = getPowerCardValue((int)POWERCARD.V2);
            Vout = getPowerCardValue((int)POWERCARD.V3);

            Iout = (Iout * 8) / 54.214 + 1;
            RSENout = (RSENout * 8) / 52.56959 ;
            RSENvout = (Vout * 8 - 80.832) / 88.9467  + 1;
            Vout = Iout + RSENout + RSENvout;
            string Amp = string.Format("{0:00.00} A", Vout);
            return Amp;
        }

        /// <summary>
        /// Weights the same three terms by 3.3, 5 and 12: with the readings traced above this gives
        /// 3.3 + 0 + 12 = "15.30 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double Iout = 0, RSENout = 0, Vout = 0, RSENvout = 0;

            Iout = getPowerCardValue((int)POWERCARD.V1);
            RSENout = getPowerCardValue((int)POWERCARD.V2);
            Vout = getPowerCardValue((int)POWERCARD.V3);

            Iout = ((Iout * 8) / 54.214+1)*3.3;
            RSENout = (RSENout * 8) / 52.56959*5;
            RSENvout = ((Vout * 8 - 80.832) / 88.9467+1) * 12;
            Vout = Iout + RSENout + RSENvout;
            string Watt = string.Format("{0:00.00} W", Vout);
            return Watt;
        }

        /// <summary>
        /// Converts one reading with the matching weight. Zero or negative readings give "00.00 W";
        /// a positive reading with an unmatched selector is formatted as read. Traced: V2 reading
        /// 6.5712 gives 52.5696 / 52.56959 * 5, about "05.00 W".
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double dVol = getPowerCardValue(pw);

            if (dVol > 0)
            switch(pw)
            {
                case (int)POWERCARD.V1:
                    dVol = ((dVol * 8) / 54.214 + 1) * 3.3;
                    break;
                case (int)POWERCARD.V2:
                    dVol = (dVol * 8) / 52.56959 * 5;
                    break;
                case (int)POWERCARD.V3:
                    dVol = ((dVol * 8 - 80.832) / 88.9467 + 1) * 12;
                    break;
            }
            else
                dVol = 0;

            string volt = string.Format("{0:00.00} W", dVol);
            return volt;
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
        /// Applies the stored GP mode by rewriting phase settings and the VTT voltage. BALANCED
        /// takes the first phase count from a SystemInfor string and sets the others to 1; SILENCE
        /// and MORE set every phase to 0. Each phase write happens only when its label is
        /// non-empty, and unknown modes do nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch(GPMode)
            {
                case (int)ExtensionMethods.GPMode.BALANCED:
                    if(SystemInfor(0x3c)!="") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG1, (int)Convert.ToDouble(SystemInfor(0x44, 8)));
                    if (SystemInfor(0x3d) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG2, 1);
                    if (SystemInfor(0x3e) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG3, 1);
                    if (SystemInfor(0x3f) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG4, 1);
                    if (SystemInfor(0x40) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG5, 1);
                    if (SystemInfor(0x41) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG6, 1);
                    // Restores the VTT position captured at construction; skipped while either vtt
                    // or vttVol is -1.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;

                case (int)ExtensionMethods.GPMode.SILENCE:
                    if (SystemInfor(0x3c) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG1, 0);
                    if (SystemInfor(0x3d) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG2, 0);
                    if (SystemInfor(0x3e) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG3, 0);
                    if (SystemInfor(0x3f) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG4, 0);
                    if (SystemInfor(0x40) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG5, 0);
                    if (SystemInfor(0x41) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG6, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;

                case (int)ExtensionMethods.GPMode.MORE:
                    if (SystemInfor(0x3c) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG1, 0);
                    if (SystemInfor(0x3d) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG2, 0);
                    if (SystemInfor(0x3e) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG3, 0);
                    if (SystemInfor(0x3f) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG4, 0);
                    if (SystemInfor(0x40) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG5, 0);
                    if (SystemInfor(0x41) != "") setPhase((int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG6, 0);
                    // Sets VTT one table index below the captured position, and only when that
                    // position is at least 1, so the index never goes negative.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOut = (int)getIout(bHWAction);
            if (iOut > 100) iOut = 90;
            double dvalue = getEfficiency(bHWAction);
            Random r = new Random();
            int divisor = r.Next(1, 10);
            if (dvalue < 0) dvalue = 2 / divisor;
            return dvalue;
        }

        /// <summary>
        /// One decimal with two integer digits: 7.46 becomes "07.5 %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string strPowerSaving = "";

            strPowerSaving = string.Format("{0:00.0} %", getPowerSaving());

            return strPowerSaving;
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
        /// Only a hardware read can report true: a GPIO value of 1 means off and any other value
        /// on. Without bHWAction the result is false even if an earlier read found it on, because
        /// m_OCGenie is not consulted.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bIsOCGenie = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                bIsOCGenie = (m_OCGenie == 1) ? false : true;
            }
            return bIsOCGenie;
        }

        #region PHASE LED
        /// <summary>
        /// Each result is the inverse of the cached state. For LED 2 the GPIO is enabled and its
        /// output level read back; any nonzero level counts as true and therefore reports false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED1:
                    if (bHWAction && SystemInfor(0x43) != "")
                    {
                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED2:
                    if (bHWAction && SystemInfor(0x44) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    result = !m_Led2;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED3:
                    if (bHWAction && SystemInfor(0x45) != "")
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED4:
                    if (bHWAction && SystemInfor(0x46) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED5:
                    if (bHWAction && SystemInfor(0x47) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED6:
                    if (bHWAction && SystemInfor(0x48) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED7:
                    if (bHWAction && SystemInfor(0x49) != "")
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
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED1:
                    if (SystemInfor(0x43) != "")
                    {
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED2:
                    // Writes 0 for ON and 1 for OFF, matching the inverted read in getPhaseLED.
                    if (SystemInfor(0x44) != "") Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON ? 0 : 1), -1, -1, -1);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED3:
                    if (SystemInfor(0x45) != "")
                    {
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED4:
                    if (SystemInfor(0x46) != "")
                    {
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED5:
                    if (SystemInfor(0x47) != "")
                    {
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED6:
                    if (SystemInfor(0x48) != "")
                    {
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED7:
                    if (SystemInfor(0x49) != "")
                    {
                    }
                    break;
            }
        }
        #endregion

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin,0);
        }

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
        /// Both factors are floored at 0 by their getters, so the product is never negative.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Output power over input power as a percentage; anything above 100 is replaced by 90 and
        /// negatives become 0. Traced: Pin 50 and Pout 45 give 90; Pout 60 gives 120, reported as
        /// 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double dValue = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            dValue = Pout / Pin * 100;
            if (dValue > 100) dValue = 90;
            return Math.Max(dValue, 0);
        }

        public override string getPoutValue()
        {
            string strPout = "";

            // Three decimals with two integer digits: 12.3456 becomes "12.346 W".
            strPout = string.Format("{0:00.000} W",getPout());

            return strPout;
        }

        public override string getEfficiencyValue()
        {
            string strEfficiency = "";

            strEfficiency = string.Format("{0:00.0} %",getEfficiency());

            return strEfficiency;
        }

        /// <summary>
        /// Passes the fixed apsconfig bytes; they must already be built, which the constructor
        /// does.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the cached phase value and a display string. Hardware is read only with
        /// bHWAction true and a non-empty label. Unknown phase numbers return 0 and leave sPhase
        /// unchanged.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            int value = Phase;
            switch (value)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG1:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x3c) != "") m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    // The low nibble is the phase count: 0x14 and 0x04 both give "4 phase".
                    sPhase = Convert.ToString(result & 0xF) +" phase";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG2:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x3d) != "") m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    // The value shifted right by four indexes the two-entry "Auto"/"Disable" list,
                    // so it must be 0 or 1 after the shift and the list must have been built, or
                    // the indexer throws.
                    sPhase = csPhase2To6[(int)result >> 4];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG3:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x3e) != "") m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[(int)result >> 4];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG4:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x3f) != "") m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG5:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x40) != "") m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG6:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x41) != "") m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case 0x87:
                    if (bHWAction && (SystemInfor(0x3c) == "CPU Phase Mode" || SystemInfor(0x3c) == "CPU Phase"))
                    {
                        value = result;
                        switch (value)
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
                    result = m_svid;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Packs the auto flag into bit 4, 0 when auto phase is on and 0x10 when off, and adds 2
        /// plus three GPIO readings as the count. Traced: auto off with readings 1, 0 and 1 gives
        /// 0x10 + 4 = 0x14. With each reading 0 or 1 the count ranges from 2 to 5.
        /// </summary>
        private int getPhase1()
        {
            int result = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int nPhaseNumber = 2;
            int D7 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int D6 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int D5 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            nPhaseNumber += (D7 + D6 + D5);
            return result + nPhaseNumber;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C: set gives 0, clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte data;

            data = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            data &= 0x01;
            return ((data == 0x01) ? 0  : 1);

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
        /// Dispatches to the per-phase writer only when the matching label is non-empty; unknown
        /// phase numbers do nothing.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG1:
                    if (SystemInfor(0x3c) != "") setPhase1(PhaseNum);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG2:
                    if (SystemInfor(0x3d) != "") setPhase2(PhaseNum);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG3:
                    if (SystemInfor(0x3e) != "") setPhase3(PhaseNum);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG4:
                    if (SystemInfor(0x3f) != "") setPhase4(PhaseNum);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG5:
                    if (SystemInfor(0x40) != "") setPhase5(PhaseNum);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG6:
                    if (SystemInfor(0x41) != "") setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {
            // Sends the count to the regulator at CPU_PHASE together with the apsconfig bytes.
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

        /// <summary>
        /// Reads CMOS bytes through readCMOS with the fixed first argument 0x72 and returns one
        /// field. A BitArray built from one byte puts the least significant bit at index 0. Unknown
        /// function types return 0 and leave sFunc unchanged.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0;
            int TurboBit , funcStatus ;
            byte[] DataTable;
            switch (FuncType)
            {                
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_TURBO_BOOST_TECHNOLOGY:
                    // Bit 1 is used when SystemInfor(129) is "P67" or SystemInfor(140) is empty,
                    // otherwise bit 3: byte 0x08 reads 1 under bit 3 and 0 under bit 1.
                    TurboBit = (SystemInfor(129) == "P67" || SystemInfor(140) == "" ? 0x01 : 0x03);
                    byte sctl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    DataTable = new byte[] { sctl };
           
                    BitArray SCTLbyte = new BitArray(DataTable);
                    funcStatus = (SCTLbyte[TurboBit] ? 1 : 0);
                    result = (SCTLbyte[TurboBit] ? (byte)1 : (byte)0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_TURBO_MODE:
                    funcStatus = 0x04;

                    byte sctl1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));  
                    DataTable = new byte[] { sctl1 };
                    BitArray SCTLbyte1 = new BitArray(DataTable);
                    int[] data = new int[1];
                    SCTLbyte1.CopyTo(data, 0);
                    // Bit 4 of the byte at 0xEC.
                    result = (SCTLbyte1[4] ? (byte)1 : (byte)0);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PERFORMANCE_MODE:
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));        
                    // The low six bits are the value. When the CPU market name, upper-cased,
                    // equals one fixed model string, anything at or below 27 is raised to 27.
                    result &= 0x3F;
                    string sInfoCPUID = "", sInfoMarketName = "", sInfoCPUName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref sInfoCPUID, ref sInfoMarketName, ref sInfoCPUName);
                    if (sInfoMarketName.ToUpper() == "2600K")
                        if (result <= 27) result = 27;
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.HW_CPU_5V_SWITCH:
                    int ATX5Bit = 0x06, Vp1Bit = 0x07;
                    sFunc = vt.PLLOverride[0];
                    byte skek = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits index the three override strings: 0x85 gives 2, "Enabled".
                    // 0xC0 gives 3, which is out of range, so sFunc stays the first string while 3
                    // is still returned. PLLOverride must be built or the first lookup throws.
                    result = (byte)(skek >> ATX5Bit);
                    if (result < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[result];
                    break;
                case 5:
                    int StatusBit = 0x07, ModeBit = 0x01;
                    byte sctl2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    DataTable = new byte[] { sctl2 };
                    BitArray SCTLbyte2 = new BitArray(DataTable);
                    // Bit 1 goes out through sFunc as "1" or "0"; bit 7 is the return value.
                    sFunc = SCTLbyte2[ModeBit] ? "1" : "0";
                    result = (SCTLbyte2[StatusBit] ? (byte)1 : (byte)0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Each case reads the CMOS byte, changes some bits and writes it back, except
        /// PERFORMANCE_MODE, which overwrites the byte. BitArray.CopyTo packs the bits into the low
        /// bits of an int, which is what writeCMOS receives.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte result;
            byte[] DataTable;
            int TurboBit , DisableBit, RangeDisableBit ;
            BitArray SCTLbyte;
            int[] Tdata;
            switch (FuncType)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_TURBO_BOOST_TECHNOLOGY:
                    // Only the "P67" label picks bit 1 here; otherwise bit 3. Traced from 0x00
                    // with value 1 and bit 3: bits 3 and 2 are set, writing 0x0C.
                    TurboBit = (SystemInfor(129).ToUpper()=="P67" ? 0x01 : 0x03);
                    DisableBit = 0x02;

                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    DataTable = new byte[] { result };
                    SCTLbyte = new BitArray(DataTable);
                    SCTLbyte[TurboBit] = (ValueToSet > 0 ? true : false);
                    SCTLbyte[DisableBit] = true;
                    Tdata = new int[1];
                    SCTLbyte.CopyTo(Tdata, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, Tdata[0]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_TURBO_MODE:
                    DisableBit = 0x04;
                    RangeDisableBit = 0x05;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    DataTable = new byte[] { result };
                    SCTLbyte = new BitArray(DataTable);
                    SCTLbyte[DisableBit] = (ValueToSet > 0 ? true : false);
                    SCTLbyte[RangeDisableBit] = true;
                    Tdata = new int[1];
                    SCTLbyte.CopyTo(Tdata, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, Tdata[0]);
                    // The CMOS write is followed by the value 0x86 on I/O port 0xB2, as in the
                    // other cases ending this way.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PERFORMANCE_MODE:
                    int performbit = 0x07;
                    int evupBit = 0x06; 
                    // Overwrites the byte with the value plus bits 7 and 6: 30 (0x1E) is written
                    // as 0xDE, and getCMOSFunc's 0x3F mask reads back 30. Values above 63 overlap
                    // those two bits.
                    int performanceMode = Convert.ToInt32(ValueToSet);
                    performanceMode |= 1 << performbit;
                    performanceMode |= 1 << evupBit;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, performanceMode);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.HW_CPU_5V_SWITCH:
                    int ATX5Bit = 0x06;
                    int Vp = 0x07;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, puts the value in bits 6 and 7, then sets bit 0.
                    // Traced: 0xC4 with value 2 gives 0x04 | 0x80 | 1 = 0x85. Values above 3 put
                    // bits above bit 7 into the int passed to writeCMOS.
                    result &= (byte)((1 << ATX5Bit) - 1);
                    int ValueToSetToIO = Convert.ToInt32(ValueToSet);
                    ValueToSetToIO = ValueToSetToIO << ATX5Bit | result;
                    ValueToSetToIO |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, ValueToSetToIO);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.HW_FAN_QUITE_MODE:
                    // Bit 7 is set whatever ValueToSet holds: 0x12 is written as 0x92.
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    byte[] bytArr = new byte[] { result };
                    BitArray HWQBit = new BitArray(bytArr);
                    HWQBit[7] = true;
                    Tdata = new int[1];
                    HWQBit.CopyTo(Tdata, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, Tdata[0]);
                    break;
                case 5:
                    // Clears bits 0 and 6, sets bit 2 and puts the value in bit 1; the other bits
                    // are kept. Traced from 0xFF with value 0: 0xBC.
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    DataTable = new byte[] { result };
                    SCTLbyte = new BitArray(DataTable);
                    SCTLbyte[0] = false;
                    SCTLbyte[1] = (ValueToSet > 0 ? true : false);
                    SCTLbyte[2] = true;
                    SCTLbyte[6] = false;
                    Tdata = new int[1];
                    SCTLbyte.CopyTo(Tdata, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, Tdata[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// pos is a table index, as returned by getVol or chosen from getVolCount's list, and must
        /// be in range or the indexer throws. SMBus items write the byte stored at pos, so a later
        /// getVol reading back that byte reports the same pos. Writes are skipped when the item's
        /// label is empty.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (SystemInfor(7) != "") setVol1(pos);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE:
                    if (SystemInfor(8) != "") uP1618.setGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, vt.Vol2[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE:
                    if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE:
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE:
                    if (SystemInfor(11) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE:
                    if (SystemInfor(12) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE:
                    if (SystemInfor(14) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE:
                    if (SystemInfor(15) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE:
                    if (SystemInfor(16) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE:
                    if (SystemInfor(17) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE:
                    if (SystemInfor(18) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, vt.DDRRef5ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE:
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE:
                    if (SystemInfor(20) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE:
                    if (SystemInfor(21) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE:
                    if (SystemInfor(22) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE_1_5V:
                    if (SystemInfor(23) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos]);
                    break;
            }
        }


        private void setVol1(int pos)
        {

            // getVCoreVID and checkOVSwitch both return 0 in this class, so the offset sent equals
            // the table entry itself, the same value getVol reads back as offset plus 0.
            long _AP = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, _AP, VOLTAGE, 0);

        }

        /// <summary>
        /// Returns a label or setting string for an item number; an empty string means the item is
        /// not available, and many methods use that as their hardware gate. index selects variants
        /// for the LED items; other items ignore it. Unknown numbers return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sData = "";
            switch (info)
            {


                case (int)ExtensionMethods.SYSTEMINFOR.NB:
                    sData = "Intel";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.NBID:
                    sData = "X79";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SB:
                    sData = "Intel";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SBID:
                    sData = "X79";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.COM1:
                    sData = "Fintek";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.COM2:
                    sData = "F71889AD";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PLL_Voltage_Override:
                    // Calls itself for item 129 and shows the override item only when that label
                    // is "P67".
                    sData = (SystemInfor(129) == "P67" ? "PLL Voltage Override" : "");
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_Ratio:
                    sData = "CPU Ratio";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CK_SCLK:
                    sData = "100";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.BASECLOCK:
                    sData = "Base Clock (MHz)";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_CHANGE:
                    sData = "1";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.MINIMUM_MEMORY_SIZE:
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    sData = "CPU Core Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SA_CORE_VOLTAGE:
                    sData = "System Agent Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_VOLTAGE:
                    sData = "DDR CH_A/B Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_VOLTAGE:
                    sData = "DDR CH_C/D Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_CORE_VOLTAGE:
                    sData = "CPU I/O Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CORE_PLL_VOLTAGE:
                    sData = "CPU PLL Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_VREF:
                    sData = "DDR VREF";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_CA_VREF_VOLTAGE:
                    sData = "DDR CH_A CA Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_CA_VREF_VOLTAGE:
                    sData = "DDR CH_B CA Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_CA_VREF_VOLTAGE:
                    sData = "DDR CH_C CA Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_CA_VREF_VOLTAGE:
                    sData = "DDR CH_D CA Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHA_DQ_VREF_VOLTAGE:
                    sData = "DDR CH_A DQ Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHB_DQ_VREF_VOLTAGE:
                    sData = "DDR CH_B DQ Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHC_DQ_VREF_VOLTAGE:
                    sData = "DDR CH_C DQ Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DDR_CHD_DQ_VREF_VOLTAGE:
                    sData = "DDR CH_D DQ Vref Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE:
                    sData = "PCH 1.1 Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.PCH_VOLTAGE_1_5V:
                    sData = "PCH 1.5 Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_VCCCORE:
                    sData = "System Agent Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_SA:
                    sData = "DDR CH_A/B Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_B:
                    sData = "DDR CH_C/D Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_C:
                    sData = "PCH 1.1 Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_D:
                    sData = "CPU I/O Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SENSOR_E:
                    sData = "CPU PLL Voltage";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_FAN:
                    sData = "CPU Fan";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_1:
                    sData = "System Fan 1";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_2:
                    sData = "System Fan 2";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_3:
                    sData = "System Fan 3";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_4:
                    sData = "System Fan 4";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.SYSTEM_FAN_5:
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG1:
                    sData = "CPU Phase Mode";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG2:
                    sData = "CPU I/O Phase";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG3:
                    sData = "DDR CH_A/B Phase";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG4:
                    sData = "DDR CH_C/D Phase";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASECFG5:
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.DrMOS:
                    sData = "DrMOS";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED1:
                    // Index 2 to 5 select image paths; other indices return an empty string for
                    // this item.
                    switch (index)
                    {
                        case 2:
                            sData = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            sData = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            sData = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            sData = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case (int)ExtensionMethods.SCE.SZ:
                            break;
                        default:
                            int ledCount = 0;
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_PHASE, index) != "") ledCount++;
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_IO_PHASE, index) != "") ledCount++;
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.DDR_CHAB_PHASE, index) != "") ledCount++;
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.DDR_CHCD_PHASE, index) != "") ledCount++;
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.PHASECFG4, index) != "") ledCount++;
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.DrMOS, index) != "") ledCount++;
                            break;
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED2:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_PHASE, index) != "") sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        // Indices 6 to 10 return fixed numeric strings.
                        case 6:
                            sData = "630";
                            break;
                        case 7:
                            sData = "14";
                            break;
                        case 8:
                            sData = "8";
                            break;
                        case 9:
                            sData = "557";
                            break;
                        case 10:
                            sData = "15";
                            break;
                        default:
                            // Any other index derives the label from the CPU phase label plus "
                            // LED", or empty when that label is empty.
                            sData = SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_PHASE, index) == "" ? "" : SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_PHASE, index) + " LED";
                            break;
                    }
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.VOL_PHASELED3:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_IO_PHASE, index) != "") sData = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            sData = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            sData = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            sData = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            sData = "458";
                            break;
                        case 7:
                            sData = "14";
                            break;
                        case 8:
                        case 17:
                        case 18:
                            sData = "1";
                            break;
                        case 9:
                            sData = "537";
                            break;
                        case 10:
                            sData = "15";
                            break;
                        default:
                            sData = SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_IO_PHASE, index) == "" ? "" : SystemInfor((int)ExtensionMethods.SYSTEMINFOR.CPU_IO_PHASE, index) + " LED";
                            break;
                    }
                    break;
                case 101:
                    switch (index)
                    {
                        case 6:
                            sData = "430";
                            break;
                        case 7:
                            sData = "68";
                            break;
                        default:
                            sData = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case 102:
                    switch (index)
                    {
                        case 6:
                            sData = "686";
                            break;
                        case 7:
                            sData = "48";
                            break;
                        default:
                            sData = "1";
                            break;
                    }
                    break;
                case 104:
                    switch (index)
                    {
                        case 6:
                            sData = "589";
                            break;
                        case 7:
                            sData = "36";
                            break;
                        default:
                            sData = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 105:
                    switch (index)
                    {
                        case 6:
                            sData = "630";
                            break;
                        case 7:
                            sData = "36";
                            break;
                        default:
                            sData = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 109:
                    switch (index)
                    {
                        case 6:
                            sData = "686";
                            break;
                        case 7:
                            sData = "93";
                            break;
                        default:
                            sData = "1";
                            break;
                    }
                    break;
                case 114:
                case 115:
                case 118:
                    sData = "1";
                    break;
                case 121:
                    sData = "CPU";
                    break;
                case 122:
                    sData = "System";
                    break;
                case 123:
                    sData = "";
                    break;
                case 126:
                    sData = "Realtek PCIe";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_DIRECTOC_SUPPORT:
                    sData = "1";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.CPU_DIRECTOC_ENABLE_FLAG:
                    // "1" when bit 7 of the byte from get_NewBios is set, otherwise empty;
                    // Convert.ToByte throws if the value does not fit a byte.
                    byte dataByte = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sData = ((dataByte >> 7) == 1) ? "1" : "";
                    break;
                case (int)ExtensionMethods.SYSTEMINFOR.FBD_HANG_BIT:
                    // Isolates bit 6 of the flag byte: "1" when set, otherwise empty.
                    byte dataByte1 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    dataByte1 &= (byte)(1 << 6);
                    sData = ((dataByte1 >> 6) == 1) ? "1" : "";
                    break;
            }
            return sData;
        }

        /// <summary>
        /// Looks up a BIOS item by name through the BIOS data service; setCPUClock uses it to read
        /// the "Direct OC Button" item.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName , strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem,number, Question);
        }

        /// <summary>
        /// Forwards one named value to the BIOS data service; setCPUClock writes the base-clock
        /// item through it.
        /// </summary>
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
    }
}
