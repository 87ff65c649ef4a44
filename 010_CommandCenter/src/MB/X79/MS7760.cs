using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using CommandCenter.CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using System.Management;
using System.Threading.Tasks;

namespace CommandCenter.MB.X79
{
    internal class MS7760 : Mainboard
    {
        #region enumerate constants define

        /// <summary>
        /// Bus addresses paired with the second byte handed to ByteRead and ByteWrite: each _SLV
        /// member is the device address and the matching _PORT member is the register byte. Several
        /// names share one value, for example VOL1_SLV, VOL2_SLV and CPU_PHASE are all 0x8A. Code
        /// that converts a value back to a member name therefore cannot tell them apart. Only the
        /// VOL and REFVOL pairs are used by the methods of this class.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xff,
            VOL2_SLV = 0x8A,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0x28,
            VOL3_PORT = 0x3,
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x3,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x3,
            VOL6_SLV = 0x22,
            VOL6_PORT = 0x3,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x1,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x2,
            REFVOL3_SLV = 0x20,
            REFVOL3_PORT = 0x1,
            REFVOL4_SLV = 0x20,
            REFVOL4_PORT = 0x2,
            REFVOL5_SLV = 0x28,
            REFVOL5_PORT = 0x1,
            REFVOL6_SLV = 0x28,
            REFVOL6_PORT = 0x2,
            REFVOL7_SLV = 0x2a,
            REFVOL7_PORT = 0x1,
            REFVOL8_SLV = 0x2a,
            REFVOL8_PORT = 0x2,
            REFVOL9_SLV = 0x24,
            REFVOL9_PORT = 0x1,
            REFVOL10_SLV = 0x24,
            REFVOL10_PORT = 0x2,
            CPU_PHASE = 0x8a,
            POWER_METER = 0x5c,
            LED = 0x32,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5A,
            POWERGEN = 0x0,
            GENIE4155 = 0x1c,
        }

