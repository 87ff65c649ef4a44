/*
 * Implements one mainboard model on top of Mainboard. It translates item codes, the same hex
 * numbers that SystemInfor labels, into reads and writes on the Super I/O chip, SMBus devices, CPU
 * MSRs and mailbox, CMOS and the clock service, and converts raw register values to and from table
 * indexes. The constructor builds every selection table in parallel through buildTable and then
 * snapshots the fan defaults. Getters take bHWAction: true reads hardware and refreshes an m_
 * cache field, while false returns the cached value. An empty SystemInfor string marks an item as
 * absent and gates nearly every hardware branch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

using CommandCenter.DDR.Timing;
using CommandCenter.CPU;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// The constructor creates every service object this instance uses and stores the board string
    /// in sMB. Most methods after it either forward to those services or convert between raw
    /// register values and positions in the selection tables.
    /// </summary>
    class MS7914 : Mainboard
    {
        #region Private Property
        /// <summary>
        /// Hardware access objects, all created in the constructor. The Super I/O one handles fans,
        /// temperatures, GPIO and sensor voltages. The SMB one does the byte reads and writes to
        /// the DEVICE_SLAVE_ADDRESS devices. The CPU one handles ratios, temperatures and mailbox
        /// voltage data.
        /// </summary>
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Memory timing helper. It is constructed with the shared services, but its ranges are
        /// built only when DelayLoading calls BuildTimingRange.
        /// </summary>
        private DDR.Timing.DDRTIMING ddrtiming = null;

        /// <summary>
        /// Supplies the GPU ratio, ring ratio, CPU ratio and FSB tables that buildTable requests.
        /// </summary>
        private CPU.CPU CPU = null;
        /// <summary>
        /// uP1618 serves the auto-phase check and the phase write at device 0x8A. pv3203 serves
        /// registers 70 and 66, which back items 0x0A and 0x0C in getVol and setVol.
        /// </summary>
        private UPI.uP1618 uP1618 = null;
        private UPI.PV3203 pv3203 = null;


        /// <summary>
        /// Each _SLV/_PORT pair is cast to byte and passed as address and port to ByteRead or
        /// ByteWrite. Members may share numeric values, which C# enums allow. This class reads or
        /// writes only the VOL5, REFVOL1, REFVOL2, REFVOL3, REFVOL4, REFVOL6 and REFVOL7 pairs.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x46,
            VOL4_PORT = 1,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x42,
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0xFF,
            REFVOL2_PORT = 0xFF,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 1,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 2,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        private enum DRMOSTEMP
        {
            DRMOS1 = 0x11,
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

        /// <summary>
        /// Rail keys passed as pw to getPowerCardValue. The single-rail getPowerCardWattValue
        /// switches on the same three values to pick a conversion.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        /// <summary>
        /// Warning limits in the same units as the voltage tables, where 100000 is shown as 1.0000
        /// by getVolCount, so Vol1_Upper 230000 is displayed as 2.3000. FSB limits compare directly
        /// with FSB table entries. Only FSB_Lower and some _Upper members are read, by
        /// IsWarningLevel and getWarningLevel.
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
            RefVol6_Upper = 200000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 110000,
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
            VolOffset6_Lower = 0
        }


        #endregion
        #region Static Constants

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// getVol divides every result by this. A table value of 120000 therefore comes back as
        /// 1.2, and the GPU frequency case, which is multiplied by it first, comes back unscaled.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;



        #endregion
        #region Private Property

        /// <summary>
        /// Cache fields. A getter called with bHWAction true stores its reading here, and a call
        /// with false just returns the stored value. A false call before any true call returns the
        /// initial value.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        /// <summary>
        /// Voltage settings in table units, each replaced by the matching or nearest table entry
        /// when getVol refreshes it.
        /// </summary>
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
        private long m_RefVol7;
        private long m_VolOffset1;
        private long m_VolOffset2;
        private long m_VolOffset3;
        private long m_VolOffset4;
        private long m_VolOffset5;
        private long m_VolOffset6;

        /// <summary>
        /// m_CPUMutilper is written by both getCPUMutilper and getCPUsetMutilper, and
        /// m_RingMutilper by both getRingMutilper and getRingsetMutilper. A cached read returns
        /// whichever of the pair refreshed last.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0.0F;
        private float m_CPUMutilper = 0.0F;
        private int m_OCGenie = 0;

        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio calls,
        /// setCoreCPUMutilper and setCPUlimit pass m_CoreNo on, so they see 0 cores until that
        /// method has run.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        private float m_GPUFrequency = 0;

        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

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

        /// <summary>
        /// Fan RPM caches. The first five refresh only while no fan write is running, and readings
        /// at or above 0x4424 are not stored.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Only m_Led2 holds a hardware reading, the raw output level of GPIO (5, 1). getPhaseLED
        /// reports the inverse of each flag.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        private double m_Iin = 0F;
        private double m_Iout = 0F;
        private double m_Vin = 0F;
        private double m_Vout = 0F;

        /// <summary>
        /// Phase state from getPhase1 through getPhase6. m_Phase1 packs the mode into bit 4 and the
        /// phase count into bits 0–3.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;

        private int m_svid = 0;

        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Table index and item code of the voltage whose SystemInfor label contains "VTT", found
        /// in the constructor. Both stay -1 when no code from 0x07 to 0x0C has such a label, and
        /// runGPMode then skips its voltage write.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string bios = "";

        /// <summary>
        /// Display lists filled by buildTable and read by getVolCount and getPhase. Their order is
        /// the position numbering that setFanControl and getPhase use.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled once by buildPhaseLimit and buildPhaseConfig. apsconfig goes to the
        /// uP1618 object on every auto-phase check and phase write.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Empty until initFanLimit appends five entries. getFanLimit and setFanLimit index the
        /// list directly.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Snapshots of the Super I/O default registers, taken once at the end of the constructor.
        /// The default fan methods index DefaultValue up to slot 49 and DefaultValue2 at 0 and 1,
        /// so both lists must be at least that long.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        private List<int> DefaultValue2 = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by the fallback paths of GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to the BIOS data service by GetBIOS and GetBIOSB, so both calls work
        /// on the same list.
        /// </summary>
        private List<string> slTemp = new List<string>();

        private int MBID = 0;
        private int MBVER = 0;

        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing fan registers. getFanControl
        /// and getFanTempControl2 poll until it clears, and the first five fan speed getters keep
        /// their cached RPM meanwhile. It is a plain field with no lock.
        /// </summary>
        private bool bsetFanControl = false;


        #endregion

        /// <summary>
        /// The order of steps matters. The comm service must exist before the CPU and timing
        /// objects that take it, the tables must be built before the VTT search calls getVol, and
        /// the fan defaults are captured last.
        /// </summary>
        public MS7914(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Z97", 0x0, 0x0, 0x1, 0x1, 0x0, 0x5C, 0x5A, 4);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // Receives the fixed string SystemInfor returns for 0x81, plus the SMB, Super I/O and
            // BIOS services created just above.
            ddrtiming = new DDRTIMING(this.Class_PELRAVELCommService, this.Class_MSISMBService, this.Class_PELRAVELSuperIOService,
                this.Class_MSIBIOSDataService, SystemInfor(0x81, 0), 4, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            pv3203 = new PV3203(this.Class_MSISMBService);

            int fromValue = 0;
            int toValue = 61;

            // Runs buildTable for codes 0 to 60, because the upper bound of 61 is exclusive.
            // Parallel.For returns only after every iteration has finished, so all tables exist
            // before the VTT search below. Iterations run concurrently, so each buildTable case
            // touches only its own lists.
            ParallelLoopResult result = Parallel.For(fromValue, toValue, (i, loopState) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}",((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Scans items 0x07–0x0C for a label containing "VTT", compared in upper case. getVol
            // with bHWAction true reads the current setting and leaves its table index in vtt, and
            // the last matching code wins.
            for (int i = 0x07; i <= 0x0C; i++)
            {
                if (this.SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    this.getVol(i, ref this.vtt, true);
                    this.vttVol = i;
                }
            }

            // Filled after the parallel build. Later calls to checkCPUAutoPhase and setPhase1 hand
            // apsconfig to the phase controller.
            this.buildPhaseLimit();
            this.buildPhaseConfig();

            // These snapshots are what every getDefault… fan method reads, so later hardware
            // changes do not affect the defaults.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw2_getDefaultValue(ref DefaultValue2);
        }

        /// <summary>
        /// Builds the ddrtiming ranges outside the constructor. GetTimingRange codes 0 and 81 go to
        /// the same ddrtiming object.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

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

        #region build Datasource
        /// <summary>
        /// Appends five fixed bytes on each call. The constructor calls it once, so apslimit holds
        /// exactly five.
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
        /// Appends three fixed bytes, called once from the constructor. These are the bytes passed
        /// to the phase controller.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        #endregion
        #region FanLimit
        /// <summary>
        /// init FanLimit
        /// </summary>
        public override void initFanLimit()
        {
            // Appends rather than replaces, so each call adds five more limits of 1000. Fan ids
            // 0–4 are valid after one call.
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
        }
        /// <summary>
        /// get fan limit
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            // Throws ArgumentOutOfRangeException when fanid is not below the list count, including
            // before initFanLimit has run.
            return this.FanLimit[fanid];
        }
        /// <summary>
        /// set fan rpm
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            this.FanLimit[fanid] = fanrpm;

        }


        #endregion
        #region GetTimingRange
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Codes 81 and 0 are answered by the ddrtiming helper and every other code by the DDR
            // service. Both fill the caller's lists through ref.
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        #endregion
        #region GetTimingValue
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string csItem = "";
            // Every timing code is read through the ddrtiming helper, and the result is returned
            // through ToString.
            csItem = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return csItem;
        }
        #endregion

        #region setCHannel
        /// <summary>
        /// Set override channel index
        /// </summary>
        /// <param name="iChannel"></param>
        public override void SetChannel(int iChannel)
        {
            // Forwards the channel index to the timing helper, which keeps it for later timing
            // calls.
            ddrtiming.setchannel(iChannel);
        }
        #endregion

        #region SetTimingValue
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            this.ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        #endregion

        #region GetDDRData
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return this.ddrtiming.GetDDRData(addr);
        }
        #endregion
        #region getDRAMFrequency
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int value = 0;
            // Reads one register from physical address 0xFED15E00. Bits 0–3 are the ratio,
            // returned through ratio, and bit 4 picks the formula. With bit 4 clear the result is
            // (ratio·2·13333+5)·blck/10000: ratio 8 and blck 100 give 2133. With it set the result
            // is ratio·2·blck, which gives 1600. The double is truncated to int before returning.
            value = this.Class_PELRAVELCommService.readMemory(0xFED15E00);
            int altmemclock = (value & (1 << 4)) >> 4;
            value = value & 0x0f;
            ratio = value;
            if (altmemclock == 0)
                value = (int)Convert.ToDouble((value * 2 * 13333 + 5) * blck / 10000);
            else
                value = (int)Convert.ToDouble(value * 2 * 10000 * blck / 10000);
            return value;
        }
        #endregion

        #region getCPUCoreFreq
        public override int getCPUCoreFreq()
        {

            // Truncates clock and multiplier to int before multiplying, so 100.4 and 39.5 give
            // 100·39 = 3900. The multiplier comes from the cache, so the result is 0 until a
            // multiplier getter has run with bHWAction true.
            int value = (int)this.getCPUClock(false) * (int)this.getCPUMutilper(false);
            return value;
        }
        #endregion
        #region getCPUMutilper
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // True reads the live ratio from the CPU service. False returns the cache that
            // getCPUsetMutilper also writes.
            if (bHWAction)
            {
                this.m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return this.m_CPUMutilper;
        }

        /// <summary>
        /// Reads the set ring ratio when bHWAction is true. getVol case 0x04 calls it that way and
        /// then maps the ratio into the RingRatio table.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return this.m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return this.m_RingMutilper;
        }

        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint MSR = 0;
                uint value = 0;
                // Writes a request word into MSR 0x150 and reads the same MSR straight afterwards.
                // Only the low byte of the read is kept, so a read of 0x80000022 gives a
                // multiplier of 34.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                value = Class_PELRAVELCommService.readMSR(0x150, ref MSR);
                m_GTMutilper = Convert.ToSingle(value & 0x000000FF);
            }
            return this.m_GTMutilper;
        }
        public override float getDefaultCPUMutilper()
        {
            float value = 0.0F;
            // The default is looked up by key name in the CPU service. If the service leaves value
            // untouched, the result is 0.
            this.Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0.0F;
            this.Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return this.m_CPUMutilper;
        }
        public override float getDMailboxCPUMutilper()
        {
            float value = 0.0F;
            this.Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }
        public override void getDCPUlimit(ref List<float> value)
        {
            float fvalue = 0.0F;
            int CoreNu = 0;
            int ThreadNu = 0;
            // Refreshes the core count itself and then appends one default per core, under the
            // keys "Core1Raiolimit", "Core2Raiolimit" and so on. value is not cleared first, so
            // repeated calls grow the list. fvalue is reused, so a lookup that leaves it unchanged
            // repeats the previous core's figure.
            getCPUCoreAndThreadNumber(ref CoreNu, ref ThreadNu);
            for (int i = 0; i < CoreNu; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref fvalue);
                value.Add(fvalue);
            }

        }
        #endregion

        #region getCPUCoreAndThreadNumber
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Also stores both counts in m_CoreNo and m_ThreadNo. Later CPU calls depend on those
            // fields.
            this.Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }
        #endregion

        #region getCoreTemperature
        public override List<int> getCoreTemperature()
        {
            // Passes the cached core count, which is 0 until getCPUCoreAndThreadNumber has run.
            return this.Class_MSICPUService.getCoreTemperature(this.m_CoreNo);
        }
        #endregion

        #region getCPUMaxTurboRatio_CoreRatioLimit
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int mbus = 0;
            // The CPU service fills TurboRatioLimit for m_CoreNo cores and writes mbus. mbus is
            // returned cast to uint, so -1 would become 4294967295.
            this.Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref mbus, ref TurboRatioLimit, bHWAction);
            return (uint)mbus;
        }
        #endregion

        #region getDefaultCPUTurboRatio
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            this.Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }
        #endregion
        #region GetCurrentBaseClock
        public override double GetCurrentBaseClock()
        {
            return this.Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        #endregion
        #region GetCurrentFrequency
        public override double GetCurrentFrequency()
        {
            return this.Class_PELRAVELClockService.GetCurrentFrequency();
        }
        #endregion
        #region GetCurrentCoreRatio
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> Ratio = new List<double>();
            Ratio = this.Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // The clock service is tried first. An empty list or a negative first entry means no
            // live reading, and then the turbo limits, reread from hardware, are used as the
            // ratios. iCoreNo 4 yields TurboRatio[0] to [3], plus [5] when more than five limits
            // exist. TurboRatio must hold every index used, or indexing throws.
            if (Ratio.Count == 0 || Ratio[0] < 0)
            {
                Ratio.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    Ratio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    Ratio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    Ratio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    Ratio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    Ratio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    Ratio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    Ratio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    Ratio.Add(TurboRatio[7]);
            }
            return Ratio;
        }
        #endregion

        #region GetCurrentCoreFrequency
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> Clock = new List<double>();
            Clock = this.Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (Clock.Count == 0 || Clock[0] < 0)
            {
                Clock.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Same fallback as GetCurrentCoreRatio, with each limit multiplied by the live
                // base clock, so 40 and 100.0 give 4000. getCPUClock reads hardware on every call,
                // whatever argument it gets.
                if (iCoreNo > 0)
                    Clock.Add(((double)this.TurboRatio[0]) * this.getCPUClock(true));
                if (iCoreNo > 1)
                    Clock.Add(((double)this.TurboRatio[1]) * this.getCPUClock());
                if (iCoreNo > 2)
                    Clock.Add(((double)this.TurboRatio[2]) * this.getCPUClock());
                if (iCoreNo > 3)
                    Clock.Add(((double)this.TurboRatio[3]) * this.getCPUClock());
                if (iCoreNo > 4)
                    Clock.Add(((double)this.TurboRatio[4]) * this.getCPUClock());
                if (this.TurboRatio.Count > 5)
                    Clock.Add(((double)this.TurboRatio[5]) * this.getCPUClock());
                if (iCoreNo > 6)
                    Clock.Add(((double)this.TurboRatio[6]) * this.getCPUClock());
                if (iCoreNo > 7)
                    Clock.Add(((double)this.TurboRatio[7]) * this.getCPUClock());
            }
            return Clock;
        }

        #endregion


        #region getCPUVol
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so getVol case 0x08 works with the core offset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        public override long getVCoreOffset()
        {
            long value = 0;
            int tvalue = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 0, ref tvalue);
            // A raw 0 becomes -1. Any other value is clamped to 0x333–0x733 (819–1843) and then
            // scaled from 1/1024 steps: d = raw/1024 and the result is (int)((d·10000+5)/10)·100.
            // A raw 1024 gives 100000 and a raw 819 gives 80000. The -1 is returned unscaled.
            value = tvalue == 0 ? -1 : tvalue < 0x333 ? 0x333 : tvalue > 0x733 ? 0x733 : tvalue;

            if (value >= 0)
            {
                double d = Convert.ToDouble(value) / 1024;
                value = (int)(((d * 10000) + 5) / 10);
            }
            return value >= 0 ? value * 100 : value;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long value = 0;
            int tvalue = 0;
            this.Class_MSICPUService.getMailBoxData(0x12, 0, ref tvalue);
            // Raw values below 0x4CD (1229) are replaced by 0x733 and values above 0xC28 (3112) by
            // 0xC28. A raw 0 therefore reads as 180000 and the top is 303900, and there is no -1
            // result. The scaling matches getVCoreOffset, so 1229 gives 120000.
            value = tvalue < 0x4CD ? 0x733 : tvalue > 0x0C28 ? 0x0C28 : tvalue;

            double d = Convert.ToDouble(value) / 1024;
            value = (int)(((d * 10000) + 5) / 10);

            return value * 100;
        }

        public override long getRingOffset()
        {
            long value = 0;
            int tvalue = 0;
            // Same zero, clamp and scaling rules as getVCoreOffset, for mailbox item 0x10 selector
            // 2. getGTOffset below uses selector 1.
            this.Class_MSICPUService.getMailBoxData(0x10, 2, ref tvalue);
            value = tvalue == 0 ? -1 : tvalue < 0x333 ? 0x333 : tvalue > 0x733 ? 0x733 : tvalue;

            if (value >= 0)
            {
                double d = Convert.ToDouble(value) / 1024;
                value = (int)(((d * 10000) + 5) / 10);
            }
            return value >= 0 ? value * 100 : value;
        }

        public override long getGTOffset()
        {
            long value = 0;
            int tvalue = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 1, ref tvalue);
            value = tvalue == 0 ? -1 : tvalue < 0x333 ? 0x333 : tvalue > 0x733 ? 0x733 : tvalue;

            if (value >= 0)
            {
                double d = Convert.ToDouble(value) / 1024;
                value = (int)(((d * 10000) + 5) / 10);
            }
            return value >= 0 ? value * 100 : value;
        }

        public override long getVolOffset(int Vol)
        {
            long offset = 0;
            int tvalue = 0;
            // A non-negative raw offset is scaled like the other mailbox values, so 51 gives 5000,
            // which is entry 50 of every offset table. A negative raw value is only multiplied by
            // 100.
            this.Class_MSICPUService.getMailBoxOffsetData(Vol, ref tvalue);
            offset = tvalue;

            if (offset >= 0)
            {
                double d = Convert.ToDouble(offset) / 1024;
                offset = (int)(((d * 10000) + 5) / 10);
            }
            return offset * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion

        #region getTemp
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int CPUTemp = 0;
            int SYSTemp = 0;

            // Unknown codes and code 0x7B return 0. The core and Tjmax codes always query the CPU
            // service. The CPU, system and hotspot codes return their caches unless bHWAction is
            // true and SystemInfor labels the code.
            switch (Temp)
            {
                case 0x79://CPU Temp
                    if (bHWAction && SystemInfor(0x79, 0) != "")
                    {
                        // A raw 0x00 or 0xFF from Super I/O register 0xF0 is treated as no
                        // reading, and the CPU service's Tjmax minus its core reading is stored
                        // instead.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                        if (m_CPUTemp == 0x00 || m_CPUTemp == 0xFF)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    CPUTemp = m_CPUTemp;
                    break;
                case 0x7A://SYS Temp
                    if (bHWAction && SystemInfor(0x7A, 0) != "")
                    {
                        SYSTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // A reading of 0xFF or more is discarded and the previous system
                        // temperature stays cached.
                        m_SYSTemp = SYSTemp < 0xFF ? SYSTemp : m_SYSTemp;
                    }
                    CPUTemp = m_SYSTemp;
                    break;
                case 0x7B://NB Temp
                    CPUTemp = 0x00;
                    break;
                case 0x7C://CPU Core Temperature
                    CPUTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 0x7D:
                    CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // Each hotspot code stores a fixed figure when refreshed, without reading any
                // device. The figure is 0x14 (20) for 0x5B and rises by 5 per code to 0x41 (65)
                // for 0x64.
                case 0x5B://Hotspot DRMOS 1
                    if (bHWAction && SystemInfor(0x5B, 0) != "")
                        m_MOSTemp1 = 0x14;
                    CPUTemp = m_MOSTemp1;
                    break;
                case 0x5C://Hotspot DRMOS 2
                    if (bHWAction && SystemInfor(0x5C, 0) != "")
                        m_MOSTemp2 = 0x19;
                    CPUTemp = m_MOSTemp2;
                    break;
                case 0x5D://Hotspot DRMOS 3
                    if (bHWAction && SystemInfor(0x5D, 0) != "")
                        m_MOSTemp3 = 0x1E;
                    CPUTemp = m_MOSTemp3;
                    break;
                case 0x5E://Hotspot DRMOS 4
                    if (bHWAction && SystemInfor(0x5E, 0) != "")
                        m_MOSTemp4 = 0x23;
                    CPUTemp = m_MOSTemp4;
                    break;
                case 0x5F://Hotspot DRMOS 5
                    if (bHWAction && SystemInfor(0x5F, 0) != "")
                        m_MOSTemp5 = 0x28;
                    CPUTemp = m_MOSTemp5;
                    break;
                case 0x60://Hotspot DRMOS 6
                    if (bHWAction && SystemInfor(0x60, 0) != "")
                        m_MOSTemp6 = 0x2D;
                    CPUTemp = m_MOSTemp6;
                    break;
                case 0x61://Hotspot DRMOS 7
                    if (bHWAction && SystemInfor(0x61, 0) != "")
                        m_MOSTemp7 = 0x32;
                    CPUTemp = m_MOSTemp7;
                    break;
                case 0x62://Hotspot DRMOS 8
                    if (bHWAction && SystemInfor(0x62, 0) != "")
                        m_MOSTemp8 = 0x37;
                    CPUTemp = m_MOSTemp8;
                    break;
                case 0x63://Hotspot DRMOS 9
                    if (bHWAction && SystemInfor(0x63, 0) != "")
                        m_MOSTemp9 = 0x3C;
                    CPUTemp = m_MOSTemp9;
                    break;
                case 0x64://Hotspot DRMOS 10
                    if (bHWAction && SystemInfor(0x64, 0) != "")
                        m_MOSTemp10 = 0x41;
                    CPUTemp = m_MOSTemp10;
                    break;
            }
            return CPUTemp;
        }
        #endregion

        #region getVolCount
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem and refills it for item code Vol. Voltage tables are divided by 100000
            // and shown with four decimals, so 120000 becomes "1.2000", and -1 becomes "Auto". The
            // return is the table length for numeric tables but stays 0 for the PLL, fan and phase
            // lists, whose count comes only from csItem.
            csItem.Clear();
            int l = 0;
            switch (Vol)
            {
                case 0:
                    l = this.vt.GPURatio.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0}", this.vt.GPURatio[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x03:
                    for (int i = 0; i < this.vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, this.vt.PLLOverride[i]);
                    }
                    break;
                case 0x04:
                    l = this.vt.RingRatio.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Empty;
                        if (this.vt.RingRatio[i] == -1)
                            s = "Auto";
                        else
                            s = string.Format("{0:0.0}", this.vt.RingRatio[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x05:
                    l = this.vt.Multiplier.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0}", this.vt.Multiplier[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x06:
                    l = this.vt.FSB.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0}", this.vt.FSB[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x07:
                    l = this.vt.Vol1.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Empty;
                        // string.Format ignores the argument after "Auto" because the format has
                        // no placeholder, so the text is always "Auto".
                        if (this.vt.Vol1[i] == -1)
                            s = string.Format("Auto", (double)this.vt.Vol1[i] / 100000);
                        else
                            s = string.Format("{0:0.0000}", (double)this.vt.Vol1[i] / 100000);

                        csItem.Insert(i, s);
                    }
                    break;
                case 0x08:
                    l = this.vt.Vol2.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Empty;
                        if (this.vt.Vol2[i] == -1)
                            s = string.Format("Auto", (double)this.vt.Vol2[i] / 100000);
                        else
                            s = string.Format("{0:0.0000}", (double)this.vt.Vol2[i] / 100000);

                        csItem.Insert(i, s);
                    }
                    break;
                case 0x09:
                    l = this.vt.Vol3.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Empty;
                        if (this.vt.Vol3[i] == -1)
                            s = string.Format("Auto", (double)this.vt.Vol3[i] / 100000);
                        else
                            s = string.Format("{0:0.0000}", (double)this.vt.Vol3[i] / 100000);

                        csItem.Insert(i, s);
                    }
                    break;
                case 0x0A:
                    l = this.vt.Vol4.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Empty;
                        if (this.vt.Vol4[i] == -1)
                            s = string.Format("Auto", (double)this.vt.Vol4[i] / 100000);
                        else
                            s = string.Format("{0:0.0000}", (double)this.vt.Vol4[i] / 100000);

                        csItem.Insert(i, s);
                    }
                    break;
                case 0x0B:
                    l = this.vt.Vol5.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0000}", (double)this.vt.Vol5[i] / 100000);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x0C:
                    l = this.vt.Vol6.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Empty;
                        if (this.vt.Vol6[i] == -1)
                            s = string.Format("Auto", (double)this.vt.Vol6[i] / 100000);
                        else
                            s = string.Format("{0:0.0000}", (double)this.vt.Vol6[i] / 100000);

                        csItem.Insert(i, s);
                    }
                    break;
                case 0x0E:
                case 0x0F:
                case 0x10:
                case 0x11:
                    // Codes 0x0E–0x11 share the single DDRRef table, which buildTable fills only
                    // under code 0x0E.
                    l = this.vt.DDRRef.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0000}", (double)this.vt.DDRRef[i] / 100000);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x12:
                    l = this.vt.DDRRef5.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Empty;
                        if (this.vt.DDRRef5[i] == -1)
                            s = string.Format("Auto", (double)this.vt.DDRRef5[i] / 100000);
                        else
                            s = string.Format("{0:0.0000}", (double)this.vt.DDRRef5[i] / 100000);

                        csItem.Insert(i, s);
                    }
                    break;
                case 0x13:
                    l = this.vt.DDRRef6.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0000}", (double)this.vt.DDRRef6[i] / 100000);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x14:
                    l = this.vt.DDRRef7.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0000}", (double)this.vt.DDRRef7[i] / 100000);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x18:
                case 0x19:
                case 0x1A:
                case 0x1B:
                case 0x1C:
                case 0x1D:
                    // All six offset codes list VolOffset1, which holds the same 0–99000 values in
                    // steps of 100 as every other offset table.
                    l = this.vt.VolOffset1.Count();
                    for (int i = 0; i < l; i++)
                    {
                        string s = string.Format("{0:0.0000}", (double)this.vt.VolOffset1[i] / 100000);
                        csItem.Insert(i, s);
                    }
                    break;
                case 0x1E:
                    // Copies the prebuilt strings and leaves l at 0. Fan control codes 0x35–0x3A
                    // below do the same with csFanCtl.
                    for (int i = 0; i < this.csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case 0x3C:
                    for (int i = 0; i < this.csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case 0x3D:
                case 0x3E:
                case 0x3F:
                case 0x40:
                case 0x41:
                    for (int i = 0; i < this.csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case 0x35:
                case 0x36:
                case 0x37:
                case 0x38:
                case 0x39:
                case 0x3A:
                    for (int i = 0; i < this.csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return l;
        }
        #endregion

        #region getCPUClock
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 100;
            // Always queries the clock service whatever bHWAction is, so every caller in this
            // class gets a live base clock. The initial 100 is always overwritten.
            value = this.Class_PELRAVELClockService.GetClockValue();
            return value;
        }
        #endregion

        #region setCPUFsb
        public override bool setCPUClock(double fsb, string blck = "")
        {
            this.Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }
        #endregion

        #region setCPUMutilper
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        #endregion

        #region setRingMutilper
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        #endregion

        #region setCoreCPUMutilper
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        #endregion

        #region setCPUMutilperMailbox
        public override void setCPUMutilperMailbox(float value)
        {
            uint MSR = 0, rMSR = 0;
            // Writes a command word to MSR 0x150 and reads it back. It then clears bits 0–7 of the
            // read, so 0x00001A22 becomes 0x00001A00, and writes that with a second command word.
            Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000010);
            MSR = Class_PELRAVELCommService.readMSR(0x150, ref rMSR);
            MSR = MSR & Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, MSR, 0x80000011);
        }
        #endregion

        #region setCPUlimit
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #region get_CPUFan_Speed
        public override int getCPUFan(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                // Refreshes only when bHWAction is true, the item is labelled and no fan write is
                // running. Readings of 0x4424 (17444) or more are dropped and the previous RPM is
                // returned. The next four getters follow the same rule on their own Super I/O
                // registers.
                if (bHWAction && SystemInfor(0x35, 0) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (value < 0x4424)
                        m_CPUFan = value;
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor(0x36, 0) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (value < 0x4424)
                        m_CPUFan2 = value;
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor(0x37, 0) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (value < 0x4424)
                        m_SYSFan1 = value;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor(0x38, 0) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (value < 0x4424)
                        m_SYSFan2 = value;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor(0x39, 0) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (value < 0x4424)
                        m_SYSFan3 = value;
                }
            }
            return m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            // Reads through the second monitor and stores every reading. Values above 0x4424 are
            // hidden only in the return, so exactly 0x4424 is returned here while the fans above
            // reject it. These two getters do not check bsetFanControl.
            if (bHWAction && SystemInfor(0x3A, 0) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed(0x10);
            return m_SYSFan4 > 0x4424 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(0x3B, 0) != "") m_SYSFan5 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed(0x11);
            return m_SYSFan5 > 0x4424 ? 0 : m_SYSFan5;
        }


        #endregion

        #region getVol
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // With bHWAction true and the item labelled, reads the setting, converts it to table
            // units and sets pos1 to its index in that item's table. pos1 is -1 when nothing
            // matches and 0 when nothing is refreshed. Without a refresh the cached value is used.
            pos1 = 0;
            float value = 0.0F;
            byte tvalue = 0;
            switch (Vol)
            {
                case 0x01:
                    if (bHWAction && SystemInfor(0x01, 0) != "")
                    {
                        int ratio = 0;
                        // Reads the GPU ratio from memory at 0xFED15949, replaces a clock of 0
                        // with 100 and computes ratio·bclk/2. That product is multiplied by
                        // VOLT_UNIT so the final division cancels, so ratio 24 with clock 100
                        // returns 1200.
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double bclk = this.getCPUClock(true) == 0 ? 100.0F : this.getCPUClock();
                        m_GPUFrequency = ratio * (float)(bclk / 2.0F) * VOLT_UNIT;
                    }
                    value = m_GPUFrequency;
                    break;
                case 0x0:
                    if (bHWAction && SystemInfor(0x01, 0) != "")
                    {
                        int ratio = 0;
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // Only pos1 carries the result, the index of the ratio in GPURatio. The
                        // returned float is that index divided by VOLT_UNIT.
                        pos1 = this.vt.GPURatio.IndexOf(ratio);
                    }
                    value = pos1;
                    break;
                case 0x04:
                    if (bHWAction && SystemInfor(0x04, 0) != "")
                    {
                        // Ring multipliers of 0 and 80 both map to -1, the entry getVolCount shows
                        // as "Auto", before the RingRatio lookup.
                        float MB = this.getRingsetMutilper(true);
                        float pos = (MB == 0 || MB == 0x50) ? -1 : MB;
                        pos1 = this.vt.RingRatio.IndexOf(pos);
                    }
                    value = pos1;
                    break;
                case 0x07:
                    if (bHWAction && SystemInfor(0x07, 0) != "")
                    {
                        m_Vol1 = this.getSVIDOffset();
                        // Snaps the mailbox value to the closest Vol1 entry, measured by the
                        // absolute difference from GetVoltageDiscount. OrderBy is stable, so a tie
                        // keeps the lower index. Vol1 holds 120000 + 100·i, so 180000 lands on
                        // index 600. First() throws if the table is empty.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(this.m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    break;
                case 0x08:
                    if (bHWAction && SystemInfor(0x08, 0) != "")
                    {
                        // With getVCoreVID at 0 this is the offset alone. A -1 from getVCoreOffset
                        // snaps to the -1 "Auto" entry at index 0 of Vol2.
                        m_Vol2 = this.getVCoreVID() + this.getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(this.m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                case 0x09:
                    if (bHWAction && SystemInfor(0x09, 0) != "")
                    {
                        m_Vol3 = this.getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(this.m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case 0x0A://PV3203 PCH1.05
                    if (bHWAction && SystemInfor(0x0A, 0) != "")
                    {
                        // Register 70 is multiplied by 100 into table units, snapped to the
                        // nearest Vol4 entry and then looked up, so pos1 is a valid index whenever
                        // the table is non-empty. setVol divides by 100 for the write, so 105000
                        // and 1050 correspond.
                        m_Vol4 = this.pv3203.getVolReg(70) * 100;
                        m_Vol4 = this.vt.Vol4.OrderBy(p => GetVoltageDiscount(this.m_Vol4, p)).First();
                        pos1 = this.vt.Vol4.IndexOf(this.m_Vol4);
                    }
                    value = m_Vol4;
                    break;
                case 0x0B://PCH1.5
                    if (bHWAction && SystemInfor(0x0B, 0) != "")
                    {
                        // Reads the SMB byte, treats 0x40 as code 0 and looks the code up in
                        // Vol5ToSMBVal. An unknown code sets pos1 to -1 and leaves m_Vol5
                        // unchanged. Codes 198 down to 129 mean 80000–149000, and codes 0–127 mean
                        // 150000–277000.
                        tvalue = Convert.ToByte(this.Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tvalue == 0x40) tvalue = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(tvalue);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    break;
                case 0x0C://UPI3203 DRAM
                    if (bHWAction && SystemInfor(0x0C, 0) != "")
                    {
                        m_Vol6 = this.pv3203.getVolReg(66) * 100;
                        m_Vol6 = this.vt.Vol6.OrderBy(p => GetVoltageDiscount(this.m_Vol6, p)).First();
                        pos1 = this.vt.Vol6.IndexOf(this.m_Vol6);
                    }
                    value = m_Vol6;
                    break;
                case 0x0E://Monitor DDR VREF CA
                    if (bHWAction && SystemInfor(0x0E, 0) != "")
                    {
                        tvalue = Convert.ToByte(this.Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tvalue == 0x40) tvalue = 0;

                        // Same code-to-index lookup through DDRRefToSMBVal, with 0x40 again
                        // treated as 0. Code 0 sits at index 126 and maps to 75000, and codes 127
                        // and 128 are not in the table.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case 0x0F://Monitor DDR VREF2
                    if (bHWAction && SystemInfor(0x0F, 0) != "")
                    {
                        tvalue = Convert.ToByte(this.Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (tvalue == 0x40) tvalue = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(tvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case 0x10://Monitor DDR VREF DQ A
                    if (bHWAction && SystemInfor(0x10, 0) != "")
                    {
                        tvalue = Convert.ToByte(this.Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tvalue == 0x40) tvalue = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(tvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case 0x11://Monitor DDR VREF DQ B
                    if (bHWAction && SystemInfor(0x11, 0) != "")
                    {
                        tvalue = Convert.ToByte(this.Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tvalue == 0x40) tvalue = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(tvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case 0x12://GT Voltage
                    if (bHWAction && SystemInfor(0x12, 0) != "")
                    {
                        m_RefVol5 = this.getGTOffset();
                        // Nearest-entry snap as for 0x07, into DDRRef5. Its index 0 is -1, so a -1
                        // from getGTOffset selects that entry.
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(this.m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                case 0x13:
                    if (bHWAction && SystemInfor(0x13, 0) != "")
                    {
                        tvalue = Convert.ToByte(this.Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        // No 0x40 substitution here. The byte is looked up directly, code n
                        // meaning 180000 + 1000·n, and for 0x14 below 90000 + 1000·n.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(tvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case 0x14:
                    if (bHWAction && SystemInfor(0x14, 0) != "")
                    {
                        tvalue = Convert.ToByte(this.Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(tvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                case 0x018:
                    if (bHWAction && SystemInfor(0x18, 0) != "")
                    {
                        this.m_VolOffset1 = this.getVolOffset(0);
                        // Exact lookup, not nearest, so an offset that is not a multiple of 100
                        // between 0 and 99000 gives pos1 = -1. Codes 0x18–0x1D use mailbox
                        // selectors 0, 2, 1, 3, 4 and 5, the same pairing setVol uses.
                        pos1 = this.vt.VolOffset1.IndexOf((Int32)(this.m_VolOffset1));
                    }
                    value = m_VolOffset1;
                    break;
                case 0x019:
                    if (bHWAction && SystemInfor(0x19, 0) != "")
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((Int32)(this.m_VolOffset2));

                    }
                    value = m_VolOffset2;
                    break;
                case 0x01A:
                    if (bHWAction && SystemInfor(0x1A, 0) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((Int32)(this.m_VolOffset3));

                    }
                    value = m_VolOffset3;
                    break;
                case 0x01B:
                    if (bHWAction && SystemInfor(0x1B, 0) != "")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((Int32)(this.m_VolOffset4));

                    }
                    value = m_VolOffset4;
                    break;
                case 0x01C:
                    if (bHWAction && SystemInfor(0x1C, 0) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((Int32)(this.m_VolOffset5));

                    }
                    value = m_VolOffset5;
                    break;
                case 0x01D:
                    if (bHWAction && SystemInfor(0x1D, 0) != "")
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((Int32)(this.m_VolOffset6));

                    }
                    value = m_VolOffset6;
                    break;
                case 0x27:
                    if (bHWAction && SystemInfor(0x27, 0) != "")
                    {
                        // Single read with no retry. Scaled by 100 and then by 1/100000, a raw
                        // 1050 returns 1.05.
                        this.m_HWVol1 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    value = this.m_HWVol1 * 100;
                    break;
                case 0x28:
                    if (bHWAction && SystemInfor(0x28, 0) != "")
                    {
                        int retry = 0;
                        // Reads up to seven times while the result is not positive, with the break
                        // firing after the seventh read, and keeps the last reading even if it is
                        // still 0. This channel is doubled, so raw 600 returns 600·2·100/100000 =
                        // 1.2.
                        do
                        {
                            this.m_HWVol2 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (retry > 5)
                                break;
                            retry++;
                        } while (this.m_HWVol2 <= 0);
                    }
                    value = this.m_HWVol2 * 100;
                    break;
                case 0x29:
                    if (bHWAction && SystemInfor(0x29, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol3 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (retry > 5)
                                break;
                            retry++;
                        } while (this.m_HWVol3 <= 0);
                    }
                    value = this.m_HWVol3 * 100;
                    break;
                case 0x2A:
                    if (bHWAction && SystemInfor(0x2A, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol4 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (retry > 5)
                                break;
                            retry++;
                        } while (this.m_HWVol4 <= 0);
                    }
                    value = this.m_HWVol4 * 100;
                    break;
                case 0x2B:
                    if (bHWAction && SystemInfor(0x2B, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol5 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (retry > 5)
                                break;
                            retry++;
                        } while (this.m_HWVol5 <= 0);
                    }
                    value = this.m_HWVol5 * 100;
                    break;
                case 0x2C:
                    if (bHWAction && SystemInfor(0x2C, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol6 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                                break;
                            retry++;
                        } while (this.m_HWVol6 <= 0);
                    }
                    value = this.m_HWVol6 * 100;
                    break;
                case 0x2D:
                    if (bHWAction && SystemInfor(0x2D, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol7 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                                break;
                            retry++;
                        } while (this.m_HWVol7 <= 0);
                    }
                    value = this.m_HWVol7 * 100;
                    break;
            }
            // Every case ends here. Unknown codes return 0.
            return value / (float)VOLT_UNIT;
        }
        #endregion

        #region getVolDefault
        public override double getVolDefault(int Vol)
        {
            const int RefDefVol = 0;
            // Returns the table index of each item's default as a double, or -1 for unknown codes
            // and for defaults not present in the table.
            double pos = -1;
            switch (Vol)
            {
                case 0x04:
                    float ring = 0;
                    ring = this.getDefaultRingMutilper();
                    // Ratios 0 and 80 both map to index 0. Other ratios are truncated to whole
                    // numbers before the RingRatio lookup.
                    if ((int)ring == 0 || (int)ring == 0x50) // Auto and 80
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = this.vt.RingRatio.IndexOf((float)(int)ring);
                    }
                    break;
                case 0x05:
                    int mulper = 0;
                    int min = 0;
                    // The default multiplier is the maximum non-turbo ratio, and min is not used.
                    this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref mulper, ref min);
                    pos = this.vt.Multiplier.IndexOf((float)mulper);
                    break;
                case 0x0:
                    if (SystemInfor(0x01, 0) != "")
                    {
                        int ratio = 0;
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(this.vt.GPURatio.IndexOf(ratio));
                    }
                    break;
                case 0x07:
                    long v1 = 180000;
                    // Reading Vol1[0] throws if buildTable skipped an unlabelled item and left the
                    // table empty. Tables that start with -1 default to that entry at index 0.
                    // Vol1 starts at 120000, so its default is 180000 at index 600, Vol4's 105000
                    // is index 45 and Vol6's 150000 is index 90.
                    if (this.vt.Vol1[0] < 0)
                        v1 = -1;
                    pos = this.vt.Vol1.IndexOf(v1);
                    break;
                case 0x08:
                    long v2 = 120000;
                    if (this.vt.Vol2[0] < 0)
                        v2 = -1;
                    pos = this.vt.Vol2.IndexOf(v2);
                    break;
                case 0x09:
                    long v3 = 120000;
                    if (this.vt.Vol3[0] < 0)
                        v3 = -1;
                    pos = this.vt.Vol3.IndexOf(v3);
                    break;
                case 0x0A:
                    long v4 = 105000;
                    if (this.vt.Vol4[0] < 0)
                        v4 = -1;
                    pos = this.vt.Vol4.IndexOf(v4);
                    break;
                case 0x0B:
                    // The default SMB code 0 sits at index 70, after codes 198–129, and maps to
                    // 150000. The DDR reference codes below default to code 0 as well, index 126
                    // in DDRRef.
                    pos = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 0x0C:
                    long v6 = 150000;
                    if (this.vt.Vol6[0] < 0)
                        v6 = -1;
                    pos = this.vt.Vol6.IndexOf(v6);
                    break;
                case 0x0E:
                    pos = this.vt.DDRRefToSMBVal.IndexOf(RefDefVol);
                    break;
                case 0x0F:
                    pos = this.vt.DDRRefToSMBVal.IndexOf(RefDefVol);
                    break;
                case 0x10:
                    pos = this.vt.DDRRefToSMBVal.IndexOf(RefDefVol);
                    break;
                case 0x11:
                    pos = this.vt.DDRRefToSMBVal.IndexOf(RefDefVol);
                    break;
                case 0x012:
                    long v5 = 100000;
                    if (this.vt.DDRRef5[0] < 0)
                        v5 = -1;
                    pos = this.vt.DDRRef5.IndexOf(v5);
                    break;
                case 0x013:
                    pos = this.vt.DDRRef6ToSMBVal.IndexOf(RefDefVol);
                    break;
                case 0x014:
                    pos = this.vt.DDRRef7ToSMBVal.IndexOf(RefDefVol);
                    break;
                case 0x018:
                    pos = this.vt.VolOffset2.IndexOf(0);
                    break;
                case 0x019:
                    pos = this.vt.VolOffset2.IndexOf(0);
                    break;
                case 0x01A:
                    pos = this.vt.VolOffset2.IndexOf(0);
                    break;
                case 0x01B:
                    pos = this.vt.VolOffset2.IndexOf(0);
                    break;
                case 0x01C:
                    pos = this.vt.VolOffset2.IndexOf(0);
                    break;
                case 0x01D:
                    pos = this.vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }
        #endregion

        #region isWarningLevel
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            // True when the table entry at pos reaches the item's upper limit, or for FSB lies
            // outside 97–103. Vol1 index 1100 is 230000 and warns. pos must be a valid index in
            // the table the case reads, and unknown codes return false.
            switch (Vtype)
            {
                case 0x06:
                    if (this.vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || this.vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower) bWarning = true;
                    break;
                case 0x07:
                    if (this.vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) bWarning = true;
                    break;
                case 0x08:
                    if (this.vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) bWarning = true;
                    break;
                case 0x09:
                    if (this.vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) bWarning = true;
                    break;
                case 0x0A:
                    if (this.vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) bWarning = true;
                    break;
                case 0x0B:
                    if (this.vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper) bWarning = true;
                    break;
                case 0x0C:
                    if (this.vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper) bWarning = true;
                    break;
                case 0x0E:
                case 0x0F:
                case 0x10:
                case 0x11:
                    if (this.vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) bWarning = true;
                    break;
                case 0x12:
                    if (this.vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper) bWarning = true;
                    break;
                case 0x13:
                    if (this.vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper) bWarning = true;
                    break;
                case 0x14:
                    if (this.vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper) bWarning = true;
                    break;
                case 0x18:
                case 0x19:
                    if (this.vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper) bWarning = true;
                    break;
                case 0x1A:
                    if (this.vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper) bWarning = true;
                    break;
                case 0x1B:
                case 0x1C:
                case 0x1D:
                    if (this.vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper) bWarning = true;
                    break;
            }
            return bWarning;

        }
        #endregion
        #region getWarningLevel
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // minIndex is always 0, and maxIndex is the index of the entry closest to the item's
            // upper limit: 1100 for 0x07, 501 for 0x08 (index 1 is 80000, then 100 per step) and
            // 136 for the DDRRef codes. That entry comes from the table itself, so IndexOf finds
            // it, and an empty table makes First() throw. FSB needs exact matches and otherwise
            // uses the first and last index.
            switch (Vtype)
            {
                case 0x06:
                    minIndex = this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                        this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : this.vt.FSB.Count() - 1;
                    break;
                case 0x07:
                    bool remark1 = true;
                    // Goes through a string and a double before the int cast. For table values
                    // within int range this returns the same number as the direct casts in the
                    // other cases.
                    var verr1 = this.vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    var nvv1 = verr1.ToString();
                    int v1 = (int)Convert.ToDouble(nvv1);
                    if (this.vt.Vol1.IndexOf((long)v1) > -1)
                        maxIndex = this.vt.Vol1.IndexOf((long)v1);
                    else
                        maxIndex = 0;
                    remark1 = false;
                    minIndex = 0;
                    break;
                case 0x08:
                    bool remark2 = true;
                    var verr2 = this.vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    int v2 = (int)verr2;
                    if (this.vt.Vol2.IndexOf((long)v2) > -1)
                        maxIndex = this.vt.Vol2.IndexOf((long)v2);
                    else
                        maxIndex = 0;
                    remark2 = false;
                    minIndex = 0;
                    break;
                case 0x09:
                    bool remark3 = true;
                    var verr3 = this.vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    int v3 = (int)verr3;
                    if (this.vt.Vol3.IndexOf((long)v3) > -1)
                        maxIndex = this.vt.Vol3.IndexOf((long)v3);
                    else
                        maxIndex = 0;
                    remark3 = false;
                    minIndex = 0;
                    break;
                case 0x0A:
                    bool remark4 = true;
                    var verr4 = this.vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    int v4 = (int)verr4;
                    if (this.vt.Vol4.IndexOf((long)v4) > -1)
                        maxIndex = this.vt.Vol4.IndexOf((long)v4);
                    else
                        maxIndex = 0;
                    remark4 = false;
                    minIndex = 0;
                    break;
                case 0x0B:
                    bool remark5 = true;
                    var verr5 = this.vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    int v5 = (int)verr5;
                    if (this.vt.Vol5.IndexOf((long)v5) > -1)
                        maxIndex = this.vt.Vol5.IndexOf((long)v5);
                    else
                        maxIndex = 0;
                    remark5 = false;
                    minIndex = 0;
                    break;
                case 0x0C:
                    bool remark6 = true;
                    var verr6 = this.vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    int v6 = (int)verr6;
                    if (this.vt.Vol6.IndexOf((long)v6) > -1)
                        maxIndex = this.vt.Vol6.IndexOf((long)v6);
                    else
                        maxIndex = 0;
                    remark6 = false;
                    minIndex = 0;
                    break;
                case 0x0E:
                case 0x0F:
                case 0x10:
                case 0x11:
                    bool remark7 = true;
                    var verr7 = this.vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    int v7 = (int)verr7;
                    if (this.vt.DDRRef.IndexOf((long)v7) > -1)
                        maxIndex = this.vt.DDRRef.IndexOf((long)v7);
                    else
                        maxIndex = 0;
                    remark7 = false;
                    minIndex = 0;
                    break;
                case 0x12:
                    bool remark8 = true;
                    var verr8 = this.vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    int v8 = (int)verr8;
                    if (this.vt.DDRRef5.IndexOf((long)v8) > -1)
                        maxIndex = this.vt.DDRRef5.IndexOf((long)v8);
                    else
                        maxIndex = 0;
                    remark8 = false;
                    minIndex = 0;
                    break;
                case 0x13:
                    bool remark9 = true;
                    var verr9 = this.vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    int v9 = (int)verr9;
                    if (this.vt.DDRRef6.IndexOf((long)v9) > -1)
                        maxIndex = this.vt.DDRRef6.IndexOf((long)v9);
                    else
                        maxIndex = 0;
                    remark9 = false;
                    minIndex = 0;
                    break;
                case 0x14:
                    bool remark10 = true;
                    var verr10 = this.vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    int v10 = (int)verr10;
                    if (this.vt.DDRRef7.IndexOf((long)v10) > -1)
                        maxIndex = this.vt.DDRRef7.IndexOf((long)v10);
                    else
                        maxIndex = 0;
                    remark10 = false;
                    minIndex = 0;
                    break;
                case 0x18:
                case 0x19:
                    bool remark12 = true;
                    var verr12 = this.vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    int v12 = (int)verr12;
                    // For the offset tables, 5000 is entry 50 and 10000 is entry 100, and 20000 is
                    // entry 200.
                    if (this.vt.VolOffset1.IndexOf((long)v12) > -1)
                        maxIndex = this.vt.VolOffset1.IndexOf((long)v12);
                    else
                        maxIndex = this.vt.VolOffset1.Count() - 1;
                    remark12 = false;
                    minIndex = 0;
                    break;
                case 0x1A:
                    bool remark13 = true;
                    var verr13 = this.vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    int v13 = (int)verr13;
                    if (this.vt.VolOffset3.IndexOf((long)v13) > -1)
                        maxIndex = this.vt.VolOffset3.IndexOf((long)v13);
                    else
                        maxIndex = this.vt.VolOffset3.Count() - 1;
                    remark13 = false;
                    minIndex = 0;
                    break;
                case 0x1B:
                case 0x1C:
                case 0x1D:
                    bool remark14 = true;
                    var verr14 = this.vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    int v14 = (int)verr14;
                    if (this.vt.VolOffset4.IndexOf((long)v14) > -1)
                        maxIndex = this.vt.VolOffset4.IndexOf((long)v14);
                    else
                        maxIndex = this.vt.VolOffset4.Count() - 1;
                    remark14 = false;
                    minIndex = 0;
                    break;
            }
        }

        private int GetVoltageDiscount(long a, long b)
        {
            // Computes |a−b| by squaring and taking the square root, so 180000 and 180100 give
            // 100. Both values are cast to int before subtracting, so longs outside int range wrap
            // first.
            int discount = (int)a - (int)b;
            double c = Math.Pow((double)discount, 2);
            double d = Math.Sqrt(c);
            return (int)d;
        }
        #endregion

        #region get_SensorVol
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Raw Super I/O reading divided by 1000 with no retry. The getters below retry up to
            // seven reads while the result is not positive.
            if (bHWAction)
                m_GPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / (float)1000;
            return this.m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Each rail is raw/1000 times its own factor: 2 for 3.3, 5 for 5 and 12 for 12, so
                // raw 1650 on the 3.3 rail gives 3.3.
                int retry = 0;
                do
                {
                    this.m_CPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / (float)1000;
                    if (retry > 5)
                        break;
                    retry++;
                } while (this.m_CPUSensorVolt <= 0);
            }
            return this.m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    this.m_33SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / (float)1000 * 2;
                    if (retry > 5)
                        break;
                    retry++;
                } while (this.m_33SensorVolt <= 0);
            }
            return this.m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    this.m_5SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / (float)1000 * 5;
                    if (retry > 5)
                        break;
                    retry++;
                } while (this.m_5SensorVolt <= 0);
            }
            return this.m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    this.m_12SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / (float)1000 * 12;
                    if (retry > 5)
                        break;
                    retry++;
                } while (this.m_12SensorVolt <= 0);
            }
            return this.m_12SensorVolt;
        }
        #endregion

        #region getVolTable
        private void buildVolTable1()
        {
            // 1841 entries: code i maps to 120000 + 100·i, since 184000/0x730 is exactly 100,
            // reaching 304000. There is no -1 "Auto" entry, unlike Vol2 and Vol3.
            for (int i = 0x0; i <= 0x0730; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs((i * (long)(304000 - 120000)) / 0x0730));
            }
        }

        private void buildVolTable2()
        {
            long iSize = 0x514;
            long vMax = 0x33450;
            // Index 0 is -1, shown as "Auto" and written as 0 by setVol1. Indexes 1–1301 hold
            // 80000 + 100·(index−1), because 0x33450 is 210000 and 0x514 is 1300 steps.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0x0; i <= iSize; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs((i * (vMax - 80000)) / iSize));
            }
        }

        private void buildVolTable3()
        {
            long iSize = 0x514;
            long vMax = 0x33450;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0x0; i <= iSize; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i * (vMax - 80000)) / iSize));
            }
        }

        private void buildVolTable4()
        {
            long vMin = 0xEA60;
            long vMax = 0x3A980;
            long vVol = 0x0;
            int i = 0x0;
            // Steps by 1000 from 0xEA60 (60000) and stops after adding 0x3A980 (240000), giving
            // 181 entries. The exit test is equality, so vMax must remain a whole number of steps
            // above vMin or the loop never ends.
            do
            {
                vVol = vMin + (1000 * i++);
                vt.Vol4.Add(vVol);

            } while (vVol != vMax);
        }

        private void buildVolTable5()
        {
            int iSize = 0xC6;

            // First run: SMB codes 198 down to 129, where (i−198)·69000/−69 equals (198−i)·1000,
            // giving 80000–149000. Index and code must stay paired, because getVol and setVol
            // translate only through Vol5ToSMBVal.
            for (int i = iSize; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000 + Math.Abs((i - iSize) * (149000 - 80000) / -69));
            }

            // Second run: codes 0–127 continue at 150000 + 1000·i up to 277000, so the voltages
            // rise steadily across the 198 entries.
            for (int i = 0x0; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000 + Math.Abs((i * (277000 - 150000)) / 0x7F));
            }
        }

        private void buildVolTable6()
        {
            // Same stepping and equality exit as buildVolTable4, from 60000 to 0x445C0 (280000),
            // giving 221 entries.
            long vMin = 0xEA60;
            long vMax = 0x445C0;
            long vVol = 0x0;
            int i = 0x0;
            do
            {
                vVol = vMin + (1000 * i++);
                vt.Vol6.Add(vVol);

            } while (vVol != vMax);
        }

        private void buildVolOffsetTable1()
        {
            // 991 entries with code i mapping to i·100, from 0 to 99000. All six offset builders
            // produce identical lists.
            for (int i = 0x0; i <= 0x3DE; i++)
            {

                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add(i * 100);
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            int pos = 0;

            return pos;
        }
        #endregion
        #region buildTable ,pos start 1
        private void buildTable(int Vol)
        {
            // Fills the selection list for one item code. Voltage tables are built only when
            // SystemInfor labels the item, so absent items keep empty tables. Codes without a case
            // build nothing.
            switch (Vol)
            {
                case 0x00:
                    // The count checks stop a second call from appending duplicates to the
                    // CPU-built tables. The PLL, phase and fan lists here have no such check.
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
                    // Code 0x0E builds the one DDRRef table that codes 0x0F–0x11 also read. Code
                    // 0x0D has no table.
                    if (this.SystemInfor(0x07, 0) != "") buildVolTable1();
                    break;
                case 0x08:
                    if (this.SystemInfor(0x08, 0) != "") buildVolTable2();
                    break;
                case 0x09:
                    if (this.SystemInfor(0x09, 0) != "") buildVolTable3();
                    break;
                case 0x0A:
                    if (this.SystemInfor(0x0A, 0) != "") buildVolTable4();
                    break;
                case 0x0B:
                    if (this.SystemInfor(0x0B, 0) != "") buildVolTable5();
                    break;
                case 0x0C:
                    if (this.SystemInfor(0x0C, 0) != "") buildVolTable6();
                    break;
                case 0x0E:
                    if (this.SystemInfor(0x0E, 0) != "") buildRefVolTable();
                    break;
                case 0x12:
                    if (this.SystemInfor(0x12, 0) != "") buildRefVolTable5();
                    break;
                case 0x13:
                    if (this.SystemInfor(0x13, 0) != "") buildRefVolTable6();
                    break;
                case 0x14:
                    if (this.SystemInfor(0x14, 0) != "") buildRefVolTable7();
                    break;
                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "") buildVolOffsetTable1();
                    break;
                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "") buildVolOffsetTable2();
                    break;
                case 0x1A:
                    if (this.SystemInfor(0x1A, 0) != "") buildVolOffsetTable3();
                    break;
                case 0x1B:
                    if (this.SystemInfor(0x1B, 0) != "") buildVolOffsetTable4();
                    break;
                case 0x1C:
                    if (this.SystemInfor(0x1C, 0) != "") buildVolOffsetTable5();
                    break;
                case 0x1D:
                    if (this.SystemInfor(0x1D, 0) != "") buildVolOffsetTable6();
                    break;
                case 0x3C:
                    this.csPhase1.Add("Auto");
                    this.csPhase1.Add("Disable");
                    break;
                case 0x3D:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case 0x1E:
                    string value;
                    // Fifty entries, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 0x1; i <= 0x32; i++)
                    {
                        value = i * 100 + " rpm";
                        this.csFanThreshold.Add(value);
                    }
                    break;
                case 0x35:
                case 0x36:
                    // 0x35 and 0x36 share this body, but only 0x35 fills the list, so the two
                    // parallel iterations do not add the four entries twice. Entry order matches
                    // pos 0–3 in setFanControl.
                    if (Vol == 0x36) break;
                    this.csFanCtl.Add("100"); //0xFF
                    this.csFanCtl.Add("75");//0xBF
                    this.csFanCtl.Add("50");//0x7F
                    this.csFanCtl.Add("25");//0x3F
                    break;
            }
        }
        #endregion
        #region buildRefVolTable
        private void buildRefVolTable()
        {
            // Codes 126 down to 0 give 12000–75000 and codes 129–254 give 75500–138000, at 500 per
            // step, for 253 entries in rising order. Codes 127 and 128 are left out.
            int iter = 500; //Voltage Difference per scroll
            for (int i = 126; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(12000 + (126 - i) * iter);
            }
            // Continues directly after 75000 with 75500, so neighbouring indexes always differ by
            // 500 even though the codes jump from 0 to 129.
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(75500 + (i - 129) * iter);
            }
        }

        private void buildRefVolTable5()
        {
            long iSize = 0x514;
            long vMax = 0x33450;
            // Same layout as Vol2: -1 at index 0, then 80000–210000 in steps of 100.
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0x0; i <= iSize; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i * (vMax - 80000)) / iSize));
            }
        }

        private void buildRefVolTable6()
        {
            // 128 entries, with code i mapping to 180000 + 1000·i, so 127 gives 307000.
            for (int i = 0x0; i <= 0x7F; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(180000 + Math.Abs((i * (307000 - 180000)) / 0x7F));
            }
        }

        private void buildRefVolTable7()
        {
            // 128 entries, with code i mapping to 90000 + 1000·i, so 127 gives 217000.
            for (int i = 0x0; i <= 0x7F; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(90000 + Math.Abs((i * (217000 - 90000)) / 0x7F));
            }
        }
        #endregion

        #region getFanControl
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while a fan write is in progress. Join on the current thread
            // cannot finish, so each call simply times out after 50 ms.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int pos = 0;
            switch (Fan)
            {
                case 0x35://CPU Fan1
                    // Channel numbers differ from those the other fan methods use. OPT fans go
                    // through the second monitor with 0x60 and 0x61, and unknown codes return 0.
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x3, ref CPUFanSpeed);
                    break;
                case 0x36://CPU Fan2
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
                case 0x37://SYSTEM FAN1
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case 0x38://SYSTEM FAN2
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case 0x39://SYSTEM FAN3
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case 0x3A://OPT FAN1
                    pos = Class_PELRAVELSuperIOService.hw2_getFanControl(0x60, ref CPUFanSpeed);
                    break;
                case 0x3B://OPT FAN2
                    pos = Class_PELRAVELSuperIOService.hw2_getFanControl(0x61, ref CPUFanSpeed);
                    break;

            }
            return pos;
        }
        #endregion
        #region getDefaultFanControl
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            switch (Fan)
            {
                case 0x35://CPU Fan1
                    // Reads the constructor snapshot instead of hardware: slots 45–49 of
                    // DefaultValue for the Super I/O fans and 0–1 of DefaultValue2 for the OPT
                    // fans.
                    pos = DefaultValue[46];
                    break;
                case 0x36://CPU Fan2
                    pos = DefaultValue[45];
                    break;
                case 0x37://SYSTEM FAN1
                    pos = DefaultValue[47];
                    break;
                case 0x38://SYSTEM FAN2
                    pos = DefaultValue[48];
                    break;
                case 0x39://SYSTEM FAN3
                    pos = DefaultValue[49];
                    break;
                case 0x3A://OPT FAN1
                    pos = DefaultValue2[0];
                    break;
                case 0x3B://OPT FAN2
                    pos = DefaultValue2[1];
                    break;
            }
            return pos;
        }
        #endregion
        #region setFanControl
        public override void setFanControl(int Fan, int pos)
        {
            // Raised for the whole write, so fan readers wait or keep cached values. It is cleared
            // only by the last line, so an exception from a write leaves it set, and getFanControl
            // then keeps waiting.
            bsetFanControl = true;
            int SpeedLimit = 0;
            int value = 0;
            // pos 0–3 select 100, 75, 50 or 25 percent with duty bytes 0xFF, 0xBF, 0x7F or 0x3F,
            // about percent·255/100. Any other pos falls back to 50.
            switch (pos)
            {
                case 0x0:
                    SpeedLimit = 100;
                    value = 0xFF;
                    break;
                case 0x1:
                    SpeedLimit = 75;
                    value = 0xBF;
                    break;
                case 0x2:
                    SpeedLimit = 50;
                    value = 0x7F;
                    break;
                case 0x3:
                    SpeedLimit = 25;
                    value = 0x3F;
                    break;
                default:
                    SpeedLimit = 50;
                    value = 0x7F;
                    break;
            }

            switch (Fan)
            {
                case 0x35://CPU Fan1
                    // The four mode writes run before the curve call, in the same order on every
                    // channel. The CPU fan channels pass 0x79 as the last curve argument and the
                    // system fans 0x77, as in setFanTempControl2.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x2, SpeedLimit, SpeedLimit, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 0x36://CPU Fan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, SpeedLimit, SpeedLimit, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 0x37://SYSTEM FAN1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x3, SpeedLimit, SpeedLimit, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 0x38://SYSTEM FAN2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, SpeedLimit, SpeedLimit, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 0x39://SYSTEM FAN3
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, SpeedLimit, SpeedLimit, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 0x3A://OPT FAN1
                    // OPT fans receive pos unchanged. SpeedLimit and value are used only for the
                    // Super I/O channels.
                    Class_PELRAVELSuperIOService.hw2_setManualFanControl(0x60, pos);
                    break;
                case 0x3B://OPT FAN2
                    Class_PELRAVELSuperIOService.hw2_setManualFanControl(0x61, pos);
                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region FanControlPosToValue
        public override string FanControlPosToValue(int pos)
        {
            string retnstr = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int v = (100 - pos * 25);
            retnstr = string.Format("{0}", v);
            retnstr += " %";
            return retnstr;
        }
        #endregion
        #region getFanTempControl
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed,
            ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            // Same 50 ms wait as getFanControl, so the read never interleaves with a fan write
            // from this object.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte tvalue = 0;
            switch (FanControl)
            {
                case 0x35://CPU Fan1
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x27);
                    // Registers 0x27–0x2A hold speeds from 0 to 255, converted to rounded percent
                    // as (raw/255·1000+5)/10 truncated, so 0xBF gives 75 and 0x7F gives 50.
                    // Registers 0x21–0x24 hold temperatures, copied as bytes.
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x28);
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x29);
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x2A);
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x24);
                    break;
                case 0x36://CPU Fan2
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x27);
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x28);
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x29);
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x2A);
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x24);
                    break;
                case 0x37://SYSTEM FAN1
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x27);
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x28);
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x29);
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x2A);
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x24);
                    break;
                case 0x38://SYSTEM FAN2
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;
                case 0x39://SYSTEM FAN3
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case 0x3A://OPT FAN1
                    int MinSpeedp = 0, sMinSpeedp = 0, sMaxSpeedp = 0, MaxSpeedp = 0;
                    int LowTempn = 0, sLowTempn = 0, sHighTempn = 0, HighTempn = 0;
                    // OPT fans fill only MinSpeed, MaxSpeed, LowTemp and HighTemp, and leave the
                    // s… outputs as the caller passed them.
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl(0x60, ref MinSpeedp, ref sMinSpeedp, ref sMaxSpeedp, ref MaxSpeedp);
                    MinSpeed = (int)((((float)MinSpeedp / (float)0xFF) * 1000 + 5) / 10);
                    MaxSpeed = (int)((((float)MaxSpeedp / (float)0xFF) * 1000 + 5) / 10);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl(0x60, ref LowTempn, ref sLowTempn, ref sHighTempn, ref HighTempn);
                    LowTemp = LowTempn;
                    HighTemp = HighTempn;
                    break;
                case 0x3B://OPT FAN2
                    int MinSpeedp1 = 0, sMinSpeedp1 = 0, sMaxSpeedp1 = 0, MaxSpeedp1 = 0;
                    int LowTempn1 = 0, sLowTempn1 = 0, sHighTempn1 = 0, HighTempn1 = 0;
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl(0x61, ref MinSpeedp1, ref sMinSpeedp1, ref sMaxSpeedp1, ref MaxSpeedp1);
                    MinSpeed = (int)((((float)MinSpeedp1 / (float)0xFF) * 1000 + 5) / 10);
                    MaxSpeed = (int)((((float)MaxSpeedp1 / (float)0xFF) * 1000 + 5) / 10);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl(0x61, ref LowTempn1, ref sLowTempn1, ref sHighTempn1, ref HighTempn1);
                    LowTemp = LowTempn1;
                    HighTemp = HighTempn1;
                    break;
            }
        }
        #endregion

        #region getAutoFan2
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            // Routes by fan code to the same channel numbers as getFanTempControl2. OPT fans fill
            // only MinSpeed and MaxSpeed.
            switch (FanControl)
            {
                case 0x35://CPU Fan1
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 0x36://CPU Fan2
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 0x37://SYSTEM FAN1
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 0x38://SYSTEM FAN2
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 0x39://SYSTEM FAN3
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 0x3A://OPT FAN1
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x60, ref MinSpeed, ref MaxSpeed);
                    break;
                case 0x3B://OPT FAN2
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x61, ref MinSpeed, ref MaxSpeed);
                    break;

            }
        }
        #endregion

        #region getDefaultFanTempControl2
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed,
            ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte tvalue = 0;
            switch (FanControl)
            {
                case 0x35://CPU Fan1
                    // Same percent conversion applied to the constructor snapshot. Each fan uses
                    // eight consecutive slots, ordered min, smin, smax and max speed and then four
                    // temperatures. CPU Fan 1 uses slots 10–17, CPU Fan 2 1–8, and system fans
                    // 19–26, 28–35 and 37–44.
                    tvalue = (byte)DefaultValue[10];
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[11];
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case 0x36://CPU Fan2
                    tvalue = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[2];
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 0x37://SYSTEM FAN1
                    tvalue = (byte)DefaultValue[19];
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[20];
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case 0x38://SYSTEM FAN2
                    tvalue = (byte)DefaultValue[28];
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[29];
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[31];
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case 0x39://SYSTEM FAN3
                    tvalue = (byte)DefaultValue[37];
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[38];
                    sMinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    tvalue = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case 0x3A://OPT FAN1
                    tvalue = (byte)DefaultValue2[0];
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    // OPT fans have one default value, reported as both MinSpeed and MaxSpeed,
                    // with both temperatures set to 1.
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
                case 0x3B://OPT FAN2
                    tvalue = (byte)DefaultValue2[1];
                    MinSpeed = (int)((((float)tvalue / (float)0xFF) * 1000 + 5) / 10);
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
            }
        }
        #endregion

        #region setFanTempControl
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed,
            int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            // Held for the whole sequence, including the 150 ms pause, so fan readers wait until
            // every register of the curve has been written.
            bsetFanControl = true;
            switch (FanControl)
            {
                case 0x35://CPU Fan1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x35, 0x65); //SMART CONTROLLER MODE SELECT
                    // The Super I/O sequence is: mode register 0x2, curve values, mode select
                    // 0x65, a 150 ms pause, then 0x36 cleared. Changing the order or dropping the
                    // pause changes when the final write reaches the chip.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x36, 0x00);
                    break;
                case 0x36://CPU Fan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 0x65); //SMART CONTROLLER MODE SELECT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0x00);
                    break;
                case 0x37://SYSTEM FAN1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x35, 0x65); //SMART CONTROLLER MODE SELECT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x36, 0x00);
                    break;
                case 0x38://SYSTEM FAN2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x65); //SMART CONTROLLER MODE SELECT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x00);
                    break;
                case 0x39://SYSTEM FAN3
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65); //SMART CONTROLLER MODE SELECT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);
                    break;
                case 0x3A://OPT FAN1
                    // LowTemp is passed twice, and the s… curve points are not sent for OPT fans.
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x60, MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp);
                    break;
                case 0x3B://OPT FAN2
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x61, MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp);
                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region setAutoFan
        public override void setAutoFan()
        {
            // Hands the whole board back to automatic fan control in one Super I/O call.
            // setAutoFanEnd reports the service's result.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }
        #endregion
        #region getFanMode
        public override bool GetFanMode(int Fan)
        {
            int minSpeed = 0;
            int lowTemp = 0;
            int maxSpeed = 0;
            int highTemp = 0;
            int tSpeed = 0;
            int tTemp = 0;
            switch (Fan)
            {
                case 0x35://CPU Fan1
                    tSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x27);
                    minSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x28);
                    maxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x29);
                    tTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x2A);
                    // Returns false when the four speed registers 0x27–0x2A all hold the same
                    // value, a flat curve, and true otherwise. The locals are named after
                    // temperatures, but all four reads are the speed registers that
                    // getFanTempControl2 reports. OPT fans always return false and unknown codes
                    // true.
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x36://CPU Fan2
                    tSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x27);
                    minSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x28);
                    maxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x29);
                    tTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x2A);
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x37://SYSTEM FAN1
                    tSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x27);
                    minSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x28);
                    maxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x29);
                    tTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x2A);
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x38://SYSTEM FAN2
                    tSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    minSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    maxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    tTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x39://SYSTEM FAN3
                    tSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    minSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    maxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    tTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x3A://OPT FAN1
                    return false;
                case 0x3B://OPT FAN2
                    return false;
            }
            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int minSpeed = 0;
            int lowTemp = 0;
            int maxSpeed = 0;
            int highTemp = 0;
            int tSpeed = 0;
            int tTemp = 0;
            switch (Fan)
            {
                case 0x35://CPU Fan1
                    // Same flat-curve test on the constructor snapshot, using the first four speed
                    // slots of each fan's default block.
                    tSpeed = DefaultValue[10];
                    minSpeed = DefaultValue[11];
                    maxSpeed = DefaultValue[12];
                    tTemp = DefaultValue[13];
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x36://CPU Fan2
                    tSpeed = DefaultValue[1];
                    minSpeed = DefaultValue[2];
                    maxSpeed = DefaultValue[3];
                    tTemp = DefaultValue[4];
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x37://SYSTEM FAN1
                    tSpeed = DefaultValue[19];
                    minSpeed = DefaultValue[20];
                    maxSpeed = DefaultValue[21];
                    tTemp = DefaultValue[22];
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x38://SYSTEM FAN2
                    tSpeed = DefaultValue[28];
                    minSpeed = DefaultValue[29];
                    maxSpeed = DefaultValue[30];
                    tTemp = DefaultValue[31];
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x39://SYSTEM FAN3
                    tSpeed = DefaultValue[37];
                    minSpeed = DefaultValue[38];
                    maxSpeed = DefaultValue[39];
                    tTemp = DefaultValue[40];
                    if (tSpeed == minSpeed && minSpeed == maxSpeed && maxSpeed == tTemp)
                        return false;
                    break;
                case 0x3A://OPT FAN1
                    return false;
                case 0x3B://OPT FAN2
                    return false;
            }
            return true;
        }
        #endregion

        #region PowerCard
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            // Multiplies the reading by 8 and prints four decimals, so 1.5 gives "12.0000".
            double value = getPowerCardValue(pw);
            return (value * 8).ToString("#0.0000");
        }

        public override string getPowerCardAmpValue()
        {
            double v1 = getPowerCardValue((int)POWERCARD.V1);
            double v2 = getPowerCardValue((int)POWERCARD.V2);
            double v3 = getPowerCardValue((int)POWERCARD.V3);
            // Adds three rail currents converted with fixed linear terms per rail. A V1 reading of
            // 10 contributes 80/54.214+1 ≈ 2.48.
            v1 = v1 * 8 / 54.214 + 1;
            v2 = v2 * 8 / 52.56959;
            v3 = (v3 * 8 - 80.832) / 88.9467 + 1;
            double total = v1 + v2 + v3;
            return string.Format("{0:00.00} A", total);
        }

        public override string getPowerCardWattValue()
        {
            double v1 = getPowerCardValue((int)POWERCARD.V1);
            double v2 = getPowerCardValue((int)POWERCARD.V2);
            double v3 = getPowerCardValue((int)POWERCARD.V3);
            v1 = (v1 * 8 / 54.214 + 1) * 3.3;
            v2 = v2 * 8 / 52.56959 * 5;
            v3 = ((v3 * 8 - 80.832) / 88.9467 + 1) * 12;
            double total = v1 + v2 + v3;
            return string.Format("{0:00.00} W", total);
        }

        public override string getPowerCardWattValue(int pw)
        {
            double value = getPowerCardValue(pw);
            // Only positive readings are converted. V1 uses (x·8/54.214+1)·3.3, so 10 gives about
            // 8.17. V2 uses x·8/52.56959·5 and V3 ((x·8−80.832)/88.9467+1)·12. Anything else
            // prints "00.00 W".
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
            else
                value = 0;
            return string.Format("{0:00.00} W", value);
        }
        #endregion

        #region GPMode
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
            // Applies the stored GPMode. Unknown modes do nothing.
            switch (GPMode)
            {
                case 0:
                    // Mode 0 sets phase item 0x3C to the number SystemInfor(0x44, 8) returns, "8",
                    // and items 0x3D–0x41 to 1. Modes 1 and 2 set all six to 0.
                    if (SystemInfor(0x3C, 0) != "") setPhase(0x3C, (int)Convert.ToDouble(SystemInfor(0x44, 8)));
                    for (int phase = 0x3D; phase <= 0x41; phase++)
                    {
                        if (SystemInfor(phase, 0) != "") setPhase(phase, 1);
                    }
                    // Rewrites the VTT voltage at the index read in the constructor. When no VTT
                    // item exists both fields are -1 and setVol is skipped.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    for (int phase = 0x3C; phase <= 0x41; phase++)
                    {
                        if (SystemInfor(phase, 0) != "") setPhase(phase, 0);
                    }
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    for (int phase = 0x3C; phase <= 0x41; phase++)
                    {
                        if (SystemInfor(phase, 0) != "") setPhase(phase, 0);
                    }
                    // Mode 2 writes one table index below the original. Requiring vtt >= 1 keeps
                    // that index from becoming -1.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);
            if (iout > 100) iout = 90;
            double saving = getEfficiency(bHWAction);
            Random random = new Random();
            int r = random.Next(1, 10);
            // For a negative efficiency a random 2/r is used with integer division, so r = 1 gives
            // 2, r = 2 gives 1 and r = 3–9 give 0.
            if (saving < 0) saving = 2 / r;
            return saving;
        }

        public override string getPowerSavingValue()
        {
            return string.Format("{0:00.0} %", getPowerSaving(false));
        }
        #endregion

        #region OCMode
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
            bool bOn = false;
            if (bHWAction)
            {
                // With bHWAction true the cache is reset to 0 and the method returns true. With
                // false it returns false.
                m_OCGenie = 0;
                bOn = m_OCGenie != 1;
            }
            return bOn;
        }
        #endregion

        #region PhaseLED
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bOn = false;
            switch (LED)
            {
                // LEDs other than 0x44 set their cache true when refreshed, so they then report
                // off. Without a refresh they report on, because the caches start false.
                case 0x43:
                    if (bHWAction && SystemInfor(0x43, 0) != "")
                        m_Led1 = true;
                    bOn = !m_Led1;
                    break;
                case 0x44:
                    if (bHWAction && SystemInfor(0x44, 0) != "")
                    {
                        // Enables GPIO (5, 1) before reading its output level. A low output
                        // reports on, matching setPhaseLED, which drives 0 for ON.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    bOn = !m_Led2;
                    break;
                case 0x45:
                    if (bHWAction && SystemInfor(0x45, 0) != "")
                        m_Led3 = true;
                    bOn = !m_Led3;
                    break;
                case 0x46:
                    if (bHWAction && SystemInfor(0x46, 0) != "")
                        m_Led4 = true;
                    bOn = !m_Led4;
                    break;
                case 0x47:
                    if (bHWAction && SystemInfor(0x47, 0) != "")
                        m_Led5 = true;
                    bOn = !m_Led5;
                    break;
                case 0x48:
                    if (bHWAction && SystemInfor(0x48, 0) != "")
                        m_Led6 = true;
                    bOn = !m_Led6;
                    break;
                case 0x49:
                    if (bHWAction && SystemInfor(0x49, 0) != "")
                        m_Led7 = true;
                    bOn = !m_Led7;
                    break;
            }
            return bOn;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case 0x44:
                    if (SystemInfor(0x44, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;
            // Two quadratic curves split at raw 128, truncated toward zero: 100 gives 135 and 200
            // gives −28. MOSTemp·MOSTemp is computed in int and is at most 65025.
            if (MOSTemp < 128)
                temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                temp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)temp;
        }
        #endregion

        #region Power
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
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
            double efficiency = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            // pout/pin·100, with results above 100 replaced by 90. A pin of 0 gives infinity,
            // which becomes 90, or NaN for 0/0, and Math.Max passes NaN through.
            efficiency = pout / pin * 100;
            if (efficiency > 100) efficiency = 90;
            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            return string.Format("{0:00.000} W", getPout(false));
        }

        public override string getEfficiencyValue()
        {
            return string.Format("{0:00.0} %", getEfficiency(false));
        }
        #endregion

        #region Phase
        public override bool checkCPUAutoPhase()
        {
            // Asks the uP1618 object about device 0x8A, the CPU_PHASE value in
            // DEVICE_SLAVE_ADDRESS, passing the apsconfig bytes.
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            switch (Phase)
            {
                case 0x3C:
                    if (bHWAction && SystemInfor(0x3C, 0) != "")
                        m_Phase1 = getPhase1();
                    value = m_Phase1;
                    // sPhase shows only the low nibble, so a packed 0x14 displays as "4 phase".
                    sPhase = Convert.ToString(value & 0x0F) + " phase";
                    break;
                case 0x3D:
                    if (bHWAction && SystemInfor(0x3D, 0) != "")
                        m_Phase2 = getPhase2();
                    value = m_Phase2;
                    // Indexes csPhase2To6 by value >> 4. The 0 or 1 from getPhase2 through
                    // getPhase6 selects index 0, "Auto". Values of 32 or more would exceed the two
                    // entries.
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 0x3E:
                    if (bHWAction && SystemInfor(0x3E, 0) != "")
                        m_Phase3 = getPhase3();
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 0x3F:
                    if (bHWAction && SystemInfor(0x3F, 0) != "")
                        m_Phase4 = getPhase4();
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 0x40:
                    if (bHWAction && SystemInfor(0x40, 0) != "")
                        m_Phase5 = getPhase5();
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 0x41:
                    if (bHWAction && SystemInfor(0x41, 0) != "")
                        m_Phase6 = getPhase6();
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 0x87:
                    if (bHWAction && (SystemInfor(0x3C, 0) == "CPU Phase Mode" || SystemInfor(0x3C, 0) == "CPU Phase"))
                    {
                        if (value == 0)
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

        private int getPhase1()
        {
            // The mode bit is 0 when auto phase is on and 1 otherwise, shifted to bit 4. The count
            // starts at 2 and adds three GPIO reads, so readings 1, 1 and 0 with auto phase off
            // give 16 + 4 = 20.
            int mode = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int phase = 2;
            int gpio5 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int gpio6 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int gpio7 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phase += gpio5 + gpio6 + gpio7;
            return mode + phase;
        }

        private int getPhase2()
        {
            // Reads I/O port 0x50C and inverts bit 0: a set bit returns 0 and a clear bit returns
            // 1.
            byte value = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            value &= 1;
            return value == 1 ? 0 : 1;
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
            // Only code 0x3C reaches hardware, through setPhase1, and only when SystemInfor labels
            // it. Other codes return without writing.
            switch (Phase)
            {
                case 0x3C:
                    if (SystemInfor(0x3C, 0) != "") setPhase1(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // PhaseNum goes to the phase controller with the same device and config bytes as
            // checkCPUAutoPhase.
            uP1618.setPhase(0x8A, PhaseNum, apsconfig);
        }
        #endregion

        #region CMOSFunc
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            byte cmos;
            // Calls readCMOS(0x72, offset) and returns a bit field per FuncType. Types 0 and 1
            // return bits 5 and 4 of 0xEC. Type 2 returns the low six bits of 0xED. Type 3 returns
            // the top two bits of 0xD8. Type 5 returns bit 7 of 0xEC and puts bit 1 in sFunc as
            // "1" or "0". Unknown types return 0.
            switch (FuncType)
            {
                case 0:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    value = (byte)((cmos >> 5) & 1);
                    break;
                case 1:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    value = (byte)((cmos >> 4) & 1);
                    break;
                case 2:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    value &= 0x3F;
                    string name = "", model = "", brand = "";
                    Class_MSICPUService.getCPUInfo_Name(ref name, ref model, ref brand);
                    // Values of 27 or less are raised to 27 when the CPU model string equals the
                    // one tested here.
                    if (model.ToUpper() == "2600K" && value <= 27)
                        value = 27;
                    break;
                case 3:
                    // sFunc starts as the first PLL label and is replaced only when the two-bit
                    // value indexes an existing entry. The list holds three labels, so a value of
                    // 3 keeps "Auto".
                    sFunc = vt.PLLOverride[0];
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    value = (byte)(cmos >> 6);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;
                case 5:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    sFunc = ((cmos >> 1) & 1) == 1 ? "1" : "0";
                    value = (byte)((cmos >> 7) & 1);
                    break;
            }
            return value;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte cmos;
            int data;
            BitArray bits;
            int[] result;
            // Each case except 2 reads the CMOS byte, changes named bits and writes it back, so
            // other bits are preserved. BitArray index 0 is the least significant bit, and CopyTo
            // packs the eight bits into result[0]. Cases 1, 2, 4 and 5 then write 0x86 to I/O port
            // 0xB2.
            switch (FuncType)
            {
                case 0:
                    // SystemInfor(0x81) in this class never returns "P67", so bit 3 is the one
                    // set. Bit 2 is always forced on.
                    int bit = SystemInfor(0x81, 0).ToUpper() == "P67" ? 1 : 3;
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    bits = new BitArray(new byte[] { cmos });
                    bits[bit] = ValueToSet > 0;
                    bits[2] = true;
                    result = new int[1];
                    bits.CopyTo(result, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, result[0]);
                    break;
                case 1:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { cmos });
                    // Copies the flag into bit 4 and forces bit 5, so an old 0x00 with ValueToSet
                    // 1 becomes 0x30, and with 0 becomes 0x20. getCMOSFunc type 1 reads bit 4
                    // back.
                    bits[4] = ValueToSet > 0;
                    bits[5] = true;
                    result = new int[1];
                    bits.CopyTo(result, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, result[0]);
                    // The port write comes after the CMOS write, so the new byte is already stored
                    // when it runs.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2:
                    data = ValueToSet;
                    // Writes a whole byte with bits 7 and 6 forced, so 40 (0x28) is written as
                    // 0xE8. getCMOSFunc type 2 masks those bits off again.
                    data |= 1 << 7;
                    data |= 1 << 6;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, data);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, puts ValueToSet in bits 6–7 and forces bit 0. An old
                    // 0xD4 with value 2 gives 0x95, and getCMOSFunc type 3 reads back 0x95 >> 6 =
                    // 2. Values above 3 spill past bit 7.
                    cmos &= 0x3F;
                    data = (ValueToSet << 6) | cmos;
                    data |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, data);
                    break;
                case 4:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { cmos });
                    bits[4] = true;
                    result = new int[1];
                    bits.CopyTo(result, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, result[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { cmos });
                    // Clears bits 0 and 6, sets bits 2 and 4, copies the flag into bits 1 and 5,
                    // and leaves bit 7 alone. getCMOSFunc type 5 reports bit 1 back in sFunc.
                    bits[0] = false;
                    bits[1] = ValueToSet > 0;
                    bits[2] = true;
                    bits[4] = true;
                    bits[5] = ValueToSet > 0;
                    bits[6] = false;
                    result = new int[1];
                    bits.CopyTo(result, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, result[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion

        #region setVol
        public override void setVol(int Vol, int pos)
        {
            // Writes the table entry at pos for item code Vol, so pos must be a valid index for
            // that table, as getVol or getVolDefault return. CPU voltages and offsets go through
            // the mailbox helpers, the pv3203 rails as value/100, and SMB items as the matching
            // code from the …ToSMBVal list.
            switch (Vol)
            {
                case 0x04:
                    if (SystemInfor(0x04, 0) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 0x07:
                    if (SystemInfor(0x07, 0) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case 0x08:
                    if (SystemInfor(0x08, 0) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case 0x09:
                    if (SystemInfor(0x09, 0) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case 0x0A:
                    // Table value divided by 100, so 105000 is written as 1050. getVol multiplies
                    // register 70 by 100 to get back to the table.
                    if (SystemInfor(0x0A, 0) != "") pv3203.setVolReg(70, (int)vt.Vol4[pos] / 100);
                    break;
                case 0x0B:
                    // Writes the SMB code paired with pos, not the voltage. Index 70 writes code
                    // 0, which stands for 150000.
                    if (SystemInfor(0x0B, 0) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 0x0C:
                    if (SystemInfor(0x0C, 0) != "") pv3203.setVolReg(66, (int)vt.Vol6[pos] / 100);
                    break;
                case 0x0E:
                    // The GPIO enable runs for every DDR reference write, even when the item is
                    // unlabelled. Only the SMB write is gated.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x0E, 0) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x0F:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x0F, 0) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x10:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x10, 0) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x11:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x11, 0) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x12:
                    if (SystemInfor(0x12, 0) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case 0x13:
                    if (SystemInfor(0x13, 0) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 0x14:
                    if (SystemInfor(0x14, 0) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 0x18:
                    if (SystemInfor(0x18, 0) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 0x19:
                    if (SystemInfor(0x19, 0) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 0x1A:
                    if (SystemInfor(0x1A, 0) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 0x1B:
                    if (SystemInfor(0x1B, 0) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 0x1C:
                    if (SystemInfor(0x1C, 0) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 0x1D:
                    if (SystemInfor(0x1D, 0) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // Converts the table value back to 1/1024 steps in integer arithmetic,
            // (v·1024/10000+5)/10. 120000 gives 12288 + 5 → 1229, and 1229 scales back to 120000
            // in getVCoreOffset. -1 ("Auto") is written as 0, and v·1024 stays within int for
            // every table value.
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        private void setSVIDVol(int Vol)
        {
            // Same conversion for mailbox item 0x13. The Vol1 table has no -1 entry, so every
            // write here is a scaled voltage.
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // Offset 0 is written as 0 and other offsets scale like setVol1. 5000 gives 51, and 51
            // scales back to 5000 in getVolOffset.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }
        #endregion

        #region SystemInfor
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns the label or setting text for an info code. An empty string means the board
            // lacks the item, and every != "" check in this class relies on that. Codes missing
            // from the switch, and index values missing from the nested switches, return "". Only
            // 0x04, 0x8B and 0x8C depend on live state.
            string value = "";
            byte flag;
            switch (info)
            {
                case 0x80:
                    value = "Intel";
                    break;
                case 0x81:
                    value = "Z97";
                    break;
                case 0x82:
                    value = "Intel";
                    break;
                case 0x83:
                    value = "Z97";
                    break;
                case 0x84:
                    value = "Nuvoton";
                    break;
                case 0x85:
                    value = "NCT6792D";
                    break;
                case 0x04:
                    // Needs RingRatio to be built: an empty list throws, and the item counts as
                    // present only when the last ratio is 80.
                    value = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "";
                    break;
                case 0x05:
                    value = "CPU Ratio";
                    break;
                case 0x01:
                    value = "1";
                    break;
                case 0x02:
                    value = "1";
                    break;
                case 0x86:
                    value = "100";
                    break;
                case 0x06:
                    value = "Base Clock (MHz)";
                    break;
                case 0x21:
                    value = "1";
                    break;
                case 0x24:
                    value = "1";
                    break;
                case 0x07:
                    value = "VCCIN Voltage";
                    break;
                case 0x08:
                    value = "CPU Core Voltage";
                    break;
                case 0x09:
                    value = "Ring Voltage";
                    break;
                case 0x0A:
                    value = "PCH 1.05 Voltage";
                    break;
                case 0x0B:
                    value = "PCH 1.5 Voltage";
                    break;
                case 0x0C:
                    value = "DRAM Voltage";
                    break;
                case 0x0D:
                    value = "DDR VREF";
                    break;
                case 0x0E:
                    value = "DDR__VREF__CA (V)";
                    break;
                case 0x10:
                    value = "DDR__VREF__DQ__A (V)";
                    break;
                case 0x11:
                    value = "DDR__VREF__DQ__B (V)";
                    break;
                case 0x12:
                    value = "GT Voltage";
                    break;
                case 0x13:
                    value = "PLX 1.8 Voltage";
                    break;
                case 0x14:
                    value = "PLX 0.9 Voltage";
                    break;
                case 0x18:
                    value = "CPU Core Voltage Offset";
                    break;
                case 0x19:
                    value = "Ring Voltage Offset";
                    break;
                case 0x1A:
                    value = "GT Voltage Offset";
                    break;
                case 0x1B:
                    value = "SA Voltage Offset";
                    break;
                case 0x1C:
                    value = "IO Analog Voltage Offset";
                    break;
                case 0x1D:
                    value = "IO Digital Voltage Offset";
                    break;
                case 0x27:
                    value = "GT Voltage";
                    break;
                case 0x28:
                    value = "DRAM Voltage";
                    break;
                case 0x29:
                    value = "CPU IO Voltage";
                    break;
                case 0x2A:
                    value = "CPU SA Voltage";
                    break;
                case 0x2B:
                    value = "VCCIN Voltage";
                    break;
                case 0x2C:
                    value = "CPU Ring Voltage";
                    break;
                case 0x35:
                    value = "CPU Fan 1";
                    break;
                case 0x36:
                    value = "CPU Fan 2";
                    break;
                case 0x37:
                    value = "System Fan 1";
                    break;
                case 0x38:
                    value = "System Fan 2";
                    break;
                case 0x39:
                    value = "System Fan 3";
                    break;
                case 0x3A:
                    value = "OPT Fan 1";
                    break;
                case 0x3B:
                    value = "OPT Fan 2";
                    break;
                case 0x43:
                    // For the LED codes, index picks an attribute: 2–5 give image paths and 6
                    // upward give numeric strings. 0x44 and 0x45 otherwise fall back to the label
                    // of 0x3C or 0x3D plus " LED", or "" when that label is empty.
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
                    }
                    break;
                case 0x44:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor(0x3C, index) != "") value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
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
                            value = SystemInfor(0x3C, index) == "" ? "" : SystemInfor(0x3C, index) + " LED";
                            break;
                    }
                    break;
                case 0x45:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor(0x3D, index) != "") value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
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
                            value = SystemInfor(0x3D, index) == "" ? "" : SystemInfor(0x3D, index) + " LED";
                            break;
                    }
                    break;
                case 0x66:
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
                case 0x65:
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
                case 0x68:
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
                case 0x69:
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
                case 0x6D:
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
                case 0x72:
                    value = "1";
                    break;
                case 0x73:
                    value = "1";
                    break;
                case 0x76:
                    value = "1";
                    break;
                case 0x79:
                    value = "CPU";
                    break;
                case 0x7A:
                    value = "System";
                    break;
                case 0x7E:
                    value = "Intel";
                    break;
                case 0x8A:
                    value = "1";
                    break;
                case 0x8C:
                    // Tests bit 7 of the byte from get_NewBios. 0x8B below masks bit 6 of
                    // get_NewFlag and tests it.
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = flag >> 7 == 1 ? "1" : "";
                    break;
                case 0x8B:
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    flag &= 0x40;
                    value = flag >> 6 == 1 ? "1" : "";
                    break;
            }
            return value;
        }
        #endregion

        #region BIOS
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // GetBIOS and GetBIOSB hand the shared slTemp list to the BIOS data service by
            // reference. GetBIOSC uses the caller's list instead.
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
            // The Set methods pass their arguments straight through and return the service's
            // result.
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
            // Forwards to the BIOS data service with no arguments, as does SCEWinSetValue below.
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion

    }
}
