/*
 * Adapts one motherboard model to the Mainboard base class. It answers numbered selectors for
 * clocks, voltages, temperatures, fans, power phases, CMOS settings and BIOS items by reading and
 * writing hardware through service objects: SMBus bytes, Super I/O registers and GPIOs, CMOS, I/O
 * ports, PCI configuration space, MSRs, CPUID and BIOS setup data. The constructor derives a
 * chipset label from the board product string, creates the services and helper objects, and builds
 * the option tables in parallel. Each voltage table pairs values stored in hundred-thousandths
 * (150000 displays as 1.5000) with the raw device code at the same position, and the voltage
 * getters, setters, defaults and warning checks all exchange those positions. Most getters take
 * bHWAction and refresh a cached m_ field from hardware only when it is set, many of them also
 * only when SystemInfor returns a non-empty label for the selector, which makes SystemInfor the
 * capability switch for the class.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using ExtensionMethods;
using System.Windows;
using System.Management;
using System.Threading;
using CommandCenter.Class;
using CommandCenter.DDR.Timing;
using CommandCenter.CPU;
using CommandCenter.UPI;

namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// Holds cached readings in the m_ fields, option lists filled once during construction, and
    /// the service objects every method goes through. Cached values persist between calls, so a
    /// getter called without bHWAction returns whatever the last hardware read stored, or the
    /// field's initial value if no read has happened yet.
    /// </summary>
    internal class MS7721_5 : Mainboard
    {
        const int VOLTAGE = 0x0;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// 100000 table units display as 1.0: getVolCount and getVol divide by the same figure
        /// written as a literal. This constant is passed as the scale when the RefVol5 table is
        /// built.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;
        /// <summary>
        /// Cached Vol1 to Vol6 values in table units. getVol overwrites one of these only on a
        /// hardware read whose raw code is found in the matching table, so a failed lookup keeps
        /// the previous value.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;
        /// <summary>
        /// Cached reference voltages in table units, refreshed by getVol from the shared DDRRef
        /// table for selectors 14 to 17 and 19.
        /// </summary>
        private float m_RefVol1 = 0;
        private float m_RefVol2 = 0;
        private float m_RefVol3 = 0;
        private float m_RefVol4 = 0;
        private float m_RefVol5 = 0;
        private float m_RefVol6 = 0;
        /// <summary>
        /// Holds the GPU clock multiplied by 100000, so that getVol's final division by 100000
        /// returns plain MHz for selector 1.
        /// </summary>
        private float m_GPUFrequency = 0.0f;
        /// <summary>
        /// Raw Super I/O voltage readings for selectors 39 to 42. getVol multiplies them by 100 and
        /// then divides by 100000, which is a net division by 1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        /// <summary>
        /// Cached LED states. getPhaseLED returns the inverse of each flag.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        /// <summary>
        /// INI file that records the smart-fan mode of fans 57 to 59, which have no field in Super
        /// I/O mode register 0x96. setFanTempControl writes it and GetDefaultFanMode reads it.
        /// </summary>
        CommandCenter.Class.Class_INI read_INI = null;
        /// <summary>
        /// Hardware access services, all created in the constructor before any table is built. The
        /// comm service used throughout is a base-class member that the constructor also assigns.
        /// </summary>
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class_MSISMBService Class_MSISMBService = null;
        Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class_MSICPUService Class_MSICPUService = null;
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Supplies the board product string that the chipset label is taken from, and the OS
        /// description that SystemInfor checks for CPU_RATIO.
        /// </summary>
        Class_MSIWMIService Cass_MSIWMIService = null;
        /// <summary>
        /// DDR timing helper. It shares the comm, SMBus, Super I/O and BIOS services with this
        /// class, and DelayLoading builds its ranges after construction.
        /// </summary>
        DDRTIMING ddrtiming = null;
        /// <summary>
        /// Device addresses and register numbers by role. C# allows the repeated values. The
        /// literal address and register pairs that getVol and setVol use for Vol1, Vol2, Vol3, Vol5
        /// and RefVol1 to RefVol4 match the pairs here. CPU_PHASE 0x8A is the address passed to
        /// uP1618 for phase calls, and HW_MONITOR2 and HW_MONITOR3 equal the last two addresses
        /// handed to the comm service.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x20,
            VOL1_PORT = 1,
            VOL2_SLV = 0x20,
            VOL2_PORT = 2,
            VOL3_SLV = 0x50,
            VOL3_PORT = 3,
            VOL4_SLV = 0x50,
            VOL4_PORT = 1,
            VOL5_SLV = 0x50,
            VOL5_PORT = 2,
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x22,
            REFVOL1_PORT = 2,
            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 3,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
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
            DRMOS10 = 0x1A,
        }

        /// <summary>
        /// Values 0x20 to 0x22 equal 32 to 34, the pw cases in getPowerCardWattValue(int). The amp
        /// and watt totals pass these same channel numbers to getPowerCardValue.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }
        /// <summary>
        /// Bounds for IsWarningLevel and getWarningLevel. Voltage bounds use the tables' scale, so
        /// 203650 shows as 2.0365. FSB bounds are matched against FSB table entries as they stand.
        /// Vol4_Upper is above every Vol4 entry (the largest is 180000), so Vol4 is never flagged.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 203650,
            Vol1_Lower = 103900,
            Vol2_Upper = 179510,
            Vol2_Lower = 74600,
            Vol3_Upper = 180700,
            Vol3_Lower = 81000,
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
        /// <summary>
        /// Cached sensor voltages, already divided by 1000 and multiplied by each input's divider
        /// factor in the getters below.
        /// </summary>
        private float m_CPUSensorVolt = (float)0;
        private float m_33SensorVolt = (float)0;
        private float m_5SensorVolt = (float)0;
        private float m_12SensorVolt = (float)0;
        private float m_GPUSensorVolt = (float)0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper. Whichever of the two last ran with
        /// bHWAction decides what both return afterwards.
        /// </summary>
        private float m_CPUMutilper = (float)0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. Until that call both counts stay 0, so the core
        /// temperature, turbo ratio and per-core ratio methods that read m_CoreNo work with zero
        /// cores.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// CPU helper built in the constructor. buildTable uses it to fill the GPU ratio, CPU ratio
        /// and FSB tables.
        /// </summary>
        CommandCenter.CPU.CPU CPU = null;
        uP1618 uP1618 = null;

        /// <summary>
        /// Cached temperatures for getTemp. A reading is refreshed only on a hardware request for a
        /// selector that SystemInfor labels.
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
        /// Cached fan speeds. The getters report a stored 0xFFFF as 0.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        private double m_Iin = (double)0;
        private double m_Iout = (double)0;
        private double m_Vin = (double)0;
        private double m_Vout = (double)0;
        /// <summary>
        /// Cached phase values from getPhase. m_Phase1 packs an auto-phase flag in bit 4 and the
        /// phase count in the low nibble.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        /// <summary>
        /// Plain stored modes written by setGPMode and setOCMode. runGPMode acts on GPMode.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vttVol is the selector, 7 to 12, whose SystemInfor label contains VTT, and vtt is that
        /// selector's table position at construction. Both stay -1 when no selector matches, and
        /// runGPMode tests for that.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string mb = "";
      
        /// <summary>
        /// Display lists filled by buildTable during construction. getVolCount returns them and
        /// getPhase indexes csPhase2To6.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled by buildPhaseLimit and buildPhaseConfig. apsconfig is handed to uP1618
        /// for every phase check and write.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Super I/O default values captured once in the constructor. The getDefault fan methods
        /// and GetDefaultFanMode read fixed indexes from them.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        private List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list reused by the core ratio and frequency fallbacks, which clear it before
        /// each refill.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by ref to every BIOS data lookup, including the constructor's GPU
        /// engine lookup.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private string sMB = "";
        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// BIOS text for the GPU engine frequency item, read at construction. getVol parses it,
        /// with "MHz" stripped, when the CMOS divisor cannot be used and the text is not Auto.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Construction order is fixed. The product string comes first, because the chipset label
        /// derived from it goes to the comm service and the CPU object. The services follow, then
        /// the option tables, which must exist before the VTT scan because getVol maps raw readings
        /// through them. The Super I/O default snapshots are taken last. _sMB is only stored.
        /// </summary>
        public MS7721_5(string _sMB)
        {
            sMB = _sMB;

            Cass_MSIWMIService = new Class_MSIWMIService();
            mb = Cass_MSIWMIService.get_MotherBoardProduct();
            // Maps the product string to a chipset label by substring tests in a fixed order: the
            // first hit wins, and the last label is the fallback when nothing matches. The same
            // chain is written again for the CPU object and in SystemInfor, so all three have to
            // change together.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("AMD", mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A78") != -1 ? "A78" : mb.IndexOf("A75") != -1 ? "A75" : "A55",
                1, 0, 0, 0, 0, 0x5C, 0x5A, 4);

            // Opened from a fixed path. Only the fan-mode code for fans 57 to 59 reads or writes
            // it.
            read_INI = new CommandCenter.Class.Class_INI(@"C:\PELRAVEL\Command Center\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            Cass_MSIWMIService = new Class_MSIWMIService();

            // The CPU object uses Class_PELRAVELCommService, so that service has to be created
            // first.
            this.CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7721", "5",
                mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A78") != -1 ? "A78" : mb.IndexOf("A75") != -1 ? "A75" : "A55");
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(128, 0), 4, false);
            // The uP1618 helper uses the SMBus and Super I/O services. Phase calls go to it at
            // 0x8A, and the Vcore offset and RefVol5 calls at 0x20.
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Polls the BIOS data until one call both reports the item found and returns non-empty
            // text. The counter check runs after each call and its 100 ms wait, so at most seven
            // calls are made (i = 0 to 6), about 700 ms in total. If every call fails, GPUEngine
            // keeps whatever the last call returned.
            bool bRet = false;
            int i = 0;
            
            while (!bRet || GPUEngine =="")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref bRet);
                // Joining the current thread with a timeout only blocks it for 100 ms, like a
                // sleep.
                Thread.CurrentThread.Join(100);
                if (i > 5)
                {
                    break;
                }
                i++;
            }

            // Parallel.For's upper bound is exclusive, so selectors 0 to 61 are built.
            System.Threading.Tasks.Parallel.For(0, 62, b => { buildTable(b); });
            // Scans selectors 7 to 12 for a label containing VTT, compared in upper case. On a
            // match, getVol with bHWAction stores the current table position in vtt and the
            // selector in vttVol, and a later match overwrites an earlier one. With no match both
            // stay -1 and runGPMode skips its voltage step.
            for (int n = 7; n <= 12; n++)
            {
                if (SystemInfor(n, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(n, ref vtt, true);
                    vttVol = n;
                }
            }
            // apsconfig has to be filled before any phase read or write, since checkCPUAutoPhase
            // and setPhase1 pass it to uP1618.
            buildPhaseLimit();
            buildPhaseConfig();
            // Captures the Super I/O defaults once. DefaultValue indexes 0 to 15 and
            // hw1DefaultValue indexes 0 and 1 are read later, so the default fan methods report
            // the state at construction.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Builds the DDR timing ranges on the ddrtiming object, a step the constructor leaves out.
        /// GetTimingRange reads items 0x51 and 0x00 from that same object.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores the board ID and version as given. The version defaults to 1 when omitted.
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
        /// Appends five fixed bytes to apslimit. A second call would append another five; in this
        /// class only the constructor calls it.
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
        /// Appends the three apsconfig bytes passed to uP1618 by checkCPUAutoPhase and setPhase1.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five limits of 1000 each call. getFanLimit and setFanLimit index this list
        /// directly, so fanid is a 0-based position such as 0 to 4, not a fan selector like 53.
        /// </summary>
        public override void initFanLimit()
        {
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
        /// Timing items 0x51 and 0x00 come from the ddrtiming object; every other item comes from
        /// the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sTiming = "";
            sTiming = ddrtiming.GetValue(Timing, Channel);
            return sTiming;
        }
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Works out the memory clock from a 5-bit code read from PCI configuration space and the
        /// base clock blck. The clock is returned truncated to int, and the chosen multiplier comes
        /// back through ratio. The CPU model found first only matters when the first read gives
        /// code 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint[] eax = new uint[4];
            Class_MSICPUService.CPUID(ref eax, 0x00000001);
            int processid = 0;
            uint model = 0;

            // Masks the first word returned for CPUID leaf 1 with 0x00FF0FF0. In the standard
            // layout this keeps model, family, extended model and the low four bits of extended
            // family, and drops stepping and type, so all steppings of one model compare equal.
            // The four matched values become groups 1 to 4; anything else stays 0.
            if (eax != null)
                model = eax[0] & 0x00FF0FF0;
            if (model == 0x00610F00)
                processid = 1;
            else if (model == 0x00610F30)
                processid = 2;
            else if (model == 0x00630F00 || model == 0x00630F80)
                processid = 3;
            else if (model == 0x00700F00)
                processid = 4;

            // Keeps only bits 3 to 7 of the dword at offset 0x10C of configuration address (0, 1,
            // 0x18) and writes it back. Its low three bits are therefore zero when offset 0x94 of
            // (0, 2, 0x18) is read and masked to five bits.
            uint uiData = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C);
            uiData &= 0xF8;
            Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, uiData);

            uint eax2 = 0;
            eax2 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94);
            eax2 &= 31;
            // A zero code triggers a second attempt. Group 2 sets the low bits to 1 and reads
            // offset 0x194; every other group sets them to 3 and reads 0x94 again. The new value
            // is masked to five bits once more.
            if (eax2 == 0)
            {
                if (processid == 2)
                {
                    uiData |= 1;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, uiData);
                    eax2 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194);
                }
                else
                {
                    uiData |= 3;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, uiData);
                    eax2 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94);
                }
                eax2 &= 31;
            }

            int iret = 0;
            try
            {
                // Two formulas are used. Codes 2, 6, 18 and 25 give ratio × 2 × blck. Codes 4, 10,
                // 14, 22 and 26 give (ratio × 2 × 13333 + 5) × blck / 10000. With blck 100, code
                // 18 gives 1600, and code 10 gives (106664 + 5) × 100 / 10000 = 1066.69, returned
                // as 1066. A code with no case leaves ratio as passed in and returns 0.
                switch (eax2)
                {
                    case 2:
                        ratio = 1;
                        iret = (int)Convert.ToDouble(ratio * 2 * 10000.0f * blck / 10000.0f);
                        break;
                    case 4:
                        ratio = 2.5;
                        iret = (int)Convert.ToDouble((ratio * 2 * 13333.0f + 5.0f) * blck / 10000.0f);
                        break;
                    case 6:
                        ratio = 4;
                        iret = (int)Convert.ToDouble(ratio * 2 * 10000.0f * blck / 10000.0f);
                        break;
                    case 10:
                        ratio = 4;
                        iret = (int)Convert.ToDouble((ratio * 2 * 13333.0f + 5.0f) * blck / 10000.0f);
                        break;
                    case 14:
                        ratio = 5;
                        iret = (int)Convert.ToDouble((ratio * 2 * 13333.0f + 5.0f) * blck / 10000.0f);
                        break;
                    case 18:
                        ratio = 8;
                        iret = (int)Convert.ToDouble(ratio * 2 * 10000.0f * blck / 10000.0f);
                        break;
                    case 22:
                        ratio = 7;
                        iret = (int)Convert.ToDouble((ratio * 2 * 13333.0f + 5.0f) * blck / 10000.0f);
                        break;
                    case 25:
                        ratio = 10.5;
                        iret = (int)Convert.ToDouble(ratio * 2 * 10000.0f * blck / 10000.0f);
                        break;
                    case 26:
                        ratio = 8;
                        iret = (int)Convert.ToDouble((ratio * 2 * 13333.0f + 5.0f) * blck / 10000.0f);
                        break;
                    case 31:
                        ratio = 12;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                iret = 0;
            }

            return iret;
        }

        /// <summary>
        /// Reads MSR 0xC0010071 and takes bits 17 to 22 of its high dword, a 6-bit field. Any
        /// non-zero value returns true.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint eax = 0;
            uint edx = 0;
            eax = Class_PELRAVELCommService.readMSR(0xC0010071, ref edx);

            int iedx = (int)edx;
            int i = (iedx >> 17) & 0x3F;
            return i > 0;
        }

        /// <summary>
        /// Multiplies the live clock from getCPUClock by the cached multiplier. Both factors are
        /// truncated to int first, so 100.4 and 38.5 give 100 × 38 = 3800.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int freq = (int)getCPUClock(false) * (int)getCPUMutilper(false);
            return freq;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            return m_CPUMutilper;
        }

        /// <summary>
        /// Reads the default under the key GetCPUsetMutilper. The result is 0 if the service leaves
        /// the ref value untouched.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            return m_CPUMutilper;
        }

        /// <summary>
        /// Appends one default ratio limit per core, read under the keys Core1Raiolimit,
        /// Core2Raiolimit and so on. value is not cleared first. Fetching the core count also
        /// refreshes m_CoreNo and m_ThreadNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float limit = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref limit);
                value.Add(limit);
            }
        }

        /// <summary>
        /// Uses the cached m_CoreNo and passes bHWAction on to the service. The service fills
        /// TurboRatioLimit, and the ratio it returns through Core7Ratio is returned as uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int Core7Ratio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref Core7Ratio, ref TurboRatioLimit, bHWAction);
            return (uint)Core7Ratio;
        }

        /// <summary>
        /// Replaces the list with m_CoreNo copies of the multiplier at the position
        /// getVolDefault(5) returns, the ratio stored in CMOS. It relies on that ratio being
        /// present in the Multiplier table.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault(5)]);
            }
        }

        /// <summary>
        /// The only method that sets m_CoreNo and m_ThreadNo. It ignores bHWAction and always asks
        /// the CPU service.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached m_CoreNo, so getCPUCoreAndThreadNumber must have run first for any
        /// cores to be reported.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override double GetCurrentBaseClock()
        {
            return getCPUClock(true);
        }
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        /// <summary>
        /// Prefers the clock service's live per-core ratios. If the service returns nothing, or a
        /// negative first entry, the list is rebuilt from the turbo ratio limits read from
        /// hardware, one entry per leading core. TurboRatio then has to hold enough entries for
        /// iCoreNo, or the list indexer throws.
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

                if (iCoreNo > 0)
                    result.Add((double)TurboRatio[0]);
                if (iCoreNo > 1)
                    result.Add((double)TurboRatio[1]);
                if (iCoreNo > 2)
                    result.Add((double)TurboRatio[2]);
                if (iCoreNo > 3)
                    result.Add((double)TurboRatio[3]);
                if (iCoreNo > 4)
                    result.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    result.Add((double)TurboRatio[5]);
                if (iCoreNo > 6)
                    result.Add((double)TurboRatio[6]);
                if (iCoreNo > 7)
                    result.Add((double)TurboRatio[7]);
            }
            return result;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each ratio multiplied by getCPUClock. Because
        /// getCPUClock ignores its flag, the CPU service is queried once for every entry added.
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

                if (iCoreNo > 0)
                    result.Add((double)TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    result.Add((double)TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    result.Add((double)TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    result.Add((double)TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    result.Add((double)TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    result.Add((double)TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    result.Add((double)TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    result.Add((double)TurboRatio[7] * getCPUClock());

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
        /// Reads the offset from the uP1618 helper at 0x20, the address also used for the Vol1 and
        /// Vol2 SMBus registers and for RefVol5.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset(0x20);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// CPU (121) and system (122) temperatures come from Super I/O registers 0x72 and 0x76 on a
        /// hardware request when SystemInfor labels the selector; otherwise the cached value is
        /// returned. Selector 123 returns 0. Selectors 124 and 125 query the CPU service on every
        /// call, whatever bHWAction says. Selectors without a case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iRet = 0;
            switch (Temp)
            {
                case 121:     //Cpu temperature
                    if (bHWAction && SystemInfor(121, 0) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x72);
                    iRet = m_CPUTemp;
                    break;
                case 122:     //Sys temperature
                    if (bHWAction && SystemInfor(122, 0) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    iRet = m_SYSTemp;
                    break;
                case 123:     //NB temperature
                    iRet = 0;
                    break;
                case 124:     //Cpu core temperature
                    iRet = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125:       //Cpu core TJ_MAX
                    iRet = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case 91:     //Drmos temperature 1
                    if (bHWAction && SystemInfor(91, 0) != "")
                        m_MOSTemp1 = 20;
                    iRet = m_MOSTemp1;
                    break;
                case 92:     //Drmos temperature 2
                    if (bHWAction && SystemInfor(92, 0) != "")
                        m_MOSTemp2 = 25;
                    iRet = m_MOSTemp2;
                    break;
                case 93:     //Drmos temperature 3
                    if (bHWAction && SystemInfor(93, 0) != "")
                        m_MOSTemp3 = 30;
                    iRet = m_MOSTemp3;
                    break;
                case 94:     //Drmos temperature 4
                    if (bHWAction && SystemInfor(94, 0) != "")
                        m_MOSTemp4 = 35;
                    iRet = m_MOSTemp4;
                    break;
                case 95:     //Drmos temperature 5
                    if (bHWAction && SystemInfor(95, 0) != "")
                        m_MOSTemp5 = 40;
                    iRet = m_MOSTemp5;
                    break;
                case 96:     //Drmos temperature 6
                    if (bHWAction && SystemInfor(96, 0) != "")
                        m_MOSTemp6 = 45;
                    iRet = m_MOSTemp6;
                    break;
                case 97:     //Drmos temperature 7
                    if (bHWAction && SystemInfor(97, 0) != "")
                        m_MOSTemp7 = 50;
                    iRet = m_MOSTemp7;
                    break;
                case 98:     //Drmos temperature 8
                    if (bHWAction && SystemInfor(98, 0) != "")
                        m_MOSTemp8 = 55;
                    iRet = m_MOSTemp8;
                    break;
                case 99:     //Drmos temperature 9
                    if (bHWAction && SystemInfor(99, 0) != "")
                        m_MOSTemp9 = 60;
                    iRet = m_MOSTemp9;
                    break;
                case 100:     //Drmos temperature 10
                    if (bHWAction && SystemInfor(100, 0) != "")
                        m_MOSTemp10 = 65;
                    iRet = m_MOSTemp10;
                    break;
            }
            return iRet;
        }
        /// <summary>
        /// Fills csItem with display strings for selector Vol. csItem is cleared first, so each
        /// Insert at index i appends.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            switch (Vol)
            {
                // GPU ratio, CPU ratio and FSB entries get one decimal place. Voltage entries are
                // shown as value / 100000 with four decimals, so 136570 becomes "1.3657".
                case 0:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, a);
                    }
                    break;
                case 3:      //PLL Voltage Override
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case 5:      //CPU Ratio File
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, a);
                    }
                    break;
                case 6:      //Fsb File
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, a);
                    }
                    break;
                case 7:      //Vol1File
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a;
                        // A -1 entry in Vol1, or in DDRRef5 below, is listed as "Auto". The format
                        // string has no placeholder, so the extra argument is ignored.
                        if (vt.Vol1[i] == -1)
                            a = String.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            a = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                case 8:      //Vol2File
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                case 9:      //Vol3File
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                case 10:      //Vol4File
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                case 11:      //Vol5File
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                case 12:      //Vol6File
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                // RefVol selectors 14 to 17 and 19 all list the single DDRRef table. Only RefVol5,
                // selector 18, has its own table.
                case 14:      //RefVol1File
                case 15:      //RefVol2File
                case 16:      //RefVol3File
                case 17:      //RefVol4File
                case 19:      //RefVol6File
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                case 18:      //RefVol5File
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string a;
                        if (vt.DDRRef5[i] == -1)
                            a = String.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            a = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, a);
                    }
                    break;
                // The fan and phase cases copy lists built by buildTable. Selectors 61 to 65 share
                // csPhase2To6, and 53 and 55 to 58 share csFanCtl.
                case 30:        //Fan3File
                    for (int i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case 60:      //Phase1File
                    for (int i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case 61:      //Phase2File
                case 62:      //Phase3File
                case 63:      //Phase4File
                case 64:      //Phase5File
                case 65:      //Phase6File
                    for (int i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case 53:        //Fan1File //CPU
                case 55:        //Fan2File //sys
                case 56:        //Fan3File //sys
                case 57:        //Fan4File //sys
                case 58:        //Fan5File //sys
                    for (int i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            // Only cases that assign count return a length. The PLL, fan and phase cases fill
            // csItem but return 0, and a selector with no case returns 0 with csItem left empty.
            return count;
        }
        /// <summary>
        /// Always queries the CPU service whatever bHWAction says, so every caller causes a service
        /// call.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double clock = 0;
            clock = Class_MSICPUService.getCoreClock();

            return clock;

        }
        /// <summary>
        /// The double is truncated to int before it is passed on, so 100.9 becomes 100. The method
        /// returns false whatever the service does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_MSICPUService.setCPUClock((int)Convert.ToDouble(fsb));

            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper((float)value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, (List<float>)ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Fan speeds follow one pattern: a hardware request for a fan that SystemInfor labels
        /// refreshes the cache from that fan's register, and a stored 0xFFFF is reported as 0. The
        /// CPU fan and system fans 1 and 2 use registers 0xA0, 0xB0 and 0xC0 through the hw_
        /// methods.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(53, 0) != "")
                m_CPUFan = (int)Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(55, 0) != "")
                m_SYSFan1 = (int)Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(56, 0) != "")
                m_SYSFan2 = (int)Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            // System fans 3 and 4 are read through the hw1_ methods, registers 0x16 and 0x18.
            if (bHWAction && SystemInfor(57, 0) != "")
                m_SYSFan3 = (int)Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x00000016);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(58, 0) != "")
                m_SYSFan4 = (int)Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x00000018);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the current value for selector Vol. pos1 is reset to 0, and on a hardware read
        /// it is set to the table position found, or to -1 when IndexOf finds no match. Without
        /// bHWAction, or when SystemInfor has no label for the selector, only the cached field is
        /// returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float retValue = 0;
            byte b = 0;

            switch (Vol)
            {
                case 1:
                    #region GPU1Freq
                    // The GPU clock comes from one of three sources in order: a computed value
                    // when the CMOS divisor is usable, the BIOS item text, and finally the CPU
                    // service. Any exception along the way sets the cached frequency to 0.
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        try
                        {
                            string sFunc = "";
                            // hui is the low seven bits of CMOS bank 0x72 offset 0xAF, read
                            // through getCMOSFunc(2). Values 1 to 126 select the computed path; 0
                            // and 127 fall through to the BIOS text or the CPU service.
                            int hui = getCMOSFunc(2, ref sFunc, false);
                            sFunc = GPUEngine;
                            if (hui != 0x7F && hui > 0)
                            {
                                uint[] eax = new uint[4];
                                Class_MSICPUService.CPUID(ref eax, 0x00000001);
                                int processid = 0;
                                uint model = 0;
                                if (eax != null)
                                {
                                    model = eax[0] & 0x00FF0FF0;
                                }
                                if (model == 0x00610F00)
                                    processid = 1;
                                else if (model == 0x00610F30)
                                    processid = 2;
                                else if (model == 0x00630F00 || model == 0x00630F80)
                                    processid = 3;
                                else if (model == 0x00700F00)
                                    processid = 4;
                                // The SMU address depends on the processor group found from CPUID:
                                // groups 3 and 4 read 0xC0500000, all others 0xFF000000.
                                uint cpuId = 0xFF000000;
                                if (processid == 3 || processid == 4)
                                    cpuId = 0xC0500000;
                                // Bits 1 to 6 of that SMU word plus 16, times the live base clock,
                                // give curnFreq. A field of 24 at clock 100 gives 40 × 100 = 4000.
                                uint eax1 = (Class_MSICPUService.READ_SMU(cpuId) >> 1) & 0x3F;

                                float curnFreq = (float)(eax1 + 16) * (float)getCPUClock(true);
                                eax1 = 0;
                                if (processid == 1 || processid == 2)
                                    eax1 = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (processid == 3)
                                    eax1 = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7F;
                                else if (processid == 4)
                                {
                                    eax1 = (Class_MSICPUService.READ_SMU(0xC0107064) >> 24) & 0xFF;
                                    eax1 |= (Class_MSICPUService.READ_SMU(0xC0107068) << 8) & 0xFFFFFF00;
                                    eax1 = (eax1 & 0x3F80) >> 7;
                                }

                                // curnFreq is truncated, multiplied by 10000 and divided by hui ×
                                // 25, then rounded to the nearest hundred and divided by 100. With
                                // 4000 and hui 7: 40000000 / 175 = 228571; the remainder 71 is at
                                // least 50, so 228671 / 100 = 2286, and getVol returns 2286.
                                int actualFreq = (int)(curnFreq) * 10000 / (hui * 25);
                                if (!((actualFreq % 100) < 50))
                                    actualFreq += 100;

                                actualFreq /= 100;
                                m_GPUFrequency = (actualFreq) * 100000;
                            }
                            else if (sFunc != "Auto" && !string.IsNullOrEmpty(sFunc))
                            {
                                sFunc = sFunc.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sFunc) * 100000;
                            }
                            else
                            {
                                // Last resort: the CPU service's integrated GPU frequency, scaled
                                // by 100000 like the other two sources.
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                            }

                        }
                        catch (Exception)
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    retValue = m_GPUFrequency;
                    #endregion
                    break;
                case 7:        //Vol1
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        // Reads register 1 of SMBus device 0x20. A raw 0 is treated as 0x80, the
                        // first Vol1 code, so a zero read resolves to position 0. A code outside
                        // the table gives pos1 = -1 and keeps the old m_Vol1.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                        if (b == 0)
                            b = 0x80;
                        pos1 = vt.Vol1ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    retValue = m_Vol1;
                    break;
                case 8:        //Vol2
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                        if (b == 0)
                            b = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    retValue = m_Vol2;
                    break;
                case 9:        //Vol3
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        // Device 0x50 folds the other way: 0x80 becomes 0, because the Vol3 code
                        // list runs 159 down to 129 and then 0 to 127, with no 128. A read of 0x80
                        // therefore shows code 0, value 110000, at position 31.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x3));
                        if (b == 0x80)
                            b = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    retValue = m_Vol3;
                    break;
                case 10:       //Vol4

                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        // Two output GPIO levels in group 0 select the position as b1 + 2 × b2:
                        // (false, false) gives 0, (true, false) 1, (false, true) 2 and (true,
                        // true) 3, matching the four Vol4 entries. The four tests are mutually
                        // exclusive, and setVol writes the same level pairs for positions 0 to 3.
                        bool b1 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x00, 0x01));
                        bool b2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x00, 0x02));
                        if (!b1 && !b2)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }

                        if (b1 && !b2)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }

                        if (!b1 && b2)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (b1 && b2)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }
                    }

                    retValue = m_Vol4;
                    break;
                case 11:       //Vol5
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x2));
                        if (b == 0x80)
                            b = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    retValue = m_Vol5;
                    break;
                case 12:       //Vol6
                    if (bHWAction && SystemInfor(12, 0) != "")
                    {
                        // The Super I/O service returns a position directly. It is used only when
                        // it falls inside the Vol6 table.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    retValue = m_Vol6;
                    break;
                case 14:      //RefVol1
                    if (bHWAction && SystemInfor(14, 0) != "")
                    {
                        // Reads device 0x22 register 2. 0x40 is folded to 0 because the DDRRef
                        // code list runs 63 down to 0 and then 65 to 79, skipping 64, so a read of
                        // 0x40 lands on code 0, value 75000, at position 63.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x2));
                        if (b == 0x40)
                            b = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    retValue = m_RefVol1;
                    break;
                case 15:     //RefVol2
                    if (bHWAction && SystemInfor(15, 0) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x3));
                        if (b == 0x40)
                            b = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    retValue = m_RefVol2;
                    break;
                case 16:     //RefVol3
                    if (bHWAction && SystemInfor(16, 0) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x1));
                        if (b == 0x40)
                            b = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    retValue = m_RefVol3;
                    break;
                case 17:      //RefVol4
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x2));
                        if (b == 0x40)
                            b = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    retValue = m_RefVol4;
                    break;
                case 18:     //RefVol5
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                    }
                    retValue = m_RefVol5;
                    break;
                case 19:      //RefVol6
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (b == 0x40)
                            b = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    retValue = m_RefVol6;
                    break;
                // Selectors 39 to 41 read Super I/O voltage registers 0x25, 0x22 and 0x26. The ×
                // 100 here and the final / 100000 together divide the raw reading by 1000, so 1100
                // becomes 1.1.
                case 39:     //Chipset Vcc
                    if (bHWAction && SystemInfor(39, 0) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25);
                    }
                    retValue = m_HWVol1 * 100;
                    break;
                case 40:        //VccIO
                    if (bHWAction && SystemInfor(40, 0) != "")
                    {
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22);
                    }
                    retValue = m_HWVol2 * 100;
                    break;
                case 41:        //+3.3V
                    if (bHWAction && SystemInfor(41, 0) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    retValue = m_HWVol3 * 100;
                    break;
                case 42:      //+12V
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        // The selector 42 reading comes through the hw1_ method and is scaled by
                        // 995 / 1000 before the shared × 100 and / 100000. A raw 12060 becomes
                        // 12060 / 1000 × 995 = 11999.7 and is returned as 11.9997.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11) / (float)1000 * (float)995;
                    }
                    retValue = m_HWVol4 * 100;
                    break;
            }

            // Every branch stores values scaled by 100000, so this one division gives the
            // displayed figure. A selector with no case returns 0.
            return retValue / 100000;
        }

        /// <summary>
        /// Returns, as a double, the table position of the board's default value for selector Vol.
        /// It returns -1 when the selector has no case or the value is missing from the table. From
        /// the builders: Vol1 and Vol2 code 0x80 is position 0, Vol3 and Vol5 code 0 is 31, Vol4
        /// 150000 is 1, Vol6 150000 is 200, and DDRRef code 0 is 63.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                // Uses the ratio stored in CMOS through getCMOSFunc(1), which is the low six bits
                // plus 16, so 16 to 79. Above 60 the cached multiplier from getCPUMutilper(false)
                // is used instead. A raw byte of 0x5A gives 26 + 16 = 42, and the position of 42
                // in Multiplier is returned.
                case 5:      //CPU Ratio File: Get Base value from BIOS CMOS!
                    string sFunc = "";
                    byte bRatio = getCMOSFunc(1, ref sFunc, false);
                    if (bRatio > 60)
                        value = vt.Multiplier.IndexOf(getCPUMutilper(false));
                    else
                        value = vt.Multiplier.IndexOf(bRatio);
                    break;
                case 7:      //Vol1File
                    // Code 0x80 is the first entry of both the Vol1 and Vol2 tables, so both
                    // defaults are position 0 whatever start value the MSR gave.
                    value = vt.Vol1ToSMBVal.IndexOf(0x80);

                    break;
                case 8:        //Vol2File
                    value = vt.Vol2ToSMBVal.IndexOf(0x80);

                    break;
                case 9:        //Vol3File

                    value = vt.Vol3ToSMBVal.IndexOf((int)0);
                    break;
                case 10:       //Vol4File

                    value = vt.Vol4.IndexOf(150000);
                    break;
                case 11:       //Vol5File

                    value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 12:       //Vol6File
                    value = vt.Vol6.IndexOf(150000);
                    break;
                case 14:      //RefVol1File
                case 15:      //RefVol2File
                case 16:      //RefVol3File
                case 17:      //RefVol4File
                case 19:      //RefVol6File
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:        //RefVol5File
                    value = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Tells whether entry pos of selector Vtype lies outside its thresholds. Most voltage
        /// selectors check only the upper bound, and Vol1 also checks the lower one. pos must be a
        /// valid table index, because the list indexer is used directly. Selectors 4, 19, 20 to 29
        /// and 43, FSB (6), and any selector without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case 43:
                case 4:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    bRet = false;
                    break;
                case 6:
                    break;
                case 7:
                    // The > 0 test keeps -1 (listed as Auto) and 0 entries out of the lower-bound
                    // check. With the n = 20 table traced in buildVolTable1, 136250 to 155130, no
                    // entry crosses either bound.
                    if (vt.Vol1[pos] > (long)VOLTAGE_THRESHOLD.Vol1_Upper ||
                        (vt.Vol1[pos] < (long)(VOLTAGE_THRESHOLD.Vol1_Lower) && vt.Vol1[pos] > 0))
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 8:
                    if (vt.Vol2[pos] > (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 9:
                    if (vt.Vol3[pos] > (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 10:
                    if (vt.Vol4[pos] > (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 11:
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 12:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 14:      //RefVol1File
                case 15:      //RefVol2File
                case 16:      //RefVol3File
                case 17:      //RefVol4File
                    // RefVol_Upper is 990000, above every value buildRefVolTable produces (43500
                    // to 112500), so with that table these selectors return false.
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 18:      //RefVol5File
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    else
                        bRet = false;
                    break;
                case 19:      //RefVol6File
                    bRet = false;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Returns the table positions closest to the lower and upper thresholds. Each one is found
        /// by sorting the table on GetVoltageDiscount distance and taking First; OrderBy is stable,
        /// so on a tie the earlier entry wins. The value found is cast to int and looked up again
        /// with IndexOf, which gives its first occurrence. An empty table makes First throw
        /// InvalidOperationException. Selectors without a case leave both indexes unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int index, index1, index2, index3, index4, index5;
            switch (Vtype)
            {
                case 6:
                    // FSB uses exact matches: the positions of 100 and 110 when present, otherwise
                    // the first and last positions.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Upper)) > -1 ? vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Upper)) : vt.FSB.Count - 1;
                    break;
                case 7:
                    // Example with the n = 20 Vol1 table, 136250 to 155130 in steps of 320: the
                    // entry nearest 203650 is the last, 155130, so maxIndex is 59. The entry
                    // nearest 103900 is the first, so minIndex is 0.
                    index = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(index) > -1)
                        maxIndex = vt.Vol1.IndexOf(index);
                    else
                        maxIndex = 0;

                    index = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First();
                    if (vt.Vol1.IndexOf(index) > -1)
                        minIndex = vt.Vol1.IndexOf(index);
                    else
                        minIndex = 0;

                    break;
                case 8:
                    index1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(index1) > -1)
                        maxIndex = vt.Vol2.IndexOf(index1);
                    else
                        maxIndex = 0;

                    index3 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Lower, p)).First();
                    if (vt.Vol2.IndexOf(index3) > -1)
                        minIndex = vt.Vol2.IndexOf(index3);
                    else
                        minIndex = 0;
                    break;
                case 9:
                    // Vol3 example: the upper segment is 110000 + i × 116400 / 127. i = 77 gives
                    // 180573 and i = 78 gives 181489, so 180573 is nearest 180700 and maxIndex is
                    // 31 + 77 = 108. The entry nearest 81000 is 81500, at position 0.
                    index2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(index2) > -1)
                        maxIndex = vt.Vol3.IndexOf(index2);
                    else
                        maxIndex = 0;
                    index2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Lower, p)).First();
                    if (vt.Vol3.IndexOf(index2) > -1)
                        minIndex = vt.Vol3.IndexOf(index2);
                    else
                        minIndex = 0;
                    break;
                case 10:
                    // Vol4 has no warning range; both indexes are 0.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    index4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(index4) > -1)
                        maxIndex = vt.Vol5.IndexOf(index4);
                    else
                        maxIndex = 0;
                    index4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(index4) > -1)
                        minIndex = vt.Vol5.IndexOf(index4);
                    else
                        minIndex = 0;
                    break;
                case 12:
                    index5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(index5) > -1)
                        maxIndex = vt.Vol6.IndexOf(index5);
                    else
                        maxIndex = 0;
                    index5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(index5) > -1)
                        minIndex = vt.Vol6.IndexOf(index5);
                    else
                        minIndex = 0;
                    break;
                case 14:      //RefVol1File
                case 15:      //RefVol2File
                case 16:      //RefVol3File
                case 17:      //RefVol4File
                    index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index);
                    else
                        maxIndex = 0;
                    index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(index) > -1)
                        minIndex = vt.DDRRef.IndexOf(index);
                    else
                        minIndex = 0;
                    break;
                case 18:      //RefVol5File
                    index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index);
                    else
                        maxIndex = 0;
                    index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef5.IndexOf(index) > -1)
                        minIndex = vt.DDRRef5.IndexOf(index);
                    else
                        minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Returns |a − b| in whole units, since squaring and then taking the square root removes
        /// the sign. Both arguments are narrowed to int first. For a = 203650 and b = 155130 the
        /// result is 48520.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double g = Math.Pow(c, 2);
            double bGdx = Math.Sqrt(g);
            int iRet = (int)bGdx;
            return iRet;
        }

        /// <summary>
        /// Each sensor getter reads a Super I/O voltage register whenever bHWAction is set, with no
        /// SystemInfor check. It divides the reading by 1000 and applies its input's divider
        /// factor; otherwise it returns the cached value. Register 0x22 is also the one getVol
        /// reads for selector 40.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000.0);
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000.0);
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000.0 * 2.0);
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_5SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000.0 * 247.0 / 47.0);
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_12SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000.0 * 220.0 / 20.0);
            return m_12SensorVolt;
        }

        /// <summary>
        /// Builds 60 Vol1 entries for SMBus codes 128 to 187. The start value depends on a 7-bit
        /// field n, and each step of n lowers the whole table by 1250 units. The table always spans
        /// 0x49C0 = 18880 units in 59 equal steps of 320.
        /// </summary>
        private void buildVolTable1()
        {
            long min, max, st, en;
            int current_smbus;
            int maxres;
            int i;

            // n is first taken from CMOS bank 0x72 (0x7204 >> 8), offset 0xBC. A value of 0xFF
            // there is taken as unset, and n then comes from bits 9 to 15 of an MSR.
            current_smbus = Class_PELRAVELCommService.readCMOS(0x7204 >> 8, 0xBC);
            uint edx;
            if (current_smbus == 0xFF)
            {
                uint MSR = 0xc0010064;

                uint[] eax = new uint[4];
                Class_MSICPUService.CPUID(ref eax, 0x80000007);
                uint ecx = eax[3];
                // Bit 9 of the fourth word returned for CPUID 0x80000007 moves the read from MSR
                // 0xC0010064 to the next MSR, 0xC0010065.
                if ((ecx & 0x200) >> 9 != 0)
                    MSR++;

                uint eax2 = 0;
                edx = 0;
                eax2 = Class_PELRAVELCommService.readMSR(MSR, ref edx);
                int reax2 = (int)eax2;
                current_smbus = (reax2 & 0xFE00) >> 9;
            }

            // Start = 155000 − 1250n + 6250, from the hex constants 0x25D78, 0x4E2 and 0x186A. For
            // n = 20 the start is 136250, so codes 128, 129 and so on up to 187 give 136250,
            // 136570 and so on up to 155130.
            min = 0x25D78 - (0x4E2 * current_smbus) + 0x186A;
            maxres = 128;
            max = 0x3B + maxres;

            st = min;
            en = st + 0x49C0;

            // i is never below maxres, so Math.Abs has no effect here. The integer division is
            // exact because 18880 is 59 × 320.
            for (i = maxres; i <= max; i++)
            {
                vt.Vol1ToSMBVal.Add((int)((byte)i));
                vt.Vol1.Add(st + Math.Abs(((i - maxres) * (en - st) / (max - maxres))));
            }
        }
        /// <summary>
        /// Builds 33 Vol2 entries for codes 128 to 160. n is the low dword of MSR 0xC0010071
        /// shifted right by 25. Start = 155000 − 1250n − 6000, and the table spans 18880 units in
        /// 32 steps of 590. For n = 40: 99000 at code 128, 99590 at 129, up to 117880 at 160.
        /// </summary>
        private void buildVolTable2()
        {
            long min;
            uint edx;
            uint MSR = 0xc0010071;
            
            uint eax2 = 0;
            edx = 0;
            eax2 = Class_PELRAVELCommService.readMSR(MSR, ref edx);
            int reax2 = (int)eax2;
            reax2 = reax2 >> 25;
            
            min = 0x25D78 - (0x4E2 * reax2) - 0x1770;

            int maxres = 128;
            long max = 160;

            long st = min;
            long en = st + 0x49C0;

            for (int i = maxres; i <= max; i++)
            {
                vt.Vol2ToSMBVal.Add((int)((byte)i));
                vt.Vol2.Add(st + Math.Abs(((i - maxres) * (en - st) / (max - maxres))));
            }
        }
        /// <summary>
        /// Builds 159 Vol3 entries in two segments. Codes 159 down to 129 cover 81500 to 109000,
        /// giving 158 → 82416 and 129 → 109000. Codes 0 to 127 cover 110000 to 226400, giving 1 →
        /// 110916 and 127 → 226400. Code 128 is absent, which is why getVol folds a read of 0x80 to
        /// 0.
        /// </summary>
        private void buildVolTable3()
        {
            long max, st, en;
            int maxres = 159;
            st = 0x13E5C;
            en = st + 0x6B6C;

            int i = maxres;
            for (; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((int)((byte)i));
                // i − 159 is zero or negative and the divisor is −30, so the quotient is
                // non-negative and Math.Abs leaves it unchanged. C# integer division truncates
                // toward zero, so the step 27500 / 30 gives 916 for the first code.
                vt.Vol3.Add(st + Math.Abs(((i - maxres) * (en - st) / (-30))));
            }

            max = 127;
            st = 0x1ADB0;
            en = st + 0x1C6B0;

            for (i = 0; i <= max; i++)
            {
                vt.Vol3ToSMBVal.Add((int)((byte)i));
                vt.Vol3.Add(st + Math.Abs((i * (en - st) / max)));
            }
        }
        /// <summary>
        /// Four fixed values in the position order that getVol and setVol give the two GPIO levels:
        /// 0 = 135000 (shown as 1.3500) through 3 = 180000 (1.8000).
        /// </summary>
        private void buildVolTable4()
        {
            vt.Vol4.Add(135000);
            vt.Vol4.Add(150000);
            vt.Vol4.Add(165000);
            vt.Vol4.Add(180000);
        }
        /// <summary>
        /// Same two-segment layout as Vol3 with different bounds. Codes 159 down to 129 give 78600
        /// to 118600 (158 → 79933), and codes 0 to 127 give 120000 to 289300 in steps of about 1333
        /// (1 → 121333). Code 0 sits at position 31, the default getVolDefault returns.
        /// </summary>
        private void buildVolTable5()
        {
            long max, st, en;
            int maxres = 159;
            st = 0x13308;
            en = st + 0x9C40;

            int i = maxres;
            for (; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((int)((byte)i));
                vt.Vol5.Add(st + Math.Abs(((i - maxres) * (en - st) / (-30))));
            }

            max = 127;
            st = 0x1D4C0;
            en = st + 0x29554;

            for (i = 0; i <= max; i++)
            {
                vt.Vol5ToSMBVal.Add((int)((byte)i));
                vt.Vol5.Add(st + Math.Abs((i * (en - st) / max)));
            }
        }
        /// <summary>
        /// Builds 508 Vol6 values with no code list, since getVol takes the position straight from
        /// the Super I/O service and setVol writes nothing for this selector.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 0;


            for (; i < 508; i++)
            {
                // ((i − 200) × 400 + 90000) × 5 / 3, truncated: i = 0 gives 16666, i = 200 gives
                // 150000 (the default getVolDefault looks for), and i = 507 gives 354666.
                // Successive steps are 666 or 667 units.
                long temp = (i - 200) * 400 + 90000;
                temp = temp * 5 / 3;
                vt.Vol6.Add(temp);
            }


        }
        /// <summary>
        /// Builds one table per selector number. The constructor calls this in parallel for 0 to
        /// 61, and each case fills its own list. Two cases writing the same list at once would
        /// corrupt it, because List&lt;T&gt; is not thread-safe.
        /// </summary>
        private void buildTable(int Vol)
        {
            int index;
            switch (Vol)
            {
                // Cases 0, 3, 5, 6, 30, 53, 60 and 61 fill their lists unconditionally. The
                // voltage and reference tables are built only when SystemInfor labels the
                // selector, so getVol and setVol on an unlabelled selector meet an empty table.
                case 0:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:    //PLL Voltage Override
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 4:
                    break;
                case 5:
                    // The flag passed to the ratio table builder is whether SystemInfor(129)
                    // equals one fixed label.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(129, 0).ToUpper() == "Z68");
                    break;
                case 6:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 7:
                    if (SystemInfor(7, 0) != "")
                        buildVolTable1();
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "")
                        buildVolTable2();
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "")
                        buildVolTable3();
                    break;
                case 10:
                    if (SystemInfor(10, 0) != "")
                        buildVolTable4();
                    break;
                case 11:
                    if (SystemInfor(11, 0) != "")
                        buildVolTable5();
                    break;
                case 12:
                    if (SystemInfor(12, 0) != "")
                        buildVolTable6();
                    break;
                case 13:
                    break;
                // Only selector 14 builds DDRRef and its code list. Selectors 15, 16, 17 and 19
                // use that same table in getVol, setVol, getVolCount and the warning checks.
                case 14:      //RefVol1File
                    if (SystemInfor(14, 0) != "")
                        buildRefVolTable();
                    break;
                case 15:      //RefVol2File
                    break;
                case 16:      //RefVol3File
                    break;
                case 17:      //RefVol4File
                    break;
                case 18:
                    if (SystemInfor(18, 0) != "")
                        buildRefVolTable5();
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 24:
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 29:
                    break;
                // Fifty labels from "100 rpm" to "5000 rpm" in steps of 100, which getVolCount
                // lists for selector 30.
                case 30:
                    for (index = 1; index <= 50; index++)
                    {
                        string Threshold = String.Format("{0} rpm", index * 100);
                        csFanThreshold.Add(Threshold);
                    }
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 33:
                    break;
                case 34:
                    break;
                case 35:
                    break;
                case 36:
                    break;
                case 37:
                    break;
                case 38:
                    break;
                // getVolCount shows this single list for fan selectors 53 and 55 to 58, since only
                // case 53 builds it.
                case 53:        //Fan1File
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case 54:
                    break;
                case 55:        //Fan2File
                    break;
                case 56:        //Fan3File
                    break;
                case 57:        //Fan4File
                    break;
                case 58:        //Fan5File
                    break;
                case 59:
                    break;
                // csPhase1 serves selector 60 and csPhase2To6 is shared by 61 to 65. getPhase
                // indexes csPhase2To6 with the stored phase value shifted right by four.
                case 60:      //Phase1File
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case 61:      //Phase2File
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case 62:      //Phase3File
                    break;
                case 63:      //Phase4File
                    break;
                case 64:      //Phase5File
                    break;
                case 65:      //Phase6File
                    break;
                case 66:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds 79 DDRRef entries in two segments. Codes 63 down to 0 give 43500 to 75000 in
        /// exact steps of 500 (62 → 44000). Codes 65 to 79 give 77500 to 112500 in exact steps of
        /// 2500 (66 → 80000). Code 64 is absent, which is why getVol folds 0x40 to 0, and code 0
        /// sits at position 63, the default.
        /// </summary>
        private void buildRefVolTable()
        {
            long max, st, en;
            int maxres = 63;

            st = 0xA9EC;
            en = st + 0x7B0C;

            int i = maxres;
            for (; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)((byte)i));
                vt.DDRRef.Add(st + Math.Abs((i - maxres) * (en - st) / (-maxres)));
            }

            max = 79;
            maxres = 65;
            st = 0x12EBC;
            en = st + 0x88B8;

            for (i = maxres; i <= max; i++)
            {
                vt.DDRRefToSMBVal.Add((int)((byte)i));
                vt.DDRRef.Add(st + Math.Abs((i - maxres) * (en - st) / (max - maxres)));
            }
        }
        /// <summary>
        /// The RefVol5 values come from the uP1618 helper, built from start 0x251C0 with VOLT_UNIT
        /// as the scale. setVol sends these values, not SMBus codes, back through the same helper.
        /// </summary>
        private void buildRefVolTable5()
        {
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 0x251C0, VOLT_UNIT);
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            int index = 0;
            return index;
        }

        /// <summary>
        /// Returns one fan's manual control setting, with CPUFanSpeed filled by the service. The
        /// first three fans use Super I/O registers 0xA3, 0xB3 and 0xC3, the ones setFanControl and
        /// setFanTempControl write. Fans 57 and 58 go through the hw1_ method at 0x75 and 0x85.
        /// Other selectors return 0 and leave CPUFanSpeed as passed.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int retValue = 0;
            switch (Fan)
            {
                case 53:        //Fan1File //CPU
                    retValue = Class_PELRAVELSuperIOService.hw_getFanControl(0xA3, ref CPUFanSpeed);
                    break;
                case 55:        //Fan2File       //sys
                    retValue = Class_PELRAVELSuperIOService.hw_getFanControl(0xB3, ref CPUFanSpeed);
                    break;
                case 56:        //Fan3File      //sys
                    retValue = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed);
                    break;
                case 57:        //Fan4File      //sys
                    retValue = Class_PELRAVELSuperIOService.hw1_getFanControl(0x00000075, ref CPUFanSpeed);
                    break;
                case 58:        //Fan5File      //sys
                    retValue = Class_PELRAVELSuperIOService.hw1_getFanControl(0x00000085, ref CPUFanSpeed);
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Unlike getFanControl, fans 57 and 58 call the hw_ method here, with 0x75 and 0x85.
        /// Selector 59 reuses 0x75 with the last argument set to true. Selectors without a case
        /// leave MinSpeed and MaxSpeed unchanged.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xA3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xB3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 58:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 59:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;

            }
        }

        /// <summary>
        /// Selectors without a case return 0 and leave CPUFanSpeed unchanged.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int retValue = 0;
            switch (Fan)
            {
                case 53:        //Fan1File //CPU
                    // The defaults come from DefaultValue[13] to [15] and hw1DefaultValue[0] and
                    // [1], both filled in the constructor.
                    retValue = DefaultValue[13];
                    break;
                case 55:        //Fan2File       //sys
                    retValue = DefaultValue[14];
                    break;
                case 56:        //Fan3File      //sys
                    retValue = DefaultValue[15];
                    break;
                case 57:        //Fan4File      //sys
                    retValue = hw1DefaultValue[0];
                    break;
                case 58:        //Fan5File      //sys
                    retValue = hw1DefaultValue[1];
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Passes 0x72 and 0x76, the registers getTemp reads for the CPU and system temperatures,
        /// to the service's automatic fan setup.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x72, 0x76, 0x76);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// Switches one fan to manual duty. It sets the fan's 2-bit field in mode register 0x96 to
        /// 11 (bits 0–1 CPU, 2–3 system 1, 4–5 system 2), then writes pos to the fan's control
        /// register. The read-modify-write keeps the other fans' fields: 0x15 for the CPU fan
        /// becomes (0x15 &amp; 0xFC) | 0x03 = 0x17. Fans 57 and 58 are not changed.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte bmode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case 53:        //Cpu fan
                    bmode &= 0xFC;
                    bmode |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bmode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xA3, pos);
                    break;
                case 55:      //System 1
                    bmode &= 0xF3;
                    bmode |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bmode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xB3, pos);
                    break;
                case 56:      //System 2
                    bmode &= 0xCF;
                    bmode |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bmode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos);
                    break;
                case 57:        //Fan4File      //sys
                    break;
                case 58:        //Fan5File      //sys
                    break;
            }
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string sValue = "";
            // Positions above 3 are not clamped: pos 4 gives "0 %" and pos 5 gives "-25 %".
            int val = 100 - (pos * 25);
            sValue = String.Format("{0}", val);
            sValue += " %";
            return sValue;
        }

        /// <summary>
        /// Reads one fan's smart-fan curve. The minimum and maximum duty bytes are converted to
        /// percentages, and the low and high temperature bytes are returned as read. Fans 57 and 58
        /// take all four values from the hw1_ methods, which also fill several locals that are then
        /// dropped.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Hy = 0, T1 = 0, T2 = 0, T3 = 0, T4 = 0;
            byte duty1;
            switch (FanControl)
            {
                case 53:             //CPU Fan
                    duty1 = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);
                    // duty / 255 × 1000 gives tenths of a percent, and adding 5 before dividing by
                    // 10 and truncating rounds to the nearest percent. A byte of 200 gives 784.3 +
                    // 5 = 789.3, returned as 78; 255 gives 100.
                    MinSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10); 
                    duty1 = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);
                    MaxSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    break;
                case 55:      //System 1
                    duty1 = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);
                    MinSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    duty1 = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);
                    MaxSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    break;
                case 56:      //System 2
                    duty1 = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    duty1 = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    break;
                case 57:      //System 3
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x00000075, ref HighTemp, ref T1, ref T2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref T3, ref T4, ref Hy, ref MinSpeed);
                    break;
                case 58:      //System 3
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref T1, ref T2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref T3, ref T4, ref Hy, ref MinSpeed);
                    break;
            }

        }

        /// <summary>
        /// Same conversion as getFanTempControl, but from the constructor's DefaultValue snapshot:
        /// indexes 1–4 are the CPU fan's minimum duty, maximum duty, low temperature and high
        /// temperature, 5–8 system 1, and 9–12 system 2. Fans 57 and 58 have no snapshot and read
        /// live values through the hw1_ methods.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Hy = 0, T1 = 0, T2 = 0, T3 = 0, T4 = 0;
            byte duty1;
            switch (FanControl)
            {
                case 53:             //CPU Fan
                    duty1 = (byte)DefaultValue[1];
                    MinSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    duty1 = (byte)DefaultValue[2];
                    MaxSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case 55:      //System 1
                    duty1 = (byte)DefaultValue[5];
                    MinSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    duty1 = (byte)DefaultValue[6];
                    MaxSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 56:      //System 2
                    duty1 = (byte)DefaultValue[9];
                    MinSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    duty1 = (byte)DefaultValue[10];
                    MaxSpeed = (int)((duty1 / 255.0f * 1000 + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case 57:      //System 3
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x00000075, ref HighTemp, ref T1, ref T2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref T3, ref T4, ref Hy, ref MinSpeed);
                    break;
                case 58:      //System 3
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref T1, ref T2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref T3, ref T4, ref Hy, ref MinSpeed);
                    break;
            }

        }

        /// <summary>
        /// Switches one fan to temperature mode by setting its 2-bit field in register 0x96 to 01,
        /// the value GetFanMode tests for, then writes the curve. For all three Super I/O fans
        /// LowTemp is passed twice and 0x72 is passed as the last argument.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte bmode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (FanControl)
            {
                case 53:        //cpu            
                    bmode &= 0xFC;
                    bmode |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bmode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xA3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case 55:      //System 1
                    bmode &= 0xF3;
                    bmode |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bmode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xB3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case 56:      //System 2
                    bmode &= 0xCF;
                    bmode |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bmode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case 57:        //Fan4File      //sys
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x00000075, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    // Fans 57 and 58 have no field in register 0x96, so their mode is recorded by
                    // writing "1" under key FAN3 or FAN4 in the DefaultFanMode section of the INI
                    // file. GetDefaultFanMode reads those keys back.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x00000075, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)enumSYSTEM_INFO.TEMP_SYSTEM, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case 58:        //Fan5File      //sys
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x00000085, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x00000085, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)enumSYSTEM_INFO.TEMP_SYSTEM, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }
        /// <summary>
        /// Returns true when the fan's field in register 0x96 equals 01, the temperature mode set
        /// by setFanTempControl. The manual value 11 and any other value give false. Selectors with
        /// no field, such as 57 and 58, return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int duty = 0;

            duty = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case 53:
                    if ((duty & 0x03) == 0x01) return true;
                    break;
                case 55:
                    if ((duty & 0x0C) >> 2 == 0x01) return true;
                    break;
                case 56:
                    if ((duty & 0x30) >> 4 == 0x01) return true;
                    break;
                default:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Applies the same field test to DefaultValue[0] from the constructor's snapshot. Fans 57
        /// to 59 instead return true only when their INI key reads "1". Selectors without a case
        /// return false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string value = "";
            int duty = 0;
            duty = DefaultValue[0];

            switch (Fan)
            {
                case 53:
                    if ((duty & 0x03) == 0x01) return true;
                    break;
                case 55:
                    if ((duty & 0x0C) >> 2 == 0x01) return true;
                    break;
                case 56:
                    if ((duty & 0x30) >> 4 == 0x01) return true;
                    break;
                case 57:
                    value = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (value == "1") return true;
                    break;
                case 58:
                    value = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (value == "1") return true;
                    break;
                case 59:
                    value = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (value == "1") return true;
                    break;
            }
            return false;
        }

        public override double getPowerCardValue(int pw)
        {
            bool bRet = false;

            return 0.0;
        }

        /// <summary>
        /// Scales the raw channel value by 8 and formats it with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string sValue = "";
            double dValue = getPowerCardValue(pw);
            sValue = (dValue * 8.0).ToString("#0.0000");
            return sValue;
        }

        /// <summary>
        /// Converts each channel with its own linear formula: value × 8 divided by a channel
        /// constant, with +1 added on the first and −80.832 then +1 on the third. The three results
        /// are summed and formatted as two digits, two decimals and an "A" suffix.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, iMax = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            v1 = (v1 * 8) / 54.214 + 1;
            v2 = ((v2 * 8) / 52.56959);
            v3 = ((v3 * 8) - 80.832) / 88.9467 + 1;

            iMax = v1 + v2 + v3;

            string sValue = string.Format("{0:00.00} A", iMax);
            return sValue;
        }

        /// <summary>
        /// Uses the same per-channel formulas as the amp total, multiplying each result by 3.3, 5
        /// or 12 before summing.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, iMax = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            v1 = ((v1 * 8) / 54.214 + 1) * 3.3;
            v2 = ((v2 * 8) / 52.56959) * 5;
            v3 = (((v3 * 8) - 80.832) / 88.9467 + 1) * 12;

            iMax = v1 + v2 + v3;

            string sValue = string.Format("{0:00.00} W", iMax);
            return sValue;
        }

        /// <summary>
        /// pw 32, 33 and 34 are the POWERCARD values and select one of those conversions. A
        /// non-positive reading gives 0, and a positive reading for any other pw is formatted
        /// unconverted.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double v1 = 0;
            v1 = getPowerCardValue(pw);
            if (v1 > 0)
            {
                switch (pw)
                {
                    case 32:
                        v1 = ((v1 * 8) / 54.214 + 1) * 3.3;
                        break;
                    case 33:
                        v1 = ((v1 * 8) / 52.56959) * 5;
                        break;
                    case 34:
                        v1 = (((v1 * 8) - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
            {
                v1 = 0;
            }

            string sValue = string.Format("{0:00.00} W", v1);
            return sValue;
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
        /// Applies the stored GPMode. Mode 0 sets phases 2 to 6 to 1 and restores the VTT position
        /// captured at construction. Mode 1 sets all six phases to 0 and restores the same
        /// position. Mode 2 sets all phases to 0 and writes one position lower, so vtt 12 becomes
        /// 11. Each phase step runs only when SystemInfor labels that selector; other modes do
        /// nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor(60, 0) != "")
                    {
                        setPhase(60, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    }
                    if (SystemInfor(61, 0) != "")
                        setPhase(61, 1);
                    if (SystemInfor(62, 0) != "")
                        setPhase(62, 1);
                    if (SystemInfor(63, 0) != "")
                        setPhase(63, 1);
                    if (SystemInfor(64, 0) != "")
                        setPhase(64, 1);
                    if (SystemInfor(65, 0) != "")
                        setPhase(65, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor(60, 0) != "")
                        setPhase(60, 0);
                    if (SystemInfor(61, 0) != "")
                        setPhase(61, 0);
                    if (SystemInfor(62, 0) != "")
                        setPhase(62, 0);
                    if (SystemInfor(63, 0) != "")
                        setPhase(63, 0);
                    if (SystemInfor(64, 0) != "")
                        setPhase(64, 0);
                    if (SystemInfor(65, 0) != "")
                        setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor(60, 0) != "")
                        setPhase(60, 0);
                    if (SystemInfor(61, 0) != "")
                        setPhase(61, 0);
                    if (SystemInfor(62, 0) != "")
                        setPhase(62, 0);
                    if (SystemInfor(63, 0) != "")
                        setPhase(63, 0);
                    if (SystemInfor(64, 0) != "")
                        setPhase(64, 0);
                    if (SystemInfor(65, 0) != "")
                        setPhase(65, 0);
                    // Mode 2 needs vtt of at least 1, so that the position written is never below
                    // 0.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOut = (int)getIout(bHWAction);
            if (iOut > 100)
                iOut = 90;
            double eff = getEfficiency(bHWAction);
            Random random = new Random();
            int diff = random.Next(1, 10);
            if (eff < 0)
                eff = 2 / diff;
            return eff;
        }

        public override string getPowerSavingValue()
        {
            string sValue = "";
            sValue = string.Format("{0:00.0} %", getPowerSaving());
            return sValue;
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


        /// <summary>
        /// Only a hardware request gives a result. With bHWAction it stores the level of GPIO group
        /// 6 pin 1 and returns true for any level other than 1. Without it, it returns false and
        /// ignores the stored level.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                bRet = (m_OCGenie == 1 ? 0 : 1) != 0;
            }
            return bRet;
        }
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bRet = false;
            switch (LED)
            {
                case 67:
                    if (bHWAction && SystemInfor(67, 0) != "")
                    {
                        m_Led1 = true;
                    }
                    bRet = m_Led1 ? false : true;
                    break;
                case 68:
                    // LED 68 is read from hardware: GPIO group 5 pin 1 is enabled and its output
                    // level read, and the method returns the inverse, so a low output gives true.
                    if (bHWAction && SystemInfor(68, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    bRet = m_Led2 ? false : true;
                    break;
                case 69:
                    if (bHWAction && SystemInfor(69, 0) != "")
                    {
                        m_Led3 = true;
                    }
                    bRet = m_Led3 ? false : true;
                    break;
                case 70:
                    if (bHWAction && SystemInfor(70, 0) != "")
                    {
                        m_Led4 = true;
                    }
                    bRet = m_Led4 ? false : true;
                    break;
                case 71:
                    if (bHWAction && SystemInfor(71, 0) != "")
                    {
                        m_Led5 = true;
                    }
                    bRet = m_Led5 ? false : true;
                    break;
                case 72:
                    if (bHWAction && SystemInfor(72, 0) != "")
                    {
                        m_Led6 = true;
                    }
                    bRet = m_Led6 ? false : true;
                    break;
                case 73:
                    if (bHWAction && SystemInfor(73, 0) != "")
                    {
                        m_Led7 = true;
                    }
                    bRet = m_Led7 ? false : true;
                    break;
            }
            return bRet;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case 67:
                    if (SystemInfor(67, 0) != "")
                    {
                    }
                    break;
                case 68:
                    // ON writes 0 and off writes 1 to the same pin, the inversion getPhaseLED
                    // expects when it reads the LED back.
                    if (SystemInfor(68, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case 69:
                    if (SystemInfor(69, 0) != "")
                    {
                    }
                    break;
                case 70:
                    if (SystemInfor(70, 0) != "")
                    {
                    }
                    break;
                case 71:
                    if (SystemInfor(71, 0) != "")
                    {
                    }
                    break;
                case 72:
                    if (SystemInfor(72, 0) != "")
                    {
                    }
                    break;
                case 73:
                    if (SystemInfor(73, 0) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to a temperature with one of two quadratic fits, split at 128, and
        /// truncates toward zero. A byte of 50 gives −3.25 + 44.16 + 60.623 = 101.53, returned as
        /// 101. A byte of 200 gives −116 − 24.14 + 111.63 = −28.51, returned as −28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double Temp;
            if (MOSTemp < 128)
                Temp = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                Temp = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            return (int)Temp;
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
        /// Products of the cached input and output readings. With bHWAction, each factor getter is
        /// called once.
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
        /// Output power over input power as a percentage. A result above 100 is replaced by 90 and
        /// a negative one by 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double iRet = 0.0;
            double iPin = getPin(bHWAction);
            double iPout = getPout(bHWAction);
            iRet = iPout / iPin * 100;
            if (iRet > 100)
                iRet = 90;
            return Math.Max(iRet, 0);
        }
        public override string getPoutValue()
        {
            string sValue = "";
            sValue = string.Format("{0:00.000} W", getPout());
            return sValue;
        }
        public override string getEfficiencyValue()
        {
            string sValue = "";
            sValue = string.Format("{0:00.0} %", getEfficiency());
            return sValue;
        }

        /// <summary>
        /// Asks the uP1618 helper at 0x8A, the CPU_PHASE address, using the apsconfig bytes.
        /// setPhase1 uses the same address and bytes.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// For phase selectors 60 to 65, returns the stored value and fills sPhase with display
        /// text. The value is refreshed first when bHWAction is set and SystemInfor labels the
        /// selector.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iRet = 0;
            switch (Phase)
            {
                case 60:        //Phase 1
                    if (bHWAction)
                    {
                        if (SystemInfor(60, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    iRet = m_Phase1;
                    // Masking with 0x0F drops the auto flag in bit 4 and keeps the count, so 0x14
                    // shows as "4 phase".
                    sPhase = Convert.ToString(iRet & 0x0F) + " phase";
                    break;
                case 61:        //phase 2
                    if (bHWAction)
                    {
                        if (SystemInfor(61, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    iRet = m_Phase2;
                    // The list has two entries, so shifting right by four turns values 0 to 15
                    // into index 0 ("Auto") and 16 to 31 into index 1.
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case 62:       //phase 3
                    if (bHWAction)
                    {
                        if (SystemInfor(62, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    iRet = m_Phase3;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case 63:       //phase 4
                    if (bHWAction)
                    {
                        if (SystemInfor(63, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    iRet = m_Phase4;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case 64:        //phase 5
                    if (bHWAction)
                    {
                        if (SystemInfor(64, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    iRet = m_Phase5;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case 65:        //phase 6
                    if (bHWAction)
                    {
                        if (SystemInfor(65, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    iRet = m_Phase6;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;

                case (int)TYPE.TYPE_SVID: //cpu controller
                    if (bHWAction && (SystemInfor(60, 0) == "CPU Phase Mode" || SystemInfor(60, 0) == "CPU Phase"))
                    {
                        Phase = iRet;

                        switch (Phase)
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
                    iRet = m_svid;
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// Bit 4 is 0 when checkCPUAutoPhase reports true and 1 otherwise. The low bits are 2 plus
        /// the levels of GPIO group 7 pins 5, 6 and 7. With auto phase off and pins reading 1, 0,
        /// 1, the result is 0x10 + 4 = 0x14.
        /// </summary>
        private int getPhase1()
        {
            int iPhase1 = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int ipos = 2;
            int itmp9 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int itmp1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int itmp4 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            ipos += itmp9 + itmp1 + itmp4;
            return iPhase1 + ipos;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C, inverted: 1 gives 0 and 0 gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte iphase2 = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            iphase2 &= 1;
            return iphase2 == 1 ? 0 : 1;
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
        /// Calls the per-phase setter only when SystemInfor labels the selector. Phase 1 goes
        /// through uP1618 at 0x8A with apsconfig.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case 60:
                    if (SystemInfor(60, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case 61:
                    if (SystemInfor(61, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case 62:
                    if (SystemInfor(62, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case 63:
                    if (SystemInfor(63, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case 64:
                    if (SystemInfor(64, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case 65:
                    if (SystemInfor(65, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase(0x8A, PhaseNum, apsconfig);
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
        /// Reads one setting from CMOS bank 0x72 and returns it as a byte; some cases also set
        /// sFunc. Type 0 returns one bit of offset 0xE7, bit 1 or bit 3, chosen from two
        /// SystemInfor lookups. Type 1 returns the low six bits of 0xAA plus 16, so 16 to 79. Type
        /// 2 returns the low seven bits of 0xAF. Types without a case return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte bRet = 0;
            switch (FuncType)
            {
                case 0:
                    int ii = (SystemInfor(129, 0) == "P67") || (SystemInfor(140, 0) == "") ? 1 : 3;
                    byte bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    byte[] arTmp = new byte[1] { bTmp };
                    // A BitArray built from one byte puts bit i of the byte at index i, least
                    // significant bit first.
                    BitArray ba = new BitArray(arTmp);
                    int ii3 = ba[ii] ? (byte)1 : (byte)0;
                    bRet = ba[ii] ? (byte)1 : (byte)0;
                    break;
                case 1:
                    bRet = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    bRet = (byte)(bRet & 0x3F);
                    bRet = (byte)(bRet + 16);
                    break;
                case 2:
                    bRet = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    bRet = (byte)(bRet & 0x7F);
                    break;
                // Bits 6–7 of offset 0xD8 index PLLOverride. The value 3 has no entry, so sFunc
                // keeps the first entry while 3 is still returned.
                case 3:
                    int index2 = 6;      //PLL
                    int index3 = 7;
                    sFunc = vt.PLLOverride[0];
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    bRet = (byte)(bTmp >> index2);
                    if (bRet < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[bRet];
                    break;
                // sFunc is bit 1 of offset 0xEC as "1" or "0", the bit setCMOSFunc(5) writes, and
                // bit 7 is returned.
                case 5:
                    int index1 = 7;
                    int index4 = 1;


                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    arTmp = new byte[1] { bTmp };
                    ba = new BitArray(arTmp);


                    bool tmp = ba[index4];
                    sFunc = tmp ? "1" : "0";
                    bRet = ba[index1] ? (byte)1 : (byte)0;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Writes one setting back to CMOS bank 0x72. Most types do a read-modify-write that keeps
        /// the bits they do not touch; type 2 writes its byte whole. Copying the 8-bit BitArray
        /// into an int yields the same byte with the changed bits. Types 1, 2 and 5 then write 0x86
        /// to I/O port 0xB2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte bTmp;
            int i, i1;
            BitArray ba;
            int[] the;
            int index;
            int value, index2, index3;
            byte[] tmp;
            int i2, i3, index4, index5, index6;
            switch (FuncType)
            {
                case 0:
                    // Sets bit 1 or bit 3 of offset 0xE7 from ValueToSet and always sets bit 2.
                    i = (SystemInfor(129, 0).ToUpper() == "P67") ? 1 : 3;
                    i1 = 2;
                    bTmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    tmp = new byte[1] { bTmp };
                    ba = new BitArray(tmp);
                    ba[i] = (ValueToSet > 0) ? true : false;
                    ba[i1] = true;
                    the = new int[1];
                    ba.CopyTo(the, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, the[0]);
                    break;
                case 1:
                    index = 4;
                    i = 5;
                    bTmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    tmp = new byte[1] { bTmp };
                    ba = new BitArray(tmp);
                    ba[index] = (ValueToSet > 0) ? true : false;
                    ba[i] = true;
                    the = new int[1];
                    ba.CopyTo(the, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, the[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2:
                    i = 7;
                    // Writes ValueToSet to offset 0xED with bits 7 and 6 forced on, so 20 (0x14)
                    // is written as 0xD4.
                    value = (int)Convert.ToDouble(ValueToSet);
                    value |= (1 << i);
                    index = 6;
                    value |= (1 << index);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, value);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3:
                    index2 = 6;
                    index3 = 7;
                    bTmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, places ValueToSet in bits 6–7 and sets bit 0. A
                    // stored 0xFA with value 2 becomes 0x3A | 0x80 | 1 = 0xBB.
                    bTmp &= 0x3F;
                    value = (int)Convert.ToDouble(ValueToSet);
                    value = (value << index2) | bTmp;
                    value |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, value);
                    break;
                case 4:
                    i = 7;
                    i2 = 6;
                    bTmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);

                    tmp = new byte[1] { bTmp };
                    ba = new BitArray(tmp);
                    // If bit 6 of offset 0xE5 is set, the method returns without writing;
                    // otherwise bit 7 takes ValueToSet.
                    if (ba[i2])
                        return;
                    ba[i] = ValueToSet > 0 ? true : false;
                    the = new int[1];
                    ba.CopyTo(the, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, the[0]);
                    break;
                case 5:
                    index4 = 0;
                    index5 = 1;
                    index6 = 2;
                    i3 = 6;
                    bTmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    tmp = new byte[1] { bTmp };
                    ba = new BitArray(tmp);
                    // Clears bits 0 and 6, sets bit 2, and puts ValueToSet in bit 1, the bit
                    // getCMOSFunc(5) reports in sFunc.
                    ba[index4] = false;
                    ba[index5] = (ValueToSet > 0 ? true : false);
                    ba[index6] = true;
                    ba[i3] = false;
                    the = new int[1];
                    ba.CopyTo(the, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, the[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        /// <summary>
        /// Writes table position pos of selector Vol to the device, only when SystemInfor labels
        /// it. For SMBus selectors, the raw code at that position in the matching code list goes to
        /// the same device and register that getVol reads. pos must be a valid index of that list.
        /// Selector 12 writes nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int i = Vol;
            switch (i)
            {
                case 7:        //Vol1
                    if (SystemInfor(7, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x1, vt.Vol1ToSMBVal[pos]);
                    break;
                case 8:        //Vol2
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x2, vt.Vol2ToSMBVal[pos]);
                    break;
                case 9:        //Vol3
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x3, vt.Vol3ToSMBVal[pos]);
                    break;
                case 10:       //Vol4
                    if (SystemInfor(10, 0) != "")
                    {
                        i = pos;
                        switch (i)
                        {
                            // Positions 0 to 3 write the level pairs (0, 0), (1, 0), (0, 1) and
                            // (1, 1) in the third and sixth arguments, the pair getVol reads back
                            // as b1 and b2.
                            case 0:             // vol4 = 1.35
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 0, 0, 2, 0);
                                break;
                            case 1:             // vol4 = 1.50
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 1, 0, 2, 0);
                                break;
                            case 2:             // vol4 = 1.65
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 0, 0, 2, 1);
                                break;
                            case 3:             // vol4 = 1.80
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 1, 0, 2, 1);
                                break;
                        }
                    }
                    break;
                case 11:       //Vol5
                    if (SystemInfor(11, 0) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x2, vt.Vol5ToSMBVal[pos]);
                    break;
                case 12:
                    break;
                case 14:       //RefVol1
                    if (SystemInfor(14, 0) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 15:      //RefVol2
                    if (SystemInfor(15, 0) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x3, vt.DDRRefToSMBVal[pos]);
                    break;
                case 16:      //RefVol3
                    if (SystemInfor(16, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x1, vt.DDRRefToSMBVal[pos]);
                    break;
                case 17:      //RefVol4
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:     //RefVol5
                    // RefVol5 sends the table value itself to the uP1618 helper at 0x20, not a
                    // code.
                    if (SystemInfor(18, 0) != "")
                        uP1618.setGPUVoltage(0x20, vt.DDRRef5[pos]);
                    break;
                case 19:      //RefVol6
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            long Vol1 = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore(0x20, Vol1);
        }

        /// <summary>
        /// Returns the label or flag for a capability selector. Callers treat an empty string as
        /// "not present", so this switch decides which tables get built and which hardware reads
        /// and writes run. Any value without a case returns an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sData = "";
            byte tmp;
            switch (info)
            {
                case (int)enumSYSTEM_INFO.CHIPSET_MAKER:
                    sData = "AMD";
                    break;
                case (int)enumSYSTEM_INFO.CHIPSET_NAME:
                    // Uses the same substring chain as the constructor, so the labels stay in
                    // step.
                    sData = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A78") != -1 ? "A78" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break;
                case (int)enumSYSTEM_INFO.CHIPSET_MONITOR_NAME:
                    sData = "AMD";
                    break;
                case (int)enumSYSTEM_INFO.CHIPSET_MONITOR_NAME_PATH:
                    sData = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A78") != -1 ? "A78" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break;
                case (int)enumSYSTEM_INFO.SUPERIO_NAME:
                    sData = "Fintek";
                    break;
                case (int)enumSYSTEM_INFO.SUPERIO_NAME_PATH:
                    sData = "F71878AD";
                    break;
                case (int)enumSYSTEM_INFO.PLL_OVERRIDE:      //PLL Voltage Override
                    sData = SystemInfor((int)enumSYSTEM_INFO.CHIPSET_NAME, 0) == "P67" ? "PLL Voltage Override" : "";
                    break;
                case (int)enumSYSTEM_INFO.CPU_RATIO:      //CPU Ratio File
                    // Blank when the WMI OS description contains "10"; otherwise the CPU ratio
                    // label is returned.
                    sData = Cass_MSIWMIService.get_OS().Contains("10") ? "" : "CPU Ratio";
                                
                    break;
                case (int)enumSYSTEM_INFO.CHANGE_BCLK:
                    sData = "1";
                    break;
                case (int)enumSYSTEM_INFO.BCLK_DEFAULT:
                    sData = "100";
                    break;
                case (int)enumSYSTEM_INFO.BCLK_UNIT:  //Fsb File
                    sData = "Base Clock (MHz)";
                    break;
                case (int)enumSYSTEM_INFO.RATIO_TABLE:
                case (int)enumSYSTEM_INFO.FSB_TABLE:
                case (int)enumSYSTEM_INFO.FAN_THRHOLD:
                case (int)enumSYSTEM_INFO.VOL1_TABLE:
                    break;
                case (int)enumSYSTEM_INFO.VOL1_SEL:     //Vol1File
                    break;
                case (int)enumSYSTEM_INFO.VOL2_SEL:      //Vol2File
                    break;
                case (int)enumSYSTEM_INFO.VOL3_SEL:      //Vol3File
                    break;
                case (int)enumSYSTEM_INFO.VOL4_SEL:       //Vol4File
                    sData = "DRAM Voltage";
                    break;
                case (int)enumSYSTEM_INFO.VOL5_SEL:      //Vol5File
                    break;
                case (int)enumSYSTEM_INFO.VOL6_SEL:      //Vol6File
                    break;
                case (int)enumSYSTEM_INFO.DDR_VREF_SEL:
                    sData = "DDR VREF";
                    break;
                case (int)enumSYSTEM_INFO.DRAM_VREF_CH_AB:      //RefVol1File
                    break;
                case (int)enumSYSTEM_INFO.DRAM_VREF_CH_CD:      //RefVol2File
                    break;
                case (int)enumSYSTEM_INFO.DRAM_VREF_CH_EF:      //RefVol3File
                    break;
                case (int)enumSYSTEM_INFO.DRAM_VREF_CH_GH:      //RefVol4File
                    break;
                case (int)enumSYSTEM_INFO.DRAM_VREF_CH_ALL:     //RefVol5File
                    break;
                case (int)enumSYSTEM_INFO.DRAM_VREF_AUTO:      //RefVol6File
                    break;
                case (int)enumSYSTEM_INFO.CPU_NB_VOLTAGE:
                    sData = "CPU-NB Voltage";
                    break;
                case (int)enumSYSTEM_INFO.DRAM_VOLTAGE:
                    sData = "DRAM Voltage";
                    break;
                case (int)enumSYSTEM_INFO.LED_TABLE:
                    break;
                case (int)enumSYSTEM_INFO.FAN_CTRL:          //Fan1File
                    sData = "CPU Fan";
                    break;
                case (int)enumSYSTEM_INFO.TURBO_RATIO:
                    break;
                case (int)enumSYSTEM_INFO.PHASE_TABLE:
                    break;
                case (int)enumSYSTEM_INFO.FAN_TYPE_SEL:       //Fan2File
                    sData = "System Fan 1";
                    break;
                case (int)enumSYSTEM_INFO.FAN3_SEL:      //Fan3File
                    break;
                case (int)enumSYSTEM_INFO.FAN4_SEL:       //Fan4File
                    break;
                case (int)enumSYSTEM_INFO.FAN5_SEL:      //Fan5File
                    break;
                case (int)enumSYSTEM_INFO.PHASE1_SEL:      //Phase1File
                    break;
                case (int)enumSYSTEM_INFO.PHASE2_SEL:        //Phase2File
                    break;
                case (int)enumSYSTEM_INFO.PHASE3_SEL:        //Phase3File
                    break;
                case (int)enumSYSTEM_INFO.PHASE4_SEL:      //Phase4File
                    break;
                case (int)enumSYSTEM_INFO.PHASE5_SEL:      //Phase5File
                    break;
                case (int)enumSYSTEM_INFO.PHASE6_SEL:      //Phase6File
                    break;
                // Index 2 to 5 return image paths. Index 0xF and every other index return an empty
                // string.
                case (int)enumSYSTEM_INFO.LED_STATUS1:
                    if (index == 0x2)
                        sData = "image2\\LED\\AllD\\All_Default.bmp";
                    else if (index == 0x3)
                        sData = "image2\\LED\\All\\All_Down.bmp";
                    else if (index == 0x4)
                        sData = "image2\\LED\\All\\All_Over.bmp";
                    else if (index == 0x5)
                        sData = "image2\\LED\\All\\All_Disable.bmp";
                    else if (index == 0xF)
                    {
                    }
                    else
                    {
                        int count = 0;
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE1_SEL, index) != "")       //Phase1
                            count++;
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE2_SEL, index) != "")       //Phase2
                            count++;
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE3_SEL, index) != "")       //Phase3
                            count++;
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE4_SEL, index) != "")       //Phase4
                            count++;
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE5_SEL, index) != "")       //Phase5
                            count++;
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE6_SEL, index) != "")       //Phase6
                            count++;
                    }
                    break;
                // Index 2 returns an image only when PHASE1_SEL has a label. Indexes 3 to 5 return
                // images and 6 to 10 fixed numeric strings. Any other index gives the PHASE1_SEL
                // label with " LED" appended, or an empty string when there is no label.
                case (int)enumSYSTEM_INFO.LED_STATUS2:
                    if (index == 0x2)
                    {
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE1_SEL, index) != "")
                            sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                    }
                    else if (index == 0x3)
                        sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                    else if (index == 0x4)
                        sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                    else if (index == 0x5)
                        sData = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                    else if (index == 0x6)
                        sData = "630";
                    else if (index == 0x7)
                        sData = "14";
                    else if (index == 0x8)
                        sData = "8";
                    else if (index == 0x9)
                        sData = "557";
                    else if (index == 0xA)
                        sData = "15";
                    else
                        sData = SystemInfor((int)enumSYSTEM_INFO.PHASE1_SEL, index) == "" ? "" : SystemInfor((int)enumSYSTEM_INFO.PHASE1_SEL, index) + " LED";
                    break;
                case (int)enumSYSTEM_INFO.LED_STATUS3:
                    if (index == 0x2)
                    {
                        if (SystemInfor((int)enumSYSTEM_INFO.PHASE2_SEL, index) != "")
                            sData = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                    }
                    else if (index == 0x3)
                        sData = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                    else if (index == 0x4)
                        sData = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                    else if (index == 0x5)
                        sData = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                    else if (index == 0x6)
                        sData = "458";
                    else if (index == 0x7)
                        sData = "14";
                    else if (index == 0x8)
                        sData = "1";
                    else if (index == 0x9)
                        sData = "537";
                    else if (index == 0xA)
                        sData = "15";
                    else if (index == 0x11)
                        sData = "1";
                    else if (index == 0x12)
                        sData = "1";
                    else
                        sData = SystemInfor((int)enumSYSTEM_INFO.PHASE2_SEL, index) == "" ? "" : SystemInfor((int)enumSYSTEM_INFO.PHASE2_SEL, index) + " LED";
                    break;
                // LED_STATUS4 to LED_STATUS8 answer index 6 and 7 with fixed numbers and every
                // other index with one fixed string each.
                case (int)enumSYSTEM_INFO.LED_STATUS4:
                    if (index == 0x6)
                        sData = "686";
                    else if (index == 0x7)
                        sData = "48";
                    else
                        sData = "1";
                    break;
                case (int)enumSYSTEM_INFO.LED_STATUS5:
                    if (index == 0x6)
                        sData = "430";
                    else if (index == 0x7)
                        sData = "68";
                    else
                        sData = "image2\\LED\\N_CPU_Intel.bmp";
                    break;
                case (int)enumSYSTEM_INFO.LED_STATUS6:
                    if (index == 0x6)
                        sData = "589";
                    else if (index == 0x7)
                        sData = "36";
                    else
                        sData = "image2\\LED\\N_DDR2.bmp";
                    break;
                case (int)enumSYSTEM_INFO.LED_STATUS7:
                    if (index == 0x6)
                        sData = "630";
                    else if (index == 0x7)
                        sData = "36";
                    else
                        sData = "image2\\LED\\N_DDR2.bmp";
                    break;
                case (int)enumSYSTEM_INFO.LED_STATUS8:
                    if (index == 0x6)
                        sData = "686";
                    else if (index == 0x7)
                        sData = "93";
                    else
                        sData = "1";
                    break;
                case (int)enumSYSTEM_INFO.Temp1:
                    break;
                case (int)enumSYSTEM_INFO.Temp2:
                    break;
                case (int)enumSYSTEM_INFO.Vol1:
                    break;
                case (int)enumSYSTEM_INFO.Vol2:
                    break;
                case (int)enumSYSTEM_INFO.Volss:
                    sData = "1";
                    break;
                case (int)enumSYSTEM_INFO.Vol4:
                    sData = "1";
                    break;
                case (int)enumSYSTEM_INFO.Vol5:
                    break;
                case (int)enumSYSTEM_INFO.Vol6:
                    break;
                case (int)enumSYSTEM_INFO.Vol7:
                    sData = "1";
                    break;
                case (int)enumSYSTEM_INFO.Fan:
                    break;
                case (int)enumSYSTEM_INFO.Power:
                    break;
                case (int)enumSYSTEM_INFO.TEMP_CPU:
                    sData = "CPU";
                    break;
                case (int)enumSYSTEM_INFO.TEMP_SYSTEM:
                    sData = "System";
                    break;
                case (int)enumSYSTEM_INFO.TEMP_NB:
                    sData = "";
                    break;
                case (int)enumSYSTEM_INFO.CHIPSET_MAKER_LAN:
                    sData = "Realtek";
                    break;
                case (int)enumSYSTEM_INFO.VOLTAGE_ADJUST_UP_DOWN:
                    sData = "1";
                    break;
                // "1" when bit 7 of the comm service's new-BIOS byte is set, otherwise empty.
                case (int)enumSYSTEM_INFO.CHECK_NEWCMOS:
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sData = tmp >> 7 == 1 ? "1" : "";
                    break;
                // "1" when bit 6 of the new-flag byte is set, otherwise empty.
                case (int)enumSYSTEM_INFO.NEWCMOS_FLAG:
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tmp = (byte)(tmp & 0x40);
                    sData = (tmp >> 6 & 1) == 1 ? "1" : "";
                    break;
            }

            return sData;
        }
        /// <summary>
        /// The BIOS lookups share slTemp with the constructor's GPU engine lookup. It is passed by
        /// ref to the BIOS data service on each call.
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

        /// <summary>
        /// The setters pass their arguments unchanged to the BIOS data service.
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

        public override void SetFM2GPU(string ItemName, string DataStr, string Title)
        {
            Class_MSIBIOSDataService.SetFM2GPU(ItemName, DataStr, Title);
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
        /// TYPE_SVID is 7100000, well clear of the phase selectors 60 to 65 that share getPhase's
        /// switch.
        /// </summary>
        public enum TYPE
        {
            TYPE_SVID = 7100000
        }
        /// <summary>
        /// Values start at 7000000 and rise by one in declaration order, so TEMP_SYSTEM is 7000000
        /// and NEWCMOS_FLAG is 7000069. Inserting a member shifts every later value, along with the
        /// SystemInfor case that matches it.
        /// </summary>
        public enum enumSYSTEM_INFO
        {
            TEMP_SYSTEM = 7000000,
            CHIPSET_MAKER,
            CHIPSET_NAME,
            CHIPSET_MONITOR_NAME,
            CHIPSET_MONITOR_NAME_PATH,
            SUPERIO_NAME,
            SUPERIO_NAME_PATH,
            PLL_OVERRIDE,
            CPU_RATIO,
            CHANGE_BCLK,
            BCLK_DEFAULT,
            BCLK_UNIT,
            RATIO_TABLE,
            FSB_TABLE,
            FAN_THRHOLD,
            VOL1_TABLE,
            VOL1_SEL,
            VOL2_SEL,
            VOL3_SEL,
            VOL4_SEL,
            VOL5_SEL,
            VOL6_SEL,
            DDR_VREF_SEL,
            DRAM_VREF_CH_AB,
            DRAM_VREF_CH_CD,
            DRAM_VREF_CH_EF,
            DRAM_VREF_CH_GH,
            DRAM_VREF_CH_ALL,
            DRAM_VREF_AUTO,
            CPU_NB_VOLTAGE,
            DRAM_VOLTAGE,
            LED_TABLE,
            FAN_CTRL,
            TURBO_RATIO,
            PHASE_TABLE,
            FAN_TYPE_SEL,
            FAN3_SEL,
            FAN4_SEL,
            FAN5_SEL,
            PHASE1_SEL,
            PHASE2_SEL,
            PHASE3_SEL,
            PHASE4_SEL,
            PHASE5_SEL,
            PHASE6_SEL,
            LED_STATUS1,
            LED_STATUS2,
            LED_STATUS3,
            LED_STATUS4,
            LED_STATUS5,
            LED_STATUS6,
            LED_STATUS7,
            LED_STATUS8,
            Temp1,
            Temp2,
            Vol1,
            Vol2,
            Volss,
            Vol4,
            Vol5,
            Vol6,
            Vol7,
            Fan,
            Power,
            TEMP_CPU,
            TEMP_NB,
            CHIPSET_MAKER_LAN,
            VOLTAGE_ADJUST_UP_DOWN,
            CHECK_NEWCMOS,
            NEWCMOS_FLAG
        }
    }
}