        /// <summary>
        /// Card ids passed to getPowerCardValue. The power-card methods below pair V1 with the 3.3
        /// factor, V2 with 5 and V3 with 12 when they turn a reading into watts.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Bounds in the same scale as the voltage tables, so Vol1_Upper 145000 compares against an
        /// entry that getVolCount shows as 1.4500. IsWarningLevel flags entries above an Upper
        /// bound, and getWarningLevel picks the entry nearest to it. The FSB pair is looked up
        /// literally, as floats, in vt.FSB. Every Lower bound is 0, and the table entries built in
        /// this class are positive.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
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
            DRMOS10 = 0x1a,
        }

        const int VOLTAGE = 0x00;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor between table scale and the shown or returned number. For example, 150000 /
        /// VOLT_UNIT gives 1.5, which getVolCount formats as 1.5000. getVol divides every result by
        /// it, so its hardware-monitor cases multiply their raw reading by 100 first, and the net
        /// effect is a division by 1000.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;
        #endregion

        #region variables

        /// <summary>
        /// Last regulator voltages in table scale, refreshed by getVol only when bHWAction is true
        /// and the item's label is not empty. m_Vol3 to m_Vol6 keep their previous value when the
        /// code read from the bus has no entry in its table.
        /// </summary>
        long m_Vol1 = 0;
        long m_Vol2 = 0;
        long m_Vol3 = 0;
        long m_Vol4 = 0;
        long m_Vol5 = 0;
        long m_Vol6 = 0;
        /// <summary>
        /// Cached reference voltages. Each holds a long table entry converted to float and follows
        /// the same refresh rule as the m_Vol fields.
        /// </summary>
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
        /// <summary>
        /// Result of the hw_v_GFXOC case of getVol, kept pre-multiplied by 100000 so that the final
        /// division by VOLT_UNIT cancels out.
        /// </summary>
        float m_GPUFrequency = 0;
        /// <summary>
        /// Raw hardware-monitor voltage readings, some already doubled. getVol scales them by 100
        /// before dividing by VOLT_UNIT.
        /// </summary>
        float m_HWVol1 = 0;
        float m_HWVol2 = 0;
        float m_HWVol3 = 0;
        float m_HWVol4 = 0;
        float m_HWVol5 = 0;
        float m_HWVol6 = 0;

        /// <summary>
        /// Sensor voltages already divided by 1000 and corrected by each method's fixed ratio. Each
        /// is refreshed only when its getter is called with bHWAction true.
        /// </summary>
        float m_CPUSensorVolt = 0, m_33SensorVolt = 0, m_5SensorVolt = 0, m_12SensorVolt = 0, m_GPUSensorVolt = 0;

        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper, so it holds whichever of the two
        /// readings was refreshed last. getCPUCoreFreq uses it without refreshing it.
        /// </summary>
        float m_CPUMutilper = 0;

        /// <summary>
        /// Raw GPIO level stored by checkOCGenie. That method decides its result from a fresh read,
        /// not from this cache.
        /// </summary>
        int m_OCGenie = 0;

        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber and 0 until that runs. getCoreTemperature, both
        /// turbo-ratio methods, setCoreCPUMutilper and setCPUlimit pass this value to the CPU
        /// service, so getCPUCoreAndThreadNumber has to be called before them.
        /// </summary>
        int m_CoreNo = 0;
        int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures returned by getTemp, refreshed only when bHWAction is true and the
        /// matching label is not empty.
        /// </summary>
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
        /// Cached raw fan speeds. The getters report the value 0xFFFF as 0.
        /// </summary>
        int m_CPUFan = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;

        /// <summary>
        /// Cached LED states in which true reads back as off in getPhaseLED, because that method
        /// returns the inverse of the flag.
        /// </summary>
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;

        /// <summary>
        /// The getIin, getIout, getVin and getVout getters return these fields clamped at 0.
        /// getPin, getPout and getEfficiency are computed from those getters.
        /// </summary>
        double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;

        /// <summary>
        /// Cached encoded phase states from getPhase. For phase 1 bit 4 holds the auto-phase flag
        /// and the low nibble the phase count. m_svid holds the hw_v_GTLVREF result.
        /// </summary>
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        int m_svid = 0;

        /// <summary>
        /// Configuration file access. Its DefaultFanMode section keys FAN3, FAN4 and FAN5 are
        /// written by setFanTempControl and read back by GetDefaultFanMode.
        /// </summary>
        Class.Class_INI read_INI = null;
        /// <summary>
        /// Option lists copied out by getVolCount and filled by buildTable. csFanCtl order must
        /// match FanControlPosToValue, and getPhase indexes csPhase2To6 directly.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed byte lists appended once from the constructor. apsconfig is handed to uP1618 for
        /// the auto-phase check and for phase changes.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// One RPM limit per fan position 0 to 4 once initFanLimit has run. The positions are list
        /// indexes, not _INFO ids.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Register snapshot taken by the SuperIO service in the constructor. Slot 0 holds the fan
        /// mode byte with two bits per fan; slots 1-4, 5-8 and 9-12 hold min speed, max speed, low
        /// temperature and high temperature for the CPU fan, system fan 1 and system fan 2; slots
        /// 13-15 hold their control positions. hw1DefaultValue slots 0 and 1 serve system fans 3
        /// and 4.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        List<int> hw3DefaultValue = new List<int>();

        /// <summary>
        /// Scratch list shared by GetCurrentCoreRatio and GetCurrentCoreFrequency. Each fallback
        /// clears and refills it, so its contents reflect the last fallback run.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// The same list is passed by ref to every GetBIOS and GetBIOSB call.
        /// </summary>
        List<string> slTemp = new List<string>();

        int GPMode = 0;
        int OCMode = 0;
        int MBID = 0;
        int MBVER = 0;

        /// <summary>
        /// VTT table position and its _INFO id, both -1 until the constructor finds a voltage whose
        /// label contains VTT. runGPMode only restores or lowers the voltage when both are set.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        string sMB = "";
        /// <summary>
        /// Filled by getCPUInfo_Name in the constructor. bIvyBridge_E, set from sCPUName, selects
        /// the offsets of buildVolTable5, so it must be set before the tables are built.
        /// </summary>
        string sCPUID = "";
        string sMarketName = "";
        string sCPUName = "";
        bool bIvyBridge_E = false;
        #endregion

        #region Class Objects Declaration

        /// <summary>
        /// Service objects created in the constructor. The same instances are handed to DDRTIMING,
        /// the CPU object and uP1618, so all of them act through one set of services.
        /// </summary>
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// ddrtiming receives every timing get and set. The CPU object builds the ratio, GPU ratio
        /// and FSB tables, and uP1618 serves the devices at VOL1_SLV and VOL2_SLV, which share one
        /// address.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private uP1618 uP1618 = null;

        #endregion

        public MS7760(string _sMB)
        {
            sMB = _sMB;
            // The comm service is created first because the CPU object and DDRTIMING take it as an
            // argument, and SystemInfor's hw_NewBios and hw_NewFlag cases read through it.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "X79", 1, 1, 0, 0, 0, 0x5C, 0x5A, 8);
            read_INI = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("IDT9FGL1216", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            // The CPU object and DDRTIMING must exist before buildTable runs, because buildTable
            // calls into the CPU object for the ratio and clock tables.
            CPU = new CommandCenter.CPU.Intel.SandyBridgeCPU_EP.SandyBridgeCPU_EP(Class_PELRAVELCommService, Class_MSICPUService);
            // SystemInfor(hw_Chipset) returns a fixed label in this class, so DDRTIMING always
            // gets the same chipset string.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)CommandCenter.INFO._INFO.hw_Chipset), 8, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // The CPU name is read before the tables are built because buildVolTable5 chooses its
            // offsets from bIvyBridge_E.
            Class_MSICPUService.getCPUInfo_Name(ref sCPUID, ref sMarketName, ref sCPUName);
            bIvyBridge_E = sCPUName.IndexOf("Intel Ivy Bridge-E") != -1;
            // Runs buildTable for each integer from 0 to 60. Iterations may run concurrently and
            // in any order, and each buildTable case writes only its own lists. Parallel.For
            // returns only after every iteration has finished, so the getVol calls below never
            // overlap with buildTable.
            const int start = 0, end = 61;
            Action<int> run = new Action<int>((i) => { buildTable(i); });
            Parallel.For(start, end, run);
            // Walks the six consecutive _INFO ids from hw_CPUCoreVoltage to hw_CPU56BVoltage. For
            // each id whose label contains VTT, getVol with bHWAction true stores the current
            // table position in vtt and the id in vttVol; if several match, the last one wins.
            // These getVol calls also refresh the matching m_Vol caches.
            for (int i = (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage; i <= (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // Both helpers append to their lists, so each must run once per instance.
            buildPhaseLimit();
            buildPhaseConfig();
            // Fan defaults are captured once here. Later default queries index into these
            // snapshots instead of reading the registers again.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
            sCPU = "X79";
        }
        /// <summary>
        /// Builds the DDR timing ranges outside the constructor. GetTimingRange reads ranges from
        /// the same ddrtiming object.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        /// <summary>
        /// Stores the board id and version as given. Without a second argument the version becomes
        /// 1.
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
        /// Appends five fixed bytes to apslimit. A second call would append them again, which is
        /// why only the constructor calls it.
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
        /// Appends the three bytes that checkCPUAutoPhase and setPhase1 pass to uP1618. Their order
        /// is kept as written.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends a 1000 RPM limit for each of the five fan positions. Calling it twice leaves ten
        /// entries, and getFanLimit or setFanLimit before any call throws
        /// ArgumentOutOfRangeException.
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
        /// fanid is a list position from 0 to 4, not an _INFO fan id.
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
        /// Uses the X79-specific reader of ddrtiming, which takes the channel directly, so
        /// SetChannel is not needed for this path.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            value = ddrtiming.GetValueX79(Timing, Channel);
            return value;
        }
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// Writes through the X79-specific setter with an explicit channel, as GetTimingValue
        /// reads.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.SetValueX79(Timing, value, Channel);
        }
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        /// <summary>
        /// Polls a memory-clock field until it reads as valid, returns the raw field through ratio,
        /// and returns the DRAM frequency computed from it and blck with small rounding errors
        /// snapped to common values.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int CLK = 0;
            while (true)
            {
                // Writes a fixed configuration address to port 0xCF8 and reads the data dword from
                // port 0xCFC, which is the standard PCI configuration access sequence. The address
                // is written again on every retry.
                Class_PELRAVELCommService.writeIOPortByDWORD(0xCF8, 0x80FF5198);
                CLK = Class_PELRAVELCommService.readIOPort(0xCFC);
                // Only the low six bits are used. A field of 0x3F is treated as not ready, and the
                // loop keeps waiting 100 ms and rereading for as long as it stays that way, with
                // no retry limit. Join on the current thread with a timeout simply blocks for that
                // time.
                CLK &= 0x3f;
                if (CLK < 0x3f)
                    break;
                else
                    // Retry
                    Thread.CurrentThread.Join(100);
            }

            // ratio gets the raw field before it is overwritten by the frequency.
            ratio = CLK;
            // For example, a field of 12 with blck 100 gives (12 * 13333 + 5) * 100 / 10000 =
            // 1600.01, which truncates to 1600.
            CLK = (int)Convert.ToDouble((CLK * 13333 + 5) * blck / 10000);
            // Truncation can land one below a round value: a field of 6 with blck 99.9 gives 80003
            // * 99.9 / 10000 = 799.2, which truncates to 799 and is reported as 800. Only 799,
            // 1599 and 2399 are adjusted.
            if (CLK == 799)
                CLK = 800;

            if (CLK == 1599)
                CLK = 1600;

            if (CLK == 2399)
                CLK = 2400;

            return CLK;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying, so a clock of 100.4 and a
        /// multiplier of 34.5 give 100 * 34 = 3400. The multiplier comes from the m_CPUMutilper
        /// cache, so it is only as fresh as the last refreshing call.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int CPUCORFREQ = (int)getCPUClock() * (int)getCPUMutilper();
            return CPUCORFREQ;
        }

        /// <summary>
        /// Refreshes the shared m_CPUMutilper cache only when bHWAction is true. Without it the
        /// method returns whatever getCPUMutilper or getCPUsetMutilper stored last.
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
        /// Reads a PCI configuration register through the comm service and converts the result to
        /// int via double.
        /// </summary>
        public override int getCPUBIOSsetMutilper()
        {
            int BIOSRatio = (int)Convert.ToDouble(Class_PELRAVELCommService.readPCICFG(0xFF, 0xA, 0x0, 0xD8));
            return BIOSRatio;
        }

        /// <summary>
        /// Asks the CPU service for the default stored under this key string, so the key must match
        /// what the service looks up. The result stays 0 if the service leaves the value untouched.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float Ratio = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref Ratio);
            return Ratio;
        }
        /// <summary>
        /// Writes the same cache as getCPUMutilper, so a refresh here changes what getCPUMutilper
        /// and getCPUCoreFreq return.
        /// </summary>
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
        /// Appends one default ratio limit per core under the keys Core1Raiolimit, Core2Raiolimit
        /// and so on, spelled exactly as the CPU service expects. The list is not cleared first, so
        /// the caller passes an empty one. This call also refreshes m_CoreNo through
        /// getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float getcpucurrmutilper = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int iCoreNo = 0; iCoreNo < CoreNo; iCoreNo++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (iCoreNo + 1) + "Raiolimit", ref getcpucurrmutilper);
                value.Add(getcpucurrmutilper);
            }
        }

        /// <summary>
        /// bHWAction is ignored: every call asks the CPU service and overwrites m_CoreNo and
        /// m_ThreadNo, which other methods rely on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes m_CoreNo, so the list only covers the cores counted by the last
        /// getCPUCoreAndThreadNumber call.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// bIsP67 is not used. The CPU service fills TurboRatioLimit per core for m_CoreNo cores
        /// and reports the maximum, which is returned as uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int maxTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref maxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)maxTurboRatio;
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
        /// Takes per-core ratios from the clock service and falls back to the turbo ratio limits
        /// when the service returns nothing usable.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> Ratio = new List<double>();
            Ratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // The fallback runs when the service list is empty or its first entry is negative. It
            // replaces the list with turbo ratio limits read fresh from the CPU service.
            if (Ratio.Count == 0 || Ratio[0] < 0)
            {
                Ratio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // One entry is added per core for up to 16 cores, so an iCoreNo of 6 copies
                // TurboRatio[0] to TurboRatio[5]. TurboRatio must hold at least min(iCoreNo, 16)
                // entries, or the indexing throws.
                if (iCoreNo > 0) Ratio.Add(TurboRatio[0]);
                if (iCoreNo > 1) Ratio.Add(TurboRatio[1]);
                if (iCoreNo > 2) Ratio.Add(TurboRatio[2]);
                if (iCoreNo > 3) Ratio.Add(TurboRatio[3]);
                if (iCoreNo > 4) Ratio.Add(TurboRatio[4]);
                if (iCoreNo > 5) Ratio.Add(TurboRatio[5]);
                if (iCoreNo > 6) Ratio.Add(TurboRatio[6]);
                if (iCoreNo > 7) Ratio.Add(TurboRatio[7]);
                if (iCoreNo > 8) Ratio.Add(TurboRatio[8]);
                if (iCoreNo > 9) Ratio.Add(TurboRatio[9]);
                if (iCoreNo > 10) Ratio.Add(TurboRatio[10]);
                if (iCoreNo > 11) Ratio.Add(TurboRatio[11]);
                if (iCoreNo > 12) Ratio.Add(TurboRatio[12]);
                if (iCoreNo > 13) Ratio.Add(TurboRatio[13]);
                if (iCoreNo > 14) Ratio.Add(TurboRatio[14]);
                if (iCoreNo > 15) Ratio.Add(TurboRatio[15]);
            }
            return Ratio;
        }
        /// <summary>
        /// Same fallback rule as GetCurrentCoreRatio, with each turbo ratio multiplied by the
        /// current base clock.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> Info = new List<double>();
            Info = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (Info.Count == 0 || Info[0] < 0)
            {
                Info.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // getCPUClock ignores its argument and reads the clock service on every call, so
                // each entry uses a fresh clock reading.
                if (iCoreNo > 0) Info.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) Info.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) Info.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) Info.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) Info.Add(TurboRatio[4] * getCPUClock());
                if (iCoreNo > 5) Info.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) Info.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) Info.Add(TurboRatio[7] * getCPUClock());
                if (iCoreNo > 8) Info.Add(TurboRatio[8] * getCPUClock());
                if (iCoreNo > 9) Info.Add(TurboRatio[9] * getCPUClock());
                if (iCoreNo > 10) Info.Add(TurboRatio[10] * getCPUClock());
                if (iCoreNo > 11) Info.Add(TurboRatio[11] * getCPUClock());
                if (iCoreNo > 12) Info.Add(TurboRatio[12] * getCPUClock());
                if (iCoreNo > 13) Info.Add(TurboRatio[13] * getCPUClock());
                if (iCoreNo > 14) Info.Add(TurboRatio[14] * getCPUClock());
                if (iCoreNo > 15) Info.Add(TurboRatio[15] * getCPUClock());
            }
            return Info;
        }

        /// <summary>
        /// Returns 0, so setVol1 subtracts nothing for it.
        /// </summary>
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so getVol's core voltage equals the offset read from uP1618, and setVol1
        /// sends the full table value as the offset.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads the core voltage offset from the uP1618 device at VOL1_SLV. getVol adds it to
        /// getVCoreVID and looks the sum up in vt.Vol1.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns a temperature by id. Cached values are refreshed only when bHWAction is true and
        /// the id's label is not empty; unknown ids return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            switch (Temp)
            {
                case (int)CommandCenter.INFO._INFO.hw_CoreTemperature:
                    // The CPU figure is TjMax minus the service's core reading, so a TjMax of 100
                    // and a reading of 62 give 38.
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CoreTemperature) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    value = m_CPUTemp;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SystemTemperature:
                    // Reads the system temperature from the SuperIO register given here.
                    // setFanTempControl calls this with bHWAction true to feed the current value
                    // to the smart-fan setup.
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_SystemTemperature) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    value = m_SYSTemp;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCHTemperature:
                    value = 0;
                    break;
                // These two cases always read the CPU service, whatever bHWAction is, and leave
                // the caches untouched.
                case (int)CommandCenter.INFO._INFO.hw_TCorePower:
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_TCoreTjMax:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature1:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature1) != "")
                        m_MOSTemp1 = 20;
                    value = m_MOSTemp1;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature2:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature2) != "")
                        m_MOSTemp2 = 25;
                    value = m_MOSTemp2;
                    break;

                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature3:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature3) != "")
                        m_MOSTemp3 = 30;
                    value = m_MOSTemp3;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature4:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature4) != "")
                        m_MOSTemp4 = 35;
                    value = m_MOSTemp4;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature5:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature5) != "")
                        m_MOSTemp5 = 40;
                    value = m_MOSTemp5;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature6:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature6) != "")
                        m_MOSTemp6 = 45;
                    value = m_MOSTemp6;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature7:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature7) != "")
                        m_MOSTemp7 = 50;
                    value = m_MOSTemp7;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature8:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature8) != "")
                        m_MOSTemp8 = 55;
                    value = m_MOSTemp8;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature9:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature9) != "")
                        m_MOSTemp9 = 60;
                    value = m_MOSTemp9;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DrMOSTemperature10:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DrMOSTemperature10) != "")
                        m_MOSTemp10 = 65;
                    value = m_MOSTemp10;
                    break;
            }
            return value;
        }
        /// <summary>
        /// Copies the selectable values of an item into csItem as display strings and returns how
        /// many came from a voltage or ratio table.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared first, and Insert at index i on a list that already holds i
            // entries appends, so the output keeps the table order.
            csItem.Clear();
            int count = 0;
            string csVol;
            switch (Vol)
            {
                // Ratio tables are shown with one decimal, for example 34 becomes "34.0".
                case (int)CommandCenter.INFO._INFO.hw_GPURatio:
                    count = (vt.GPURatio).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, csVol);
                    }
                    break;
                // This case, and the fan and phase cases below, fill csItem but leave count at 0,
                // so callers of those ids must use csItem.Count.
                case (int)CommandCenter.INFO._INFO.hw_PLLOverride:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPURatio:
                    count = (vt.Multiplier).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FSB_Ratio:
                    count = (vt.FSB).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, csVol);
                    }
                    break;
                // An entry of -1 is shown as "Auto"; the format string has no placeholder, so its
                // argument is ignored. Other entries are divided by VOLT_UNIT, so 120000 is shown
                // as "1.2000".
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    count = (vt.Vol1).Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            csVol = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            csVol = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    count = (vt.Vol2).Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            csVol = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            csVol = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    count = (vt.Vol3).Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            csVol = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            csVol = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    count = (vt.Vol4).Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            csVol = string.Format("Auto", vt.Vol4[i] / (double)VOLT_UNIT);
                        else
                            csVol = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    count = (vt.Vol5).Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            csVol = string.Format("Auto", vt.Vol5[i] / (double)VOLT_UNIT);
                        else
                            csVol = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    count = (vt.Vol6).Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            csVol = string.Format("Auto", vt.Vol6[i] / (double)VOLT_UNIT);
                        else
                            csVol = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                // Reference tables hold no Auto entry and are always formatted with four decimals;
                // with the values of buildRefVolTable1, position 0 shows as "0.4350".
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                    count = (vt.DDRRef).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                    count = (vt.DDRRef2).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                    count = (vt.DDRRef3).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                    count = (vt.DDRRef4).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                    count = (vt.DDRRef5).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                    count = (vt.DDRRef6).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                    count = (vt.DDRRef7).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    count = (vt.DDRRef8).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef8[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2BVREF:
                    count = (vt.DDRRef9).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef9[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCH11Voltage:
                    count = (vt.DDRRef10).Count();
                    for (int i = 0; i < count; i++)
                    {
                        csVol = string.Format("{0:0.0000}", vt.DDRRef10[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, csVol);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FanTemperature:
                    for (int i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase1:
                    for (int i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                // Phases 2 to 6 share one option list, so they always offer the same choices.
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase2:
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase3:
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase4:
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase5:
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase6:
                    for (int i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    for (int i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
                // These ids are known here but return an empty list and 0.
                case (int)CommandCenter.INFO._INFO.hw_v_GFXOC:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_v_PLL_OC:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUMultiplier:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DDRVREF:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_TFan:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_VNB_OC:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_GPUFrequency:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SystemAgentVoltage:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PchVoltage:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFanControl:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhaseMode:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    break;
            }
            return count;
        }

        /// <summary>
        /// bHWAction is ignored; every call reads the clock service, so there is no cached clock.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double Clock = 0;
            Clock = Class_PELRAVELClockService.GetClockValue();
            return Clock;
        }

        /// <summary>
        /// Applies a new base clock either live through the clock service or by staging the BIOS
        /// item "CPU Base Clock (MHz)", and returns true when the BIOS route was taken.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            bool bIsSetByBIOS = false;
            bool bCheckBCLK = false;
            double dbeforeclock = Class_PELRAVELClockService.GetClockValue();
            // The BIOS item name must match exactly. When it reads "Enabled", every change goes
            // through the BIOS setting.
            string BIOSSetting = GetBIOS("Direct OC Button", ref bIsSetByBIOS);
            if (BIOSSetting == "Enabled")
                bCheckBCLK = true;
            else
            {
                // Otherwise a change that crosses 100 goes through the BIOS. For example, 100 to
                // 103 or 103 to 100 takes the BIOS route. The first test compares the old clock
                // without truncation, so 100.3 to 100 also counts as a crossing.
                if (((int)Convert.ToDouble(fsb) == 100 && dbeforeclock != 100) ||
                    ((int)Convert.ToDouble(fsb) != 100 && (int)Convert.ToDouble(dbeforeclock) == 100))
                    bCheckBCLK = true;
                else
                {
                    // bCheckBCLK starts false and each of these branches sets it to false again,
                    // so any change that does not involve 100, such as 103 to 107, is applied
                    // live.
                    if ((int)Convert.ToDouble(dbeforeclock) < 110 && (int)Convert.ToDouble(fsb) < 110)
                        bCheckBCLK = false;
                    else if ((int)Convert.ToDouble(dbeforeclock) < 140 && (int)Convert.ToDouble(fsb) < 140)
                        bCheckBCLK = false;
                    else if ((int)Convert.ToDouble(dbeforeclock) >= 140 && (int)Convert.ToDouble(fsb) >= 140)
                        bCheckBCLK = false;
                }
            }

            // The BIOS value keeps one decimal, such as "103.5", while the live path truncates to
            // 103.
            if (bCheckBCLK)
            {
                SetBIOS("CPU Base Clock (MHz)", fsb.ToString("0.0"));
            }
            else
                Class_PELRAVELClockService.SetClockValue((int)Convert.ToDouble(fsb));

            return bCheckBCLK;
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
        /// Fan speeds come from three monitors: the CPU fan and system fans 1 and 2 through the hw_
        /// helpers, system fans 3 and 4 through hw1_, and system fan 5 through hw3_. The register
        /// argument picks the fan on each monitor.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUFanControl) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);

            // 0xFFFF is reported as 0, but the cache keeps the raw value.
            return m_CPUFan == 0xffff ? 0 : m_CPUFan;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_SYSFan1Control) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 0xffff ? 0 : m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_SYSFan2Control) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 0xffff ? 0 : m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_SYSFan3Control) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return m_SYSFan3 == 0xffff ? 0 : m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_SYSFan4Control) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return m_SYSFan4 == 0xffff ? 0 : m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_SYSFan5Control) != "")
                m_SYSFan5 = Class_PELRAVELSuperIOService.hw3_GetFanSpeed(0x16);
            return m_SYSFan5 == 0xffff ? 0 : m_SYSFan5;
        }
        /// <summary>
        /// Returns a voltage by id after dividing by VOLT_UNIT, and sets pos1 to the current table
        /// position when the id has a table and a hardware read took place.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0 and stays 0 for cached reads. After a read it can be -1 when the
            // value is not in the table, so callers check it before indexing.
            pos1 = 0;
            float value = 0;
            switch (Vol)
            {
                case (int)CommandCenter.INFO._INFO.hw_v_GFXOC:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_v_GFXOC) != "")
                    {
                        // The GFX figure is a memory-mapped reading times half the base clock. A
                        // reading of 22 at clock 100 returns 22 * 50 = 1100 once the 100000 factor
                        // is divided out.
                        int Voltage = 0;
                        Voltage = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A clock reading of 0 falls back to 100, so the product is never 0 only
                        // because the clock was missing.
                        double clock = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        m_GPUFrequency = Voltage * (float)(clock / 2) * 100000;
                    }
                    value = m_GPUFrequency;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage) != "")
                    {
                        // getVCoreVID returns 0, so the core value is the offset read from uP1618,
                        // and IndexOf yields -1 when that offset is not a vt.Vol1 entry.
                        m_Vol1 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    value = m_Vol1;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUSAVoltage) != "")
                    {
                        // VOL2_SLV has the same address as VOL1_SLV, so this read goes to the same
                        // uP1618 device with its own method.
                        m_Vol2 = uP1618.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    value = m_Vol2;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU34AVoltage) != "")
                    {
                        // Reads the regulator's code byte over SMBus and converts it back to a
                        // table position through the matching ToSMBVal list.
                        byte vol3 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A code of 0x40 appears in none of the tables built here and is read as
                        // 0, which maps to the default position.
                        if (vol3 == 0x40) vol3 = 0x00;
                        // For example, a code of 0x43 sits at position 3 of vt.Vol3ToSMBVal, and
                        // vt.Vol3[3] is 127500, so 1.275 is returned.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(vol3);
                        // Unknown codes give -1 and fail this check, so the cache keeps its
                        // previous value and pos1 stays -1.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count<long>())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU56AVoltage) != "")
                    {
                        byte vol4 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (vol4 == 0x40) vol4 = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(vol4);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count<long>())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU34BVoltage) != "")
                    {
                        byte vol5 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (vol5 == 0x40) vol5 = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(vol5);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count<long>())
                            m_Vol5 = vt.Vol5[pos1];

                    }
                    value = m_Vol5;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU56BVoltage) != "")
                    {
                        byte vol6 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (vol6 == 0x40) vol6 = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(vol6);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count<long>())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUVREF) != "")
                    {
                        // Same code-to-position lookup for the reference voltages. With
                        // buildRefVolTable1, a code of 0 is position 63, giving 75000 and a return
                        // of 0.75.
                        byte refvol1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (refvol1 == 0x40) refvol1 = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(refvol1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count<long>())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH12AVREF) != "")
                    {
                        byte refvol2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (refvol2 == 0x40) refvol2 = 0x00;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(refvol2);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count<long>())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH34AVREF) != "")
                    {
                        byte refvol3 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (refvol3 == 0x40) refvol3 = 0x00;
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(refvol3);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count<long>())
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH12BVREF) != "")
                    {
                        byte refvol4 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (refvol4 == 0x40) refvol4 = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(refvol4);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count<long>())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH34BVREF) != "")
                    {
                        byte refvol5 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT));
                        if (refvol5 == 0x40) refvol5 = 0x00;
                        pos1 = vt.DDRRef5ToSMBVal.IndexOf(refvol5);
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count<long>())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH1AVREF) != "")
                    {
                        byte refvol6 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (refvol6 == 0x40) refvol6 = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(refvol6);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count<long>())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH2AVREF) != "")
                    {
                        byte refvol7 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (refvol7 == 0x40) refvol7 = 0x00;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(refvol7);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count<long>())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH1BVREF) != "")
                    {
                        byte refvol8 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (refvol8 == 0x40) refvol8 = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(refvol8);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count<long>())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    value = m_RefVol8;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2BVREF:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH2BVREF) != "")
                    {
                        byte refvol9 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (refvol9 == 0x40) refvol9 = 0x00;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(refvol9);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count<long>())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    value = m_RefVol9;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCH11Voltage:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_PCH11Voltage) != "")
                    {
                        byte refvol10 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (refvol10 == 0x40) refvol10 = 0x00;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(refvol10);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count<long>())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    value = m_RefVol10;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vCPU12:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_vCPU12) != "")
                    {
                        // The raw reading times 100 and divided by VOLT_UNIT is the reading
                        // divided by 1000, so a reading of 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(38);
                    }
                    value = m_HWVol1 * 100;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vCPUSA:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_vCPUSA) != "")
                    {
                        // This reading and the later doubled ones are multiplied by 2 before
                        // scaling, so a reading of 600 returns 1.2.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(37) * 2;
                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_v3p3:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_v3p3) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(34) * 2;
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vmem:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_vmem) != "")
                    {
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(17);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vMemMax:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_vMemMax) != "")
                    {
                        m_HWVol5 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(18);
                    }
                    value = m_HWVol5 * 100;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vBatt:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_vBatt) != "")
                    {
                        m_HWVol6 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(19) * 2;
                    }
                    value = m_HWVol6 * 100;
                    break;
            }
            // Every case, including cached ones, is divided here, so ids without a case return 0.
            return value / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table position of an item's default value as a double, or -1 when the id is
        /// unknown or the value is not found.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPURatio:
                    int iCoreFrequency = 0;
                    int iMinTurboRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iCoreFrequency, ref iMinTurboRatio);
                    // The default ratio is the CPU's maximum non-turbo ratio looked up in
                    // vt.Multiplier.
                    pos = vt.Multiplier.IndexOf(iCoreFrequency);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    // The core default is the entry 120000, or the Auto entry -1 when the table
                    // starts with a negative value.
                    long default_value = 120000;
                    if (vt.Vol1[0] < 0) default_value = -1;
                    pos = vt.Vol1.IndexOf(default_value);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    // IndexOf of the table's own first entry always gives 0 for a non-empty table,
                    // and throws on an empty one.
                    pos = vt.Vol2.IndexOf(vt.Vol2[0]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    // For the SMBus-driven tables the default is the entry whose code is 0:
                    // position 6 (150000) for vt.Vol3 and vt.Vol4, 2 for vt.Vol5 and 4 (180000)
                    // for vt.Vol6.
                    pos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                    // In buildRefVolTable1 to 8 code 0 comes last of the first 64 entries, so the
                    // default is position 63 (75000). In table 9 it is position 2 (110000) and in
                    // table 10 position 3 (150000).
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                    pos = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                    pos = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2BVREF:
                    pos = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCH11Voltage:
                    pos = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// Reports whether the entry at pos of an item's table exceeds its upper bound. pos must be
        /// a valid index into that table, and ids without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case (int)CommandCenter.INFO._INFO.hw_FSB_Ratio:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    // For example, a vt.Vol3 entry of 174000 is above Vol3_Upper 173500 and warns,
                    // while 172500 does not.
                    if (vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper || (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        bWarning = true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper || (vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Lower && vt.Vol2[pos] > 0))
                        bWarning = true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper || (vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Lower && vt.Vol3[pos] > 0))
                        bWarning = true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper || (vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Lower && vt.Vol4[pos] > 0))
                        bWarning = true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper || (vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Lower && vt.Vol5[pos] > 0))
                        bWarning = true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper || (vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Lower && vt.Vol6[pos] > 0))
                        bWarning = true;
                    break;
                // All eight ids index vt.DDRRef. buildRefVolTable1 to 8 fill their lists with the
                // same formula, so a position gives the same value in each. An entry of 80000 at
                // position 65 does not warn, and 82500 at position 66 does.
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper || vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Lower)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }
        /// <summary>
        /// Sets the range of positions shown without warning. For voltages this is 0 up to the
        /// entry nearest the item's upper bound.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)CommandCenter.INFO._INFO.hw_FSB_Ratio:
                    // 95 and 110 are looked up as floats in vt.FSB. When a bound is missing, the
                    // range widens to the first or last entry.
                    minIndex = (vt.FSB).IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? (vt.FSB).IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB).IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? (vt.FSB).IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    bool discountOrder = true;
                    // OrderBy on the distance from the upper bound is stable, so on a tie the
                    // earlier entry wins. The entry is cast to int and looked up again to get its
                    // position.
                    int orderedCore = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First<long>();
                    if (vt.Vol1.IndexOf(orderedCore) > -1)
                        maxIndex = vt.Vol1.IndexOf(orderedCore);
                    else
                        maxIndex = 0;
                    discountOrder = false;
                    minIndex = 0;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    discountOrder = true;
                    int orderedSA = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First<long>();
                    if (vt.Vol2.IndexOf(orderedSA) > -1)
                        maxIndex = vt.Vol2.IndexOf(orderedSA);
                    else
                        maxIndex = 0;
                    discountOrder = false;
                    minIndex = 0;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    discountOrder = true;
                    // With vt.Vol3, 173500 lies between 172500 and 174000; 174000 is nearer (500
                    // away), so maxIndex is its position 22.
                    int orderedVol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First<long>();
                    if (vt.Vol3.IndexOf(orderedVol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(orderedVol3);
                    else
                        maxIndex = 0;
                    discountOrder = false;
                    minIndex = 0;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    discountOrder = true;
                    int orderedVol4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First<long>();
                    if (vt.Vol4.IndexOf(orderedVol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(orderedVol4);
                    else
                        maxIndex = 0;
                    discountOrder = false;
                    minIndex = 0;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    discountOrder = true;
                    int orderedVol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First<long>();
                    if (vt.Vol5.IndexOf(orderedVol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(orderedVol5);
                    else
                        maxIndex = 0;
                    discountOrder = false;
                    minIndex = 0;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    discountOrder = true;
                    // vt.Vol6 contains 210000 exactly (code 15, position 19), so maxIndex is 19.
                    int orderedVol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First<long>();
                    if (vt.Vol6.IndexOf(orderedVol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(orderedVol6);
                    else
                        maxIndex = 0;
                    discountOrder = false;
                    minIndex = 0;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    discountOrder = true;
                    // vt.DDRRef contains 80000 at position 65, so maxIndex is 65.
                    int orderedRefVol = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First<long>();
                    if (vt.DDRRef.IndexOf(orderedRefVol) > -1)
                        maxIndex = vt.DDRRef.IndexOf(orderedRefVol);
                    else
                        maxIndex = 0;
                    discountOrder = false;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Returns the absolute difference of a and b as int, computed through the square root of
        /// the square. For example, a = 145000 and b = 150000 give 5000.
        /// </summary>
        int GetVoltageDiscount(long a, long b)
        {
            int x = (int)a - (int)b;
            double powerx = Math.Pow(x, 2.0);
            double positivex = Math.Sqrt(powerx);
            return (int)positivex;
        }

        /// <summary>
        /// These sensor getters convert the raw reading to a value by dividing by 1000 and then
        /// applying a fixed ratio. The cache changes only when bHWAction is true.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(34) / 1000f;

            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(33) / 1000f;

            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Doubled after scaling, so a raw reading of 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(39) / 1000f * 2f;

            return m_33SensorVolt;
        }

        /// <summary>
        /// Multiplied by (47 + 200) / 47, about 5.255, so a raw reading of 950 gives about 4.99.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(35) / 1000f * (47f + 200f) / 47f;

            return m_5SensorVolt;
        }

        /// <summary>
        /// Multiplied by (20 + 200) / 20 = 11, so a raw reading of 1090 gives 11.99.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(36) / 1000f * (20f + 200f) / 20f;

            return m_12SensorVolt;
        }

        /// <summary>
        /// vt.Vol1 is filled by uP1618. getVolDefault and getVolCount handle a table whose first
        /// entry is negative as an Auto entry.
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
        /// Builds vt.Vol3 and its code list in ascending order: six codes from 0x46 down to 0x41
        /// give 105000 to 142500 in steps of 7500, then codes 0x00 to 0x3F give 150000 to 244500 in
        /// steps of 1500. That makes 70 entries, with code 0 at position 6.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 0x46; i >= 0x41; i--)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                // For example, i = 0x44 gives (-2 * 37500) / -5 = 15000, so the entry is 120000.
                vt.Vol3.Add(105000L + Math.Abs((i - 0x46) * 37500L / (-5)));
            }
            for (int i = 0x00; i <= 0x3F; i++)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                // For example, i = 10 gives 10 * 94500 / 63 = 15000, so the entry is 165000.
                vt.Vol3.Add(150000L + Math.Abs(i * 94500L / 63));
            }
        }

        /// <summary>
        /// Same 70-entry table and codes as buildVolTable3, for the second pair of memory channels.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0x46; i >= 0x41; i--)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000L + Math.Abs((i - 0x46) * 37500L / (-5)));
            }
            for (int i = 0x00; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(150000L + Math.Abs(i * 94500L / 63));
            }
        }

        /// <summary>
        /// Builds vt.Vol5 with 35 entries: two low codes 0x42 and 0x41, then codes 0 to 32 in steps
        /// of 2000. Without bIvyBridge_E this gives 85000, 95000, then 105000 to 169000; with it,
        /// every value is 5000 lower, from 80000 to 164000.
        /// </summary>
        private void buildVolTable5()
        {
            long VOLT_A = bIvyBridge_E ? 80000 : 85000;
            long VOLT_B = bIvyBridge_E ? 90000 : 95000;
            long VOLT_C = bIvyBridge_E ? VOLT_UNIT : 105000;
            long VOLT_D = bIvyBridge_E ? 164000 : 169000;

            for (int i = 0x42; i >= 0x41; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)(i));
                // i = 0x41 gives (-1 * 10000) / -1 = 10000, so the second entry is VOLT_A + 10000.
                vt.Vol5.Add(VOLT_A + Math.Abs((i - 0x42) * (VOLT_B - VOLT_A) / (-1)));
            }
            for (int i = 0x00; i <= 0x20; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)(i));
                // i = 16 gives 16 * 64000 / 32 = 32000, so the entry is VOLT_C + 32000, which is
                // 137000 without bIvyBridge_E.
                vt.Vol5.Add(VOLT_C + Math.Abs(i * (VOLT_D - VOLT_C) / 32));
            }
        }

        /// <summary>
        /// Builds vt.Vol6 with 40 entries: codes 0x44 down to 0x41 give 140000 to 170000 in steps
        /// of 10000, then codes 0 to 35 give 180000 to 250000 in steps of 2000.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0x44; i >= 0x41; i--)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(140000L + Math.Abs((i - 0x44) * 30000L / (-3)));
            }
            for (int i = 0x00; i <= 0x23; i++)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(180000L + Math.Abs(i * 70000L / 35));
            }
        }

        /// <summary>
        /// Fills the value or option lists of one _INFO id; the constructor calls it in parallel.
        /// Voltage tables are built only when the id's label is not empty, so an empty label leaves
        /// its lists empty.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)CommandCenter.INFO._INFO.hw_GPURatio:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PLLOverride:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPURatio:
                    // The second argument is true only when the chipset label, in upper case,
                    // equals the string compared here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)CommandCenter.INFO._INFO.hw_Chipset).ToUpper() == "Z68");
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FSB_Ratio:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage) != "")
                        buildVolTable1();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUSAVoltage) != "")
                        buildVolTable2();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU34AVoltage) != "")
                        buildVolTable3();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU56AVoltage) != "")
                        buildVolTable4();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU34BVoltage) != "")
                        buildVolTable5();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU56BVoltage) != "")
                        buildVolTable6();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUVREF) != "")
                        buildRefVolTable1();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH12AVREF) != "")
                        buildRefVolTable2();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH34AVREF) != "")
                        buildRefVolTable3();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH12BVREF) != "")
                        buildRefVolTable4();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH34BVREF) != "")
                        buildRefVolTable5();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH1AVREF) != "")
                        buildRefVolTable6();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH2AVREF) != "")
                        buildRefVolTable7();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH1BVREF) != "")
                        buildRefVolTable8();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH2BVREF) != "")
                        buildRefVolTable9();
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCH11Voltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_PCH11Voltage) != "")
                        buildRefVolTable10();
                    break;
                // Phase 1 and the shared phase 2 to 6 list each get "Auto" and "Disable" in that
                // order, and getPhase picks from csPhase2To6 by position.
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Fifty thresholds from "100 rpm" to "5000 rpm" in steps of 100.
                case (int)CommandCenter.INFO._INFO.hw_FanTemperature:
                    string csItem;
                    for (int iPoint = 1; iPoint <= 50; iPoint++)
                    {
                        csItem = (iPoint * 100).ToString() + " rpm";
                        csFanThreshold.Add(csItem);
                    }
                    break;
                // The order 100, 75, 50, 25 matches the percentage that FanControlPosToValue gives
                // for positions 0 to 3.
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds vt.DDRRef with 80 entries: codes 63 down to 0 give 43500 to 75000 in steps of
        /// 500, then codes 0x41 to 0x50 give 77500 to 115000 in steps of 2500. For example, code
        /// 0x42 is position 65 with value 80000.
        /// </summary>
        private void buildRefVolTable1()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        /// <summary>
        /// buildRefVolTable2 to 8 repeat the formula of buildRefVolTable1 on their own lists, which
        /// is what lets IsWarningLevel and getWarningLevel use vt.DDRRef for all eight items.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        private void buildRefVolTable3()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        private void buildRefVolTable4()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        private void buildRefVolTable5()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        private void buildRefVolTable6()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        private void buildRefVolTable7()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        private void buildRefVolTable8()
        {
            for (int i = 63; i >= 0x00; i--)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(43500L + Math.Abs((i - 63) * 31500L / (-63)));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(77500L + Math.Abs((i - 65) * 37500L / 15));
            }
        }

        /// <summary>
        /// Builds vt.DDRRef9 with 43 entries: codes 0x42 and 0x41 give 90000 and 100000, then codes
        /// 0 to 40 give 110000 to 190000 in steps of 2000.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 0x42; i >= 0x41; i--)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                vt.DDRRef9.Add(90000L + Math.Abs((i - 0x42) * 10000L / (-1)));
            }
            for (int i = 0x00; i <= 0x28; i++)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                vt.DDRRef9.Add(110000L + Math.Abs((i) * 80000L / 40));
            }
        }

        /// <summary>
        /// Builds vt.DDRRef10 with 24 entries: codes 0x43 down to 0x41 give 120000 to 140000 in
        /// steps of 10000, then codes 0 to 20 give 150000 to 190000 in steps of 2000.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 0x43; i >= 0x41; i--)
            {
                vt.DDRRef10ToSMBVal.Add((byte)i);
                vt.DDRRef10.Add(120000L + Math.Abs((i - 0x43) * 20000L / (-2)));
            }
            for (int i = 0x00; i <= 0x14; i++)
            {
                vt.DDRRef10ToSMBVal.Add((byte)i);
                vt.DDRRef10.Add(150000L + Math.Abs(i * 40000L / 20));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Reads a fan's manual control position and current speed from the monitor that owns it.
        /// Unknown ids return 0 and leave CPUFanSpeed untouched.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int Control = 0;
            switch (Fan)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    Control = Class_PELRAVELSuperIOService.hw_getFanControl(0xa3, ref CPUFanSpeed);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    Control = Class_PELRAVELSuperIOService.hw_getFanControl(0xb3, ref CPUFanSpeed);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    Control = Class_PELRAVELSuperIOService.hw_getFanControl(0xc3, ref CPUFanSpeed);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    Control = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    Control = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    Control = Class_PELRAVELSuperIOService.hw3_getFanControl(0x75, ref CPUFanSpeed);
                    break;
            }
            return Control;
        }

        /// <summary>
        /// All six fans go through hw_getAutoFan, with the register base given per fan. Only system
        /// fan 5 passes true as the last argument.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xa3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xb3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xc3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }

        /// <summary>
        /// Returns the control position captured in the constructor: DefaultValue slots 13 to 15
        /// for the first three fans, hw1DefaultValue slots 0 and 1 for system fans 3 and 4, and 0
        /// for system fan 5.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int Control = 0;
            switch (Fan)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    Control = DefaultValue[13];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    Control = DefaultValue[14];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    Control = DefaultValue[15];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    Control = hw1DefaultValue[0];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    Control = hw1DefaultValue[1];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    break;
            }
            return Control;
        }

        /// <summary>
        /// The register read here holds a two-bit mode field for each of the first three fans: bits
        /// 0-1 for the CPU fan, 2-3 for system fan 1 and 4-5 for system fan 2. Manual control
        /// writes 3 into the fan's field and keeps the other fields; fans 3 to 5 are set on their
        /// own monitors without it.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte FanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    // For example, a mode byte of 0x15 with the CPU field changed becomes 0x15 &
                    // 0xFC | 0x03 = 0x17.
                    FanMode &= 0xFC;
                    FanMode |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xa3, pos);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    FanMode &= 0xF3;
                    FanMode |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xb3, pos);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    FanMode &= 0xCF;
                    FanMode |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xc3, pos);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x75, pos);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x85, pos);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    Class_PELRAVELSuperIOService.hw3_setFanControl(0x75, pos);
                    break;
            }
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // There is no range check: pos 4 gives "0 %" and pos 5 gives "-25 %".
            int Percent = 100 - pos * 25;
            value = string.Format("{0}", Percent);
            value += " %";
            return value;
        }

        /// <summary>
        /// Reads a fan's current smart-fan settings and returns speeds as whole percentages of 255
        /// and temperatures as the register values.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int FanStopTemp = 0;
            int SlopePointTemp = 0;
            int FanStartTemp = 0;
            int MinTemp = 0;
            int MaxTemp = 0;
            byte ReadByte = 0;
            switch (FanControl)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    ReadByte = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xae);
                    // (byte / 255 * 1000 + 5) / 10 rounds to the nearest percent. For example, 128
                    // gives 50.196 plus 0.5, which truncates to 50, and 255 gives 100.
                    MinSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    ReadByte = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xaa);
                    MaxSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xa9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xa6);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    ReadByte = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xbe);
                    MinSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    ReadByte = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xbB);
                    MaxSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xb9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xb6);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    ReadByte = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xce);
                    MinSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    ReadByte = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xcb);
                    MaxSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xc9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xc6);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    // The hw1 and hw3 helpers return raw speed bytes through ref and are converted
                    // to percent afterwards. The other temperatures they return are dropped.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref FanStopTemp, ref SlopePointTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref MinTemp, ref MaxTemp, ref FanStartTemp, ref MinSpeed);
                    MinSpeed = (int)((MinSpeed / 255.0 * 1000 + 5) / 10.0);
                    MaxSpeed = (int)((MaxSpeed / 255.0 * 1000 + 5) / 10.0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref FanStopTemp, ref SlopePointTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref MinTemp, ref MaxTemp, ref FanStartTemp, ref MinSpeed);
                    MinSpeed = (int)((MinSpeed / 255.0 * 1000 + 5) / 10.0);
                    MaxSpeed = (int)((MaxSpeed / 255.0 * 1000 + 5) / 10.0);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref FanStopTemp, ref SlopePointTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref MinTemp, ref MaxTemp, ref FanStartTemp, ref MinSpeed);
                    MinSpeed = (int)((MinSpeed / 255.0 * 1000 + 5) / 10.0);
                    MaxSpeed = (int)((MaxSpeed / 255.0 * 1000 + 5) / 10.0);
                    break;


            }
        }

        /// <summary>
        /// Reports default smart-fan settings. The first three fans come from the DefaultValue
        /// snapshot, with the same percent conversion as getFanTempControl.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int FanStopTemp = 0;
            int SlopePointTemp = 0;
            int FanStartTemp = 0;
            int MinTemp = 0;
            int MaxTemp = 0;
            byte ReadByte = 0;
            switch (FanControl)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    // Slots 1 to 4 belong to the CPU fan, 5 to 8 to system fan 1 and 9 to 12 to
                    // system fan 2, in the order min speed, max speed, low temperature and high
                    // temperature.
                    ReadByte = (byte)DefaultValue[1];
                    MinSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    ReadByte = (byte)DefaultValue[2];
                    MaxSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    ReadByte = (byte)DefaultValue[5];
                    MinSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    ReadByte = (byte)DefaultValue[6];
                    MaxSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    ReadByte = (byte)DefaultValue[9];
                    MinSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    ReadByte = (byte)DefaultValue[10];
                    MaxSpeed = (int)((ReadByte / 255.0 * 1000 + 5) / 10.0);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                // Fans 3 to 5 read the current registers through the same helpers as
                // getFanTempControl and return their values without the percent conversion.
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref FanStopTemp, ref SlopePointTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref MinTemp, ref MaxTemp, ref FanStartTemp, ref MinSpeed);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref FanStopTemp, ref SlopePointTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref MinTemp, ref MaxTemp, ref FanStartTemp, ref MinSpeed);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref FanStopTemp, ref SlopePointTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref MinTemp, ref MaxTemp, ref FanStartTemp, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Switches a fan to smart control with the given speed and temperature limits. For fans 3
        /// to 5 it records in the configuration file that smart mode was chosen.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte FanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            byte Hw2FanMode = (byte)Class_PELRAVELSuperIOService.hw1_getFanMode(0x60);

            switch (FanControl)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    // Smart control writes 1 into the fan's two-bit field. GetFanMode tests for
                    // exactly this value.
                    FanMode &= 0xFC;
                    FanMode |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    // LowTemp is passed twice and 126 is a fixed last argument, as the SuperIO
                    // helper is called here.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xa3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 126);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    FanMode &= 0xF3;
                    FanMode |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xb3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 126);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    FanMode &= 0xCF;
                    FanMode |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xc3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 126);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);

                    // The helper also receives the current system temperature, read fresh here,
                    // which refreshes m_SYSTemp.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)CommandCenter.INFO._INFO.hw_SystemTemperature, true));

                    // GetDefaultFanMode reads this key back. setFanControl does not change it, so
                    // it keeps "1" after a switch to manual control.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);

                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)CommandCenter.INFO._INFO.hw_SystemTemperature, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    Class_PELRAVELSuperIOService.hw3_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw3_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);

                    Class_PELRAVELSuperIOService.hw3_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)CommandCenter.INFO._INFO.hw_SystemTemperature, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN5", "1");
                    break;
            }
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x7e, 0x76, 0x76);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// Returns true when the fan's two-bit field holds 1, meaning smart control as written by
        /// setFanTempControl. For example, a mode byte of 0x17 gives false for the CPU fan and true
        /// for fans 1 and 2.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int oldFanMode = 0;

            oldFanMode = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);

            switch (Fan)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    if ((oldFanMode & 0x03) == 0x01) return true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    if (((oldFanMode & 0x0C) >> 2) == 0x01) return true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    if (((oldFanMode & 0x30) >> 4) == 0x01) return true;
                    break;
                // Fans without a field in this register, such as system fans 3 to 5, always report
                // true.
                default:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Tests the same two-bit fields on the mode byte captured in the constructor. For fans 3
        /// to 5 the answer comes from the configuration file keys written by setFanTempControl, and
        /// a missing or other value gives false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string str = "";
            int DefaultFanMode = 0;

            DefaultFanMode = DefaultValue[0];
            switch (Fan)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    if ((DefaultFanMode & 0x03) == 0x01) return true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    if (((DefaultFanMode & 0x0C) >> 2) == 0x01) return true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    if (((DefaultFanMode & 0x30) >> 4) == 0x01) return true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    str = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (str == "1") return true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    str = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (str == "1") return true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    str = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (str == "1") return true;
                    break;
            }
            return false;
        }

        public override double getPowerCardValue(int pw)
        {
            bool IsByBios = false;
            return 0;
        }

        /// <summary>
        /// Scales the card reading by 8 and formats it with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double powervalue = getPowerCardValue(pw);
            value = (powervalue * 8).ToString("#0.0000");
            return value;
        }

        /// <summary>
        /// Converts the three card readings with fixed linear formulas and sums them. With readings
        /// of 0 the terms are 1, 0 and (0 - 80.832) / 88.9467 + 1 = 0.091, so the result is "01.09
        /// A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double voltage5V = 0;
            double voltage3V = 0;
            double voltage12V = 0;
            double Ampvalue = 0;
            voltage3V = getPowerCardValue((int)POWERCARD.V1);
            voltage5V = getPowerCardValue((int)POWERCARD.V2);
            voltage12V = getPowerCardValue((int)POWERCARD.V3);

            voltage3V = voltage3V * 8 / 54.214 + 1;
            voltage5V = voltage5V * 8 / 52.56959;
            voltage12V = (voltage12V * 8 - 80.832) / 88.9467 + 1;

            Ampvalue = voltage3V + voltage5V + voltage12V;
            string csValue = string.Format("{0:00.00} A", Ampvalue);
            return csValue;
        }

        /// <summary>
        /// Applies the same formulas as getPowerCardAmpValue and weights the three terms by 3.3, 5
        /// and 12. With readings of 0 this gives 3.3 + 0 + 1.09, shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double voltage5V = 0;
            double voltage3V = 0;
            double voltage12V = 0;
            double Wattvalue = 0;
            voltage3V = getPowerCardValue((int)POWERCARD.V1);
            voltage5V = getPowerCardValue((int)POWERCARD.V2);
            voltage12V = getPowerCardValue((int)POWERCARD.V3);

            voltage3V = voltage3V * 8 / 54.214 + 1;
            voltage5V = voltage5V * 8 / 52.56959;
            voltage12V = (voltage12V * 8 - 80.832) / 88.9467 + 1;

            voltage3V *= 3.3;
            voltage5V *= 5;
            voltage12V *= 12;

            Wattvalue = voltage3V + voltage5V + voltage12V;
            string csValue = string.Format("{0:00.00} W", Wattvalue);
            return csValue;
        }

        /// <summary>
        /// Converts only positive readings. A reading of 0 or less gives "00.00 W" instead of the
        /// offset that the summed version adds.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double WattValue = 0;
            WattValue = getPowerCardValue(pw);
            if (WattValue > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        WattValue = WattValue * 8 / 54.214 + 1;
                        WattValue *= 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        WattValue = WattValue * 8 / 52.56959;
                        WattValue *= 5;
                        break;
                    case (int)POWERCARD.V3:
                        WattValue = (WattValue * 8 - 80.832) / 88.9467 + 1;
                        WattValue *= 12;
                        break;
                }
            }
            else
                WattValue = 0;
            string csValue = string.Format("{0:00.00} W", WattValue);
            return csValue;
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
        /// Applies the stored GPMode by setting every labelled CPU phase and, when the constructor
        /// found a VTT entry, writing its voltage. An unknown mode does nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)CommandCenter.INFO._INFO.hw_GP_MODE_LEVEL_NORMAL:
                    // The phase-1 count comes from SystemInfor(hw_BlackPhaseLED, 8), which returns
                    // "8", so normal mode asks for 8. The other phases get 1.
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase1, (int)Convert.ToDouble(SystemInfor((int)CommandCenter.INFO._INFO.hw_BlackPhaseLED, 8)));
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase2, 1);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase3) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase3, 1);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase4) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase4, 1);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase5) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase5, 1);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase6) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase6, 1);
                    // Writes back the VTT position saved at construction, restoring the value read
                    // then.
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_GP_MODE_LEVEL_ECO:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase1, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase2, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase3) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase3, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase4) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase4, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase5) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase5, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase6) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_GP_MODE_LEVEL_TURBO:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase1, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase2, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase3) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase3, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase4) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase4, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase5) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase5, 0);
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase6) != "") setPhase((int)CommandCenter.INFO._INFO.hw_CPUPhase6, 0);
                    // The tables are ascending, so vtt - 1 is the next lower voltage. The check on
                    // 1 keeps the position from going below 0.
                    if (vttVol >= 0 && vtt >= 1)
                    {
                        setVol(vttVol, vtt - 1);
                    }
                    break;
            }
        }
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iiout = (int)getIout(bHWAction);
            if (iiout > 100)
                iiout = 90;

            double value = getEfficiency(bHWAction);

            Random random = new Random();
            int iTemp = random.Next(1, 10);

            if (value < 0)
                value = 2 / iTemp;

            return value;
        }

        public override string getPowerSavingValue()
        {
            string csValue = "";
            // getPowerSaving is called without bHWAction, so it works from the cached power
            // readings.
            csValue = string.Format("{0:00.0} %", getPowerSaving());
            return csValue;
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
        /// Treats a GPIO level of 1 as disabled and any other level as enabled. Without bHWAction
        /// it returns false instead of using m_OCGenie.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool isEnable = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(0x6, 1);
                isEnable = m_OCGenie == 1 ? false : true;
            }
            return isEnable;
        }

        /// <summary>
        /// Returns whether an LED is on. Each getter reports the inverse of its cached flag, so a
        /// flag of false means on.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bEnable = false;
            switch (LED)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUPhaseLED:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhaseLED) != "")
                    {
                        m_Led1 = true;
                    }
                    bEnable = m_Led1 ? false : true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_BlackPhaseLED:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_BlackPhaseLED) != "")
                    {
                        // The GPIO is set up before its output level is read, and an output of 0
                        // reads as on, matching setPhaseLED, which writes 0 for ON.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x5, 1));
                    }
                    bEnable = m_Led2 ? false : true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUDrMOSPhaseLED:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUDrMOSPhaseLED) != "")
                    {
                        m_Led3 = true;
                    }
                    bEnable = m_Led3 ? false : true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH12ALED:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH12ALED) != "")
                    {
                        m_Led4 = true;
                    }
                    bEnable = m_Led4 ? false : true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH34ALED:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH34ALED) != "")
                    {
                        m_Led5 = true;
                    }
                    bEnable = m_Led5 ? false : true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH12BLED:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH12BLED) != "")
                    {
                        m_Led6 = true;
                    }
                    bEnable = m_Led6 ? false : true;
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH34BLED:
                    if (bHWAction && SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH34BLED) != "")
                    {
                        m_Led7 = true;
                    }
                    bEnable = m_Led7 ? false : true;
                    break;
            }
            return bEnable;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUPhaseLED:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhaseLED) != "")
                    {
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_BlackPhaseLED:
                    // ON drives the GPIO output to 0 and off to 1. The three -1 arguments are
                    // passed as given.
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_BlackPhaseLED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUDrMOSPhaseLED:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUDrMOSPhaseLED) != "")
                    {
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH12ALED:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH12ALED) != "")
                    {
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH34ALED:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH34ALED) != "")
                    {
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH12BLED:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH12BLED) != "")
                    {
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCH34BLED:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_MCH34BLED) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte with one of two quadratic curves split at 128 and truncates the
        /// result. For example, 0 gives 60.623, which becomes 60, and 128 gives 48.667, which
        /// becomes 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double value;
            if (MOSTemp < 128)
                value = (-0.0013 * (MOSTemp * MOSTemp)) + 0.8832 * MOSTemp + 60.623;
            else
                value = (-0.0029 * (MOSTemp * MOSTemp)) - 0.1207 * MOSTemp + 111.63;
            return (int)value;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }
            return Math.Max(m_Vin, 0);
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
        /// Power figures are the products of the clamped current and voltage getters, with
        /// bHWAction passed through.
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
        /// Efficiency is Pout / Pin * 100. Anything above 100 is reported as 90. When Pin is 0, a
        /// positive Pout gives infinity, which also becomes 90, while 0 / 0 gives NaN, which
        /// Math.Max passes through unchanged.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0.0;
            double Pin = getPin(bHWAction); double Pout = getPout(bHWAction);
            value = Pout / Pin * 100;
            if (value > 100)
                value = 90;
            return Math.Max(value, 0);
        }

        public override string getPoutValue()
        {
            string csValue = "";
            // The value is formatted with three decimals and at least two integer digits, such as
            // "05.250 W".
            csValue = string.Format("{0:00.000} W", getPout());
            return csValue;
        }

        public override string getEfficiencyValue()
        {
            string csValue = "";
            csValue = string.Format("{0:00.0} %", getEfficiency());
            return csValue;
        }

        /// <summary>
        /// Asks uP1618 at VOL1_SLV whether automatic phase switching is active, using the apsconfig
        /// bytes.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, apsconfig);
        }

        /// <summary>
        /// Returns an encoded phase state and sets sPhase to its display text. Hardware is read
        /// only when bHWAction is true and the phase's label is not empty.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            int vp = Phase;
            switch (vp)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1) != "")
                            m_Phase1 = getPhase1();
                    }
                    value = m_Phase1;
                    // Only the low nibble is shown, so an encoded 0x14 (auto off, four phases) and
                    // 0x04 (auto on) both give "4 phase".
                    sPhase = Convert.ToString(value & 0x0F) + " phase";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2) != "")
                            m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    // The value is shifted right by 4 to pick an option, so any value from 0 to 15
                    // selects csPhase2To6[0]. The list must already hold that entry, or the
                    // indexing throws.
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase3) != "")
                            m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase4) != "")
                            m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase5) != "")
                            m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase6) != "")
                            m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                // value is still 0 here, so the inner switch always takes case 0: m_svid becomes 0
                // and sPhase "Auto". The labels compared are the ones SystemInfor can return for
                // hw_CPUPhase1.
                case (int)CommandCenter.INFO._INFO.hw_v_GTLVREF:
                    if (bHWAction && (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1) == "CPU Phase Mode"||
                        SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1) == "CPU Phase"))
                    {
                        vp = value;
                        switch (vp)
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
        /// Builds the phase-1 code. Bit 4 is 0 when auto phase is on, and the low nibble is 2 plus
        /// three GPIO readings. With auto off and readings 1, 0 and 1, the code is 0x10 + 4 = 0x14.
        /// </summary>
        private int getPhase1()
        {
            int value = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int phaseNum = 2;
            int phase3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5), phase2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6), phase1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phaseNum += phase1 + phase2 + phase3;
            return (value + phaseNum);
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C set gives 0, and clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte readbyte = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            readbyte &= 0x1;
            return (readbyte == 0x1) ? 0 : 1;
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
        /// Routes a phase request to the matching setter, but only when that phase has a label.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase1:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1) != "")
                    {
                        setPhase1(PhaseNum);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase2:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2) != "")
                    {
                        setPhase2(PhaseNum);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase3:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase3) != "")
                    {
                        setPhase3(PhaseNum);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase4:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase4) != "")
                    {
                        setPhase4(PhaseNum);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase5:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase5) != "")
                    {
                        setPhase5(PhaseNum);
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase6:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase6) != "")
                    {
                        setPhase6(PhaseNum);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends the requested phase count to uP1618 at VOL1_SLV together with the apsconfig bytes.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, PhaseNum, apsconfig);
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
        /// Reads one CMOS-backed setting. BitArray built from one byte numbers its bits from the
        /// least significant, so ba[n] is bit n of the CMOS byte.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0x00;
            int iTurboBit;
            byte mCPU_UNLOCK;
            byte[] bb;
            BitArray ba;

            switch (FuncType)
            {
                case (int)CommandCenter.INFO._INFO.hw_vGT_ECOAUTO:
                    // Bit 1 is read when the chipset label equals the compared string or
                    // SystemInfor reports no new-BIOS flag, and bit 3 otherwise. setCMOSFunc picks
                    // its bit from the chipset test alone.
                    iTurboBit = SystemInfor((int)CommandCenter.INFO._INFO.hw_Chipset, 0) == "P67" || SystemInfor((int)CommandCenter.INFO._INFO.hw_NewBios, 0) == "" ? 0x01 : 0x03;
                    mCPU_UNLOCK = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xe7));
                    bb = new byte[1] { mCPU_UNLOCK };
                    ba = new BitArray(bb);
                    value = Convert.ToByte(ba[iTurboBit]);
                    break;

                case (int)CommandCenter.INFO._INFO.hw_vGT_COREMAX:
                    mCPU_UNLOCK = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    bb = new byte[1] { mCPU_UNLOCK };
                    ba = new BitArray(bb);
                    int[] Store = new int[1];
                    ba.CopyTo(Store, 0);
                    // The reported value is bit 4, the same bit setCMOSFunc writes for this id.
                    value = ba[0x04] ? (byte)1 : (byte)0;
                    break;

                case (int)CommandCenter.INFO._INFO.hw_FAN_EN_SLP:
                    // Only the low six bits are the setting, because setCMOSFunc stores two flag
                    // bits above them.
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    value &= 0x3F;
                    string csCpuModel = "";
                    string csMarketName = "";
                    string sCpuName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref csCpuModel, ref csMarketName, ref sCpuName);
                    // For one specific CPU market name, stored values of 27 or less are reported
                    // as 27.
                    if (csMarketName.ToUpper() == "2600K")
                        if (value <= 27)
                            value = 27;
                    break;

                // The top two bits hold the setting, and sFunc maps it onto vt.PLLOverride. With
                // the three entries buildTable adds, a byte of 0x93 gives 2, "Enabled", and 3
                // leaves sFunc at the first entry.
                case (int)CommandCenter.INFO._INFO.hw_vGT_PDWN:
                    int SetPointBit = 6;
                    sFunc = vt.PLLOverride[0];
                    mCPU_UNLOCK = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    value = (byte)(mCPU_UNLOCK >> SetPointBit);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;

                // sFunc reports bit 1, which setCMOSFunc writes from ValueToSet, and the returned
                // value is bit 7.
                case (int)CommandCenter.INFO._INFO.hw_vGT_ICCMAX:
                    int bitvalue2 = 7;
                    int iMonitorCpuTempBit = 1;
                    mCPU_UNLOCK = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    bb = new byte[1] { mCPU_UNLOCK };
                    ba = new BitArray(bb);
                    sFunc = Convert.ToInt32(ba[iMonitorCpuTempBit]) == 0x01 ? "1" : "0";
                    value = Convert.ToByte(ba[bitvalue2]);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Writes a setting into a CMOS byte by read-modify-write, so bits that a case does not
        /// name keep their stored values. Some cases then write 0x86 to port 0xB2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte mCPU_UNLOCK;
            int CPUGT_SC, CPUGT_CMAX, CPUGT_CMAX_FORCE_BIT, CPUGT_LIO, CPUGT_SQ_FORCE_BIT, CPUGT_ROW_FORCE_BIT, CPUGT_SR;
            int[] Store;
            byte[] bb;
            BitArray ba;
            switch (FuncType)
            {
                case (int)CommandCenter.INFO._INFO.hw_vGT_ECOAUTO:
                    CPUGT_SC = SystemInfor((int)CommandCenter.INFO._INFO.hw_Chipset, 0).ToUpper() == "P67" ? 0x01 : 0x03;
                    CPUGT_SQ_FORCE_BIT = 0x02;
                    mCPU_UNLOCK = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe7);
                    bb = new byte[1] { mCPU_UNLOCK };
                    ba = new BitArray(bb);

                    // The chosen bit takes the requested state and bit 2 is always set alongside
                    // it.
                    ba[CPUGT_SC] = ValueToSet > 0 ? true : false;
                    ba[CPUGT_SQ_FORCE_BIT] = true;
                    Store = new int[1];
                    // CopyTo packs the eight bits into the low byte of Store[0], which is then
                    // written back.
                    ba.CopyTo(Store, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, Store[0]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vGT_COREMAX:
                    CPUGT_CMAX = 0x04;
                    CPUGT_CMAX_FORCE_BIT = 0x05;
                    mCPU_UNLOCK = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    bb = new byte[1] { mCPU_UNLOCK };
                    ba = new BitArray(bb);
                    ba[CPUGT_CMAX] = ValueToSet > 0 ? true : false;
                    ba[CPUGT_CMAX_FORCE_BIT] = true;
                    Store = new int[1];
                    ba.CopyTo(Store, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, Store[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FAN_EN_SLP:
                    // Bits 7 and 6 are forced on. For example, 30 is stored as 0x1E | 0xC0 = 0xDE,
                    // and getCMOSFunc masks it back to 30.
                    int iValueToSet = (int)Convert.ToDouble(ValueToSet);
                    iValueToSet |= 1 << 7;
                    int SetPointBit = 0x06;
                    iValueToSet |= 1 << SetPointBit;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xed, iValueToSet);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                // The low six bits of the stored byte are kept, the value goes into bits 6 and 7,
                // and bit 0 is set. For example, a stored 0x12 with value 2 becomes 0x93. Values
                // above 3 spill past bit 7 in the int handed to writeCMOS.
                case (int)CommandCenter.INFO._INFO.hw_vGT_PDWN:
                    int SetPointBit1 = 0x06;
                    mCPU_UNLOCK = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    mCPU_UNLOCK &= 0x3F;
                    iValueToSet = (int)Convert.ToDouble(ValueToSet);
                    iValueToSet = iValueToSet << SetPointBit1 | mCPU_UNLOCK;
                    iValueToSet |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, iValueToSet);
                    break;
                // This case sets bit 7 whatever ValueToSet is.
                case (int)CommandCenter.INFO._INFO.hw_v_GT_LOW:
                    CPUGT_LIO = 0x07;
                    mCPU_UNLOCK = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe5);
                    bb = new byte[1] { mCPU_UNLOCK };
                    ba = new BitArray(bb);
                    ba[CPUGT_LIO] = true;
                    Store = new int[1];
                    ba.CopyTo(Store, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe5, Store[0]);
                    break;
                // Bit 0 is cleared, bit 1 takes the requested state, bit 2 is set and bit 6 is
                // cleared.
                case (int)CommandCenter.INFO._INFO.hw_vGT_ICCMAX:
                    CPUGT_ROW_FORCE_BIT = 0x00;
                    CPUGT_SR = 0x01;
                    mCPU_UNLOCK = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    bb = new byte[1] { mCPU_UNLOCK };
                    ba = new BitArray(bb);
                    ba[CPUGT_ROW_FORCE_BIT] = false;
                    ba[CPUGT_SR] = ValueToSet > 0 ? true : false;
                    ba[0x02] = true;
                    ba[0x06] = false;
                    Store = new int[1];
                    ba.CopyTo(Store, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, Store[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Applies the table entry at pos to an item's hardware, but only when the item has a
        /// label. pos must be a valid index into that item's table.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage) != "")
                        setVol1(pos);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    // The SA voltage is sent to uP1618 as a table value, not as a code.
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUSAVoltage) != "")
                        uP1618.setGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, vt.Vol2[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    // The regulators take the code stored at pos, so writing position 6 of the
                    // vt.Vol3 table sends code 0 (150000).
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU34AVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU56AVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU34BVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPU56BVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH12AVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH34AVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH12BVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH34BVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, vt.DDRRef5ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH1AVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH2AVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH1BVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2BVREF:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_DCH2BVREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCH11Voltage:
                    if (SystemInfor((int)CommandCenter.INFO._INFO.hw_PCH11Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Turns a vt.Vol1 entry into the offset uP1618 expects by subtracting the VID and
        /// checkOVSwitch, both 0 here, so the table value is sent unchanged. getVCoreOffset reads
        /// the same quantity back.
        /// </summary>
        private void setVol1(int pos)
        {
            long default_value = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, default_value,0, 0);
        }

        /// <summary>
        /// Returns the display label or fixed value for an id. An empty string means the feature is
        /// absent, and most other methods test for that. For LED ids, index selects among image
        /// paths and fixed numbers, and several cases call back into SystemInfor with the same
        /// index.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            byte bFlag;
            switch (info)
            {
                case (int)CommandCenter.INFO._INFO.hw_CPUVendor:
                    value = "Intel";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_Chipset:
                    value = "X79";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_ChipsetVendor:
                    value = "Intel";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_Platform:
                    value = "X79";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SuperIOVendor:
                    value = "Fintek";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SuperIOModel:
                    value = "F71889AD";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PLLOverride:
                    // The label is present only when the chipset label equals the compared string.
                    value = SystemInfor((int)CommandCenter.INFO._INFO.hw_Chipset) == "P67" ? "PLL Voltage Override" : "";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPURatio:
                    value = "CPU Ratio";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_v_GFXOC:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_v_PLL_OC:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_BCLKFrequency:
                    value = "100";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FSB_Ratio:
                    value = "Base Clock (MHz)";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_OC_V_DDR32:
                    value = "1";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_v_VCOREOVERRIDE:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUCoreVoltage:
                    value = "CPU Core Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAVoltage:
                    value = "System Agent Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34AVoltage:
                    value = "DDR CH_A/B Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56AVoltage:
                    value = "DDR CH_C/D Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU34BVoltage:
                    value = "CPU I/O Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPU56BVoltage:
                    value = "CPU PLL Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DDRVREF:
                    value = "DDR VREF";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUVREF:
                    value = "DDR CH_A CA Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12AVREF:
                    value = "DDR CH_B CA Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34AVREF:
                    value = "DDR CH_C CA Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH12BVREF:
                    value = "DDR CH_D CA Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH34BVREF:
                    value = "DDR CH_A DQ Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1AVREF:
                    value = "DDR CH_B DQ Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2AVREF:
                    value = "DDR CH_C DQ Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH1BVREF:
                    value = "DDR CH_D DQ Vref Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DCH2BVREF:
                    value = "PCH 1.1 Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCH11Voltage:
                    value = "PCH 1.5 Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vCPU12:
                    value = "System Agent Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vCPUSA:
                    value = "DDR CH_A/B Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_v3p3:
                    value = "DDR CH_C/D Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vmem:
                    value = "PCH 1.1 Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vMemMax:
                    value = "CPU I/O Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_vBatt:
                    value = "CPU PLL Voltage";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FanTemperature:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUFanControl:
                    value = "CPU Fan";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan1Control:
                    value = "System Fan 1";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan2Control:
                    value = "System Fan 2";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan3Control:
                    value = "System Fan 3";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan4Control:
                    value = "System Fan 4";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SYSFan5Control:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase1:
                    value = "CPU Phase Mode";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase2:
                    value = "CPU I/O Phase";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase3:
                    value = "DDR CH_A/B Phase";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase4:
                    value = "DDR CH_C/D Phase";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase5:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase6:
                    value = "DrMOS";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhaseLED:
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
                            int NID = 0;
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1, index) != "") NID++;
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2, index) != "") NID++;
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase3, index) != "") NID++;
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase4, index) != "") NID++;
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase5, index) != "") NID++;
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase6, index) != "") NID++;
                            break;
                    }
                    break;
                // The default label is the phase-1 label plus " LED", which is why runGPMode reads
                // index 8 here to get "8".
                case (int)CommandCenter.INFO._INFO.hw_BlackPhaseLED:
                    switch (index)
                    {
                        default:
                            value = SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1, index) == "" ? "" : SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase1, index) != "")
                                value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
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
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUDrMOSPhaseLED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2, index) != "")
                                value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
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
                            // Indexes without their own case reuse the phase-2 label plus " LED",
                            // or give an empty string when phase 2 has none.
                            value = SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2, index) == "" ? "" : SystemInfor((int)CommandCenter.INFO._INFO.hw_CPUPhase2, index) + " LED";
                            break;
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_MCHPhaseLED:
                    switch (index)
                    {
                        case 6:
                            value = "686";
                            break;
                        case 7:
                            value = "48";
                            break;
                        default:
                            value = "1";
                            break;
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUSAPhaseLED:
                    switch (index)
                    {
                        case 6:
                            value = "430";
                            break;
                        case 7:
                            value = "68";
                            break;
                        default:
                            value = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase5PhaseLED:
                    switch (index)
                    {
                        case 6:
                            value = "589";
                            break;
                        case 7:
                            value = "36";
                            break;
                        default:
                            value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CPUPhase6PhaseLED:
                    switch (index)
                    {
                        case 6:
                            value = "630";
                            break;
                        case 7:
                            value = "36";
                            break;
                        default:
                            value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_GTLVREF:
                    switch (index)
                    {
                        case 6:
                            value = "686";
                            break;
                        case 7:
                            value = "93";
                            break;
                        default:
                            value = "1";
                            break;
                    }
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCH15VVoltage:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_iSCSI:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FrontPanelHeader:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FDISABLE:
                    value = "1";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_FastBoot:
                    value = "1";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_BS_OK:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_DirectOC:
                    value = "1";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_v_GFX_MIN:
                    break;
                case (int)CommandCenter.INFO._INFO.hw_CoreTemperature:
                    value = "CPU";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_SystemTemperature:
                    value = "System";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_PCHTemperature:
                    value = "";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_GPUVendor:
                    value = "Intel";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_OCGenieSupport:
                    value = "1";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_NewBios:
                    // Reports "1" when bit 7 of the flag byte is set, and "" otherwise.
                    // getCMOSFunc chooses a bit from this result.
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = bFlag >> 7 == 1 ? "1" : "";
                    break;
                case (int)CommandCenter.INFO._INFO.hw_NewFlag:
                    // Only bit 6 of this flag byte is considered.
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bFlag &= 0x40;
                    value = bFlag >> 6 == 1 ? "1" : "";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Looks a BIOS item up by name through the BIOS data service, which sets HasItem.
        /// setCPUClock reads "Direct OC Button" through this method.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// Unlike GetBIOS, this version works on the caller's list instead of slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        /// <summary>
        /// Hands the new value for a named item to the BIOS data service and returns its result.
        /// setCPUClock stages the base clock this way.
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

namespace CommandCenter
{
    /// <summary>
    /// Holds the _INFO ids shared by the Mainboard methods. Their numeric values come only from
    /// declaration order.
    /// </summary>
    public static class INFO
    {
        /// <summary>
        /// Members take consecutive values from 32500000, so inserting or reordering members shifts
        /// every value after that point. The constructor's loop from hw_CPUCoreVoltage to
        /// hw_CPU56BVoltage depends on those six being declared together.
        /// </summary>
        public enum _INFO
        {
            hw_SYSFan5Control = 32500000,
            hw_v_GFXOC,
            hw_CPUCoreVoltage,
            hw_CPUSAVoltage,
            hw_CPU34AVoltage,
            hw_CPU56AVoltage,
            hw_CPU34BVoltage,
            hw_CPU56BVoltage,
            hw_CPUVREF,
            hw_DCH12AVREF,
            hw_DCH34AVREF,
            hw_DCH12BVREF,
            hw_DCH34BVREF,
            hw_DCH1AVREF,
            hw_DCH2AVREF,
            hw_DCH1BVREF,
            hw_DCH2BVREF,
            hw_PCH11Voltage,
            hw_vCPU12,
            hw_vCPUSA,
            hw_v3p3,
            hw_vmem,
            hw_vMemMax,
            hw_vBatt,
            hw_CPURatio,
            hw_FSB_Ratio,
            hw_GPURatio,
            hw_PLLOverride,
            hw_Chipset,
            hw_CPUPhase1,
            hw_CPUPhase2,
            hw_FanTemperature,
            hw_CPUFanControl,
            hw_SYSFan1Control,
            hw_SYSFan2Control,
            hw_SYSFan3Control,
            hw_SYSFan4Control,
            hw_SystemTemperature,
            hw_GP_MODE_LEVEL_NORMAL,
            hw_BlackPhaseLED,
            hw_CPUPhase3,
            hw_CPUPhase4,
            hw_CPUPhase5,
            hw_CPUPhase6,
            hw_GP_MODE_LEVEL_ECO,
            hw_GP_MODE_LEVEL_TURBO,
            hw_CPUPhaseLED,
            hw_CPUDrMOSPhaseLED,
            hw_MCH12ALED,
            hw_MCH34ALED,
            hw_MCH12BLED,
            hw_MCH34BLED,
            hw_v_GTLVREF,
            hw_vGT_ECOAUTO,
            hw_NewBios,
            hw_vGT_COREMAX,
            hw_FAN_EN_SLP,
            hw_vGT_PDWN,
            hw_vGT_ICCMAX,
            hw_v_GT_LOW,
            hw_CPUVendor,
            hw_ChipsetVendor,
            hw_Platform,
            hw_SuperIOVendor,
            hw_SuperIOModel,
            hw_v_PLL_OC,
            hw_BCLKFrequency,
            hw_OC_V_DDR32,
            hw_v_VCOREOVERRIDE,
            hw_DDRVREF,
            hw_MCHPhaseLED,
            hw_CPUSAPhaseLED,
            hw_CPUPhase5PhaseLED,
            hw_CPUPhase6PhaseLED,
            hw_GTLVREF,
            hw_PCH15VVoltage,
            hw_iSCSI,
            hw_FrontPanelHeader,
            hw_FDISABLE,
            hw_FastBoot,
            hw_BS_OK,
            hw_DirectOC,
            hw_v_GFX_MIN,
            hw_CoreTemperature,
            hw_PCHTemperature,
            hw_GPUVendor,
            hw_OCGenieSupport,
            hw_NewFlag,
            hw_TCorePower,
            hw_TCoreTjMax,
            hw_DrMOSTemperature1,
            hw_DrMOSTemperature2,
            hw_DrMOSTemperature3,
            hw_DrMOSTemperature4,
            hw_DrMOSTemperature5,
            hw_DrMOSTemperature6,
            hw_DrMOSTemperature7,
            hw_DrMOSTemperature8,
            hw_DrMOSTemperature9,
            hw_DrMOSTemperature10,
            hw_CPUMultiplier,
            hw_TFan,
            hw_VNB_OC,
            hw_GPUFrequency,
            hw_SystemAgentVoltage,
            hw_PchVoltage,
            hw_SYSFanControl,
            hw_CPUPhaseMode
        }
    }
}
