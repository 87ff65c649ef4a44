/*
 * Exposes one mainboard's CPU ratios, voltages, temperatures, fan control, phase settings, CMOS
 * flags and BIOS settings by delegating to hardware service objects created in the constructor.
 * The constructor first builds per-item option tables in parallel through buildTable, then scans
 * for a VTT item and loads SuperIO defaults. After that, getVolCount lists the table entries,
 * getVol turns a hardware reading into a table position returned through pos1, and setVol takes
 * such a position and writes the matching raw value. Many getters cache their last reading in a
 * private field and only touch hardware when bHWAction is true and SystemInfor returns a non-empty
 * label for the item. Fan writes raise bsetFanControl so that several fan readers skip or wait
 * until the write has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommandCenter.Class;
using CommandCenter.DDR.Timing;
using CommandCenter.CPU;

namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Callers name items by SYSTEMINFOR values cast to int. Most switches below ignore items they
    /// do not list and leave their starting value (0, -1, false or an empty string). Voltages are
    /// kept as integers in table units and only divided by VOLT_UNIT when shown, so a stored 120000
    /// is displayed as 1.2000.
    /// </summary>
    class MS7851_2 : Mainboard
    {
        /// <summary>
        /// Define the highest level of the voltage
        /// </summary>
        private const int VOLTAGE = 0;
        /// <summary>
        /// Define the Overvoltage value
        /// </summary>
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Define the voltage unit
        /// </summary>
        private const int VOLT_UNIT = 100000;
        /// <summary>
        /// Define the voltage step counts
        /// </summary>
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Define the listo f device's slave address
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Define the CLOCK_GEN port
            /// </summary> 
            CLOCK_GEN = 0xd2,
            /// <summary>
            /// Define the VOL1_SLV port
            /// </summary>  
            VOL1_SLV = 0xff,
            /// <summary>
            /// Define the VOL1_PORT port
            /// </summary>  
            VOL1_PORT = 0xff,
            /// <summary>
            /// The VOL and REFVOL members are slave/port pairs: getVol reads with ByteRead(slave,
            /// port) and setVol writes with ByteWrite(slave, port, value). Several members share a
            /// number, which C# enums allow; the code only casts members to int or byte and never
            /// turns a duplicated number back into a name, so the duplicates cause no ambiguity
            /// here.
            /// </summary>
            VOL2_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
            /// <summary>
            /// The VOL4, VOL5 and VOL6 pairs back the SMB-coded voltage items. The byte read from
            /// the pair is looked up in the matching ToSMBVal list, and setVol writes the ToSMBVal
            /// entry at the chosen position back to the same pair.
            /// </summary>
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x01,
            VOL5_SLV = 0x20,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            /// <summary>
            /// REFVOL1 to REFVOL4 and REFVOL6 all share the DDRRefToSMBVal and DDRRef lists in
            /// getVol and setVol. Between these five reference items only the slave/port pair
            /// differs.
            /// </summary>
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,
            /// <summary>
            /// DDRREF5 does not use this pair. getVol reads that item through getGTOffset, and
            /// setVol writes it through setGTVol on the CPU mailbox.
            /// </summary>
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,
            /// <summary>
            /// CPU_PHASE is cast to byte and passed, together with apsconfig, to the phase helper
            /// by checkCPUAutoPhase and setPhase1.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Define the list of DrMOS Temperature items
        /// </summary>
        private enum DRMOSTEMP
        {
            DRMOS1 = 17,
            DRMOS2 = 18,
            DRMOS3 = 19,
            DRMOS4 = 20,
            DRMOS5 = 21,
            DRMOS6 = 22,
            DRMOS7 = 23,
            DRMOS8 = 24,
            DRMOS9 = 25,
            DRMOS10 = 26,
        }
        /// <summary>
        /// Define the list of Power Card items
        /// </summary>
        private enum POWERCARD
        {
            /// <summary>
            /// These are the pw ids that the amp and watt methods pass to getPowerCardValue.
            /// getPowerCardWattValue(int) picks its per-rail formula by matching pw against them.
            /// </summary>
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }
        /// <summary>
        /// Define the list of Voltage Threshold items
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel compares table entries against the Upper values and the FSB pair in
            /// table units, so Vol4_Upper 130000 is 1.3000 after the VOLT_UNIT division.
            /// getWarningLevel repeats the Upper numbers as literals instead of reading this enum.
            /// A change made here must therefore be repeated there, or the warning index and the
            /// warning test drift apart.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// The Upper checks use &gt;=, so an entry exactly equal to 230000 already counts as a
            /// warning.
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 0000,

            Vol2_Upper = 130000,
            Vol2_Lower = 0000,

            Vol3_Upper = 120000,
            Vol3_Lower = 0000,

            Vol4_Upper = 130000,
            Vol4_Lower = 0000,

            Vol5_Upper = 180000,
            Vol5_Lower = 0000,

            Vol6_Upper = 180000,
            Vol6_Lower = 0000,

            RefVol_Upper = 80000,
            RefVol_Lower = 0000,

            RefVol5_Upper = 120000,
            RefVol5_Lower = 0000,

            /// <summary>
            /// The offset limits use the same units as the VolOffset tables, which step by 500.
            /// That places 5000 at index 10, 10000 at index 20 and 20000 at index 40.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000,
        }

        /// <summary>
        /// Cached voltages in table units. getVol refreshes these when bHWAction is true and the
        /// item has a label, and snaps them to a table entry where a match exists; otherwise it
        /// returns them unchanged.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;
        /// <summary>
        /// Each reference cache holds a DDRRef or DDRRef5 entry chosen by getVol, from an SMB byte
        /// or from a mailbox reading.
        /// </summary>
        private long m_RefVol1;
        private long m_RefVol2;
        private long m_RefVol3;
        private long m_RefVol4;
        private long m_RefVol5;
        private long m_RefVol6;
        /// <summary>
        /// Offsets are cached exactly as getVolOffset returns them, already multiplied by 100.
        /// getVol then looks them up in the VolOffset tables by exact value, so a reading that is
        /// not a multiple of 500 leaves pos1 at -1.
        /// </summary>
        private long m_VolOffset1;
        private long m_VolOffset2;
        private long m_VolOffset3;
        private long m_VolOffset4;
        private long m_VolOffset5;
        private long m_VolOffset6;
        /// <summary>
        /// Stored multiplied by 100000 so that getVol's final division by VOLT_UNIT cancels the
        /// factor and returns the frequency itself.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw SuperIO readings from the last retry loop. getVol multiplies them by 100 and divides
        /// by VOLT_UNIT, a net division by 1000.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;

        /// <summary>
        /// Initialize private class member
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// Created once in the constructor. Several of these are handed to the CPU, DDR timing and
        /// phase helpers built there, so those helpers must not be constructed before the services
        /// they take.
        /// </summary>
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Serves the timing getters and setters. Its ranges are built in DelayLoading rather than
        /// in the constructor, so GetTimingRange on timing ids 81 or 0 depends on DelayLoading
        /// having run.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// buildTable asks this object to fill the GPU, ring, CPU ratio and base clock lists, and
        /// SystemInfor asks it whether the mailbox is locked. It must therefore exist before either
        /// of those runs.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper built in the constructor from the SMB and SuperIO services.
        /// checkCPUAutoPhase and setPhase1 call it.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;
        /// <summary>
        /// Last results of the sensor getters. Each is a SuperIO reading divided by 1000 and then
        /// multiplied by a fixed per-rail factor.
        /// </summary>
        private float m_CPUSensorVolt = 0

        , m_33SensorVolt = 0, m_5SensorVolt = 0, m_12SensorVolt = 0;

        /// <summary>
        /// getGPUSensorVolt stores its reading divided by 1000 here, with no further multiplier.
        /// </summary>
        private float m_GPUSensorVolt = 0;

        // GT multiplier
        private float m_GTMutilper = 0;

        // RING multiplier
        private float m_RingMutilper = 0;

        // CPU multiplier
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;

        /// <summary>
        /// Set by getCPUCoreAndThreadNumber. The per-core temperature, turbo ratio and ratio
        /// setters pass m_CoreNo on, so until that call has run they ask the CPU service for zero
        /// cores.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures that getTemp returns when bHWAction is false or the item has no
        /// label.
        /// </summary>
        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;
        /// <summary>
        /// MOS temperatures are only ever filled by getTemp.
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

        // CPU FAN Speed
        private int m_CPUFan = 0;
        // CPU2 FAN Speed
        private int m_CPUFan2 = 0;
        // System FAN1 Speed
        private int m_SYSFan1 = 0;
        // System FAN2 Speed
        private int m_SYSFan2 = 0;
        // System FAN3 Speed
        private int m_SYSFan3 = 0;
        // System FAN4 Speed
        private int m_SYSFan4 = 0;
        // System FAN5 Speed
        private int m_SYSFan5 = 0;

        // Input current value
        private double m_Iin = 0.00;
        // Output current value
        private double m_Iout = 0.00;
        // Input voltage value
        private double m_Vin = 0.00;
        // Output voltage value
        private double m_Vout = 0.00;

        // Phase 1
        private int m_Phase1 = 0;
        // Phase 2
        private int m_Phase2 = 0;
        // Phase 3
        private int m_Phase3 = 0;
        // Phase 4
        private int m_Phase4 = 0;
        // Phase 5
        private int m_Phase5 = 0;
        // Phase 6
        private int m_Phase6 = 0;

        /// <summary>
        /// getPhaseLED returns the negation of these fields, so a stored true is reported as false.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        /// <summary>
        /// The value the GT_MODE branch of getPhase returns.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// Selects the branch of runGPMode. Only 0, 1 and 2 have a branch; any other value makes
        /// runGPMode do nothing.
        /// </summary>
        private int GPMode = 0;

        private int OCMode = 0;

        /// <summary>
        /// Table position found by the constructor for the item whose label contains VTT. The value
        /// -1 means no such item was found, and runGPMode then skips its voltage write.
        /// </summary>
        private int vtt = -1;
        /// <summary>
        /// SYSTEMINFOR value of that VTT item, or -1 when none was found.
        /// </summary>
        private int vttVol = -1;
        /// <summary>
        /// Intialize other private member
        /// </summary>
        private string bios = "";
        /// <summary>
        /// Option strings filled by buildTable and handed out by getVolCount. csFanCtl's order 100,
        /// 75, 50, 25 matches the pos values 0 to 3 that setFanControl maps to the same
        /// percentages.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        /// <summary>
        /// Two labels, Auto then Disable, added by buildTable for PhaseAdjN.
        /// </summary>
        private List<string> csPhase1 = new List<string>();
        /// <summary>
        /// getPhase indexes this list with the high nibble of the phase value. That nibble must
        /// therefore stay below the list's count, which is two once buildTable has run.
        /// </summary>
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Passed unchanged to the phase helper by every auto-phase check and phase set.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit runs, and getFanLimit and setFanLimit index it directly.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by hw_getnDefaultValue at the end of the constructor. The default fan methods
        /// read fixed indexes up to 49: blocks at 0–8, 9–17, 18–26 and 36–44, plus 45–49. The list
        /// must therefore hold at least 50 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list for the core ratio and frequency fallbacks. Both clear it before refilling,
        /// so its contents only reflect the most recent fallback.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Scratch list that GetBIOS and GetBIOSB both pass to the BIOS data service.
        /// </summary>
        private List<string> slTemp = new List<string>();
        /// <summary>
        /// Set only by setMBID and returned by getMBID and getMBVER; nothing else in this class
        /// reads them.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";

        /// <summary>
        /// True only while setFanControl or setFanTempControl is writing. getFanControl and
        /// getFanTempControl poll it every 50 ms until it clears. getCPUFan, getCPUFan2 and
        /// getSYSFan1 to 3 keep their cached values while it is set.
        /// </summary>
        private bool bsetFanControl = false; //is set Fan Control Action Complete ??

        /// <summary>
        /// Order matters here. The comm service comes first because the CPU and DDR timing objects
        /// take it. The CPU object must exist before buildTable and SystemInfor run, and the tables
        /// must be built before the VTT scan calls getVol.
        /// </summary>
        public MS7851_2(string _sMB)
        {
            sMB = _sMB;

            // Initialize Motherboard communication interface
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL",
                  "H81",
                  0,
                  0,
                  1,
                  0,
                  0,
                  0x5c,
                  0x5a,
                  2
             );
            // The SuperIO, SMB, clock, CPU, BIOS data and DDR services are created before any
            // helper that receives them.
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9",
                  "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService,
                  Class_MSICPUService);

            // The chipset argument comes from SystemInfor. That branch returns a constant string
            // and touches no hardware, so it does not depend on anything built later in the
            // constructor.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService,
                  SystemInfor((int)SYSTEMINFOR.CHIPSET), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);


            // Runs buildTable for every integer from 0 to 60 on worker threads, logging each as a
            // SYSTEMINFOR name first. Integers that buildTable's switch does not list do nothing.
            // Parallel.For returns only after every iteration has finished, so the tables are
            // complete before the VTT scan.
            System.Threading.Tasks.Parallel.For(0, 61, (i) =>
                  {
                      Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                      buildTable(i);
                  }
            );

            // Looks for an item label containing VTT among the items from VOL1 to VOL6. With the
            // labels SystemInfor returns in this class, only VOL6 has a label, and it does not
            // contain VTT. vtt and vttVol therefore stay -1 unless those labels change.
            for (int i = (int)Mainboard.SYSTEMINFOR.VOL1; i <= (int)Mainboard.SYSTEMINFOR.VOL6; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // With bHWAction true, getVol reads the hardware and writes the matching table
                    // position into vtt. If several labels matched, the last match would win.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // Both builders append to their lists, so running them twice on one instance would
            // double the bytes passed to the phase helper.
            buildPhaseLimit();
            buildPhaseConfig();
            // Loads the SuperIO defaults that the getDefault fan methods index. Those methods must
            // not run before the constructor has reached this line.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        public override void DelayLoading()
        {
            // Builds the DDR timing ranges on demand, after construction, so the constructor does
            // not pay for it.
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when a caller passes only the id.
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
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        private void buildPhaseConfig()
        {
            // The three bytes are kept in this order; the phase helper receives the whole list on
            // each call.
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Initialize Fan limit array
        /// </summary>
        public override void initFanLimit()
        {
            // Five slots of 1000, for fan indexes 0 to 4. Calling this again appends five more
            // instead of resetting the existing ones.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }
        /// <summary>
        /// Get fan limit value
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            // Throws ArgumentOutOfRangeException if initFanLimit has not run or fanid is outside 0
            // to Count−1. setFanLimit has the same rule.
            return FanLimit[fanid];
        }
        /// <summary>
        /// Set fan limit value
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Get the timing range 
        /// </summary>
        /// <param name="Timing"> Desired timing</param>
        /// <param name="csItem"> return value</param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Timing ids 81 and 0 are answered by the DDR timing object, whose ranges come from
            // DelayLoading. Every other id goes to the DDR service.
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// Get the timing value
        /// </summary>
        /// <param name="Timing">Desired timing</param>
        /// <returns>Return value string</returns>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sTiming = "";
            // The DDR timing object's value for the channel is converted to a string with
            // ToString, so its numeric type decides the format.
            sTiming = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return sTiming;
        }
        /// <summary>
        /// Set the channel
        /// </summary>
        /// <param name="iChannel">Desired channel</param>
        public override void SetChannel(int iChannel)
        {
            // Sets the channel on the DDR timing object only; GetTimingValue and SetTimingValue
            // still take their own Channel argument.
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// Set the timing value
        /// </summary>
        /// <param name="Timing">Desired timing</param>
        /// <param name="value">Desired value</param>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int GetByte = 0;

            // Reads a value at a fixed physical address through the comm service.
            GetByte = Class_PELRAVELCommService.readMemory(0xFED15E00);

            // Bit 4 selects which of the two multiplier formulas applies. Bits 0–3 hold the ratio,
            // which is also passed back to the caller through ratio.
            int Mode = (GetByte & 0x10) >> 4;
            GetByte = (GetByte & 0xf);
            ratio = GetByte;
            // Mode 0 scales by 13333 and mode 1 by 10000. For ratio 8 and blck 100, mode 0 gives
            // ((8·2·13333)+5)·100/10000 = 2133.33, truncated to 2133, and mode 1 gives
            // 160000·100/10000 = 1600.
            if (Mode == 0)
                GetByte = (int)(((GetByte * 2 * 13333) + 5) * blck / 10000);
            else
                GetByte = (int)((GetByte * 2 * 10000) * blck / 10000);

            // The value was truncated to int above, so the returned float has no fractional part.
            return GetByte;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before they are multiplied. A 99.8 clock with
            // multiplier 35 therefore gives 99·35 = 3465, not 3493.
            int clock =
            (int)getCPUClock()
                  *
                  (int)getCPUMutilper();

            return clock;
        }

        /// <summary>
        /// Get the cpu multiper
        /// </summary>
        /// <returns>CPU multiper</returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // With bHWAction false this returns the cached value, which is 0 until some call
            // refreshes it. getCPUsetMutilper writes the same field, so whichever of the two
            // refreshed last decides what both return.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }

        /// <summary>
        /// Get the ring multiper
        /// </summary>
        /// <returns>ring multiper</returns>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // getRingMutilper shares m_RingMutilper, so a cached call to either returns
                // whatever the other stored last.
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }

            return m_RingMutilper;
        }

        /// <summary>
        /// Get the ring multiper
        /// </summary>
        /// <returns>ring multiper</returns>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Same shared cache as getRingsetMutilper, but refreshed from a different CPU
                // service call.
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }

            return m_RingMutilper;
        }

        /// <summary>
        /// Get the GT multiper
        /// </summary>
        /// <returns>GT multiper</returns>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint read = 0;

                // Sends a request to MSR 0x150 with 0x80000110 as the last argument, then reads
                // the same MSR back.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                uint value = Class_PELRAVELCommService.readMSR(0x150, ref read);
                // Only the low byte of the reply is kept as the ratio, so a reply ending in 0x16
                // gives 22.
                m_GTMutilper = (float)(value & 0x000000FF);
            }

            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            // The default comes from the CPU service, looked up by the key string. value stays 0
            // if the service leaves it untouched.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Refreshes the same field that getCPUMutilper returns.
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }

            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        public override void getDCPUlimit(ref List<float> value)
        {
            float pos = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            // Asks for a fresh core count. That call also updates m_CoreNo as a side effect.
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            for (int i = 0; i < CoreNo; i++)
            {
                // Appends one entry per core under the keys Core1Raiolimit, Core2Raiolimit and so
                // on. The caller's list is not cleared first, so repeated calls make it grow.
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref pos);
                value.Add(pos);
            }
        }

        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Stores the counts for later per-core calls; bHWAction is not consulted, so every
            // call goes to the CPU service.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        public override List<int> getCoreTemperature()
        {
            // Uses the core count from the last getCPUCoreAndThreadNumber call, which is 0 before
            // that call.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int CPUMaxTurboRatio = 0;

            // The CPU service fills TurboRatioLimit and the maximum ratio for m_CoreNo cores. The
            // int maximum is then cast to uint for the return.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CPUMaxTurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)CPUMaxTurboRatio;
        }
        /// <summary>
        /// turbo ratio
        /// </summary>
        /// <param name="TurboRatioLimit"></param>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Fills the caller's list for m_CoreNo cores, so getCPUCoreAndThreadNumber must have
            // run first.
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }
        /// <summary>
        /// Get Base Clock
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentBaseClock()
        {
            // These two getters are plain pass-throughs to the clock service, with no caching.
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        /// <summary>
        /// Get Frequency
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        /// <summary>
        /// Get Core Ratio
        /// </summary>
        /// <param name="iCoreNo"></param>
        /// <returns></returns>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // An empty reply from the clock service, or a negative first ratio, triggers a rebuild
            // of the list from the turbo ratio limits read from hardware.
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                // Refreshes TurboRatio with bHWAction true. The index reads below throw if the
                // list has fewer entries than they ask for.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Entries are appended in core order while iCoreNo exceeds the index. For iCoreNo
                // 4 and a four-entry TurboRatio the result is TurboRatio[0] to [3].
                if (iCoreNo > (0))
                    CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > (1))
                    CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > (2))
                    CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > (3))
                    CurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > (4))
                    CurrentCoreRatio.Add(TurboRatio[4]);

                // The slot at index 5 is tested against TurboRatio.Count instead of iCoreNo, so it
                // is added whenever TurboRatio holds more than five entries.
                if (TurboRatio.Count > (5))
                    CurrentCoreRatio.Add(TurboRatio[5]);

                if (iCoreNo > (6))
                    CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > (7))
                    CurrentCoreRatio.Add(TurboRatio[7]);
            }
            return CurrentCoreRatio;
        }
        /// <summary>
        /// Get Core Frequency
        /// </summary>
        /// <param name="iCoreNo"></param>
        /// <returns></returns>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreFrequency = new List<double>();
            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            // Falls back the same way as GetCurrentCoreRatio, but multiplies each turbo ratio by
            // getCPUClock. A ratio of 39 at a clock of 100 gives 3900.
            if (CurrentCoreFrequency.Count == 0 || CurrentCoreFrequency[0] < 0)
            {
                CurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // The same TurboRatio length rule applies here, including the Count-based test at
                // index 5.
                if (iCoreNo > (0))
                    CurrentCoreFrequency.Add(TurboRatio[0] * this.getCPUClock(true));
                if (iCoreNo > (1))
                    CurrentCoreFrequency.Add(TurboRatio[1] * this.getCPUClock());
                if (iCoreNo > (2))
                    CurrentCoreFrequency.Add(TurboRatio[2] * this.getCPUClock());
                if (iCoreNo > (3))
                    CurrentCoreFrequency.Add(TurboRatio[3] * this.getCPUClock());
                if (iCoreNo > (4))
                    CurrentCoreFrequency.Add(TurboRatio[4] * this.getCPUClock());

                if (TurboRatio.Count > (5))
                    CurrentCoreFrequency.Add(TurboRatio[5] * this.getCPUClock());

                if (iCoreNo > (6))
                    CurrentCoreFrequency.Add(TurboRatio[6] * this.getCPUClock());
                if (iCoreNo > (7))
                    CurrentCoreFrequency.Add(TurboRatio[7] * this.getCPUClock());
            }
            return CurrentCoreFrequency;
        }
        /// <summary>
        /// Check EVB whether existed or not ?
        /// </summary>
        /// <returns>Return the EVB status</returns>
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
            long real_vol = 0;
            int value = 0;
            // Reads mailbox item 0x10 with sub-index 0, the same pair that setVol1 writes as 0x11
            // with sub-index 0.
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);
            // A raw 0 becomes -1, which the Vol2 table lists as Auto. Other raw values are clamped
            // to 819..1843, which convert to 80000..180000 below.
            real_vol = (value == 0) ? -1 : (value < 819) ? 819 : (value > 1843) ? 1843 : value;


            if (real_vol >= 0)
            {
                // Scales the raw value by 1/1024 and rounds to three decimals. Raw 1024 gives
                // (1.0·10000+5)/10 = 1000.5, truncated to 1000.
                double value1 = Convert.ToDouble(real_vol) / 1024;
                real_vol = (int)((value1 * 10000 + 5) / 10);
            }

            // Multiplies by 100 into table units, so raw 1024 becomes 100000 and raw 900 becomes
            // 87900. The -1 Auto marker is returned unchanged.
            return (real_vol >= 0) ? real_vol * 100 : real_vol;
        }

        public override long getSVIDMaxVol()
        {
            // Returns the same mailbox-based value as getSVIDOffset; no separate maximum is read.
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long real_vol = 0;
            int value = 0;
            // Reads mailbox item 0x12, the value that setSVIDVol writes through item 0x13.
            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);
            // Raw values below 1229 are replaced by 1843 and values above 3112 are capped at 3112.
            // This case has no Auto marker, so the result is always a positive voltage.
            real_vol = (value < 1229) ? 1843 : (value > 3112) ? 3112 : value;

            // Raw 1500 gives 1.4648 and then (14648.4+5)/10 = 1465, so the method returns 146500.
            // Raw 3112 returns 303900.
            double value1 = Convert.ToDouble(real_vol) / 1024;
            real_vol = (int)((value1 * 10000 + 5) / 10);

            return real_vol * 100;
        }

        public override long getRingOffset()
        {
            long real_vol = 0;
            int value = 0;
            // Same conversion as getVCoreOffset but with sub-index 2, the sub-index setRingVol
            // writes.
            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);
            real_vol = (value == 0) ? -1 : (value < 819) ? 819 : (value > 1843) ? 1843 : value;

            if (real_vol >= 0)
            {
                double value1 = Convert.ToDouble(real_vol) / 1024;
                real_vol = (int)((value1 * 10000 + 5) / 10);
            }

            return (real_vol >= 0) ? real_vol * 100 : real_vol;
        }

        public override long getGTOffset()
        {
            long real_vol = 0;
            int value = 0;
            // Same conversion with sub-index 1, the sub-index setGTVol writes. DDRREF5 reads and
            // writes through this pair.
            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);
            real_vol = (value == 0) ? -1 : (value < 819) ? 819 : (value > 1843) ? 1843 : value;


            if (real_vol >= 0)
            {
                double value1 = Convert.ToDouble(real_vol) / 1024;
                real_vol = (int)((value1 * 10000 + 5) / 10);
            }

            return (real_vol >= 0) ? real_vol * 100 : real_vol;
        }

        public override long getVolOffset(int Vol)
        {
            long real_vol = 0;
            int value = 0;
            // Vol is the mailbox offset index. getVol's VOLOFFSET cases choose it in the same
            // crossed order that setVol uses.
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            real_vol = value;

            // Negative readings skip the conversion and come back multiplied by 100. The VolOffset
            // tables hold no negative entries, so such a reading leaves getVol's pos1 at -1.
            if (real_vol >= 0)
            {
                double value1 = Convert.ToDouble(real_vol) / 1024;
                real_vol = (int)((value1 * 10000 + 5) / 10);
            }

            // Raw 5 gives 5/1024 = 0.00488, then (48.8+5)/10 = 5, then 500, which is VolOffset
            // table index 1. setVolOffset turns 500 back into raw 5.
            return real_vol * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;

            // Only the CPU and system temperatures read real sensors here; the raw and Tj cases
            // always ask the CPU service, ignoring bHWAction.
            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPUTEMP:
                    // Stores the Tjmax value minus the core temperature reading, for example 100 −
                    // 62 = 38.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP) != "")
                        m_CPUTemp = (int)Class_MSICPUService.getCPUCoreTempTjmax() - (int)Class_MSICPUService.getCPUCoreTemp();
                    result = m_CPUTemp;


                    break;
                case (int)SYSTEMINFOR.SYSTEMTEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMTEMP) != "")
                    {
                        // Reads SuperIO item 144 through the voltage reader.
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(144);
                        // Readings of 0xFF or higher are dropped and the previous temperature is
                        // kept.
                        m_SYSTemp = (result < 0xFF) ? result : m_SYSTemp;
                    }
                    result = m_SYSTemp;

                    break;
                case (int)SYSTEMINFOR.NBTEMP:
                    result = m_NBTemp;

                    break;
                case (int)SYSTEMINFOR.CPURAWTEMP:
                    // Returns the CPU service reading directly, without caching or label checks.
                    result = (int)Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPUTJTEMP:
                    result = (int)Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.MOS1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS1) != "")
                        m_MOSTemp1 = 20;
                    result = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.MOS2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS2) != "")
                        m_MOSTemp2 = 25;
                    result = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.MOS3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS3) != "")
                        m_MOSTemp3 = 30;
                    result = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.MOS4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS4) != "")
                        m_MOSTemp4 = 35;
                    result = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.MOS5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS5) != "")
                        m_MOSTemp5 = 40;
                    result = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.MOS6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS6) != "")
                        m_MOSTemp6 = 45;
                    result = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.MOS7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS7) != "")
                        m_MOSTemp7 = 50;
                    result = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.MOS8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS8) != "")
                        m_MOSTemp8 = 55;
                    result = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.MOS9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS9) != "")
                        m_MOSTemp9 = 60;
                    result = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.MOS10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS10) != "")
                        m_MOSTemp10 = 65;
                    result = m_MOSTemp10;
                    break;

            }
            return result;
        }
        /// <summary>
        /// Get data from the Motherboards vt table
        /// </summary>
        /// <param name="Vol">Item desired</param>
        /// <param name="csItem"> return value</param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears the caller's list first, so after the call it holds only this item's entries.
            csItem.Clear();
            int count = 0;
            string text = "";

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURATIO:
                    // Ratios are formatted with one decimal, for example 35 becomes 35.0. The
                    // returned count equals the number of entries added here.
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        text = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE:
                    // Adds the PLL labels but leaves count at 0. The string-list cases below also
                    // return 0, so callers must read csItem.Count for them.
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // An entry of -1 is shown as Auto; all other entries are ratios with one
                        // decimal.
                        if (vt.RingRatio[i] == -1)
                            text = "Auto";
                        else
                            text = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        text = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.FSBRATIO:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        text = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // string.Format("Auto", x) returns Auto because the format has no
                        // placeholder. Other entries are divided by VOLT_UNIT and shown with four
                        // decimals, so 80100 becomes 0.8010.
                        if (vt.Vol1[i] == -1)
                            text = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            text = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            text = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            text = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;

                case (int)SYSTEMINFOR.VOL3:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            text = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            text = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // The Vol4 to Vol6 lists hold no Auto marker, so every entry is formatted
                        // as a number; 105000 becomes 1.0500.
                        text = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        text = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        text = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                case (int)SYSTEMINFOR.DDRREF6:
                    // Five reference items share the DDRRef list, so they all offer the same
                    // choices.
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        text = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF5:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            text = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            text = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:
                case (int)SYSTEMINFOR.VOLOFFSET3:
                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    // All six offset items are listed from VolOffset1. The six offset tables are
                    // built with identical contents, so every item sees the same 0.0000 to 4.9500
                    // range.
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        text = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, text);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_THRESHOLD:
                    // Copies the prepared rpm strings; count stays 0 for this case.
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                #region New Controler
                case (int)Mainboard.SYSTEMINFOR.PhaseAdjN:
                    // The phase items list the same prepared strings that getPhase later uses to
                    // name the current setting.
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS_RTUNE1N:
                case (int)Mainboard.SYSTEMINFOR.DRMOS_RTUNE2N:
                case (int)Mainboard.SYSTEMINFOR.DRMOS_RTUNE3N:
                case (int)Mainboard.SYSTEMINFOR.DRMOS_RTUNE4N:
                case (int)Mainboard.SYSTEMINFOR.DRMOS_RTUNE5N:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                #endregion
                #region Fan
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    // All six fan items share csFanCtl, so their option positions match
                    // setFanControl's pos values.
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                #endregion
            }
            // Only the numeric table cases set count; every other case returns 0 even when csItem
            // was filled.
            return count;
        }
        /// <summary>
        /// Get the frequency of CPU
        /// </summary>
        /// <returns>Return the value of CPU frequency</returns>
        public override double getCPUClock(bool bHWAction = false)
        {
            // Every call goes to the clock service, whatever bHWAction is.
            double clock =
            Class_PELRAVELClockService.GetClockValue()
                  ;

            return clock;
        }
        /// <summary>
        /// Set the frequency of CPU
        /// </summary>
        /// <param name="fsb">fsb Frequency</param>
        /// <returns></returns>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Passes an empty second argument to the clock service and returns false in every
            // case, so the return value carries no success information.
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // SetByBios is forwarded to the CPU service unchanged.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Sends m_CoreNo with the list, so the core count must be known before this is called.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUMutilperMailbox(float value)
        {
            uint Write = 0, read = 0;

            // Reads the current value with the same request-then-read pattern as getGTSetMutilper,
            // using 0x80000010 as the request word.
            Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000010);
            Write = Class_PELRAVELCommService.readMSR(0x150, ref read);

            // Clears the low byte, so a read of 0x00002A28 becomes 0x00002A00.
            Write &= Convert.ToUInt32(0xFFFFFF00);

            // Writes the masked value back with 0x80000011 as the last argument.
            Class_PELRAVELCommService.writeMSR(0x150, Write, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Uses m_CoreNo like the other per-core setters.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        /// <summary>
        /// Get the CPU_FAN value
        /// </summary>
        /// <returns>CPU FAN value</returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            int result = 0;
            // While a fan write is running, the cached speed is returned without reading the
            // hardware.
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC) != "")
                {
                    // Reads SuperIO fan item 194. The read only happens when the CPU fan label is
                    // non-empty, which it is in this class.
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(194);

                    // Readings of 17476 or more are dropped and the previous speed is kept.
                    if (result < 17476)
                        m_CPUFan = result;

                }
            }
            return m_CPUFan;
        }

        /// <summary>
        /// Get the CPU_FAN2 value
        /// </summary>
        /// <returns>CPU FAN2 value</returns>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC) != "")
                {
                    // Reads SuperIO fan item 192, with the same flag check and the same 17476
                    // rejection as getCPUFan.
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);

                    if (result < 17476)
                        m_CPUFan2 = result;
                }

            }
            return m_CPUFan2;
        }

        /// <summary>
        /// Get the SYS_FAN1 value
        /// </summary>
        /// <returns>SYS FAN1 value</returns>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC) != "")
                {
                    // Also reads fan item 192, so with identical hardware state it returns the
                    // same speed as getCPUFan2.
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);

                    if (result < 17476)
                        m_SYSFan1 = result;
                }
            }
            return m_SYSFan1;
        }

        /// <summary>
        /// Get the SYS_FAN2 value
        /// </summary>
        /// <returns>SYS FAN2 value</returns>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC) != "")
                {
                    // Reads fan item 200; the rules are the same as for getCPUFan.
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(200);
                    if (result < 17476)
                        m_SYSFan2 = result;
                }

            }
            return m_SYSFan2;
        }

        /// <summary>
        /// Get the SYS_FAN3 value
        /// </summary>
        /// <returns>SYS FAN3 value</returns>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC) != "")
                {
                    // Reads fan item 196; the rules are the same as for getCPUFan.
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(196);
                    if (result < 17476)
                        m_SYSFan3 = result;
                }

            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Get the SYS_FAN4 value
        /// </summary>
        /// <returns>SYS FAN4 value</returns>
        public override int getSYSFan4(bool bHWAction = false)
        {
            // Unlike the other fan getters, this one ignores bsetFanControl and caches every
            // reading, including out-of-range ones.
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
            // Values above 17476 are reported as 0 but stay cached. A reading of exactly 17476 is
            // returned as it is.
            return (m_SYSFan4 > 17476) ? 0x00 : m_SYSFan4;
        }

        /// <summary>
        /// Get the SYS_FAN5 value
        /// </summary>
        /// <returns>SYS FAN5 value</returns>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Get voltage value
        /// </summary>
        /// <param name="Vol">Desired voltage</param>
        /// <param name="pos1">Voltage value vt table position</param>
        /// <returns>Voltage value</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Voltage or Ratio
            float value = 0;
            byte ratio = 0;
            int result = 0;
            // pos1 starts at 0. Without a hardware read the caller therefore gets position 0, not
            // the position of the cached value.
            pos1 = 0;

            // Each case leaves its value in table units. The final division by VOLT_UNIT turns it
            // into display units, for example 146500 into 1.465.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE) != "")
                    {
                        // Reads a value at a fixed physical address through the comm service.
                        result = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // Asks the clock service twice; a first answer of 0 falls back to 100.
                        double clock = (getCPUClock(true) == 0) ? 100 : getCPUClock();
                        // Computes result·(clock/2)·100000. With result 24 and clock 100 this
                        // stores 120000000, and the final division returns 1200.
                        m_GPUFrequency = ((result) * (float)(clock / 2) * 100000);
                    }

                    value = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPURATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE) != "")
                    {
                        result = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // Uses the VOLTAGE label as its gate and reads the same address. pos1 is
                        // that value's index in vt.GPURatio, or -1 if the value is absent.
                        pos1 = vt.GPURatio.IndexOf(result);
                    }
                    // The returned float is pos1 divided by VOLT_UNIT, so callers read the
                    // position from pos1 rather than from the return value.
                    value = pos1;
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RINGRATIO) != "")
                    {
                        float ringratio = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 is looked up as -1, the entry getVolCount shows
                        // as Auto.
                        float toSet = (ringratio == 0f || ringratio == 80f) ? -1f : ringratio;
                        // pos1 becomes -1 if the ratio is not in vt.RingRatio.
                        pos1 = vt.RingRatio.IndexOf(toSet);
                    }

                    value = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // Reads the SVID value in table units; the conversion never yields -1.
                        m_Vol1 = getSVIDOffset();
                        // Orders the table by distance to the reading and takes the closest entry.
                        // OrderBy is stable, so ties keep the lower position. First throws
                        // InvalidOperationException when vt.Vol1 is empty.
                        pos1 = vt.Vol1.IndexOf(System.Linq.Enumerable.First(vt.Vol1.OrderBy(p => GetVoltageDiscount(this.m_Vol1, p))));
                        // Snaps the cache to the table entry. A reading of 146500 finds 146500 at
                        // position 265 of the 120000-plus-100-per-step table.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    value = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        // getVCoreVID contributes 0, so this is the mailbox offset alone. A raw 0
                        // gives -1, which snaps to the Auto entry at position 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        // For a reading of 87900 the nearest Vol2 entry is 87900 at position 80,
                        // because the Auto entry shifts every raw step up by one.
                        pos1 = vt.Vol2.IndexOf(System.Linq.Enumerable.First(vt.Vol2.OrderBy(p => GetVoltageDiscount(this.m_Vol2, p))));
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                    {
                        // Reads ring sub-index 2 and snaps it to Vol3 the same way as VOL2.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(System.Linq.Enumerable.First(vt.Vol3.OrderBy(p => GetVoltageDiscount(this.m_Vol3, p))));
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                    {
                        // The byte read from the slave/port pair is the SMB code itself.
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // A read of 0x40 is treated as code 0 before the lookup.
                        if (ratio == 0x40)
                            ratio = 0;
                        // Looks the code up in Vol4ToSMBVal. Code 0x05 gives position 5 and Vol4
                        // entry 110000, so the method returns 1.1.
                        pos1 = vt.Vol4ToSMBVal.IndexOf(ratio);

                        // If the code is not in the table, pos1 stays -1 and the previous cached
                        // voltage is returned.
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    value = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                    {
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (ratio == 0x40)
                            ratio = 0;
                        // Code 0x0A gives Vol5 entry 160000.
                        pos1 = vt.Vol5ToSMBVal.IndexOf(ratio);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    value = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (ratio == 0x40)
                            ratio = 0;
                        // Vol6ToSMBVal holds codes 80 down to 65 at positions 0–15, then codes 0
                        // to 63 at positions 16–79. Code 0x00 therefore maps to position 16 and
                        // 150000.
                        pos1 = vt.Vol6ToSMBVal.IndexOf(ratio);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    value = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF1) != "")
                    {
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (ratio == 0x40)
                            ratio = 0;
                        // In DDRRefToSMBVal code 0x00 sits at position 63, so it maps to 75000,
                        // and code 0x3F at position 0 maps to 43500.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ratio);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF2) != "")
                    {
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (ratio == 0x40)
                            ratio = 0;
                        // The same table lookup as DDRREF1, only through a different slave/port
                        // pair.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ratio);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF3) != "")
                    {
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (ratio == 0x40)
                            ratio = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ratio);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF4) != "")
                    {
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (ratio == 0x40)
                            ratio = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ratio);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDRREF5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF5) != "")
                    {
                        // DDRREF5 is served by the mailbox GT sub-index rather than by an SMB
                        // pair. Its -1 Auto reading snaps to position 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(System.Linq.Enumerable.First(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(this.m_RefVol5, p))));
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    value = m_RefVol5;

                    break;
                case (int)SYSTEMINFOR.DDRREF6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF6) != "")
                    {
                        ratio = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (ratio == 0x40)
                            ratio = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ratio);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol6;

                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
                    {
                        // VOLOFFSET1 reads mailbox offset index 0.
                        m_VolOffset1 = this.getVolOffset(0);
                        // Looks up the exact value, with no nearest-entry snapping, so only
                        // multiples of 500 up to 495000 are found.
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }

                    value = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
                    {
                        // VOLOFFSET2 uses offset index 2 and VOLOFFSET3 uses index 1. setVol uses
                        // the same crossed mapping, so reads and writes stay paired.
                        m_VolOffset2 = this.getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }

                    value = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
                    {
                        // Index 1, matching setVol's VOLOFFSET3 write.
                        m_VolOffset3 = this.getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }

                    value = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
                    {
                        m_VolOffset4 = this.getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }

                    value = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
                    {
                        m_VolOffset5 = this.getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
                    {
                        m_VolOffset6 = this.getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_VIO_VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_VIO_VCCIO) != "")
                    {
                        // Single read with no retry; the value is multiplied by 100 below.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }

                    value = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_VIO_3DOT3V_DUAL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_VIO_3DOT3V_DUAL) != "")
                    {
                        // Retries while the reading is 0 or negative. The break fires after the
                        // read at i = 6, so at most seven reads are made.
                        int i = 0;
                        do
                        {
                            // The reading is doubled, so 1650 becomes 3300, and the shared
                            // ·100/VOLT_UNIT step gives 3.3.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);

                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_VIO_12VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_VIO_12VOLT) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_VIO_CPUIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_VIO_CPUIO) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(133);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);

                    }
                    value = m_HWVol4 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_VIO_DUAL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_VIO_DUAL2) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Same seven-read limit and doubling as the 3.3 V case.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);

                    }
                    value = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_VIO_5VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_VIO_5VOLT) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(142);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);

                    }
                    value = m_HWVol6 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_VIO_BOOT5V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AMS_VIO_BOOT5V) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);

                    }
                    value = m_HWVol7 * 100;
                    break;
            }
            // For the voltage cases this converts table units to display units. For the ratio
            // cases it returns a scaled position, not a ratio.
            return value / VOLT_UNIT;
        }

        public override double getVolDefault(int Vol)
        {
            // -1 is returned for items this switch does not handle, and for GPURATIO when the
            // VOLTAGE label is empty.
            double result = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    float ringsetratio = 0;
                    // The default ring ratio comes from the CPU service's stored defaults.
                    ringsetratio = getDefaultRingMutilper();
                    // A default of 0 or 80 maps to position 0; other ratios are looked up in
                    // vt.RingRatio by their truncated integer value.
                    if ((int)ringsetratio == 0 || (int)ringsetratio == 80)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = vt.RingRatio.IndexOf((int)ringsetratio);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    int ratio = 0, point = 0;
                    // The CPU ratio default is the position of the maximum non-turbo ratio in
                    // vt.Multiplier, or -1 if it is missing.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio, ref point);

                    result = vt.Multiplier.IndexOf(ratio);
                    break;
                case (int)SYSTEMINFOR.GPURATIO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE) != "")
                    {
                        int gpu_vol = 0;
                        // Reads a different address from the live GPU ratio read in getVol, and
                        // returns the position of that value in vt.GPURatio.
                        gpu_vol = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(gpu_vol));
                    }
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // Uses 180000 as the default, or -1 when the table starts with an Auto entry.
                    // vt.Vol1[0] throws if the table is empty.
                    long vol1defval = 180000;
                    if (vt.Vol1[0] < 0)
                        vol1defval = -1;
                    result = vt.Vol1.IndexOf(vol1defval);
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // Vol2 is built with -1 at position 0, so its default is position 0, the Auto
                    // entry. Vol3 and DDRRef5 follow the same pattern.
                    long vol2defval = 120000;
                    if (vt.Vol2[0] < 0)
                        vol2defval = -1;
                    result = vt.Vol2.IndexOf(vol2defval);
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    long vol3defval = 120000;
                    if (vt.Vol3[0] < 0)
                        vol3defval = -1;
                    result = vt.Vol3.IndexOf(vol3defval);
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    // Code 0x00 is at position 0 of Vol4ToSMBVal, which is Vol4 entry 105000.
                    result = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    result = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    // Code 0x00 is at position 16 of Vol6ToSMBVal, which is 150000.
                    result = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                case (int)SYSTEMINFOR.DDRREF6:
                    // Code 0x00 is at position 63 of DDRRefToSMBVal, which is 75000.
                    result = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDRREF5:
                    // Uses 100000 as the default unless the list starts with -1. buildRefVolTable5
                    // always puts -1 first, so the result is 0.
                    long ddrref5defval = 100000;
                    if (vt.DDRRef5[0] < 0)
                        ddrref5defval = -1;
                    result = vt.DDRRef5.IndexOf(ddrref5defval);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:
                case (int)SYSTEMINFOR.VOLOFFSET3:
                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    // The value 0 is at position 0 of every offset table, so all six offsets
                    // default to position 0.
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return result;
        }
    
        /// <summary>
        /// Get the warning status of target
        /// </summary>
        /// <param name="pos">Desired target</param>
        /// <param name="Vtype">Item</param>
        /// <returns>Return the warning status</returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool WarningStatus = false;
            // pos must be a valid index into the selected table, or the indexer throws
            // ArgumentOutOfRangeException.
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSBRATIO:
                    // FSB warns outside 97..103, so 96 and 104 warn while 100 does not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL1:
                    // Vol1 warns from 230000 upward, which is position 1100 of the
                    // 120000-plus-100-per-step table.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDRREF1:
                case (int)Mainboard.SYSTEMINFOR.DDRREF2:
                case (int)Mainboard.SYSTEMINFOR.DDRREF3:
                case (int)Mainboard.SYSTEMINFOR.DDRREF4:
                    // Four reference items share the DDRRef threshold of 80000. Position 65 is
                    // 80000, so it and every later position warn.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDRREF5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDRREF6:
                    // DDRREF6 never warns, whatever the position.
                    WarningStatus = false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET1:
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET2:
                    // VOLOFFSET1 and VOLOFFSET2 check against the VolOffset2 table. The tables are
                    // identical, so this matches what getVolCount shows for either item.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        WarningStatus = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET4:
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET5:
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        WarningStatus = true;
                    break;
            }

            return WarningStatus;
        }

        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // minIndex and maxIndex are only assigned for the listed items; other items leave the
            // caller's values unchanged.
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSBRATIO:
                    // FSB uses the exact positions of 97 and 103, falling back to 0 and the last
                    // position when a value is missing.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL1:
                    {
                        // Finds the entry nearest 230000, which is position 1100 in the Vol1
                        // table. The cast to int does not change any value these tables hold.
                        int voldef = (int)vt.Vol1.OrderBy(arrValue => GetVoltageDiscount(230000, arrValue)).First();
                        // The IndexOf result is recomputed on the next line; a -1 here sets
                        // maxIndex to 0.
                        if (vt.Vol1.IndexOf(voldef) > -1)
                            maxIndex = vt.Vol1.IndexOf(voldef);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOL2:
                    {
                        int voldef = (int)vt.Vol2.OrderBy(arrValue => GetVoltageDiscount(130000, arrValue)).First();
                        if (vt.Vol2.IndexOf(voldef) > -1)
                            maxIndex = vt.Vol2.IndexOf(voldef);
                        else
                            maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOL3:
                    {
                        int voldef = (int)vt.Vol3.OrderBy(arrValue => GetVoltageDiscount(120000, arrValue)).First();
                        if (vt.Vol3.IndexOf(voldef) > -1)
                            maxIndex = vt.Vol3.IndexOf(voldef);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOL4:
                    {
                        // The Vol4 entry nearest 130000 is 130000 itself, at position 25.
                        int voldef = (int)vt.Vol4.OrderBy(arrValue => GetVoltageDiscount(130000, arrValue)).First();
                        if (vt.Vol4.IndexOf(voldef) > -1)
                            maxIndex = vt.Vol4.IndexOf(voldef);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOL5:
                    {
                        int voldef = (int)vt.Vol5.OrderBy(arrValue => GetVoltageDiscount(180000, arrValue)).First();
                        if (vt.Vol5.IndexOf(voldef) > -1)
                            maxIndex = vt.Vol5.IndexOf(voldef);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOL6:
                    {
                        // The Vol6 entry nearest 180000 is at position 36: code 20 in the second
                        // loop, offset by the 16 entries of the first.
                        int voldef = (int)vt.Vol6.OrderBy(arrValue => GetVoltageDiscount(180000, arrValue)).First();
                        if (vt.Vol6.IndexOf(voldef) > -1)
                            maxIndex = vt.Vol6.IndexOf(voldef);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.DDRREF1:
                case (int)Mainboard.SYSTEMINFOR.DDRREF2:
                case (int)Mainboard.SYSTEMINFOR.DDRREF3:
                case (int)Mainboard.SYSTEMINFOR.DDRREF4:
                    {
                        // The DDRRef entry nearest 80000 is code 66 at position 65; the first loop
                        // fills positions 0–63 and code 65 sits at position 64.
                        int voldef = (int)vt.DDRRef.OrderBy(arrValue => GetVoltageDiscount(80000, arrValue)).First();
                        if (vt.DDRRef.IndexOf(voldef) > -1)
                            maxIndex = vt.DDRRef.IndexOf(voldef);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.DDRREF5:
                    {
                        int voldef = (int)vt.DDRRef5.OrderBy(arrValue => GetVoltageDiscount(120000, arrValue)).First();
                        if (vt.DDRRef5.IndexOf(voldef) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(voldef);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET1:
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET2:
                    {
                        // The offset entry nearest 5000 is position 10. For the offset items a
                        // missing value falls back to the last position rather than 0.
                        int voldef = (int)vt.VolOffset1.OrderBy(arrValue => GetVoltageDiscount(5000, arrValue)).First();
                        // VOLOFFSET3 targets 10000 at position 20, and VOLOFFSET4 to 6 target
                        // 20000 at position 40.
                        if (vt.VolOffset1.IndexOf(voldef) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(voldef);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET3:
                    {
                        int voldef = (int)vt.VolOffset3.OrderBy(arrValue => GetVoltageDiscount(10000, arrValue)).First();
                        if (vt.VolOffset3.IndexOf(voldef) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(voldef);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET4:
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET5:
                case (int)Mainboard.SYSTEMINFOR.VOLOFFSET6:
                    {
                        int voldef = (int)vt.VolOffset4.OrderBy(arrValue => GetVoltageDiscount(20000, arrValue)).First();
                        if (vt.VolOffset4.IndexOf(voldef) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(voldef);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                        break;
                    }
            }
        }

        private int GetVoltageDiscount(long a, long b)
        {
            // Both values are cast to int before subtracting; the table values here stay far below
            // int.MaxValue.
            int discount = (int)a - (int)b;

            double pow = System.Math.Pow(discount, 2);
            // The square root of the square is the absolute difference, so 120300 against 120000
            // gives 300 either way round.
            double sqrt = System.Math.Sqrt(pow);
            return (int)sqrt;
        }

        /// <summary>
        /// Get GPU SensorVolt
        /// </summary>
        /// <returns>GPU volt value</returns>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Reads SuperIO item 139 and divides by 1000, so 1050 becomes 1.05.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(139) / 1000.0F;

            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Get CPUSensorVolt
        /// </summary>
        /// <returns>CPU volt value</returns>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                // Retries up to seven reads while the result is 0 or negative, like the getVol
                // sensor cases.
                do
                {
                    // Reads item 128, divides by 1000 and doubles, so 850 becomes 1.7.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(128) / 1000.0F * (2);

                    if (i > 5)
                        break;
                    i++;
                }
                while (m_CPUSensorVolt <= 0);
            }

            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Get 33SensorVolt
        /// </summary>
        /// <returns>33 volt </returns>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Reads item 131, divides by 1000 and doubles, so 1650 becomes 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000.0F * (2);
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_33SensorVolt <= 0);
            }

            return m_33SensorVolt;
        }

        /// <summary>
        /// Get 5SensorVolt
        /// </summary>
        /// <returns>5 volt </returns>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Reads item 140, divides by 1000 and multiplies by 5, so 1000 becomes 5.0.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(140) / 1000.0F * 5;
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_5SensorVolt <= 0);
            }

            return m_5SensorVolt;
        }

        /// <summary>
        /// Get 12SensorVolt
        /// </summary>
        /// <returns>12 volt </returns>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Reads item 141, divides by 1000 and multiplies by 11, so 1100 becomes 12.1.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(141) / 1000.0F * (11);
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt;
        }
        /// <summary>
        /// Build Vol Tabel 1
        /// </summary>
        private void buildVolTable1()
        {
            // Builds 1841 entries, from raw 0 to 1840.
            for (long i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);
                // Each raw step adds 184000/1840 = 100, so the table runs from 120000 to 304000
                // and position equals the raw value.
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / 1840));
            }
        }
        /// <summary>
        /// Build Vol Tabel 2
        /// </summary>
        private void buildVolTable2()
        {
            // 0x514 is 1300, so the loop adds 1301 entries after the Auto marker.
            long max = 0x514;
            long max_vol = 210000;
            // -1 at position 0 is the Auto entry, which pushes raw step i to position i+1.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (long i = 0; i <= (max); i++)
            {

                vt.Vol2ToSMBVal.Add((int)i);
                // Each step adds 130000/1300 = 100, so raw 200 gives 100000 at position 201.
                vt.Vol2.Add(80000 + Math.Abs(i * (max_vol - 80000) / (max)));
            }
        }

        private void buildVolTable3()
        {
            long max = 0x514;
            long max_vol = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (long i = 0; i <= (max); i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                // Identical to buildVolTable2; Vol3 also spans 80000 to 210000 with Auto first.
                vt.Vol3.Add(80000 + Math.Abs(i * (max_vol - 80000) / max));
            }
        }
        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolTable4()
        {
            // Adds 64 entries, one per code from 0x00 to 0x3F.
            for (long i = 0x00; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                // 1000 per code, from 105000 at code 0 to 168000 at code 0x3F.
                vt.Vol4.Add(105000 + ((i) * 1000));
            }
        }
        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolTable5()
        {
            for (long i = 0x00; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // 1000 per code, from 150000 to 213000.
                vt.Vol5.Add(150000 + ((i) * 1000));
            }
        }

        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolTable6()
        {
            // The first loop runs codes 80 down to 65, filling positions 0–15.
            for (long i = 80; i >= 0x41; i--)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                // (i−80)·112500/−15 is 7500 per step below 80. Code 70 gives 75000, so the entry
                // is 105000; code 80 gives 30000 and code 65 gives 142500.
                vt.Vol6.Add(30000 + Math.Abs((i - 80) * 112500 / -15));
            }
            // The second loop adds codes 0 to 63 at positions 16–79, so the table keeps rising
            // after 142500.
            for (long i = 0x00; i <= 0x3F; i++)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                // 94500/63 is 1500 per code, so code 20 gives 180000 and code 63 gives 244500.
                vt.Vol6.Add(150000 + Math.Abs(((i) * 94500 / 63)));
            }
        }
        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolOffsetTable1()
        {
            // 0x3DE is 990, so each offset table has 991 entries.
            for (long i = 0x00; (i <= 0x3DE); i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                // 500 per step, from 0 up to 495000, with no Auto entry and no negative values.
                vt.VolOffset1.Add(i * 500);
            }
        }
        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (long i = 0x00; (i <= 0x3DE); i++){
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add(i * 500);
            }
        }
        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (long i = 0x00; (i <= 0x3DE); i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (long i = 0x00; (i <= 0x3DE); i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add(i * 500);
            }
        }
        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (long i = 0x00; (i <= 0x3DE); i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add(i * 500);
            }
        }
        /// <summary>
        /// the relation between vol and SMB val is not equal, so it need to create table
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (long i = 0x00; (i <= 0x3DE); i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add(i * 500);
            }
        }

        private void buildTable(int Vol)
        {
            // Called once per integer by the constructor's Parallel.For. Different cases fill
            // different lists, except the two fan cases, which both append to csFanCtl.
            switch (Vol)
            {
                #region ClockGen
                case (int)SYSTEMINFOR.GPURATIO:
                    // The GPU, ring and CPU ratio lists are only built while empty.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE:
                    // The PLL labels are appended without a check, so a second call for this item
                    // would list each label twice.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true); // CPU Ratio
                    break;
                case (int)SYSTEMINFOR.FSBRATIO:
                    // The base clock list is rebuilt by the CPU object on every call for this
                    // item, without an emptiness check.
                    this.CPU.BuildFSBTable(ref vt.FSB);             // Base Clock
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // Each voltage table is only built when the item's SystemInfor label is
                    // non-empty. With this class's labels, VOL6 is the only such item among the
                    // voltages.
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    // DDRREF1 builds the DDRRef list that the other four SMB reference items
                    // share.
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDRREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion
                #region Phase New
                case (int)SYSTEMINFOR.PhaseAdjN:
                    // Auto comes before Disable, so position 0 means Auto in getVolCount and in
                    // getPhase's lookup.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE1N:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                #endregion
                #region Fan controler 
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string temp;
                    // Fifty labels from 100 rpm to 5000 rpm in steps of 100; the position times
                    // 100 plus 100 gives the rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        temp = ((i * 100).ToString()) + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                case (int)Mainboard.SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    // The order matches setFanControl's pos mapping: 0 is 100 and 3 is 25.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                    #endregion
            }
        }

        private void buildRefVolTable()
        {
            // Codes 63 down to 0 fill positions 0–63. Code 63 gives 43500 and code 0 gives 43500 +
            // 31500 = 75000.
            for (long i = 0x3F; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // (i−63)·31500/−63 adds 500 per step below 63, so the entries rise by 500 as the
                // position grows.
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }

            // Codes 0x41 to 0x50 fill positions 64–79 and continue the rising order.
            for (long i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // 37500/15 is 2500 per code, so code 65 gives 77500, code 66 gives 80000 and code
                // 80 gives 115000.
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }

        private void buildRefVolTable5()
        {
            long max = 0x514;
            long max_vol = 210000;
            // Same layout as Vol2: Auto at position 0, then 80000 to 210000 in steps of 100.
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (long i = 0; i <= max; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (max_vol - 80000) / max));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {


            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Blocks in 50 ms steps while a fan write is running; Join on the current thread
            // returns only when its timeout expires.
            while (this.bsetFanControl) { Thread.CurrentThread.Join(50); }
            int result = 0;
            // Each fan item maps to a fixed SuperIO control id; items not listed return 0.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    // The CPU fan uses id 3 here, while the set and temperature methods use bank 2
                    // for the same fan.
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);

                    break;
            }

            return result;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            // The defaults come from fixed DefaultValue positions loaded in the constructor;
            // unlisted fans return 0.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    // The CPU fan reads position 46, and the fans that share bank 1 elsewhere read
                    // position 45.
                    result = this.DefaultValue[46];

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    result = this.DefaultValue[45];

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    result = this.DefaultValue[45];

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    result = this.DefaultValue[49];

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    result = this.DefaultValue[47];

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    result = this.DefaultValue[45];

                    break;
            }

            return result;
        }

        public override void setFanControl(int Fan, int pos)
        {
            // Raised before any write so that readers wait or keep their cached values.
            this.bsetFanControl = true;
            int result = 0, mps = 0;

            // Each percentage comes with a PWM value equal to percent·255/100 rounded down: 75
            // gives 191, 50 gives 127 and 25 gives 63.
            switch (pos)
            {
                case 0: result = 100; mps = 255;
                    break;
                case 1: result = 75; mps = 191;
                    break;
                case 2: result = 50; mps = 127;
                    break;
                case 3: result = 25; mps = 63;
                    break;
                // Any pos outside 0 to 3 is treated as 50 percent.
                default: result = 50; mps = 127;
                    break;
            }

            // The CPU fan uses bank 2, SYS_FAN2 bank 9, SYS_FAN3 bank 3, and the remaining fans
            // bank 1. Fans that share bank 1 overwrite each other's settings.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    // Writes registers 0x02, 0x35, 0x36 and 0x37 in this order on the fan's bank;
                    // the PWM value goes into 0x37.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, mps);
                    // The chosen percentage is passed as both the minimum and the maximum speed,
                    // so the fan holds one speed regardless of temperature.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, result, result, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, mps);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, result, result, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    // The system fans write 0x40 to register 0x02 where the CPU fans write 0x42;
                    // the final argument also differs, 0x77 instead of 0x79.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, mps);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, result, result, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, mps);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, result, result, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, mps);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, result, result, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, mps);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, result, result, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            // Cleared after the last write, which lets waiting readers in getFanControl and
            // getFanTempControl continue.
            this.bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string strResult = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int result = 100 - (pos * 25);
            strResult = string.Format("{0}", result);
            strResult += " %";
            return strResult;
        }

        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Waits for any fan write in progress, just as getFanControl does.
            while (this.bsetFanControl) { Thread.CurrentThread.Join(50); }
            byte result = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    // Registers 0x27 and 0x2A hold the minimum and maximum duty as bytes.
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // Converts a byte to a rounded percent: 191 gives (749.0+5)/10 = 75.4,
                    // truncated to 75. 255 gives 100, and the PWM values that setFanControl writes
                    // read back as 75, 50 and 25.
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    // Registers 0x22 and 0x24 are returned as raw temperatures, with no scaling.
                    LowTemp = result;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    HighTemp = result;
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    LowTemp = result;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    HighTemp = result;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    LowTemp = result;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    HighTemp = result;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    LowTemp = result;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    HighTemp = result;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    LowTemp = result;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    HighTemp = result;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    LowTemp = result;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    HighTemp = result;

                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // The bank ids match setFanControl; unlisted fans leave MinSpeed and MaxSpeed
            // unchanged.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);

                    break;

            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte result = 0;
            // Uses the same byte-to-percent rounding as getFanTempControl, but on the stored
            // defaults.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    // The CPU fan reads positions 10, 13, 15 and 17; the bank-1 fans read 1, 4, 6
                    // and 8; SYS_FAN2 reads 37 to 44 and SYS_FAN3 reads 19 to 26.
                    result = (byte)this.DefaultValue[10];
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[13];
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[15];
                    LowTemp = result;
                    result = (byte)this.DefaultValue[17];
                    HighTemp = result;
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    result = (byte)this.DefaultValue[1];
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[4];
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[6];
                    LowTemp = result;
                    result = (byte)this.DefaultValue[8];
                    HighTemp = result;
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    result = (byte)this.DefaultValue[1];
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[4];
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[6];
                    LowTemp = result;
                    result = (byte)this.DefaultValue[8];
                    HighTemp = result;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    result = (byte)this.DefaultValue[37];
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[40];
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[42];
                    LowTemp = result;
                    result = (byte)this.DefaultValue[44];
                    HighTemp = result;
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    result = (byte)this.DefaultValue[19];
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[22];
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[24];
                    LowTemp = result;
                    result = (byte)this.DefaultValue[26];
                    HighTemp = result;
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    result = (byte)this.DefaultValue[1];
                    MinSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[4];
                    MaxSpeed = (int)(((result / (float)(255)) * 1000 + 5) / 10);
                    result = (byte)this.DefaultValue[6];
                    LowTemp = result;
                    result = (byte)this.DefaultValue[8];
                    HighTemp = result;
                    break;
            }


        }

        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Raised for the whole write sequence, including the 150 ms pause.
            this.bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    // The mode register is written first, then the temperature curve, then
                    // registers 0x35 and 0x36.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    // LowTemp is passed in two argument slots, so both of those slots get the same
                    // temperature.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    // Register 0x35 gets 0x65 here, while setFanControl writes 0x00 to it.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    // Join on the current thread simply blocks for 150 ms between the two register
                    // writes.
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x00);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);

                    break;
            }
            this.bsetFanControl = false;


        }
        /// <summary>
        /// Set the automatic fan mode
        /// </summary>
        public override void setAutoFan()
        {
            // Both auto-fan calls go straight to the SuperIO service; setAutoFanEnd returns its
            // result unchanged.
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            // The result comes from the SuperIO service as is.
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        public override bool GetFanMode(int Fan)
        {
            // Reports false when the high nibble of register 0x02 is zero or register 0x24 is
            // below 40. Unlisted fans report true.
            int FanModeSelect = 0;
            int FanTempHigh = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    FanModeSelect = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x02);
                    FanTempHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    // 0x42 & 0xF0 is 0x40, so that value passes the nibble test. With register
                    // 0x24 at 70 the method returns true.
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    FanModeSelect = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    FanTempHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    FanModeSelect = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    FanTempHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    FanModeSelect = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x02);
                    FanTempHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    FanModeSelect = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    FanTempHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    FanModeSelect = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    FanTempHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
            }
            // Reached when no test failed, including for fans this switch does not list.
            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int FanModeSelect = 0;
            int FanTempHigh = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    // The default check applies the same nibble and 40 tests to DefaultValue
                    // positions: the mode byte first and the high temperature second.
                    FanModeSelect = this.DefaultValue[9];
                    FanTempHigh = this.DefaultValue[17];
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    FanModeSelect = this.DefaultValue[0];
                    FanTempHigh = this.DefaultValue[8];
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    FanModeSelect = this.DefaultValue[0];
                    FanTempHigh = this.DefaultValue[8];
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    FanModeSelect = this.DefaultValue[36];
                    FanTempHigh = this.DefaultValue[44];
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    FanModeSelect = this.DefaultValue[18];
                    FanTempHigh = this.DefaultValue[26];
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    FanModeSelect = this.DefaultValue[0];
                    FanTempHigh = this.DefaultValue[8];
                    if ((FanModeSelect & 0xF0) == 0 || FanTempHigh < 40) return false;

                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool result = false;
            return 0x00;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";
            double value = getPowerCardValue(pw);
            // Multiplies the reading by VOLT_STEP (8) and formats it with four decimals, so a
            // reading of 0.15 becomes 1.2000.
            result = (value * VOLT_STEP).ToString("#0.0000");
            return result;
        }

        public override string getPowerCardAmpValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, reult = 0;
            // Each rail is read through its POWERCARD id.
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            // Each rail is multiplied by VOLT_STEP and then put through its own linear scale and
            // offset; V3 also has 80.832 subtracted before dividing.
            v1 = (v1 * VOLT_STEP / 54.214) + 1;
            v2 = (v2 * VOLT_STEP / 52.56959);
            // The sum is formatted with at least two integer digits and two decimals, for example
            // 1.5 becomes 01.50 A.
            v3 = ((v3 * VOLT_STEP - 80.832) / 88.9467) + 1;
            reult = v1 + v2 + v3;
            string strResult = string.Format("{0:00.00} A", reult);
            return strResult;
        }

        public override string getPowerCardWattValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, reult = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            // Watts multiply the same per-rail currents by 3.3, 5 and 12 before summing.
            v1 = ((v1 * VOLT_STEP / 54.214) + 1) * 3.3;
            v2 = (v2 * VOLT_STEP / 52.56959) * 5;
            v3 = (((v3 * VOLT_STEP - 80.832) / 88.9467) + 1) * 12;
            reult = v1 + v2 + v3;
            string strResult = string.Format("{0:00.00} W", reult);
            return strResult;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double value = 0;
            value = getPowerCardValue(pw);
            // A reading of 0 or less gives 00.00 W without applying any formula.
            if (value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = ((value * VOLT_STEP / 54.214) + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = (value * VOLT_STEP / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        value = (((value * VOLT_STEP - 80.832) / 88.9467) + 1) * 12;
                        break;
                }
            }
            else
                value = 0;

            string strResult = string.Format("{0:00.00} W", value);

            return strResult;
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
            // Each branch sets the phase items and then writes the VTT item. All of these steps
            // are gated on labels and on vtt having been found.
            switch (GPMode) // Default OC
            {
                case 0:
                    // With this class's labels PhaseAdjN and the DRMOS_RTUNE items are empty, so
                    // these setPhase calls are skipped.
                    if (SystemInfor((int)SYSTEMINFOR.PhaseAdjN) != "")
                        setPhase((int)SYSTEMINFOR.PhaseAdjN, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.LED2, 8)));

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE1N, 1);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE2N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE2N, 1);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE3N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE3N, 1);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE4N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE4N, 1);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE5N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE5N, 1);

                    // Restores the VTT item to the position found by the constructor.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;
                case 1:// Prefomance
                    // Modes 1 and 2 set every phase item to 0; they differ only in the VTT write.
                    if (SystemInfor((int)SYSTEMINFOR.PhaseAdjN) != "")
                        setPhase((int)SYSTEMINFOR.PhaseAdjN, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE1N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE2N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE2N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE3N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE3N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE4N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE4N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE5N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE5N, 0);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;
                case 2://Extreme
                    if (SystemInfor((int)SYSTEMINFOR.PhaseAdjN) != "")
                        setPhase((int)SYSTEMINFOR.PhaseAdjN, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE1N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE2N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE2N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE3N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE3N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE4N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE4N, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE5N) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_RTUNE5N, 0);

                    // Writes the VTT item one position lower than the startup value; the vtt >= 1
                    // test keeps the index from going below 0.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);

                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);
            if (iout > 100)
                iout = 0x5A;
            double result = getEfficiency(bHWAction);
            Random rand = new Random();
            int value = rand.Next(1, 10);
            if (result < 0)
                result = 2 / value;
            return result;
        }

        public override string getPowerSavingValue()
        {
            string result = "";
            // Formats with at least two integer digits and one decimal, so 7.2 becomes 07.2 %.
            result = string.Format("{0:00.0} %", getPowerSaving(false));
            return result;
        }

        public override void setOCMode(int _mode)
        {
            // The mode is only stored and returned; nothing in this class reads OCMode.
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool status = false;

            if (bHWAction)
            {
                m_OCGenie = 0;
                status = ((m_OCGenie == 1) ? false : true);
            }

            return status;
        }
        /// <summary>
        /// led effiency
        /// </summary>
        /// <returns></returns>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool status = false;
            // Only LED2 reads hardware. The other LED items set their cache to true on a hardware
            // read, which this getter reports as false.
            switch (LED)
            {
                case (int)SYSTEMINFOR.LED1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED1) != "")
                    {
                        m_Led1 = true;
                    }
                    status = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.LED2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED2) != "")
                    {
                        // Enables GPIO 5/1 before reading its output state.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        // The output state is converted to bool; a nonzero output becomes true,
                        // which the method reports as false.
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    status = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.LED3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED3) != "")
                    {
                        m_Led3 = true;
                    }
                    status = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.LED4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED4) != "")
                    {
                        m_Led4 = true;
                    }
                    status = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.LED5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED5) != "")
                    {
                        m_Led5 = true;
                    }
                    status = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.LED6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED6) != "")
                    {
                        m_Led6 = true;
                    }
                    status = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.LED7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED7) != "")
                    {
                        m_Led7 = true;
                    }
                    status = !m_Led7;

                    break;

            }
            return status;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            // Only LED2 writes hardware. With this class's labels, LED1, LED3 and LED2 itself
            // depend on SystemInfor returning a non-empty string for that item and index.
            switch (LED)
            {
                case (int)SYSTEMINFOR.LED1:

                    if (SystemInfor((int)SYSTEMINFOR.LED1) != "")
                    {
                    }

                    break;

                case (int)SYSTEMINFOR.LED2:

                    if (SystemInfor((int)SYSTEMINFOR.LED2) != "")
                    {
                        // ON writes 0 and off writes 1. This matches getPhaseLED, which negates
                        // the output, so ON reads back as true.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON) ? 0 : 1, -1, -1, -1);
                    }

                    break;
                case (int)SYSTEMINFOR.LED3:

                    if (SystemInfor((int)SYSTEMINFOR.LED3) != "")
                    {
                    }

                    break;
                case (int)SYSTEMINFOR.LED4:

                    if (SystemInfor((int)SYSTEMINFOR.LED4) != "")
                    {
                    }

                    break;
                case (int)SYSTEMINFOR.LED5:

                    if (SystemInfor((int)SYSTEMINFOR.LED5) != "")
                    {
                    }

                    break;
                case (int)SYSTEMINFOR.LED6:

                    if (SystemInfor((int)SYSTEMINFOR.LED6) != "")
                    {
                    }

                    break;
                case (int)SYSTEMINFOR.LED7:


                    if (SystemInfor((int)SYSTEMINFOR.LED7) != "")
                    {
                    }

                    break;
            }

        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double Gouraud;
            // Two quadratics split at 128. A reading of 100 gives −13 + 88.32 + 60.623 = 135.9,
            // and 200 gives −116 − 24.14 + 111.63 = −28.5.
            if (MOSTemp < 128)
                Gouraud = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                Gouraud = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            // The cast truncates toward zero, so 135.9 becomes 135 and −28.5 becomes −28.
            return (int)Gouraud;
        }
        /// <summary>
        /// Get I-in Value
        /// </summary>
        /// <returns></returns>
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(this.m_Vin, 0.00);
        }
        /// <summary>
        /// Get I-out Value
        /// </summary>
        /// <returns></returns>
        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(this.m_Iout, 0.00);
        }

        public override double getVin(bool bHWAction = false)
        {
            // Negative cached values are reported as 0.
            return Math.Max(this.m_Vin, 0.00);
        }

        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(this.m_Vout, 0.00);
        }

        public override double getPin(bool bHWAction = false)
        {
            // Both factors come from the cached getters, and bHWAction is only passed along to
            // them.
            return this.getVin(bHWAction) * this.getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return this.getIout(bHWAction) * this.getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double result = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            // Pout/Pin·100, so Pin 10 and Pout 8 give 80.
            result = (Pout / Pin) * 100;
            // Results above 100, including the infinity from a positive Pout over a zero Pin, are
            // reported as 90.
            if (result > 100) result = 90;

            // A zero Pin with a zero Pout gives NaN; NaN fails the test above and Math.Max returns
            // NaN.
            return Math.Max(result, 0.00);
        }

        public override string getPoutValue()
        {
            string result = "";
            // At least two integer digits and three decimals, so 3.5 becomes 03.500 W.
            result = string.Format("{0:00.000} W", getPout());
            return result;
        }

        public override string getEfficiencyValue()
        {
            string result = "";
            // The efficiency is formatted like getPowerSavingValue, with one decimal and a % sign.
            result = string.Format("{0:00.0} %", getEfficiency());
            return result;
        }

        public override bool checkCPUAutoPhase()
        {

            // uP1618 is created in the constructor.
            return this.uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            int index = Phase;
            // Each phase item reads hardware only when bHWAction is true and its label is
            // non-empty; otherwise the cached value is used.
            switch (index)
            {
                case (int)SYSTEMINFOR.PhaseAdjN:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseAdjN) != "")
                            m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    // The low nibble is the phase count, so 0x14 is shown as 4 phase. The high
                    // nibble holds the auto-phase flag.
                    sPhase = Convert.ToString(result & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE1N:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N) != "")
                            m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    // The high nibble picks the label. getPhase2 to getPhase6 return 0 or 1, whose
                    // high nibble is 0, so the label is always csPhase2To6[0].
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE2N:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE2N) != "")
                            m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE3N:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE3N) != "")
                            m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE4N:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE4N) != "")
                            m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE5N:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE5N) != "")
                            m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.GT_MODE://135
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PhaseAdjN) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.PhaseAdjN) == "CPU Phase"))
                    {
                        index = result;

                        switch (index)
                        {
                            case 0x00:
                                m_svid = 0;
                                sPhase = (string)"Auto";
                                break;
                            default:
                                m_svid = 2;
                                sPhase = (string)"Disabled";
                                break;
                        }
                    }
                    result = m_svid;
                    break;
            }
            return result;
        }

        private int getPhase1()
        {
            int result = 0;

            // The high nibble is 0 when auto phase is active and 1 otherwise.
            result = (checkCPUAutoPhase() ? 0 : 1) << 4;

            {
                // The phase count starts at 2 and adds three GPIO reads.
                int pos = 0x02;

                int _gpio0 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
                int _gpio1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
                int _gpio2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
                // If each GPIO read is 0 or 1 the count ranges from 2 to 5; reads of 1, 1 and 0
                // give 4.
                pos = pos + _gpio0 + _gpio1 + _gpio2;

                // With auto phase off, count 4 gives 0x14.
                result = result + pos;

            }
            return result;
        }

        private int getPhase2()
        {
            byte result = 0x00;

            // Only bit 0 of I/O port 0x50c is used.
            result = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            result &= 1;
            // Bit 0 set gives 0 and bit 0 clear gives 1.
            return (result == 1) ? 0 : 1;
        }
        private int getPhase3()
        {
            int result = 1;
            return result;
        }
        private int getPhase4()
        {
            int result = 1;
            return result;
        }
        private int getPhase5()
        {
            int result = 1;
            return result;
        }
        private int getPhase6()
        {
            int result = 1;
            return result;
        }

        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each phase item is written only when its label is non-empty; unlisted items are
            // ignored.
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PhaseAdjN:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseAdjN) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE1N:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE2N:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE2N) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE3N:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE3N) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE4N:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE4N) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE5N:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE5N) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Sends the phase count to the phase helper, together with the same address and config
            // bytes that checkCPUAutoPhase uses.
            this.uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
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
            byte result = 0x00;

            // Every case reads bank 0x72. Unlisted FuncType values return 0 and leave sFunc
            // unchanged.
            switch (FuncType)
            {
                case 0:
                    int Function_2dams_and = 5;
                    // Both case 0 and case 1 read the byte at offset 0xEC.
                    byte temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    // A BitArray built from one byte puts the least significant bit at index 0, so
                    // index 5 is the 0x20 bit.
                    BitArray bits = new BitArray(new byte[] { temp });
                    int pos = (bits[Function_2dams_and]) ? 1 : 0;
                    result = ((bits[Function_2dams_and]) ? (byte)0x01 : (byte)0x00);
                    break;
                case 1:
                    int Function_2dams_En = 4;
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bitsEn = new BitArray(new byte[] { temp });
                    // Copying to a bool array keeps the same order, so index 4 is the 0x10 bit.
                    bool[] bitArrayEn = new bool[bitsEn.Count];
                    bitsEn.CopyTo(bitArrayEn, 0);

                    byte[] bitByteEn = (from bit in bitArrayEn
                                        select (byte)(bit ? 0x01 : 0x00)).ToArray();

                    // Returns 1 or 0 for that bit.
                    result = bitByteEn[Function_2dams_En];
                    break;
                case 2:
                    // Reads offset 0xED; setCMOSFunc case 2 writes this byte.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Drops the top two bits that setCMOSFunc case 2 always sets, so a stored 0xDB
                    // reads back as 27.
                    result &= 0x3F;
                    string sCpuFamily = "";
                    string sModelNumber = "";
                    string ucode = "";
                    Class_MSICPUService.getCPUInfo_Name(ref sCpuFamily, ref sModelNumber, ref ucode);
                    // For the one model string compared here, values up to 27 come back as 27.
                    if (sModelNumber.ToUpper() == "2600K")
                        if (result <= 27)
                            result = 27;

                    break;
                case 3:
                    int StartBit = 6;
                    int EndBit = 7;

                    // sFunc starts as the first PLL label, so vt.PLLOverride must be filled before
                    // this case runs.
                    sFunc = vt.PLLOverride[0];

                    byte sValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits become 0 to 3, so 0x80 gives 2.
                    result = (byte)(sValue >> StartBit);
                    // Values 0 to 2 name a label (2 is Enabled). 3 is outside the three labels and
                    // leaves the default.
                    if (result < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[result];
                    break;
                case 5:
                    int Function_CPU3 = 7;
                    int Function_CPU1 = 1;
                    byte tempx = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bitsx = new BitArray(new byte[] { tempx });
                    // Bit 1 decides sFunc, which setCMOSFunc case 5 sets when ValueToSet is
                    // positive.
                    bool bEnabled = bitsx[Function_CPU1];
                    sFunc = bEnabled ? "1" : "0";

                    // The return value is bit 7 of the same byte.
                    result = ((bitsx[Function_CPU3]) ? (byte)0x01 : (byte)0x00);

                    break;
            }

            return result;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte result = 0;
            int StartBit = 0,
                 EndBit = 0;
            bool[] bitArray = null;
            byte[] bitByte = null;
            // Cases 1, 2, 4 and 5 also write 0x86 to I/O port 0xB2 after the CMOS write; cases 0
            // and 3 do not.
            switch (FuncType)
            {
                case 0:
                    // With the chipset label this class returns, the compared string does not
                    // match, so StartBit is 3.
                    StartBit = (SystemInfor((int)SYSTEMINFOR.CHIPSET).ToUpper() == "P67") ? 0x01 : 0x03;
                    EndBit = 0x02;
                    // Case 0 works on offset 0xE7 of bank 0x72.
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    BitArray bits = new BitArray(new byte[] { result });

                    bitArray = new bool[bits.Count];
                    // Index k of bitArray is bit k of the byte, least significant first.
                    bits.CopyTo(bitArray, 0);

                    bitByte = (from bit in bitArray
                               select (byte)(bit ? 0x01 : 0x00)).ToArray();

                    // ValueToSet is stored in bit 3 and bit 2 is forced to 1. PackBits treats any
                    // nonzero slot as 1.
                    bitByte[StartBit] = ValueToSet;
                    // The EndBit slot is always set, whatever ValueToSet is.
                    bitByte[EndBit] = 0x01;

                    // The reversal and the msbFirst flag cancel out: on a little-endian host,
                    // element 0 after reversing is original bit 7, and PackBits puts element 0 at
                    // bit 7. Original bit k therefore lands at bit k on either kind of host.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bitByte);

                    // Rebuilds the byte from the 0/1 slots into an int no larger than 0xFF.
                    int writeval = PackBits(bitByte, BitConverter.IsLittleEndian);


                    // A read of 0x00 with ValueToSet 1 writes 0x0C; a read of 0xFF with ValueToSet
                    // 0 writes 0xF7.
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, writeval);

                    break;
                case 1:
                    StartBit = 4;
                    EndBit = 5;
                    // Case 1 edits offset 0xEC, the same byte that getCMOSFunc cases 0, 1 and 5
                    // read.
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    
                    BitArray bitsTemp = new BitArray(new byte[] { result });

                    bitArray = new bool[bitsTemp.Count];
                    bitsTemp.CopyTo(bitArray, 0);

                    bitByte = (from bit in bitArray
                               select (byte)(bit ? (byte)0x01 : (byte)0x00)).ToArray();

                    // Bit 4 takes ValueToSet and bit 5 is forced to 1, so a read of 0x00 with
                    // value 1 writes 0x30, and with value 0 writes 0x20.
                    bitByte[StartBit] = ValueToSet;
                    bitByte[EndBit] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bitByte);
                    writeval = PackBits(bitByte, BitConverter.IsLittleEndian);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, writeval);
                    // Sent after the CMOS write, so the new byte is already in place when the port
                    // write happens.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2:
                    EndBit = 7;

                    byte value = Convert.ToByte(ValueToSet);

                    writeval = value;
                    // Bits 7 and 6 are always set on top of ValueToSet, so 27 (0x1B) is written as
                    // 0xDB.
                    writeval |= 0x01 << EndBit;

                    int StartBit1 = 6;

                    // getCMOSFunc case 2 masks these two bits away again with 0x3F.
                    writeval |= 0x01 << StartBit1;


                    // Writes the whole byte without reading it first, so bits 0 to 5 come only
                    // from ValueToSet.
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, writeval);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3:
                    int ivalue = Convert.ToInt32(ValueToSet);
                    StartBit = 6;
                    EndBit = 7;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits that are already stored.
                    result &= 0x3F;
                    // Shifts the value into bits 6 and 7, so value 2 with a stored 0x14 gives
                    // 0x94. Values above 3 shift past bit 7 of the int.
                    writeval = ((ivalue << StartBit) | result);
                    // Bit 0 is always set, making the example 0x95.
                    writeval = writeval | 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, writeval);
                    break;
                case 4:
                    int Function_unlock = 4;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    bits = new BitArray(new byte[] { result });
                    // Only bit 4 is set; the other bits keep their stored state, so a read of 0x00
                    // writes 0x10.
                    bits[Function_unlock] = true;

                    int[] writeby = new int[1];

                    // BitArray.CopyTo an int array places index k at bit k of the first int.
                    bits.CopyTo(writeby, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, writeby[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    int Function_Bit0 = 0;
                    int Function_Bit1 = 1;
                    int Function_Bit2 = 2;
                    int Function_Bit4 = 4;
                    int Function_Bit5 = 5;
                    int Function_Bit6 = 6;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    bits = new BitArray(new byte[] { result });
                    // A read of 0xFF with a positive value writes 0xBE, and with value 0 writes
                    // 0x9C. Bits 3 and 7 are left as read.
                    bits[Function_Bit0] = false;
                    bits[Function_Bit1] = ValueToSet > 0 ? true : false;
                    bits[Function_Bit2] = true;
                    bits[Function_Bit4] = true;
                    bits[Function_Bit5] = ValueToSet > 0 ? true : false;
                    bits[Function_Bit6] = false;

                    int[] writeby1 = new int[1];
                    // The eight bits are copied into the low byte of the int, as in case 4.
                    bits.CopyTo(writeby1, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, writeby1[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Packs an array of 0/1 bytes into an int. When msbFirst is true, element 0 is the highest
        /// bit; otherwise element 0 is bit 0.
        /// </summary>
        private static int PackBits(byte[] bitBytes, bool msbFirst)
        {
            int value = 0;
            // Elements are treated as 0 or 1, whatever their value.
            for (int i = 0; i < bitBytes.Length; i++)
            {
                // With msbFirst, element 0 takes the highest position: {1,1,0} packs to 6 with
                // msbFirst and to 3 without it.
                int shift = msbFirst ? bitBytes.Length - 1 - i : i;
                // Each element shifts at most Length−1 places, so eight elements stay within one
                // byte.
                value |= (bitBytes[i] != 0 ? 1 : 0) << shift;
            }
            return value;
        }

        public override void setVol(int Vol, int pos)
        {
            // pos is a table position as returned by getVol or getVolDefault. A position outside
            // the selected table throws ArgumentOutOfRangeException.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    // The ring ratio at that position goes to setRingMutilper. A -1 Auto entry is
                    // passed on as -1.
                    if (SystemInfor((int)SYSTEMINFOR.RINGRATIO) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // VOL1 writes the SVID mailbox item through setSVIDVol, pairing with
                    // getSVIDOffset on the read side.
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "") setSVIDVol((Int32)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // VOL2 writes mailbox 0x11 with sub-index 0 through setVol1, which
                    // getVCoreOffset reads back.
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "") setVol1((Int32)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // VOL3 writes mailbox sub-index 2, which getRingOffset reads back.
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "") setRingVol((Int32)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    // The SMB items write the code stored at the same position, so getVol's lookup
                    // of that code returns the same position.
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    // The GPIO call runs before the label check, so it happens even when the item
                    // has no label.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF1) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF2) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF3) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF4) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF5:
                    // DDRREF5 writes the GT mailbox sub-index, which getGTOffset reads back.
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF5) != "") setGTVol((Int32)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    // VOLOFFSET1 writes offset index 0; the crossed indexes below match getVol's
                    // reads.
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    // VOLOFFSET2 uses index 2 and VOLOFFSET3 uses index 1, the same as in getVol.
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // Inverse of the read conversion: 100000·1024/10000 = 10240, then (10240+5)/10 = 1024.
            // A negative Auto value writes 0.
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0) ? 0 : ((pos * 1024 / 10000) + 5) / 10, false);
        }

        private void setSVIDVol(int Vol)
        {
            // 146500 gives 15001, then 1500, which getSVIDOffset turns back into 146500. 180000
            // gives 1843.
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            // Same conversion for ring sub-index 2; the -1 Auto entry writes 0, which the read
            // side turns back into -1.
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // An offset of 0 writes 0. 500 gives 51 in integer math, then (51+5)/10 = 5, which
            // getVolOffset turns back into 500.
            Class_MSICPUService.setMailBoxOffsetData((int)Vol, (Offset == 0) ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            // An empty result marks an item as absent, and most hardware paths in this class check
            // for it. Among the fan items only CPU Fan and System Fan 1 are non-empty here.
            switch (info)
            {
                case 128:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET:
                    result = "H81";
                    break;
                case 130:
                    result = "Intel";
                    break;
                case 131:
                    result = "H81";
                    break;
                case 132:
                    result = "Nuvoton";
                    break;
                case 133:
                    result = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE:
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    // The ratio items disappear while the CPU object reports the mailbox as
                    // locked, which also stops buildTable's callers from reading or writing them.
                    result = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    result = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE:
                    result = "1";
                    break;
                case 2:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.BLCK:
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.FSBRATIO:
                    break;
                case 33:
                    result = "1";
                    break;
                case 36:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    // VOL6 is the only voltage item with a label, so it is the only voltage table
                    // buildTable fills here.
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    break;
                case (int)SYSTEMINFOR.DDRREF5:
                    break;
                case (int)SYSTEMINFOR.DDRREF6:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    break;
                case (int)SYSTEMINFOR.AMS_VIO_VCCIO:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_VIO_3DOT3V_DUAL:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_VIO_12VOLT:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_VIO_CPUIO:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_VIO_DUAL2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_VIO_5VOLT:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_VIO_BOOT5V:
                    result = "";
                    break;
                case 46:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFANFUNC:
                    result = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_CPUFAN2FUNC:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN1FUNC:
                    result = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN2FUNC:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN3FUNC:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AMS_FUNC_SYSFAN4FUNC:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.PhaseAdjN:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE1N:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE2N:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE3N:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE4N:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRMOS_RTUNE5N:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.LED1:
                    // Indexes 2 to 5 return image paths. Indexes without a case leave the result
                    // empty.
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
                    break;
                case (int)SYSTEMINFOR.LED2:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PhaseAdjN, index) != "") result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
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
                        default:
                            // For LED2 any index without its own case returns the PhaseAdjN label
                            // plus LED, or an empty string when that label is empty.
                            result = (SystemInfor((int)SYSTEMINFOR.PhaseAdjN, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.PhaseAdjN, index) + " LED";
                            break;
                        // Indexes 6 to 10 return fixed numeric strings; runGPMode parses index 8
                        // as a phase count.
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
                    break;
                case (int)SYSTEMINFOR.LED3:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N, index) != "") result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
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
                        default:
                            // Same pattern as LED2, keyed on the DRMOS_RTUNE1N label.
                            result = (SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.DRMOS_RTUNE1N, index) + " LED";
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
                case (int)SYSTEMINFOR.CPUTEMP:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEMTEMP:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.NBTEMP:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.UPI_VENDOR:
                    result = "Realtek";
                    break;
                case 138:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.NEWBIOS:
                    // The item is reported as present when bit 7 of the returned byte is set.
                    byte Nbios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // A set bit gives 1 and a clear bit gives an empty string.
                    result = (Nbios >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEWFALG:
                    byte Nflag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6, then tests it after shifting, so 0x40 gives 1 and 0x3F gives an
                    // empty string.
                    Nflag = (byte)(Nflag & 0x40);
                    result = (Nflag >> 6 == 1) ? "1" : "";
                    break;

            }

            return result;
        }
        /// <summary>
        /// Get the data from BIOS
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="HasItem"></param>
        /// <returns></returns>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // GetBIOS and GetBIOSB reuse slTemp, so their results depend on what the other call
            // left there.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        /// <summary>
        ///  Get the data from BIOS which contain strBefore
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="strbefore"></param>
        /// <param name="HasItem"></param>
        /// <returns></returns>
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // GetBIOSC fills the caller's own timing list instead of slTemp.
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            // The setters only forward to the BIOS data service. Nothing in this class follows
            // them with WriteBIOS or SCEWinSetValue, so the caller decides when those run.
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
            // WriteBIOS and SCEWinSetValue are single calls on the BIOS data service, with no
            // extra steps in this class.
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
    }
}
