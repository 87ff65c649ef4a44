/*
 * Implements the board-specific Mainboard overrides. It reads and writes CPU ratios, clocks and
 * voltage offsets through the CPU service and its mailbox calls, and regulator codes through byte
 * reads and writes on Class_MSISMBService. Fans, sensors, GPIO and phase inputs go through
 * Class_PELRAVELSuperIOService, and a few mode flags are kept in CMOS through the comm service.
 * The constructor sets the board label, creates the services, builds the value tables in parallel,
 * builds the phase byte lists and loads the fan defaults, so everything else assumes those lists
 * exist. Screens work in table positions: getVolCount lists display strings, getVol turns a
 * hardware reading into a value plus a position (pos1), getVolDefault gives the default position,
 * and setVol writes the entry at a chosen position back. Getters with bHWAction false return the
 * last cached reading, and an empty SystemInfor label keeps an item away from hardware.
 */
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.DDR;
using CommandCenter.DDR.Timing;
using CommandCenter.Class;
using ExtensionMethods;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// Keeps per-board caches, lookup lists and service objects. Its public members are Mainboard
    /// overrides except getgetDrMOSTemp and the nested DRAM_TIMING enum, and the hardware work is
    /// handed to the services created in the constructor.
    /// </summary>
    class MS7845 : Mainboard
    {
        #region VolTable
        /// <summary>
        /// Device addresses and register numbers for Class_MSISMBService.ByteRead and ByteWrite.
        /// Each _SLV member is the device address, and the _PORT member with the same prefix is the
        /// register. Members may share a value, which C# enums allow. VOL4 and REFVOL6 name the
        /// same address and register, as do VOL5 and REFVOL7, so writes through either pair land on
        /// the same register. CPU_PHASE is handed to uP1618, and the two HW_MONITOR entries go to
        /// the comm service constructor.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            //ICS9LPR430AGLFT
            CLOCK_GEN = 0xD2,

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
            REFVOL5_SLV = 0xff,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,
            CPU_PHASE = 0x8A,

            POWER_METER = 0xB4,
            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A

        };
        #endregion

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 0x4E20;
        /// <summary>
        /// Divisor applied by getVol to its result. Table entries are stored in
        /// hundred-thousandths, so 120000 comes back as 1.2, matching the four-decimal strings that
        /// getVolCount builds by dividing by 100000.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;


        #region Table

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
        };

        /// <summary>
        /// Channel ids passed as pw to getPowerCardValue. The watt and amp formulas further down
        /// pick their scaling by which of these three values they are handling.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        /// <summary>
        /// Limits in the same hundred-thousandth scale as the voltage tables; the FSB pair is
        /// compared with FSB table entries directly. IsWarningLevel checks both FSB bounds but only
        /// the _Upper bound for the others. getWarningLevel repeats these upper values as numeric
        /// literals, so a change here has to be repeated there.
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
        };
        #endregion Table

        /// <summary>
        /// Service objects are created once in the constructor and kept for the object's lifetime.
        /// The methods below call them directly with no null checks, so they rely on the
        /// constructor having finished.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Handles the BClock and CH1 timing ranges and every timing get and set. It is built with
        /// SystemInfor(INFO129), which returns sMB, so the constructor sets sMB before creating it.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        /// <summary>
        /// Fills the GPU, ring, CPU ratio and FSB tables when buildTable runs its INFO0, INFO4,
        /// INFO5 and INFO6 cases.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;

        /// <summary>
        /// Helper given the bus and super I/O services. checkCPUAutoPhase and setPhase1 call it
        /// with the CPU_PHASE address and the apsconfig bytes.
        /// </summary>
        private UPI.uP1618 uP1618 = null;


        #region params

        /// <summary>
        /// Cached readings. Getters that take bHWAction refresh their field only when it is true
        /// and otherwise return the stored value, so a first call with false returns the initial 0.
        /// </summary>
        private float m_CPUSensorVolt = 0.0F;
        private float m_33SensorVolt = 0.0F;
        private float m_5SensorVolt = 0.0F;
        private float m_12SensorVolt = 0.0F;
        private float m_GPUSensorVolt = 0.0F;

        private float m_GTMutilper = 0.0F;
        private float m_RingMutilper = 0.0F;
        private float m_CPUMutilper = 0.0F;

        private float m_GPUFrequency = 0.0F;
        private float m_HWVol1 = 0.0F;
        private float m_HWVol2 = 0.0F;
        private float m_HWVol3 = 0.0F;
        private float m_HWVol4 = 0.0F;
        private float m_HWVol5 = 0.0F;
        private float m_HWVol6 = 0.0F;
        private float m_HWVol7 = 0.0F;

        /// <summary>
        /// Last voltage values in hundred-thousandths. For the mailbox-backed items getVol snaps
        /// them to the nearest table entry. For the bus-backed items it stores the table value at
        /// the matched code.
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
        private long m_RefVol7 = 0;
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;


        private int m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio getters and
        /// the per-core set methods pass it as the core count, so they see 0 cores until that
        /// method has run.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;

        /// <summary>
        /// Cached DrMOS temperatures returned by getTemp for INFO91 to INFO100.
        /// </summary>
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
        /// Cached fan speeds. The fan getters keep the old value when a reading is out of range or
        /// when a fan write is in progress.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Cached LED on-states. getPhaseLED returns their inverse.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Power readings that getIin, getIout, getVin and getVout return, floored at zero.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Raw phase values cached by getPhase. For Phase1 the high nibble carries the auto-phase
        /// flag and the low nibble the phase count.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// Cached value for the INFO135 phase-mode item: 0 shows as Auto and 2 as Disabled.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// Modes stored by setGPMode and setOCMode. runGPMode switches on GPMode values 0, 1 and 2.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// -1 until the constructor finds a voltage item whose label contains VTT. After that, vtt
        /// holds that item's table position and vttVol its SYSTEMINFOR id. runGPMode checks both
        /// for -1 before using them.
        /// </summary>
        private int vtt = -1;

        private int vttVol = -1;

        private string bios = "";

        /// <summary>
        /// Display strings filled by buildTable and copied out by getVolCount: fan thresholds for
        /// INFO30 and duty percentages for INFO53 to INFO58.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();

        /// <summary>
        /// Phase choices, position 0 Auto and position 1 Disable. getPhase indexes csPhase2To6 with
        /// the raw value shifted right by four.
        /// </summary>
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();

        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Byte lists appended once each by buildPhaseLimit and buildPhaseConfig in the
        /// constructor.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Per-fan limits, filled by initFanLimit and indexed by fan id.
        /// </summary>
        private List<int> FanLimit = new List<int>();

        /// <summary>
        /// Fan-control defaults loaded once by hw_getnDefaultValue in the constructor. The default
        /// getters read fixed entries up to 49, so the list must hold at least 50 values or they
        /// throw.
        /// </summary>
        private List<int> DefaultValue = new List<int>();

        #endregion params

        #region Function

        /// <summary>
        /// Scratch list shared by GetCurrentCoreRatio and GetCurrentCoreFrequency. Both clear and
        /// refill it, so it holds whatever the last of those calls produced.
        /// </summary>
        List<int> TurboRatio = new List<int>();

        /// <summary>
        /// List passed by reference to GetBIOS and GetBIOSB, so the BIOS data service can reuse it
        /// between calls.
        /// </summary>
        List<string> slTemp = new List<string>();

        /// <summary>
        /// Raised by setFanControl and setFanTempControl2 for the length of a fan write. While it
        /// is set, the fan speed getters skip their reads and getFanControl and getFanTempControl2
        /// wait.
        /// </summary>
        bool bsetFanControl = false;

        /// <summary>
        /// Board id and version stored by setMBID and returned unchanged by getMBID and getMBVER.
        /// </summary>
        int MBID = 0;
        int MBVER = 0;

        /// <summary>
        /// Board label chosen by getNBVender. SystemInfor returns it for INFO129 and INFO131, and
        /// setCMOSFunc compares it with P67.
        /// </summary>
        string sMB = "";

        public MS7845(string _sMB)
        {

            // Must come first: SystemInfor(INFO129) returns sMB, and the DDRTIMING constructor
            // below receives that label.
            sMB = getNBVender(_sMB);

            // Created before the other objects because the CPU object and DDRTIMING below take
            // this comm service as a constructor argument.
            this.Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB, 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);

            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            // The CPU object takes the comm and CPU services and is later asked by buildTable to
            // fill the ratio and FSB tables.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // The last argument pair configures the DDRTIMING instance. The board label argument
            // is read through SystemInfor, which already returns sMB.
            ddrtiming = new DDRTIMING(this.Class_PELRAVELCommService, this.Class_MSISMBService, this.Class_PELRAVELSuperIOService, this.Class_MSIBIOSDataService, this.SystemInfor((int)SYSTEMINFOR.INFO129, 0), 4, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Each buildTable case fills its own list, so the cases run in parallel, except INFO53
            // and INFO54, which both add to csFanCtl, so their adds can race. A new case must not
            // share a list with another case. The upper bound is exclusive, so one is added to
            // INFO3, the highest buildTable case, so that every case is built.
            Parallel.For(0, (int)SYSTEMINFOR.INFO3 + 1, (i) =>
            {
                // Logs the name of each SYSTEMINFOR value as its table build starts. With
                // Parallel.For these lines may appear in any order.
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);

                buildTable(i);
            });

            // Runs after the tables exist, because getVol needs them. It walks the id values from
            // INFO7 to INFO12 and looks for a label containing VTT, compared in upper case. On a
            // match, getVol with bHWAction true stores the current table position in vtt. None of
            // the labels SystemInfor returns for these ids contains VTT, so vtt and vttVol stay -1
            // here.
            for (int i = (int)SYSTEMINFOR.INFO7; i <= (int)SYSTEMINFOR.INFO12; i++)
            {
                if (SystemInfor((int)i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    this.getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // The phase byte lists are appended after the parallel build and are not touched by
            // it.
            buildPhaseLimit();
            buildPhaseConfig();
            // Loads the fan defaults that getDefaultFanControl, getDefaultFanTempControl2 and
            // GetDefaultFanMode read by fixed position.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);


        }


        public override string getNBVender(string MB)
        {
            // Checks sNBVenderItem values 0 to 17 in order and returns the description of the
            // first one that occurs in MB, using a case-sensitive search. When two descriptions
            // both occur, the lower item wins. With no match the label is an empty string.
            for (int i = 0; i <= 17; i++)
            {
                if (MB.IndexOf(sNBVender.GetEnumDescription((sNBVenderItem)i)) != -1)
                    return sNBVender.GetEnumDescription((sNBVenderItem)i);
            }
            return "";
        }


        public override void DelayLoading()
        {
            // Builds ddrtiming's timing ranges on request instead of in the constructor, keeping
            // that work out of object creation.
            ddrtiming.BuildTimingRange();
        }

        public override void setMBID(int mbid, int mbver = 1)
        {
            this.MBID = mbid;
            this.MBVER = mbver;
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

        private void buildPhaseLimit()
        {
            // Five fixed bytes appended in this order. A second call would append five more, and
            // nothing here clears the list.
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        private void buildPhaseConfig()
        {
            // Three fixed bytes passed to uP1618 by checkCPUAutoPhase and setPhase1. The order of
            // the Add calls is the order the helper receives.
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        #endregion

        #region FanLimit

        public override void initFanLimit()
        {
            // Appends five limits of 1000 for fan ids 0 to 4. It must run before getFanLimit or
            // setFanLimit, which index the list directly. A repeat call appends five more entries.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }
        public override int getFanLimit(int fanid)
        {
            // Throws ArgumentOutOfRangeException for a fanid outside the list, including before
            // initFanLimit has run.
            return FanLimit[fanid];
        }
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #endregion

        #region Timing

        /// <summary>
        /// 获取某一时序的所有可能值，并以List形式返回；
        /// </summary>
        /// <param name="Timing">时序ID</param>
        /// <param name="csItem">范围值</param>
        /// <param name="bDIMM">DIMM0的最小容量</param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // BClock and CH1 are the ids declared in DRAM_TIMING at the end of the class. Their
            // ranges come from ddrtiming, and every other timing id is answered by
            // Class_MSIDDRService.
            if (Timing == (int)DRAM_TIMING.BClock || Timing == (int)DRAM_TIMING.CH1)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sValue = "";

            // Asks ddrtiming for the timing on the given channel (default 0) and returns its
            // string form.
            sValue = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return sValue;
        }

        public override void SetChannel(int iChannel)
        {
            // Selects the channel in ddrtiming for the timing calls that follow.
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// 设置某一时序的值；
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            // Hands the string value to ddrtiming unchanged. Parsing and range checks, if any,
            // happen there.
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion Timing

        #region Frequency

        /// <summary>
        /// 获得内存频率；
        /// </summary>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // The result is computed in integer and double arithmetic and then truncated to int
            // before being returned as a float.
            int value = 0;

            // Reads a word at the summed physical address. Bit 4 picks the formula, and the low
            // four bits are the ratio returned through ratio.
            value = Class_PELRAVELCommService.readMemory(0xFED00000 + 0x15E00);
            int freqtype = (value & 0x10) >> 4;
            value = value & 0x0F;
            ratio = value;
            // With ratio 8 and blck 100, formula 0 gives ((8*2*13333)+5)*100/10000 = 2133.33,
            // truncated to 2133. Formula 1 gives 8*2*10000*100/10000 = 1600.
            if (freqtype == 0)
                value = (int)Convert.ToDouble(((value * 2 * 13333) + 5) * blck / 10000);
            else
                value = (int)Convert.ToDouble(value * 2 * 10000 * blck / 10000);
            return value;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying: a clock of 100.4 and a
            // multiplier of 39.0 give 3900. The multiplier is the cached one, so
            // getCPUMutilper(true) must have run for a current figure.
            int frequency = ((int)getCPUClock() * (int)getCPUMutilper());

            return frequency;
        }
        #endregion Frequency

        #region CPU

        public override float getCPUMutilper(bool bHWAction = false)
        {
            // m_CPUMutilper is shared with getCPUsetMutilper, so the cached value is whichever of
            // the two last read hardware.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // m_RingMutilper is shared with getRingMutilper, so a later hardware read by either
            // getter overwrites what the other cached.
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
            // Writes a request word to the register through writeMSR and then reads the same
            // register back. Only the low eight bits of the read are kept as the multiplier, and
            // the write has to precede the read.
            if (bHWAction)
            {
                uint value1 = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);

                uint value = Class_PELRAVELCommService.readMSR(0x150, ref value1);
                m_GTMutilper = (float)(value & 0xFF);

            }
            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float value = 0.0F;
            // Looks the default up by a string key in the CPU service. ref value keeps 0 if the
            // service sets nothing.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return (float)value;
        }
        public override float getDefaultRingMutilper()
        {
            float value = 0.0F;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return (float)value;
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
            float value = 0.0F;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return (float)value;
        }

        public override void getDCPUlimit(ref List<float> value)
        {
            // Appends one default limit per core, with keys Core1Raiolimit, Core2Raiolimit and so
            // on, without clearing value first. ratio is not reset between iterations. As a side
            // effect the call refreshes m_CoreNo and m_ThreadNo.
            float ratio = 0.0F;
            int coreNo = 0;
            int threadNo = 0;
            this.getCPUCoreAndThreadNumber(ref coreNo, ref threadNo);
            for (int i = 0; i < coreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref ratio);
                value.Add((float)ratio);
            }
        }

        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Queries the service on every call whatever bHWAction is, and caches both counts for
            // the methods that pass m_CoreNo on.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            // Uses the cached core count, so it asks for no cores until getCPUCoreAndThreadNumber
            // has run.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        ///     获取CPU 最大倍频值；
        /// </summary>
        /// <param name="TurboRatioLimit"></param>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            // The service fills TurboRatioLimit for m_CoreNo cores and reports the maximum
            // non-turbo ratio, which is returned as uint. bHWAction is passed through so the
            // service decides whether to re-read hardware.
            int MaxNonTurboRatio = 0;

            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxNonTurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)MaxNonTurboRatio;

        }

        /// <summary>
        /// 获取默认的CPU Turbo倍频；
        /// </summary>
        /// <param name="TurboRatioLimit"></param>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Fills the caller's list with default turbo ratios for m_CoreNo cores.
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }


        #region OCTuning Clock
        public override double GetCurrentBaseClock()
        {
            // Pass-through to the clock service; no caching on this side.
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> csItem = new List<double>();

            // The clock service's list replaces the empty list created above.
            csItem = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // Fallback when the clock service returns nothing or a negative first entry.
            // TurboRatio is cleared and refilled with a hardware read, and then up to eight of its
            // leading entries are copied. Each copy is guarded by iCoreNo, except index 5, which
            // is guarded by TurboRatio.Count. The refill must supply at least as many entries as
            // those guards let through, or the indexer throws.
            if (csItem.Count == 0 || csItem[0] < 0)
            {
                csItem.Clear();
                TurboRatio.Clear();

                // bIsP67 false and bHWAction true, so the service re-reads the limits instead of
                // returning cached ones.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    csItem.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    csItem.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    csItem.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    csItem.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    csItem.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    csItem.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    csItem.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    csItem.Add(TurboRatio[7]);
            }
            return csItem;

        }
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> csItem = new List<double>();

            // Same fallback rule as GetCurrentCoreRatio, but each copied ratio is multiplied by
            // the current clock, so ratio 40 at 100 gives 4000.
            csItem = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (csItem.Count == 0 || csItem[0] < 0)
            {
                csItem.Clear();
                TurboRatio.Clear();

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // getCPUClock ignores its flag and queries the clock service each time, so the
                // true on the first product and false on the rest read the clock alike.
                if (iCoreNo > 0)
                    csItem.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    csItem.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    csItem.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    csItem.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    csItem.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    csItem.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    csItem.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    csItem.Add(TurboRatio[7] * getCPUClock(false));
            }
            return csItem;

        }
        #endregion OCTuning Clock

        #endregion CPU


        public override long checkOVSwitch()
        {
            // Reports 0 unconditionally on this board.
            return 0;
        }

        public override long getVCoreVID()
        {
            // Returns 0, so the INFO8 reading in getVol is the core offset alone.
            return 0;
        }
        /// <summary>
        /// 获得CPU Core Offset电压；
        /// </summary>
        /// <returns></returns>
        public override long getVCoreOffset()
        {
            long lValue = 0;
            int value = 0;

            // Asks the mailbox for item 0x10 with index 0. The GT and ring getters below use the
            // same item with indexes 1 and 2.
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);

            // A mailbox value of 0 becomes -1. Anything else is clamped to 819..1843 before
            // scaling.
            lValue = value == 0 ? -1 : value < 819 ? 819 : value > 1843 ? 1843 : value;
            if (lValue >= 0)
            {
                double Volt = Convert.ToDouble(lValue) / 1024;
                // Example: 1024 gives 1.0, then (10000+5)/10 truncated to 1000, then ×100 =
                // 100000. 819 gives 80000 and 1843 gives 180000, so non-negative results span
                // 80000..180000.
                lValue = (int)((Volt * 10000 + 5) / 10);
            }

            // -1 is passed back unscaled. getVol then matches it to the -1 Auto entry at position
            // 0 of Vol2.
            return lValue < 0 ? lValue : lValue * 100;
        }

        public override long getSVIDMaxVol()
        {
            // Same value as getSVIDOffset.
            return getSVIDOffset();
        }

        /// <summary>
        /// 获得SVID电压；
        /// </summary>
        /// <returns></returns>
        public override long getSVIDOffset()
        {
            long lValue = 0;

            int value = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);

            // Readings below 1229 are replaced by 1843 and readings above 3112 by 3112; there is
            // no -1 case here. 1229 gives 120000 and 3112 gives 303900 (3.0390625 V → 3039.56 →
            // 3039 → ×100), which fits inside the Vol1 table.
            lValue = value < 1229 ? 1843 : value > 3112 ? 3112 : value;
            double Volt = Convert.ToDouble(lValue) / 1024;
            lValue = (int)((Volt * 10000 + 5) / 10);
            return lValue * 100;
        }

        public override long getRingOffset()
        {
            long lValue = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);

            // Same decoding as getVCoreOffset but with mailbox index 2. A stored 0 gives -1, the
            // Auto entry of Vol3.
            lValue = value == 0 ? -1 : value < 819 ? 819 : value > 1843 ? 1843 : value;
            if (lValue >= 0)
            {
                double Volt = Convert.ToDouble(lValue) / 1024;
                lValue = (int)((Volt * 10000 + 5) / 10);
            }
            return lValue < 0 ? lValue : lValue * 100;
        }

        public override long getGTOffset()
        {
            long lValue = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);

            // Mailbox index 1, decoded like the core offset. getVol matches the result against
            // DDRRef5, whose position 0 is -1.
            lValue = value == 0 ? -1 : value < 819 ? 819 : value > 1843 ? 1843 : value;
            if (lValue >= 0)
            {
                double Volt = Convert.ToDouble(lValue) / 1024;
                lValue = (int)((Volt * 10000 + 5) / 10);
            }
            return lValue < 0 ? lValue : lValue * 100;
        }

        public override long getVolOffset(int Vol)
        {
            long lValue = 0;

            int value = 0;

            // Vol is the mailbox index: getVol passes 0 for INFO24, 2 for INFO25, 1 for INFO26,
            // then 3, 4 and 5.
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);

            lValue = value;
            // Negative values skip the 1/1024 scaling but are still multiplied by 100. Example: 51
            // gives 0.0498, then (498.05+5)/10 → 50, then 5000, which lies on the 100-step offset
            // grid. setVolOffset maps 5000 back to 51.
            if (lValue >= 0)
            {
                double Volt = Convert.ToDouble(lValue) / 1024;
                lValue = (int)((Volt * 10000 + 5) / 10);
            }
            return lValue * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            // Cases cover the CPU and system sensors, the CPU service's core temperature and
            // Tjmax, and the ten DrMOS slots. An unlisted id returns 0.
            switch (Temp)
            {
                case (int)SYSTEMINFOR.INFO121:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO121, 0) != "")
                    {
                        // Reads register 0xF0 through hw_GetnVolt. A result of 0 or 255 falls back
                        // to getCPUCoreTempTjmax() minus getCPUCoreTemp().
                        m_CPUTemp = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                        {
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }

                    }
                    value = m_CPUTemp;
                    break;

                case (int)SYSTEMINFOR.INFO122:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO122, 0) != "")
                    {
                        value = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // A reading of 255 or more keeps the previous m_SYSTemp instead of storing
                        // it.
                        m_SYSTemp = value < 255 ? value : m_SYSTemp;
                    }
                    value = m_SYSTemp;
                    break;

                case (int)SYSTEMINFOR.INFO123:
                    value = 0;
                    break;

                case (int)SYSTEMINFOR.INFO124:
                    // These two cases read the CPU service on every call, whatever bHWAction is.
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;

                case (int)SYSTEMINFOR.INFO125:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case (int)SYSTEMINFOR.INFO91:
                    // SystemInfor has no case for INFO91 to INFO100, so it returns an empty string
                    // for them. These fields therefore keep their initial 0, and the constants are
                    // reached only if such labels are added.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO91, 0) != "")
                        m_MOSTemp1 = 20;
                    value = m_MOSTemp1;
                    break;

                case (int)SYSTEMINFOR.INFO92:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO92, 0) != "")
                        m_MOSTemp2 = 25;
                    value = m_MOSTemp2;
                    break;

                case (int)SYSTEMINFOR.INFO93:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO93, 0) != "")
                        m_MOSTemp3 = 30;
                    value = m_MOSTemp3;
                    break;

                case (int)SYSTEMINFOR.INFO94:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO94, 0) != "")
                        m_MOSTemp4 = 35;
                    value = m_MOSTemp4;
                    break;

                case (int)SYSTEMINFOR.INFO95:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO95, 0) != "")
                        m_MOSTemp5 = 40;
                    value = m_MOSTemp5;
                    break;

                case (int)SYSTEMINFOR.INFO96:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO96, 0) != "")
                        m_MOSTemp6 = 45;
                    value = m_MOSTemp6;
                    break;

                case (int)SYSTEMINFOR.INFO97:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO97, 0) != "")
                        m_MOSTemp7 = 50;
                    value = m_MOSTemp7;
                    break;

                case (int)SYSTEMINFOR.INFO98:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO98, 0) != "")
                        m_MOSTemp8 = 55;
                    value = m_MOSTemp8;
                    break;

                case (int)SYSTEMINFOR.INFO99:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO99, 0) != "")
                        m_MOSTemp9 = 60;
                    value = m_MOSTemp9;
                    break;

                case (int)SYSTEMINFOR.INFO100:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO100, 0) != "")
                        m_MOSTemp10 = 65;
                    value = m_MOSTemp10;
                    break;
            }
            return value;
        }

        /// <summary>
        ///     获取电压数量，并将其值存放在List当中返回；
        /// </summary>
        /// <param name="Vol"> 要获得的电压 </param>
        /// <param name="csItem"> 存放电压值的容器 </param>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem and refills it with display strings for the item. Insert at i on a
            // cleared list behaves like Add.
            csItem.Clear();
            // Only the cases that assign iCount return a count. INFO3, INFO30, INFO53-58 and
            // INFO60-65 fill csItem but return 0, so csItem.Count gives their size.
            int iCount = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFO0:
                    iCount = Enumerable.Count(vt.GPURatio);
                    for (int i = 0; i < iCount; i++)
                    {
                        // GPU ratios are shown with one decimal.
                        string sValue = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO3:
                    for (int i = 0; i < Enumerable.Count(vt.PLLOverride); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO4:
                    iCount = Enumerable.Count(vt.RingRatio);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue;
                        // A -1 entry marks the Auto ring ratio. getVol maps hardware ring values
                        // of 0 and 80 to it.
                        if (vt.RingRatio[i] == -1)
                            sValue = "Auto";
                        else
                            sValue = String.Format("{0:0.0}", vt.RingRatio[i]);

                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO5:
                    iCount = Enumerable.Count(vt.Multiplier);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO6:
                    iCount = Enumerable.Count(vt.FSB);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    iCount = Enumerable.Count(vt.Vol1);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue;
                        // -1 entries show as Auto, and the extra format argument is ignored
                        // because the format has no placeholder. Other entries are
                        // hundred-thousandths shown with four decimals, e.g. 180000 → 1.8000.
                        if (vt.Vol1[i] == -1)
                            sValue = String.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    iCount = Enumerable.Count(vt.Vol2);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue;
                        if (vt.Vol2[i] == -1)
                            sValue = String.Format("Auto", vt.Vol2[i] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO9:
                    iCount = Enumerable.Count(vt.Vol3);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue;
                        if (vt.Vol3[i] == -1)
                            sValue = String.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);

                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO10:
                    iCount = Enumerable.Count(vt.Vol4);
                    for (int i = 0; i < iCount; i++)
                    {
                        // Vol4 has no -1 entry, so every position is formatted as a number, from
                        // 0.7000 up to 1.6800 in table order.
                        string sValue = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO11:
                    iCount = Enumerable.Count(vt.Vol5);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO12:
                    iCount = Enumerable.Count(vt.Vol6);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                // INFO14 to INFO17 share the DDRRef table and, in setVol, the DDRRefToSMBVal
                // codes.
                case (int)SYSTEMINFOR.INFO14:
                case (int)SYSTEMINFOR.INFO15:
                case (int)SYSTEMINFOR.INFO16:
                case (int)SYSTEMINFOR.INFO17:
                    iCount = Enumerable.Count(vt.DDRRef);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO18:
                    // DDRRef5 starts with the -1 Auto entry, like Vol2 and Vol3.
                    iCount = Enumerable.Count(vt.DDRRef5);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue;
                        if (vt.DDRRef5[i] == -1)
                            sValue = String.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO19:
                    iCount = Enumerable.Count(vt.DDRRef6);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO20:
                    iCount = Enumerable.Count(vt.DDRRef7);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;
                // All six offset items list VolOffset1. The six offset tables are built
                // identically (0 to 99000 in steps of 100), so the lists match.
                case (int)SYSTEMINFOR.INFO24:
                case (int)SYSTEMINFOR.INFO25:
                case (int)SYSTEMINFOR.INFO26:
                case (int)SYSTEMINFOR.INFO27:
                case (int)SYSTEMINFOR.INFO28:
                case (int)SYSTEMINFOR.INFO29:
                    iCount = Enumerable.Count(vt.VolOffset1);
                    for (int i = 0; i < iCount; i++)
                    {
                        string sValue = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sValue);
                    }
                    break;

                case (int)SYSTEMINFOR.INFO30:
                    // Fifty strings from 100 rpm to 5000 rpm, built by buildTable for INFO30.
                    for (int i = 0; i < Enumerable.Count(csFanThreshold); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;

                case (int)SYSTEMINFOR.INFO60:
                    for (int i = 0; i < Enumerable.Count(csPhase1); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;

                case (int)SYSTEMINFOR.INFO61:
                case (int)SYSTEMINFOR.INFO62:
                case (int)SYSTEMINFOR.INFO63:
                case (int)SYSTEMINFOR.INFO64:
                case (int)SYSTEMINFOR.INFO65:
                    for (int i = 0; i < Enumerable.Count(csPhase2To6); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;

                // Every fan item shares csFanCtl. buildTable adds its four percentages once for
                // INFO53 and again for INFO54.
                case (int)SYSTEMINFOR.INFO53:
                case (int)SYSTEMINFOR.INFO54:
                case (int)SYSTEMINFOR.INFO55:
                case (int)SYSTEMINFOR.INFO56:
                case (int)SYSTEMINFOR.INFO57:
                case (int)SYSTEMINFOR.INFO58:
                    for (int i = 0; i < Enumerable.Count(csFanCtl); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return iCount;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;

            // bHWAction is not consulted; each call queries the clock service.
            value = Class_PELRAVELClockService.GetClockValue();

            return value;
        }

        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Passes fsb with an empty string in place of blck, and returns false whatever the
            // service does.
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
            // Uses the cached m_CoreNo, so getCPUCoreAndThreadNumber must have run for the list to
            // be applied to the right number of cores.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            // Read-modify-write of the same register. The first write selects what the read
            // returns, then the low byte is cleared and the word is written back under a second
            // request code. Example: a read of 0x00002C28 is written back as 0x00002C00.
            uint uiValue = 0, tempvalue = 0;
            //获取CPU split当前倍频，将最后1字节清零

            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);

            uiValue = Class_PELRAVELCommService.readMSR(0x150, ref tempvalue);
            uiValue &= Convert.ToUInt32(0xFFFFFF00);

            Class_PELRAVELCommService.writeMSR(0x150, uiValue, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Applies per-core ratio limits for m_CoreNo cores.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {
            int fan = 0;
            // Skips the hardware read while a fan write is in progress (bsetFanControl) and
            // returns the cached speed.
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO53, 0) != "")
                {
                    fan = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    // Readings of 17476 or more are dropped and the previous speed is kept.
                    if (fan < 17476)
                        m_CPUFan = fan;
                }
            }
            return m_CPUFan;
        }
        public override int getCPUFan2(bool bHWAction = false)
        {
            int fan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO54, 0) != "")
                {
                    // Reads register 0xC0. getSYSFan4 reads the same register.
                    fan = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (fan < 17476)
                        m_CPUFan2 = fan;
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int fan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO55, 0) != "")
                {
                    // System fans 1 to 3 read registers 0xC6, 0xC4 and 0xC8, with the same guard
                    // and 17476 cut-off as the CPU fans.
                    fan = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (fan < 17476)
                        m_SYSFan1 = fan;
                }
            }
            return m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            int fan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO56, 0) != "")
                {
                    fan = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (fan < 17476)
                        m_SYSFan2 = fan;
                }
            }
            return m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            int fan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO57, 0) != "")
                {
                    fan = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (fan < 17476)
                        m_SYSFan3 = fan;
                }
            }
            return m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            // Unlike the other fan getters this one does not check bsetFanControl. It stores any
            // reading and returns 0 when the value exceeds 17476. SystemInfor gives INFO58 an
            // empty label, so the read is skipped.
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO58, 0) != "")
                m_SYSFan4 = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Resets the cached value to 0 and returns it.
            return m_SYSFan5 = 0;
        }

        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 reports the table position. It is reset to 0 on entry, and IndexOf sets it to
            // -1 when the reading has no match. With bHWAction false or an empty label, pos1 stays
            // 0 and the cached value is returned.
            pos1 = 0;
            float value = 0;
            byte value1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFO1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO1, 0) != "")
                    {
                        int _readMemory = 0;
                        _readMemory = Class_PELRAVELCommService.readMemory(0xFED00000 + 0x15949);

                        // Falls back to 100 when the first clock read is 0. Otherwise the clock is
                        // read a second time for the value used.
                        double bclk = getCPUClock(true) == 0 ? 100 : getCPUClock(false);

                        // The ×100000 cancels the final division by VOLT_UNIT, so a raw 24 with
                        // bclk 100 returns 24×50 = 1200.
                        m_GPUFrequency = _readMemory * (float)(bclk / 2) * 100000;
                    }
                    value = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.INFO0:
                    // Gated by the INFO1 label and reads the same word as the INFO1 case. The
                    // float result is pos1 divided by VOLT_UNIT, so callers use pos1.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO1, 0) != "")
                    {
                        int _readMemory = 0;
                        _readMemory = Class_PELRAVELCommService.readMemory(0xFED00000 + 0x15949);
                        pos1 = vt.GPURatio.IndexOf(_readMemory);
                    }
                    value = pos1;
                    break;
                case (int)SYSTEMINFOR.INFO4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO4, 0) != "")
                    {
                        float getValue = getRingsetMutilper(true);
                        // Ring readings of 0 or 80 are looked up as -1, the Auto entry.
                        // getVolDefault treats those two values as position 0.
                        float ringValue = (getValue == 0 || getValue == 80) ? -1 : getValue;
                        pos1 = vt.RingRatio.IndexOf(ringValue);
                    }
                    value = pos1;
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO7, 0) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        // Snaps the reading to the nearest Vol1 entry by absolute difference.
                        // OrderBy is stable, so the earlier entry wins a tie. Vol1 runs from
                        // 120000 in steps of 100, so 121000 lands on position 10 and 121040 on
                        // position 10 too.
                        pos1 = vt.Vol1.IndexOf(Enumerable.First(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p))));
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO8, 0) != "")
                    {
                        // getVCoreVID returns 0, so this is the core offset alone. A -1 from
                        // getVCoreOffset matches the -1 entry at position 0 exactly.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(Enumerable.First(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p))));
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.INFO9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO9, 0) != "")
                    {
                        // Ring offset snapped to Vol3 by the same nearest-entry rule. -1 matches
                        // the Auto entry.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(Enumerable.First(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p))));
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];

                    }
                    value = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.INFO10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO10, 0) != "")
                    {
                        // 0x40 is not among the Vol4 codes (71..65 and 0..63), so it is treated as
                        // code 0, the 105000 entry. An unknown code sets pos1 to -1 and leaves
                        // m_Vol4 unchanged.
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (value1 == 0x40)
                            value1 = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.Vol4))
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    value = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.INFO11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO11, 0) != "")
                    {
                        // Vol5 codes run 78..65, then 0..63. Code 0 is the 150000 entry, and 0x40
                        // is read as 0 as above.
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (value1 == 0x40)
                            value1 = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.Vol5))
                            m_Vol5 = vt.Vol5[pos1];

                    }

                    value = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.INFO12:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO12, 0) != "")
                    {
                        // Vol6 codes run 80..65, then 0..63. Code 0 is the 150000 entry.
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (value1 == 0x40)
                            value1 = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.Vol6))
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    value = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.INFO14:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO14, 0) != "")
                    {
                        // The four reference items read their own registers but share the DDRRef
                        // code table, with the same 0x40-to-0 rewrite as the voltage cases.
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (value1 == 0x40)
                            value1 = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.DDRRef))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.INFO15:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO15, 0) != "")
                    {
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (value1 == 0x40)
                            value1 = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.DDRRef))
                            m_RefVol2 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.INFO16:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO16, 0) != "")
                    {
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (value1 == 0x40)
                            value1 = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.DDRRef))
                            m_RefVol3 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.INFO17:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO17, 0) != "")
                    {
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (value1 == 0x40)
                            value1 = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.DDRRef))
                            m_RefVol4 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.INFO18:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO18, 0) != "")
                    {
                        // GT offset from the mailbox, snapped to the nearest DDRRef5 entry. A -1
                        // from getGTOffset matches position 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(Enumerable.First(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p))));
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    value = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.INFO19:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO19, 0) != "")
                    {
                        // No 0x40 rewrite here: the code read is looked up exactly as read in
                        // DDRRef6ToSMBVal.
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.DDRRef6))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    value = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.INFO20:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO20, 0) != "")
                    {
                        value1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(value1);
                        if (pos1 >= 0 && pos1 < Enumerable.Count(vt.DDRRef7))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.INFO24:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO24, 0) != "")
                    {
                        // The match is exact, so a value that is off the 100-step grid gives pos1
                        // = -1. setVol uses the same item-to-mailbox-index mapping.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }

                    value = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.INFO25:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO25, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }

                    value = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.INFO26:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO26, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }

                    value = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.INFO27:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO27, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }

                    value = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.INFO28:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO28, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }

                    value = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.INFO29:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO29, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }

                    value = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.INFO39:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO39, 0) != "")
                    {
                        // Raw reading ×100 and then ÷VOLT_UNIT at the end, i.e. ÷1000 overall,
                        // with a single read and no retry.
                        m_HWVol1 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    value = (float)(m_HWVol1 * 100);
                    break;

                case (int)SYSTEMINFOR.INFO40:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO40, 0) != "")
                    {
                        int value2 = 0;
                        do
                        {
                            // Retries while the doubled reading is not positive. The loop reads at
                            // most seven times (value2 from 0 to 6) and keeps the last reading
                            // even if it is still 0 or below. Example: raw 600 → 1200 →
                            // 1200×100/100000 = 1.2.
                            m_HWVol2 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (value2 > 5) break;

                            value2++;

                        } while (m_HWVol2 <= 0);

                    }
                    value = (float)(m_HWVol2 * 100);
                    break;

                case (int)SYSTEMINFOR.INFO41:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO41, 0) != "")
                    {
                        int value2 = 0;
                        do
                        {
                            // Same seven-read retry, without doubling: raw 1050 gives 1.05.
                            m_HWVol3 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (value2 > 5)
                            {
                                break;
                            }
                            value2++;
                        } while (m_HWVol3 <= 0);


                    }
                    value = (float)(m_HWVol3 * 100);
                    break;

                case (int)SYSTEMINFOR.INFO42:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO42, 0) != "")
                    {
                        int value2 = 0;
                        do
                        {
                            // Same retry on register 0x85, unscaled before the final ÷1000.
                            m_HWVol4 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (value2 > 5)
                            {
                                break;
                            }
                            value2++;
                        } while (m_HWVol4 <= 0);


                    }
                    value = (float)(m_HWVol4 * 100);
                    break;

                case (int)SYSTEMINFOR.INFO43:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO43, 0) != "")
                    {
                        int value2 = 0;
                        do
                        {
                            // Doubled like INFO40: raw 900 → 1800 → 1.8.
                            m_HWVol5 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (value2 > 5)
                            {
                                break;
                            }
                            value2++;
                        } while (m_HWVol5 <= 0);

                    }
                    value = (float)(m_HWVol5 * 100);
                    break;

                case (int)SYSTEMINFOR.INFO44:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO44, 0) != "")
                    {
                        int value2 = 0;
                        do
                        {
                            // Same retry on register 0x8E, unscaled.
                            m_HWVol6 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (value2 > 5)
                            {
                                break;
                            }
                            value2++;
                        } while (m_HWVol6 <= 0);

                    }
                    value = (float)(m_HWVol6 * 100);
                    break;

                case (int)SYSTEMINFOR.INFO45:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO45, 0) != "")
                    {
                        int value2 = 0;
                        do
                        {
                            // Same retry on register 0x86, unscaled.
                            m_HWVol7 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (value2 > 5)
                            {
                                break;
                            }
                            value2++;
                        } while (m_HWVol7 <= 0);

                    }
                    value = (float)(m_HWVol7 * 100);
                    break;
            }
            // Every case ends here, so table and mailbox values in hundred-thousandths come out in
            // display units, e.g. 180000 → 1.8.
            return value / VOLT_UNIT;
        }

        public override double getVolDefault(int Vol)
        {
            // Default table position as a double. -1 means the item has no case or its default is
            // missing from the table.
            double t_pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFO4:
                    {
                        float ringVol = 0;
                        ringVol = getDefaultRingMutilper();
                        // Ring defaults of 0 or 80 mean Auto and map to position 0.
                        if ((int)ringVol == 0 || (int)ringVol == 80)
                            t_pos = 0;
                        else
                        {
                            t_pos = vt.RingRatio.IndexOf((Int32)ringVol);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.INFO5:
                    {
                        int MaxNonTurboRatio = 0, MinNonTurboRatio = 0;
                        // The default CPU ratio position is that of the maximum non-turbo ratio
                        // reported by the CPU service.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxNonTurboRatio, ref MinNonTurboRatio);
                        t_pos = vt.Multiplier.IndexOf(MaxNonTurboRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO0:
                    if (SystemInfor((int)SYSTEMINFOR.INFO1, 0) != "")
                    {
                        int _readMemory = 0;
                        // Reads the word at offset 0x15998, not getVol's 0x15949, and returns its
                        // position in GPURatio.
                        _readMemory = Class_PELRAVELCommService.readMemory(0xFED00000 + 0x15998);
                        t_pos = Convert.ToDouble(vt.GPURatio.IndexOf(_readMemory));
                    }
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    // Vol1 has no -1 entry, so the default stays 180000, at position 600 (120000 +
                    // 600×100).
                    long DefaultVolt1 = 180000;
                    if (vt.Vol1[0] < 0)
                        DefaultVolt1 = -1;
                    t_pos = (Int32)vt.Vol1.IndexOf(DefaultVolt1);
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    // Vol2 starts with -1, so the default becomes Auto at position 0. The 120000
                    // value applies only if that entry is absent.
                    long DefaultVolt2 = 120000;
                    if (vt.Vol2[0] < 0)
                        DefaultVolt2 = -1;
                    t_pos = (Int32)vt.Vol2.IndexOf(DefaultVolt2);
                    break;
                case (int)SYSTEMINFOR.INFO9:
                    long DefaultVolt3 = 120000;
                    if (vt.Vol3[0] < 0)
                        DefaultVolt3 = -1;
                    t_pos = (Int32)vt.Vol3.IndexOf(DefaultVolt3);
                    break;
                case (int)SYSTEMINFOR.INFO10:
                    // Position of code 0: 7 for Vol4 (after codes 71..65), 14 for Vol5 and 16 for
                    // Vol6.
                    t_pos = (Int32)vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFO11:
                    t_pos = (Int32)vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFO12:
                    t_pos = (Int32)vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFO14:
                case (int)SYSTEMINFOR.INFO15:
                case (int)SYSTEMINFOR.INFO16:
                case (int)SYSTEMINFOR.INFO17:
                    // Code 0 ends the first DDRRef segment, at position 126 with value 75000.
                    t_pos = (Int32)vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFO18:
                    long DefaultVolt4 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        DefaultVolt4 = -1;
                    t_pos = (Int32)vt.DDRRef5.IndexOf(DefaultVolt4);
                    break;
                case (int)SYSTEMINFOR.INFO19:
                    // Code 0 is position 0 in DDRRef6 (180000) and in DDRRef7 (90000).
                    t_pos = (Int32)vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFO20:
                    t_pos = (Int32)vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFO24:
                case (int)SYSTEMINFOR.INFO25:
                case (int)SYSTEMINFOR.INFO26:
                case (int)SYSTEMINFOR.INFO27:
                case (int)SYSTEMINFOR.INFO28:
                case (int)SYSTEMINFOR.INFO29:
                    // Every offset item defaults to position 0, the 0 offset, read from VolOffset2
                    // since the six tables are identical.
                    t_pos = (Int32)vt.VolOffset2.IndexOf(0);
                    break;
            }
            return t_pos;
        }



        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid position in the item's table, or the list indexer throws. Only
            // the upper bound is tested, except for FSB.
            bool isWarning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.INFO6:
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    // Example: Vol1 position 1100 holds 230000, which is not below Vol1_Upper, so
                    // it warns; position 1099 (229900) does not.
                    if (!(vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    if (!(vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO9:
                    if (!(vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO10:
                    if (!(vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO11:
                    if (!(vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO12:
                    if (!(vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO14:
                case (int)SYSTEMINFOR.INFO15:
                case (int)SYSTEMINFOR.INFO16:
                case (int)SYSTEMINFOR.INFO17:
                    // With DDRRef, position 136 (80000) is the first that warns.
                    if (!(vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO18:
                    if (!(vt.DDRRef5[pos] < (int)VOLTAGE_THRESHOLD.RefVol5_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO19:
                    if (!(vt.DDRRef6[pos] < (int)VOLTAGE_THRESHOLD.RefVol6_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO20:
                    if (!(vt.DDRRef7[pos] < (int)VOLTAGE_THRESHOLD.RefVol7_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO24:
                case (int)SYSTEMINFOR.INFO25:
                    // INFO24 and INFO25 compare against VolOffset2 and 5000, so position 50 and
                    // above warn.
                    if (!(vt.VolOffset2[pos] < (int)VOLTAGE_THRESHOLD.VolOffset2_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO26:
                    if (!(vt.VolOffset3[pos] < (int)VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        isWarning = true;
                    break;
                case (int)SYSTEMINFOR.INFO27:
                case (int)SYSTEMINFOR.INFO28:
                case (int)SYSTEMINFOR.INFO29:
                    if (!(vt.VolOffset4[pos] < (int)VOLTAGE_THRESHOLD.VolOffset4_Upper))
                        isWarning = true;
                    break;
            }
            return isWarning;
        }


        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets minIndex to 0 and maxIndex to the position of the entry nearest the threshold.
            // An empty table makes Enumerable.First throw, so the tables must be built first. With
            // the builders below the positions are: Vol1 1100, Vol2 501, Vol3 401, Vol4 32, Vol5
            // 44, Vol6 36, DDRRef 136, DDRRef5 401, DDRRef6 20, DDRRef7 20, and offsets 50, 100
            // and 200.
            bool isWarningEx = true;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.INFO6:
                    // Positions of 97 and 103 in the FSB table, or the first and last positions
                    // when those values are absent.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    isWarningEx = true;

                    // The nearest value is turned into a string and parsed back before the lookup.
                    // The number is unchanged, so maxIndex is its position.
                    string sValue = Enumerable.First(vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p))).ToString();

                    int absValue = (int)Convert.ToDouble(sValue);
                    if (vt.Vol1.IndexOf(absValue) > -1)
                        maxIndex = vt.Vol1.IndexOf(absValue);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    isWarningEx = true;

                    int sValue2 = (int)Enumerable.First(vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)));

                    if (vt.Vol2.IndexOf(sValue2) > -1)
                        maxIndex = vt.Vol2.IndexOf(sValue2);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO9:
                    isWarningEx = true;

                    int sValue3 = (int)Enumerable.First(vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)));

                    if (vt.Vol3.IndexOf(sValue3) > -1)
                        maxIndex = vt.Vol3.IndexOf(sValue3);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO10:
                    isWarningEx = true;

                    int sValue4 = (int)Enumerable.First(vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)));

                    if (vt.Vol4.IndexOf(sValue4) > -1)
                        maxIndex = vt.Vol4.IndexOf(sValue4);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO11:
                    isWarningEx = true;

                    int sValue5 = (int)Enumerable.First(vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)));

                    if (vt.Vol5.IndexOf(sValue5) > -1)
                        maxIndex = vt.Vol5.IndexOf(sValue5);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO12:
                    isWarningEx = true;

                    int sValue6 = (int)Enumerable.First(vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)));

                    if (vt.Vol6.IndexOf(sValue6) > -1)
                        maxIndex = vt.Vol6.IndexOf(sValue6);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO14:
                case (int)SYSTEMINFOR.INFO15:
                case (int)SYSTEMINFOR.INFO16:
                case (int)SYSTEMINFOR.INFO17:
                    isWarningEx = true;

                    int sValue7 = (int)Enumerable.First(vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)));

                    if (vt.DDRRef.IndexOf(sValue7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(sValue7);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO18:
                    isWarningEx = true;

                    int sValue8 = (int)Enumerable.First(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)));

                    if (vt.DDRRef5.IndexOf(sValue8) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(sValue8);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO19:
                    isWarningEx = true;

                    int sValue9 = (int)Enumerable.First(vt.DDRRef6.OrderBy(p => GetVoltageDiscount(200000, p)));

                    if (vt.DDRRef6.IndexOf(sValue9) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(sValue9);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO20:
                    isWarningEx = true;

                    int sValue10 = (int)Enumerable.First(vt.DDRRef7.OrderBy(p => GetVoltageDiscount(110000, p)));

                    if (vt.DDRRef7.IndexOf(sValue10) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(sValue10);
                    else
                        maxIndex = 0;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO24:
                case (int)SYSTEMINFOR.INFO25:
                    isWarningEx = true;

                    int sValue11 = (int)Enumerable.First(vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)));

                    // Offset items fall back to the last position when no match is found, whereas
                    // the voltage items fall back to 0.
                    if (vt.VolOffset1.IndexOf(sValue11) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(sValue11);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO26:
                    isWarningEx = true;

                    int sValue12 = (int)Enumerable.First(vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)));

                    if (vt.VolOffset3.IndexOf(sValue12) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(sValue12);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFO27:
                case (int)SYSTEMINFOR.INFO28:
                case (int)SYSTEMINFOR.INFO29:
                    isWarningEx = true;

                    int sValue13 = (int)Enumerable.First(vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)));

                    if (vt.VolOffset4.IndexOf(sValue13) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(sValue13);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    isWarningEx = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference computed by squaring and taking the root, after casting both values
        /// to int. Example: 121000 and 120900 give 100. The voltage lookups order candidates by
        /// this value.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int value = (int)a - (int)b;
            double value1 = Math.Pow(value, 2);
            value1 = Math.Sqrt(value1);
            return (int)(value1);
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0F;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int value2 = 0;
                do
                {
                    // Reads register 0x8A up to seven times until the result is positive, then
                    // divides by 1000. A reading still at 0 is stored as is.
                    m_CPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000.0F;
                    if (value2 > 5)
                    {
                        break;
                    }
                    value2++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int value2 = 0;
                do
                {
                    // Scaled by 2 after ÷1000: raw 1650 gives 3.3.
                    m_33SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0F * 2;
                    if (value2 > 5)
                    {
                        break;
                    }
                    value2++;
                } while (m_33SensorVolt <= 0);

            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int value2 = 0;
                do
                {
                    // Scaled by 5 after ÷1000: raw 1000 gives 5.0.
                    m_5SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0F * 5;
                    if (value2 > 5)
                    {
                        break;
                    }
                    value2++;
                } while (m_5SensorVolt <= 0);

            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int value2 = 0;
                do
                {
                    // Scaled by 11 after ÷1000: raw 1100 gives 12.1.
                    m_12SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0F * 11;
                    if (value2 > 5)
                    {
                        break;
                    }
                    value2++;
                } while (m_12SensorVolt <= 0);

            }
            return m_12SensorVolt;
        }

        #region BuildTable

        private void buildVolTable1()
        {
            // 1841 entries. Code i maps to 120000 + i×100, since 184000/1840 = 100 per step, so
            // the table runs from 120000 to 304000 and code equals position.
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / 1840));
            }
        }

        private void buildVolTable2()
        {
            long iMax = 1300;
            long Vol2EndVol = 210000;

            // Position 0 is the -1 Auto entry, followed by 1301 entries 80000 + i×100 (130000/1300
            // = 100) up to 210000. Code i therefore sits at position i+1.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = 0; i <= iMax; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (Vol2EndVol - 80000) / iMax));
            }
        }

        private void buildVolTable3()
        {
            long iMax = 1300;
            long Vol2EndVol = 210000;

            // Same layout as Vol2: -1 Auto first, then 80000..210000 in steps of 100.
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = 0; i <= iMax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (Vol2EndVol - 80000) / iMax));
            }
        }

        private void buildVolTable4()
        {
            // Codes 71 down to 65 give 70000..100000 in steps of 5000 ((71-i)×30000/6), seven
            // entries. Codes 0..63 then give 105000..168000 in steps of 1000. Code 0x40 has no
            // entry.
            for (int i = 71; i >= 0x41; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000 + Math.Abs((i - 71) * 30000 / -6));
            }

            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000 + Math.Abs(i * 63000 / 63));
            }
        }

        private void buildVolTable5()
        {
            // Codes 78 down to 65 give 80000..145000 in steps of 5000 (65000/13), fourteen
            // entries. Codes 0..63 then give 150000..213000.
            for (int i = 78; i >= 0x41; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000 + Math.Abs((i - 78) * 65000 / -13));
            }

            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000 + Math.Abs(i * 63000 / 63));
            }
        }

        private void buildVolTable6()
        {
            // Codes 80 down to 65 give 30000..142500 in steps of 7500 (112500/15), sixteen
            // entries. Codes 0..63 then give 150000..244500 in steps of 1500 (94500/63).
            for (int i = 80; i >= 0x41; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 80) * 112500 / -15));
            }

            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * 94500 / 63));
            }
        }

        private void buildVolOffsetTable1()
        {
            // 991 entries from 0 to 99000 in steps of 100, with code equal to position. The five
            // builders below fill their own tables the same way.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }



        private void buildTable(int Vol)
        {
            // Runs once per id from the constructor's Parallel.For, and ids without a case do
            // nothing. Voltage tables are built only when SystemInfor gives the item a label, so
            // INFO14, INFO19 and INFO20, whose labels are empty, build nothing here.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFO0:
                    // The ratio tables are filled only while empty, so a repeat call does not
                    // duplicate them. INFO3 and INFO6 append on every call.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.INFO3:
                    // Order matters: getCMOSFunc uses the top two bits of a CMOS byte as the
                    // position, 0 Auto, 1 Disabled, 2 Enabled.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.INFO4:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.INFO5:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.INFO6:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    if (SystemInfor((int)SYSTEMINFOR.INFO7, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    if (SystemInfor((int)SYSTEMINFOR.INFO8, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.INFO9:
                    if (SystemInfor((int)SYSTEMINFOR.INFO9, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.INFO10:
                    if (SystemInfor((int)SYSTEMINFOR.INFO10, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.INFO11:
                    if (SystemInfor((int)SYSTEMINFOR.INFO11, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.INFO12:
                    if (SystemInfor((int)SYSTEMINFOR.INFO12, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.INFO14:
                    if (SystemInfor((int)SYSTEMINFOR.INFO14, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.INFO18:
                    if (SystemInfor((int)SYSTEMINFOR.INFO18, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.INFO19:
                    if (SystemInfor((int)SYSTEMINFOR.INFO19, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.INFO20:
                    if (SystemInfor((int)SYSTEMINFOR.INFO20, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.INFO24:
                    if (SystemInfor((int)SYSTEMINFOR.INFO24, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.INFO25:
                    if (SystemInfor((int)SYSTEMINFOR.INFO25, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.INFO26:
                    if (SystemInfor((int)SYSTEMINFOR.INFO26, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.INFO27:
                    if (SystemInfor((int)SYSTEMINFOR.INFO27, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.INFO28:
                    if (SystemInfor((int)SYSTEMINFOR.INFO28, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.INFO29:
                    if (SystemInfor((int)SYSTEMINFOR.INFO29, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.INFO60:
                    // Position 0 Auto and 1 Disable. getPhase picks by the raw value shifted right
                    // four bits.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.INFO61:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.INFO30:
                    {
                        string str;
                        // Fifty steps of 100, from 100 rpm to 5000 rpm.
                        for (int i = 1; i <= 50; i++)
                        {
                            str = (i * 100) + " rpm";

                            csFanThreshold.Add(str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.INFO53:
                case (int)SYSTEMINFOR.INFO54:
                    {
                        // Same order as setFanControl's pos: 0 → 100, 1 → 75, 2 → 50, 3 → 25.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
            }
        }

        private void buildRefVolTable()
        {
            int loopAdd = 500;
            // Codes 0x7E down to 0x00 give 12000..75000 in steps of 500 (127 entries). Codes
            // 0x81..0xFE then give 75500..138000 (126 entries). Codes 0x7F and 0x80 have no entry.
            for (int i = 0x7E; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((Int32)(Byte)i);
                vt.DDRRef.Add(12000 + (0x7E - i) * loopAdd);
            }
            for (int i = 0x81; i <= 0xFE; i++)
            {
                vt.DDRRefToSMBVal.Add((Int32)(Byte)i);
                vt.DDRRef.Add(75500 + (i - 0x81) * loopAdd);
            }
        }

        private void buildRefVolTable5()
        {
            long iMax = 1300;
            long Vol5EndVol = 210000;

            // -1 Auto first, then 80000..210000 in steps of 100, the same as Vol2 and Vol3,
            // because the GT value also comes from the mailbox.
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= iMax; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (Vol5EndVol - 80000) / iMax));
            }
        }

        private void buildRefVolTable6()
        {
            // Codes 0..127 map to 180000 + i×1000 (127000/127), up to 307000.
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(180000 + Math.Abs(i * 127000 / 127));
            }
        }

        private void buildRefVolTable7()
        {
            // Codes 0..127 map to 90000 + i×1000, up to 217000.
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(90000 + Math.Abs(i * 127000 / 127));
            }
        }
        #endregion BuildTable

        public override int getIndexFromMBTable(int Type, byte result)
        {
            // Returns 0 whatever Type and result are.
            return 0;
        }


        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while a fan write is in progress; Join on the current thread
            // just blocks for the timeout.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int Temp = 0;
            // Fan to channel: INFO53 → 3, INFO54 → 1, INFO55 → 19, INFO56 → 17, INFO57 → 21,
            // INFO58 → 1. An unlisted fan returns 0 and leaves CPUFanSpeed unchanged.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFO53:
                    Temp = this.Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    Temp = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    Temp = this.Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    Temp = this.Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    Temp = this.Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO58:
                    Temp = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return Temp;

        }
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int Temp = 0;
            // Defaults by fixed position in DefaultValue: 46, 45, 48, 47 and 49. INFO58 shares
            // entry 45 with INFO54.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFO53:
                    Temp = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    Temp = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    Temp = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    Temp = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    Temp = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.INFO58:
                    Temp = DefaultValue[45];
                    break;
            }
            return Temp;
        }
        public override void setFanControl(int Fan, int pos)
        {
            // Raised for the whole write, so the fan getters skip reads and getFanControl and
            // getFanTempControl2 wait until it is cleared at the end.
            bsetFanControl = true;
            int Speed = 0;
            int Duty = 0;
            // Duty is Speed×255/100 truncated (75 → 191, 50 → 127, 25 → 63). Any pos outside 0..3
            // falls to 50 %.
            switch (pos)
            {
                case 0:
                    Speed = 100;
                    Duty = 255;
                    break;
                case 1:
                    Speed = 75;
                    Duty = 191;
                    break;
                case 2:
                    Speed = 50;
                    Duty = 127;
                    break;
                case 3:
                    Speed = 25;
                    Duty = 63;
                    break;
                default:
                    Speed = 50;
                    Duty = 127;
                    break;
            }
            switch (Fan)
            {
                // Channel 2. Writes registers 2, 53, 54 and 55 in that order, then the temperature
                // curve with Speed at both ends and the CPU sensor (INFO121). The system fans pass
                // INFO119 instead.
                case (int)SYSTEMINFOR.INFO53:
                    //设置为晶体模式
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    //设置Speed Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x00);
                    //设置不i自动关转
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x01);
                    //设置Manual Speed
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, Duty);
                    //设置Closed Loop Temp Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, Speed, Speed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.INFO121);
                    break;
                // Channel 1 with the CPU sensor, same write order as INFO53.
                case (int)SYSTEMINFOR.INFO54:
                    //设置为晶体模式
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    //设置Speed Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    //设置不i自动关转
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);
                    //设置Manual Speed
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, Duty);
                    //设置Closed Loop Temp Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Speed, Speed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.INFO121);
                    break;
                // Channel 8 with INFO119 as the sensor id.
                case (int)SYSTEMINFOR.INFO55:
                    //设置为晶体模式
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    //设置Speed Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0x00);
                    //设置不i自动关转
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0x01);
                    //设置Manual Speed
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, Duty);
                    //设置Closed Loop Temp Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, Speed, Speed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.INFO119);
                    break;
                // Channel 3 with INFO119.
                case (int)SYSTEMINFOR.INFO56:
                    //设置为晶体模式
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    //设置Speed Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x00);
                    //设置不i自动关转
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x01);
                    //设置Manual Speed
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, Duty);
                    //设置Closed Loop Temp Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, Speed, Speed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.INFO119);
                    break;
                // Channel 9 with INFO119.
                case (int)SYSTEMINFOR.INFO57:
                    //设置为晶体模式
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    //设置Speed Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x00);
                    //设置不i自动关转
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x01);
                    //设置Manual Speed
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, Duty);
                    //设置Closed Loop Temp Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, Speed, Speed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.INFO119);
                    break;
                // Reuses channel 1, the same as INFO54, but writes 0x40 rather than 0x42 to
                // register 2.
                case (int)SYSTEMINFOR.INFO58:
                    //设置为晶体模式
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    //设置Speed Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    //设置不i自动关转
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);
                    //设置Manual Speed
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, Duty);
                    //设置Closed Loop Temp Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Speed, Speed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.INFO119);
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string str = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int i = 100 - pos * 25;
            // Negative pos values give more than 100 and pos 4 gives 0, unlike setFanControl,
            // which maps any pos outside 0..3 to 50.
            str = string.Format("{0}", i);
            str = str + " %";
            return str;
        }

        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            // Waits out a pending fan write so the registers are not read halfway through an
            // update.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte m_value = 0;
            // Duty registers 0x27..0x2A come back as percentages and temperature registers
            // 0x21..0x24 as raw bytes. Percent is (byte/255×1000+5)/10 truncated: 191 → 75, 128 →
            // 50, 255 → 100. INFO58 has no case and leaves the outputs unchanged.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFO53:
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
            }
        }

        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            // Channel mapping as in setFanControl (2, 1, 8, 3, 9). INFO58 has no case.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFO53:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte m_value = 0;
            // Same conversions as getFanTempControl2, from DefaultValue blocks: INFO54 at 1..8,
            // INFO53 at 10..17, INFO56 at 19..26, INFO55 at 28..35 and INFO57 at 37..44. Within a
            // block the first four entries are duties and the last four are temperatures.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFO53:
                    m_value = (byte)DefaultValue[10];
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[11];
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[13];
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    m_value = (byte)DefaultValue[1];
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[2];
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    m_value = (byte)DefaultValue[28];
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[29];
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[31];
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    m_value = (byte)DefaultValue[19];
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[20];
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[22];
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    m_value = (byte)DefaultValue[37];
                    MinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[38];
                    sMinSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    m_value = (byte)DefaultValue[40];
                    MaxSpeed = (int)((m_value / 255.0F * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }

        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            // Sets mode register 2 to 0x42, writes the curve, writes 0x65 to register 53, waits
            // 150 ms and then clears register 54; the pause sits between the last two writes.
            // INFO58 has no case, but the flag is still raised and cleared.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFO53:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (int)SYSTEMINFOR.INFO121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x00);
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (int)SYSTEMINFOR.INFO121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (int)SYSTEMINFOR.INFO119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0x00);
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (int)SYSTEMINFOR.INFO119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x00);
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (int)SYSTEMINFOR.INFO119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x00);
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Pass-through; the super I/O service decides which channels go to automatic control.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }


        public override bool GetFanMode(int Fan)
        {
            int m_value = 0;
            int m_value2 = 0;
            int m_value3 = 0;
            int m_value4 = 0;
            int m_value5 = 0;
            int m_value6 = 0;
            // Returns false when the four duty registers hold one value, i.e. a flat curve. INFO58
            // instead checks the upper nibble of register 0x02 and whether register 0x24 is below
            // 40. Unlisted fans return true.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFO53:
                    m_value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    m_value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    m_value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    m_value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    m_value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    m_value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    m_value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    m_value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    m_value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    m_value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    m_value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    m_value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    m_value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    m_value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    m_value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    m_value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    m_value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    m_value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    m_value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    m_value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO58:
                    m_value = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    m_value2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((m_value & 0xF0) == 0 || m_value2 < 40)
                        return false;
                    break;
            }


            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int m_value = 0;
            int m_value2 = 0;
            int m_value3 = 0;
            int m_value4 = 0;
            int m_value5 = 0;
            int m_value6 = 0;
            // Same tests run on DefaultValue. INFO58 uses entries 0 and 8, and entry 8 is the last
            // temperature of the INFO54 block.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFO53:
                    m_value3 = DefaultValue[10];
                    m_value4 = DefaultValue[11];
                    m_value5 = DefaultValue[12];
                    m_value6 = DefaultValue[13];
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    m_value3 = DefaultValue[1];
                    m_value4 = DefaultValue[2];
                    m_value5 = DefaultValue[3];
                    m_value6 = DefaultValue[4];
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    m_value3 = DefaultValue[28];
                    m_value4 = DefaultValue[29];
                    m_value5 = DefaultValue[30];
                    m_value6 = DefaultValue[31];
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    m_value3 = DefaultValue[19];
                    m_value4 = DefaultValue[20];
                    m_value5 = DefaultValue[21];
                    m_value6 = DefaultValue[22];
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    m_value3 = DefaultValue[37];
                    m_value4 = DefaultValue[38];
                    m_value5 = DefaultValue[39];
                    m_value6 = DefaultValue[40];
                    if (m_value3 == m_value4 && m_value4 == m_value5 && m_value5 == m_value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFO58:
                    m_value = DefaultValue[0];
                    m_value2 = DefaultValue[8];
                    if ((m_value & 0xF0) == 0 || m_value2 < 40)
                        return false;
                    break;
            }


            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            // Returns 0 for every channel, so the power-card strings below are fixed values.
            return 0;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            string m_value = "";
            double value = getPowerCardValue(pw);
            // value×8 with four decimals. With getPowerCardValue at 0 this gives 0.0000.
            m_value = (value * 8).ToString("#0.0000");
            return m_value;
        }

        public override string getPowerCardAmpValue()
        {
            double m_value1 = 0;
            double m_value2 = 0;
            double m_value3 = 0;
            double m_value4 = 0;

            m_value1 = getPowerCardValue((int)POWERCARD.V1);
            m_value2 = (getPowerCardValue((int)POWERCARD.V2));
            m_value3 = (getPowerCardValue((int)POWERCARD.V3));

            // With all three inputs 0 the sum is 1 + 0 + (1 - 80.832/88.9467) = 1.0912, formatted
            // as 01.09 A.
            m_value1 = m_value1 * 8 / 54.214 + 1;
            m_value2 = m_value2 * 8 / 52.56959;
            m_value3 = (m_value3 * 8 - 80.832) / 88.9467 + 1;
            m_value4 = m_value1 + m_value2 + m_value3;

            string value = String.Format("{0:00.00} A", m_value4);
            return value;
        }

        public override string getPowerCardWattValue()
        {
            double m_value1 = 0;
            double m_value2 = 0;
            double m_value3 = 0;
            double m_value4 = 0;

            m_value1 = getPowerCardValue((int)POWERCARD.V1);
            m_value2 = (getPowerCardValue((int)POWERCARD.V2));
            m_value3 = (getPowerCardValue((int)POWERCARD.V3));

            // The same terms are scaled by 3.3, 5 and 12. With inputs 0 the sum is 3.3 + 0 +
            // 0.0912×12 = 4.39, formatted as 04.39 W.
            m_value1 = (m_value1 * 8 / 54.214 + 1) * 3.3;
            m_value2 = m_value2 * 8 / 52.56959 * 5;
            m_value3 = ((m_value3 * 8 - 80.832) / 88.9467 + 1) * 12;

            m_value4 = m_value1 + m_value2 + m_value3;
            string value = String.Format("{0:00.00} W", m_value4);
            return value;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double val = 0;
            val = getPowerCardValue(pw);
            // Non-positive readings give 0 before formatting, so a channel reading 0 yields 00.00
            // W.
            if (val > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        val = (val * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        val = val * 8 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        val = ((val * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                val = 0;
            string value = String.Format("{0:00.00} W", val);
            return value;
        }

        #region End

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
            // Mode 0 sets the first phase item to a count read from SystemInfor and the others to
            // position 1. Modes 1 and 2 set every phase item to 0. Modes 0 and 1 restore vtt, and
            // mode 2 uses one position below it. setPhase needs labels for INFO60..65, which are
            // empty, and vttVol stays -1 without a VTT label, so none of these calls reach
            // hardware here.
            switch (GPMode)
            {
                case 0:
                    {
                        //Performance
                        if (SystemInfor((int)SYSTEMINFOR.INFO60, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO60, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.INFO68, 8)));
                        if (SystemInfor((int)SYSTEMINFOR.INFO61, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO61, 1);
                        if (SystemInfor((int)SYSTEMINFOR.INFO62, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO62, 1);
                        if (SystemInfor((int)SYSTEMINFOR.INFO63, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO63, 1);
                        if (SystemInfor((int)SYSTEMINFOR.INFO64, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO64, 1);
                        if (SystemInfor((int)SYSTEMINFOR.INFO65, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO65, 1);

                        if (vttVol >= 0 && vtt >= 0)
                            setVol(vttVol, vtt);
                    }
                    break;

                case 1:
                    {
                        //EasySave
                        if (SystemInfor((int)SYSTEMINFOR.INFO60, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO60, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO61, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO61, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO62, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO62, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO63, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO63, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO64, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO64, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO65, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO65, 0);

                        if (vttVol >= 0 && vtt >= 0)
                            setVol(vttVol, vtt);
                    }
                    break;

                case 2:
                    {
                        //Power Saving
                        if (SystemInfor((int)SYSTEMINFOR.INFO60, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO60, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO61, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO61, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO62, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO62, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO63, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO63, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO64, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO64, 0);
                        if (SystemInfor((int)SYSTEMINFOR.INFO65, 0) != "")
                            setPhase((int)SYSTEMINFOR.INFO65, 0);

                        // vtt >= 1 keeps vtt - 1 a valid table position.
                        if (vttVol >= 0 && vtt >= 1)
                            setVol(vttVol, vtt - 1);
                    }
                    break;
            }
        }

        #endregion GPMode

        #region OCMode

        public override double getPowerSaving(bool bHWAction = false)
        {
            int foutt = (int)getIout(bHWAction);
            // for testing, descrete iin value
            if (foutt > 100) foutt = 90;

            double _curEff = getEfficiency(bHWAction);
            Random rnd = new Random();
            int divisor = rnd.Next(1, 10);
            if (_curEff < 0)
                _curEff = 2 / divisor;
            return _curEff;
        }

        public override string getPowerSavingValue()
        {
            string value = "";
            // Formats getPowerSaving() with one decimal and a percent sign, e.g. 90 gives 90.0 %.
            value = String.Format("{0:00.0} %", getPowerSaving());
            return value;
        }
        #endregion OCMode


        public override void setOCMode(int _mode)
        {
            OCMode = _mode;

        }

        public override int getOCMode()
        {
            return OCMode;
        }

        #region LED

        public override bool checkOCGenie(bool bHWAction = false)
        {
            // With bHWAction true, m_OCGenie is set to 0, so the result is true. With false the
            // method returns false and does not touch the field.
            bool _isError = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                _isError = (m_OCGenie == 1) ? false : true;
            }
            return _isError;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool _off;

            // Returns true when the LED is off, the inverse of the cached on-state. Unknown LED
            // ids return false.
            switch (LED)
            {
                case (int)SYSTEMINFOR.INFO67:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO67, 0) != "")
                    {
                        m_Led1 = true;
                    }
                    _off = !m_Led1;
                    break;

                case (int)SYSTEMINFOR.INFO68:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO68, 0) != "")
                    {
                        // Enables the GPIO with hw_enableGPIO(5, 1) before reading its output
                        // state. SystemInfor(INFO68, 0) is built from the INFO60 label, which is
                        // empty, so this read is skipped.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    _off = !m_Led2;
                    break;

                case (int)SYSTEMINFOR.INFO69:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO69, 0) != "")
                    {
                        m_Led3 = true;
                    }
                    _off = !m_Led3;
                    break;

                case (int)SYSTEMINFOR.INFO70:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO70, 0) != "")
                    {
                        m_Led4 = true;
                    }
                    _off = !m_Led4;
                    break;

                case (int)SYSTEMINFOR.INFO71:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO71, 0) != "")
                    {
                        m_Led5 = true;
                    }
                    _off = !m_Led5;
                    break;

                case (int)SYSTEMINFOR.INFO72:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO72, 0) != "")
                    {
                        m_Led6 = true;
                    }
                    _off = !m_Led6;
                    break;

                case (int)SYSTEMINFOR.INFO73:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFO73, 0) != "")
                    {
                        m_Led7 = true;
                    }
                    _off = !m_Led7;
                    break;

                default:
                    _off = false;
                    break;
            }
            return _off;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.INFO67:
                    if (SystemInfor((int)SYSTEMINFOR.INFO67, 0) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.INFO68:
                    if (SystemInfor((int)SYSTEMINFOR.INFO68, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;

                case (int)SYSTEMINFOR.INFO69:
                    if (SystemInfor((int)SYSTEMINFOR.INFO69, 0) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.INFO70:
                    if (SystemInfor((int)SYSTEMINFOR.INFO70, 0) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.INFO71:
                    if (SystemInfor((int)SYSTEMINFOR.INFO71, 0) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.INFO72:
                    if (SystemInfor((int)SYSTEMINFOR.INFO72, 0) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.INFO73:
                    if (SystemInfor((int)SYSTEMINFOR.INFO73, 0) != "")
                    {
                    }
                    break;
            }
        }

        #endregion LED


        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double iTemp;
            // Two quadratic fits chosen by the top bit of the raw byte. Examples: 0 → 60, 64 →
            // 111, 128 → 48 after truncation.
            if (MOSTemp < 0x80)
                iTemp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                iTemp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)iTemp;
        }
        #endregion End


        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }

            // Floors the cached value at zero. The bHWAction block above makes no read.
            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            // Returns the cached current floored at zero.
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

        public override double getPin(bool bHWAction = false)
        {
            // Input power as the product of the two getters, called with the same bHWAction.
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0;
            double Piin = getPin(bHWAction);
            double Piout = getPout(bHWAction);

            // Output power over input power as a percentage, e.g. Pin 50 and Pout 45 give 90.
            // Results above 100 are reported as 90 and negatives as 0.
            value = Piout / Piin * 100;
            if (value > 100)
                value = 90;
            return Math.Max(value, 0);
        }

        public override string getPoutValue()
        {
            string value = "";
            // Three decimals with a W suffix, read from the cached values.
            value = String.Format("{0:00.000} W", getPout());
            return value;
        }

        public override string getEfficiencyValue()
        {
            string value = "";
            value = String.Format("{0:00.0} %", getEfficiency());
            return value;
        }

        public override bool checkCPUAutoPhase()
        {
            // getPhase1 builds its bit 4 from this result: 0 when it returns true, 1 otherwise.
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// 获取相数
        /// </summary>
        /// <param name="Phase">相数名称</param>
        /// <param name="sPhase">相数显示值</param>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            // Returns the raw phase value and sets a display string. INFO60 shows the low nibble
            // as "N phase". INFO61..65 use the value shifted right four bits as a position in
            // csPhase2To6, so a value of 32 or more throws. With the labels empty, m_Phase1..6
            // keep 0.
            int m_value = 0;

            switch (Phase)
            {
                case (int)SYSTEMINFOR.INFO60:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFO60, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    m_value = m_Phase1;
                    sPhase = (int)Convert.ToInt32(m_value & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.INFO61:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFO61, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    m_value = m_Phase2;
                    sPhase = csPhase2To6[(m_value >> 4)];
                    break;
                case (int)SYSTEMINFOR.INFO62:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFO62, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    m_value = m_Phase3;
                    sPhase = csPhase2To6[(m_value >> 4)];
                    break;
                case (int)SYSTEMINFOR.INFO63:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFO63, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    m_value = m_Phase4;
                    sPhase = csPhase2To6[(m_value >> 4)];
                    break;
                case (int)SYSTEMINFOR.INFO64:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFO64, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    m_value = m_Phase5;
                    sPhase = csPhase2To6[(m_value >> 4)];
                    break;
                case (int)SYSTEMINFOR.INFO65:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFO65, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    m_value = m_Phase6;
                    sPhase = csPhase2To6[(m_value >> 4)];
                    break;
                case (int)SYSTEMINFOR.INFO135:
                    {
                        if (bHWAction)
                        {
                            // Needs INFO60 to read "CPU Phase Mode" or "CPU Phase". res copies
                            // m_value, which is still 0 at this point, so a match reports Auto and
                            // m_svid 0.
                            if (SystemInfor((int)SYSTEMINFOR.INFO60, 0) == "CPU Phase Mode"
                                || SystemInfor((int)SYSTEMINFOR.INFO60, 0) == "CPU Phase"
                                )
                            {
                                int res = m_value;
                                if (res == 0x00)
                                {
                                    m_svid = 0x00;
                                    sPhase = "Auto";
                                }
                                else
                                {
                                    m_svid = 0x02;
                                    sPhase = "Disabled";
                                }
                            }
                        }
                        m_value = m_svid;
                    }
                    break;

            }
            return m_value;
        }

        private int getPhase1()
        {
            // Bit 4 is 0 when auto phase is on and 1 otherwise. The low nibble is 2 plus the three
            // pin readings: with auto on and pins reading 1, 0, 1 the result is 0x04 (4 phase);
            // with auto off it is 0x14.
            int iResult = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int iValue = 0x02;
            int pin0 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int pin1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int pin2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            iValue += (pin0 + pin1 + pin2);
            return (iResult + iValue);
        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C decides the result: set gives 0, clear gives 1. Either way
            // getPhase's shift by four yields position 0.
            byte iValue = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            iValue &= 0x01;
            return iValue == 0x01 ? 0 : 1;
        }

        private int getPhase3()
        {

            // Fixed result, shifted to position 0 (Auto) by getPhase.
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
            // Each case needs its label. The labels for INFO60..65 are empty, and only setPhase1
            // reaches hardware once a label exists; setPhase2..6 are empty.
            switch (Phase)
            {
                case (int)SYSTEMINFOR.INFO60:
                    if (SystemInfor((int)SYSTEMINFOR.INFO60, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFO61:
                    if (SystemInfor((int)SYSTEMINFOR.INFO61, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFO62:
                    if (SystemInfor((int)SYSTEMINFOR.INFO62, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFO63:
                    if (SystemInfor((int)SYSTEMINFOR.INFO63, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFO64:
                    if (SystemInfor((int)SYSTEMINFOR.INFO64, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFO65:
                    if (SystemInfor((int)SYSTEMINFOR.INFO65, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Sends the phase count to uP1618 at the CPU_PHASE address together with the apsconfig
            // bytes.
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
        /// 获取CMOS状态
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // CMOS bytes are read from bank 0x72. A BitArray built from one byte holds bit 0
            // (least significant) at index 0, so index n is bit n. An unknown FuncType returns 0
            // and leaves sFunc unchanged.
            byte res = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.INFO0:
                    {
                        int GPClockModeIndex = 5;
                        byte GPClockMode = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        byte[] varArray = { GPClockMode };
                        BitArray tmpArray = new BitArray(varArray);
                        // Bit 5 of byte 0xEC.
                        res = (tmpArray[GPClockModeIndex] == true ? (byte)1 : (byte)0);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO1:
                    {
                        int bit_phase = 4;

                        byte GPClockMode = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        byte[] varArray = { GPClockMode };
                        BitArray varArray_t = new BitArray(varArray);

                        bool[] tmpArray = new bool[varArray_t.Count];
                        varArray_t.CopyTo(tmpArray, 0);

                        byte[] src = tmpArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        // Bit 4 of byte 0xEC, read through a bool[] to byte[] copy. The result
                        // equals the BitArray's index 4.
                        byte bPhaseMode = src[bit_phase];
                        res = bPhaseMode;
                        break;
                    }
                case (int)SYSTEMINFOR.INFO2:
                    {
                        res = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                        // Low six bits of byte 0xED. The top two are the flags setCMOSFunc(INFO2)
                        // sets on every write.
                        res &= 0x3F;
                        string cpuName = "";
                        string cpuModel = "";
                        string cpuDes = "";
                        Class_MSICPUService.getCPUInfo_Name(ref cpuName, ref cpuModel, ref cpuDes);
                        // For the CPU model compared here, values up to 27 read as 27.
                        if (cpuModel.ToUpper() == "2600K" && res <= 27)
                            res = 27;
                    }
                    break;
                case (int)SYSTEMINFOR.INFO3:
                    {
                        int xValue = 6;

                        sFunc = vt.PLLOverride[0];
                        byte tmpValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));

                        // The top two bits of byte 0xD8 pick the PLLOverride string: 0x85 → 2 →
                        // Enabled. A value of 3 has no string, so sFunc stays at the first entry.
                        res = (byte)(tmpValue >> xValue);
                        if (res < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[res];
                    }
                    break;
                case (int)SYSTEMINFOR.INFO5:
                    {
                        int bit_pos = 7;
                        int svidModeIndex = 1;

                        byte SVIDMode = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        byte[] varArray = { SVIDMode };
                        BitArray varArray_t = new BitArray(varArray);
                        // sFunc reflects bit 1 of byte 0xEC, which setCMOSFunc(INFO5) sets when
                        // ValueToSet > 0. The returned byte is bit 7.
                        sFunc = varArray_t[svidModeIndex] ? "1" : "0";

                        res = (byte)(varArray_t.Get(bit_pos) ? 1 : 0);
                    }
                    break;
                default:
                    break;

            }
            return res;
        }

        /// <summary>
        /// 设置CMOS状态
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {

            // Each case reads a CMOS byte, changes bits and writes it back. INFO1, INFO2, INFO4
            // and INFO5 then write 0x86 to I/O port 0xB2, while INFO0 and INFO3 do not. INFO0 and
            // INFO1 store ValueToSet as a single bit, so it must be 0 or 1; INFO2 and INFO3 use it
            // as a number.
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.INFO0:
                    {//GPMode
                        // Bit 1 when the board label is P67, otherwise bit 3. Bit 2 is set on
                        // every write.
                        int bit_pos = (SystemInfor((int)SYSTEMINFOR.INFO129, 0).ToUpper() == "P67") ? 1 : 3;
                        int bit_protect = 2;

                        byte GPClockMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        byte[] varArray = { GPClockMode };
                        BitArray varArray_t = new BitArray(varArray);


                        bool[] tmpArray = new bool[varArray_t.Count];
                        varArray_t.CopyTo(tmpArray, 0);

                        byte[] src = tmpArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        src[bit_pos] = ValueToSet;
                        src[bit_protect] = 1;

                        // src holds bit 0 first. Reversing puts bit 7 first, so the left-shifting
                        // Aggregate rebuilds the byte in its original order. Example: read 0x00,
                        // bit_pos 3 and ValueToSet 1 give bits 3 and 2, i.e. 0x0C. A ValueToSet of
                        // 2 would also set the next higher bit.
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(src);
                        Int32 ret = src.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, ret);

                        break;
                    }
                case (int)SYSTEMINFOR.INFO1:
                    {//PLLOverrideMode 0-Auto 1-Disabled 2-Enabled
                        // Bit 4 takes ValueToSet and bit 5 is set on every write, both in byte
                        // 0xEC, rebuilt the same way as the INFO0 case.
                        int bit_phase = 4;//phase
                        int bit_protect = 5; //modify protect
                        byte GPClockMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        byte[] varArray = { GPClockMode };
                        BitArray varArray_t = new BitArray(varArray);


                        bool[] tmpArray = new bool[varArray_t.Count];
                        varArray_t.CopyTo(tmpArray, 0);

                        byte[] src = tmpArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        src[bit_phase] = ValueToSet;
                        src[bit_protect] = 1;

                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(src);
                        Int32 ret = src.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, ret);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO2:
                    {
                        // Sets bits 7 and 6 on top of the value: 27 becomes 27 | 0xC0 = 0xDB.
                        // getCMOSFunc(INFO2) masks them off again with 0x3F.
                        int position = 7;
                        int _value = (int)Convert.ToDouble(ValueToSet);
                        _value |= (int)(1 << position);
                        int position2 = 6;
                        _value |= (int)(1 << position2);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, _value);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO3:
                    {
                        byte ratioValue;

                        ratioValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                        // Keeps the low six bits of byte 0xD8, places ValueToSet in bit 6 and up,
                        // and sets bit 0. Example: read 0x24 with ValueToSet 2 gives 0x80 | 0x24 |
                        // 0x01 = 0xA5, and getCMOSFunc(INFO3) then reads 0xA5 >> 6 = 2.
                        ratioValue &= 0x3F;
                        int pos = (int)Convert.ToDouble(ValueToSet);
                        pos = pos << 6 | ratioValue;
                        pos = pos | 0x01;

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, pos);
                        break;
                    }
                case (int)SYSTEMINFOR.INFO4:
                    {
                        int bit_phase = 4;

                        byte PhaseMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        byte[] varArray = { PhaseMode };
                        BitArray tmpArray = new BitArray(varArray);
                        // Only bit 4 is forced on. ValueToSet is not used in this case.
                        tmpArray[bit_phase] = true;

                        int[] rtnValue = new int[1];
                        // CopyTo into an int[] packs index n into bit n of the first int, so the
                        // written value is the changed byte.
                        tmpArray.CopyTo(rtnValue, 0);

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, rtnValue[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO5:
                    {
                        int SVIDModeIndex = 4;

                        byte SVIDMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        byte[] varArray = { SVIDMode };
                        BitArray tmpArray = new BitArray(varArray);
                        // Clears bits 0 and 6, sets bits 2 and 4, and copies ValueToSet > 0 into
                        // bits 1 and 5. Bits 3 and 7 are kept as read. From 0x00, ValueToSet 1
                        // gives 0x36 and ValueToSet 0 gives 0x14.
                        tmpArray[0] = false;
                        tmpArray[1] = (ValueToSet > 0 ? true : false);
                        tmpArray[2] = true;
                        tmpArray[SVIDModeIndex] = true;
                        tmpArray[5] = (ValueToSet > 0 ? true : false);
                        tmpArray[6] = false;

                        int[] rtnValue = new int[1];
                        tmpArray.CopyTo(rtnValue, 0);

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, rtnValue[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
            }
        }

        public override void setVol(int Vol, int pos)
        {

            // pos is a position in the item's table, as returned by getVol or getVolDefault, and
            // an out-of-range pos throws from the list indexer. Mailbox items pass the table value
            // on, and bus items write the code stored at that position.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFO4:
                    // The -1 Auto entry of RingRatio is passed to setRingMutilper as is.
                    if (SystemInfor((int)SYSTEMINFOR.INFO4, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    if (SystemInfor((int)SYSTEMINFOR.INFO7, 0) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    if (SystemInfor((int)SYSTEMINFOR.INFO8, 0) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.INFO9:
                    if (SystemInfor((int)SYSTEMINFOR.INFO9, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.INFO10:
                    if (SystemInfor((int)SYSTEMINFOR.INFO10, 0) != "")
                    {
                        // Writes the code at that position, e.g. position 7 writes code 0, the
                        // 105000 entry.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO11:
                    if (SystemInfor((int)SYSTEMINFOR.INFO11, 0) != "")
                    {

                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO12:
                    if (SystemInfor((int)SYSTEMINFOR.INFO12, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO14:
                    {
                        // The GPIO enable runs before the label check. With the INFO14..17 labels
                        // empty, it is the only write these cases make.
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.INFO14, 0) != "")
                        {
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.INFO15:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.INFO15, 0) != "")
                        {
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.INFO16:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.INFO16, 0) != "")
                        {
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.INFO17:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.INFO17, 0) != "")
                        {
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);

                        }
                        break;
                    }
                case (int)SYSTEMINFOR.INFO18:
                    if (SystemInfor((int)SYSTEMINFOR.INFO18, 0) != "")
                    {
                        // The GT value goes to the mailbox through setGTVol; -1 (Auto) is sent as
                        // 0.
                        setGTVol((int)vt.DDRRef5[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO19:
                    if (SystemInfor((int)SYSTEMINFOR.INFO19, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO20:
                    if (SystemInfor((int)SYSTEMINFOR.INFO20, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO24:
                    if (SystemInfor((int)SYSTEMINFOR.INFO24, 0) != "")
                    {
                        // Mailbox indexes as in getVol: INFO24 → 0, INFO25 → 2, INFO26 → 1, then
                        // 3, 4 and 5.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO25:
                    if (SystemInfor((int)SYSTEMINFOR.INFO25, 0) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO26:
                    if (SystemInfor((int)SYSTEMINFOR.INFO26, 0) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO27:
                    if (SystemInfor((int)SYSTEMINFOR.INFO27, 0) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO28:
                    if (SystemInfor((int)SYSTEMINFOR.INFO28, 0) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFO29:
                    if (SystemInfor((int)SYSTEMINFOR.INFO29, 0) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;

            }
        }

        private void setVol1(int pos)
        {
            // Converts hundred-thousandths to 1/1024 steps with rounding: 120000 →
            // (122880000/10000 + 5)/10 = 1229, the inverse of getVCoreOffset's decoding. Negative
            // values, such as the Auto entry, send 0.
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10), false);
        }

        private void setSVIDVol(int Vol)
        {
            // 180000 → (18432 + 5)/10 = 1843, which getSVIDOffset decodes back to 180000.
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10), false);
        }

        private void setRingVol(int Vol)
        {
            // Same conversion as setVol1, sent to mailbox index 2.
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10), false);
        }

        private void setGTVol(int Vol)
        {
            // Same conversion, sent to mailbox index 1, which getGTOffset reads.
            Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10), false);
        }
        private void setVolOffset(int Vol, int Offset)
        {
            // Offset 0 is sent as 0 and 5000 becomes (512 + 5)/10 = 51. Negative offsets go
            // through the same formula, so -5000 becomes -50 with truncation toward zero.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }
        #endregion END

        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a label or a small setting per item id. An empty string means the item is
            // not offered, and many methods test for that before touching hardware. index matters
            // only for the LED and picture items (INFO67, 68, 69, 101, 102, 104, 105, 109).
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.INFO128:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.INFO129:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.INFO130:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.INFO131:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.INFO132:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.INFO133:
                    result = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.INFO3:
                    break;
                case (int)SYSTEMINFOR.INFO4:
                    // The ring item is labelled only when the last RingRatio entry is 80. This
                    // throws while RingRatio is empty, so buildTable must have run first.
                    result = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.INFO5:
                    result = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.INFO1:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.INFO2:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.INFO134:
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.INFO6:
                    result = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.INFO33:
                case (int)SYSTEMINFOR.INFO36:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.INFO7:
                    result = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO8:
                    result = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO9:
                    result = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO10:
                    result = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO11:
                    result = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO12:
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO13:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.INFO14:
                case (int)SYSTEMINFOR.INFO15:
                case (int)SYSTEMINFOR.INFO16:
                case (int)SYSTEMINFOR.INFO17:
                    break;
                case (int)SYSTEMINFOR.INFO18:
                    result = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO19:
                case (int)SYSTEMINFOR.INFO20:
                    break;
                case (int)SYSTEMINFOR.INFO24:
                    result = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFO25:
                    result = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFO26:
                    result = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFO27:
                    result = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFO28:
                    result = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFO29:
                    result = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFO39:
                    result = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO40:
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO41:
                    result = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO42:
                    result = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO43:
                    result = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO44:
                    result = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO45:
                    result = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.INFO30:
                    break;
                case (int)SYSTEMINFOR.INFO53:
                    result = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.INFO54:
                    result = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.INFO55:
                    result = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.INFO56:
                    result = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.INFO57:
                    result = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.INFO58:
                    break;

                case (int)SYSTEMINFOR.INFO60:
                    break;
                case (int)SYSTEMINFOR.INFO61:
                    break;
                case (int)SYSTEMINFOR.INFO62:
                    break;
                case (int)SYSTEMINFOR.INFO63:
                    break;
                case (int)SYSTEMINFOR.INFO64:
                    break;
                case (int)SYSTEMINFOR.INFO65:
                    break;
                case (int)SYSTEMINFOR.INFO67:
                    {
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
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.INFO68:
                    {
                        switch (index)
                        {
                            default:
                                // INFO68 and INFO69 take their names from the INFO60 and INFO61
                                // labels, which are empty, so these return an empty string.
                                // Indices 6 to 10 return numbers as strings, and runGPMode reads
                                // index 8 of INFO68 as a phase count.
                                if (SystemInfor((int)SYSTEMINFOR.INFO60, index) != "")
                                    result = SystemInfor((int)SYSTEMINFOR.INFO60, index) + " " + "LED";
                                else
                                    result = "";
                                break;
                            case 2:
                                if (SystemInfor((int)SYSTEMINFOR.INFO60, index) != "")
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
                    }
                    break;
                case (int)SYSTEMINFOR.INFO69:
                    {
                        switch (index)
                        {
                            default:
                                if (SystemInfor((int)SYSTEMINFOR.INFO61, index) != "")
                                    result = SystemInfor((int)SYSTEMINFOR.INFO61, index) + " " + "LED";
                                else
                                    result = "";
                                break;
                            case 2:
                                if (SystemInfor((int)SYSTEMINFOR.INFO61, index) != "")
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
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.INFO102:
                    {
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
                    }
                    break;
                case (int)SYSTEMINFOR.INFO101:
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
                case (int)SYSTEMINFOR.INFO104:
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
                case (int)SYSTEMINFOR.INFO105:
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
                case (int)SYSTEMINFOR.INFO109:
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
                case (int)SYSTEMINFOR.INFO110:
                    break;
                case (int)SYSTEMINFOR.INFO112:
                    break;
                case (int)SYSTEMINFOR.INFO113:
                    break;
                case (int)SYSTEMINFOR.INFO114:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.INFO115:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.INFO117:
                    break;
                case (int)SYSTEMINFOR.INFO118:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.INFO119:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.INFO121:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.INFO122:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.INFO123:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.INFO126:
                    result = "Killer";
                    break;
                case (int)SYSTEMINFOR.INFO138:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.INFO140:
                    // Bit 7 of get_NewBios decides the flag. Convert.ToByte throws for values
                    // above 255.
                    byte temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = temp >> 7 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.INFO139:
                    // Bit 6 of get_NewFlag decides the flag, after masking with 0x40.
                    byte temp2 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    temp2 &= 0x40;
                    result = (temp2 >> 6 == 1) ? "1" : "";
                    break;
            }
            return result;
        }

        #region Function
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // slTemp is passed by reference and shared with GetBIOSB, so the service can keep data
            // between the two calls.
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
            // The setters forward to the BIOS data service. WriteBIOS and SCEWinSetValue then
            // apply what was set.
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
        /// <summary>
        /// Ids that GetTimingRange sends to ddrtiming. CH1 takes the next value, 28100001.
        /// </summary>
        public enum DRAM_TIMING
        {
            BClock = 28100000,
            CH1
        }
    }
}
