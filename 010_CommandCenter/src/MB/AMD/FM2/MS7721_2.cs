/*
 * Drives one mainboard's hardware: voltages, fans, temperatures, CPU ratios and clocks, phase
 * control, CMOS settings and BIOS items. It works through SMBus bytes, Super I/O registers and
 * GPIOs, PCI configuration space, MSRs and CMOS. The constructor creates the services and fills
 * lookup tables concurrently; each table pairs register codes with values in 1/100000 V. It also
 * snapshots the default fan settings. The UI gets display strings from getVolCount, reads a table
 * index and value with getVol, and writes by index through setVol. Most readers refresh a cached
 * field only when bHWAction is true, and most features run only when SystemInfor returns a
 * non-empty label for their slot number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;

using ExtensionMethods;

namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// Board driver derived from Mainboard. Most public members override a base hook and keep their
    /// state in fields, so a read with bHWAction false returns the last refreshed value without
    /// touching hardware. Some calls depend on earlier ones: getCPUCoreAndThreadNumber must run
    /// before the per-core methods, initFanLimit before the fan limit accessors, and DelayLoading
    /// before timing ranges for tags 0 and 81.
    /// </summary>
    class MS7721_2 : Mainboard
    {
        const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;

        /// <summary>
        /// Table voltages are fixed-point integers in units of 1/VOLT_UNIT volt: 150000 means 1.5
        /// V. getVol divides its result by this constant before returning, and getVolCount does the
        /// same when it formats display strings.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

        /* Declare Paramater */
        private Class_INI read_INI = null;
        /// <summary>
        /// The service objects are created once in the constructor and shared by every method
        /// below. No method after the constructor replaces them, so all reads and writes for a
        /// given bus go through the same instance.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// The WMI service is created first so the board product string can be read before the comm
        /// service and CPU helper are built. The constructor then creates it a second time along
        /// with the other services, and SystemInfor later uses it for the OS string.
        /// </summary>
        private Class_MSIWMIService Cass_MSIWMIService = null;

        /// <summary>
        /// Memory timing helper. It is built with SystemInfor(128) as it stands at construction,
        /// serves every timing read and write, and builds its range table only when DelayLoading
        /// runs.
        /// </summary>
        private DDRTIMING ddrtiming = null;

        /// <summary>
        /// CPU helper for this board. buildTable calls it to fill the GPU ratio, CPU ratio and FSB
        /// lists during construction.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Helper built on the SMB and Super I/O services. It supplies the VCore offset, phase
        /// checks and writes at 0x8A, the DDRRef5 list, and the writes for that list.
        /// </summary>
        private uP1618 uP1618 = null;

        // Hardware Monitor（實時值）
        private float m_CPUSensorVolt = 0;
        /// <summary>
        /// Cached sensor readings in volts. Each get...SensorVolt method overwrites its own field
        /// only when called with bHWAction true and otherwise returns the stored number.
        /// </summary>
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        /// <summary>
        /// Last table values, in 1/VOLT_UNIT volt, that getVol found for slots 7 to 12. A refresh
        /// whose register byte has no match in its code list keeps the previous value.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;
        /// <summary>
        /// The same kind of cache for the reference slots 14 to 19, taken from vt.DDRRef by getVol.
        /// </summary>
        private float m_RefVol1;
        private float m_RefVol2;
        private float m_RefVol3;
        private float m_RefVol4;
        private float m_RefVol5;
        private float m_RefVol6;

        /// <summary>
        /// GPU frequency scaled by VOLT_UNIT so that getVol's shared final division returns MHz.
        /// 800 MHz is stored as 80000000.
        /// </summary>
        private float m_GPUFrequency;

        /// <summary>
        /// Raw Super I/O readings for slots 39 to 42. getVol multiplies them by 100 before its
        /// final division by VOLT_UNIT, so the returned figure is one thousandth of the reading.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;

        /// <summary>
        /// Phase LED states as last refreshed by getPhaseLED. That method returns the inverse of
        /// these flags.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;
        /// <summary>
        /// Shared cache for getCPUMutilper and getCPUsetMutilper. Whichever of them refreshed last
        /// decides what both return without a refresh.
        /// </summary>
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;

        /// <summary>
        /// Core and thread counts stored by getCPUCoreAndThreadNumber. The per-core methods read
        /// m_CoreNo, which stays 0 until that method has run once.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures returned by getTemp. Each one is zero until its first refresh.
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
        /// Cached fan speeds. The getters report a raw 65535 as 0.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Power-stage figures read by the power getters. Each getter clamps its field at 0 with
        /// Math.Max.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Phase states cached by getPhase. m_svid is handled only on the SVID path.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// Option lists that getVolCount copies out. buildTable fills them in the constructor:
        /// csFanThreshold gets 50 entries from "100 rpm" to "5000 rpm", csFanCtl gets four duty
        /// percentages, and csPhase1 and csPhase2To6 each get "Auto" and "Disable".
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();

        /// <summary>
        /// Byte lists built by buildPhaseLimit and buildPhaseConfig. apsconfig is passed to the
        /// phase helper for both phase reads and phase writes.
        /// </summary>
        List<Byte> apslimit = new List<Byte>();
        List<Byte> apsconfig = new List<Byte>();

        /// <summary>
        /// Holds five entries after initFanLimit, indexed by fan id 0 to 4. getFanLimit and
        /// setFanLimit throw ArgumentOutOfRangeException before that call or for any other id.
        /// </summary>
        List<int> FanLimit = new List<int>();	// 保存Fan告警值

        /// <summary>
        /// Default fan register values read from the first Super I/O chip in the constructor. The
        /// fan default methods index it from 0 to 15, so it must hold at least 16 entries.
        /// hw1DefaultValue is read at indexes 0 and 1 for fans 3 and 4.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the core ratio and core frequency fallbacks clear and refill on each
        /// use.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Buffer passed by reference to the constructor's GPU engine lookup and to GetBIOS and
        /// GetBIOSB, so all of these share one list.
        /// </summary>
        List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id pair stored by setMBID. This class only returns it through getMBID and
        /// getMBVER.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// Modes set through their setters. runGPMode acts on GPMode; OCMode is only stored and
        /// returned.
        /// </summary>
        int GPMode = 0;
        int OCMode = 0;

        private string sMB = "";
        /// <summary>
        /// BIOS text for the GPU engine frequency, read in the constructor. The slot 1 branch of
        /// getVol parses it when the CMOS path is not taken.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Index into the VTT table and the slot number it was found under. Both stay -1 unless the
        /// constructor finds a slot label containing "VTT", and runGPMode reapplies VTT only when
        /// both are non-negative.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        /// <summary>
        /// Board product string from WMI. Three substring checks on it choose the chipset label
        /// passed to the comm service and the CPU helper, and SystemInfor returns the same label.
        /// </summary>
        private string mb = "";

        /// <summary>
        /// SMB device and register pairs. getVol and setVol use the same pairs as literals, for
        /// example VCORE at device 0x20 register 0x01 and CPU_NB at 0x20/0x02. Several members
        /// share one value, which C# enums allow.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2, // CLOCK ADDRESS

            VOL1_SLV = 0x20,
            VOL1_PORT = 0x01,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x02,

            VOL3_SLV = 0x50,
            VOL3_PORT = 0x03,

            VOL4_SLV = 0x50,
            VOL4_PORT = 0x01,

            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x22,
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 0x03,

            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,

            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            /// <summary>
            /// The same 0x8A is passed as a literal to the phase helper by checkCPUAutoPhase and
            /// setPhase1.
            /// </summary>
            CPU_PHASE = 0x8A,

            POWER_METER = 0xB4,

            POWERGEN = 0x00, // POWERGEN线路

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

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
            DRMOS10 = 0x1a,
        }

        /// <summary>
        /// Ids the power card methods pass to getPowerCardValue. Each id selects its own conversion
        /// formula in the amp and watt methods.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Limits in table units: FSB in the units of vt.FSB entries, and voltages in 1/VOLT_UNIT
        /// volt, so Vol1_Upper 203650 is 2.0365 V and Vol1_Lower 103900 is 1.039 V. IsWarningLevel
        /// compares table entries against these limits, and getWarningLevel picks the table entries
        /// nearest to them.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,

            Vol1_Upper = 203650,
            Vol1_Lower = 103900,

            Vol2_Upper = 179510,
            Vol2_Lower = 74600,

            Vol3_Upper = 180700,
            Vol3_Lower = 81000,

            /// <summary>
            /// This limit is above every entry buildVolTable4 adds (the largest is 180000), so no
            /// 1.5V entry exceeds it.
            /// </summary>
            Vol4_Upper = 999999,
            Vol4_Lower = 0,

            Vol5_Upper = 180700,
            Vol5_Lower = 81000,

            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            RefVol_Upper = 990000,
            RefVol_Lower = 10000,

            IGD_Upper = 9999,
            IGD_Lower = 99,
        }

        /* Platform Operation */
        /// <summary>
        /// AMD 新平台
        /// <param name="_sMB">MB's ID</param>
        /// </summary>
        public MS7721_2(string _sMB)
        {
            // Construction order matters. The WMI product string must exist before the comm
            // service and CPU helper are built, the services before DDRTIMING, the tables before
            // the VTT scan (which calls getVol), and the Super I/O service before the
            // default-value reads at the end.
            sMB = _sMB;

            Cass_MSIWMIService = new Class_MSIWMIService();
            // The chipset label comes from three substring checks in a fixed order, with a fourth
            // label as the fallback. The same expression is repeated for the CPU helper and in
            // SystemInfor, so a change to the mapping has to be made in all three places.
            mb = Cass_MSIWMIService.get_MotherBoardProduct();

            Class_PELRAVELCommService = new Class_PELRAVELCommService("AMD", mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A75") != -1 ? "A75" : "A55",
                1, 0, 0, 0, 0, 92, 90, 2);

            // INI file that setFanTempControl writes and GetDefaultFanMode reads under the
            // DefaultFanMode section for fans 3 to 5.
            read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            Cass_MSIWMIService = new Class_MSIWMIService();

            CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(Class_PELRAVELCommService, Class_MSICPUService,
                         "7721",
                         "2",
                         mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A75") != -1 ? "A75" : "A55");

            // SystemInfor(128) is passed as it is now. The helper's range table is built later by
            // DelayLoading rather than here.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(128), 2, false);

            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            bool HasItem = false;
            int index = 0;

            // Retries the BIOS lookup until it reports the item and returns non-empty text. The
            // counter is checked after each wait, so the loop makes at most seven lookups (index 0
            // to 6) with 100 ms after each, about 0.7 s in the worst case. It then keeps whatever
            // the last lookup returned, which may be empty.
            while (!HasItem || GPUEngine == "")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref HasItem);
                // Join with a timeout on the current thread cannot complete early, so this blocks
                // for the full 100 ms, like a sleep.
                Thread.CurrentThread.Join(100);

                if (index > 5)
                {
                    break;
                }

                index++;
            }

            // Fills the option lists concurrently. Parallel.For covers 0 to 61 inclusive in no
            // fixed order and returns only after every iteration has finished. Each buildTable
            // case writes to its own lists, so iterations don't share a target, and the code after
            // this loop can rely on all tables that were built.
            Parallel.For(0, 62, i =>
            {
                buildTable(i);
            });

            // Scans slots 7 to 12 for a label containing VTT. getVol with bHWAction true writes
            // the matched table index into vtt and vttVol records the slot. If several slots
            // match, the last one wins.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // Fixed byte lists. apsconfig must exist before checkCPUAutoPhase or setPhase1 pass it
            // to the phase helper, which is why these calls run inside the constructor.
            buildPhaseLimit();
            buildPhaseConfig();

            //get hw's Default Value
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            // Together with the call above, snapshots the default fan settings from both chips.
            // getDefaultFanControl, getDefaultFanTempControl and GetDefaultFanMode read these
            // lists instead of the live registers, so they reflect the state at construction.
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Builds the memory timing range table outside the constructor. GetTimingRange for tags 0
        /// and 81 reads from that table, so this should run before those requests.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// 取得MB ID
        /// </summary>
        /// <param name="mbid">大類別ID</param>
        /// <param name="mbver">子類別ID</param>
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
        /// 建立Phase Limit
        /// </summary>
        private void buildPhaseLimit()
        {
            // Five phase limit bytes appended in this order. A second call would append another
            // five after them.
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        /// <summary>
        /// 建立Phase Config
        /// </summary>
        private void buildPhaseConfig()
        {
            // Three config bytes, passed as one list to the phase helper by checkCPUAutoPhase and
            // setPhase1.
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// 初始化風扇警示參數
        /// </summary>
        public override void initFanLimit()
        {
            // Each call appends five entries of 1000 rpm. A second call leaves ten entries, and
            // ids 0 to 4 still address the first five.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// 取的時間範圍
        /// </summary>
        /// <param name="Timing">Timing設定Tag</param>
        /// <param name="csItem">範圍(字串)</param>
        /// <param name="bDIMM">範圍(二進制)</param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<Byte> bDIMM)
        {
            // Tags 81 and 0 come from the DDRTIMING helper, whose table DelayLoading builds; every
            // other tag is served by the DDR service. Both fill csItem and bDIMM in place.
            if (Timing == 81 || Timing == 00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// 取出Timing值
        /// </summary>
        /// <param name="Timing">Timing設定Tag</param>
        /// <param name="Channel">Timing設定通道</param>
        /// <returns>Timing數值</returns>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string Value = "";  // timing value
            Value = ddrtiming.GetValue(Timing, Channel);
            return Value;
        }
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// 設定Timing值
        /// </summary>
        /// <param name="Timing">Timing設定Tag</param>
        /// <param name="value">設定值</param>
        /// <param name="Channel">Timing設定通道</param>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// 取DRAM Frequency值
        /// </summary>
        /// <param name="ratio"></param>
        /// <param name="blck">使用者設定的Btlck/要被系統讀取的Blck</param>
        /// <returns>DRAM Frequency值</returns>

        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // CPUID leaf 1 EAX is masked with 0xFF0FF0, which drops the stepping nibble and bits
            // 12 to 15. The result is compared with four signatures to set cpumodel 1 to 4, and
            // any other CPU leaves cpumodel at 0.
            uint[] CPUVendorIDString = new uint[4];
            Class_MSICPUService.CPUID(ref CPUVendorIDString, (uint)0x00000001);
            int cpumodel = 0;
            uint temp = 0;
            if (CPUVendorIDString != null)
                temp = (uint)(CPUVendorIDString[0] & 0xFF0FF0);

            if (temp == 0x610F00) cpumodel = 1;
            else if (temp == 0x610F30) cpumodel = 2;
            else if (temp == 0x630F00 || temp == 0x630f80) cpumodel = 3;
            else if (temp == 0x700F00) cpumodel = 4;


            // The value written back keeps only bits 3 to 7, because the 0xF8 mask also clears
            // every bit above bit 7. The ratio read below happens after this write.
            uint memBusConfig = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C);
            memBusConfig &= 0xF8;

            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, memBusConfig);
            uint FCLK_Ratio = 0;
            FCLK_Ratio = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
            // Only the low five bits are kept, so the code is 0 to 31.
            FCLK_Ratio &= 0x1F;

            // A zero code triggers a second attempt. For cpumodel 2 the low bits of the config
            // register are set to 1 and offset 0x194 is read; for any other model they are set to
            // 3 and offset 0x94 is read again. Either way the code is masked to five bits once
            // more.
            if (FCLK_Ratio == 0)
            {
                if (cpumodel == 2)
                {
                    memBusConfig |= 1;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, memBusConfig);
                    FCLK_Ratio = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                }
                else
                {
                    memBusConfig |= 3;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, memBusConfig);
                    FCLK_Ratio = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                }
                FCLK_Ratio &= 0x1F;
            }
            int rv = 0;
            try
            {
                // Maps the code to a ratio and a frequency. Whole-step codes use
                // ratio*2*10000*blck/10000, so 0x02 with blck 100 gives 200. The others use
                // (ratio*2*13333+5)*blck/10000, so 0x04 with blck 100 gives 66670*100/10000 =
                // 666.7, truncated to 666. Code 0x1F sets ratio 12 but leaves rv at 0. Any
                // unlisted code leaves the caller's ratio unchanged and returns 0.
                switch (FCLK_Ratio)
                {
                    case 0x02:
                        ratio = 1;
                        rv = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x04:
                        ratio = 2.5;
                        rv = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5)) * blck / 10000);
                        break;
                    case 0x06:
                        ratio = 4;
                        rv = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x0A:
                        ratio = 4;
                        rv = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5)) * blck / 10000);
                        break;
                    case 0x0E:
                        ratio = 5;
                        rv = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5)) * blck / 10000);
                        break;
                    case 0x12:
                        ratio = 8;
                        rv = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x16:
                        ratio = 7;
                        rv = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5)) * blck / 10000);
                        break;
                    case 0x19:
                        ratio = 10.5;
                        rv = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x1a:
                        ratio = 8;
                        rv = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5)) * blck / 10000);
                        break;
                    case 0x1F:
                        ratio = 12;
                        break;
                }
            }
            catch (Exception ex)
            {
                // A conversion failure gives 0 instead of propagating the exception.
                rv = 0;
            }

            return rv;

        }

        /// <summary>
        /// 檢查是否鎖定Max Ratio
        /// </summary>
        /// <returns></returns>
        public override bool LockMAXCPURatio()
        {
            //AMD 不支援CPU Ratio，目前沿用設計回朔到P45/P55時代
            uint eax;
            // Bits 17 to 22 of EDX from the MSR read form a six-bit field. Any non-zero value
            // counts as locked.
            uint edx = 0;
            eax = Class_PELRAVELCommService.readMSR(0xC0010071, ref edx);
            int val = (int)edx;
            int tjmax = (val >> 17) & 0x3f;

            return (tjmax > 0);
        }

        /// <summary>
        /// 取CPU CLock
        /// </summary>
        /// <returns>CPU Clock * Multiper</returns>
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying, so a 100.4 MHz clock with a
            // 36.5 multiplier gives 100 * 36 = 3600.
            int coreFreq = ((int)getCPUClock()) * ((int)getCPUMutilper());
            return coreFreq;
        }
        /// <summary>
        /// 取CPU Multiper 整數部分
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>CPU Multiper 整數部分</returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Without bHWAction the cached value is returned, and that value may have been set by
            // getCPUsetMutilper instead.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();

            }
            return m_CPUMutilper;
        }
        /// <summary>
        /// 取CPU Default Multiper
        /// </summary>
        /// <returns>CPU Default Multiper</returns>
        public override float getDefaultCPUMutilper()
        {
            float val = 0;
            // The default is fetched under the key "GetCPUsetMutilper". val starts at 0 and is
            // returned as the service leaves it.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref val);
            return val;
        }
        /// <summary>
        /// 取實際所有CORE的倍頻值
        /// </summary>
        /// <returns></returns>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }

            return m_CPUMutilper;
        }
        /// <summary>
        /// 取各Core最大倍頻限制
        /// </summary>
        /// <param name="value">倍頻值(List)</param>
        public override void getDCPUlimit(ref List<float> value)
        {
            // Appends one default per core without clearing value first, so callers should pass an
            // empty list. The keys run from "Core1Raiolimit" to "Core{n}Raiolimit" for n cores.
            // The getCPUCoreAndThreadNumber call also refreshes the cached core count.
            float val = 0;
            int CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref val);
                value.Add(val);
            }
        }

        /// <summary>
        /// Also stores both counts in m_CoreNo and m_ThreadNo, which the per-core methods below
        /// depend on. bHWAction is not used: the service is queried on every call.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        /// <summary>
        /// 取得CPU每個Core的溫度
        /// </summary>
        /// <returns></returns>
        public override List<int> getCoreTemperature()
        {
            // Uses the cached core count, so before getCPUCoreAndThreadNumber has run the service
            // is asked for zero cores.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// 取各Core 的Multiper上限值
        /// <param name="TurboRatioLimit">各Core的Multiper上限值</param>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns></returns>
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int uiRatioLimit = 0;
            // The per-core limits come back through TurboRatioLimit and the overall limit is
            // returned. bIsP67 is not used, and bHWAction is passed through to the service.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref uiRatioLimit, ref TurboRatioLimit, bHWAction);

            return (UInt32)uiRatioLimit;
        }
        /// <summary>
        /// 取得各Core預設Multiper
        /// </summary>
        /// <param name="TurboRatioLimit"></param>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            // Clears the list, then adds the same multiplier once per cached core: vt.Multiplier
            // at the index getVolDefault(5) derives from the CMOS ratio byte. With m_CoreNo at 0
            // the list ends empty.
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add((float)vt.Multiplier[(int)getVolDefault(5)]);
            }
        }

        /// <summary>
        /// 取線路時脈
        /// </summary>
        /// <returns>時脈</returns>
        public override double GetCurrentBaseClock()
        {
            // Returns the same value as getCPUClock, which queries the CPU service on every call.
            return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency(); //CPU Clock + Clock变差
        }

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CoreRatio = new List<double>();
            CoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // A missing or negative first ratio switches to the fallback. TurboRatio is refreshed
            // from the service, and up to eight of its limits are copied, one per core the caller
            // asked for; for example, iCoreNo 4 copies entries 0 to 3.
            if (CoreRatio.Count == 0 || CoreRatio[0] < 0)
            {
                //異常情況下，拿到的CoreClock < 0，這個時候顯示MAXCoreRatio
                CoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    CoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    CoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    CoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    CoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    CoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    CoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    CoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    CoreRatio.Add(TurboRatio[7]);

            }

            return CoreRatio;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CoreFrequency = new List<double>();
            CoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            // Same fallback as GetCurrentCoreRatio, but each limit is multiplied by the CPU clock.
            // The true and false arguments make no difference, because getCPUClock ignores its
            // flag.
            if (CoreFrequency.Count == 0 || CoreFrequency[0] < 0)
            {

                CoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    CoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    CoreFrequency.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    CoreFrequency.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    CoreFrequency.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    CoreFrequency.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    CoreFrequency.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    CoreFrequency.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    CoreFrequency.Add(TurboRatio[7] * getCPUClock(false));
            }


            return CoreFrequency;
        }

        /// <summary>
        /// IV400 沿用
        /// </summary>
        /// <returns></returns>
        public override long checkOVSwitch()
        {
            // Fixed 0 on this board. setVol1 subtracts this value, so it has no effect there.
            return 0;
        }

        /// <summary>
        /// IV400 沿用
        /// </summary>
        /// <returns></returns>
        public override long getVCoreVID()
        {
            return 0;
        }
        /// <summary>
        /// Asks the phase helper for the offset with the fixed arguments 32 and 0.
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;

            value = uP1618.getVCoreOffset(32, 0);

            return value;
        }
        /// <summary>
        /// 取CPU 1X
        /// </summary>
        /// <returns></returns>
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        /// <summary>
        /// 取Temp值
        /// </summary>
        /// <param name="Temp"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Only the CPU and system sensors and the MOS slots use the cache. Slot 123 is always
            // 0, slots 124 and 125 query the CPU service on every call regardless of bHWAction,
            // and an unlisted Temp returns 0.
            int val = 0;

            switch (Temp)
            {
                // Slot 121 refreshes from sensor 114 and slot 122 from sensor 118, each only when
                // bHWAction is set and SystemInfor reports the slot.
                case 121: //Temp CPU
                    if (bHWAction && SystemInfor(121) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(114);
                    val = m_CPUTemp;
                    break;
                case 122: //Temp System
                    if (bHWAction && SystemInfor(122) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(118);
                    val = m_SYSTemp;
                    break;
                case 123: //Temp NB
                    val = 0;
                    break;
                case 124: //Temp CPU Core
                    val = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125: //Core TJMax
                    val = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case 91: //Temp MOS1
                    if (bHWAction && SystemInfor(91) != "")
                        m_MOSTemp1 = 20;
                    val = m_MOSTemp1;
                    break;
                case 92: //Temp MOS2
                    if (bHWAction && SystemInfor(92) != "")
                        m_MOSTemp2 = 0x19;
                    val = m_MOSTemp2;
                    break;
                case 93: //Temp MOS3
                    if (bHWAction && SystemInfor(93) != "")
                        m_MOSTemp3 = 0x1e;
                    val = m_MOSTemp3;
                    break;
                case 94: //Temp MOS4
                    if (bHWAction && SystemInfor(94) != "")
                        m_MOSTemp4 = 0x23;
                    val = m_MOSTemp4;
                    break;
                case 95: //Temp MOS5
                    if (bHWAction && SystemInfor(95) != "")
                        m_MOSTemp5 = 0x28;
                    val = m_MOSTemp5;
                    break;
                case 96: //Temp MOS6
                    if (bHWAction && SystemInfor(96) != "")
                        m_MOSTemp6 = 0x2d;
                    val = m_MOSTemp6;
                    break;
                case 97: //Temp MOS7
                    if (bHWAction && SystemInfor(97) != "")
                        m_MOSTemp7 = 0x32;
                    val = m_MOSTemp7;
                    break;
                case 98: //Temp MOS8
                    if (bHWAction && SystemInfor(98) != "")
                        m_MOSTemp8 = 0x37;
                    val = m_MOSTemp8;
                    break;
                case 99: //Temp MOS9
                    if (bHWAction && SystemInfor(99) != "")
                        m_MOSTemp9 = 60;
                    val = m_MOSTemp9;
                    break;
                case 100: //Temp MOS10
                    if (bHWAction && SystemInfor(100) != "")
                        m_MOSTemp10 = 65;
                    val = m_MOSTemp10;
                    break;
            }
            return val;
        }

        /// <summary>
        /// 建立Vol Table
        /// </summary>
        /// <param name="Vol">VolType</param>
        /// <param name="csItem">Vol使用的範圍值</param>
        /// <returns>Vol最大值</returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem, fills it with display strings and returns the number of table
            // entries. Only the table-backed cases (0, 5 to 12 and 14 to 19) set count. The
            // option-list cases 3, 30, 53, 55 to 58 and 60 to 65 fill csItem but return 0, and an
            // unlisted Vol returns 0 with csItem empty.
            csItem.Clear();
            int count = 0;
            string height;
            switch (Vol)
            {
                case 0:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, height);
                    }
                    break;
                case 3:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case 5:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, height);
                    }
                    break;
                case 6:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, height);
                    }
                    break;
                case 7:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // An entry of -1 shows "Auto": that format string has no placeholder, so
                        // the argument is ignored. Other entries become volts with four decimals,
                        // for example 111250 becomes "1.1125".
                        if (vt.Vol1[i] == -1) height = String.Format("Auto", ((double)vt.Vol1[i]) / VOLT_UNIT);
                        else height = String.Format("{0:0.0000}", ((double)vt.Vol1[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;
                case 8:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0000}", ((double)vt.Vol2[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;
                case 9:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0000}", ((double)vt.Vol3[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;
                case 10:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0000}", ((double)vt.Vol4[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;
                case 11:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0000}", ((double)vt.Vol5[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;
                case 12:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0000}", ((double)vt.Vol6[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;
                // Slots 14 to 17 and 19 share the single vt.DDRRef list, so all of them offer the
                // same steps.
                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        height = String.Format("{0:0.0000}", ((double)vt.DDRRef[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;

                case 18:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1) height = String.Format("Auto", ((double)vt.DDRRef5[i]) / VOLT_UNIT);
                        else height = String.Format("{0:0.0000}", ((double)vt.DDRRef5[i]) / VOLT_UNIT);
                        csItem.Insert(i, height);
                    }
                    break;
                case 30://風扇警示使用範圍
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
				// Phase 1 has its own list. Phases 2 to 6 share csPhase2To6, which only buildTable
				// case 61 fills.
				case 60://Phase1
					for (int i = 0; i < csPhase1.Count(); i++)
						csItem.Insert(i, csPhase1[i]);
					break;
				case 61://Phase2
				case 62://Phase3
				case 63://Phase4
				case 64://Phase5
				case 65://Phase6
					for (int i = 0; i < csPhase2To6.Count(); i++)
						csItem.Insert(i, csPhase2To6[i]);
					break;
                // The fan control slots share the four duty strings. FanControlPosToValue maps a
                // position in this list back to the same percentage.
                case 53://風扇控制
                case 55:
                case 56:
                case 57:
                case 58:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return count;
        }
        /// <summary>
        /// 同步顯示CPU時脈頻率
        /// </summary>
        /// <returns>CPU時脈</returns>
        public override double getCPUClock(bool bHWAction = false)
        {
            // bHWAction is not used; every call reads the core clock from the CPU service.
            double clock = 0;
            clock = Class_MSICPUService.getCoreClock();
            return clock;
        }

        /// <summary>
        /// 設定CPU時脈頻率
        /// </summary>
        /// <param name="Base Clock">BLCK 設定值(string屬性)</param>
        /// <returns>True/False(成功/失敗)</returns>
        public override Boolean setCPUClock(double fsb, string blck = "")
        {
            // Truncates fsb to an int before passing it on, ignores the blck string and always
            // returns false.
            Class_MSICPUService.setCPUClock((int)Convert.ToDouble(fsb));
            return false;
        }
        /// <summary>
        /// 取目前CPU倍頻
        /// </summary>
        /// <param name="value">倍頻數值</param>
        /// <param name="SetByBios">是否更改bios的預設值，True:同時更改bios的預設值，False:重開機後仍維持新設定值</param>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            //修改為ALL CORE 功能
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary>
        /// 設定Core Ratio Limit OC功能
        /// <param name="ratio"></param>
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the cached core count, so call getCPUCoreAndThreadNumber first.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        /// <summary>
        /// 設定Core Ratio Limit BIOS功能
        /// <param name="CurrentCoreRatio"></param>
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);//CPU Ratio Limit關聯性使用
        }
        /// <summary>
        /// 取CPU Fan Speed
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>CPU風扇轉速值</returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            // All the fan getters follow one pattern. They refresh only with bHWAction and a
            // non-empty SystemInfor slot, cache the raw count, and report a raw 65535 as 0.
            if (bHWAction && SystemInfor(53) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xa0);

            return ((m_CPUFan == 65535) ? 0 : m_CPUFan);
        }
        /// <summary>
        /// 取System Fan1 Speed
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>System系統風扇1轉速值</returns>
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(55) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xb0);

            return ((m_SYSFan1 == 65535) ? 0 : m_SYSFan1);
        }
        /// <summary>
        /// 取System Fan2 Speed
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>System系統風扇2轉速值</returns>
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(56) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xc0);

            return ((m_SYSFan2 == 65535) ? 0 : m_SYSFan2);
        }
        /// <summary>
        /// 取System Fan3 Speed
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>System系統風扇3轉速值</returns>
        public override int getSYSFan3(bool bHWAction = false)
        {
            // Fans 3 and 4 are read from the second chip through hw1_GetFanSpeed, using their own
            // register numbers.
            if (bHWAction && SystemInfor(57) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);

            return ((m_SYSFan3 == 65535) ? 0 : m_SYSFan3);
        }
        /// <summary>
        /// 取System Fan4 Speed
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>System系統風扇4轉速值</returns>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(58) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);

            return ((m_SYSFan4 == 65535) ? 0 : m_SYSFan4);
        }
        /// <summary>
        /// Ax52 底下無CPU Fan5
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>System系統風扇1轉速值</returns>
        public override int getSYSFan5(bool bHWAction = false)
        {
            // Assigns 0 to the cache and returns it.
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// 取電壓值
        /// </summary>
        /// <param name="Vol">電壓TYPE</param>
        /// <param name="pos1">回傳找到的電壓項目</param>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>電壓值</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is always reset, so a call without a refresh reports index 0. Each refreshing
            // case then sets it to the matched table index, or to -1 when IndexOf finds no match.
            pos1 = 0;
            float value = 0;
            byte sData = 0;
            switch (Vol)
            {
                // Slot 1 reports the GPU frequency. When the CMOS byte is neither 0x7F nor 0, the
                // frequency is derived from SMU reads. Otherwise the BIOS text from the
                // constructor is used, and "Auto" or empty text falls back to the CPU service's
                // value. Any exception sets 0.
                case 1: //IGP Freq.獲取正確的去頂及頻率值....
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            string freq = "";
                            int cm = getCMOSFunc(2, ref freq);
                            freq = GPUEngine;

                            if (cm != 0x7f && cm > 0)
                            {
                                uint[] cpuid = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuid, 0x00000001);
                                int cpumodel = 0;
                                uint tmp = 0;
                                if (cpuid != null)
                                {
                                    tmp = cpuid[0] & 0xFF0FF0;
                                }
                                if (tmp == 0x610F00) cpumodel = 1;
                                else if (tmp == 0x610F30) cpumodel = 2;
                                else if (tmp == 0x630F00 || tmp == 0x630F80) cpumodel = 3;
                                else if (tmp == 0x700F00) cpumodel = 4;

                                // The SMU address depends on the CPU signature: cpumodel 3 and 4
                                // use 0xC0500000 and the rest use 0xFF000000. The six bits above
                                // bit 0 give gpuVid, and vco = (gpuVid + 16) * clock.
                                uint tmp1 = 0xFF000000;
                                if (cpumodel == 3 || cpumodel == 4) tmp1 = 0xC0500000;

                                uint gpuVid = Class_MSICPUService.READ_SMU(tmp1);
                                gpuVid = (gpuVid >> 1) & 0x3F;
                                float vco = (gpuVid + 16) * (float)getCPUClock(true);
                                uint gpuTrim = 0;
                                if (cpumodel == 1 || cpumodel == 2) gpuTrim = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (cpumodel == 3) gpuTrim = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7F;
                                else if (cpumodel == 4)
                                {
                                    uint tmp2 = Class_MSICPUService.READ_SMU(0xC0107064) & 0xFF000000;
                                    tmp2 = tmp2 >> 24;
                                    uint tmp3 = Class_MSICPUService.READ_SMU(0xC0107068) << 8;
                                    tmp2 = tmp2 | tmp3;
                                    gpuTrim = (tmp2 & 0x00003F80) >> 7;
                                }

                                // Frequency in hundredths of MHz, rounded half up before dividing
                                // by 100. With gpuVid 24 and clock 100, vco is 4000. With cm 20
                                // that gives 40000000/500 = 80000, so 800 MHz. With cm 21 it gives
                                // 76190; the remainder 90 is at least 50, so 100 is added and the
                                // result is 762 MHz.
                                int freqMHz = (int)vco * 10000 / (cm * 25);
                                if ((freqMHz % 100) >= 50) freqMHz += 100;
                                freqMHz = freqMHz / 100;
                                // Scaled by VOLT_UNIT so that the shared division at the end of
                                // getVol returns MHz.
                                m_GPUFrequency = (freqMHz * VOLT_UNIT) + 0;
                            }
                            else
                            {
                                if (freq != "Auto" && !String.IsNullOrEmpty(freq))
                                {
                                    // BIOS text such as "800MHz" becomes 800 * 100000, which the
                                    // final division undoes. Single.Parse throws on any other
                                    // text, and the catch turns that into 0.
                                    freq = freq.Replace("MHz", "");
                                    m_GPUFrequency = Single.Parse(freq) * 100000;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                        }
                        catch (Exception e)
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    value = m_GPUFrequency;
                    break;
                case 7: //VCORE
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // The register byte is looked up in vt.Vol1ToSMBVal. A 0 byte is read as
                        // 0x80, the first code in that list, so an unset register maps to index 0.
                        // The cache changes only for an index inside vt.Vol1.
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                        if (sData == 0)
                        {
                            sData = 0x80;
                        }
                        pos1 = vt.Vol1ToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];

                    }
                    value = m_Vol1;
                    break;
                case 8: //CPU_NB
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                        if (sData == 0)
                        {
                            sData = 0x80;
                        }
                        pos1 = vt.Vol2ToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];

                    }
                    value = m_Vol2;
                    break;
                case 9: //VIN
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // This is the reverse substitution. 0x80 has no entry in vt.Vol3ToSMBVal,
                        // so it is read as 0, the first code of the upper range: index 31, 110000
                        // (1.10 V).
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x3));
                        if (sData == 0x80)
                        {
                            sData = 0;
                        }
                        pos1 = vt.Vol3ToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case 10: //1.5V
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Two GPIO outputs encode the index: neither set is 0 (1.35 V), only the
                        // first is 1 (1.50 V), only the second is 2 (1.65 V), and both is 3 (1.80
                        // V). setVol drives the same two outputs in the same pattern.
                        bool Gpio20 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 1));
                        bool Gpio21 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 2));

                        if (!Gpio20 && !Gpio21)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }
                        if (Gpio20 && !Gpio21)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }
                        if (!Gpio20 && Gpio21)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (Gpio20 && Gpio21)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }

                    }
                    value = m_Vol4;
                    break;
                case 11: //1.8V
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // Same 0x80-to-0 substitution as VIN, landing here on index 31 of vt.Vol5,
                        // 120000 (1.20 V).
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x2));
                        if (sData == 0x80)
                        {
                            sData = 0;
                        }
                        pos1 = vt.Vol5ToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];

                    }
                    value = m_Vol5;
                    break;
                case 12: //VTT
                    if (bHWAction && SystemInfor(12) != "")
                    {
                        // The Super I/O service returns the table index directly, so no code
                        // lookup is needed.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];

                    }
                    value = m_Vol6;
                    break;
                case 14: //VDDR VREF CA
                    if (bHWAction && SystemInfor(14) != "")
                    {
                        // 64 is the one code missing between the two ranges of vt.DDRRefToSMBVal,
                        // so it is read as 0. Code 0 sits at index 63, 75000 (0.75 V).
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x02));
                        if (sData == 64)
                        {
                            sData = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol1;
                    break;
                case 15: //CPU VCCIO
                    if (bHWAction && SystemInfor(15) != "")
                    {
                        // Slots 15 to 17 repeat slot 14 with their own device and register pairs,
                        // and all of them share vt.DDRRef.
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x03));
                        if (sData == 64)
                        {
                            sData = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol2;
                    break;
                case 16: //SYSTEM AGENT
                    if (bHWAction && SystemInfor(16) != "")
                    {
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        if (sData == 64)
                        {
                            sData = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol3;
                    break;
                case 17: //VDDQ
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        if (sData == 64)
                        {
                            sData = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol4;
                    break;
                case 18: //VDDR VREF DQ
                    value = m_RefVol5;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        // Slot 19 reads device 0xFF register 0xFF, the pair DEVICE_SLAVE_ADDRESS
                        // lists for REFVOL6.
                        sData = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                        if (sData == 64)
                        {
                            sData = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(sData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol6;
                    break;
                case 39: //AtxMV
                    if (bHWAction && SystemInfor(39) != "")
                    {
                        // Slots 39 to 42 cache raw chip readings. The result is reading * 100 /
                        // VOLT_UNIT, which is the reading divided by 1000, so a reading of 3300
                        // returns 3.3.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(34);
                    }
                    value = m_HWVol1 * 100;
                    break;
                case 40: //AtxP12V
                    if (bHWAction && SystemInfor(40) != "")
                    {
                        // The 12 V reading is doubled before it is cached.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(37) * 2f;
                    }
                    value = m_HWVol2 * 100;
                    break;
                case 41: //AtxP5V
                    if (bHWAction && SystemInfor(41) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(38);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case 42: //AtxP5VSB
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // Reading / 1000 * 995, so a reading of 5000 is cached as 4975 and
                        // returned as 4.975.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(17) / 1000f * 995;
                    }
                    value = m_HWVol4 * 100;
                    break;
            }
            // Every case shares this division, which is why the frequency and raw readings are
            // pre-scaled above. An unlisted Vol returns 0.
            return value / VOLT_UNIT;
        }
        /// <summary>
        /// 設定Refresh時的預設值
        /// </summary>
        /// <param name="Vol">電壓TYPE</param>
        /// <returns>需設定的電壓struct位置，如果傳回-1為無該電壓設定struct</returns>
        public override double getVolDefault(int Vol)
        {
            // Returns a table index, not a voltage. -1 means the slot has no default, and IndexOf
            // also gives -1 when the value is missing from the table.
            double defVal = -1;
            switch (Vol)
            {
                case 5: //Ratio
                    string csCpuRatio = "";
                    // The CMOS ratio is (byte & 0x3F) + 16, so it ranges from 16 to 79. Above 60
                    // the live multiplier is used instead. For example, a raw 0x14 gives 36, and
                    // the result is the index of 36.0 in vt.Multiplier.
                    Byte bCpuRatio = getCMOSFunc((int)Default.CPURATIO, ref csCpuRatio);
                    if (bCpuRatio > 60)
                        defVal = vt.Multiplier.IndexOf(getCPUMutilper());
                    else
                        defVal = vt.Multiplier.IndexOf((float)bCpuRatio);
                    break;
                case 7: //VCORE
                    // Defaults by table: VCORE and CPU_NB use index 0 (code 0x80); VIN and 1.8V
                    // use index 31 (code 0, 1.10 V and 1.20 V); 1.5V uses index 1 (1.50 V); VTT
                    // uses index 200 (150000); and the DDRRef slots use index 63 (0.75 V).
                    defVal = vt.Vol1ToSMBVal.IndexOf(0x80);
                    break;
                case 8: //CPU_NB
                    defVal = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 9: //VIN
                    defVal = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 10: //1.5V
                    defVal = (vt.Vol4.IndexOf(150000));
                    break;
                case 11: //1.8V
                    defVal = (vt.Vol5ToSMBVal.IndexOf(0));
                    break;
                case 12: //VTT
                    defVal = (vt.Vol6.IndexOf(150000));
                    break;
                case 14: //VDDR VREF CA
                case 15: //CPU VCCIO
                case 16: //SYSTEM AGENT
                case 17: //VDDQ
                case 19:
                    defVal = (vt.DDRRefToSMBVal.IndexOf(0));
                    break;
                case 18: //VDDR VREF DQ
                    defVal = (vt.DDRRef5ToSMBVal.IndexOf(0));
                    break;

            }
            return defVal;
        }
        /// <summary>
        /// 判斷是否需要警告
        /// </summary>
        /// <param name="pos">電壓struct位置</param>
        /// <param name="Vtype">電壓TYPE</param>
        /// <returns>True/False</returns>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            // Warns when the entry at pos is past its limit. VCORE also warns below Vol1_Lower,
            // but only for positive entries, so 0 or a -1 "Auto" marker never warns. The other
            // rails check only the upper limit. pos must lie inside the table, or the indexer
            // throws.
            Boolean Warning = false;
            switch (Vtype)
            {
                case (int)Config.VType.FSB:
                    break;
                case (int)Config.VType.VCORE:
                    if (vt.Vol1[pos] > (long)VOLTAGE_THRESHOLD.Vol1_Upper || (vt.Vol1[pos] < (long)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        Warning = true;
                    break;
                case (int)Config.VType.CPU_NB:
                    if (vt.Vol2[pos] > (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        Warning = true;
                    break;
                case (int)Config.VType.VIN:
                    if (vt.Vol3[pos] > (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        Warning = true;
                    break;
                case (int)Config.VType.V1_5:
                    if (vt.Vol4[pos] > (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        Warning = true;
                    break;
                case (int)Config.VType.V1_8:
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        Warning = true;
                    break;
                case (int)Config.VType.VTT:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        Warning = true;
                    break;
                case (int)Config.VType.VDDRREF_CA:
                case (int)Config.VType.CPU_VCCIO:
                case (int)Config.VType.CPU_SA:
                case (int)Config.VType.VDDQ_DDR:
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        Warning = true;
                    break;
                case (int)Config.VType.VDDRREF_DQ:
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        Warning = true;
                    break;
                case (int)Config.VType.IGPUFRQ:
                    Warning = false;
                    break;
            }
            return Warning;
        }
        /// <summary>
        /// 取電壓最大最小值(不超出臨界值)
        /// </summary>
        /// <param name="VType"></param>
        /// <param name="minIndex">最小值</param>
        /// <param name="maxIndex">最大值</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Turns the enum limits into table indexes for the UI range. For each rail, the entry
            // closest to each limit becomes maxIndex or minIndex. Closeness is the smallest
            // absolute difference, and the earliest entry wins a tie because OrderBy is stable.
            // First throws InvalidOperationException on an empty table, so the rail's table must
            // already be built.
            int upLevel;
            int lowLevel;
            switch (Vtype)
            {
                case (int)Config.VType.FSB:
                    // FSB needs exact matches of 100 and 110 in vt.FSB. When either value is
                    // absent, that end of the range opens to the whole table, 0 or Count - 1.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;

                    break;
                case (int)Config.VType.VCORE:
                    // For example, if cmos were 40, the VCORE table would run from 111250 to
                    // 130130. The entry nearest 203650 would be the last one, so maxIndex would be
                    // 59, and the entry nearest 103900 would be the first, so minIndex would be 0.
                    upLevel = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = vt.Vol1.IndexOf(upLevel) > -1 ? vt.Vol1.IndexOf(upLevel) : 0;

                    lowLevel = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First();
                    minIndex = vt.Vol1.IndexOf(lowLevel) > -1 ? vt.Vol1.IndexOf(lowLevel) : 0;

                    break;
                case (int)Config.VType.CPU_NB:
                    upLevel = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(upLevel) > -1 ? vt.Vol2.IndexOf(upLevel) : 0;

                    // The CPU_NB lower limit is written here as 74600, the same number as
                    // Vol2_Lower.
                    lowLevel = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(74600, p)).First();
                    minIndex = vt.Vol2.IndexOf(lowLevel) > -1 ? vt.Vol2.IndexOf(lowLevel) : 0;

                    break;
                case (int)Config.VType.VIN:
                    upLevel = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(upLevel) > -1 ? vt.Vol3.IndexOf(upLevel) : 0;

                    lowLevel = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Lower, p)).First();
                    minIndex = vt.Vol3.IndexOf(lowLevel) > -1 ? vt.Vol3.IndexOf(lowLevel) : 0;

                    break;
                case (int)Config.VType.V1_5:
                    // The 1.5V rail has only four fixed steps and reports a range of 0 to 0.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Config.VType.V1_8:
                    upLevel = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(upLevel) > -1 ? vt.Vol5.IndexOf(upLevel) : 0;

                    lowLevel = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    minIndex = vt.Vol5.IndexOf(lowLevel) > -1 ? vt.Vol5.IndexOf(lowLevel) : 0;

                    break;
                case (int)Config.VType.VTT:
                    upLevel = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(upLevel) > -1 ? vt.Vol6.IndexOf(upLevel) : 0;

                    lowLevel = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    minIndex = vt.Vol6.IndexOf(lowLevel) > -1 ? vt.Vol6.IndexOf(lowLevel) : 0;

                    break;
                case (int)Config.VType.VDDRREF_CA:
                case (int)Config.VType.CPU_VCCIO:
                case (int)Config.VType.CPU_SA:
                case (int)Config.VType.VDDQ_DDR:
                    upLevel = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    maxIndex = vt.DDRRef.IndexOf(upLevel) > -1 ? vt.DDRRef.IndexOf(upLevel) : 0;

                    lowLevel = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    minIndex = vt.DDRRef.IndexOf(lowLevel) > -1 ? vt.DDRRef.IndexOf(lowLevel) : 0;

                    break;
                case (int)Config.VType.VDDRREF_DQ:
                    upLevel = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(upLevel) > -1 ? vt.DDRRef5.IndexOf(upLevel) : 0;


                    lowLevel = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    minIndex = vt.DDRRef5.IndexOf(lowLevel) > -1 ? vt.DDRRef5.IndexOf(lowLevel) : 0;

                    break;
            }

        }

        /// <summary>
        /// Returns the absolute difference of a and b, computed as the square root of its square;
        /// for example, (203650, 200000) gives 3650. Both values are cast to int first, so they are
        /// expected to fit in an int.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double dMul = Math.Pow((double)c, 2f);
            double resul = Math.Sqrt(dMul);
           
            return (int)resul;
        }

        /// <summary>
        /// 取GPU AMD精准電壓值
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns></returns>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Chip readings are divided by 1000 to give volts. This rail reads register 0x22 with
            // no further scaling.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000f;

            return m_GPUSensorVolt;
        }

        /// <summary>
        /// 取CPU Core電壓值
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns></returns>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000f;

            return m_CPUSensorVolt;
        }

        /// <summary>
        /// 取3.3V電壓值
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns></returns>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            // The reading is doubled, so 1650 gives 1.65 * 2 = 3.3 V.
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000f * 2f;

            return m_33SensorVolt;
        }

        /// <summary>
        /// 取5V電壓值
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns></returns>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Scaled by 247/47 (about 5.26), so a reading of 950 gives 0.95 * 247 / 47 ≈ 4.99 V.
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000f * 247 / 47;
            // SIO除以1000表示値為伏特             
            return m_5SensorVolt; // 伏特*247/47為修正前板實板電壓値
        }

        /// <summary>
        /// 取12V電壓值
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns></returns>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Scaled by 220/20 = 11, so a reading of 1090 gives 11.99 V.
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000f * 220 / 20;
            // SIO除以1000表示値為伏特             
            return m_12SensorVolt; // 伏特*220/20為修正前板實板電壓値
        }


        /// <summary>
        /// 建立VCORE Table
        /// </summary>
        private void buildVolTable1()
        {
            // The VCORE start voltage comes from a CMOS byte, or from bits of an MSR when that
            // byte reads 0xFF. Bit 9 of EDX from CPUID leaf 0x80000007 moves the read to the next
            // MSR number. The 60 codes from 128 to 187 are then paired with voltages from value1
            // to value1 + 18880, in steps of 18880 / 59 = 320.
            int cmos = Class_PELRAVELCommService.readCMOS(0x72, 0xBC);
            if (cmos == 0xFF)
            {
                uint VidMSR = (uint)0xC0010064;
                uint[] CPUVendorIDString = new uint[4];
                Class_MSICPUService.CPUID(ref CPUVendorIDString, (uint)0x80000007);
                if ((CPUVendorIDString[3] & 0x00000200) >> 9 != 0) VidMSR++;

                uint edx = 0;
                uint eax = 0;
                eax = Class_PELRAVELCommService.readMSR(VidMSR, ref edx);
                int val = (int)eax;
                // Bits 9 to 15 of EAX, a seven-bit value from 0 to 127.
                cmos = (val & 0xFE00) >> 9; // get SVI module (internal or external ) Voltage identifier
            }

            // value1 = 155000 - cmos * 1250 + 6250. For example, cmos 40 gives 111250 (1.1125 V)
            // at code 128 and 130130 at code 187.
            long value1 = 155000 - cmos * 1250 + 6250;
            long value2 = value1 + 18880;

            for (int i = 128; i <= 187; i++)
            {
                vt.Vol1ToSMBVal.Add((int)Convert.ToByte(i));
                vt.Vol1.Add(value1 + Math.Abs(((int)i - 128) * (value2 - value1) / (187 - 128)));
            }
        }

        /// <summary>
        /// 建立CPU_NB Table
        /// </summary>
        private void buildVolTable2()
        {
            // CPU_NB table: 33 codes from 128 to 160. They start at value1 = 155000 - cmos * 1250
            // - 6000, where cmos is EAX shifted right by 25, and rise by 18880 / 32 = 590 per
            // code. For example, cmos 20 gives 124000 at code 128.
            uint VidMSR = (uint)0xC0010071;
            uint edx = 0;
            uint eax = 0;
            eax = Class_PELRAVELCommService.readMSR(VidMSR, ref edx);
            int val = (int)eax;
            int cmos = val >> 25; // get SVI module (internal or external ) Voltage identifier

            long value1 = 155000 - cmos * 1250 - 6000;
            long value2 = value1 + 18880;

            for (int i = 128; i <= 160; i++)
            {
                vt.Vol2ToSMBVal.Add((int)Convert.ToByte(i));
                vt.Vol2.Add(value1 + Math.Abs(((int)i - 128) * (value2 - value1) / (160 - 128)));
            }
        }
        /// <summary>
        /// 建立VIN Table
        /// </summary>
        private void buildVolTable3()
        {
            // VIN table in two runs. Codes 159 down to 129 map to 81500 up to 109000: 31 entries
            // of about 916 each after truncation, so code 158 gives 82416. Codes 0 to 127 then map
            // to 110000 up to 226400. Code 128 has no entry, which is why getVol reads 0x80 as 0.
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((int)Convert.ToByte(i));
                vt.Vol3.Add(81500 + Math.Abs(((int)i - 159) * (109000 - 81500) / (129 - 159)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol3ToSMBVal.Add((int)Convert.ToByte(i));
                vt.Vol3.Add(110000 + Math.Abs(i * (226400 - 110000) / (127)));
            }
        }
        /// <summary>
        /// 建立1.5V Table
        /// </summary>
        private void buildVolTable4()
        {
            // Four fixed steps from 1.35 V to 1.80 V. Their order matches the GPIO patterns in
            // getVol and setVol.
            vt.Vol4.Add(135000);
            vt.Vol4.Add(150000);
            vt.Vol4.Add(165000);
            vt.Vol4.Add(180000);
        }
        /// <summary>
        /// 建立1.8V Table
        /// </summary>
        private void buildVolTable5()
        {
            // Same layout as VIN. Codes 159 to 129 give 78600 to 118600, about 1333 per code, so
            // code 158 gives 79933. Codes 0 to 127 give 120000 to 289300.
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((int)Convert.ToByte(i));
                vt.Vol5.Add(78600 + Math.Abs(((int)i - 159) * (118600 - 78600) / (129 - 159)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((int)Convert.ToByte(i));
                vt.Vol5.Add(120000 + Math.Abs(i * (289300 - 120000) / (127)));
            }
        }
        /// <summary>
        /// 建立VTT Table
        /// </summary>
        private void buildVolTable6()
        {
            long value;
            for (int i = 0; i < 508; i++)
            {
                // 508 entries from ((i - 200) * 400 + 90000) * 5 / 3. Index 0 gives 16666, index
                // 200 gives exactly 150000 (the VTT default), and index 507 gives 354666, with
                // about 666 per step. The L suffix makes the arithmetic use long.
                value = ((i - 200) * 400L + 90000) * 5 / 3;
                vt.Vol6.Add(value);
            }
        }
        /// <summary>
        /// 綁定下拉項目值
        /// </summary>
        /// <param name="Vol">Table 項目</param>
        private void buildTable(int Vol)
        {
            // Called once per index by the constructor's Parallel.For; indexes without a case do
            // nothing. Each voltage table is built only when SystemInfor reports its slot, so a
            // slot reported as empty keeps an empty table.
            string str = "";
            switch (Vol)
            {
                case 0://GPU Ratio
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 5: //Ratio
                    CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor(129).ToUpper() == "Z68"));
                    break;
                case 6: //FSB
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 7: //VCORE
                    if (SystemInfor(7) != "") buildVolTable1();
                    break;
                case 8: //CPU_NB
                    if (SystemInfor(8) != "") buildVolTable2();
                    break;
                case 9: //VIN
                    if (SystemInfor(9) != "") buildVolTable3();
                    break;
                case 10: //1.5V
                    if (SystemInfor(10) != "") buildVolTable4();
                    break;
                case 11: //1.8V
                    if (SystemInfor(11) != "") buildVolTable5();
                    break;
                case 12: //VTT
                    if (SystemInfor(12) != "") buildVolTable6();
                    break;
                case 14: //VDDR VREF CA / DDR REF
                    if (SystemInfor(14) != "") buildRefVolTable();
                    break;
                case 18: //VDDR VREF DQ / DDR Ref 1.5V
                    if (SystemInfor(18) != "") buildRefVolTable5();
                    break;
                case 30://風扇警示使用範圍
                    // Fifty thresholds, from "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
				case 60://Phase1
					csPhase1.Add("Auto");
					csPhase1.Add("Disable");
					break;
				case 61://Phase2
					csPhase2To6.Add("Auto");
					csPhase2To6.Add("Disable");
					break;
                case 53://風扇控制
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// 建立Ref Table
        /// </summary>
        private void buildRefVolTable()
        {
            // DDR reference table. Codes 63 down to 0 give 43500 to 75000 in steps of 500 (64
            // entries). Codes 65 to 79 then give 77500 to 112500 in steps of 2500 (15 entries).
            // Code 64 is skipped, which matches the 64-to-0 substitution in getVol.
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)Convert.ToByte(i));
                vt.DDRRef.Add(43500 + Math.Abs(((int)i - 63) * (75000 - 43500) / (0 - 63)));
            }
            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((int)Convert.ToByte(i));
                vt.DDRRef.Add(77500 + Math.Abs(((int)i - 65) * (112500 - 77500) / (79 - 65)));
            } //0.775V~1.125V
        }
        /// <summary>
        /// 建立Ref Table5
        /// </summary>
        private void buildRefVolTable5()
        {
            // The DQ reference list comes from the phase helper, built from 152000 with VOLT_UNIT
            // as the scale.
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, VOLT_UNIT);
        }

        /// <summary>
        /// Fan function那預期找到對應的值，IV300沿用程式碼
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            // Fixed 0 on this board.
            return 0;
        }

        /// <summary>
        /// 取Fan是否為自動控制
        /// </summary>
        /// <param name="Fan">fan Type</param>
        /// <param name="CPUFanSpeed"></param>
        /// <returns></returns>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Reads the control point from the chip that owns the fan: CPU, fan 1 and fan 2 from
            // the first Super I/O chip, fans 3 and 4 from the second. The speed comes back in
            // CPUFanSpeed. Any other fan returns 0 and leaves CPUFanSpeed unchanged.
            int pos = 0;
            switch (Fan)
            {
                case (int)Config.Fan.CPU_FAN:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl(0xa3, ref CPUFanSpeed);
                    break;
                case (int)Config.Fan.SYS_FAN1:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl(0xb3, ref CPUFanSpeed);
                    break;
                case (int)Config.Fan.SYS_FAN2:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl(195, ref CPUFanSpeed);
                    break;
                case (int)Config.Fan.SYS_FAN3:
                    pos = Class_PELRAVELSuperIOService.hw1_getFanControl(117, ref CPUFanSpeed);
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    pos = Class_PELRAVELSuperIOService.hw1_getFanControl(133, ref CPUFanSpeed);
                    break;
            }
            return pos;
        }
        /// <summary>
        /// 判斷風扇控制點
        /// </summary>
        /// <param name="FanControl"></param>
        /// <param name="MinSpeed"></param>
        /// <param name="MaxSpeed"></param>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // The per-fan register numbers match getFanControl. SYS_FAN5 reuses fan 3's number
            // with the last flag set to true.
            switch (FanControl)
            {
                case (int)Config.Fan.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xa3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Config.Fan.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xb3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Config.Fan.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xc3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Config.Fan.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(117, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(133, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Config.Fan.SYS_FAN5:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(117, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }
        /// <summary>
        /// 取Fan是否為自動控制(預設)
        /// </summary>
        /// <param name="Fan">fan Type</param>
        /// <param name="CPUFanSpeed"></param>
        /// <returns></returns>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            switch (Fan)
            {
                case (int)Config.Fan.CPU_FAN:
                    // DefaultValue is read from the SIO service in the constructor. Index 0 is the
                    // mode byte, 1..12 are min/max/low/high per fan, and 13..15 are the control
                    // defaults. hw1DefaultValue holds the second chip's defaults.
                    pos = DefaultValue[13];
                    break;
                case (Int32)Config.Fan.SYS_FAN1:
                    pos = DefaultValue[14];
                    break;
                case (int)Config.Fan.SYS_FAN2:
                    pos = DefaultValue[15];
                    break;
                case (int)Config.Fan.SYS_FAN3:
                    pos = hw1DefaultValue[0];
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    pos = hw1DefaultValue[1];
                    break;
            }
            return pos;
        }

        /// <summary>
        /// 开启自动FAN模式
        /// </summary>
        public override void setAutoFan()
        {
            // Passes three fixed register values. 0x72 is also the value setFanTempControl passes
            // as its last argument.
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x72, 0x76, 0x76);
        }

        /// <summary>
        /// 關閉自動FAN模式
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }
        /// <summary>
        /// 開啟針對風扇控制點模式
        /// </summary>
        /// <param name="Fan">fan Type</param>
        /// <param name="pos">風扇控制點</param>
        public override void setFanControl(int Fan, int pos)
        {
            // Register 150 holds two mode bits per fan: bits 0-1 for the CPU fan, 2-3 for fan 1
            // and 4-5 for fan 2. This method writes 3 into the fan's field, then writes the
            // control point, in that order. GetFanMode returns true only when the field is 1, so
            // these fans then read as false. Fans 3 and 4 are not changed.
            Byte value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(150);
            switch (Fan)
            {
                case (int)Config.Fan.CPU_FAN:
                    value &= 0xFC;
                    value |= 3;
                    Class_PELRAVELSuperIOService.hw_setFanMode(150, value);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xa3, pos);
                    break;
                case (int)Config.Fan.SYS_FAN1:
                    value &= 0xF3;
                    value |= (3 << 2);
                    Class_PELRAVELSuperIOService.hw_setFanMode(150, value);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xb3, pos);
                    break;
                case (int)Config.Fan.SYS_FAN2:
                    value &= 0xCF;
                    value |= (3 << 4);
                    Class_PELRAVELSuperIOService.hw_setFanMode(150, value);
                    Class_PELRAVELSuperIOService.hw_setFanControl(195, pos);
                    break;
                case (int)Config.Fan.SYS_FAN3:
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    break;
            }
        }
        /// <summary>
        /// 取風扇控制點(pwm)
        /// </summary>
        /// <param name="pos">風扇控制點</param>
        /// <returns></returns>
        public override string FanControlPosToValue(int pos)
        {
            // Any other pos follows the same formula, so 4 gives "0 %".
            string val = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int value = (100 - pos * 25);
            val = String.Format("{0}", value);
            val += " %";
            return val;
        }
        /// <summary>
        /// 取風扇溫度控制MinSpeed,MaxSpeed,LowTemp和HighTemp
        /// </summary>
        /// <param name="FanControl"></param>
        /// <param name="MinSpeed"></param>
        /// <param name="MaxSpeed"></param>
        /// <param name="LowTemp"></param>
        /// <param name="HighTemp"></param>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // MinSpeed and MaxSpeed are converted from 0-255 register bytes by (b / 255 * 1000 +
            // 5) / 10, truncated: 128 gives 50 and 255 gives 100. The temperatures are the raw
            // bytes. Fans 3 and 4 come from the second chip, and its extra outputs land in local
            // variables that are then dropped.
            int FanControl1 = 0, FanControl2 = 0, FanControl3 = 0, FanControl4 = 0, FanControl5 = 0;
            byte sData;
            switch (FanControl)
            {
                case (int)Config.Fan.CPU_FAN:
                    sData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(174);
                    MinSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    sData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(170);
                    MaxSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(169);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(166);
                    break;
                case (int)Config.Fan.SYS_FAN1:
                    sData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(190);
                    MinSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    sData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(187);
                    MaxSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(185);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(182);
                    break;
                case (int)Config.Fan.SYS_FAN2:
                    sData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(206);
                    MinSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    sData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(203);
                    MaxSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(201);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(198);
                    break;
                case (int)Config.Fan.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(117, ref HighTemp, ref FanControl1, ref FanControl2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(117, ref MaxSpeed, ref FanControl3, ref FanControl4, ref FanControl5, ref MinSpeed);
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(133, ref HighTemp, ref FanControl1, ref FanControl2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(133, ref MaxSpeed, ref FanControl3, ref FanControl4, ref FanControl5, ref MinSpeed);
                    break;

            }
        }
        /// <summary>
        /// 取風扇溫度控制MinSpeed,MaxSpeed,LowTemp和HighTemp(預設)
        /// </summary>
        /// <param name="FanControl"></param>
        /// <param name="MinSpeed"></param>
        /// <param name="MaxSpeed"></param>
        /// <param name="LowTemp"></param>
        /// <param name="HighTemp"></param>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Same conversion as getFanTempControl, but reading DefaultValue entries 1-4 for the
            // CPU fan, 5-8 for fan 1 and 9-12 for fan 2, in min, max, low, high order. Fans 3 and
            // 4 still read the second chip's current registers.
            int FanControl1 = 0, FanControl2 = 0, FanControl3 = 0, FanControl4 = 0, FanControl5 = 0;
            byte sData;
            switch (FanControl)
            {
                case (int)Config.Fan.CPU_FAN:
                    sData = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    sData = (byte)DefaultValue[2];
                    MaxSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)Config.Fan.SYS_FAN1:
                    sData = (byte)DefaultValue[5];
                    MinSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    sData = (byte)DefaultValue[6];
                    MaxSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)Config.Fan.SYS_FAN2:
                    sData = (byte)DefaultValue[9];
                    MinSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    sData = (byte)DefaultValue[10];
                    MaxSpeed = (int)((((float)sData / 255 * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)Config.Fan.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(117, ref HighTemp, ref FanControl1, ref FanControl2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(117, ref MaxSpeed, ref FanControl3, ref FanControl4, ref FanControl5, ref MinSpeed);
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(133, ref HighTemp, ref FanControl1, ref FanControl2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(133, ref MaxSpeed, ref FanControl3, ref FanControl4, ref FanControl5, ref MinSpeed);
                    break;

            }
        }
        /// <summary>
        /// 設定風扇溫度控制相關設定值
        /// </summary>
        /// <param name="FanControl"></param>
        /// <param name="MinSpeed"></param>
        /// <param name="MaxSpeed"></param>
        /// <param name="LowTemp"></param>
        /// <param name="HighTemp"></param>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Writes 1 into the fan's two-bit field of register 150, the value GetFanMode reports
            // as true, then programs the curve with LowTemp passed twice. Fans 3 and 4 are
            // programmed on the second chip in three calls, and "1" is saved under DefaultFanMode
            // in the INI file so GetDefaultFanMode reports them as set.
            Byte value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(150);
            switch (FanControl)
            {
                case (int)Config.Fan.CPU_FAN:
                    value &= 0xFC;
                    value |= (1);
                    Class_PELRAVELSuperIOService.hw_setFanMode(150, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xa3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Config.Fan.SYS_FAN1:
                    value &= 0xF3;
                    value |= (1 << 2);
                    Class_PELRAVELSuperIOService.hw_setFanMode(150, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xb3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Config.Fan.SYS_FAN2:
                    value &= 0xCF;
                    value |= (1 << 4);
                    Class_PELRAVELSuperIOService.hw_setFanMode(150, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(195, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Config.Fan.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(117, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(117, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(117, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Config.Temp.SystemTemp, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(133, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(133, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(133, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Config.Temp.SystemTemp, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;

            }
        }
        /// <summary>
        /// 取FAN MODE
        /// </summary>
        /// <param name="Fan">Fan Type</param>
        /// <returns>True/False</returns>
        public override Boolean GetFanMode(int Fan)
        {
            // Extracts the fan's two-bit field from register 150 and returns true only for 1, the
            // value setFanTempControl writes. The 3 written by setFanTempControl's counterpart
            // setFanControl, and any other value, return false. Fans that have no field here,
            // including fans 3 to 5, always return true.
            int value = 0;
            value = Class_PELRAVELSuperIOService.hw_getFanMode(150);
            switch (Fan)
            {
                case (int)Config.Fan.CPU_FAN:
                    {
                        if (((Int32)(value & 0x03)) == 1) return true;
                        break;
                    }
                case (int)Config.Fan.SYS_FAN1:
                    {
                        if (((Int32)(value & 0x0C) >> 2) == 1) return true;
                        break;
                    }
                case (int)Config.Fan.SYS_FAN2:
                    {
                        if (((Int32)(value & 0x30) >> 4) == 1) return true;
                        break;
                    }
                default:
                    {
                        return true;
                    }
            }
            return false;
        }
        /// <summary>
        /// 取FAN MODE(預設)
        /// </summary>
        /// <param name="Fan">Fan Type</param>
        /// <returns>True/False</returns>
        public override Boolean GetDefaultFanMode(int Fan)
        {
            // Applies the same field test to DefaultValue[0], the snapshot taken in the
            // constructor. Fans 3 to 5 instead return true only when their INI key holds exactly
            // "1".
            string csFan5 = "";
            int value = 0;
            value = DefaultValue[0];
            switch (Fan)
            {
                case (int)Config.Fan.CPU_FAN:
                    {
                        if (((Int32)(value & 0x03)) == 1) return true;
                        break;
                    }
                case (int)Config.Fan.SYS_FAN1:
                    {
                        if (((Int32)(value & 0x0C) >> 2) == 1) return true;
                        break;
                    }
                case (int)Config.Fan.SYS_FAN2:
                    {
                        if (((Int32)(value & 0x30) >> 4) == 1) return true;
                        break;
                    }
                case (int)Config.Fan.SYS_FAN3:
                    csFan5 = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (csFan5 == "1") return true;
                    break;
                case (int)Config.Fan.SYS_FAN4:
                    csFan5 = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (csFan5 == "1") return true;
                    break;
                case (int)Config.Fan.SYS_FAN5:
                    csFan5 = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (csFan5 == "1") return true;
                    break;
            }
            return false;
        }

        public override double getPowerCardValue(int pw)
        {
            // Fixed 0 on this board. The callers below still apply their formulas to it.
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string val = "";
            double value = getPowerCardValue(pw);
            // The raw value times 8, with four decimals; for example, 0.5 gives "4.0000".
            val = (value * 8).ToString("#0.0000");
            return val;
        }

        public override string getPowerCardAmpValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, total = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            // Each rail's raw value is converted to amps with its own linear formula, and V1 and
            // V3 include a +1 offset. With a raw 0 on every rail the total is 1 + 0 + (0 - 80.832)
            // / 88.9467 + 1 ≈ 1.09, shown as "01.09 A".
            v1 = v1 * 8 / 54.214 + 1;
            v2 = v2 * 8 / 52.56959;
            v3 = (v3 * 8 - 80.832) / 88.9467 + 1;
            total = v1 + v2 + v3;
            string val = string.Format("{0:00.00} A", total);
            return val;
        }

        public override string getPowerCardWattValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, total = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            // Watts are the same currents multiplied by 3.3, 5 and 12. With all raw values at 0
            // the total is 3.3 + 0 + 1.09 ≈ 4.39, shown as "04.39 W".
            v1 = (v1 * 8 / 54.214 + 1) * 3.3;
            v2 = v2 * 8 / 52.56959 * 5;
            v3 = ((v3 * 8 - 80.832) / 88.9467 + 1) * 12;
            total = v1 + v2 + v3;
            string val = string.Format("{0:00.00} W", total);
            return val;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double value = 0;
            value = getPowerCardValue(pw);
            // Unlike the totals, a raw value of 0 or below gives "00.00 W" without applying the
            // offsets.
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
            string val = string.Format("{0:00.00} W", value);
            return val;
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
            // Mode 0 sets phase 1 to the number in SystemInfor(68, 8) and phases 2 to 6 to 1;
            // modes 1 and 2 set every phase to 0. Each phase is set only when its slot 60-65 is
            // reported. Every mode reapplies the VTT index found in the constructor, and mode 2
            // uses one step lower, which needs vtt of at least 1. Any other mode does nothing.
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor(60) != "") setPhase((int)Config.Phase.PHASE1, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61) != "") setPhase((int)Config.Phase.PHASE2, 1);
                    if (SystemInfor(62) != "") setPhase((int)Config.Phase.PHASE3, 1);
                    if (SystemInfor(63) != "") setPhase((int)Config.Phase.PHASE4, 1);
                    if (SystemInfor(64) != "") setPhase((int)Config.Phase.PHASE5, 1);
                    if (SystemInfor(65) != "") setPhase((int)Config.Phase.PHASE6, 1);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor(60) != "") setPhase((int)Config.Phase.PHASE1, 0);
                    if (SystemInfor(61) != "") setPhase((int)Config.Phase.PHASE2, 0);
                    if (SystemInfor(62) != "") setPhase((int)Config.Phase.PHASE3, 0);
                    if (SystemInfor(63) != "") setPhase((int)Config.Phase.PHASE4, 0);
                    if (SystemInfor(64) != "") setPhase((int)Config.Phase.PHASE5, 0);
                    if (SystemInfor(65) != "") setPhase((int)Config.Phase.PHASE6, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor(60) != "") setPhase((int)Config.Phase.PHASE1, 0);
                    if (SystemInfor(61) != "") setPhase((int)Config.Phase.PHASE2, 0);
                    if (SystemInfor(62) != "") setPhase((int)Config.Phase.PHASE3, 0);
                    if (SystemInfor(63) != "") setPhase((int)Config.Phase.PHASE4, 0);
                    if (SystemInfor(64) != "") setPhase((int)Config.Phase.PHASE5, 0);
                    if (SystemInfor(65) != "") setPhase((int)Config.Phase.PHASE6, 0);
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// 2 / factor is integer division: factor 1 gives 2, factor 2 gives 1, and factors 3 to 9
        /// give 0. That branch runs only for a negative efficiency; otherwise the result is
        /// getEfficiency's value.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);
            if (iout > 100) iout = 90;
            double efficiency = getEfficiency(bHWAction);
            Random random = new Random();
            int factor = random.Next(1, 10);
            if (efficiency < 0) efficiency = 2 / factor;
            return efficiency;
        }

        public override string getPowerSavingValue()
        {
            string val = "";
            // Formatted without a refresh, so it reflects the cached power fields.
            val = string.Format("{0:00.0} %", getPowerSaving());
            return val;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        public override bool stintOCGenie()
        {
            return true;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool val = false;
            // A refresh reads GPIO 6,1 and returns true for any value other than 1. Without
            // bHWAction the result is false, because val is not taken from m_OCGenie.
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                val = (m_OCGenie != 1);
            }
            return val;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool val = false;
            // Returns the inverse of the cached state. LED 68 is the only one read from hardware,
            // by enabling GPIO 5,1 and then reading it. The others are set to true on refresh and
            // so report false. Unknown ids return false.
            switch (LED)
            {
                case 67:
                    if (bHWAction && SystemInfor(67) != "")
                        m_Led1 = true;
                    val = !m_Led1;
                    break;
                case 68:
                    if (bHWAction && SystemInfor(68) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    val = !m_Led2;
                    break;
                case 69:
                    if (bHWAction && SystemInfor(69) != "")
                        m_Led3 = true;
                    val = !m_Led3;
                    break;
                case 70:
                    if (bHWAction && SystemInfor(70) != "")
                        m_Led4 = true;
                    val = !m_Led4;
                    break;
                case 71:
                    if (bHWAction && SystemInfor(71) != "")
                        m_Led5 = true;
                    val = !m_Led5;
                    break;
                case 72:
                    if (bHWAction && SystemInfor(72) != "")
                        m_Led6 = true;
                    val = !m_Led6;
                    break;
                case 73:
                    if (bHWAction && SystemInfor(73) != "")
                        m_Led7 = true;
                    val = !m_Led7;
                    break;
            }
            return val;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case 68:
                    // ON drives the output to 0 and off drives it to 1. getPhaseLED reports
                    // !m_Led2, which undoes that inversion.
                    if (SystemInfor(68) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
            }
        }

        /// <summary>
        /// 取DrMos溫度
        /// </summary>
        /// <param name="MOSTemp">溫度Type</param>
        /// <returns>溫度值，單位：℃</returns>
        public int getgetDrMOSTemp(Byte MOSTemp)
        {
            double dMOSTemp;
            // Two quadratic fits split at 128. Below it, 100 gives -13 + 88.32 + 60.623 = 135.9,
            // truncated to 135. From 128 up, 200 gives -116 - 24.14 + 111.63 = -28.5, which the
            // cast truncates toward zero to -28.
            if (MOSTemp < 128)
                dMOSTemp = ((-0.0013) * (MOSTemp * MOSTemp) + (0.8832 * MOSTemp) + 60.623);
            else
                dMOSTemp = ((-0.0029) * (MOSTemp * MOSTemp) - (0.1207 * MOSTemp) + 111.63);
            return (int)dMOSTemp;
        }
        /// <summary>
        /// 取Iin(A)
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>Iin(A)</returns>
        public override double getIin(Boolean bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }
        /// <summary>
        /// 取Iout(A)
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>Iout(A)</returns>
        public override double getIout(Boolean bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }
        /// <summary>
        ///  取Vin(V)
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns> Vin(V)</returns>
        public override double getVin(Boolean bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }
        /// <summary>
        /// 取Vout
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>Vout(V)</returns>
        public override double getVout(Boolean bHWAction = false)
        {
            return Math.Max(m_Vout, 0);
        }
        /// <summary>
        /// 取得Pin(Wt.)
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>Pin(Wt.)</returns>
        public override double getPin(Boolean bHWAction = false)
        {
            // Power is the product of the two getters, and each factor is clamped at 0 or above.
            return getVin(bHWAction) * getIin(bHWAction);
        }
        /// <summary>
        /// 取得Pout(Wt.)
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>Pout(Wt.)</returns>
        public override double getPout(Boolean bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }
        /// <summary>
        /// 取得ePower Efficiency
        /// </summary>
        /// <param name="bHWAction">是否重新取值(HWMonitor)</param>
        /// <returns>ePower Efficiency</returns>
        public override double getEfficiency(Boolean bHWAction = false)
        {
            double result = 0;
            double dPin = getPin(bHWAction);
            double dPout = getPout(bHWAction);
            // Output power as a percentage of input power. Any result above 100, including
            // infinity when dPin is 0 and dPout is positive, becomes 90. When both are 0 the
            // division yields NaN, and Math.Max passes NaN through.
            result = (dPout / dPin) * 100;
            if (result > 100)
                result = 90;

            return Math.Max(result, 0);
        }
        /// <summary>
        /// 同步顯示Watt功能:單位(Wt.)
        /// </summary>
        /// <returns>Watt</returns>
        public override string getPoutValue()
        {
            string val = "";
            val = string.Format("{0:00.000} W", getPout());
            return val;
        }
        /// <summary>
        /// 同步顯示ePower Efficiency功能:單位(%)
        /// </summary>
        /// <returns>ePower Efficiency</returns>
        public override string getEfficiencyValue()
        {
            string val = "";
            val = string.Format("{0:00.0} %", getEfficiency());
            return val;
        }
        /// <summary>
        /// 檢查CPU  VCORE 是否為AUTO
        /// </summary>
        /// <returns></returns>
        public override bool checkCPUAutoPhase()
        {
            // Asks the phase helper at 0x8A, the CPU_PHASE address, with the three apsconfig
            // bytes. getPhase1 turns the answer into bit 4 of its result.
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }
        /// <summary>
        /// 底下平台已落實為其他三項設定CPU VCORE設定，此處目前沿用原設定
        /// </summary>
        /// <param name="Phase"></param>
        /// <param name="sPhase"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            // Works from the cache. With bHWAction and a reported slot, the matching getPhaseN
            // helper refreshes the value first; otherwise the last value is used.
            int val = 0;
            switch (Phase)
            {
                case (int)Config.Phase.PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor(60) != "") m_Phase1 = getPhase1();
                    }
                    val = m_Phase1;
                    // Phase 1's text is the low nibble plus " phase", so a getPhase1 result of
                    // 0x14 shows "4 phase".
                    sPhase = Convert.ToString(val & 0x0F) + " phase";
                    break;
                case (int)Config.Phase.PHASE2:
                    if (bHWAction)
                    {
                        // The phase 2 read is stored into m_Phase2, which is what gets
                        // returned.
                        if (SystemInfor(61) != "") m_Phase2 = getPhase2();
                    }
                    val = m_Phase2;
                    // Phases 2 to 6 use the bits from 4 upward as an index into csPhase2To6, which
                    // holds two entries. The helpers return 0 or 1, so the index is 0 and the text
                    // is "Auto".
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)Config.Phase.PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor(62) != "") m_Phase3 = getPhase3();
                    }
                    val = m_Phase3;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)Config.Phase.PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor(63) != "") m_Phase4 = getPhase4();
                    }
                    val = m_Phase4;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)Config.Phase.PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor(64) != "") m_Phase5 = getPhase5();
                    }
                    val = m_Phase5;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)Config.Phase.PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor(65) != "") m_Phase6 = getPhase6();
                    }
                    val = m_Phase6;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)Config.Phase.SVID://CPU Svid
                    if (bHWAction && (SystemInfor(60) == "CPU Phase Mode" || SystemInfor(60) == "CPU Phase"))
                    {
                        if (val == 0)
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
                    val = m_svid;
                    break;
            }
            return val;
        }
        /// <summary>
        /// 取Phase1狀態
        /// </summary>
        /// <returns>Phase1數量</returns>
        private int getPhase1()
        {
            // Bit 4 is set when the controller is not in auto phase mode. The low nibble counts
            // phases as 2 plus three GPIO values, assuming each reads 0 or 1. For example, not
            // auto with GPIOs 1, 0 and 1 gives 16 + 4 = 20 (0x14).
            int val = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int tmp = 2;
            int dr1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 5);
            int dr2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 6);
            int dr3 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 7);

            tmp += dr1 + dr2 + dr3;

            return val + tmp;
        }
        /// <summary>
        /// 取Phase2狀態
        /// </summary>
        /// <returns>Phase2數量</returns>
        private int getPhase2()
        {
            // Bit 0 of the port is inverted: 1 gives 0 and 0 gives 1.
            Byte data = (Byte)Class_PELRAVELCommService.readIOPort(0x50c);
            data &= 0x01;
            return (data == 1 ? 0 : 1);
        }
        /// <summary>
        /// 取Phase3狀態
        /// </summary>
        /// <returns>Phase3數量</returns>
        private int getPhase3()
        {
            return 1;
        }
        /// <summary>
        /// 取Phase4狀態
        /// </summary>
        /// <returns>Phase4數量</returns>
        private int getPhase4()
        {
            return 1;
        }
        /// <summary>
        /// 取Phase5狀態
        /// </summary>
        /// <returns>Phase5數量</returns>
        private int getPhase5()
        {
            return 1;
        }
        /// <summary>
        /// 取Phase6狀態
        /// </summary>
        /// <returns>Phase6數量</returns>
        private int getPhase6()
        {
            return 1;
        }
        /// <summary>
        /// 底下平台已落實為其他三項設定CPU VCORE設定，此處目前沿用原設定，但底下SIO FOR IV300平台，實際上該平台為W83667HG/W83662G
        /// </summary>
        /// <param name="Phase"></param>
        /// <param name="PhaseNum"></param>
        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each phase is written only when SystemInfor reports its slot 60-65. Unknown Phase
            // values do nothing.
            switch (Phase)
            {
                case (int)Config.Phase.PHASE1:
                    if (SystemInfor(60) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)Config.Phase.PHASE2:
                    if (SystemInfor(61) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)Config.Phase.PHASE3:
                    if (SystemInfor(62) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)Config.Phase.PHASE4:
                    if (SystemInfor(63) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)Config.Phase.PHASE5:
                    if (SystemInfor(64) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)Config.Phase.PHASE6:
                    if (SystemInfor(65) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        /// <summary>
        /// 設定Phase1
        /// </summary>
        /// <param name="PhaseNum"> Phase數量</param>
        private void setPhase1(int PhaseNum)
        {
            // Phase 1 is written through the phase helper at 0x8A with the apsconfig bytes.
            uP1618.setPhase(0x8A, PhaseNum, apsconfig);
        }
        /// <summary>
        /// 設定Phase2
        /// </summary>
        /// <param name="PhaseNum"> Phase數量</param>
        private void setPhase2(int PhaseNum)
        {
        }
        /// <summary>
        /// 設定Phase3
        /// </summary>
        /// <param name="PhaseNum"> Phase數量</param>
        private void setPhase3(int PhaseNum)
        {
        }
        /// <summary>
        /// 設定Phase4
        /// </summary>
        /// <param name="PhaseNum"> Phase數量</param>
        private void setPhase4(int PhaseNum)
        {
        }
        /// <summary>
        /// 設定Phase5
        /// </summary>
        /// <param name="PhaseNum"> Phase數量</param>
        private void setPhase5(int PhaseNum)
        {
        }
        /// <summary>
        /// 設定Phase6
        /// </summary>
        /// <param name="PhaseNum"> Phase數量</param>
        private void setPhase6(int PhaseNum)
        {
        }

        /// <summary>
        /// 獲取CMOS功能值
        /// </summary>
        /// <param name="FuncType">
        /// CPU = 0,
        /// CPURATIO = 1,
        /// IGPUFREQ = 2,
        /// PLLOVERRIDE = 3, //底下無此選項
        /// PLLEXTENDCFG = 4, //底下無此選項
        /// MISCCONTROL = 5
        /// </param>
        /// <param name="sFunc">底下欄位已固定值Enabled = 1，Disabled = 0</param>
        /// <returns></returns>
        public override Byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Reads one CMOS setting. The return value is the number, and sFunc is set only by the
            // PLLOVERRIDE and MISCCONTROL cases. FuncType must be a Default member (6800000 and
            // up); any other number returns 0.
            byte val = 0;
            int pos;
            switch (FuncType)
            {
                case (int)Default.CPU:
                    byte result;
                    // A BitArray built from one byte numbers the least significant bit as 0, so
                    // pos 1 or 3 selects that bit of CMOS 0xE7. Bit 1 is used when slot 129
                    // matches its compared string or slot 140 is empty, and bit 3 otherwise.
                    pos = (SystemInfor(129) == "P67" || SystemInfor(140) == "") ? 1 : 3;

                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    byte[] btResult = new byte[] { result };
                    BitArray cResult = new BitArray(btResult);
                    int exresult = cResult[pos] ? 1 : 0;
                    val = (byte)(cResult[pos] ? 1 : 0);
                    break;
                case (int)Default.CPURATIO:
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    // A six-bit field plus 16, giving 16 to 79. getVolDefault falls back to the
                    // live multiplier for anything above 60.
                    val &= 0x3F;  // 00111111b	
                    val += 16;
                    break;
                case (int)Default.IGPUFREQ:
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    // A seven-bit field from 0 to 127. getVol takes the BIOS text path for 0x7F
                    // and 0.
                    val &= 0x7f;
                    break;
                case (int)Default.PLLOVERRIDE:
                    int PLLOVERCMOS4A7 = 6, PLLOVERCMOS498 = 7;
                    // The top two bits select the text. sFunc starts at the first entry and is
                    // replaced only when the value is below the list's count, so with three items
                    // a value of 3 keeps the first entry.
                    sFunc = vt.PLLOverride[0];
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    val = (byte)(val >> PLLOVERCMOS4A7);
                    if (val < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[val];
                    break;
                case (int)Default.MISCCONTROL:
                    int MISCCONTROLCmos51d = 7;
                    // sFunc reports bit 1 as "1" or "0", while the return value is bit 7.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    btResult = new byte[] { result };
                    cResult = new BitArray(btResult);
                    bool res = (bool)cResult[1];
                    sFunc = res == true ? "1" : "0";
                    val = (byte)(cResult[MISCCONTROLCmos51d] ? 1 : 0);
                    break;
            }
            return val;
        }
        /// <summary>
        /// 活用唯一參數中key功能，+偏移量(+固定值，SHIFT掉參數)5D考慮SMB內部busy機制確保功能正常運行
        /// </summary>
        /// <param name="FuncType"></param>
        /// <param name="ValueToSet"></param>
        public override void setCMOSFunc(int FuncType, Byte ValueToSet)
        {
            // Writes one CMOS setting by read-modify-write through a BitArray. CopyTo into an int
            // array puts the byte back in the low eight bits. Three cases also write 0x86 to I/O
            // port 0xB2 after the CMOS write.
            Byte result;
            int pos, kpos;
            int[] resultArr;
            int val, msVal, ksVal, dVal, cVal, bVal, lpVal;
            switch (FuncType)
            {
                case (int)Default.CPU:
                    // The chosen bit follows ValueToSet > 0, and bit 2 is always set along with
                    // it.
                    pos = SystemInfor(129).ToUpper() == "P67" ? 1 : 3;
                    kpos = 2;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    byte[] btResult = new byte[] { result };
                    BitArray cResult = new BitArray(btResult);
                    cResult[pos] = ValueToSet <= 0 ? false : true;
                    cResult[kpos] = true;
                    resultArr = new int[1];
                    cResult.CopyTo(resultArr, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, resultArr[0]);
                    break;
                case (int)Default.CPURATIO:
                    // Bit 4 of 0xEC follows ValueToSet > 0 and bit 5 is always set. The CMOS write
                    // comes before the port write.
                    msVal = 4;
                    kpos = 5;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    btResult = new byte[] { result };
                    cResult = new BitArray(btResult);
                    cResult[msVal] = ValueToSet <= 0 ? false : true;
                    cResult[kpos] = true;
                    resultArr = new int[1];
                    cResult.CopyTo(resultArr, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, resultArr[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)Default.IGPUFREQ:
                    kpos = 7;
                    // ValueToSet is stored with bits 7 and 6 forced on, so 20 becomes 20 | 0x80 |
                    // 0x40 = 0xD4. The byte is written without reading 0xED first.
                    ksVal = (int)Convert.ToDouble(ValueToSet);
                    ksVal |= (1 << kpos);
                    lpVal = 6;
                    ksVal |= (1 << lpVal);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, ksVal);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)Default.PLLOVERRIDE:
                    int PLLOVERRIDE2 = 6, PLLOVERRIDE3 = 7;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // Keeps bits 0-5, puts ValueToSet into bits 6-7 and sets bit 0. With 0x12
                    // stored and 2 requested, the result is (2 << 6) | 0x12 | 1 = 0x93.
                    // getCMOSFunc reads these top two bits back.
                    result &= 0x3F;
                    dVal = (int)Convert.ToDouble(ValueToSet);
                    dVal = (dVal << PLLOVERRIDE2) | result;
                    dVal |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, dVal);
                    break;
                case (int)Default.PLLEXTENDCFG:
                    pos = 7;
                    cVal = 6;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE5));
                    btResult = new byte[] { result };
                    cResult = new BitArray(btResult);
                    // If bit 6 is already set the method returns without writing; otherwise bit 7
                    // follows ValueToSet > 0.
                    if (cResult[cVal]) return;
                    cResult[pos] = ValueToSet > 0;
                    resultArr = new int[1];
                    cResult.CopyTo(resultArr, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, resultArr[0]);
                    break;
                case (int)Default.MISCCONTROL:
                    int MISCCONTROL2 = 0, MISCCONTROL3 = 1;
                    int MISCCONTROL4 = 2, MISCCONTROL5 = 6;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    btResult = new byte[] { result };
                    cResult = new BitArray(btResult);
                    // Clears bits 0 and 6, sets bit 1 from ValueToSet > 0 and sets bit 2.
                    // getCMOSFunc reads bit 1 back as its sFunc text.
                    cResult[MISCCONTROL2] = false;
                    cResult[MISCCONTROL3] = ValueToSet <= 0 ? false : true;
                    cResult[MISCCONTROL4] = true;
                    cResult[MISCCONTROL5] = false;
                    resultArr = new int[1];
                    cResult.CopyTo(resultArr, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, resultArr[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        /// <summary>
        /// 設定電壓
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos"></param>
        public override void setVol(int Vol, int pos)
        {
            // Writes the code at table index pos to the same device and register that getVol
            // reads, so VCORE index 0 writes code 0x80 to 0x20/0x01. Vol is a Config.VType value
            // and pos must lie inside the rail's table, or the indexer throws. VTT writes nothing,
            // and every other write happens only when SystemInfor reports the slot.
            int type = Vol;
            switch (type)
            {
                case (int)Config.VType.VCORE:
                    if (SystemInfor(7) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)Config.VType.CPU_NB:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)Config.VType.VIN:
                    if (SystemInfor(9) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x50, 0x03, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)Config.VType.V1_5:
                    if (SystemInfor(10) != "")
                    {
                        // pos 0-3 become the two GPIO levels in the order getVol decodes them: 0
                        // is low/low, 1 is high/low, 2 is low/high and 3 is high/high.
                        type = pos;
                        switch (type)
                        {
                            case 0: Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 0, 0, 2, 0);
                                break;
                            case 1: Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 1, 0, 2, 0);
                                break;
                            case 2: Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 0, 0, 2, 1);
                                break;
                            case 3: Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 1, 0, 2, 1);
                                break;
                        }
                    }
                    break;
                case (int)Config.VType.V1_8:
                    if (SystemInfor(11) != "") {
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)Config.VType.VTT:
                    break;
                case (int)Config.VType.VDDRREF_CA:
                    if (SystemInfor(14) != "") {
                        Class_MSISMBService.ByteWrite(0x22, 0x02, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)Config.VType.CPU_VCCIO:
                    if (SystemInfor(15) != "") {
                        Class_MSISMBService.ByteWrite(0x22, 0x03, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)Config.VType.CPU_SA:
                    if (SystemInfor(16) != "") {
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)Config.VType.VDDQ_DDR:
                    if (SystemInfor(17) != "") {
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case (int)Config.VType.VDDRREF_DQ:
                    // The DQ reference is written through the phase helper with the table value
                    // itself rather than a code.
                    if (SystemInfor(18) != "")
                        uP1618.setGPUVoltage(0x20, vt.DDRRef5[pos]);
                    break;
                case (int)Config.VType.V1_8_SS:
                    if (SystemInfor(19) != "")
                    {
                        Class_MSISMBService.ByteWrite(0xff, 0xff, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
            }
        }
        /// <summary>
        /// vsoc修改，總體有4條入位，但修改後會發生lain不重疊的情況
        /// </summary>
        /// <param name="pos"></param>
        private void setVol1(int pos)
        {
            // getVCoreVID and checkOVSwitch both return 0 on this board, so the table value is
            // passed through unchanged.
            long val = (vt.Vol1[pos] - getVCoreVID() - checkOVSwitch());
            uP1618.setVCore(0x20, val, 0, 0);
            
        }
        //100 7en擴充 沿用
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a label or asset string for a Config.Tag value, or "" when the item is
            // absent. The rest of the class treats a non-empty result as meaning the slot exists.
            // Every case is a Config.Tag member (6900032 and up), so any other number falls
            // through and returns "".
            string val = "";
            byte result;
            int ret;
            int tinfo = info;
            switch (tinfo)
            {
                case (int)Config.Tag.TAG_CPU_BRAND_NAME:
                    val = "AMD";
                    break;
                case (int)Config.Tag.TAG_CHIPSET_BRAND_NAME:
                    // Uses the same substring mapping as the constructor.
                    val = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break; //A88x
                case (int)Config.Tag.TAG_CHIP_BRAND_NAME:
                    val = "AMD";
                    break;
                case (int)Config.Tag.TAG_CHIP_MODEL_NAME:
                    val = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break;
                case (int)Config.Tag.TAG_MONITOR_BRAND:
                    val = "Fintek";
                    break;
                case (int)Config.Tag.TAG_MONITOR_NAME:
                    val = "F71868AD";
                    break;
                case (int)Config.Tag.PLL://PLLOverride
                    val = SystemInfor(129) == "P67" ? "PLL Voltage Override" : "";
                    break;
                case (int)Config.Tag.CPURATIO://CPU Ratio
                    // The CPU ratio label is hidden when the OS string from WMI contains "10".
                    val = Cass_MSIWMIService.get_OS().Contains("10") ? "" : "CPU Ratio";
                    break;
                case (int)Config.Tag.FSBPER://
                    val = "1";
                    break;
                case (int)Config.Tag.FSBPERFACT://FSBPer factory
                    val = "";
                    break;
                case (int)Config.Tag.FSB://
                    val = "100";
                    break;
                case (int)Config.Tag.FSB_CLOCK://
                    val = "Base Clock (MHz)";
                    break;
                case (int)Config.Tag.FSB_CLOCK_FACTORY://
                    val = "";
                    break;
                case (int)Config.Tag.IGPU_RATIO://
                    val = "";
                    break;
                case (int)Config.Tag.IGPU_CLOCK://
                    val = "";
                    break;
                case (int)Config.Tag.VSOC_VOLTAGE://
                    val = "";
                    break;
                case (int)Config.Tag.DRAM_VCCIO_VOLTAGE://
                    val = "DRAM Voltage";
                    break;
                case (int)Config.Tag.DRAM_VCCSA_VOLTAGE://
                    val = "";
                    break;
                case (int)Config.Tag.VTT_VOLTAGE://
                    val = "";
                    break;
                case (int)Config.Tag.DDR_REF://
                    val = "DDR VREF";
                    break;
                case (int)Config.Tag.DDR_REF_VDD://
                    val = "";
                    break;
                case (int)Config.Tag.DDR_VTERS://
                    val = "";
                    break;
                case (int)Config.Tag.DDR_VTERS_CMD_ADDR://
                    val = "";
                    break;
                case (int)Config.Tag.DDR_VTERS_CTRL://
                    val = "";
                    break;
                case (int)Config.Tag.DDR_VTERS_DATA://
                    val = "";
                    break;
                case (int)Config.Tag.DMI_VOLTAGE://
                    val = "";
                    break;
                case (int)Config.Tag.VPPM://
                    val = "";
                    break;
                case (int)Config.Tag.VCCIO://
                    val = "";
                    break;
                case (int)Config.Tag.TEST:
                    val = "";
                    break;
                case (int)Config.Tag.CPU_FAN_SPEED:
                    val = "CPU Fan";
                    break;
                case (int)Config.Tag.SYS_FAN1_SPEED:
                    val = "System Fan 1";//System Fan 1
                    break;
                case (int)Config.Tag.SYS_FAN2_SPEED:
                    val = "";
                    break;
                case (int)Config.Tag.SYS_FAN3_SPEED:
                    val = "";
                    break;
                case (int)Config.Tag.SYS_FAN4_SPEED:
                    val = "";
                    break;
                case (int)Config.Tag.AXG3p3V:
                    val = "";
                    break;
                case (int)Config.Tag.AXG1p5V:
                    val = "";
                    break;
                case (int)Config.Tag.AXG1p0V:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X_PH1:
                    val = "";//CPU Phase:
                    break;
                case (int)Config.Tag.DRMOS_1X_PH2:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X_PH3:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X_PH4:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X_PH5:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X_PH6:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X_PH7:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_1X_PH8:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH1:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH2:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH3:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH4:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH5:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH6:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH7:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_2X_PH8:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH1:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH2:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH3:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH4:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH5:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH6:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH7:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_3X_PH8:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_AUTO:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH1:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH2:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH3:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH4:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH5:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH6:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH7:
                    val = "";
                    break;
                case (int)Config.Tag.DRMOS_4X_PH8:
                    val = "";
                    break;
                case (int)Config.Tag.OC_GENIE_LED:
                    // Indexes 2 to 5 return image paths. For any other index except Index15, the
                    // reported phase slots 60-65 are counted into guid, and val stays "".
                    if (index == (int)Config.Index.Index2)
                        val = "image2\\LED\\AllD\\All_Default.bmp";
                    else if (index == (int)Config.Index.Index3)
                        val = "image2\\LED\\All\\All_Down.bmp";
                    else if (index == (int)Config.Index.Index4)
                        val = "image2\\LED\\All\\All_Over.bmp";
                    else if (index == (int)Config.Index.Index5)
                        val = "image2\\LED\\All\\All_Disable.bmp";
                    else if (index != (int)Config.Index.Index15)
                    {
                        int guid = 0;
                        if (SystemInfor(60, index) != "") guid++;
                        if (SystemInfor(61, index) != "") guid++;
                        if (SystemInfor(62, index) != "") guid++;
                        if (SystemInfor(63, index) != "") guid++;
                        if (SystemInfor(64, index) != "") guid++;
                        if (SystemInfor(65, index) != "") guid++;
                    }
                    break;
                case (int)Config.Tag.CPU_PH_LED:
                    // Index2 returns the default image only when slot 60 is reported, and indexes
                    // 3 to 10 return fixed paths or numbers. Any other index returns slot 60's
                    // label plus " LED", or "" when that slot is absent.
                    if (index == (int)Config.Index.Index2)
                    {
                        if (SystemInfor(60, index) != "") val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                    }
                    else if (index == (int)Config.Index.Index3)
                        val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                    else if (index == (int)Config.Index.Index4)
                        val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                    else if (index == (int)Config.Index.Index5)
                        val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                    else if (index == (int)Config.Index.Index6)
                        val = "630";
                    else if (index == (int)Config.Index.Index7)
                        val = "14";
                    else if (index == (int)Config.Index.Index8)
                        val = "8";
                    else if (index == (int)Config.Index.Index9)
                        val = "557";
                    else if (index == (int)Config.Index.Index10)
                        val = "15";
                    else
                        val = SystemInfor(60, index) == "" ? "" : string.Format("{0} LED", SystemInfor(60, index));
                    break;
                case (int)Config.Tag.DRMOS_PH_LED:
                    if (index == (int)Config.Index.Index2)
                    {
                        // Same scheme for slot 61, with Index17 and Index18 also returning "1".
                        if (SystemInfor(61, index) != "") val = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                    }
                    else if (index == (int)Config.Index.Index3)
                        val = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                    else if (index == (int)Config.Index.Index4)
                        val = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                    else if (index == (int)Config.Index.Index5)
                        val = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                    else if (index == (int)Config.Index.Index6)
                        val = "458";
                    else if (index == (int)Config.Index.Index7)
                        val = "14";
                    else if (index == (int)Config.Index.Index8)
                        val = "1";
                    else if (index == (int)Config.Index.Index9)
                        val = "537";
                    else if (index == (int)Config.Index.Index10)
                        val = "15";
                    else if (index == (int)Config.Index.Index17)
                        val = "1";
                    else if (index == (int)Config.Index.Index18)
                        val = "1";
                    else
                        val = SystemInfor(61, index) == "" ? "" : string.Format("{0} LED", SystemInfor(61, index));
                    break;
                case (int)Config.Tag.DIGI_VRM:
                    if (index == (int)Config.Index.Index6)
                        val = "686";
                    else if (index == (int)Config.Index.Index7)
                        val = "48";
                    else
                        val = "1";
                    break;
                case (int)Config.Tag.POWER_CTRL:
                    if (index == (int)Config.Index.Index6)
                        val = "430";
                    else if (index == (int)Config.Index.Index7)
                        val = "68";
                    else
                        val = "image2\\LED\\N_CPU_Intel.bmp";
                    break;
                case (int)Config.Tag.DIMM_CH0_DIMM0_LED:
                    if (index == (int)Config.Index.Index6)
                        val = "589";
                    else if (index == (int)Config.Index.Index7)
                        val = "36";
                    else
                        val = "image2\\LED\\N_DDR2.bmp";
                    break;
                case (int)Config.Tag.DIMM_CH1_DIMM0_LED:
                    if (index == (int)Config.Index.Index6)
                        val = "630";
                    else if (index == (int)Config.Index.Index7)
                        val = "36";
                    else
                        val = "image2\\LED\\N_DDR2.bmp";
                    break;
                case (int)Config.Tag.DIMM_CH2_DIMM0_LED:
                    val = "";
                    break;
                case (int)Config.Tag.DIMM_CH3_DIMM0_LED:
                    val = "";
                    break;
                case (int)Config.Tag.PCIE_LED:
                    if (index == (int)Config.Index.Index6)
                        val = "686";
                    else if (index == (int)Config.Index.Index7)
                        val = "93";
                    else
                        val = "1";
                    break;
                case (int)Config.Tag.COUNTRYCODE:
                    val = "1";
                    break;
                case (int)Config.Tag.COUNTRYNAME:
                    val = "";
                    break;
                case (int)Config.Tag.SB_TYPE:
                    val = "1";
                    break;
                case (int)Config.Tag.CRPT_A:
                    val = "1";
                    break;
                case (int)Config.Tag.CARDID:
                    val = "";
                    break;
                case (int)Config.Tag.CARDVER:
                    val = "1";
                    break;
                case (int)Config.Tag.PMBUS:
                    val = "1";
                    break;
                case (int)Config.Tag.TEMP_CPU:
                    val = "CPU";
                    break;
                case (int)Config.Tag.TEMP_SYSTEM:
                    val = "System";
                    break;
                case (int)Config.Tag.TEMP_PCH:
                    val = "";
                    break;
                case (int)Config.Tag.AUDIO:
                    val = "Realtek";
                    break;
                case (int)Config.Tag.PHASE_LIMIT:
                    val = "1";
                    break;
                case (int)Config.Tag.NEW_OC_GENIE:
                    // The flag is bit 7 of the byte from get_NewBios.
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    val = ((result >> 7) == 1) ? "1" : "";
                    break;
                case (int)Config.Tag.NEW_OC_GENIE_CPUPHASE:
                    // The flag is bit 6 of get_NewFlag's byte.
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    result &= 0x40;
                    val = ((result >> 6) == 1) ? "1" : "";
                    break;
                case (int)Config.Tag.VTTVDDQ_VOLTAGE:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_SETTING:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_MEMCo:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_STATUS:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_CAS:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_RCD:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_RP:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_RAS:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_RFC:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_RRD:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_WTR:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_RTP:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_FAW:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_WR:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_CR:
                    val = "";
                    break;
                case (int)Config.Tag.DOCP_RFCPB:
                    val = "";
                    break;
            }
            return val;
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="HasItem"></param>
        /// <returns></returns>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // GetBIOS and GetBIOSB share slTemp with the constructor's GPU engine lookup.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="strbefore"></param>
        /// <param name="HasItem"></param>
        /// <returns></returns>
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        /// <param name="timing"></param>
        /// <param name="ItemName"></param>
        /// <param name="Title"></param>
        /// <param name="HasItem"></param>
        /// <param name="number"></param>
        /// <param name="Question"></param>
        /// <returns></returns>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // GetBIOSC fills the caller's list instead of slTemp.
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="DataStr"></param>
        /// <param name="Write"></param>
        /// <returns></returns>
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="DataStr"></param>
        /// <param name="Title"></param>
        /// <param name="number"></param>
        /// <param name="Write"></param>
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="DataStr"></param>
        /// <param name="Title"></param>
        public override void SetFM2GPU(string ItemName, string DataStr, string Title)
        {
            Class_MSIBIOSDataService.SetFM2GPU(ItemName, DataStr, Title);
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }
        /// <summary>
        /// 沿或ATK的方式採語言的檔案作為參考
        /// </summary>
        public override bool SCEWinSetValue()
        {
            // Commits through the BIOS data service's SetValue and returns its result.
            return Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// Ids used by the overridden methods. Each enum starts at its own base so the ranges never
        /// overlap: VType 6900000-6900013, Fan 6900015-6900020, Temp 6900022, Phase
        /// 6900024-6900030, Tag 6900032-6900145 and Index 6900147-6900158.
        /// </summary>
        public static class Config
        {
            /// <summary>
            /// FSB is the base value and the rest follow in order, so VCORE is 6900001. setVol,
            /// IsWarningLevel and getWarningLevel switch on these members, while getVol,
            /// getVolCount and getVolDefault use small slot numbers instead.
            /// </summary>
            public enum VType
            {
                FSB = 6900000,
                VCORE,
                CPU_NB,
                VIN,
                V1_5,
                V1_8,
                VTT,
                VDDRREF_CA,
                CPU_VCCIO,
                CPU_SA,
                VDDQ_DDR,
                VDDRREF_DQ,
                IGPUFRQ,
                V1_8_SS
            }
            public enum Fan
            {
                CPU_FAN = 6900015,
                SYS_FAN1,
                SYS_FAN2,
                SYS_FAN3,
                SYS_FAN4,
                SYS_FAN5
            }
            public enum Temp
            {
                SystemTemp = 6900022
            }
            public enum Phase
            {
                PHASE1 = 6900024,
                PHASE2,
                PHASE3,
                PHASE4,
                PHASE5,
                PHASE6,
                SVID
            }
            public enum Tag
            {
                TAG_CPU_BRAND_NAME = 6900032,
                TAG_CHIPSET_BRAND_NAME,
                TAG_CHIP_BRAND_NAME,
                TAG_CHIP_MODEL_NAME,
                TAG_MONITOR_BRAND,
                TAG_MONITOR_NAME,
                PLL,
                CPURATIO,
                FSBPER,
                FSBPERFACT,
                FSB,
                FSB_CLOCK,
                FSB_CLOCK_FACTORY,
                IGPU_RATIO,
                IGPU_CLOCK,
                VSOC_VOLTAGE,
                DRAM_VCCIO_VOLTAGE,
                DRAM_VCCSA_VOLTAGE,
                VTT_VOLTAGE,
                DDR_REF,
                DDR_REF_VDD,
                DDR_VTERS,
                DDR_VTERS_CMD_ADDR,
                DDR_VTERS_CTRL,
                DDR_VTERS_DATA,
                DMI_VOLTAGE,
                VPPM,
                VCCIO,
                TEST,
                CPU_FAN_SPEED,
                SYS_FAN1_SPEED,
                SYS_FAN2_SPEED,
                SYS_FAN3_SPEED,
                SYS_FAN4_SPEED,
                AXG3p3V,
                AXG1p5V,
                AXG1p0V,
                DRMOS_1X,
                DRMOS_1X_PH1,
                DRMOS_1X_PH2,
                DRMOS_1X_PH3,
                DRMOS_1X_PH4,
                DRMOS_1X_PH5,
                DRMOS_1X_PH6,
                DRMOS_1X_PH7,
                DRMOS_1X_PH8,
                DRMOS_2X,
                DRMOS_2X_PH1,
                DRMOS_2X_PH2,
                DRMOS_2X_PH3,
                DRMOS_2X_PH4,
                DRMOS_2X_PH5,
                DRMOS_2X_PH6,
                DRMOS_2X_PH7,
                DRMOS_2X_PH8,
                DRMOS_3X,
                DRMOS_3X_PH1,
                DRMOS_3X_PH2,
                DRMOS_3X_PH3,
                DRMOS_3X_PH4,
                DRMOS_3X_PH5,
                DRMOS_3X_PH6,
                DRMOS_3X_PH7,
                DRMOS_3X_PH8,
                DRMOS_4X,
                DRMOS_4X_AUTO,
                DRMOS_4X_PH1,
                DRMOS_4X_PH2,
                DRMOS_4X_PH3,
                DRMOS_4X_PH4,
                DRMOS_4X_PH5,
                DRMOS_4X_PH6,
                DRMOS_4X_PH7,
                DRMOS_4X_PH8,
                OC_GENIE_LED,
                CPU_PH_LED,
                DRMOS_PH_LED,
                DIGI_VRM,
                POWER_CTRL,
                DIMM_CH0_DIMM0_LED,
                DIMM_CH1_DIMM0_LED,
                DIMM_CH2_DIMM0_LED,
                DIMM_CH3_DIMM0_LED,
                PCIE_LED,
                COUNTRYCODE,
                COUNTRYNAME,
                SB_TYPE,
                CRPT_A,
                CARDID,
                CARDVER,
                PMBUS,
                TEMP_CPU,
                TEMP_SYSTEM,
                TEMP_PCH,
                AUDIO,
                PHASE_LIMIT,
                NEW_OC_GENIE,
                NEW_OC_GENIE_CPUPHASE,
                VTTVDDQ_VOLTAGE,
                DOCP_SETTING,
                DOCP_MEMCo,
                DOCP_STATUS,
                DOCP_CAS,
                DOCP_RCD,
                DOCP_RP,
                DOCP_RAS,
                DOCP_RFC,
                DOCP_RRD,
                DOCP_WTR,
                DOCP_RTP,
                DOCP_FAW,
                DOCP_WR,
                DOCP_CR,
                DOCP_RFCPB
            }
            /// <summary>
            /// Values follow declaration order, not the number in the name: Index15 is 6900151,
            /// between Index5 (6900150) and Index6 (6900152).
            /// </summary>
            public enum Index
            {
                Index2 = 6900147,
                Index3,
                Index4,
                Index5,
                Index15,
                Index6,
                Index7,
                Index8,
                Index9,
                Index10,
                Index17,
                Index18
            }
        }
        /// <summary>
        /// CMOS function ids for getCMOSFunc and setCMOSFunc: CPURATIO is 6800000, CPU 6800001,
        /// IGPUFREQ 6800002, PLLOVERRIDE 6800003, MISCCONTROL 6800004 and PLLEXTENDCFG 6800005.
        /// Only setCMOSFunc handles PLLEXTENDCFG.
        /// </summary>
        public enum Default
        {
            CPURATIO = 6800000,
            CPU,
            IGPUFREQ,
            PLLOVERRIDE,
            MISCCONTROL,
            PLLEXTENDCFG
        }
    }
}
