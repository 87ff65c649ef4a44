/*
 * Maps generic SYSTEMINFOR item codes onto one board's hardware. CPU ratios and CPU-side voltages
 * go through the CPU service's mailbox calls. Auxiliary and DIMM rails go through SMB ByteRead and
 * ByteWrite. Fans, temperatures and LEDs go through the Super I/O service, and BIOS and CMOS
 * settings through the comm and BIOS data services. The constructor builds every per-item value
 * table in parallel through buildTable, then reads the VTT position, the phase byte lists and the
 * fan defaults, and most members depend on those. Voltage items travel as indexes into tables
 * whose entries display divided by 100000, so 120000 shows as 1.2000. Most getters use bHWAction:
 * true reads hardware into a cache and false returns the cache, and an empty SystemInfor label
 * marks an item as not offered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System.Threading;
using CommandCenter.UPI;
using CommandCenter.CPU;
using CommandCenter.DDR;

namespace CommandCenter.MB.Q87
{
    #region MS-7830_2
    class MS7830_2 : Mainboard
    {
        #region Member

        #region Const
        private const Int32 VOLTAGE = 0;
        private const Int32 OVERVOTAGE = 20000;
        private const Int32 VOLT_UNIT = 100000;
        private const Int32 VOLT_STEP = 8;
        #endregion Const

        #region ESST

        /// <summary>
        /// Slave address and port pairs for the board's bus devices. The constructor reads only
        /// HW_MONITOR2 and HW_MONITOR3 from here. getVol and setVol repeat the VOL4 to REFVOL6
        /// pairs as literals, and setPhase1 and checkCPUAutoPhase repeat CPU_PHASE as 0x8A, so a
        /// changed pair has to be copied to those call sites. Several members share a value, which
        /// a C# enum allows.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1 to VOL3 carry 0xFF in both fields; VOLTAGE_VCCIN, VOLTAGE_OVERRIDE_VOLTAGE and
            /// VOLTAGE_RING, which use the vt.Vol1 to vt.Vol3 tables, are read and written through
            /// the CPU service mailbox rather than ByteRead and ByteWrite.
            /// </summary>
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,

            /// <summary>
            /// Slave 0x20, ports 1 and 2, are the literals getVol and setVol use for VOLTAGE_1P05
            /// (vt.Vol4) and VOLTAGE_VTT (vt.Vol5).
            /// </summary>
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x01,

            VOL5_SLV = 0x20,
            VOL5_PORT = 0x02,

            /// <summary>
            /// Slave 0x26, ports 1, 2 and 3, are the literals used for VOLTAGE_DDR,
            /// VOLTAGE_DDR_VREFCA and VOLTAGE_DDR_VREFDQ_CHA.
            /// </summary>
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,

            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x03,

            /// <summary>
            /// Slave 0x28, ports 1 and 2, are the literals used for VOLTAGE_DDR_VREFDQ_CHB and
            /// VOLTAGE_DDR_VREFDQ_CHC.
            /// </summary>
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,

            /// <summary>
            /// m_RefVol5 belongs to VOLTAGE_DDR_VREFGT, which is read by getGTOffset and written by
            /// setGTVol through the mailbox, so this pair is not passed to ByteRead.
            /// </summary>
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

            /// <summary>
            /// Matches the 0xFF, 0xFF pair that the VOLTAGE_DDR_VREFDQ_CHD cases of getVol and
            /// setVol pass to ByteRead and ByteWrite.
            /// </summary>
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            /// <summary>
            /// 0x8A is the device value that setPhase1 and checkCPUAutoPhase pass to uP1618 for the
            /// CPU_PHASE item.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            /// <summary>
            /// Both are cast to byte and passed as the last two addresses to the
            /// Class_PELRAVELCommService constructor.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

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
        /// Codes passed to getPowerCardValue; getPowerCardWattValue(Int32) also switches on them to
        /// pick each rail's scaling.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        /// <summary>
        /// Warning bounds in the same fixed-point units as the vt voltage tables, so 230000
        /// compares with an entry that displays as 2.3000. IsWarningLevel flags a table position
        /// whose entry is at or above the Upper value, and getWarningLevel turns the Upper value
        /// into the index of the nearest entry. FSB is the one item checked against both its
        /// bounds.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB table values above 103 or below 97 are flagged, so 97 to 103 inclusive is the
            /// unflagged range.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// 230000 falls on index 1100 of vt.Vol1, since buildVolTable1 makes entry i equal to
            /// 120000 + 100 × i.
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 0,

            /// <summary>
            /// 130000 sits at index 501 of vt.Vol2: index 0 is the -1 Auto entry and index i + 1
            /// holds 80000 + 100 × i.
            /// </summary>
            Vol2_Upper = 130000,
            Vol2_Lower = 0,

            Vol3_Upper = 120000,
            Vol3_Lower = 0,

            Vol4_Upper = 130000,
            Vol4_Lower = 0,

            /// <summary>
            /// 180000 in vt.Vol6 is at index 36: sixteen entries of the low segment come first,
            /// then 150000 + 1500 × 20.
            /// </summary>
            Vol5_Upper = 180000,
            Vol5_Lower = 0,

            Vol6_Upper = 180000,
            Vol6_Lower = 0,

            /// <summary>
            /// 80000 is an exact vt.DDRRef entry at index 65, the second value of the upper segment
            /// that starts at 77500 on index 64.
            /// </summary>
            RefVol_Upper = 80000,
            RefVol_Lower = 0,

            /// <summary>
            /// vt.DDRRef5 has the vt.Vol2 layout, so 120000 is at index 401.
            /// </summary>
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,

            /// <summary>
            /// The offset tables step by 500 from 0, so 5000 is index 10, 10000 index 20 and 20000
            /// index 40.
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

        #endregion ESST

        #region Voltage Value
        /// <summary>
        /// Cached readings, one per voltage item, in table units. getVol overwrites one only when
        /// called with bHWAction and a non-empty label for the item, after matching the reading to
        /// a table entry. Otherwise getVol returns the cache divided by 100000.
        /// </summary>
        private Int64 m_Vol1;
        private Int64 m_Vol2;
        private Int64 m_Vol3;
        private Int64 m_Vol4;
        private Int64 m_Vol5;
        private Int64 m_Vol6;
        private Int64 m_RefVol1;
        private Int64 m_RefVol2;
        private Int64 m_RefVol3;
        private Int64 m_RefVol4;
        private Int64 m_RefVol5;
        private Int64 m_RefVol6;
        /// <summary>
        /// The offset caches keep what getVolOffset returned and are not replaced by a table entry,
        /// so they can hold a value that is not in the table.
        /// </summary>
        private Int64 m_VolOffset1;
        private Int64 m_VolOffset2;
        private Int64 m_VolOffset3;
        private Int64 m_VolOffset4;
        private Int64 m_VolOffset5;
        private Int64 m_VolOffset6;
        /// <summary>
        /// Stored as multiplier × clock / 2 × 100000, so that getVol's closing division by 100000
        /// returns multiplier × clock / 2.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw Super I/O voltage readings, two of them doubled; getVol multiplies each by 100 and
        /// then divides by 100000, a net division by 1000.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;
        #endregion Voltage Value

        #region LED
        /// <summary>
        /// LED state flags; getPhaseLED returns the negated flag, so a flag set to true reads back
        /// as false.
        /// </summary>
        private Boolean m_Led1;
        private Boolean m_Led2;
        private Boolean m_Led3;
        private Boolean m_Led4;
        private Boolean m_Led5;
        private Boolean m_Led6;
        private Boolean m_Led7;
        #endregion LED

        #region Class Class
        #region Class_PELRAVELSuperIOService
        /// <summary>
        /// Each service is created once in the constructor, and the same instance is handed to CPU,
        /// ddrtiming and uP1618, so all of them share these service objects.
        /// </summary>
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        #endregion Class_PELRAVELSuperIOService

        #region Class_MSISMBService
        private Class.Class_MSISMBService Class_MSISMBService = null;
        #endregion Class_MSISMBService

        #region Class_PELRAVELClockService
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        #endregion Class_PELRAVELClockService

        #region Class_MSIBIOSDataService
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        #endregion Class_MSIBIOSDataService

        #region Class_MSICPUService
        private Class.Class_MSICPUService Class_MSICPUService = null;
        #endregion Class_MSICPUService

        #region Class_MSIDDRService
        private Class.Class_MSIDDRService Class_MSIDDRService = null;
        #endregion Class_MSIDDRService

        #endregion Class Class

        #region Class DDR
        /// <summary>
        /// Created in the constructor; its BuildTimingRange step runs only when DelayLoading is
        /// called.
        /// </summary>
        private DDR.Timing.DDRTIMING ddrtiming = null;
        #endregion

        #region Class CPU

        /// <summary>
        /// Assigned before the parallel table build, which needs it for the ratio and FSB tables.
        /// SystemInfor calls CPU.LockMailBox for several items, so those items cannot be queried
        /// while this is still null.
        /// </summary>
        private CPU.CPU CPU = null;

        #endregion Class CPU

        #region Class UPI
        /// <summary>
        /// Reads and sets the CPU phase state at device 0x8A, using the apsconfig bytes.
        /// </summary>
        private UPI.uP1618 uP1618 = null;
        #endregion Class UPI

        #region flag refresh

        #region Voltage
        /// <summary>
        /// Sensor voltages cached by the get…SensorVolt methods, already divided by 1000 and scaled
        /// for each rail.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        #endregion Voltage

        #region Multipler
        /// <summary>
        /// getRingsetMutilper and getRingMutilper both write m_RingMutilper, so a call without
        /// bHWAction returns whichever of the two last read hardware.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        /// <summary>
        /// Shared in the same way by getCPUMutilper and getCPUsetMutilper; getCPUCoreFreq reads it
        /// without a hardware read, so it stays 0 until one of those runs with bHWAction.
        /// </summary>
        private float m_CPUMutilper = 0;
        #endregion Multipler

        #region Temp
        /// <summary>
        /// Set back to 0 by checkOCGenie on each hardware call.
        /// </summary>
        private int m_OCGenie = 0;
        /// <summary>
        /// Core and thread counts, 0 until getCPUCoreAndThreadNumber runs. getCoreTemperature, the
        /// turbo ratio getters, setCoreCPUMutilper and setCPUlimit pass m_CoreNo to the CPU
        /// service, so any of them called first works with a core count of 0.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// Temperature caches filled by getTemp when it is called with bHWAction and returned
        /// unchanged otherwise.
        /// </summary>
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
        /// Fan speed caches. getCPUFan and getSYSFan1 to getSYSFan3 do not store readings of 17476
        /// or more. getSYSFan4 stores any reading but reports 0 above 17476.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        #endregion Temp

        #region DrMOS Power Consumption
        /// <summary>
        /// The power getters return these through Math.Max(…, 0), so a negative value reads as 0.
        /// </summary>
        private double m_Iin = 0.0f;
        private double m_Iout = 0.0f;
        private double m_Vin = 0.0f;
        private double m_Vout = 0.0f;
        #endregion DrMOS Power Consumption

        #region Phase State
        /// <summary>
        /// m_Phase1 packs the auto-phase state into bit 4 and a phase count into the low nibble;
        /// m_Phase2 to m_Phase6 become indexes into csPhase2To6 after a right shift by 4.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// Cache for the VOLTAGE_CPU_PLL_OC case of getPhase, where 0 goes with "Auto" and 2 with
        /// "Disabled".
        /// </summary>
        private int m_svid = 0;
        #endregion Pahse State

        #endregion flag refresh

        #region Config

        #region PHASE
        /// <summary>
        /// Holds a Phase_Mode value set by setGPMode. The starting 0 matches no Phase_Mode member,
        /// so runGPMode does nothing until a mode is set.
        /// </summary>
        private int GPMode = 0;
        /// <summary>
        /// Stored by setOCMode and returned by getOCMode, with no hardware action.
        /// </summary>
        private int OCMode = 0;
        #endregion PHASE
        #region vtt
        /// <summary>
        /// -1 means not found. The constructor sets vttVol to a voltage item whose label contains
        /// "VTT" and vtt to that item's current table position, and runGPMode writes vtt, or vtt -
        /// 1, back to that item.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        #endregion vtt
        #region Fan
        /// <summary>
        /// Display lists filled once by buildTable and copied out by getVolCount.
        /// </summary>
        private List<String> csFanThreshold = new List<String>();
        /// <summary>
        /// csFanCtl holds "100", "75", "50", "25", the same order as the pos argument of
        /// setFanControl.
        /// </summary>
        private List<String> csFanCtl = new List<String>();
        #endregion Fan

        /// <summary>
        /// Both lists hold "Auto", "Disable". getPhase reads csPhase2To6[value &gt;&gt; 4], so a
        /// value from 0 to 15 shows "Auto" and one from 16 to 31 shows "Disable".
        /// </summary>
        private List<String> csPhase1 = new List<String>();
        private List<String> csPhase2To6 = new List<String>();
        private List<String> csRatio = new List<string>();
        /// <summary>
        /// Fixed byte lists appended by buildPhaseLimit and buildPhaseConfig from the constructor;
        /// apsconfig is passed to uP1618 on every phase read and write.
        /// </summary>
        private List<Byte> apslimit = new List<Byte>();
        private List<Byte> apsconfig = new List<Byte>();
        /// <summary>
        /// Empty until initFanLimit appends entries; getFanLimit and setFanLimit index it directly.
        /// </summary>
        private List<Int32> FanLimit = new List<Int32>();
        /// <summary>
        /// Filled from the Super I/O service at the end of the constructor. The default fan getters
        /// index it at fixed positions up to 47, so a shorter list makes them throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private List<Int32> DefaultValue = new List<Int32>();
        /// <summary>
        /// Scratch list cleared and refilled by the fallback paths of GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        private List<Int32> TurboRatio = new List<Int32>();
        /// <summary>
        /// Passed by reference to the BIOS data service by both GetBIOS and GetBIOSB, so the two
        /// calls work on this one list.
        /// </summary>
        private List<String> slTemp = new List<String>();

        /// <summary>
        /// Board ID and version stored by setMBID and returned as stored; nothing here reads
        /// hardware for them.
        /// </summary>
        private Int32 MBID = 0;
        private Int32 MBVER = 0;
        private String sMB = "";

        #endregion Config

        #region Action flag
        /// <summary>
        /// True while setFanControl or setFanTempControl writes fan registers. getFanControl and
        /// getFanTempControl wait for it to clear, and getCPUFan and getSYSFan1 to getSYSFan3 skip
        /// their hardware read while it is set. It is a plain field, neither volatile nor locked.
        /// </summary>
        private Boolean bsetFanControl = false;
        #endregion Action flag

        #endregion Member

        #region Function Mainboard
        /// <summary>
        /// The order of the steps matters. The services come first because CPU, ddrtiming and
        /// uP1618 take them as arguments. buildTable needs CPU, the VTT scan needs the finished
        /// tables, and DefaultValue is read last.
        /// </summary>
        public MS7830_2(String _sMB)
        {
            sMB = _sMB;

            // The CPU and DDR timing objects below are given this same comm service instance.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Q87", 0x00, 0x00, 0x1, 0x00, 0x00, (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR3,4);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();

            #region Class CPU
            // CPU must exist before Parallel.For below, because buildTable calls its Build…Table
            // methods and SystemInfor calls CPU.LockMailBox.
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            #endregion

            #region DDR
            // The board label comes from the STATUS_BAR_MB case of SystemInfor, which returns a
            // fixed string without touching CPU.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)Mainboard.SYSTEMINFOR.STATUS_BAR_MB), 4, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            #endregion

            // Each SYSTEMINFOR index from 0 up to and including VOLTAGE_DDRPHYEX_CHD_VREFDQ, the
            // highest buildTable case, builds its own table. The indexes run in parallel, so one
            // buildTable case must not touch another case's list.
            Int32 i = 0;
            // The + 1 includes VOLTAGE_DDRPHYEX_CHD_VREFDQ itself, because Parallel.For treats its
            // upper bound as exclusive.
            Int32 count = (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CHD_VREFDQ + 1;
            System.Action<int> buildAc = (ii) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", (SYSTEMINFOR)ii), false);
                buildTable(ii);
            };
            // Parallel.For returns only after every index has run, so the tables are complete for
            // the scan below; an exception in any buildTable call surfaces here as an
            // AggregateException and ends the constructor.
            System.Threading.Tasks.Parallel.For(i, count, buildAc);

            // Walks the items from VOLTAGE_VCCIN to VOLTAGE_DDR inclusive; if several labels
            // contain "VTT", the last one wins, because each match overwrites vtt and vttVol.
            for (i = (int)SYSTEMINFOR.VOLTAGE_VCCIN; i <= (int)SYSTEMINFOR.VOLTAGE_DDR; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // With bHWAction true, getVol reads hardware and writes the matched table
                    // position into vtt through pos1; that position is -1 when no entry matched.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // Each builder appends, so these lists are filled exactly once, here.
            buildPhaseLimit();
            buildPhaseConfig();
            // Read last; getDefaultFanControl, getDefaultFanTempControl and GetDefaultFanMode all
            // index this list.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);


        }

        /// <summary>
        /// Runs the DDR timing range build that the constructor does not run.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        #region User Manual
        /// <summary>
        /// Only stores the two values; mbver defaults to 0x01.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 0x01)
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

        #endregion User Manual

        /// <summary>
        /// Appends five fixed bytes, so a second call would append a second copy; the constructor
        /// is the only caller in this class.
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
        /// Appends the three bytes that checkCPUAutoPhase and setPhase1 pass to uP1618.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        #region FanLimit

        /// <summary>
        /// Appends a 1000 entry for each of fan ids 0 to 4. A second call appends five more, and
        /// getFanLimit keeps reading the first five.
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
        /// fanid indexes FanLimit directly, so any id before initFanLimit runs, or any id outside 0
        /// to 4, throws ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites an existing entry; it cannot grow the list.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #endregion FanLimit

        #region DDRTimming

        /// <summary>
        /// Timing codes 0x51 and 0x00 come from the ddrtiming object and all others from the DDR
        /// service; both fill csItem and bDIMM through the references.
        /// </summary>
        public override void GetTimingRange(Int32 Timing, ref List<String> csItem, ref List<Byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override String GetTimingValue(Int32 Timing, Int32 Channel = 0)
        {
            String sReturn = "";

            sReturn = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return sReturn;
        }

        public override void SetChannel(Int32 iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(Int32 Timing, String value, Int32 Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        #endregion DDR Timing

        #region DRAM Frequency
        /// <summary>
        /// Reads a 32-bit value from address 0xFED15E00. Bits 0 to 3 are the ratio, returned
        /// through ratio, and bit 4 picks the formula.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            Int32 Frequency = 0;
            Frequency = Class_PELRAVELCommService.readMemory(0xFED15E00);
            Int32 MemRefClk = (Frequency & 0x00000010) >> 4;
            Frequency &= 0x0000000F;

            ratio = Frequency;

            // Example with ratio 8 and blck 100: bit 4 clear gives (8 × 2 × 13333 + 5) × 100 /
            // 10000 = 2133.33, truncated to 2133; bit 4 set gives 8 × 2 × 10000 × 100 / 10000 =
            // 1600.
            if (MemRefClk == 0x00)
                Frequency = (Int32)Convert.ToDouble((Frequency * 2 * 13333 + 5) * blck / 10000);
            else
                Frequency = (Int32)Convert.ToDouble(Frequency * 2 * 10000 * blck / 10000);

            return Frequency;
        }

        #endregion DRAM Frequency

        #region CPU Related

        #region Before OS

        /// <summary>
        /// Both factors are cast to int before the multiply, so fractions are lost: a clock of 99.8
        /// and a cached multiplier of 35 give 99 × 35 = 3465. The multiplier comes from the cache,
        /// so the result is 0 until a multiplier getter has read hardware.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            Int32 CPUFreq = 0;

            CPUFreq = (Int32)getCPUClock() * (Int32)getCPUMutilper();
            return CPUFreq;
        }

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

        /// <summary>
        /// With bHWAction, writes command word 0x80000110 to MSR 0x150 and then reads the register.
        /// The read comes after the write, so it sees the register as it stands after that command.
        /// The low 8 bits of the value read become the cached GT ratio.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 eaxvalue = 0;
                Class_PELRAVELCommService.writeMSR(0x00000150, (uint)(0x00000000), (uint)(0x80000110));
                Int32 readvalue = (Int32)Class_PELRAVELCommService.readMSR(0x00000150, ref eaxvalue);
                m_GTMutilper = (readvalue & 0x000000FF);
            }

            return m_GTMutilper;
        }

        /// <summary>
        /// Defaults are looked up by key string in the CPU service; the result stays 0 if the
        /// service leaves value untouched.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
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

        /// <summary>
        /// Appends one default limit per core to value without clearing it, using the keys
        /// "Core1Raiolimit", "Core2Raiolimit" and so on. The core count comes from a fresh
        /// getCPUCoreAndThreadNumber call, which also refreshes m_CoreNo. temp is not reset between
        /// cores, so a key the service leaves unset repeats the previous core's value.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float temp = 0;
            Int32 corenumber = 0;
            Int32 threadNu = 0;
            getCPUCoreAndThreadNumber(ref corenumber, ref threadNu, false);
            for (Int32 i = 0; i < corenumber; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Queries the CPU service on every call, whatever bHWAction is, and stores both counts for
        /// the members that read m_CoreNo.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached m_CoreNo, so getCPUCoreAndThreadNumber must have run for the list to
        /// cover every core.
        /// </summary>
        public override List<int> getCoreTemperature()
        {

            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Passes m_CoreNo and bHWAction to the CPU service; the highest ratio comes back as the
        /// result and the per-core limits through TurboRatioLimit.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<Int32> TurboRatioLimit, Boolean bIsP67 = true, bool bHWAction = false)
        {

            Int32 Ratio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref Ratio, ref TurboRatioLimit, bHWAction);

            return (UInt32)Ratio;
        }

        /// <summary>
        /// Also uses m_CoreNo, with the same ordering requirement as getCoreTemperature.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<Int32> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        #endregion Before OS

        #region in OS

        #region Base Clock
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// When the clock service returns an empty list or a negative first entry, the list is
        /// rebuilt from the per-core turbo ratio limits read from hardware into TurboRatio.
        /// TurboRatio must hold as many entries as the checks below reach, or indexing it throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(Int32 iCoreNo)
        {
            List<double> values = new List<double>();
            values = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (values.Count == 0 || values[0] < 0)
            {
                values.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    values.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    values.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    values.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    values.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    values.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    values.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    values.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    values.Add(TurboRatio[7]);
            }

            return values;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each turbo ratio multiplied by getCPUClock,
        /// so ratio 39 at clock 100 gives 3900. The first call passes true, but getCPUClock queries
        /// the clock service on every call either way.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(Int32 iCoreNo)
        {
            List<double> values = new List<double>();
            values = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (values.Count == 0 || values[0] < 0)
            {
                values.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    values.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    values.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    values.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    values.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    values.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    values.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    values.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    values.Add(TurboRatio[7] * getCPUClock());
            }

            return values;
        }

        #endregion Base Clock

        #region Voltage

        #region P67
        /// <summary>
        /// Returns 0 with no hardware access.
        /// </summary>
        public override Int64 checkOVSwitch()
        {
            return (0);
        }

        /// <summary>
        /// Fixed at 0, so the VOLTAGE_OVERRIDE_VOLTAGE reading in getVol is getVCoreOffset alone.
        /// </summary>
        public override Int64 getVCoreVID()
        {
            return (0);
        }

        /// <summary>
        /// Reads mailbox item 0x10 for domain 0 and converts it to table units. A raw 0 returns -1,
        /// which getVol matches to the -1 Auto entry of vt.Vol2. Example for raw 1229: 1229 / 1024
        /// = 1.20020, then (12001.95 + 5) / 10 = 1200.7, truncated to 1200, and 120000 is returned.
        /// </summary>
        public override Int64 getVCoreOffset()
        {

            Int64 value = 0;
            int CPUData = 0;
            Class_MSICPUService.getMailBoxData((Int32)0x10, 0, ref CPUData);
            // 819 and 1843 convert to 80000 and 180000, so any non-negative result stays within
            // 80000 to 180000.
            value = ((CPUData == 0) ? -1 : ((CPUData < 819) ? 819 : ((CPUData > 1843) ? 1843 : CPUData)));
            if (value >= 0)
            {
                Double volt_value = Convert.ToDouble(value) / 1024.0f;
                value = (Int64)((volt_value * 10000 + 5) / 10);
            }
            return (value >= 0 ? value * 100 : value);
        }

        /// <summary>
        /// Returns the same value as getSVIDOffset.
        /// </summary>
        public override Int64 getSVIDMaxVol()
        {
            return (getSVIDOffset());
        }

        /// <summary>
        /// Reads mailbox item 0x12 and converts it like getVCoreOffset. Raw values below 1229 are
        /// replaced by 1843 and values above 3112 are capped at 3112, so the result runs from
        /// 120000 to 303900. A low reading therefore shows as 180000, the value getVolDefault uses
        /// for VOLTAGE_VCCIN.
        /// </summary>
        public override Int64 getSVIDOffset()
        {

            Int64 value = 0;
            int CPUData = 0;
            Class_MSICPUService.getMailBoxData((Int32)0x12, 0, ref CPUData);
            value = (CPUData < 1229 ? 1843 : (CPUData > 3112 ? 3112 : CPUData));
            Double volt_value = Convert.ToDouble(value) / 1024.0f;
            value = (Int64)((volt_value * 10000 + 5) / 10);

            return (value * 100);
        }

        /// <summary>
        /// Same conversion as getVCoreOffset for domain 2 of item 0x10; setRingVol writes the
        /// matching item 0x11, domain 2.
        /// </summary>
        public override Int64 getRingOffset()
        {

            Int64 value = 0;
            int CPUData = 0;
            Class_MSICPUService.getMailBoxData((Int32)0x10, 2, ref CPUData);
            value = ((CPUData == 0) ? -1 : ((CPUData < 819) ? 819 : ((CPUData > 1843) ? 1843 : CPUData)));
            if (value >= 0)
            {
                Double volt_value = Convert.ToDouble(value) / 1024.0f;
                value = (Int64)((volt_value * 10000 + 5) / 10);
            }
            return (value >= 0 ? value * 100 : value);
        }

        /// <summary>
        /// Domain 1 of item 0x10, paired with setGTVol writing item 0x11, domain 1.
        /// </summary>
        public override Int64 getGTOffset()
        {

            Int64 value = 0;
            int CPUData = 0;
            Class_MSICPUService.getMailBoxData((Int32)0x10, 1, ref CPUData);
            value = ((CPUData == 0) ? -1 : ((CPUData < 819) ? 819 : ((CPUData > 1843) ? 1843 : CPUData)));
            if (value >= 0)
            {
                Double volt_value = Convert.ToDouble(value) / 1024.0f;
                value = (Int64)((volt_value * 10000 + 5) / 10);
            }
            return (value >= 0 ? value * 100 : value);
        }

        /// <summary>
        /// Reads the offset for the given domain index and scales it like the other mailbox
        /// readers, but with no clamp. Example: raw 5 gives 5 / 1024 = 0.00488, then (48.8 + 5) /
        /// 10 = 5 after truncation, returned as 500, which is index 1 of the offset tables. A
        /// negative raw value skips the scaling and comes back multiplied by 100.
        /// </summary>
        public override Int64 getVolOffset(Int32 Vol)
        {

            Int64 value = 0;
            int CPUData = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref CPUData);
            value = CPUData;
            if (value >= 0)
            {
                Double volt_value = Convert.ToDouble(value) / 1024.0f;
                value = (Int64)((volt_value * 10000 + 5) / 10);
            }
            return (value * 100);
        }

        public override Int64 checkCPUOVSwitch()
        {
            return (0);
        }
        #endregion P67

        #region Temp

        /// <summary>
        /// The source differs by item. CPU is the core reading subtracted from getCPUCoreTempTjmax.
        /// System is Super I/O register 0x90, kept only when below 255. The core and alarm items
        /// are read from the CPU service on every call without caching. Unlisted codes return 0.
        /// </summary>
        public override Int32 getTemp(Int32 Temp, bool bHWAction = false)
        {
            Int32 iTemp = 0;
            switch (Temp)
            {
                case (Int32)SYSTEMINFOR.TEMPERATURE_CPU:
                    // The label check stops the hardware read when SystemInfor reports the item as
                    // not offered.
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_CPU) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    iTemp = m_CPUTemp;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_SYSTEM:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_SYSTEM) != "")
                    {
                        Int32 result = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = (result < 255 ? result : m_SYSTemp);
                    }
                    iTemp = m_SYSTemp;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_NB:
                    iTemp = 0;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_CPU_COREx:
                    iTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_CPU_COREx_ALARM_LIMIT:
                    iTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                // When enabled, the DrMOS cases store fixed numbers from 20 to 65 rather than a
                // hardware reading.
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS1_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS1_CONTROL) != "")
                        m_MOSTemp1 = 20;
                    iTemp = m_MOSTemp1;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS2_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS2_CONTROL) != "")
                        m_MOSTemp2 = 25;
                    iTemp = m_MOSTemp2;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS3_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS3_CONTROL) != "")
                        m_MOSTemp3 = 30;
                    iTemp = m_MOSTemp3;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS4_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS4_CONTROL) != "")
                        m_MOSTemp4 = 35;
                    iTemp = m_MOSTemp4;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS5_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS5_CONTROL) != "")
                        m_MOSTemp5 = 40;
                    iTemp = m_MOSTemp5;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS6_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS6_CONTROL) != "")
                        m_MOSTemp6 = 45;
                    iTemp = m_MOSTemp6;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS7_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS7_CONTROL) != "")
                        m_MOSTemp7 = 50;
                    iTemp = m_MOSTemp7;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS8_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS8_CONTROL) != "")
                        m_MOSTemp8 = 55;
                    iTemp = m_MOSTemp8;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS9_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS9_CONTROL) != "")
                        m_MOSTemp9 = 60;
                    iTemp = m_MOSTemp9;
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_DRMOS10_CONTROL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMPERATURE_DRMOS10_CONTROL) != "")
                        m_MOSTemp10 = 65;
                    iTemp = m_MOSTemp10;
                    break;

                default:
                    break;
            }
            return iTemp;
        }

        #endregion Temp

        #region Voltage Table

        /// <summary>
        /// Clears csItem and fills it with display strings for the item, returning the count.
        /// Voltage entries show as entry / 100000 to four places, so 120000 becomes "1.2000", and
        /// -1 becomes "Auto". The PLL override, fan and phase cases fill csItem but leave the
        /// result at 0, so callers of those items need csItem.Count.
        /// </summary>
        public override Int32 getVolCount(Int32 Vol, ref List<String> csItem)
        {
            Int32 VolCount = 0;
            csItem.Clear();
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.VOLTAGE_GPURATIO:
                    VolCount = this.vt.GPURatio.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0}", this.vt.GPURatio[pos]);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_PLLVOLTAGEOVERRIDE:
                    for (Int32 pos = 0; pos < this.vt.PLLOverride.Count(); pos++)
                    {
                        csItem.Insert(pos, vt.PLLOverride[pos]);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO:
                    VolCount = this.vt.RingRatio.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = "";
                        if (this.vt.RingRatio[pos] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0}", this.vt.RingRatio[pos]);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_RATIO:
                    VolCount = this.vt.Multiplier.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0}", this.vt.Multiplier[pos]);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_FSB:
                    VolCount = this.vt.FSB.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0}", this.vt.FSB[pos]);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    VolCount = this.vt.Vol1.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = "";
                        if (this.vt.Vol1[pos] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0000}", this.vt.Vol1[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    VolCount = this.vt.Vol2.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = "";
                        if (this.vt.Vol2[pos] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0000}", this.vt.Vol2[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    VolCount = this.vt.Vol3.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = "";
                        if (this.vt.Vol3[pos] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0000}", this.vt.Vol3[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    VolCount = this.vt.Vol4.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0000}", this.vt.Vol4[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    VolCount = this.vt.Vol5.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0000}", this.vt.Vol5[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    VolCount = this.vt.Vol6.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0000}", this.vt.Vol6[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                // The five VREF items all list the one vt.DDRRef table, which only the
                // VOLTAGE_DDR_VREFCA case of buildTable builds.
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD:
                    VolCount = this.vt.DDRRef.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0000}", this.vt.DDRRef[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    VolCount = this.vt.DDRRef5.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = "";
                        if (this.vt.DDRRef5[pos] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0000}", this.vt.DDRRef5[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                // The six DDRPHYEX items all list vt.VolOffset1 here, while getVol and setVol use
                // each item's own table; the six builders produce the same 991 values, 0 to 495000
                // in steps of 500, so the positions line up.
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    VolCount = this.vt.VolOffset1.Count();
                    for (Int32 pos = 0; pos < VolCount; pos++)
                    {
                        string value = string.Format("{0:0.0000}", this.vt.VolOffset1[pos] / 100000.0);
                        csItem.Insert(pos, value);
                    }
                    break;
                case (Int32)SYSTEMINFOR.FAN_THRESHOLD:
                    for (Int32 pos = 0; pos < csFanThreshold.Count(); pos++)
                        csItem.Insert(pos, csFanThreshold[pos]);
                    break;
                case (Int32)SYSTEMINFOR.CPU_PHASE:
                    for (Int32 pos = 0; pos < csPhase1.Count(); pos++)
                        csItem.Insert(pos, csPhase1[pos]);
                    break;

                case (Int32)SYSTEMINFOR.Vcore_Phase:
                case (Int32)SYSTEMINFOR.VccGT_Phase:
                case (Int32)SYSTEMINFOR.VccSA_Phase:
                case (Int32)SYSTEMINFOR.Vddq_Phase:
                case (Int32)SYSTEMINFOR.VccIO_Phase:
                    for (Int32 pos = 0; pos < csPhase2To6.Count(); pos++)
                        csItem.Insert(pos, csPhase2To6[pos]);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    for (Int32 pos = 0; pos < csFanCtl.Count(); pos++)
                        csItem.Insert(pos, csFanCtl[pos]);
                    break;
            }

            return VolCount;
        }
        #endregion Voltage Table
        #endregion Voltage

        #region Setting Menu

        #region CPU
        /// <summary>
        /// Queries the clock service on every call; bHWAction plays no part.
        /// </summary>
        public override Double getCPUClock(Boolean bHWAction = false)
        {
            Double Clock = 0;
            Clock = Class_PELRAVELClockService.GetClockValue();
            return Clock;
        }

        /// <summary>
        /// Passes only fsb to the clock service, with an empty second argument, and returns false
        /// in every case.
        /// </summary>
        public override bool setCPUClock(Double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(Single value, Boolean SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(Single value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Uses m_CoreNo, so getCPUCoreAndThreadNumber must run first for the ratios to reach every
        /// core; setCPUlimit below has the same requirement.
        /// </summary>
        public override void setCoreCPUMutilper(List<Single> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Writes command word 0x80000010 to MSR 0x150 and reads the register. It then clears the
        /// low 8 bits of the value read and writes it back with command word 0x80000011.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 eaxvalue = 0, edxvalue = 0;
            Class_PELRAVELCommService.writeMSR(0x00000150, (uint)(0x00000000), (uint)(0x80000010));
            eaxvalue = Class_PELRAVELCommService.readMSR(0x00000150, ref edxvalue);
            eaxvalue &= Convert.ToUInt32(0xffffff00);
            Class_PELRAVELCommService.writeMSR(0x00000150, eaxvalue, (uint)(0x80000011));
        }

        public override void setCPUlimit(List<Int32> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// The CPU fan register 0xC2 is read only with bHWAction, a non-empty CPU fan label and no
        /// fan write in progress. A reading of 17476 or more keeps the previous cached speed.
        /// </summary>
        public override Int32 getCPUFan(Boolean bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.CPU_FAN_CTL) != ""))
                {
                    Int32 result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    m_CPUFan = (result < 17476 ? result : m_CPUFan);
                }
            }
            return m_CPUFan;
        }

        public override Int32 getSYSFan1(Boolean bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.FAN2PIN_CONTROL1) != ""))
                {
                    Int32 result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    m_SYSFan1 = (result < 17476 ? result : m_SYSFan1);
                }
            }

            return m_SYSFan1;
        }

        public override Int32 getSYSFan2(Boolean bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.FAN2PIN_CONTROL2) != ""))
                {
                    Int32 result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    m_SYSFan2 = (result < 17476 ? result : m_SYSFan2);
                }
            }

            return m_SYSFan2;
        }
        public override Int32 getSYSFan3(Boolean bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.FAN3PIN_CONTROL) != ""))
                {
                    Int32 result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    m_SYSFan3 = (result < 17476 ? result : m_SYSFan3);
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other fan getters, this one ignores bsetFanControl and caches any reading;
        /// readings above 17476 are reported as 0 but stay in the cache.
        /// </summary>
        public override Int32 getSYSFan4(Boolean bHWAction = false)
        {
            if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.FAN4PIN_CONTROL) != ""))
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return (m_SYSFan4 > 17476 ? 0 : m_SYSFan4);
        }


        /// <summary>
        /// Resets the cache and returns 0 on every call.
        /// </summary>
        public override Int32 getSYSFan5(Boolean bHWAction = false)
        {
            m_SYSFan5 = 0;
            return (m_SYSFan5);
        }

        #endregion CPU

        #region Voltage

        /// <summary>
        /// Central read path for voltage items. pos1 is set to 0 first, then to the matched table
        /// index when hardware is read, or -1 when nothing matches. The result is the cache divided
        /// by 100000, so 120000 comes back as 1.2. For the two ratio items the index itself goes
        /// through that division, so callers take the index from pos1.
        /// </summary>
        public override Single getVol(Int32 Vol, ref Int32 pos1, Boolean bHWAction = false)
        {
            float value = 0;
            pos1 = 0;
            value = 0;
            Byte SMBVal = 0;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.VOLTAGE_GPU:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_GPU) != ""))
                    {
                        Int32 GP_Multipler = 0;
                        Double CPUClock1 = 0;

                        GP_Multipler = Class_PELRAVELCommService.readMemory(0xFED15949);

                        // A clock reading of 0 is replaced by 100. Example: multiplier 22 at clock
                        // 100 caches 22 × 50 × 100000, and the method returns 1100.
                        CPUClock1 = (getCPUClock(true) == 0) ? 100 : getCPUClock();
                        m_GPUFrequency = GP_Multipler * (float)(CPUClock1 / 2) * 100000;
                    }

                    value = m_GPUFrequency;

                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_GPURATIO:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_GPU) != ""))
                    {
                        Int32 GP_Multipler = 0;
                        GP_Multipler = Class_PELRAVELCommService.readMemory(0xFED15949);

                        // IndexOf gives -1 when the multiplier read is not in the table.
                        pos1 = this.vt.GPURatio.IndexOf(GP_Multipler);
                    }

                    value = pos1;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO) != ""))
                    {
                        float temp = 0;
                        temp = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 is looked up as -1, the entry getVolCount shows
                        // as "Auto".
                        float CPUMultipler = ((temp == 0) || (temp == 80)) ? -1 : temp;
                        pos1 = vt.RingRatio.IndexOf(CPUMultipler);
                    }
                    value = pos1;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_VCCIN) != ""))
                    {
                        m_Vol1 = getSVIDOffset();
                        // Snaps the reading to the nearest table entry. OrderBy on the absolute
                        // difference is a stable sort, so on a tie the earlier entry wins: 120050
                        // is 50 from both 120000 and 120100 and snaps to 120000, index 0. The
                        // cache is then replaced by that entry.
                        pos1 = this.vt.Vol1.IndexOf(this.vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.Vol1.Count()) m_Vol1 = this.vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE) != ""))
                    {
                        // With getVCoreVID at 0 this is the offset alone; a raw mailbox value of 0
                        // gives -1, which snaps to the Auto entry at index 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = this.vt.Vol2.IndexOf(this.vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.Vol2.Count()) m_Vol2 = this.vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_RING) != ""))
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = this.vt.Vol3.IndexOf(this.vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count()) m_Vol3 = this.vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_1P05) != ""))
                    {
                        // A byte read of 0x40 is treated as 0 before the lookup. The position of
                        // the byte in the ToSMBVal list is the table index; a byte not in the list
                        // leaves pos1 at -1 and the cache unchanged.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        if (SMBVal == 0x40) SMBVal = 0;
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.Vol4.Count()) m_Vol4 = this.vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_VTT) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        if (SMBVal == 0x40) SMBVal = 0;
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count()) m_Vol5 = this.vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (SMBVal == 0x40) SMBVal = 0;
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.Vol6.Count()) m_Vol6 = this.vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (SMBVal == 0x40) SMBVal = 0;
                        // The four SMB-backed VREF items share vt.DDRRef and vt.DDRRefToSMBVal:
                        // byte 0 sits at index 63 and gives 75000, and byte 65 sits at index 64
                        // and gives 77500.
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count()) m_RefVol1 = this.vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (SMBVal == 0x40) SMBVal = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count()) m_RefVol2 = this.vt.DDRRef[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (SMBVal == 0x40) SMBVal = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count()) m_RefVol3 = this.vt.DDRRef[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (SMBVal == 0x40) SMBVal = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count()) m_RefVol4 = this.vt.DDRRef[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT) != ""))
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = this.vt.DDRRef5.IndexOf(this.vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef5.Count()) m_RefVol5 = this.vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (SMBVal == 0x40) SMBVal = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count()) m_RefVol6 = this.vt.DDRRef[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ) != ""))
                    {
                        // The six DDRPHYEX items use domain indexes 0, 2, 1, 3, 4 and 5 in the
                        // order DQ, DQS, CLK, CONTROL, READVREF, WRITEVREF, the same mapping
                        // setVol uses. The lookup is an exact IndexOf, so a reading that is not a
                        // multiple of 500 leaves pos1 at -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((Int32)m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS) != ""))
                    {
                        m_VolOffset2 = getVolOffset(0x02);
                        pos1 = this.vt.VolOffset2.IndexOf((Int32)m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK) != ""))
                    {
                        m_VolOffset3 = getVolOffset(0x01);
                        pos1 = this.vt.VolOffset3.IndexOf((Int32)m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL) != ""))
                    {
                        m_VolOffset4 = getVolOffset(0x03);
                        pos1 = this.vt.VolOffset4.IndexOf((Int32)m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF) != ""))
                    {
                        m_VolOffset5 = getVolOffset(0x04);
                        pos1 = this.vt.VolOffset5.IndexOf((Int32)m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF) != ""))
                    {
                        m_VolOffset6 = getVolOffset(0x05);
                        pos1 = this.vt.VolOffset6.IndexOf((Int32)m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_GT:
                    if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_CPU_GT) != ""))
                    {
                        // The Super I/O readings here are cached raw; the result is reading × 100
                        // / 100000, a net division by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    value = m_HWVol1 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_Core:
                    if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_CPU_Core) != ""))
                    {
                        // Retries while the reading is 0 or negative, with at most seven reads;
                        // the seventh reading is kept even if it is still not positive.
                        Int32 i = 0;
                        do
                        {
                            // The Core reading is doubled before it is cached, as is the DDR_VREF
                            // reading below.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);

                    }
                    value = m_HWVol2 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_VTT:
                    if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_CPU_VTT) != ""))
                    {
                        Int32 i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DRAM:
                    if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DRAM) != ""))
                    {
                        Int32 i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREF:
                    if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREF) != ""))
                    {
                        Int32 i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    value = m_HWVol5 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREF2:
                    if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREF2) != ""))
                    {
                        Int32 i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    value = m_HWVol6 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_Core1P05:
                    if (bHWAction && (this.SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_CPU_Core1P05) != ""))
                    {
                        Int32 i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    value = m_HWVol7 * 100;
                    break;
            }
            return value / 100000;
        }

        /// <summary>
        /// Returns a table index for the item's default. It gives -1 for codes not handled or
        /// values not in the table, and 0 for a ring ratio of 0 or 80. VOLTAGE_VCCIN looks up
        /// 180000, index 600 of vt.Vol1. VOLTAGE_OVERRIDE_VOLTAGE, VOLTAGE_RING and
        /// VOLTAGE_DDR_VREFGT look up -1 because their tables start with the Auto entry, so they
        /// get index 0.
        /// </summary>
        public override Double getVolDefault(Int32 Vol)
        {
            Double defaultvalue = -1;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO:

                    float oc = 0;
                    oc = getDefaultRingMutilper();
                    // The (Int32) casts drop any fraction before both the comparison and the
                    // lookup.
                    if (((Int32)oc == 0) || ((Int32)oc == 80))
                    {
                        defaultvalue = 0;
                    }
                    else
                    {
                        defaultvalue = this.vt.RingRatio.IndexOf((float)((Int32)oc));
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_RATIO:

                    Int32 CPUmax = 0;
                    Int32 CPUmin = 0;
                    // The default CPU ratio is the highest non-turbo ratio from the CPU service.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CPUmax, ref CPUmin);
                    defaultvalue = this.vt.Multiplier.IndexOf((float)CPUmax);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_GPURATIO:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_GPU) != "")
                    {
                        Int32 GP_Multipler = 0;
                        // The default is read from address 0xFED15998, while getVol reads the
                        // current multiplier from 0xFED15949.
                        GP_Multipler = Class_PELRAVELCommService.readMemory(0xFED15998);
                        defaultvalue = Convert.ToDouble(this.vt.GPURatio.IndexOf(GP_Multipler));
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    {
                        Int64 Vol_idx = 180000;
                        if (this.vt.Vol1[0] < 0) Vol_idx = -1;

                        defaultvalue = this.vt.Vol1.IndexOf(Vol_idx);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    {
                        Int64 Vol_idx = 120000;
                        if (this.vt.Vol2[0] < 0) Vol_idx = -1;
                        defaultvalue = this.vt.Vol2.IndexOf(Vol_idx);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    {
                        Int64 Vol_idx = 120000;
                        if (this.vt.Vol3[0] < 0) Vol_idx = -1;
                        defaultvalue = this.vt.Vol3.IndexOf(Vol_idx);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    // The SMB-backed items default to the position of byte 0. That is index 0
                    // (105000) for VOLTAGE_1P05, index 0 (150000) for VOLTAGE_VTT, index 16
                    // (150000) for VOLTAGE_DDR and index 63 (75000) for the VREF items.
                    defaultvalue = this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    defaultvalue = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    defaultvalue = this.vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD:
                    defaultvalue = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    {
                        Int64 Vol_idx = 100000;
                        if (this.vt.DDRRef5[0] < 0) Vol_idx = -1;
                        defaultvalue = this.vt.DDRRef5.IndexOf(Vol_idx);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    // All six offset items default to index 0, the zero offset.
                    defaultvalue = this.vt.VolOffset2.IndexOf(0);
                    break;
            }
            return defaultvalue;
        }

        /// <summary>
        /// pos must be a valid index into the item's table, or the list indexing throws
        /// ArgumentOutOfRangeException. Voltage items are flagged at or above their Upper bound, so
        /// for vt.Vol1 every index from 1100 to 1840 is flagged.
        /// </summary>
        public override Boolean IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            Boolean defaultvalue = false;
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.VOLTAGE_FSB:
                    if ((this.vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (this.vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    if (this.vt.Vol1[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol1_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    if (this.vt.Vol2[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol2_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    if (this.vt.Vol3[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol3_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    if (this.vt.Vol4[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol4_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    if (this.vt.Vol5[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol5_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    if (this.vt.Vol6[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol6_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                    // VREFDQ_CHD is handled separately below and never flagged; these four use
                    // RefVol_Upper, 80000, so indexes 65 and above are flagged.
                    if (this.vt.DDRRef[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    if (this.vt.DDRRef5[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol5_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD:
                    defaultvalue = false;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                    if (this.vt.VolOffset2[pos] >= (Int32)VOLTAGE_THRESHOLD.VolOffset2_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                    if (this.vt.VolOffset3[pos] >= (Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper) defaultvalue = true;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    if (this.vt.VolOffset4[pos] >= (Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper) defaultvalue = true;
                    break;
            }
            return defaultvalue;
        }

        /// <summary>
        /// Gives the index range treated as normal: minIndex is 0 and maxIndex is the index of the
        /// entry nearest the Upper bound. For example, VOLTAGE_RING with Vol3_Upper 120000 gets
        /// maxIndex 401. FSB uses exact matches of 97 and 103, falling back to 0 and the last
        /// index.
        /// </summary>
        public override void getWarningLevel(Int32 Vtype, ref Int32 minIndex, ref Int32 maxIndex)
        {
            Int32 val;
            Boolean init = false;
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.VOLTAGE_FSB:
                    minIndex = this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : this.vt.FSB.Count() - 1;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    init = true;
                    // The entry nearest the bound is found by absolute difference, and IndexOf
                    // then finds its position; an empty table makes First throw
                    // InvalidOperationException.
                    val = (Int32)this.vt.Vol1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (this.vt.Vol1.IndexOf(val) > -1) maxIndex = this.vt.Vol1.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    init = true;
                    val = (Int32)this.vt.Vol2.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (this.vt.Vol2.IndexOf(val) > -1) maxIndex = this.vt.Vol2.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    init = true;
                    val = (Int32)this.vt.Vol3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (this.vt.Vol3.IndexOf(val) > -1) maxIndex = this.vt.Vol3.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    init = true;
                    val = (Int32)this.vt.Vol4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (this.vt.Vol4.IndexOf(val) > -1) maxIndex = this.vt.Vol4.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    init = true;
                    val = (Int32)this.vt.Vol5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (this.vt.Vol5.IndexOf(val) > -1) maxIndex = this.vt.Vol5.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    init = true;
                    val = (Int32)this.vt.Vol6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (this.vt.Vol6.IndexOf(val) > -1) maxIndex = this.vt.Vol6.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                    init = true;
                    val = (Int32)this.vt.DDRRef.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (this.vt.DDRRef.IndexOf(val) > -1) maxIndex = this.vt.DDRRef.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    init = true;
                    val = (Int32)this.vt.DDRRef5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (this.vt.DDRRef5.IndexOf(val) > -1) maxIndex = this.vt.DDRRef5.IndexOf(val);
                    else maxIndex = 0;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                    init = true;
                    // For the offset items a value not found falls back to the last index rather
                    // than 0.
                    val = (Int32)this.vt.VolOffset1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (this.vt.VolOffset1.IndexOf(val) > -1) maxIndex = this.vt.VolOffset1.IndexOf(val);
                    else maxIndex = this.vt.VolOffset1.Count() - 1;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                    init = true;
                    val = (Int32)this.vt.VolOffset3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (this.vt.VolOffset3.IndexOf(val) > -1) maxIndex = this.vt.VolOffset3.IndexOf(val);
                    else maxIndex = this.vt.VolOffset3.Count() - 1;
                    init = false;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    init = true;
                    val = (Int32)this.vt.VolOffset4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (this.vt.VolOffset4.IndexOf(val) > -1) maxIndex = this.vt.VolOffset4.IndexOf(val);
                    else maxIndex = this.vt.VolOffset4.Count() - 1;
                    init = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns |a - b| as an int, through the square root of the square. Both arguments are
        /// cast to int first, which holds every table value here, none above 304000.
        /// </summary>
        private Int32 GetVoltageDiscount(Int64 a, Int64 b)
        {
            int voltageDiffrent = (int)a - (int)b;
            double pow = Math.Pow(voltageDiffrent, 2);
            double discount = Math.Sqrt(pow);
            return (int)discount;
        }

        #endregion Voltage

        #region POWER

        /// <summary>
        /// Reads register 0x8B and divides by 1000, with no retry, unlike the other sensor getters.
        /// </summary>
        public override Single getGPUSensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (Single)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Same retry pattern as getVol: up to seven reads while the result is 0 or negative.
        /// </summary>
        public override Single getCPUSensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 i = 0;
                do
                {
                    m_CPUSensorVolt = (Single)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override Single get33SensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 i = 0;
                do
                {
                    // Divided by 1000 and doubled, so a raw 1650 gives 3.3; the 5 V and 12 V
                    // getters below scale by 5 and 11 instead.
                    m_33SensorVolt = (Single)Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override Single get5SensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 i = 0;
                do
                {
                    // A raw 1000 gives 1.0 × 5 = 5.0.
                    m_5SensorVolt = (Single)Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override Single get12SensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 i = 0;
                do
                {
                    // A raw 1091 gives 1.091 × 11 = 12.001.
                    m_12SensorVolt = (Single)Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        #endregion POWER

        #region Build Table

        /// <summary>
        /// Builds 1841 entries from 120000 to 304000 in steps of 100, since entry i is 120000 + i ×
        /// 184000 / 1840, with ToSMBVal holding i.
        /// </summary>
        private void buildVolTable1()
        {
            for (Int32 i = 0; i <= 1840; i++)
            {
                this.vt.Vol1ToSMBVal.Add(i);
                this.vt.Vol1.Add((120000) + Math.Abs(i * 184000L / (1840)));
            }
        }

        /// <summary>
        /// Index 0 is the -1 Auto entry in both lists. 1301 entries of 80000 + i × 130000 / 1300
        /// follow, 80000 to 210000 in steps of 100, so value v sits at index (v - 80000) / 100 + 1.
        /// </summary>
        private void buildVolTable2()
        {
            Int64 begin = 1300;
            Int64 end = 210000;

            this.vt.Vol2.Add((Int32)(-1));
            this.vt.Vol2ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= begin; i++)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                this.vt.Vol2.Add(80000 + Math.Abs(i * (end - 80000) / begin));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2.
        /// </summary>
        private void buildVolTable3()
        {
            Int64 begin = 1300;
            Int64 end = 210000;

            this.vt.Vol3.Add((Int32)(-1));
            this.vt.Vol3ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= begin; i++)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(80000 + Math.Abs(i * (end - 80000) / begin));
            }
        }

        /// <summary>
        /// 64 entries, 105000 to 168000 in steps of 1000, mapped to bytes 0 to 63.
        /// </summary>
        private void buildVolTable4()
        {
            for (Int32 i = 0; i <= 63; i++)
            {
                this.vt.Vol4ToSMBVal.Add((Byte)i);
                this.vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        /// <summary>
        /// 64 entries, 150000 to 213000 in steps of 1000, mapped to bytes 0 to 63.
        /// </summary>
        private void buildVolTable5()
        {
            for (Int32 i = 0; i <= 63; i++)
            {
                this.vt.Vol5ToSMBVal.Add((Byte)i);
                this.vt.Vol5.Add(150000 + 1000 * i);
            }
        }

        /// <summary>
        /// Two segments in rising voltage order. Bytes 80 down to 65 give 30000 to 142500 in steps
        /// of 7500; byte 79 gives (79 - 80) × 112500 / -15 = 7500, so 37500. Bytes 0 to 63 then
        /// give 150000 to 244500 in steps of 1500. The voltages rise through the list, but the byte
        /// values do not.
        /// </summary>
        private void buildVolTable6()
        {
            for (Int32 i = 80; i >= 65; i--)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add((30000) + Math.Abs((i - 80) * 112500L / (-15)));
            }
            for (Int32 i = 0; i <= 63; i++)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add((150000) + Math.Abs(i * 94500L / (63)));
            }
        }

        /// <summary>
        /// 991 entries, 0 to 495000 in steps of 500; the other five offset builders produce
        /// identical lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add((Int32)(0 + i * 500));
            }
        }
        private void buildVolOffsetTable2()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add((Int32)(0 + i * 500));
            }
        }
        private void buildVolOffsetTable3()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add((Int32)(0 + i * 500));
            }
        }
        private void buildVolOffsetTable4()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add((Int32)(0 + i * 500));
            }
        }
        private void buildVolOffsetTable5()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add((Int32)(0 + i * 500));
            }
        }
        private void buildVolOffsetTable6()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add((Int32)(0 + i * 500));
            }
        }

        /// <summary>
        /// Runs on the Parallel.For threads from the constructor, one call per item code. Ratio
        /// tables are built by CPU only when empty. A voltage table is built only when the item's
        /// label is not empty, so an item without a label keeps an empty table, and the members
        /// that index it or call First on it throw.
        /// </summary>
        private void buildTable(Int32 Vol)
        {
            String sValue;
            Int32 i;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.VOLTAGE_GPURATIO:
                    if (this.vt.GPURatio.Count() == 0) this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_PLLVOLTAGEOVERRIDE:
                    this.vt.PLLOverride.Add("Auto");
                    this.vt.PLLOverride.Add("Disabled");
                    this.vt.PLLOverride.Add("Enabled");
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO:
                    if (this.vt.RingRatio.Count() == 0) this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_RATIO:
                    if (this.vt.Multiplier.Count() == 0) this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_FSB:
                    // The FSB table is built without the emptiness check that the ratio tables
                    // get.
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_VCCIN) != "") buildVolTable1();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE) != "") buildVolTable2();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_RING) != "") buildVolTable3();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_1P05) != "") buildVolTable4();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_VTT) != "") buildVolTable5();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR) != "") buildVolTable6();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA) != "") buildRefVolTable();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT) != "") buildRefVolTable5();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ) != "") buildVolOffsetTable1();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS) != "") buildVolOffsetTable2();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK) != "") buildVolOffsetTable3();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL) != "") buildVolOffsetTable4();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF) != "") buildVolOffsetTable5();
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF) != "") buildVolOffsetTable6();
                    break;
                // CPU_PHASE and Vcore_Phase fill the phase display lists; the other phase items
                // also read csPhase2To6, so they depend on the Vcore_Phase case.
                case (Int32)SYSTEMINFOR.CPU_PHASE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (Int32)SYSTEMINFOR.Vcore_Phase:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Fifty entries, "100 rpm" to "5000 rpm".
                case (Int32)SYSTEMINFOR.FAN_THRESHOLD:
                    for (i = 1; i <= 50; i++)
                    {
                        sValue = i * 100 + " rpm";
                        csFanThreshold.Add(sValue);
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_GPU:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_Fix_Mutiple_ON_OFF:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIO:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CHA_VREFDQ:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CHB_VREFDQ:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CHC_VREFDQ:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CHD_VREFDQ:
                    break;
            }
        }

        /// <summary>
        /// Two segments in rising voltage order. Bytes 63 down to 0 give 43500 to 75000 in steps of
        /// 500, and bytes 65 to 80 give 77500 to 115000 in steps of 2500. Byte 64 has no entry.
        /// Example: byte 62 is index 1, and (62 - 63) × 31500 / -63 = 500 gives 44000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                this.vt.DDRRefToSMBVal.Add((Byte)i);
                this.vt.DDRRef.Add((43500) + Math.Abs((i - 63) * (75000 - (43500)) / (-63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                this.vt.DDRRefToSMBVal.Add((Byte)i);
                this.vt.DDRRef.Add((77500) + Math.Abs((i - 65) * (115000 - (77500)) / (15)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: the -1 Auto entry, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 begin = 1300;
            Int64 end = 210000;

            this.vt.DDRRef5.Add((Int32)(-1));
            this.vt.DDRRef5ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= begin; i++)
            {
                this.vt.DDRRef5ToSMBVal.Add(i);
                this.vt.DDRRef5.Add(80000 + Math.Abs(i * (end - 80000) / begin));
            }
        }

        #endregion Build Table

        #region Clock Gen

        /// <summary>
        /// Returns 0 for any input.
        /// </summary>
        public override Int32 getIndexFromMBTable(Int32 Type, Byte result)
        {
            return 0;
        }

        #endregion Clock Gen

        #region Fan
        /// <summary>
        /// Reads the control value for the fan's Super I/O channel once no fan write is in
        /// progress; CPUFanSpeed is filled by the service, and unlisted codes return 0.
        /// </summary>
        public override Int32 getFanControl(Int32 Fan, ref Int32 CPUFanSpeed)
        {
            // Join(50) on the running thread blocks for 50 ms and returns false, so this loop
            // polls the flag every 50 ms.
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }

            Int32 iFanControl = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    iFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    iFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    iFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    iFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }

            return iFanControl;

        }
        /// <summary>
        /// Reads from DefaultValue at positions 45, 46 and 47; CPUFanSpeed is left untouched.
        /// </summary>
        public override Int32 getDefaultFanControl(Int32 Fan, ref Int32 CPUFanSpeed)
        {

            Int32 iFanControl = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    iFanControl = DefaultValue[46];
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    iFanControl = DefaultValue[45];
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    iFanControl = DefaultValue[47];
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    iFanControl = DefaultValue[45];
                    break;
            }

            return iFanControl;

        }



        #region User Manual

        /// <summary>
        /// pos 0 to 3 map to 100, 75, 50 and 25 percent and to duty bytes 255, 191, 127 and 63,
        /// which is percent × 255 / 100 rounded down; any other pos falls back to 50 percent. The
        /// flag is raised first so that readers wait while the registers are written.
        /// </summary>
        public override void setFanControl(Int32 Fan, Int32 pos)
        {
            bsetFanControl = true;
            Int32 value = 0;
            Int32 bytevalue = 0;
            switch (pos)
            {
                case 0:
                    value = 100;
                    bytevalue = 255;
                    break;
                case 1:
                    value = 75;
                    bytevalue = 191;
                    break;
                case 2:
                    value = 50;
                    bytevalue = 127;
                    break;
                case 3:
                    value = 25;
                    bytevalue = 63;
                    break;
                default:
                    value = 50;
                    bytevalue = 127;
                    break;
            }
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    // Every fan gets the same sequence on its channel: a mode byte at 0x02, then
                    // 0x35 = 0, 0x36 = 1 and the duty byte at 0x37. A temperature curve follows,
                    // using the same percentage as its minimum and maximum speed and 0x20 for all
                    // three temperature points.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, bytevalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, value, value, 0x20, 0x20, 0x20, 0x79);
                    break;

                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, bytevalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, value, value, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, bytevalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, value, value, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, bytevalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, value, value, 0x20, 0x20, 0x20, 0x77);
                    break;

            }

            // No try/finally surrounds the writes, so an exception from the service leaves the
            // flag true and the waiting readers keep polling.
            bsetFanControl = false;
        }
        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(Int32 pos)
        {

            string s = "";
            // pos is not checked: pos 4 gives "0 %" and pos -1 gives "125 %", while setFanControl
            // treats both as 50 percent.
            Int32 temp = 100 - pos * 25;
            s = string.Format("{0}", temp);
            s += " %";
            return s;

        }

        /// <summary>
        /// Waits like getFanControl, then reads the curve registers for the fan's channel. 0x27 and
        /// 0x2A are speed bytes converted to a rounded percent, and 0x22 and 0x24 are returned as
        /// read.
        /// </summary>
        public override void getFanTempControl(Int32 FanControl, ref Int32 MinSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 HighTemp, Boolean HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            Byte tempvalue = 0;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Example: byte 191 gives (191 / 255 × 1000 + 5) / 10 = 75.4, truncated to 75.
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);


                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);


                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;

                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);


                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
            }

        }

        /// <summary>
        /// FAN2PIN_CONTROL2 and FAN3PIN_CONTROL share channel 3 here, as in the other fan methods.
        /// </summary>
        public override void getAutoFan(Int32 FanControl, ref Int32 MinSpeed, ref Int32 MaxSpeed)
        {
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }
        /// <summary>
        /// DefaultValue is laid out in blocks per channel. The block start holds the mode byte,
        /// start + 1 the minimum speed, + 4 the maximum, + 6 the low and + 8 the high temperature.
        /// Blocks start at 0x00 for FAN2PIN_CONTROL1 and FAN4PIN_CONTROL, 0x09 for the CPU fan and
        /// 0x12 for FAN2PIN_CONTROL2 and FAN3PIN_CONTROL.
        /// </summary>
        public override void getDefaultFanTempControl(Int32 FanControl, ref Int32 MinSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 HighTemp, Boolean HW2 = false)
        {

            Byte tempvalue = 0;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:

                    tempvalue = (Byte)DefaultValue[0x0A];
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)DefaultValue[0x0D];
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    LowTemp = (Byte)DefaultValue[0x0F];
                    HighTemp = (Byte)DefaultValue[0x11];
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:

                    tempvalue = (Byte)DefaultValue[0x01];
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)DefaultValue[0x04];
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    LowTemp = (Byte)DefaultValue[0x06];
                    HighTemp = (Byte)DefaultValue[0x08];
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:

                    tempvalue = (Byte)DefaultValue[0x13];
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)DefaultValue[0x16];
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    LowTemp = (Byte)DefaultValue[0x18];
                    HighTemp = (Byte)DefaultValue[0x1A];
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:

                    tempvalue = (Byte)DefaultValue[0x01];
                    MinSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    tempvalue = (Byte)DefaultValue[0x04];
                    MaxSpeed = (Int32)(((float)(tempvalue) / 255f * 1000f + 5) / 10);

                    LowTemp = (Byte)DefaultValue[0x06];
                    HighTemp = (Byte)DefaultValue[0x08];
                    break;
            }

        }

        /// <summary>
        /// Raises the fan flag and sets the mode byte. It then writes the curve with LowTemp for
        /// both of the first two temperature points. Finally it writes 0x65 to 0x35, pauses 150 ms
        /// and writes 0 to 0x36, on every channel in that order.
        /// </summary>
        public override void setFanTempControl(Int32 FanControl, Int32 MinSpeed, Int32 MaxSpeed, Int32 LowTemp, Int32 HighTemp, Boolean HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;

            }

            bsetFanControl = false;
        }
        #endregion User Manual

        #region Software Auto Fan
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        #endregion

        #region Fan Mode
        /// <summary>
        /// Returns false when the upper four bits of mode register 0x02 are zero or the high
        /// temperature register 0x24 is below 0x28 (40), and true otherwise, including for codes
        /// not listed.
        /// </summary>
        public override bool GetFanMode(Int32 Fan)
        {

            Int32 tempmode = 0;
            Int32 temptemp = 0;

            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    tempmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                    temptemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    tempmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    temptemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    tempmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    temptemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    tempmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    temptemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
            }
            return (true);
        }

        /// <summary>
        /// Applies the GetFanMode test to the saved defaults, at the block positions described for
        /// getDefaultFanTempControl.
        /// </summary>
        public override bool GetDefaultFanMode(Int32 Fan)
        {

            Int32 tempmode = 0;
            Int32 temptemp = 0;

            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    tempmode = DefaultValue[0x09];
                    temptemp = DefaultValue[0x11];
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    tempmode = DefaultValue[0x00];
                    temptemp = DefaultValue[0x08];
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    tempmode = DefaultValue[0x12];
                    temptemp = DefaultValue[0x1A];
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    tempmode = DefaultValue[0x00];
                    temptemp = DefaultValue[0x08];
                    if (((tempmode & 0xF0) == 0x00) || ((temptemp < 0x28))) return (false);
                    break;
            }
            return (true);
        }
        #endregion
        #endregion Fan

        #region Power Card

        /// <summary>
        /// Returns 0 for every rail, so the card methods below all work on 0.
        /// </summary>
        public override Double getPowerCardValue(Int32 pw)
        {
            return (0);
        }

        public override string getPowerCardVoltValue(Int32 pw)
        {

            String value = "";
            Double dTemp = 0.0f;


            dTemp = getPowerCardValue(pw);
            // Multiplies the raw value by 8 and formats four decimals, so 0 gives "0.0000".
            value = (dTemp * 8).ToString("#0.0000");

            return (value);
        }

        /// <summary>
        /// Each raw value is multiplied by 8 and scaled per rail; V1 and V3 add 1, and V3 first
        /// subtracts 80.832. With every raw value at 0 the sum is 1 + 0 + (1 - 0.9088) = 1.09,
        /// shown as "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {

            Double V1 = 0.0f;
            Double V2 = 0.0f;
            Double V3 = 0.0f;
            Double Amp = 0.0f;

            V1 = getPowerCardValue((Int32)POWERCARD.V1);
            V2 = getPowerCardValue((Int32)POWERCARD.V2);
            V3 = getPowerCardValue((Int32)POWERCARD.V3);

            V1 = V1 * 8 / 54.214 + 1;
            V2 = V2 * 8 / 52.56959;
            V3 = (V3 * 8 - 80.832) / 88.9467 + 1;

            Amp = V1 + V2 + V3;

            string Value = string.Format("{0:00.00} A", Amp);

            return (Value);
        }

        /// <summary>
        /// Uses the per-rail currents of getPowerCardAmpValue, multiplied by 3.3, 5 and 12.
        /// </summary>
        public override string getPowerCardWattValue()
        {

            Double V1 = 0.0f;
            Double V2 = 0.0f;
            Double V3 = 0.0f;
            Double Watts = 0f;

            V1 = getPowerCardValue((Int32)POWERCARD.V1);
            V2 = getPowerCardValue((Int32)POWERCARD.V2);
            V3 = getPowerCardValue((Int32)POWERCARD.V3);

            V1 = (V1 * 8 / 54.214 + 1) * 3.3;
            V2 = (V2 * 8 / 52.56959) * 5;
            V3 = ((V3 * 8 - 80.832) / 88.9467 + 1) * 12;

            Watts = V1 + V2 + V3;

            string Value = string.Format("{0:00.00} W", Watts);

            return (Value);
        }

        public override string getPowerCardWattValue(Int32 pw)
        {

            Double Watts = 0f;

            Watts = getPowerCardValue(pw);

            // A reading of 0 or below gives 0 W without scaling; the format pads to two integer
            // digits, so 6.6 shows as "06.60 W".
            if (Watts > 0)
            {
                switch (pw)
                {
                    case (Int32)POWERCARD.V1:
                        Watts = (Watts * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (Int32)POWERCARD.V2:
                        Watts = (Watts * 8 / 52.56959) * 5;
                        break;
                    case (Int32)POWERCARD.V3:
                        Watts = ((Watts * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                Watts = 0.0f;

            string Value = string.Format("{0:00.00} W", Watts);

            return (Value);
        }

        #endregion Power Card

        #region Phase

        #region vtt

        #endregion vtt

        #region Phase Switch

        public override Int32 getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(Int32 _mode)
        {
            this.GPMode = _mode;
        }

        /// <summary>
        /// Applies one phase setting to every phase item whose label is not empty, then writes the
        /// VTT item found by the constructor. Extreme_Power_TM and Cool_And_Quiet set every phase
        /// to 0, and Cool_And_Quiet also moves VTT one table step down, which needs vtt to be at
        /// least 1.
        /// </summary>
        public override void runGPMode()
        {
            switch (this.GPMode)
            {
                case (Int32)Phase_Mode.PELRAVEL_TurboTwo_TM:
                    // The CPU phase count is parsed from SystemInfor(LED2FlASH, 8), which returns
                    // "8", so the CPU phase is set to 8 and the others to 1.
                    if (SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE) != "") setPhase((Int32)SYSTEMINFOR.CPU_PHASE, (Int32)Convert.ToDouble(SystemInfor((Int32)SYSTEMINFOR.LED2FlASH, 8)));
                    if (SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase) != "") setPhase((Int32)SYSTEMINFOR.Vcore_Phase, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccGT_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccGT_Phase, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccSA_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccSA_Phase, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vddq_Phase) != "") setPhase((Int32)SYSTEMINFOR.Vddq_Phase, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccIO_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccIO_Phase, 1);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case (Int32)Phase_Mode.Extreme_Power_TM:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE) != "") setPhase((Int32)SYSTEMINFOR.CPU_PHASE, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase) != "") setPhase((Int32)SYSTEMINFOR.Vcore_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccGT_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccGT_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccSA_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccSA_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vddq_Phase) != "") setPhase((Int32)SYSTEMINFOR.Vddq_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccIO_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccIO_Phase, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case (Int32)Phase_Mode.Cool_And_Quiet:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE) != "") setPhase((Int32)SYSTEMINFOR.CPU_PHASE, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase) != "") setPhase((Int32)SYSTEMINFOR.Vcore_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccGT_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccGT_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccSA_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccSA_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vddq_Phase) != "") setPhase((Int32)SYSTEMINFOR.Vddq_Phase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.VccIO_Phase) != "") setPhase((Int32)SYSTEMINFOR.VccIO_Phase, 0);
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
                default:
                    break;
            }
        }

        #endregion Phase Switch

        #region Power Saving
        public override Double getPowerSaving(Boolean bHWAction = false)
        {
            Int32 Io = (Int32)getIout(bHWAction);
            if (Io > 100) Io = 90; //Protect
            Double value = getEfficiency(bHWAction);
            Random rnd = new Random();
            Int32 rndvalue = rnd.Next(1, 10);
            // When getEfficiency is negative, the result is 2 / r for a random r from 1 to 9, an
            // integer division: 2 for r = 1, 1 for r = 2 and 0 otherwise.
            if (value < 0) value = 2 / rndvalue;

            return (value);
        }

        /// <summary>
        /// Formats the cached value, without a hardware read, to one decimal, for example "90.0 %".
        /// </summary>
        public override String getPowerSavingValue()
        {
            String value = "";
            value = String.Format("{0:00.0} %", getPowerSaving(false));

            return (value);
        }
        #endregion Power Saving

        #region OC MODE

        #region User Manual
        public override void setOCMode(Int32 _mode)
        {
            this.OCMode = _mode;
        }

        public override Int32 getOCMode()
        {
            return this.OCMode;
        }

        /// <summary>
        /// With bHWAction the cache is set to 0, so the result is true; without it the result is
        /// false.
        /// </summary>
        public override Boolean checkOCGenie(Boolean bHWAction = false)
        {
            Boolean value = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                value = ((m_OCGenie == 0x01) ? false : true);
            }
            return value;
        }

        /// <summary>
        /// Only LED2FlASH reads hardware: it enables GPIO (0x05, 1), reads its output and caches
        /// it, while the others set their flag to true. Each case returns the negated flag, so an
        /// output of 0 reads as true.
        /// </summary>
        public override Boolean getPhaseLED(Int32 LED, Boolean bHWAction = false)
        {
            Boolean bReturn = false;
            switch (LED)
            {
                case (Int32)SYSTEMINFOR.LED1FlASH:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.LED1FlASH) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    bReturn = !m_Led1;
                    break;
                case (Int32)SYSTEMINFOR.LED2FlASH:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.LED2FlASH) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 1);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 1));
                        }
                    }
                    bReturn = !m_Led2;
                    break;
                case (Int32)SYSTEMINFOR.LED3FlASH:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.LED3FlASH) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    bReturn = !m_Led3;
                    break;
                case (Int32)SYSTEMINFOR.LED4FlASH:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.LED4FlASH) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    bReturn = !m_Led4;
                    break;
                case (Int32)SYSTEMINFOR.LED5FlASH:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.LED5FlASH) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    bReturn = !m_Led5;
                    break;
                case (Int32)SYSTEMINFOR.LED6FlASH:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.LED6FlASH) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    bReturn = !m_Led6;
                    break;
                case (Int32)SYSTEMINFOR.LED7FlASH:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.LED7FlASH) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    bReturn = !m_Led7;
                    break;
            }

            return bReturn;
        }

        public override void setPhaseLED(Int32 LED, Boolean ON)
        {
            switch (LED)
            {
                case (Int32)SYSTEMINFOR.LED1FlASH:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED1FlASH) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED2FlASH:
                    // ON writes 0 and OFF writes 1, so getPhaseLED reads ON back as true.
                    if (SystemInfor((Int32)SYSTEMINFOR.LED2FlASH) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 1, ((ON) ? 0 : 1), -1, -1, -1);
                    break;
                case (Int32)SYSTEMINFOR.LED3FlASH:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED3FlASH) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED4FlASH:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED4FlASH) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED5FlASH:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED5FlASH) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED6FlASH:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED6FlASH) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED7FlASH:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED7FlASH) != "")
                    {

                    }
                    break;
            }
        }


        /// <summary>
        /// Converts a raw byte with one of two quadratics split at 128 and truncates toward zero.
        /// Example: 100 gives -0.0013 × 10000 + 88.32 + 60.623 = 135.94, returned as 135; 128 gives
        /// -47.51 - 15.45 + 111.63 = 48.67, returned as 48.
        /// </summary>
        public Int32 getgetDrMOSTemp(Byte MOSTemp)
        {
            Double value;

            if (MOSTemp < 128)
                value = (-0.0013 * (MOSTemp * MOSTemp)) + 0.8832 * MOSTemp + 60.623;
            else
                value = (-0.0029 * (MOSTemp * MOSTemp)) - 0.1207 * MOSTemp + 111.63;
            return ((Int32)value);
        }

        #endregion User Manual

        #region Power Consumption
        public override Double getIin(Boolean bHWAction = false)
        {
            if (bHWAction) { }
            return (Math.Max(m_Vin, 0));
        }

        public override Double getIout(Boolean bHWAction = false)
        {
            if (bHWAction) { }
            return (Math.Max(m_Iout, 0));
        }
        public override Double getVin(Boolean bHWAction = false)
        {
            if (bHWAction) { }
            return (Math.Max(m_Vin, 0));
        }

        public override Double getVout(Boolean bHWAction = false)
        {
            if (bHWAction) { }
            return (Math.Max(m_Vout, 0));
        }

        /// <summary>
        /// Pin and Pout multiply the clamped getters, so neither can be negative.
        /// </summary>
        public override Double getPin(Boolean bHWAction = false)
        {
            return (Math.Max(getVin(bHWAction) * getIin(bHWAction), 0));
        }

        public override Double getPout(Boolean bHWAction = false)
        {
            return (Math.Max(getIout(bHWAction) * getVout(bHWAction), 0));
        }

        /// <summary>
        /// Computes Pout / Pin × 100 and replaces any result above 100 with 90. The operands are
        /// doubles, so a zero Pin does not throw.
        /// </summary>
        public override Double getEfficiency(Boolean bHWAction = false)
        {
            Double efficiency = 0;
            Double tmp1 = getPin(bHWAction);
            Double tmp2 = getPout(bHWAction);
            efficiency = (tmp2 / tmp1) * 100;
            if (efficiency > 100.0f) efficiency = 90; //Protect
            return Math.Max(efficiency, 0);
        }

        public override String getPoutValue()
        {
            String value = "";
            value = String.Format("{0:00.000} W", getPout());
            return (value);
        }

        public override String getEfficiencyValue()
        {
            String value = "";
            value = String.Format("{0:00.0} %", getEfficiency());
            return (value);
        }
        #endregion Power Consumption

        #region Phase State

        /// <summary>
        /// Asks uP1618 at device 0x8A, passing the apsconfig bytes.
        /// </summary>
        public override Boolean checkCPUAutoPhase()
        {
            return (uP1618.checkCPUAutoPhase(0x8A, apsconfig));
        }


        /// <summary>
        /// CPU_PHASE shows the low nibble of m_Phase1 as "n phase", and the other phase items show
        /// csPhase2To6[value &gt;&gt; 4], which throws if that list was never built. Hardware is
        /// read only with bHWAction and a non-empty label; otherwise the cache is used.
        /// </summary>
        public override Int32 getPhase(Int32 Phase, ref String sPhase, Boolean bHWAction = false)
        {

            Int32 iValue = 0;
            Int32 pos = (Int32)Phase;
            switch (pos)
            {
                case (Int32)SYSTEMINFOR.CPU_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE) != "")
                            m_Phase1 = getPhase1();
                    }
                    iValue = m_Phase1;
                    sPhase = Convert.ToString(iValue & 0xF) + " phase";
                    break;
                case (Int32)SYSTEMINFOR.Vcore_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase) != "")
                            m_Phase2 = getPhase2();
                    }
                    iValue = m_Phase2;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.VccGT_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.VccGT_Phase) != "")
                            m_Phase3 = getPhase3();
                    }
                    iValue = m_Phase3;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.VccSA_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.VccSA_Phase) != "")
                            m_Phase4 = getPhase4();
                    }
                    iValue = m_Phase4;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.Vddq_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vddq_Phase) != "")
                            m_Phase5 = getPhase5();
                    }
                    iValue = m_Phase5;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.VccIO_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.VccIO_Phase) != "")
                            m_Phase6 = getPhase6();
                    }
                    iValue = m_Phase6;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_PLL_OC:
                    if (bHWAction && ((SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE) == "CPU Phase Mode") || (SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE) == "CPU Phase")))
                    {
                        switch (iValue)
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
                    iValue = m_svid;
                    break;
            }
            return iValue;
        }

        /// <summary>
        /// Bit 4 is 0 when checkCPUAutoPhase is true and 1 otherwise, and the low part is 2 plus
        /// the three GPIO reads. Example: auto phase on with all three reads at 1 gives 0 + 2 + 3 =
        /// 5, shown as "5 phase". Auto phase off with all reads at 0 gives 16 + 2 = 18, shown as "2
        /// phase".
        /// </summary>
        private Int32 getPhase1()
        {
            Int32 pValue = (((checkCPUAutoPhase() ? 0 : 1) << 4));
            Int32 sbPhase = 0x02;
            Int32 GPIO5 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            Int32 GPIO6 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            Int32 GPIO7 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
            sbPhase += GPIO5 + GPIO6 + GPIO7;
            return pValue + sbPhase;
        }

        /// <summary>
        /// Reads I/O port 0x50C: bit 0 set gives 0 and clear gives 1, and getPhase shows both as
        /// csPhase2To6[0].
        /// </summary>
        private Int32 getPhase2()
        {
            Byte value = (Byte)Class_PELRAVELCommService.readIOPort(0x50C);
            value &= 0x01;
            return value == 0x01 ? 0 : 1;
        }

        /// <summary>
        /// Fixed at 1, like getPhase4 to getPhase6, which getPhase shows as csPhase2To6[0].
        /// </summary>
        private Int32 getPhase3()
        {
            return 1;
        }
        private Int32 getPhase4()
        {
            return 1;
        }
        private Int32 getPhase5()
        {
            return 1;
        }
        private Int32 getPhase6()
        {
            return 1;
        }

        #endregion Phase State

        #region Set Phase
        /// <summary>
        /// Each case runs only when its item's label is not empty; the per-item setters below do
        /// the work.
        /// </summary>
        public override void setPhase(Int32 Phase, Int32 PhaseNum)
        {
            switch (Phase)
            {
                case (Int32)SYSTEMINFOR.CPU_PHASE:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE) != "") setPhase1(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.Vcore_Phase:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase) != "") setPhase2(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.VccGT_Phase:
                    if (SystemInfor((Int32)SYSTEMINFOR.VccGT_Phase) != "") setPhase3(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.VccSA_Phase:
                    if (SystemInfor((Int32)SYSTEMINFOR.VccSA_Phase) != "") setPhase4(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.Vddq_Phase:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vddq_Phase) != "") setPhase5(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.VccIO_Phase:
                    if (SystemInfor((Int32)SYSTEMINFOR.VccIO_Phase) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Sends PhaseNum to uP1618 at device 0x8A with the apsconfig bytes.
        /// </summary>
        private void setPhase1(Int32 PhaseNum)
        {
            uP1618.setPhase(0x8A, PhaseNum, apsconfig);
        }
        private void setPhase2(Int32 PhaseNum)
        {
        }
        private void setPhase3(Int32 PhaseNum)
        {
            //do nothing
        }
        private void setPhase4(Int32 PhaseNum)
        {
            //do nothing
        }
        private void setPhase5(Int32 PhaseNum)
        {
            //do nothing
        }
        private void setPhase6(Int32 PhaseNum)
        {
            //do nothing
        }
        #endregion Set Phase

        #endregion OC MODE
        #endregion Phase

        #region CMOS
        /// <summary>
        /// Returns one CMOS-derived value per FuncType, read through readCMOS(0x72, offset);
        /// FuncType 4 and unknown values return 0. Case 0 is bit 5 of 0xEC, case 1 bit 4 of 0xEC,
        /// case 2 the low six bits of 0xED, and case 3 the top two bits of 0xD8. Case 5 is bit 7 of
        /// 0xEC, with bit 1 placed in sFunc as "1" or "0".
        /// </summary>
        public override Byte getCMOSFunc(Int32 FuncType, ref String sFunc, Boolean bHWAction = false)
        {
            Byte byBit = 0;

            switch (FuncType)
            {
                case 0:

                    Int32 iBit2Set = 5;

                    Int32 cmosValue2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                    // A BitArray built from an int array puts bit 0 of the int at index 0, so
                    // index 5 is bit 5.
                    BitArray b2 = new BitArray(new Int32[] { cmosValue2 });

                    Int32 IsOn = b2[iBit2Set] ? 1 : 0;

                    byBit = b2[iBit2Set] ? (Byte)1 : (Byte)0;

                    break;

                case 1:

                    Int32 iBit2Set1 = 4;

                    Int32 cmosValue3 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                    BitArray b3 = new BitArray(new Int32[] { cmosValue3 });

                    Boolean[] bitArray3 = new Boolean[b3.Count];
                    b3.CopyTo(bitArray3, 0);

                    Byte[] values3 = bitArray3.Select(bit => (Byte)(bit ? 1 : 0)).ToArray();

                    byBit = values3[iBit2Set1];

                    break;

                case 2:
                    byBit = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    byBit &= 0x3F;

                    string strname = "";
                    string strtemp = "";
                    string strclass = "";
                    Class_MSICPUService.getCPUInfo_Name(ref strname, ref strtemp, ref strclass);
                    // For one CPU model string the six-bit value is raised to at least 27.
                    if (strtemp.ToUpper() == "2600K")
                        if (byBit <= 27)
                            byBit = 27;
                    break;

                case 3:

                    Int32 iBit2Set6 = 6;
                    Int32 iBit2Set7 = 7;

                    // sFunc starts as "Auto". After the shift byBit is 0 to 3, and PLLOverride has
                    // three entries, so 3 leaves "Auto"; a byte of 0x81 gives 2 and "Enabled".
                    sFunc = this.vt.PLLOverride[0];
                    Byte cmosValue7 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    byBit = (Byte)(cmosValue7 >> iBit2Set6);

                    if (byBit < this.vt.PLLOverride.Count()) sFunc = this.vt.PLLOverride[byBit];
                    break;

                case 5:
                    Int32 iBit2Set8 = 7;
                    Int32 iBit2Set9 = 1;

                    Int32 cmosValue9 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                    BitArray b9 = new BitArray(new Int32[] { cmosValue9 });

                    Boolean Value9 = b9[iBit2Set9];

                    sFunc = Value9 ? "1" : "0";

                    byBit = b9[iBit2Set8] ? (Byte)1 : (Byte)0;

                    break;

            }

            return byBit;

        }

        /// <summary>
        /// Read-modify-write of CMOS bits. Cases 1, 2, 4 and 5 then write 0x86 to I/O port 0xB2;
        /// cases 0 and 3 do not.
        /// </summary>
        public override void setCMOSFunc(Int32 FuncType, Byte ValueToSet)
        {

            Byte cmosValue;
            switch (FuncType)
            {
                case 0:
                    // The bit depends on the STATUS_BAR_MB label: bit 1 for one specific label and
                    // bit 3 for any other, and this class's own label takes bit 3.
                    Int32 iBit = (SystemInfor((Int32)SYSTEMINFOR.STATUS_BAR_MB).ToUpper() == "P67") ? 1 : 3;
                    Int32 iBit2Set = 2;
                    cmosValue = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);

                    // A BitArray built from a byte puts bit 0 at index 0. After the two bits are
                    // set, the array is reversed on little-endian hosts so that bit 7 comes first
                    // and the left-shift fold rebuilds the byte. Example: a read of 0x00 with
                    // ValueToSet 1 sets bits 3 and 2 and writes 0x0C. ValueToSet has to be 0 or 1,
                    // since a larger value is ORed into neighbouring bits by the fold.
                    Byte[] bitArray2 = new Byte[] { cmosValue };
                    BitArray bits = new BitArray(bitArray2);

                    Boolean[] bitArray = new Boolean[bits.Count];
                    bits.CopyTo(bitArray, 0);

                    Byte[] values = bitArray.Select(bit => (Byte)(bit ? 1 : 0)).ToArray();


                    values[iBit] = ValueToSet;
                    values[iBit2Set] = 0x01;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(values);
                    Int32 i = values.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, i);
                    break;
                // Same method on 0xEC: bit 4 takes ValueToSet and bit 5 is set.
                case 1:
                    Int32 iBit1 = 4;
                    Int32 iBit2Set1 = 5;
                    cmosValue = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    Byte[] byteArray1 = new Byte[] { cmosValue };
                    BitArray bits1 = new BitArray(byteArray1);

                    Boolean[] bitArray1 = new Boolean[bits1.Count];
                    bits1.CopyTo(bitArray1, 0);

                    Byte[] values1 = bitArray1.Select(bit => (Byte)(bit ? 1 : 0)).ToArray();

                    values1[iBit1] = ValueToSet;
                    values1[iBit2Set1] = 0x01;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(values1);
                    Int32 i1 = values1.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, i1);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                // Stores ValueToSet with bits 7 and 6 set, without reading the old byte. Example:
                // 27 becomes 27 | 0x80 | 0x40 = 0xDB, and getCMOSFunc case 2 masks it with 0x3F to
                // get 27 back. Values above 63 spill into bits 6 and 7.
                case 2:
                    Int32 iBit21 = 7;
                    Int32 cmosValue4 = Convert.ToInt32(ValueToSet);
                    cmosValue4 |= 0x1 << iBit21;
                    Int32 iBit4Set = 6;
                    cmosValue4 |= 0x1 << iBit4Set;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, cmosValue4);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                // Keeps the low six bits of 0xD8, places ValueToSet in bits 6 and 7 and sets bit
                // 0; a read of 0x00 with value 2 writes 0x81, which getCMOSFunc case 3 reads back
                // as 2.
                case 3:
                    Int32 iBit7Set = 6;
                    Int32 iBit7Set1 = 7;
                    cmosValue = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    cmosValue &= 0x3F;
                    Int32 cmosValue7 = Convert.ToInt32(ValueToSet);
                    cmosValue7 = (cmosValue7 << iBit7Set) | cmosValue;
                    cmosValue7 |= 0x01;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, cmosValue7);
                    break;

                // Sets bit 4 of 0xEC and writes the byte back through an int array copy, leaving
                // every other bit as read.
                case 4:
                    Int32 iBit8 = 4;
                    cmosValue = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    Byte[] bitArray8 = new Byte[] { cmosValue };
                    BitArray bits8 = new BitArray(bitArray8);
                    bits8[iBit8] = true;
                    Int32[] Temp = new Int32[1];
                    bits8.CopyTo(Temp, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, Temp[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                // Works on 0xEC. It clears bits 0 and 6, sets bits 2 and 4, sets bits 1 and 5 to
                // ValueToSet > 0, and leaves bits 3 and 7 as read. getCMOSFunc case 5 reports bit
                // 1 back through sFunc.
                case 5:
                    Int32 iBit9 = 7;
                    Int32 iBit91 = 0;
                    Int32 iBit92 = 1;
                    Int32 iBit93 = 2;
                    Int32 iBit94 = 4;
                    Int32 iBit95 = 5;
                    Int32 iBit96 = 6;
                    cmosValue = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    Byte[] bitArray9 = new Byte[] { cmosValue };
                    BitArray bits9 = new BitArray(bitArray9);

                    bits9[iBit91] = false;
                    bits9[iBit92] = (ValueToSet > 0 ? true : false);
                    bits9[iBit93] = true;
                    bits9[iBit94] = true;
                    bits9[iBit95] = (ValueToSet > 0 ? true : false);
                    bits9[iBit96] = false;

                    Int32[] Temp9 = new Int32[1];
                    bits9.CopyTo(Temp9, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, Temp9[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        #endregion CMOS

        #region VoltageFunc

        /// <summary>
        /// pos indexes the item's table and must lie inside it, or the indexing throws. CPU-side
        /// items go through the mailbox setters below, and SMB items write the ToSMBVal byte at pos
        /// to the slave and port shown. Each case acts only when its label is not empty.
        /// </summary>
        public override void setVol(Int32 Vol, Int32 pos)
        {
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO) != "") setRingMutilper(this.vt.RingRatio[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_VCCIN) != "") setSVIDVol((Int32)this.vt.Vol1[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE) != "") setVol1((Int32)this.vt.Vol2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_RING) != "") setRingVol((Int32)this.vt.Vol3[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_1P05) != "") Class_MSISMBService.ByteWrite(0x20, 0x01, this.vt.Vol4ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_VTT) != "") Class_MSISMBService.ByteWrite(0x20, 0x02, this.vt.Vol5ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR) != "") Class_MSISMBService.ByteWrite(0x26, 0x01, this.vt.Vol6ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                    // The GPIO enable runs before the label check, so it happens even when the
                    // item is not offered; the three VREFDQ cases below do the same.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA) != "") Class_MSISMBService.ByteWrite(0x26, 0x02, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA) != "") Class_MSISMBService.ByteWrite(0x26, 0x03, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB) != "") Class_MSISMBService.ByteWrite(0x28, 0x01, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC) != "") Class_MSISMBService.ByteWrite(0x28, 0x02, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT) != "") setGTVol((Int32)this.vt.DDRRef5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD) != "") Class_MSISMBService.ByteWrite(0xFF, 0xFF, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                    // Domain indexes match getVol: DQ 0, DQS 2, CLK 1, CONTROL 3, READVREF 4,
                    // WRITEVREF 5.
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ) != "") setVolOffset(0x00, (Int32)this.vt.VolOffset1[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS) != "") setVolOffset(0x02, (Int32)this.vt.VolOffset2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK) != "") setVolOffset(0x01, (Int32)this.vt.VolOffset3[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL) != "") setVolOffset(0x03, (Int32)this.vt.VolOffset4[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF) != "") setVolOffset(0x04, (Int32)this.vt.VolOffset5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF) != "") setVolOffset(0x05, (Int32)this.vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Reverses the mailbox readers' scaling in integers: value × 1024 / 10000, then + 5 and /
        /// 10. Example: 120000 gives 12288, then 1229, which getVCoreOffset turns back into 120000.
        /// A negative value, such as the -1 Auto entry, writes 0.
        /// </summary>
        private void setVol1(Int32 pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, (pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10));
        }

        /// <summary>
        /// Writes item 0x13; the largest vt.Vol1 entry, 304000, gives 311296000 before the
        /// division, inside the Int32 range, and 120000 round-trips through getSVIDOffset as
        /// 120000.
        /// </summary>
        private void setSVIDVol(Int32 Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x00, (Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10));
        }

        /// <summary>
        /// Writes item 0x11, domain 2, the value getRingOffset reads back.
        /// </summary>
        private void setRingVol(Int32 Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, (Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10));
        }

        /// <summary>
        /// Writes item 0x11, domain 1, the value getGTOffset reads back.
        /// </summary>
        private void setGTVol(Int32 Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, (Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10));
        }

        private void setVolOffset(Int32 Vol, Int32 Offset)
        {
            // A zero offset is written as 0; others use the same scaling, so 500 gives 51, then 5,
            // which getVolOffset reads back as 500.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        #endregion VoltageFunc

        #region System Infor
        /// <summary>
        /// Returns the display label, or a fixed value string, for an item code; an empty string
        /// means the item is not offered, which most methods here check before acting. index
        /// selects extra values for the LED items.
        /// </summary>
        public override String SystemInfor(Int32 info, Int32 index = 0)
        {
            String sValue = "";
            switch (info)
            {
                case (Int32)SYSTEMINFOR.STATUS_BAR_CPU:
                    sValue = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.STATUS_BAR_MB:
                    sValue = "Q87";
                    break;
                case (Int32)SYSTEMINFOR.STATUS_BAR_bCPU:
                    sValue = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.STATUS_BAR_bMB:
                    sValue = "Q87";
                    break;
                case (Int32)SYSTEMINFOR.STATUS_BAR_SIO:
                    sValue = "Nuvoton";
                    break;
                case (Int32)SYSTEMINFOR.STATUS_BAR_bSIO:
                    sValue = "NCT6779D";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_PLLVOLTAGEOVERRIDE:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING_RATIO:
                    // Ring ratio is offered only when the mailbox is not locked and the last
                    // vt.RingRatio entry is 80; with the mailbox unlocked and RingRatio still
                    // empty the indexing throws, so this must run after the table build.
                    sValue = this.CPU.LockMailBox() ? "" : ((vt.RingRatio[vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : "");
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_RATIO:
                    // A locked mailbox hides the CPU ratio, VCCIN and core voltage items.
                    sValue = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_GPU:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_Fix_Mutiple_ON_OFF:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.STATUS_BAR_BCLK:
                    sValue = "100";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_FSB:
                    break;
                case (Int32)SYSTEMINFOR.CPU_PLL:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_Memory_VTerm:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIN:
                    sValue = this.CPU.LockMailBox() ? "" : "VCCIN Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_OVERRIDE_VOLTAGE:
                    sValue = this.CPU.LockMailBox() ? "" : "CPU Core Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_RING:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_1P05:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VTT:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR:
                    sValue = "DRAM Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_VCCIO:
                    sValue = "DDR VREF";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFCA:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHA:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHB:
                    sValue = "";
                    break;

                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHC:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFGT:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREFDQ_CHD:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQ:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_DQS:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CLK:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CONTROL:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_READVREF:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDRPHYEX_CH_WRITEVREF:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_GT:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_Core:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_VTT:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DRAM:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREF:
                    sValue = "VCCIN Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_DDR_VREF2:
                    break;
                case (Int32)SYSTEMINFOR.VOLTAGE_CPU_Core1P05:
                    break;
                case (Int32)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_CTL:
                    sValue = "CPU Fan";
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL1:
                    sValue = "System Fan 1";
                    break;
                case (Int32)SYSTEMINFOR.FAN2PIN_CONTROL2:
                    sValue = "System Fan 2";
                    break;
                case (Int32)SYSTEMINFOR.FAN3PIN_CONTROL:
                    break;
                case (Int32)SYSTEMINFOR.FAN4PIN_CONTROL:
                    break;
                case (Int32)SYSTEMINFOR.CPU_PHASE:
                    break;
                case (Int32)SYSTEMINFOR.Vcore_Phase:
                    break;
                case (Int32)SYSTEMINFOR.VccGT_Phase:
                    break;
                case (Int32)SYSTEMINFOR.VccSA_Phase:
                    break;
                case (Int32)SYSTEMINFOR.Vddq_Phase:
                    break;
                case (Int32)SYSTEMINFOR.VccIO_Phase:
                    break;
                case (Int32)SYSTEMINFOR.LED1FlASH:
                    switch (index)
                    {
                        case 2:
                            sValue = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.LED2FlASH:
                    switch (index)
                    {
                        default:
                            // The default label is the CPU_PHASE label plus " LED", so it is empty
                            // whenever CPU_PHASE is.
                            sValue = SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE, index).Equals("") ? "" : SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE, index) + " LED";
                            break;
                        case 2:
                            if (!this.SystemInfor((Int32)SYSTEMINFOR.CPU_PHASE, index).Equals("")) sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            sValue = "630";
                            break;
                        case 7:
                            sValue = "14";
                            break;
                        // Index 8 returns "8", the CPU phase count that runGPMode parses for the
                        // first Phase_Mode member.
                        case 8:
                            sValue = "8";
                            break;
                        case 9:
                            sValue = "557";
                            break;
                        case 10:
                            sValue = "15";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.LED3FlASH:
                    switch (index)
                    {
                        default:
                            sValue = SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase, index).Equals("") ? "" : SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase, index) + " LED";
                            break;
                        case 2:
                            if (!this.SystemInfor((Int32)SYSTEMINFOR.Vcore_Phase, index).Equals("")) sValue = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            sValue = "458";
                            break;
                        case 7:
                            sValue = "14";
                            break;
                        case 8:
                            sValue = "1";
                            break;
                        case 9:
                            sValue = "537";
                            break;
                        case 10:
                            sValue = "15";
                            break;
                        case 17:
                            sValue = "1";
                            break;
                        case 18:
                            sValue = "1";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.LED3FlASH_CONTENT:
                    switch (index)
                    {
                        case 6:
                            sValue = "686";
                            break;
                        case 7:
                            sValue = "48";
                            break;
                        default:
                            sValue = "1";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.LED4FlASH_CONTENT:
                    switch (index)
                    {
                        case 6:
                            sValue = "430";
                            break;
                        case 7:
                            sValue = "68";
                            break;
                        default:
                            sValue = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.LED5FlASH_CONTENT:
                    switch (index)
                    {
                        case 6:
                            sValue = "589";
                            break;
                        case 7:
                            sValue = "36";
                            break;
                        default:
                            sValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.LED6FlASH_CONTENT:
                    switch (index)
                    {
                        case 6:
                            sValue = "630";
                            break;
                        case 7:
                            sValue = "36";
                            break;
                        default:
                            sValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.LED7FlASH_CONTENT:
                    switch (index)
                    {
                        case 6:
                            sValue = "686";
                            break;
                        case 7:
                            sValue = "93";
                            break;
                        default:
                            sValue = "1";
                            break;
                    }
                    break;
                case (Int32)SYSTEMINFOR.DVI_RGB_INPUT:
                    break;
                case (Int32)SYSTEMINFOR.HDMI_RGB_INPUT:
                    break;
                case (Int32)SYSTEMINFOR.HDMI_HDMI1_INPUT:
                    break;
                case (Int32)SYSTEMINFOR.DVI_RGB_COLOR_DETPTH:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.HDMI_RGB_COLOR_DETPTH:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.HDMI_HDMI1_COLOR_DEPTH:
                    break;
                case (Int32)SYSTEMINFOR.VGA_RGB_ANALOG:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.SCE_WIN_CPU_NAME:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_CPU:
                    sValue = "CPU";
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_SYSTEM:
                    sValue = "System";
                    break;
                case (Int32)SYSTEMINFOR.TEMPERATURE_NB:
                    sValue = "";
                    break;
                case (Int32)SYSTEMINFOR.SCE_WIN_LAN_TYPE:
                    sValue = "Realtek";
                    break;
                case (Int32)SYSTEMINFOR.DIAGNOSLS_LED_PROC:
                    sValue = "1";
                    break;
                case (Int32)SYSTEMINFOR.INFO_BIOS_NEW_BIOS_SAFE:
                    // Returns "1" when the top bit of the byte from get_NewBios is set.
                    Byte CMOS1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sValue = (CMOS1 >> 7) == 0x01 ? "1" : "";
                    break;
                case (Int32)SYSTEMINFOR.INFO_BIOS_FLAG_SETTING:
                    // Returns "1" when bit 6 of the byte from get_NewFlag is set.
                    Byte CMOS = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    CMOS &= 0x40;
                    sValue = CMOS >> 6 == 0x01 ? "1" : "";
                    break;
                default:
                    sValue = "";
                    break;
            }
            return sValue;
        }
        #endregion System Infor

        #region BIOS Function

        /// <summary>
        /// The BIOS methods forward to the BIOS data service; GetBIOS and GetBIOSB share slTemp.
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

        public override Boolean SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion BIOS Function
        #endregion Setting Menu
        #endregion in OS
        #endregion CPU Related
        #endregion Function Mainboard
        /// <summary>
        /// With the explicit start, the members are 16900000, 16900001 and 16900002; GPMode must
        /// hold one of these for runGPMode to act.
        /// </summary>
        public enum Phase_Mode
        {
            PELRAVEL_TurboTwo_TM = 16900000,
            Extreme_Power_TM,
            Cool_And_Quiet
        }
    }
    #endregion MS-7830_2
}
