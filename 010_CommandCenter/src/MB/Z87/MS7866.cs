/*
 * Adapts one mainboard model to the shared Mainboard interface by turning item ids into hardware
 * reads and writes and into lists of selectable values. The constructor creates the service
 * objects, passes them to the CPU, DDR timing and uP1618 helpers, fills the vt value tables in
 * parallel with one loop iteration per item id, and reads the fan defaults last. Many getters take
 * a bHWAction flag: true reads hardware and refreshes an m_ cache field, false returns the cached
 * value, so a caller can refresh once and then read cheaply. Voltages are integers in volts times
 * 100000, sent to and read from the CPU mailbox in steps of 1/1024 V. SystemInfor returns a label
 * per item, and an empty label turns that item off in the table builders, getters and setters; fan
 * writers raise bsetFanControl so fan readers wait until the write ends.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ExtensionMethods;

namespace CommandCenter.MB.Z87
{
    /// <summary>
    /// The pos arguments taken by setVol, IsWarningLevel and setFanControl are indices into the vt
    /// tables or label lists built in the constructor, not raw register values; getVol reports the
    /// matching index back through pos1.
    /// </summary>
    class MS7866 : Mainboard
    {
        /// <summary>
        /// Pairs of SMBus slave address and register number for each rail. Among the pairs setVol
        /// writes, VOL4 to VOL6 and REFVOL1 to REFVOL4 are also read back by getVol, which writes
        /// the same numbers as literals, so changing a pair here means changing the matching
        /// ByteRead call there too. CPU_PHASE is the address handed to the uP1618 helper.
        /// HW_MONITOR2 and HW_MONITOR3 equal the 0x5C and 0x5A passed to the comm service
        /// constructor.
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
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        enum DRMOSTEMP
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

        /// <summary>
        /// Ids passed to getPowerCardValue for the three rails that getPowerCardAmpValue and
        /// getPowerCardWattValue sum, and that getPowerCardWattValue(int) tells apart in its
        /// switch.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Service objects are created once in the constructor and stay null until then. The CPU,
        /// DDR timing and uP1618 helpers receive these same instances, so all of them share one
        /// service object per kind.
        /// </summary>
        CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Serves the timing items routed to it by GetTimingRange, GetTimingValue and
        /// SetTimingValue. Its ranges are built by DelayLoading, not by the constructor.
        /// </summary>
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;

        /// <summary>
        /// Fills the GPU ratio, ring ratio, CPU ratio and FSB tables from buildTable. It is built
        /// with the same comm and CPU service objects this class uses.
        /// </summary>
        CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Reads and sets the CPU phase configuration at the CPU_PHASE address, using apsconfig as
        /// its configuration bytes.
        /// </summary>
        CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Board id and version, stored by setMBID and only read back by getMBID and getMBVER.
        /// </summary>
        int MBID = 0;
        int MBVER = 0;


        private float m_GPUFrequency = 0.0f;
        /// <summary>
        /// Cached rail settings in volts times 100000. For the table-backed rails getVol replaces
        /// the raw reading with the nearest or matching table entry, so after a successful refresh
        /// each of these holds a value that exists in its vt list.
        /// </summary>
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
        /// <summary>
        /// Offsets in volts times 100000 as decoded by getVolOffset. They are not snapped to a
        /// table, so a reading can sit between the 500-unit steps of the VolOffset tables.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;



        /// <summary>
        /// Sensor voltages in volts, refreshed by the get*SensorVolt methods from raw Super I/O
        /// readings divided by 1000 and multiplied by each rail's scale factor.
        /// </summary>
        private float m_CPUSensorVolt = 0.0f;
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;



        /// <summary>
        /// Raw Super I/O voltage readings for the VOLT1 to VOLT7 items, some already doubled;
        /// getVol multiplies them by 100 and then divides by 100000, which gives the raw value
        /// divided by 1000.
        /// </summary>
        private float m_HWVol1 = 0.0f;
        private float m_HWVol2 = 0.0f;
        private float m_HWVol3 = 0.0f;
        private float m_HWVol4 = 0.0f;
        private float m_HWVol5 = 0.0f;
        private float m_HWVol6 = 0.0f;
        private float m_HWVol7 = 0.0f;
        private float m_GPUSensorVolt = 0.0f;

        /// <summary>
        /// LED state per LED item. getPhaseLED returns the negation of these, and only the
        /// ASSIST_LED entry is refreshed from a GPIO read.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        /// <summary>
        /// Cached multipliers. m_RingMutilper is written by both getRingsetMutilper and
        /// getRingMutilper, and m_CPUMutilper by both getCPUMutilper and getCPUsetMutilper, so
        /// whichever refreshed last is what a cached read returns.
        /// </summary>
        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;

        private int m_OCGenie = 0;

        /// <summary>
        /// m_CoreNo is set only by getCPUCoreAndThreadNumber and is zero until that runs; the
        /// per-core methods pass it to the CPU service, so they see zero cores before the first
        /// call.
        /// </summary>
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

        /// <summary>
        /// Cached fan speeds. The getters keep the previous value when a reading is at or above
        /// their 0x4444 cut-off.
        /// </summary>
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

        /// <summary>
        /// m_Phase1 packs the auto-phase flag in its high nibble and the phase count in its low
        /// nibble; m_Phase2 to m_Phase6 are shifted right by four and used as indices into
        /// csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// GPMode selects the branch in runGPMode; OCMode is only stored and returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;



        /// <summary>
        /// vtt holds a table index and vttVol the item id whose label contains VTT, both -1 until
        /// the constructor finds such an item. runGPMode writes the index back through setVol only
        /// when both are non-negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        /// <summary>
        /// Raised by setFanControl and setFanTempControl for the length of a fan write.
        /// getFanControl and getFanTempControl wait in 50 ms steps while it is true, and the fan
        /// speed getters keep their cached value instead of reading.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Option label lists filled by buildTable and copied into callers' lists by getVolCount.
        /// csFanCtl order matches the pos values of setFanControl: index 0 is 100 percent down to
        /// index 3 at 25 percent.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// apslimit and apsconfig are filled by buildPhaseLimit and buildPhaseConfig in the
        /// constructor; apsconfig is passed to uP1618 by checkCPUAutoPhase and setPhase1.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Passed by reference to the BIOS data service from GetBIOS and GetBIOSB, so both calls
        /// work on the same list.
        /// </summary>
        List<string> slTemp = new List<string>();


        /// <summary>
        /// Empty until initFanLimit adds five entries; getFanLimit and setFanLimit index it
        /// directly.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by hw_getnDefaultValue at the end of the constructor. The default fan methods
        /// read fixed indices up to 49, so the list needs at least 50 entries or those reads throw.
        /// </summary>
        List<int> DefaultValue = new List<int>();

        /// <summary>
        /// Scratch list cleared and refilled by the fallback paths of GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        List<int> TurboRatio = new List<int>();



        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;

        /// <summary>
        /// Scale factor applied to every raw power card value before the rail formulas in the power
        /// card methods.
        /// </summary>
        private const int VOLT_STEP = 8;
        /// <summary>
        /// Warning bounds in volts times 100000, except the FSB pair, which is compared directly
        /// with vt.FSB entries. IsWarningLevel and getWarningLevel use the upper bounds and the two
        /// FSB bounds.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //FSB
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
            VolOffset6_Lower = 0
        };

        /// <summary>
        /// Board string handed to the constructor; it is stored and not read elsewhere in the
        /// class.
        /// </summary>
        string sMB = "";

        public MS7866(string _sMB)
        {
            sMB =  _sMB;

            // The comm service is created first because the CPU helper and ddrtiming take it as a
            // constructor argument, and so must the other services passed to them below.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Z87", 0, 0, 1, 0, 0, 0x5C, 0x5A, 0x04);
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(this.Class_PELRAVELCommService, this.Class_MSICPUService);

            // ddrtiming receives the chipset label from this class's SystemInfor, which only
            // returns a fixed string and reads no hardware, so calling it this early in
            // construction works.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(this.Class_PELRAVELCommService, this.Class_MSISMBService, this.Class_PELRAVELSuperIOService, this.Class_MSIBIOSDataService, this.SystemInfor((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.MB_CHIPSET_NAME), 4, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Parallel.For treats sEnd as exclusive, so item ids 0 to 60 are handled, each by one
            // iteration. Iterations run concurrently and in no fixed order, and ids with no case
            // in buildTable only log. Casting an id to SYSTEMINFOR for the log gives its enum
            // name, or the number when no member has that value.
            int sFst = 0;
            int sEnd = 61;

            Parallel.For(sFst, sEnd, (i) =>
            {
                CommandCenter.Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((CommandCenter.MB.Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable((int)i);
            });

            // Items 7 to 12 are checked for a label containing VTT; if more than one matches, the
            // last one wins. getVol with bHWAction true reads the hardware and sets vtt to the
            // table index it finds, so this scan needs the tables above to be built. Parallel.For
            // returns only after all iterations finish, which makes that true here.
            int c = 7;

			do
			{
                if (this.SystemInfor(c).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(c, ref vtt, true);
                    vttVol = c;
                }

                ++c;
			} while (c <= 12);
        

            // The phase byte lists are appended here. A second call to either builder would add
            // the same bytes again.
            buildPhaseLimit();
            buildPhaseConfig();



            // Reads the board's default fan settings into DefaultValue, which the getDefault* fan
            // methods index by fixed position.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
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

        /// <summary>
        /// Builds the DDR timing ranges on demand instead of during construction.
        /// </summary>
        public override void DelayLoading()
        {

            ddrtiming.BuildTimingRange();

        }

        /// <summary>
        /// Appends five fixed bytes to apslimit.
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
        /// Appends the three configuration bytes that checkCPUAutoPhase and setPhase1 hand to
        /// uP1618.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }


        /// <summary>
        /// Appends five limits of 1000 for fan ids 0 to 4. The list is not cleared first, so a
        /// second call leaves ten entries.
        /// </summary>
        public override void initFanLimit()
        {

            //FanLimit
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);

        }

        /// <summary>
        /// Indexes FanLimit directly: a fanid outside the entries added by initFanLimit, or any
        /// call before initFanLimit, throws ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid,int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        /// <summary>
        /// GEAR2 and timing id 0 are served by ddrtiming; every other timing id goes to the DDR
        /// service. Both fill the caller's lists through the ref parameters.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.GEAR2 || Timing == 0) ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// The Haswell timing value from ddrtiming is converted to its string form for the caller.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            value = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return value;
        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {

            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }


        /// <summary>
        /// Reads one word from physical memory: bits 0 to 3 are the ratio, returned through ratio,
        /// and bit 4 chooses the formula. Example with blck 100: a raw 0x08 has bit 4 clear, giving
        /// ((8*2*13333)+5)*100/10000 = 2133.33, truncated to 2133; a raw 0x18 has bit 4 set, giving
        /// 8*2*10000*100/10000 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int value = 0;
            int divider = 0;
            value = Class_PELRAVELCommService.readMemory(0xFED15E00);
            divider = (value & (1 << 4)) >> 4;
            value = value & 0xF;

            ratio = (Double)value;

            if (divider == 0)
                value = (int)Convert.ToDouble((((value * 2 * 13333) + 5) * blck / 10000));
            else
                value = (int)Convert.ToDouble(value * 2 * 10000 * blck / 10000);

            return value;
        }



        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying, so a 99.8 base clock with a
            // multiplier of 35 gives 99*35 = 3465 rather than 3493.
            int result = (int) getCPUClock() * (int)getCPUMutilper();
            return result;
        }

        /// <summary>
        /// bHWAction true reads the multiplier from the CPU service and refreshes m_CPUMutilper;
        /// false returns that cache, which is 0 until the first refresh.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            float result = 0;

            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
                result = m_CPUMutilper;
            }
            else result = m_CPUMutilper;

            return result;
        }

        /// <summary>
        /// Shares m_RingMutilper with getRingMutilper; the two read the CPU service through
        /// different calls but store into the same field.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            float result = 0;

            if (bHWAction)
            {

                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
                result = m_RingMutilper;
            }
            else result = m_RingMutilper;

            return result;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            float result = 0;

            if (bHWAction)
            {

                m_RingMutilper = Class_MSICPUService.getRingMutilper();
                result = m_RingMutilper;
            }
            else result = m_RingMutilper;

            return result;
        }

        /// <summary>
        /// Writes a command word to MSR 0x150, reads the register back and keeps the low byte of
        /// the returned value as the GT multiplier. The write has to come before the read, because
        /// the value read back is the answer to that command.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            float result = 0;
            if (bHWAction)
            {
                uint eax = 0;

                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x8000_0110);

                uint value = Class_PELRAVELCommService.readMSR(0x150, ref eax);

                m_GTMutilper = value & 0x0000_00FF;
                result = m_GTMutilper;
            }
            else result = m_GTMutilper;

            return result;
        }

        /// <summary>
        /// Reads a stored default from the CPU service by string key; the result stays 0 unless the
        /// service writes one back.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float result = 0;

            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref result);

            return result;
        }

        public override float getDefaultRingMutilper()
        {
            float result = 0;

            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref result);

            return result;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            float result = 0;

            if (bHWAction)
            {

                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
                result = m_CPUMutilper;
            }
            else result = m_CPUMutilper;

            return result;
        }

        public override float getDMailboxCPUMutilper()
        {
            float result = 0;

            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref result);

            return result;
        }

        /// <summary>
        /// Refreshes m_CoreNo first, then appends one default ratio limit per core to the caller's
        /// list without clearing it. Keys are one-based, so core 0 is read with the key ending in
        /// 1.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float X1ratiolimit = 0;

            int iCoreNO = 0;
            int iThreadNO = 0;
            getCPUCoreAndThreadNumber(ref iCoreNO, ref iThreadNO);

            for (int i = 0; i < iCoreNO; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", (i+1)), ref X1ratiolimit);
                value.Add(X1ratiolimit);
            }
        }

        /// <summary>
        /// The counts always come from the CPU service, whatever bHWAction is. Updating m_CoreNo
        /// here is what makes the per-core methods work, so call this before them.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached core count, so before getCPUCoreAndThreadNumber has run the service is
        /// asked for zero cores.
        /// </summary>
        public override List<int> getCoreTemperature()
        {

            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Fills TurboRatioLimit through the CPU service for m_CoreNo cores and returns the maximum
        /// non-turbo ratio as an unsigned value.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {

            int MaxNonTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxNonTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)MaxNonTurboRatio;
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
        /// The clock service reports a failure as an empty list or a negative first entry. In that
        /// case the ratios are rebuilt from the turbo ratio limits read fresh from hardware, one
        /// entry per guard below that passes. TurboRatio must hold an entry for every index those
        /// guards let through, or List indexing throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> result = new List<double>();

            result = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (result.Count == 0 || result[0] < 0)
            {
                result.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) result.Add((double)TurboRatio[0]);
                if (iCoreNo > 1) result.Add((double)TurboRatio[1]);
                if (iCoreNo > 2) result.Add((double)TurboRatio[2]);
                if (iCoreNo > 3) result.Add((double)TurboRatio[3]);
                if (iCoreNo > 4) result.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5) result.Add((double)TurboRatio[5]);
                if (iCoreNo > 6) result.Add((double)TurboRatio[6]);
                if (iCoreNo > 7) result.Add((double)TurboRatio[7]);

            }
            return result;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each turbo ratio multiplied by the base
        /// clock. getCPUClock queries the clock service on every call, so each entry uses a fresh
        /// clock reading.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> result = new List<double>();

            result = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (result.Count == 0 || result[0] < 0)
            {
                result.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) result.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) result.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) result.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) result.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) result.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) result.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) result.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) result.Add(TurboRatio[7] * getCPUClock());
            }
            return result;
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
        /// Reads the core voltage word from CPU mailbox command 0x10, sub-command 0x0. A raw 0
        /// means no value and yields -1; other values are clamped to 0x333..0x733 and converted
        /// from 1/1024 V to volts times 100000. Example: raw 0x400 gives 1024/1024 = 1.0, then
        /// (10000+5)/10 = 1000, then 1000*100 = 100000, which is 1.0 V.
        /// </summary>
        public override long getVCoreOffset()
        {

            long result = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x0, ref value);

            // The clamp keeps results between 80000 and 180000: raw 0x100 becomes 0x333, giving
            // (7998.05+5)/10 = 800, so 80000; raw 0x800 becomes 0x733, giving 180000.
            result = value == 0 ? -1 : (value < 0x333) ? 0x333 : (value > 0x733) ? 0x733 : value;

            if (!(result < 0))
            {
                double fValue = (Convert.ToDouble(result) / 1024);
                result = (int)(((fValue * 10000) + 5) / 10);
            }

            // Only non-negative results are scaled by 100, so the -1 for a raw zero passes through
            // unchanged; getVol then snaps it to the -1 Auto entry of the Vol2 table.
            return result >= 0 ? result * 100 : result;
        }

        /// <summary>
        /// Returns the same value as getSVIDOffset, read through the same mailbox command.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads the input voltage word from mailbox command 0x12 and converts it like
        /// getVCoreOffset, but has no -1 case: every path ends in a scaled value.
        /// </summary>
        public override long getSVIDOffset()
        {

            long result = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0x0, ref value);

            // Raw values below 0x4CD are replaced by 0x733, not by the lower bound, giving 180000,
            // the default that getVolDefault picks for VCC. Values above 0xC28 are capped there,
            // giving (30390.6+5)/10 = 3039, so 303900. Results therefore stay within the 120000 to
            // 304000 range of the Vol1 table.
            result = (value < 0x4CD) ? 0x733 : (value > 0xC28) ? 0xC28 : value;

            double fValue = (Convert.ToDouble(result) / 1024);
            result = (int)(((fValue * 10000) + 5) / 10);

            return result * 100;
        }

        /// <summary>
        /// Same decoding as getVCoreOffset, read through sub-command 0x2 of mailbox command 0x10.
        /// </summary>
        public override long getRingOffset()
        {

            long result = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref value);

            result = value == 0 ? -1 : (value < 0x333) ? 0x333 : (value > 0x733) ? 0x733 : value;

            if (!(result < 0))
            {
                double fValue = (Convert.ToDouble(result) / 1024);
                result = (int)(((fValue * 10000) + 5) / 10);
            }

            return result >= 0 ? result * 100 : result;
        }

        /// <summary>
        /// Same decoding as getVCoreOffset, read through sub-command 0x1 of mailbox command 0x10.
        /// </summary>
        public override long getGTOffset()
        {

            long result = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref value);

            result = value == 0 ? -1 : (value < 0x333) ? 0x333 : (value > 0x733) ? 0x733 : value;

            if (!(result < 0))
            {
                double fValue = (Convert.ToDouble(result) / 1024);
                result = (int)(((fValue * 10000) + 5) / 10);
            }

            return result >= 0 ? result * 100 : result;
        }

        /// <summary>
        /// Reads offset word Vol from the mailbox offset data and converts it from 1/1024 V to
        /// volts times 100000 with no clamp. Example: raw 51 gives 51/1024*10000 = 498.05, then
        /// (498.05+5)/10 = 50, so 5000. A negative raw value skips the conversion but is still
        /// multiplied by 100, so -51 comes back as -5100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {

            long result = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            result = value;

            if (!(result < 0))
            {
                double fValue = (Convert.ToDouble(result) / 1024);
                result = (int)(((fValue * 10000) + 5) / 10);
            }

            return result * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Temperature items are read through different sources per case; cases that take bHWAction
        /// refresh their cache only when it is true and the item's SystemInfor label is non-empty.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int CurrentTemp = 0;
            switch (Temp)
            {
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_TEMP:

                    // The CPU temperature is the Tjmax reading minus the core temperature reading,
                    // so a Tjmax of 100 and a core reading of 35 give 65.
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPU_TEMP) != "") m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    CurrentTemp = m_CPUTemp;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTEM_TEMP:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSTEM_TEMP) != "")
                    {
                        // Readings of 0xFF or more are rejected and the previous m_SYSTemp is
                        // kept.
                        int iTmp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = iTmp < 0xFF ? iTmp : m_SYSTemp;
                    }

                    CurrentTemp = m_SYSTemp;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.NB_TEMP:
                    CurrentTemp = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_CORE_TEMP:
                    // Core temperature and Tjmax are read from the CPU service on every call and
                    // are not cached.
                    CurrentTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_TJMAX:
                    CurrentTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR1) != "") m_MOSTemp1 = 20;
                    CurrentTemp = m_MOSTemp1;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR2) != "") m_MOSTemp2 = 25;
                    CurrentTemp = m_MOSTemp2;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR3) != "") m_MOSTemp3 = 30;
                    CurrentTemp = m_MOSTemp3;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR4) != "") m_MOSTemp4 = 35;
                    CurrentTemp = m_MOSTemp4;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR5) != "") m_MOSTemp5 = 40;
                    CurrentTemp = m_MOSTemp5;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR6:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR6) != "") m_MOSTemp6 = 45;
                    CurrentTemp = m_MOSTemp6;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR7:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR7) != "") m_MOSTemp7 = 50;
                    CurrentTemp = m_MOSTemp7;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR8:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR8) != "") m_MOSTemp8 = 55;
                    CurrentTemp = m_MOSTemp8;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR9:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR9) != "") m_MOSTemp9 = 60;
                    CurrentTemp = m_MOSTemp9;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SENSOR10:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SENSOR10) != "") m_MOSTemp10 = 65;
                    CurrentTemp = m_MOSTemp10;
                    break;

                default:
                    break;
            }

            return CurrentTemp;
        }

        /// <summary>
        /// Clears csItem and fills it with display strings for the item's options, in table order,
        /// so list index i matches table index i. Count is set only for the table-backed items.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();

            int Count = 0;
            string csContent;

            switch (Vol)
            {

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.GPU_RATIO:

                    Count = vt.GPURatio.Count();

                    for (int i = 0; i < Count; i++)
                    {
                        // GPU, ring, CPU ratio and FSB entries are shown with one decimal place.
                        csContent = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, csContent);
                    }

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.PLLOVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        csItem.Insert(i, vt.PLLOverride[i]);
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RING_RATIO:

                    Count = vt.RingRatio.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        // A table entry of -1 is the Auto option and is shown as the word Auto
                        // instead of a number.
                        if (vt.RingRatio[i] == -1) csContent = "Auto"; else csContent = string.Format("{0:0.0}", vt.RingRatio[i]);

                        csItem.Insert(i, csContent);
                    }

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.MULTIPLIER:

                    Count = vt.Multiplier.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        csContent = string.Format("{0:0.0}", vt.Multiplier[i]);

                        csItem.Insert(i, csContent);
                    }
                    break;


                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.FSB:

                    Count = vt.FSB.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        csContent = string.Format("{0:0.0}", vt.FSB[i]);

                        csItem.Insert(i, csContent);
                    }
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_1:

                    Count = vt.Vol1.Count();

                    for (int i = 0; i < Count; i++)
                    {
                        // Voltage entries are divided by 100000 and shown with four decimals, so
                        // 180000 becomes 1.8000.
                        if (vt.Vol1[i] == -1) csContent = "Auto"; else csContent = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, csContent);
                    }
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_2:

                    Count = vt.Vol2.Count;

                    for (int i = 0; i < vt.Vol2.Count; i++)
                    {
                        if (vt.Vol2[i] == -1) csContent = "Auto"; else csContent = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, csContent);
                    }
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_3:

                    Count = vt.Vol3.Count;

                    for (int i = 0; i < vt.Vol3.Count; i++)
                    {
                        if (vt.Vol3[i] == -1) csContent = "Auto"; else csContent = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);

                        csItem.Insert(i, csContent);
                    }

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_4:

                    Count = vt.Vol4.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        // The Vol4, Vol5 and Vol6 tables have no -1 entry, so these cases format
                        // every entry as a number.
                        csContent = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, csContent);
                    }
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_5:

                    Count = vt.Vol5.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        csContent = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, csContent);
                    }
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_6:

                    Count = vt.Vol6.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        csContent = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, csContent);
                    }
                    break;
                // RefVol1 to RefVol4 and RefVol6 all list the one DDRRef table, which buildTable
                // fills under the RefVol1 item.
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol1:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol2:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol3:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol4:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol6:

                    Count = vt.DDRRef.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        csContent = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, csContent);
                    }

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol5:

                    Count = vt.DDRRef5.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.DDRRef5[i] == -1) csContent = "Auto"; else csContent = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, csContent);
                    }

                    break;

                // All six offset items list the VolOffset1 table.
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset1:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset2:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset3:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset4:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset5:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset6:

                    Count = vt.VolOffset1.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        csContent = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, csContent);
                    }

                    break;

                // For the fan and phase label lists Count stays 0; the options are in csItem and
                // the return value is 0.
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_FAN1_THRE:

                    for (int i = 0; i < csFanThreshold.Count; i++) csItem.Insert(i, csFanThreshold[i]);

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE1:
                    for (int i = 0; i < csPhase1.Count; i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE2:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE3:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE4:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE5:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE6:

                    for (int i = 0; i < csPhase2To6.Count; i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_FAN1_CTRL:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_FAN2_CTRL:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSFAN1_CTRL:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSFAN2_CTRL:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSFAN3_CTRL:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    for (int i = 0; i < csFanCtl.Count; i++) csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return Count;
        }

        /// <summary>
        /// Always queries the clock service; the bHWAction flag is not used here.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double result = 0;

            result = Class_PELRAVELClockService.GetClockValue();

            return result;

        }

        /// <summary>
        /// Passes only fsb to the clock service and returns false whatever that call does.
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
        /// Sends a read command to MSR 0x150, clears the low byte of the returned word while
        /// keeping its upper 24 bits, and writes it back with a second command word.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint eax = 0;
            uint edx = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x8000_0010);

            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);

            eax = eax & 0xFFFF_FF00;

            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x8000_0011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While a fan write is in progress, or when bHWAction is false, the cached speed is
        /// returned without a read. A reading of 0x4444 or more is not stored, so the previous
        /// value survives.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int CPUFanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN1).ToUpper() != "")
                {
                    CPUFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);

                    if (CPUFanSpeed < 0x4444) m_CPUFan = CPUFanSpeed;
                }
            }

            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int CPUSubFanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN2).ToUpper() != "")
                {

                    CPUSubFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);

                    if (CPUSubFanSpeed < 0x4444) m_CPUFan2 = CPUSubFanSpeed;
                }
            }

            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int SYSFan1Speed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN1).ToUpper() != "")
                {
                    SYSFan1Speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);

                    if (SYSFan1Speed < 0x4444) m_SYSFan1 = SYSFan1Speed;
                }
            }


            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int SYSFan2Speed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN2).ToUpper() != "")
                {
                    SYSFan2Speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);

                    if (SYSFan2Speed < 0x4444) m_SYSFan2 = SYSFan2Speed;
                }
            }

            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int SYSFan3Speed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN3).ToUpper() != "")
                {
                    SYSFan3Speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);

                    if (SYSFan3Speed < 0x4444) m_SYSFan3 = SYSFan3Speed;
                }
            }

            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other fan getters, this one ignores bsetFanControl, stores the raw reading
        /// before filtering, and applies its cut-off only when returning: a cached value above
        /// 0x4444 is reported as 0.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN4).ToUpper() != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {

            return m_SYSFan5 = 0;
        }


        /// <summary>
        /// Returns the item's value divided by 100000, so values kept in volts times 100000 come
        /// back in volts, and reports through pos1 the table index of the current setting. pos1 is
        /// reset to 0 first, so it stays 0 for items that do not look up an index or when bHWAction
        /// is false.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;

            byte btemp;

            pos1 = 0;

            switch (Vol)
            {
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.GPU_FREQUENCY:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY).ToUpper() != "")
                    {
                        int value = 0;

                        // Reads one GPU ratio word from physical memory. The base clock falls back
                        // to 100 when the clock service returns 0.
                        value = Class_PELRAVELCommService.readMemory(0xFED15949);

                        double dvalue = getCPUClock(true) == 0 ? 100 : getCPUClock();

                        // Multiplied by 100000 here and divided by 100000 at the end of getVol, so
                        // the caller gets ratio times half the base clock: a raw 25 at a 100 clock
                        // gives 1250.
                        m_GPUFrequency = ((int)value * (float)(dvalue / 2) * 100000);
                    }

                    result = m_GPUFrequency;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.GPU_RATIO:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY).ToUpper() != "")
                    {
                        int value = 0;
                        value = Class_PELRAVELCommService.readMemory(0xFED15949);

                        // Reads the same memory word as GPU_FREQUENCY and reports its position in
                        // vt.GPURatio; a ratio not in the table gives -1.
                        pos1 = vt.GPURatio.IndexOf(value);
                    }

                    result = pos1;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_RING_RATIO:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_RING_RATIO).ToUpper() != "")
                    {
                        float value = getRingsetMutilper(true);
                        
                        // A ring multiplier of 0 or 80 is mapped to -1, the Auto entry, before
                        // looking it up in vt.RingRatio.
                        float value2 = value == 0 || value == 80 ? -1:value;

                        pos1 = vt.RingRatio.IndexOf(value2);
                    }

                    result = pos1;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_VCC:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VCC).ToUpper() != "")
                    {

                        // The mailbox value is snapped to the nearest Vol1 entry; ordering by
                        // distance is stable, so on a tie the earlier entry wins. Because
                        // getSVIDOffset returns multiples of 100 within 120000..303900 and Vol1
                        // steps by 100 from 120000, the match is exact.
                        m_Vol1 = getSVIDOffset();

                        // OrderBy(...).First() throws when the table is empty, which is the case
                        // when buildTable skipped it because the item's label was empty. The label
                        // check above keeps that from happening here.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }
                    
                    result = m_Vol1;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_VCORE:

                     if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_VCORE).ToUpper() != "")
                    {
                        // The VID part is always 0, so the result is the core offset alone. A raw
                        // mailbox 0 gives -1, which matches the Auto entry at index 0 of Vol2.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();

                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                    }
                    
                    result = m_Vol2;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_RING_VOLTAGE:

                   if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_RING_VOLTAGE).ToUpper() != "")
                    {

                        m_Vol3 = getRingOffset();

                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                    }

                    result = m_Vol3;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_PCH_1P05:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_1P05).ToUpper() != "")
                    {
                        // SMBus reads return the register code for the rail. A code of 0x40 is
                        // treated as code 0 before the lookup.
                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));

                        if (btemp == 0x40) btemp = 0;

                        // The register code is looked up in the code list and the voltage is taken
                        // from the same index in the value list. A code not in the list gives pos1
                        // -1 and leaves the cached value unchanged.
                        pos1 = vt.Vol4ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())  m_Vol4 = vt.Vol4[pos1];

                    }

                    result = m_Vol4;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_PCH_1P5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_1P5).ToUpper() != "")
                    {

                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));

                        if (btemp == 0x40) btemp = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }

                    result = m_Vol5;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DRAM_VOLTAGE:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_DRAM_VOLTAGE).ToUpper() != "")
                    {

                        // Vol6ToSMBVal holds codes 80 down to 65 and then 0 to 63, so code 0 sits
                        // at index 16, which maps to 150000.
                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));

                        if (btemp == 0x40) btemp = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }

                    result = m_Vol6;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DDR_VREF_CHA:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_DDR_VREF_CHA).ToUpper() != "")
                    {
                        // The DDR reference rails share one code list in which code 0 sits at
                        // index 63, value 75000, so a raw 0x40 reads back as 0.75 V.
                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));

                        if (btemp == 0x40) btemp = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btemp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }

                    result = m_RefVol1;


                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DDR_VREF_CHB:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_DDR_VREF_CHB).ToUpper() != "")
                    {
                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));

                        if (btemp == 0x40) btemp = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btemp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                    }

                    result = m_RefVol2;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DDR_VREF:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_DDR_VREF).ToUpper() != "")
                    {
                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x1));

                        if (btemp == 0x40) btemp = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btemp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                    }

                    result = m_RefVol3;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_PCH_VREF:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_VREF).ToUpper() != "")
                    {
                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        if (btemp == 0x40) btemp = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btemp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }

                    result = m_RefVol4;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_GT_VOLTAGE:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_GT_VOLTAGE).ToUpper() != "")
                    {

                        // Same nearest-entry snapping as VCC against DDRRef5, whose -1 first entry
                        // absorbs the -1 that getGTOffset returns for a raw mailbox 0.
                        m_RefVol5 = getGTOffset();


                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    result = m_RefVol5;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_IO_ANALOG_VOLTAGE:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOL_IO_ANALOG_VOLTAGE).ToUpper() != "")
                    {
                        btemp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));

                        if (btemp == 0x40) btemp = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btemp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = this.vt.DDRRef[pos1];
                    }

                    result = m_RefVol6;


                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset1).ToUpper() != "")
                    {
                        // Offset items map to mailbox offset words 0, 2, 1, 3, 4, 5 in that order,
                        // the same mapping setVol uses. The lookup needs an exact match, so 5000
                        // gives index 10, while 5100 from raw 52 is not a multiple of 500 and
                        // gives -1.
                        m_VolOffset1 = getVolOffset(0);

                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    result = m_VolOffset1;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset2).ToUpper() != "")
                    {
                        m_VolOffset2 = getVolOffset(2);

                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    result = m_VolOffset2;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset3).ToUpper() != "")
                    {
                        m_VolOffset3 = getVolOffset(1);

                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    result = m_VolOffset3;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset4).ToUpper() != "")
                    {
                        m_VolOffset4 = getVolOffset(3);

                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    result = m_VolOffset4;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset5).ToUpper() != "")
                    {
                        m_VolOffset5 = getVolOffset(4);

                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    result = m_VolOffset5;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset6:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset6).ToUpper() != "")
                    {
                        m_VolOffset6 = getVolOffset(5);

                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    result = m_VolOffset6;

                    break;


                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOLT1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOLT1).ToUpper() != "")
                    {
                        // VOLT1 takes a single reading; the other VOLT items retry on non-positive
                        // readings.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    result = m_HWVol1 * 100;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOLT2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOLT2).ToUpper() != "")
                    {
                        int i = 0;

                        // Reads up to seven times and stops at the first positive value; on the
                        // seventh try i is 6, so the loop breaks even when the reading is still 0
                        // or less.
                        do
                        {
                            // VOLT2 and VOLT5 double the raw reading before caching it.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (i > 5) break;

                            i++;

                        } while (m_HWVol2 <= 0x00);
                    }
                    result = m_HWVol2 * 100;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOLT3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOLT3).ToUpper() != "")
                    {
                        int i = 0;

                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                            if (i > 5) break;

                            i++;

                        } while (m_HWVol3 <= 0x00);

                    }
                    result = m_HWVol3 * 100;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOLT4:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOLT4).ToUpper() != "")
                    {
                        int i = 0;

                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);

                            if (i > 5) break;

                            i++;

                        } while (m_HWVol4 <= 0x00);
                    }
                    result = m_HWVol4 * 100;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOLT5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOLT5).ToUpper() != "")
                    {
                        int i = 0;

                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;

                            if (i > 5) break;

                            i++;

                        } while (m_HWVol5 <= 0x00);


                    }
                    result = m_HWVol5 * 100;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOLT6:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOLT6).ToUpper() != "")
                    {
                        int i = 0;

                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);

                            if (i > 5) break;

                            i++;

                        } while (m_HWVol6 <= 0x00);

                    }
                    result = m_HWVol6 * 100;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOLT7:

                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VOLT7).ToUpper() != "")
                    {
                        int i = 0;

                        do
                        {

                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5) break;

                            i++;

                        } while (m_HWVol7 <= 0x00);


                    }
                    result = m_HWVol7 * 100;
                    break;

                default:
                    break;
            }

            // Example: a cached m_HWVol3 of 1050 becomes 105000 after the times-100 step and 1.05
            // after this division.
            return result/100000;
        }

        /// <summary>
        /// Returns the table index of the item's default setting, or -1 when the item is not
        /// handled or its default value is not in the table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;

            switch (Vol)
            {

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_RING_RATIO:

                    float X2 = 0;
                    X2 = getDefaultRingMutilper();

                    // A default ring multiplier of 0 or 80 selects index 0, the Auto entry of the
                    // ring table.
                    if ((int)X2 == 0 || (int)X2 == 80)
                        result = 0;
                    else
                        result = vt.RingRatio.IndexOf((float)((int)X2));

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.MULTIPLIER:

                    int MaxCPURatio = 0;
                    int MinCPURatio = 0;


                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxCPURatio, ref MinCPURatio);

                    // The default CPU ratio is the maximum non-turbo ratio, looked up in the
                    // multiplier table.
                    result = vt.Multiplier.IndexOf((float)MaxCPURatio);
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.GPU_RATIO:
                    if (this.SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int gpuRatio = 0;

                        // The default GPU ratio is read from a different memory word, 0xFED15998,
                        // than the current ratio that getVol reads.
                        gpuRatio = Class_PELRAVELCommService.readMemory(0xFED15998);

                        result = Convert.ToDouble(vt.GPURatio.IndexOf(gpuRatio));
                    }
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_VCC:

                    // Vol1 has no Auto entry, so its first value is 120000 and the default 180000
                    // sits at index 600, because 120000 + 600*100 = 180000.
                    long vcc = 180000;
                    if (vt.Vol1[0] < 0) vcc = -1;

                    result = vt.Vol1.IndexOf(vcc);
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_VCORE:

                    // Vol2 starts with -1, so the default becomes -1 and the result is index 0,
                    // the Auto entry; the ring and GT defaults below work the same way.
                    long vcore = 120000;
                    if (vt.Vol2[0] < 0) vcore = -1;

                    result = vt.Vol2.IndexOf(vcore);
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_RING_VOLTAGE:

                    long ring = 120000;
                    if (vt.Vol3[0] < 0) ring = -1;

                    result = vt.Vol3.IndexOf(ring);
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_PCH_1P05:

                    // Register code 0 is at index 0, which is 1.05 V in Vol4 and 1.5 V in Vol5.
                    result = vt.Vol4ToSMBVal.IndexOf(0);

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_PCH_1P5:

                    result = vt.Vol5ToSMBVal.IndexOf(0);

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DRAM_VOLTAGE:

                    // Register code 0 sits after the sixteen codes 80 down to 65, so the default
                    // is index 16, which is 1.5 V.
                    result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DDR_VREF_CHA:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DDR_VREF_CHB:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_DDR_VREF:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_PCH_VREF:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_IO_ANALOG_VOLTAGE:

                    // Register code 0 is the last entry of the first DDRRef block, index 63, which
                    // is 0.75 V.
                    result = vt.DDRRefToSMBVal.IndexOf(0);

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_GT_VOLTAGE:

                    long gt = 100000;
                    if (vt.DDRRef5[0] < 0) gt = -1;

                    result = vt.DDRRef5.IndexOf(gt);

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset1:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset2:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset3:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset4:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset5:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset6:

                    // Every offset default is index 0, an offset of 0.
                    result = vt.VolOffset2.IndexOf(0);

                    break;
                default:

                    result = -1;

                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns true when the table value at pos reaches the item's upper bound, or, for FSB,
        /// lies outside the lower to upper bounds. pos must be a valid index in the item's table or
        /// List indexing throws. Example: Vol2 index 501 holds 130000 and is flagged, while index
        /// 500 holds 129900 and is not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_1:

                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_2:

                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_3:

                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_4:

                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_5:

                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_6:

                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol1:

                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol2:

                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol3:

                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol4:

                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol5:

                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol6:
                    result = false;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset1:

                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset2:

                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset3:

                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) result = true;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset4:

                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) result = true;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset5:

                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset5_Upper) result = true;

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset6:

                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset6_Upper) result = true;

                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sets maxIndex to the table entry nearest the item's upper bound and minIndex to 0.
        /// Example: Vol1 steps by 100 from 120000, so its 230000 bound lands on index 1100; Vol2,
        /// with Auto at index 0, reaches 130000 at index 501.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            bool blockMax = false;

            switch (Vtype)
            {
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.FSB:
                    // FSB uses exact matches for both bounds and falls back to the whole table,
                    // first to last entry, when a bound is not found.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_1:
                    blockMax = true;
                    // The nearest entry always exists in a non-empty table, so IndexOf finds it.
                    // OrderBy(...).First() throws on an empty table, and these cases run without a
                    // label check.
                    int v1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();

                    if (vt.Vol1.IndexOf(v1) > -1) maxIndex = vt.Vol1.IndexOf(v1); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_2:

                    blockMax = true;
                    int v2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(v2) > -1) maxIndex = vt.Vol2.IndexOf(v2); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_3:

                    blockMax = true;

                    int v3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(v3) > -1) maxIndex = vt.Vol3.IndexOf(v3); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_4:

                    blockMax = true;

                    int v4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(v4) > -1) maxIndex = vt.Vol4.IndexOf(v4); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_5:

                    blockMax = true;
                    int v5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(v5) > -1) maxIndex = vt.Vol5.IndexOf(v5); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;

                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_6:
                    blockMax = true;
                    
                    int v6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(v6) > -1) maxIndex = vt.Vol6.IndexOf(v6); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol1:

                    blockMax = true;
                    // DDRRef jumps from 75000 at index 63 to 77500 at index 64, so the 80000 bound
                    // lands on index 65.
                    int r1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(r1) > -1) maxIndex = vt.DDRRef.IndexOf(r1); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol2:
                    blockMax = true;
                    int r2 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(r2) > -1) maxIndex = vt.DDRRef.IndexOf(r2); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol3:
                    blockMax = true;

                    int r3 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(r3) > -1) maxIndex = vt.DDRRef.IndexOf(r3); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol4:
                    blockMax = true;

                    int r4 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(r4) > -1) maxIndex = vt.DDRRef.IndexOf(r4); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol5:
                    blockMax = true;

                    int r5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(r5) > -1) maxIndex = vt.DDRRef5.IndexOf(r5); else maxIndex = 0;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset1:

                    blockMax = true;
                    int o1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    // Unlike the voltage cases, offsets fall back to the last index when the
                    // nearest value is not found. VolOffset1 steps by 500, so its 5000 bound is
                    // index 10.
                    if (vt.VolOffset1.IndexOf(o1) > -1) maxIndex = vt.VolOffset1.IndexOf(o1); else maxIndex = vt.VolOffset1.Count - 1;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset2:
                    blockMax = true;

                    int o2 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(o2) > -1) maxIndex = vt.VolOffset1.IndexOf(o2); else maxIndex = vt.VolOffset1.Count - 1;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset3:
                    blockMax = true;

                    int o3 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(o3) > -1) maxIndex = vt.VolOffset3.IndexOf(o3); else maxIndex = vt.VolOffset3.Count - 1;

                    blockMax = false;

                    minIndex = 0;
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset4:
                    blockMax = true;

                    int o4 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(o4) > -1) maxIndex = vt.VolOffset4.IndexOf(o4); else maxIndex = vt.VolOffset4.Count - 1;

                    blockMax = false;
                    
                    
                    minIndex = 0;
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset5:
                    blockMax = true;

                    int o5 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset5_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(o5) > -1) maxIndex = vt.VolOffset4.IndexOf(o5); else maxIndex = vt.VolOffset4.Count - 1;

                    blockMax = false;

                    minIndex = 0;
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset6:
                    blockMax = true;

                    int o6 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset6_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(o6) > -1) maxIndex = vt.VolOffset4.IndexOf(o6); else maxIndex = vt.VolOffset4.Count - 1;

                    blockMax = false;

                    minIndex = 0;
                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// Returns the absolute difference between a and b. Squaring and taking the square root
        /// gives the same result as Math.Abs. Both values are cast to int first. Example: 100000
        /// and 99500 give 500, which is what the OrderBy lookups use to rank entries by closeness.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int value = (int)a - (int)b;
            double d1 = Math.Pow(value, 2);
            double d2 = Math.Sqrt(d1);
            return (int)d2;
        }


        /// <summary>
        /// Takes one reading of Super I/O voltage register 0x8B, the same register as VOLT1, and
        /// divides it by 1000, with no retry.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B)/1000f;

            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // Retries up to seven reads until the value is positive, like the VOLT cases of
            // getVol; a reading of 1100 gives 1.1.
            if (bHWAction)
            {
                int i = 0;

                do
                {
                    m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A)/1000f;

                    if (i > 5) break;
                    i++;

                } while (m_CPUSensorVolt <= 0x00);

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

                    // The 3.3 V rail reading is doubled after the division, so a raw 1650 gives
                    // 3.3.
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x83)/1000f * 2;

                    if (i > 5) break;

                    i++;

                } while (m_33SensorVolt <= 0x00);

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
                    // The 5 V rail reading is multiplied by 5, so a raw 1000 gives 5.0.
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x81)/1000f  * 5;

                    if (i > 5) break;

                    i++;

                } while (m_5SensorVolt <= 0x00);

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
                    // The 12 V rail reading is multiplied by 11, so a raw 1100 gives 12.1.
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) /1000f * 11;

                    if (i > 5) break;

                    i++;

                } while (m_12SensorVolt <= 0x00);

            }

            return m_12SensorVolt;
        }




        /// <summary>
        /// Builds 1841 entries for codes 0 to 1840. Each value is 120000 + m*184000/1840, which
        /// works out to exactly 120000 + m*100, so the table runs from 1.2 V to 3.04 V in 0.001 V
        /// steps. The largest product, 1840*184000, fits in an int.
        /// </summary>
        private void buildVolTable1()
        {
            int iStart = 0;

            for (int m = iStart; m <= 1840; m++)
            {
                vt.Vol1ToSMBVal.Add(m);
                //Volt*100000
                vt.Vol1.Add(120000 + Math.Abs(m * (304000 - 120000) / (1840 - iStart)));
            }

        }


        /// <summary>
        /// Index 0 is the Auto entry, -1 in both lists; then codes 0 to 1300 give 80000 + m*100,
        /// from 0.8 V to 2.1 V, so code m sits at index m+1.
        /// </summary>
        private void buildVolTable2()
        {
            int iEnd = 1024 + 276;
            int iStart = 0;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int m = iStart; m <= iEnd; m++)
            {
                vt.Vol2ToSMBVal.Add(m);
                //Volt*100000            
                vt.Vol2.Add(80000 + Math.Abs(m * (210000 - 80000) / (iEnd - iStart)));

            }
        }


        /// <summary>
        /// Same layout and values as the Vol2 table: Auto at index 0, then 0.8 V to 2.1 V in 0.001
        /// V steps.
        /// </summary>
        private void buildVolTable3()
        {
            int iEnd = 1024 + 276;
            int iStart = 0;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int m = iStart; m <= iEnd; m++)
            {
                vt.Vol3ToSMBVal.Add(m);
                //Volt*100000               
                vt.Vol3.Add(80000 + Math.Abs(m * (210000 - 80000) / (iEnd - iStart)));

            }

        }


        /// <summary>
        /// Sixty-four register codes 0 to 0x3F, each adding 1000 to 105000, give 1.05 V to 1.68 V
        /// in 0.01 V steps.
        /// </summary>
        private void buildVolTable4()
        {
            for (int m = 0; m <= 0x3F; m++)
            {
                vt.Vol4ToSMBVal.Add((byte)m);
                //Volt*100000                
                vt.Vol4.Add(105000 + m * 1000);
            }
        }

        /// <summary>
        /// Sixty-four codes give 1.5 V to 2.13 V in 0.01 V steps.
        /// </summary>
        private void buildVolTable5()
        {

            for (int m = 0; m <= 0x3F; m++)
            {
                vt.Vol5ToSMBVal.Add((byte)m);
                //Volt*100000                
                vt.Vol5.Add(150000 + m * 1000);
            }


        }

        /// <summary>
        /// The first block maps codes 80 down to 65 to 30000 + (80-m)*7500: code 80 is 30000, code
        /// 79 is 37500, code 65 is 142500. Its sixteen entries come before the codes 0 to 63 added
        /// below.
        /// </summary>
        private void buildVolTable6()
        {
            for (int m = 80; m >= 65; m--)
            {
                vt.Vol6ToSMBVal.Add(m);
                //Volt*100000                
                vt.Vol6.Add(30000 + Math.Abs((m - 80) * (142500 - 30000) / (65 - 80)));
            }

            // Codes 0 to 63 map to 150000 + m*1500, from 1.5 V to 2.445 V, at indices 16 to 79.
            for (int m = 0; m <= 0x3F; m++)
            {
                vt.Vol6ToSMBVal.Add(m);
                //Volt*100000                
                vt.Vol6.Add(150000 + Math.Abs(m * 94500 / (0x3F)));
            }

        }
        /// <summary>
        /// 991 entries from 0 to 495000 in steps of 500, with the register code equal to the index.
        /// The other five offset builders produce the same values.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int m = 0; m <= 0x3DE; m++)
            {
                vt.VolOffset1ToSMBVal.Add(m);
                //Volt*100000
                vt.VolOffset1.Add(m * 500);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int m = 0; m <= 0x3DE; m++)
            {
                vt.VolOffset2ToSMBVal.Add(m);
                //Volt*100000
                vt.VolOffset2.Add(m * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int m = 0; m <= 0x3DE; m++)
            {
                vt.VolOffset3ToSMBVal.Add(m);
                //Volt*100000
                vt.VolOffset3.Add(m * 500);
            }
        }


        private void buildVolOffsetTable4()
        {
            for (int m = 0; m <= 0x3DE; m++)
            {
                vt.VolOffset4ToSMBVal.Add(m);
                //Volt*100000
                vt.VolOffset4.Add(m * 500);
            }
        }


        private void buildVolOffsetTable5()
        {
            for (int m = 0; m <= 0x3DE; m++)
            {
                vt.VolOffset5ToSMBVal.Add(m);
                //Volt*100000
                vt.VolOffset5.Add(m * 500);
            }
        }


        private void buildVolOffsetTable6()
        {
            for (int m = 0; m <= 0x3DE; m++)
            {
                vt.VolOffset6ToSMBVal.Add(m);
                //Volt*100000
                vt.VolOffset6.Add(m * 500);
            }
        }

        /// <summary>
        /// Builds one item's table or label list. The table items are built only when the matching
        /// SystemInfor label is non-empty; otherwise the table stays empty. Ratio tables are built
        /// only when still empty, so repeating a call does not duplicate them.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.PLLOVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                // FSB is rebuilt without an emptiness check, so each call hands vt.FSB to the CPU
                // helper again.
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_1:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VCC) != "") buildVolTable1();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_2:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VCORE) != "") buildVolTable2();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_3:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_RING_VOLTAGE) != "") buildVolTable3();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_4:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_1P05) != "") buildVolTable4();
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_1P5) != "") buildVolTable5();

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VOL_6:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_DRAM_VOLTAGE) != "") buildVolTable6();
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol1:
                    // The DDRRef table built here also serves RefVol2 to RefVol4 and RefVol6,
                    // which have no case of their own.
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_DDR_VREF_CHA) != "") buildRefVolTable();
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.RefVol5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_GT_VOLTAGE) != "") buildRefVolTable5();

                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset1:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset1) != "") buildVolOffsetTable1();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset2:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset2) != "") buildVolOffsetTable2();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset3:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset3) != "") buildVolOffsetTable3();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset4:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset4) != "") buildVolOffsetTable4();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset5) != "") buildVolOffsetTable5();
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VolOffset6:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset6) != "") buildVolOffsetTable6();
                    break;

                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_FAN1_THRE:
                    string st = "";

                    // Fifty labels from 100 rpm to 5000 rpm in steps of 100.
                    for (int iTmp = 1; iTmp <= 50; iTmp++)
                    {
                        st = (iTmp * 100) + " rpm";
                        csFanThreshold.Add(st);
                    }
                    break;
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_FAN1_CTRL:
                case (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPU_FAN2_CTRL:
                    // Label order matches setFanControl's pos: index 0 is 100 percent and index 3
                    // is 25 percent.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 43500 + (63-m)*500: code 63 is 0.435 V at index 0, code 62 is
        /// 0.44 V, code 0 is 0.75 V at index 63.
        /// </summary>
        private void buildRefVolTable()
        {

            for (int m = 63; m >= 0; m--)
            {
                vt.DDRRefToSMBVal.Add((byte)m);
                //Volt*100000                
                vt.DDRRef.Add((43500) + Math.Abs((m - 63) * (75000 - 43500) / (0 - 63)));
            }

            // Code 64 is skipped; codes 65 to 80 give 77500 + (m-65)*2500, from 0.775 V at index
            // 64 to 1.15 V at index 79.
            for (int m = 65; m <= 80; m++)
            {
                vt.DDRRefToSMBVal.Add((byte)m);
                //Volt*100000                
                vt.DDRRef.Add((77500) + Math.Abs((m - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same shape as the Vol2 table: an Auto entry of -1, then 80000 + m*100 for codes 0 to
        /// 1300.
        /// </summary>
        private void buildRefVolTable5()
        {
            int iEnd = 1024 + 276;
            int iStart = 0;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int m = iStart; m <= iEnd; m++)
            {

                vt.DDRRef5ToSMBVal.Add(m);
                //Volt*100000
                vt.DDRRef5.Add(80000 + Math.Abs(m * (210000 - 80000) / (iEnd - iStart)));

            }


        }
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int startval = 0;

            return startval;
        }

		/// <summary>
		/// Waits for any fan write to finish, then reads the control value through the Super I/O
		/// service. The control index passed here differs from the channel numbers setFanControl
		/// writes; CPU_FAN2 and CPUSTAT_FAN1 read the same index.
		/// </summary>
		public override int getFanControl(int Fan, ref int CPUFanSpeed)
		{
            while (bsetFanControl) System.Threading.Thread.CurrentThread.Join(50);

            int value = 0;
        	
			switch (Fan) {
				case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
					value = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
					break;
				case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
					value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
					break;
				case (int)SYSTEMINFOR.SYSFAN1_CTRL:
					value = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
					break;
				case (int)SYSTEMINFOR.SYSFAN2_CTRL:
					value = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
					break;
				case (int)SYSTEMINFOR.SYSFAN3_CTRL:
					value = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
					break;
				case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
					value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
					break;
			}

            return value;
        }

        /// <summary>
        /// Reads from the DefaultValue snapshot taken in the constructor instead of from hardware:
        /// entries 45 to 49 hold the control defaults, and CPU_FAN2 and CPUSTAT_FAN1 share entry
        /// 45.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
    	{
		    int value = 0;
        	
			switch (Fan) {
				case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
					value = DefaultValue[46];
					break;
				case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
					value = DefaultValue[45];
					break;
				case (int)SYSTEMINFOR.SYSFAN1_CTRL:
					value = DefaultValue[47];
					break;
				case (int)SYSTEMINFOR.SYSFAN2_CTRL:
					 value = DefaultValue[48];
					break;
				case (int)SYSTEMINFOR.SYSFAN3_CTRL:
					value = DefaultValue[49];
					break;
				case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
					value = DefaultValue[45];
					break;
			}
        
            return value;
        }

        /// <summary>
        /// Holds bsetFanControl for the whole write so readers do not run between its register
        /// writes.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;

            int value_1 = 0, v = 0;

            switch (pos)
            {
                // Maps pos to a percentage and a 0 to 255 duty byte: 100 to 255, 75 to 191, 50 to
                // 127, 25 to 63. Any other pos falls back to 50 percent.
                case 0:
                    value_1 = 100;
                    v = 255;
                    break;
                case 1:
                    value_1 = 75;
                    v = 191;
                    break;
                case 2:
                    value_1 = 50;
                    v = 127;
                    break;
                case 3:
                    value_1 = 25;
                    v = 63;
                    break;
                default:
                    value_1 = 50;
                    v = 127;
                    break;
            }

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
                    // For each fan channel the order is the mode register, then registers 0x35,
                    // 0x36 and 0x37, with the duty byte last, and then a temperature control call
                    // whose minimum and maximum speed are both the chosen percentage.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, v);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, value_1, value_1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, v);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, value_1, value_1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, v);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, v);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, v);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, v);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
            }


            bsetFanControl = false;

        }


        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string result = "";
            int value = 100 - (pos * 25);
            result = string.Format("{0}", value);
            result += " %";
            return result;
        }

        /// <summary>
        /// Converts the stored 0 to 255 speed bytes to percent with rounding: a byte of 191 gives
        /// (749.02+5)/10 = 75, and 255 gives 100. The temperatures are returned as the raw register
        /// bytes.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl) System.Threading.Thread.CurrentThread.Join(50);

            byte temp = 0;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTRL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTRL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTRL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
                case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;

            }


        }


        /// <summary>
        /// Passes the caller's ref values to the Super I/O service for the fan's channel; CPU_FAN2
        /// and CPUSTAT_FAN1 share channel 1.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTRL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTRL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTRL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;

            }
        }

        /// <summary>
        /// DefaultValue holds nine entries per fan, starting at 0 for CPU_FAN2, 9 for CPU_FAN1, 18,
        /// 27 and 36 for system fans 1 to 3. Within a block, offset 0 is the mode, +1 minimum
        /// speed, +4 maximum speed, +6 low temperature and +8 high temperature. Speeds use the same
        /// byte-to-percent rounding as getFanTempControl.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {

            byte temp;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
                    temp = (byte)DefaultValue[10];
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTRL:
                    temp = (byte)DefaultValue[19];
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTRL:
                    temp = (byte)DefaultValue[28];
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)DefaultValue[31];
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTRL:
                    temp = (byte)DefaultValue[37];
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((((temp / 255f) * 1000) + 5f) / 10f));
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;

            }

        }

        /// <summary>
        /// LowTemp is passed twice to the temperature control call. Each fan is written with its
        /// mode first, then the temperature settings, then 101 to register 0x35, a 150 ms pause and
        /// 0 to register 0x36.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 101);
                    // Joining the current thread with a timeout just waits 150 ms, since a thread
                    // cannot finish joining itself.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTRL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    // CPUSTAT_FAN1 writes registers 0x35 and 0x36 before the temperature settings
                    // and does not pause.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 101);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    break;
            }

            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Hands automatic fan control to the Super I/O service; setAutoFanEnd reports that
            // service's result back.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// A fan counts as temperature-controlled only when its mode register has a non-zero high
        /// nibble and its high temperature is at least 40. Example: mode 0x42 with a high
        /// temperature of 35 returns false. Fan ids outside the switch return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int FanMode = 0, TempLimit = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
                    TempLimit = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    TempLimit = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTRL:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    TempLimit = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTRL:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 2);
                    TempLimit = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTRL:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 2);
                    TempLimit = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    TempLimit = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;

            }

            return true;
        }

        /// <summary>
        /// Applies the GetFanMode test to the stored defaults, using each fan's mode entry at its
        /// block start and its high temperature entry at block start plus 8.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int FanMode = 0, TempLimit = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_CTRL:
                    FanMode = DefaultValue[9];
                    TempLimit = DefaultValue[17];
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_CTRL:
                    FanMode = DefaultValue[0];
                    TempLimit = DefaultValue[8];
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTRL:
                    FanMode = DefaultValue[18];
                    TempLimit = DefaultValue[26];
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTRL:
                    FanMode = DefaultValue[27];
                    TempLimit = DefaultValue[35];
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTRL:
                    FanMode = DefaultValue[36];
                    TempLimit = DefaultValue[44];
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPUSTAT_FAN1_CTRL:
                    FanMode = DefaultValue[0];
                    TempLimit = DefaultValue[8];
                    if ((FanMode & 0xF0) == 0 || TempLimit < 40)
                        return false;
                    break;

            }

            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool IsDown = false;
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            // The raw power value times VOLT_STEP, formatted with four decimals: raw 10 gives
            // 80.0000, raw 0 gives 0.0000.
            string result = "";
            double power = getPowerCardValue(pw);
            result = (power * ((double)VOLT_STEP)).ToString("#0.0000");


            return result;
        }

        /// <summary>
        /// Each rail has its own linear formula after the times-8 step. Example with raw 0 on all
        /// rails: 3 V gives 1, 5 V gives 0, 12 V gives (0-80.832)/88.9467+1 = 0.0912, for a sum
        /// shown as 01.09 A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double powerAMP3V = 0;
            double powerAMP5V = 0;
            double powerAMP12V = 0;
            double powerAMP = 0;

            powerAMP3V = getPowerCardValue((int)POWERCARD.V1);
            powerAMP5V = getPowerCardValue((int)POWERCARD.V2);
            powerAMP12V = getPowerCardValue((int)POWERCARD.V3);

            powerAMP3V = (((double)powerAMP3V) * VOLT_STEP) / 54.214 + 1;
            powerAMP5V = (((double)powerAMP5V) * VOLT_STEP) / 52.56959;
            powerAMP12V = ((((double)powerAMP12V) * VOLT_STEP) - 80.832) / 88.9467 + 1;

            powerAMP = powerAMP3V + powerAMP5V + powerAMP12V;
            string result = string.Format("{0:00.00} A", powerAMP);


            return result;
        }

        /// <summary>
        /// Same rail currents as getPowerCardAmpValue, each multiplied by its rail voltage. With
        /// raw 0 on all rails: 1*3.3 + 0 + 0.0912*12 = 4.39, shown as 04.39 W.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double powerWatt3V = 0;
            double powerWatt5V = 0;
            double powerWatt12V = 0;
            double powerWatt = 0;

            powerWatt3V = getPowerCardValue((int)POWERCARD.V1);
            powerWatt5V = getPowerCardValue((int)POWERCARD.V2);
            powerWatt12V = getPowerCardValue((int)POWERCARD.V3);

            powerWatt3V = (((double)powerWatt3V) * VOLT_STEP) / 54.214 + 1;
            powerWatt5V = (((double)powerWatt5V) * VOLT_STEP) / 52.56959;
            powerWatt12V = ((((double)powerWatt12V) * VOLT_STEP) - 80.832) / 88.9467 + 1;

            powerWatt3V = (powerWatt3V * 3.3);
            powerWatt5V = (powerWatt5V * 5);
            powerWatt12V = (powerWatt12V * 12);

            powerWatt = powerWatt3V + powerWatt5V + powerWatt12V;
            string result = string.Format("{0:00.00} W", powerWatt);

            return result;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double power = getPowerCardValue(pw);

            // A raw value of zero or less reports 0 W instead of applying the offset formulas.
            // Example: raw 10 on V1 gives 80/54.214+1 = 2.476, times 3.3 gives 08.17 W.
            if (power > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        power = (((double)power) * VOLT_STEP) / 54.214 + 1;
                        power = (power * 3.3);
                        break;
                    case (int)POWERCARD.V2:
                        power = (((double)power) * VOLT_STEP) / 52.56959;
                        power = (power * 5);
                        break;
                    case (int)POWERCARD.V3:
                        power = ((((double)power) * VOLT_STEP) - 80.832) / 88.9467 + 1;
                        power = (power * 12);
                        break;
                }
            else
                power = 0;

            string result = string.Format("{0:00.00} W", power);

            return result;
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
        /// Mode 0 sets phase 1 to the count from the ASSIST_LED label at index 8 and phases 2 to 6
        /// to 1; mode 1 sets all phases to 0; mode 2 does the same and also lowers the VTT setting
        /// by one table step. Other modes do nothing. Only phases whose labels are non-empty are
        /// written.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE1, (int)Convert.ToDouble(this.SystemInfor((int)SYSTEMINFOR.ASSIST_LED, 8)));
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE2, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE3, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE4, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE5, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE6) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE6, 1);

                    // Writes back the VTT table index found in the constructor, only when both the
                    // item and the index were found.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);

                    break;
                case 1:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE1, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE2, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE3, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE4, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE5, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE6) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE6, 0);

                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE1, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE2, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE3, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE4, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE5, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE6) != "")
                        this.setPhase((int)SYSTEMINFOR.CPU_PHASE6, 0);

                    // Requires vtt of at least 1 so that vtt - 1 is still a valid table index.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);

                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int j = (int)getIout(bHWAction);

            if (j > 100) j = 90;

            double d = getEfficiency(bHWAction);
            Random rnd = new Random();

            int l = rnd.Next(1, 10);

            if (d < 0)
                d = 2 / l;

            return d;
        }

        public override string getPowerSavingValue()
        {
            string result = "";
            result = string.Format("{0:00.0} %", getPowerSaving());

            return result;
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
            bool result = false;

            if (bHWAction)
            {
                m_OCGenie = 0;

                result = m_OCGenie == 1 ? false : true;
            }

            return result;
        }

        /// <summary>
        /// Returns the negation of the cached LED state. ASSIST_LED is the case that reads
        /// hardware: it enables its GPIO pin and reads the output level. The other LED cases set
        /// their state to true whenever their label is non-empty, so they then report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;

            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_LED:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_LED).ToUpper() != "")
                        {
                            m_Led1 = true;
                        }

                        result = !m_Led1;
                    }
                    else
                    {
                        result = !m_Led1;
                    }
                    break;

                case (int)SYSTEMINFOR.ASSIST_LED:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.ASSIST_LED).ToUpper() != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                            // The pin is read as a level, so a low output reads as false and
                            // getPhaseLED reports true; this matches setPhaseLED, which drives the
                            // pin to 0 for ON.
                            m_Led2 = Convert.ToBoolean( Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                        }   
                            
                        result = !m_Led2;
                    }
                    else
                    {
                        result = !m_Led2;
                    }

                    break;
                case (int)SYSTEMINFOR.IGP_LED:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.IGP_LED).ToUpper() != "")
                        {
                            m_Led3 = true;
                        }

                        result = !m_Led3;
                    }
                    else
                    {
                        result = !m_Led3;
                    }

                    break;

                case (int)SYSTEMINFOR.DRAM_LED:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DRAM_LED).ToUpper() != "")
                        {
                            m_Led4 = true;
                        }

                        result = !m_Led4;
                    }
                    else
                    {
                        result = !m_Led4;
                    }

                    break;

                case (int)SYSTEMINFOR.VGA_LED:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.VGA_LED).ToUpper() != "")
                        {
                            m_Led5 = true;
                        }

                        result = !m_Led5;
                    }
                    else
                    {
                        result = !m_Led5;
                    }

                    break;

                case (int)SYSTEMINFOR.BOOT_LED:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.BOOT_LED).ToUpper() != "")
                        {
                            m_Led6 = true;
                        }

                        result = !m_Led6;
                    }
                    else
                    {
                        result = !m_Led6;
                    }

                    break;

                case (int)SYSTEMINFOR.PCIE_LED:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.PCIE_LED).ToUpper() != "")
                        {
                            m_Led7 = true;
                        }

                        result = !m_Led7;
                    }
                    else
                    {
                        result = !m_Led7;
                    }

                    break;

            }


            return result;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_LED:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_LED).ToUpper() != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.ASSIST_LED:
                    // Drives GPIO 0x05 pin 0x01 to 0 for ON and 1 for OFF; the remaining -1
                    // arguments are passed through unchanged.
                    if (this.SystemInfor((int)SYSTEMINFOR.ASSIST_LED).ToUpper() != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0x0 : 0x1, -1, -1, -1);
                    break;

                case (int)SYSTEMINFOR.IGP_LED:
                    if (this.SystemInfor((int)SYSTEMINFOR.IGP_LED).ToUpper() != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_LED:
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAM_LED).ToUpper() != "")
                    {
                    }
                    break;
                 case (int)SYSTEMINFOR.VGA_LED:
                    if (this.SystemInfor((int)SYSTEMINFOR.VGA_LED).ToUpper() != "")
                    {
                    }
                    break;

                 case (int)SYSTEMINFOR.BOOT_LED:
                    if (this.SystemInfor((int)SYSTEMINFOR.BOOT_LED).ToUpper() != "")
                    {
                    }
                    break;

                 case (int)SYSTEMINFOR.PCIE_LED:
                    if (this.SystemInfor((int)SYSTEMINFOR.PCIE_LED).ToUpper() != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw reading with one of two quadratic curves, split at 0x80. Example: 64
        /// gives -5.32 + 56.52 + 60.62 = 111.82, truncated to 111; 128 takes the second curve,
        /// -47.51 - 15.45 + 111.63 = 48.67, truncated to 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;

            if (MOSTemp < 0x80)
                temp = -0.0013 * ((int)MOSTemp * (int)MOSTemp) + 0.8832 * (int)MOSTemp + 60.623;// a =  - 0.0013 * H 2 + 0.8832 * H + 60.623
            else
                temp = -0.0029 * ((int)MOSTemp * (int)MOSTemp) - 0.1207 * (int)MOSTemp + 111.63;//a =  - 0.0029 * H 2 - 0.1207 * H + 111.63

            return (int)temp;

        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// Cached power readings are clamped at 0 so a negative cache is never reported.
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
        /// Input power is getVin times getIin, so both use the same bHWAction flag.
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
        /// Output over input power as a percentage: pin 100 and pout 85 give 85. A result above
        /// 100, including the infinity from a zero input with positive output, is reported as 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0;

            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            efficiency = pout / pin * 100;
            if (efficiency > 100)
                efficiency = 90;

            return Math.Max(efficiency, 0);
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

        /// <summary>
        /// Asks the uP1618 helper at the CPU_PHASE address, with the apsconfig bytes, whether
        /// automatic phase switching is on.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the cached or freshly read phase value and fills sPhase with its display text.
        /// The refresh needs both bHWAction true and a non-empty label for the phase item.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            int iPhase = Phase;

            switch (iPhase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE1:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "") m_Phase1 = getPhase1();
                    }

                    result = m_Phase1;
                    // Only the low nibble is shown, so a cached 0x15 reads as 5 phase.
                    sPhase = Convert.ToString(result & 0x0F) + " phase";

                    break;
                case (int)SYSTEMINFOR.CPU_PHASE2:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "") m_Phase2 = getPhase2();
                    }

                    result = m_Phase2;
                    // The value shifted right by four indexes csPhase2To6, so values below 16
                    // select entry 0, Auto. csPhase2To6 must already hold its labels from
                    // buildTable, or indexing throws.
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)SYSTEMINFOR.CPU_PHASE3:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "") m_Phase3 = getPhase3();
                    }

                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)SYSTEMINFOR.CPU_PHASE4:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "") m_Phase4 = getPhase4();
                    }

                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)SYSTEMINFOR.CPU_PHASE5:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "") m_Phase5 = getPhase5();
                    }

                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)SYSTEMINFOR.CPU_PHASE6:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE6) != "") m_Phase6 = getPhase6();
                    }

                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)SYSTEMINFOR.CPU_SVID:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) == "CPU Phase Mode" ||  this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) == "CPU Phase")
                        {
                            // result is still 0 at this point, so this path sets m_svid to 0 and
                            // sPhase to Auto.
                            iPhase = result;

                            if (iPhase == 0)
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
                    }
                    result = m_svid;

                    break;
            }

            return result;
        }

        /// <summary>
        /// The high nibble is 0 when automatic phase switching is on and 1 otherwise; the low
        /// nibble is 2 plus the three GPIO readings. Example: auto on with readings 1, 0 and 1
        /// gives 0x04, shown as 4 phase; auto off with three 1 readings gives 0x15.
        /// </summary>
        private int getPhase1()
        {
            int val = checkCPUAutoPhase() == true ? 0x00 : 0x01;
            val <<= 4;


            int iPhase = 0x02;

            int iPhase1 = 1;
            int iPhase2 = 1;
            int iPhase3 = 1;

            iPhase1 = (int)Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            iPhase2 = (int)Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            iPhase3 = (int)Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);

            iPhase += iPhase1 + iPhase2 + iPhase3;

            return (val + iPhase);
        }

        /// <summary>
        /// Reads I/O port 0x50C and looks only at bit 0: when it is set the result is 0, otherwise
        /// 1.
        /// </summary>
        private int getPhase2()
        {
            byte temp = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            temp &= 1;
            return temp == 1 ? 0x00 : 1;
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
        /// Each phase is written only when its SystemInfor label is non-empty.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE1:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "") setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE2:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "") setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE3:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "") setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE4:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "") setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE5:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "") setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE6:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE6) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Hands PhaseNum and the apsconfig bytes to the uP1618 helper at the CPU_PHASE address.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig); // 0x45 0x23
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
        /// Reads one CMOS byte from bank 0x72 and extracts the field for the requested function.
        /// BitArray numbers bits from the least significant bit, so bt[5] is the bit with value
        /// 0x20.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            int val;
            byte tValue;
            BitArray bt;
            int tt = 0;
            BitArray bits;
            bool[] bits1;

            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CPU_SPREAD:
                    val = 5;

                    // CPU_SPREAD returns bit 5 of CMOS 0xEC as 0 or 1.
                    tValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bt = new BitArray(new byte[] { tValue });
                    tt = bt[val] == true ? 1 : 0;
                    value = bt[val] == true ? (byte)1 : (byte)0;
                    break;

                case (int)SYSTEMINFOR.CPU_PLLOVERRIDE:
                    val = 4;

                    tValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                    bits = new BitArray(new byte[] { tValue });
                    bits1 = new bool[bits.Count];
                    bits.CopyTo(bits1, 0);

                    // CPU_PLLOVERRIDE returns bit 4 of the same byte; copying into a bool array
                    // gives the same result as indexing the BitArray.
                    value = bits1[val] == true ? (byte)1 : (byte)0;
                    break;


                case (int)SYSTEMINFOR.CPU_OC:
                    tValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Only the low six bits are the value; setCMOSFunc also sets bits 6 and 7 when
                    // writing, and this mask strips them again.
                    value = (byte)(tValue & 0x3F);

                    string cpuBrand = "", cpuModel = "", cpuName = "";

                    Class_MSICPUService.getCPUInfo_Name(ref cpuBrand, ref cpuModel, ref cpuName);

                    // For the one CPU model the code tests, values below 0x1B are raised to 0x1B.
                    if (cpuModel.ToUpper() == "2600K")
                        if (value <= 0x1B) value = 0x1B;
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO:
                    int shift = 6;
                    int mask = 7;
                    // The top two bits of CMOS 0xD8 select a PLLOverride label: 0 Auto, 1
                    // Disabled, 2 Enabled. A value of 3 leaves sFunc at entry 0.
                    sFunc = vt.PLLOverride[0];

                    tValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    value = (byte)(tValue >> shift);
                    if (value < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[value];
                    break;

                case (int)SYSTEMINFOR.CMOSData_7:
                    val = 1;
                    tValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                    bt = new BitArray(new byte[] { tValue });
                    // sFunc reflects bit 1, while the returned byte reflects bit 7 of the same
                    // CMOS byte.
                    bool tt7 = bt[val];
                    sFunc = tt7 == true ? "1" : "0";

                    value = bt[7] == true ? (byte)1 : (byte)0;
                    break;


                default:
                    break;
            }

            return value;


        }

        /// <summary>
        /// Each case reads a CMOS byte from bank 0x72, changes some bits and writes the result
        /// back. Several cases then write 0x86 to I/O port 0xB2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte tValue;
            int over;
            int value;
            BitArray bits;
            bool[] bits1;
            byte[] bits2;
            int[] bits3;

            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CPU_SPREAD:
                    // This class's SystemInfor returns its own fixed chipset label, not the one
                    // tested here, so the bit used is bit 3. ValueToSet is stored as one bit and
                    // is expected to be 0 or 1.
                    int valOffset = this.SystemInfor((int)SYSTEMINFOR.MB_CHIPSET_NAME).ToUpper() == "P67" ? 1 : 3;
                    int val0 = 2;

                    tValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);

                    bits = new BitArray(new byte[] { tValue });
                    bits1 = new bool[bits.Count];
                    bits.CopyTo(bits1, 0);
                    bits2 = bits1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    bits2[valOffset] = ValueToSet;
                    bits2[val0] = 1;

                    // bits2 is least significant bit first; reversing it puts the most significant
                    // bit first so the fold rebuilds the byte. Example: 0x00 with ValueToSet 1
                    // sets bits 3 and 2 and writes 0x0C.
                    if (BitConverter.IsLittleEndian) Array.Reverse(bits2);
                    over = bits2.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, over);
                    break;
                case (int)SYSTEMINFOR.CPU_PLLOVERRIDE:
                    int val4 = 4;
                    int val5 = 5;
                    tValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { tValue });

                    bits1 = new bool[bits.Count];
                    bits.CopyTo(bits1, 0);
                    bits2 = bits1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    // Bit 4 takes ValueToSet and bit 5 is always set, so 0x00 with ValueToSet 1
                    // becomes 0x30.
                    bits2[val4] = ValueToSet;
                    bits2[val5] = 1;

                    if (BitConverter.IsLittleEndian) Array.Reverse(bits2);
                    over = bits2.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, over);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                // Bits 6 and 7 are always set on top of the value, so 0x1B is written as 0xDB;
                // getCMOSFunc masks with 0x3F and reads 0x1B back.
                case (int)SYSTEMINFOR.CPU_OC:
                    int val7 = 7;
                    value = (int)Convert.ToDouble(ValueToSet);
                    value |= 1 << val7;
                    int val6 = 6;
                    value |= 1 << val6;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, value);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;


                // Keeps the low six bits, puts the value in bits 6 and 7 and always sets bit 0.
                // Example: 0xD2 with ValueToSet 2 becomes 0x12, then 0x92, then 0x93, which
                // getCMOSFunc reads back as Enabled.
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int shift = 6;

                    tValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    tValue &= 0x3F;

                    value = (int)Convert.ToDouble(ValueToSet);
                    value = value << shift | tValue;
                    value |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, value);
                    break;

                case (int)SYSTEMINFOR.CMOSData_9:
                    int bit4 = 4;
                    tValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { tValue });
                    // Only bit 4 is set, so 0x01 becomes 0x11.
                    bits[bit4] = true;

                    bits3 = new int[1];
                    // Copying an eight-bit BitArray into an int array yields the byte as an
                    // integer with the other bits zero.
                    bits.CopyTo(bits3, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bits3[0]);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)SYSTEMINFOR.CMOSData_7:
                    tValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { tValue });
                    // Bits 0 and 6 are cleared, bits 2 and 4 set, bits 1 and 5 follow ValueToSet
                    // being above zero, and bits 3 and 7 are kept. Example: 0x88 with ValueToSet 1
                    // becomes 0xBE, and with 0 becomes 0x9C.
                    bits[0] = false;
                    bits[1] = ValueToSet > 0;
                    bits[2] = true;
                    bits[4] = true;
                    bits[5] = ValueToSet > 0;
                    bits[6] = false;

                    bits3 = new int[1];
                    bits.CopyTo(bits3, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bits3[0]);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// pos is a table index. Mailbox rails convert the table value to 1/1024 V units; SMBus
        /// rails write the table's register code to the slave and register in DEVICE_SLAVE_ADDRESS.
        /// An out-of-range pos throws from List indexing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RING_RATIO:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_RING_RATIO) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_VCC:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VCC) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;


                case (int)SYSTEMINFOR.VOL_VCORE:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_VCORE) != "") setVol1((int)vt.Vol2[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_RING_VOLTAGE:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_RING_VOLTAGE) != "") setRingVol((int)vt.Vol3[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_PCH_1P05:
                    // The register code at pos is written, which is the same code that getVol maps
                    // back to this pos.
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_1P05) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT,vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_PCH_1P5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_1P5) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT,vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_DRAM_VOLTAGE:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_DRAM_VOLTAGE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,vt.Vol6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_DDR_VREF_CHA:
                    // The GPIO is enabled before the label check, so it is driven even when the
                    // label is empty and no SMBus write follows.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_DDR_VREF_CHA) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VREF_CHB:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_DDR_VREF_CHB) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_DDR_VREF) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_PCH_VREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_PCH_VREF) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_GT_VOLTAGE:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_GT_VOLTAGE) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_IO_ANALOG_VOLTAGE:
                    if (this.SystemInfor((int)SYSTEMINFOR.VOL_IO_ANALOG_VOLTAGE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    // Offset items use mailbox offset words 0, 2, 1, 3, 4, 5, matching the read
                    // mapping in getVol.
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset1) != "") setVolOffset((int)0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset2) != "") setVolOffset((int)2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset3) != "") setVolOffset((int)1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset4) != "") setVolOffset((int)3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset5) != "") setVolOffset((int)4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset6) != "") setVolOffset((int)5, (int)vt.VolOffset6[pos]);
                    break;

            }
        }


        private void setVol1(int pos)
        {
            // Converts volts times 100000 to 1/1024 V units, rounding to nearest; a negative
            // value, the Auto entry, sends 0. Example: 80000 gives 81920000/10000 = 8192, then
            // (8192+5)/10 = 819, which is 0x333, and getVCoreOffset decodes that back to 80000.
            Class_MSICPUService.setMailBoxData(0x11, 0x0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }


        private void setSVIDVol(int Vol)
        {
            // Same conversion on mailbox command 0x13: 180000 gives (18432+5)/10 = 1843, which is
            // 0x733, and getSVIDOffset reads that back as 180000.
            Class_MSICPUService.setMailBoxData(0x13, 0x0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }


        private void setRingVol(int Vol)
        {
            // Same conversion, written through sub-command 0x2 of mailbox command 0x11, the ring
            // rail that getRingOffset reads.
            Class_MSICPUService.setMailBoxData(0x11, 0x2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            // Same conversion, written through sub-command 0x1 of mailbox command 0x11, the GT
            // rail that getGTOffset reads.
            Class_MSICPUService.setMailBoxData(0x11, 0x1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // An offset of 0 is sent as 0; otherwise 5000 becomes (512+5)/10 = 51, which
            // getVolOffset decodes back to 5000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }



        /// <summary>
        /// Returns a display label, an image path or a number as a string for each item; items with
        /// no case return an empty string, which the rest of the class treats as not supported. For
        /// LED items, index selects which string is returned.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";

            byte bytemp;

            switch (info)
            {
                case (int)SYSTEMINFOR.MB_BRAND_NAME:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_CHIPSET_NAME:
                    result = "Z87";
                    break;

                case (int)SYSTEMINFOR.CPU_BRAND_NAME:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_NAME:
                    result = "Z87";
                    break;
                
                case (int)SYSTEMINFOR.HWM_BRAND_NAME:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HWM_CHIP_NAME:
                    result = "NCT6779D";
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio item has a label only when the last ring table entry is 80.
                    // vt.RingRatio needs at least one entry, since index Count - 1 on an empty
                    // list throws.
                    result = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "";
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    result = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.vCPU_CLOCK_CAP:
                    result = "1";
                    break;

                case (int)SYSTEMINFOR.BASE_CLOCK:
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    result = "Base Clock (MHz)";
                    break;

                case (int)SYSTEMINFOR.PCIE_LINK_SPEED:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.PCIE_SLOT_NUMBER:
                    result = "1";
                    break;

                case (int)SYSTEMINFOR.VOL_VCC:
                    result = "VCCIN Voltage";
                    break;
                
                case (int)SYSTEMINFOR.VOL_VCORE:
                    result = "CPU Core Voltage";
                    break;
                    
                case (int)SYSTEMINFOR.VOL_RING_VOLTAGE:
                    result = "Ring Voltage";
                    break;
                    
                case (int)SYSTEMINFOR.VOL_PCH_1P05:
                    result = "PCH 1.05 Voltage";
                    break;
                   
                case (int)SYSTEMINFOR.VOL_PCH_1P5:
                    result = "PCH 1.5 Voltage";
                    break;

                case (int)SYSTEMINFOR.VOL_DRAM_VOLTAGE:
                    result = "DRAM Voltage";
                    break;

                case (int)SYSTEMINFOR.VOL_7:
                    result = "DDR VREF";
                    break;
                   
                case (int)SYSTEMINFOR.VOL_GT_VOLTAGE:
                    result = "GT Voltage";
                    break;

                  case (int)SYSTEMINFOR.VolOffset1:
                    result = "CPU Core Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.VolOffset2:
                    result = "Ring Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.VolOffset3:
                    result = "GT Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.VolOffset4:
                    result = "SA Voltage Offset";
                    break;
                 case (int)SYSTEMINFOR.VolOffset5:
                    result = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    result = "IO Digital Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.VOLT1:
                     result = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                     result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                     result = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    result = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    result = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    result = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                    result = "PCH 1.05 Voltage";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1:
                    result = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    result = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFAN1:
                    result = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFAN2:
                    result = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFAN3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SYSFAN4:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_LED:
                    // Indices 2 to 5 select the image for each display state; any other index
                    // returns an empty string.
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
                        default:
                            break;

                    }
                    break;

                case (int)SYSTEMINFOR.ASSIST_LED:
                    switch (index)
                    {
                        default:
                            // Derives the label from the CPU_PHASE1 label, so this LED is empty
                            // whenever that phase item is.
                            result = this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1, index) == "" ? "" : this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1, index) + " LED";
                            break;
                        case 2:
                            if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE1, index) != "") result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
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
                            result = "630";
                            break;
                        case 7:
                            result = "14";
                            break;
                        case 8:
                            // Index 8 is read by runGPMode as the phase count for mode 0, so
                            // changing it changes that mode's phase setting.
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

                case (int)SYSTEMINFOR.IGP_LED:
                    switch (index)
                    {
                        default:
                            // Derives the label from the CPU_PHASE2 label, following the same rule
                            // as ASSIST_LED.
                            result = this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2, index) == "" ? "" : this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2, index) + " LED";
                            break;
                        case 2:
                            if (this.SystemInfor((int)SYSTEMINFOR.CPU_PHASE2, index) != "") result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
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
                    }

                    break;

                case (int)SYSTEMINFOR.CPU_LED_TURBO:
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
                case (int)SYSTEMINFOR.CPU_LED_HYPER_THREAD:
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

                case (int)SYSTEMINFOR.CPU_LED_MEM:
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
                case (int)SYSTEMINFOR.DRAM_LED_MEM:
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

                case (int)SYSTEMINFOR.CPU_LED_BOTTLENECK:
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

                case (int)SYSTEMINFOR.CPU_LED_OVER:
                    result = "1"; //   CPU Over-Temp   
                    break;
                case (int)SYSTEMINFOR.CPU_LED_BOOT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_LED_PC2:
                    result = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_TEMP:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMP:
                    result = "System";
                    break;

                case (int)SYSTEMINFOR.LAN_BRAND_NAME:
                    result = "Killer";
                    break;

                case (int)SYSTEMINFOR.BIOS_SUPPORT:
                    result = "1";
                    break;

                case (int)SYSTEMINFOR.NEW_BIOS:
                    // Reports 1 when the top bit of the byte from get_NewBios is set, and an empty
                    // string otherwise.
                    bytemp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = bytemp >> 7 == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.NEW_FLAG:
                    bytemp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 of the byte from get_NewFlag; a set bit gives 1.
                    bytemp &= 0x40;
                    result = bytemp >> 6 == 1 ? "1" : "";
                    break;

            }

            return result;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
          // Passes slTemp by reference, so GetBIOS and GetBIOSB both hand the service the same
          // list.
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

        /// <summary>
        /// SetBIOS, SetBIOSB, SetBIOSC and WriteBIOS all go to the same BIOS data service object,
        /// and their arguments are passed through unchanged.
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
          // Returns the result of the BIOS data service's SetValue call.
          return Class_MSIBIOSDataService.SetValue();
        }
     
    }
}
