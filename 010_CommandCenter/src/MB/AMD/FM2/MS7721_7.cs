/*
 * Drives one mainboard model by turning integer setting keys into calls on service objects for
 * SMBus, the Super I/O chip, PCI, MSR and CMOS access, CPU data, clocks and BIOS items. Callers
 * pass keys from the nested enums. Most getters keep their last reading in a field and touch
 * hardware only when bHWAction is true and SystemInfor returns a nonempty label for that key, so
 * SystemInfor also acts as the board's feature switch. Each voltage setting is a pair of parallel
 * lists in vt: values scaled by VOLT_UNIT and the register codes at the same positions. A read
 * turns a register byte into a position, and a write turns a position back into a byte. The
 * constructor creates the services, retries one BIOS lookup, calls buildTable and loads the
 * fan-controller defaults; getCPUCoreAndThreadNumber must run before the per-core methods, which
 * read the cached core count.
 */
using CommandCenter.CPU.AMD.FM2.FM2CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.Toolkit;
using CommandCenter.UPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ExtensionMethods;
namespace CommandCenter.MB.AMD.FM2
{
    class MS7721_7 : Mainboard
    {
        /// <summary>
        /// SMBus targets for the voltage controls. Each setting is a (..._SLV, ..._PORT) pair that
        /// getVol and setVol pass together to ByteRead or ByteWrite, so several members share a
        /// slave value and differ only in port. Because members repeat values, the code only casts
        /// them to int; casting an int back to this enum could give any one of the equal names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x20, VOL1_PORT = 0x01,                  // VCore Ripple Setting
            VOL2_SLV = 0x20, VOL2_PORT = 0x02,                  // VCore Transient Setting
            VOL3_SLV = 0x50, VOL3_PORT = 0x03,                 // DRAM Voltage
            VOL4_SLV = 0x50, VOL4_PORT = 0x01,                 // DRAM Voltage Extended
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,                 // CPU-NB Voltage
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,                 // iGB Voltage
            REFVOL1_SLV = 0x22, REFVOL1_PORT = 0x02,            // DRAM REF0 Voltage
            REFVOL2_SLV = 0x22, REFVOL2_PORT = 0x03,            // DRAM REF1 Voltage
            REFVOL3_SLV = 0x24, REFVOL3_PORT = 0x01,            // DRAM REF2 Voltage
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,            // DRAM REF3 Voltage
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,            // GMCH Voltage
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF,            // DRAM Reference Voltage IGMC
            /// <summary>
            /// Slave address that the regulator helper receives for the auto-phase check in
            /// checkCPUAutoPhase and for phase writes in setPhase1.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x0, // No Use
            /// <summary>
            /// These two addresses are handed to the comm service's constructor as its
            /// hardware-monitor addresses.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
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
        /// Channel keys for getPowerCardValue. The amp and watt methods multiply each channel's
        /// value by 8 before applying that rail's own offset and divisor.
        /// </summary>
        private enum POWERCARD
        {
            /// <summary>
            /// 3.3V /8
            /// </summary>
            V1 = 0x20,
            /// <summary>
            /// 5
            /// </summary>
            V2 = 0x21,
            /// <summary>
            /// 12V /8
            /// </summary>
            V3 = 0x22
        }
        /// <summary>
        /// Limits on the same scale as the vt voltage tables, so Vol2_Upper = 179510 is the entry
        /// getVolCount shows as 1.7951; the FSB pair is compared with vt.FSB entries as they stand.
        /// IsWarningLevel tests one entry against the upper value, and for CPU_NB also the lower
        /// one. getWarningLevel repeats these numbers as literals to find the table entries closest
        /// to each bound, so a change here must be made there too.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110, //MHz
            FSB_Lower = 100, //MHz
            Vol1_Upper = 203650, //V
            Vol1_Lower = 103900, //V
            Vol2_Upper = 179510, //V
            Vol2_Lower = 74600, //V
            Vol3_Upper = 180700, //V
            Vol3_Lower = 81000, //V
            Vol4_Upper = 999999, //V
            Vol4_Lower = 0, //V
            Vol5_Upper = 180700, //V
            Vol5_Lower = 81000, //V
            Vol6_Upper = 247100, //V
            Vol6_Lower = 110800, //V
            RefVol_Upper = 990000, //V
            RefVol_Lower = 10000, //V
            IGD_Upper = 9999, //V
            IGD_Lower = 99, //V
        }

        private const int VOLTAGE = 0x00;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Scale for every voltage table entry: getVol divides by it and getVolCount prints entry /
        /// 100000 with four decimals, so 110000 becomes "1.1000". The GPU frequency is stored
        /// multiplied by it so that getVol's final division gives the plain number back.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Cached readings. A getter refreshes its field only when called with bHWAction true and
        /// the key's SystemInfor label is not empty; otherwise it returns whatever was stored last,
        /// which is 0 until the first refresh.
        /// </summary>
        private long m_Vol1 = 0;                                                    // VCore
        private long m_Vol2 = 0;                                                    // VCore
        private long m_Vol3 = 0;                                                    // DRAM Voltage
        private long m_Vol4 = 0;                                                    // DRAM Voltage Ext
        private long m_Vol5 = 0;                                                    // CPU-NB Voltage
        private long m_Vol6 = 0;                                                    // DDR Voltage
        private float m_RefVol1 = 0;                                                // DRAM Ref Voltage
        private float m_RefVol2 = 0;                                                // DRAM Ref Voltage
        private float m_RefVol3 = 0;                                                // DRAM Ref Voltage
        private float m_RefVol4 = 0;                                                // DRAM Ref Voltage
        private float m_RefVol5 = 0;                                                // DRAM Ref Voltage
        private float m_RefVol6 = 0;                                                // DRAM Ref Voltage
        /// <summary>
        /// GPU clock multiplied by VOLT_UNIT, written by getVol(GPURatio) and set to 0 when that
        /// refresh throws.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw Super I/O voltage readings. getVol multiplies them by 100 and divides by VOLT_UNIT,
        /// so a raw 1200 is returned as 1.2.
        /// </summary>
        private float m_HWVol1 = 0f;//CPU-NB Voltage
        private float m_HWVol2 = 0f;//DRAM
        private float m_HWVol3 = 0f;//CPU
        private float m_HWVol4 = 0f;//12V
        /// <summary>
        /// LED states as last read or set by getPhaseLED, which reports each one inverted.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;
        /// <summary>
        /// Sensor voltages already converted by the get...SensorVolt methods, each refreshed only
        /// when bHWAction is true.
        /// </summary>
        private float m_CPUSensorVolt = 0f;
        private float m_33SensorVolt = 0f;
        private float m_5SensorVolt = 0f;
        private float m_12SensorVolt = 0f;//12V
        private float m_GPUSensorVolt = 0f;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper, so both return whichever value was
        /// refreshed most recently.
        /// </summary>
        private float m_CPUMutilper = 0f;

        /// <summary>
        /// INI store for the fan-mode flags: setFanTempControl writes "1" under DefaultFanMode/FAN3
        /// or FAN4, and GetDefaultFanMode reads those keys back.
        /// </summary>
        private CommandCenter.Class.Class_INI read_INI = null;
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;                        // GUI show
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Regulator helper used for the VCore offset, the auto-phase check, phase writes, the
        /// DDRRef5 table and its voltage writes.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null; // VCore Regulator
        #region Driver Usable Parameter
        /// <summary>
        /// Set only when checkOCGenie runs with bHWAction true; a GPIO value of 1 there means the
        /// method reports false.
        /// </summary>
        private int m_OCGenie = 0;
        /// <summary>
        /// Written only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo methods and the
        /// per-core setters read it, so they work with 0 cores until that method has run.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        #endregion
        #region Temperature
        /// <summary>
        /// Temperatures cached by getTemp; NB is never read and always reported as 0.
        /// </summary>
        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;
        #endregion
        #region DrMOS Temperature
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
        #endregion
        #region MOS And Fan
        /// <summary>
        /// Fan speeds cached by the getSYSFan/getCPUFan methods; a stored 0xFFFF is reported as 0.
        /// </summary>
        private int m_CPUFan = 0;//CPU Fan Speed in RPM
        private int m_SYSFan1 = 0;//System Fan Speed in RPM
        private int m_SYSFan2 = 0;//Power Fan Speed in RPM
        private int m_SYSFan3 = 0;//Power Fan Speed in RPM
        private int m_SYSFan4 = 0;//Power Fan Speed in RPM
        private int m_SYSFan5 = 0;//Power Fan Speed in RPM
        #endregion
        #region Power Saving
        /// <summary>
        /// Power-stage values read by getIin, getIout, getVin and getVout, each clamped to at least
        /// 0 on return.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        #endregion
        /// <summary>
        /// Packed phase states. getPhase uses the low nibble of m_Phase1 as a phase count and bits
        /// 4 and up of the others as an index into csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;//CPU Phase
        private int m_Phase2 = 0;//DrMOS 1
        private int m_Phase3 = 0;//DrMOS 2
        private int m_Phase4 = 0;//DrMOS 3
        private int m_Phase5 = 0;//DrMOS 4
        private int m_Phase6 = 0;//DrMOS 5
        private int m_svid = 0;
        /// <summary>
        /// GPMode selects the runGPMode branch (0, 1 or 2); OCMode is only stored and returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// -1 means not found. The constructor sets vtt to the table position and vttVol to the
        /// Volt key of the voltage whose label contains "VTT", and runGPMode only rewrites that
        /// voltage when both are non-negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string mb = "";
        /// <summary>
        /// BIOS text of the "Adjust GPU Engine Frequency" item, fetched by the constructor.
        /// getVol(GPURatio) strips "MHz" and parses the rest when the CMOS mode test does not apply
        /// and the text is not "Auto".
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Display lists that buildTable fills and getVolCount copies out. csFanCtl positions match
        /// FanControlPosToValue, and csPhase2To6 also turns a phase state into text in getPhase.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();                     // Vcore
        List<string> csPhase2To6 = new List<string>();                  // DrMOS
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed byte lists built once by buildPhaseLimit and buildPhaseConfig; apsconfig goes to
        /// the regulator helper for the auto-phase check and for phase writes.
        /// </summary>
        List<byte> apslimit = new List<byte>(); // CPU Vcore
        List<byte> apsconfig = new List<byte>();  // CPU Vcore
        /// <summary>
        /// Per-fan RPM limits, indexed 0 to 4 once initFanLimit has run. get/setFanLimit index the
        /// list directly, so a fan id outside the filled range throws.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Fan-controller defaults captured at construction. Index 0 is the fan-mode byte; 1–4, 5–8
        /// and 9–12 are min speed, max speed, low temp and high temp for CPU, System1 and System2;
        /// 13–15 are their control positions.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Defaults of the second monitor: index 0 for the chipset fan and index 1 for System2, as
        /// read by getDefaultFanControl.
        /// </summary>
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the core-ratio and core-frequency fallbacks clear and refill from the
        /// turbo ratio limits.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by ref to every GetBIOS and GetBIOSB call, including the
        /// constructor's lookup, so they all share it.
        /// </summary>
        List<string> slTemp = new List<string>();
        int MBID = 0;
        int MBVER = 0;
        /// <summary>
        /// Vendor tag found by getNBVender in the board string given to the constructor, or empty;
        /// SystemInfor returns it for CPU_INFO and MAINBOARD_AUX_VENDOR.
        /// </summary>
        string sMB = "";
        public MS7721_7(string _sMB)
        {
            // sMB has to be known first because the comm service, the CPU object and later
            // SystemInfor(CPU_INFO) all use it.
            sMB = getNBVender(_sMB);
            // The comm service is built before the objects that receive it (the CPU object and the
            // DDR timing object) and before any PCI, MSR or CMOS access in this class.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("AMD", sMB, 1, 0, 0, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 2);
            read_INI = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            Cass_MSIWMIService = new Class.Class_MSIWMIService();
            // The CPU object builds the GPU ratio, CPU ratio and FSB tables for buildTable, so it
            // must exist before the tables are built below.
            this.CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(this.Class_PELRAVELCommService, this.Class_MSICPUService, "7721", "7", sMB);
            this.ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(this.Class_PELRAVELCommService, this.Class_MSISMBService, this.Class_PELRAVELSuperIOService, this.Class_MSIBIOSDataService, SystemInfor((int)SYS.INFO.DDR_VENDER), 2, false);
            this.uP1618 = new CommandCenter.UPI.uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);

            // Retries the BIOS lookup until it reports the item found with a nonempty value.
            // Trace: index goes 0..6, and the check after the seventh call (index 6 > 5) breaks,
            // so there are at most seven calls. Each call is followed by
            // Thread.CurrentThread.Join(100), a 100 ms block of this thread, which adds about 0.7
            // s in the worst case. GPUEngine may still be empty afterwards.
            bool control = false;
            int index = 0;
            while (!control || GPUEngine == "")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref control);
                Thread.CurrentThread.Join(100);
                if (index > 5)
                    break;
                index++;
            }
            // Calls buildTable for the integers 0 to 60 on worker threads. Each case of buildTable
            // writes only its own lists, which keeps the concurrent calls from touching the same
            // List.
            Parallel.For(0, 61, (i) =>
            {
                buildTable(i);
            });
            // Scans every Volt key from CPU_NB up to VTT by numeric value and keeps the last one
            // whose label contains "VTT". getVol with bHWAction true reads that voltage's current
            // position into vtt, so VTT must stay the highest Volt member for the scan to cover
            // all of them.
            for (int i = (int)Volt.CPU_NB; i <= (int)Volt.VTT; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // Phase byte lists and the Super I/O defaults are loaded last; getDefaultFanControl,
            // getDefaultFanTempControl and GetDefaultFanMode index DefaultValue and
            // hw1DefaultValue and depend on this.
            buildPhaseLimit();
            buildPhaseConfig();
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Walks the vendor item enum from 0 to Total inclusive and returns the description of the
        /// first item found as a substring of MB, so earlier items win when several match; returns
        /// "" when none matches.
        /// </summary>
        public override string getNBVender(string MB)
        {
            for (int i = 0; i <= (int)Mainboard.sNBVenderItem.Total; i++)
            {
                if (MB.IndexOf(sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)i)) != -1)
                    return sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)i);
            }
            return "";
        }

        /// <summary>
        /// Builds the DDR timing object's ranges; this is a separate call from the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            this.ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when not given; both values are only stored here and returned by
        /// getMBID and getMBVER.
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
        /// Appends five fixed bytes; a second call would append them again rather than replace
        /// them.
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
        /// Appends the three bytes that checkCPUAutoPhase and setPhase1 pass to the regulator
        /// helper.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five limits of 1000 RPM; each further call adds five more, and indices 0–4 keep
        /// their current values.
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
        /// The two DDRTool keys take their ranges from the DDR timing object; every other timing
        /// key asks the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)DDRTool.Timing.DIMMFrequencyTarget || Timing == (int)DDRTool.Timing.TestDIMM)
                this.ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Reads through the DDR timing object; Channel defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string strVal = "";
            strVal = this.ddrtiming.GetValue(Timing, Channel);
            return strVal;
        }

        public override void SetChannel(int iChannel)
        {
            this.ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// Writes through the timing object's setter for the given channel (default 0).
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            this.ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return this.ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Works out the memory ratio and clock from a divider code in PCI config space. It sets
        /// ratio by reference and returns ratio times blck, or 0 for codes it does not list.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint[] cpuinfo = new uint[4];
            // CPUID leaf 1 fills cpuinfo; EAX is masked with 0xFF0FF0, which keeps bits 4–11 and
            // 16–23 and ignores the rest.
            Class_MSICPUService.CPUID(ref cpuinfo, 1);
            int temp = 0;
            uint cpuid = 0;
            if (cpuinfo != null)
                cpuid = cpuinfo[0] & 0xFF0FF0;
            // temp becomes 1 to 4 for the four listed masked values and stays 0 otherwise; only
            // temp 2 changes which register is read below.
            if (cpuid == 0x610F00)
                temp = 1;
            else if (cpuid == 0x610F30)
                temp = 2;
            else if (cpuid == 0x630F00 || cpuid == 0x630F80)
                temp = 3;
            else if (cpuid == 0x700F00)
                temp = 4;
            // Clears the low three bits of the value at 0x10C and writes it back, so the selector
            // is at 0 before the first read of 0x094.
            UInt32 val = Class_PELRAVELCommService.readPCICFG(0x0, 0x1, 0x18, 0x10C) & 0xF8;
            Class_PELRAVELCommService.writePCICFG(0x0, 0x1, 0x18, 0x10C, val);
            uint p1_ndiv = 0;
            // Only the low five bits are kept as the divider code used by the switch.
            p1_ndiv = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, 0x094);
            p1_ndiv &= 0x1F;
            // A code of 0 means the first selection gave nothing. The method then writes selector
            // 1 and reads 0x194 when temp is 2, or writes selector 3 and rereads 0x094 otherwise,
            // and masks the result to five bits again.
            if (p1_ndiv == 0)
            {
                if (temp == 2)
                {
                    val |= 0x01;
                    Class_PELRAVELCommService.writePCICFG(0x0, 0x1, 0x18, 0x10C, val);
                    p1_ndiv = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, 0x194);
                }
                else
                {

                    val |= 0x03;
                    Class_PELRAVELCommService.writePCICFG(0x0, 0x1, 0x18, 0x10C, val);
                    p1_ndiv = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, 0x094);
                }
                p1_ndiv &= 0x1F;
            }
            int actualCPUFrequency = 0;
            try
            {
                // Each code fixes ratio and applies one of two formulas. Codes other than those
                // listed leave ratio untouched and return 0.
                switch (p1_ndiv)
                {
                    case 2:
                        ratio = 1;
                        // ratio * 2 * 10000 * blck / 10000 is simply 2 * ratio * blck; for code 6
                        // (ratio 4) with blck 100 that is 800.
                        actualCPUFrequency = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 4:
                        ratio = 2.5;
                        // This form uses 13333 instead of 10000: for code 4 (ratio 2.5) with blck
                        // 100, (66665 + 5) * 100 / 10000 = 666.7, truncated to 666.
                        actualCPUFrequency = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000));
                        break;
                    case 6:
                        ratio = 4;
                        actualCPUFrequency = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 10:
                        ratio = 4;
                        actualCPUFrequency = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000));
                        break;
                    case 14:
                        ratio = 5;
                        actualCPUFrequency = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000));
                        break;
                    case 18:
                        ratio = 8;
                        actualCPUFrequency = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 22:
                        ratio = 7;
                        actualCPUFrequency = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000));
                        break;
                    case 25:
                        ratio = 10.5;
                        actualCPUFrequency = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 26:
                        ratio = 8;
                        actualCPUFrequency = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000));
                        break;
                    // Code 31 sets ratio to 12 but assigns no frequency, so the method returns 0
                    // for it.
                    case 31:
                        ratio = 12;
                        break;
                }
            }
            catch (Exception)
            {
                actualCPUFrequency = 0;
            }
            return actualCPUFrequency;
        }

        /// <summary>
        /// Reads the MSR and takes EDX bits 17–22. For example, EDX = 0x00040000 gives (0x40000
        /// &gt;&gt; 17) &amp; 0x3F = 2, so the result is true; the result is false only when that
        /// field is 0.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint eax = 0;
            uint edx = 0;
            eax = Class_PELRAVELCommService.readMSR(0xC0010071, ref edx);
            int num = (int)edx;
            int max_ratio = num >> 17 & 0x003F;
            return max_ratio > 0;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying: a 99.8 clock and a 36.5 multiplier
        /// give 99 * 36 = 3564. The multiplier is the cached one, so it stays 0 until a
        /// getCPUMutilper or getCPUsetMutilper call with bHWAction true has stored a value.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int coreFrequency = ((int)getCPUClock() * (int)getCPUMutilper());
            return coreFrequency;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// The local starts at 0, so 0 is returned if the CPU service leaves it unchanged.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float m_DefaultCpuMutilper = 0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref m_DefaultCpuMutilper);
            return m_DefaultCpuMutilper;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Appends one default limit per core, read under the 1-based keys "Core1Raiolimit",
        /// "Core2Raiolimit" and so on. The list is not cleared first, so the caller must pass an
        /// empty list. The core count is fetched afresh here and also refreshes m_CoreNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float limit = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref limit);
                value.Add(limit);
            }
        }

        /// <summary>
        /// The only writer of m_CoreNo and m_ThreadNo. It must run before getCoreTemperature,
        /// getDefaultCPUTurboRatio, the turbo ratio query and the per-core setters, which all read
        /// m_CoreNo.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            List<int> csCoreTemp = new List<int>();
            csCoreTemp = Class_MSICPUService.getCoreTemperature(this.m_CoreNo);
            return csCoreTemp;
        }

        /// <summary>
        /// bIsP67 is not used here. The CPU service fills TurboRatioLimit for m_CoreNo cores and
        /// returns the maximum turbo ratio through a ref local.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(this.m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)MaxTurboRatio;
        }

        /// <summary>
        /// Clears the list and then gives every core the same value: getVolDefault(CPURatio)
        /// returns a position in vt.Multiplier, and the multiplier at that position is added once
        /// per cached core.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < this.m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)this.getVolDefault((int)Volt.CPURatio)]);
            }
        }

        /// <summary>
        /// getCPUClock ignores its flag and always asks the CPU service, so this is a live reading.
        /// </summary>
        public override double GetCurrentBaseClock()
        {
            return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Uses the clock service's per-core ratios. An empty list, or a negative first entry, is
        /// taken as no data.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lstCurrentCoreRatio = new List<double>();

            lstCurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // Fallback: refreshes the turbo ratio limits from hardware into TurboRatio and takes
            // its entries in order, one per core, for up to eight cores. For example, iCoreNo = 2
            // yields TurboRatio[0] and TurboRatio[1].
            if (lstCurrentCoreRatio.Count == 0 || lstCurrentCoreRatio[0] < 0)
            {
                lstCurrentCoreRatio.Clear();
                TurboRatio.Clear();

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    lstCurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    lstCurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    lstCurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    lstCurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    lstCurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    lstCurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    lstCurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    lstCurrentCoreRatio.Add(TurboRatio[7]);
            }
            return lstCurrentCoreRatio;
        }
        /// <summary>
        /// Same rule as GetCurrentCoreRatio; the fallback multiplies each turbo ratio by the base
        /// clock, so a ratio of 38 at a clock of 100 gives 3800.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lstCurrentCoreFrequency = new List<double>();

            lstCurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (lstCurrentCoreFrequency.Count == 0 || lstCurrentCoreFrequency[0] < 0)
            {
                lstCurrentCoreFrequency.Clear();
                TurboRatio.Clear();

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    lstCurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    lstCurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    lstCurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    lstCurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    lstCurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    lstCurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    lstCurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    lstCurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock());
            }
            return lstCurrentCoreFrequency;
        }

        /// <summary>
        /// Returns 0, so setVol1 subtracts nothing for it; getVCoreVID below does the same.
        /// </summary>
        public override long checkOVSwitch()
        {
            return 0;
        }
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// The offset is read through the regulator helper at slave 0x20 with a second argument of
        /// 0.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }



        /// <summary>
        /// Returns the cached temperature for a Temp key; only CPU and SYSTEM are read from the
        /// Super I/O chip, and only on refresh.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ret = 0;
            switch (Temp)
            {
                // CPU and system temperatures come from Super I/O registers 0x72 and 0x76.
                case (int)MS7721_7.Temp.CPU:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.CPU) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x72);
                    ret = m_CPUTemp;
                    break;
                case (int)MS7721_7.Temp.SYSTEM:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.SYSTEM) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    ret = m_SYSTemp;
                    break;
                // NB is always 0; MB and MAX are queried from the CPU service on every call,
                // whatever bHWAction is.
                case (int)MS7721_7.Temp.NB:
                    ret = 0;
                    break;
                case (int)MS7721_7.Temp.MB:
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)MS7721_7.Temp.MAX:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // The Temp.DrMOS keys are not read from any device: a refresh stores fixed
                // numbers, 20 for the first and then 5 more for each following key, up to 65.
                case (int)MS7721_7.Temp.DrMOS1:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS1) != "")
                        m_MOSTemp1 = 20;
                    ret = m_MOSTemp1;
                    break;
                case (int)MS7721_7.Temp.DrMOS2:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS2) != "")
                        m_MOSTemp2 = 25;
                    ret = m_MOSTemp2;
                    break;
                case (int)MS7721_7.Temp.DrMOS3:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS3) != "")
                        m_MOSTemp3 = 30;
                    ret = m_MOSTemp3;
                    break;
                case (int)MS7721_7.Temp.DrMOS4:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS4) != "")
                        m_MOSTemp4 = 35;
                    ret = m_MOSTemp4;
                    break;
                case (int)MS7721_7.Temp.DrMOS5:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS5) != "")
                        m_MOSTemp5 = 40;
                    ret = m_MOSTemp5;
                    break;
                case (int)MS7721_7.Temp.DrMOS6:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS6) != "")
                        m_MOSTemp6 = 45;
                    ret = m_MOSTemp6;
                    break;
                case (int)MS7721_7.Temp.DrMOS7:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS7) != "")
                        m_MOSTemp7 = 50;
                    ret = m_MOSTemp7;
                    break;
                case (int)MS7721_7.Temp.DrMOS8:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS8) != "")
                        m_MOSTemp8 = 55;
                    ret = m_MOSTemp8;
                    break;
                case (int)MS7721_7.Temp.DrMOS9:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS9) != "")
                        m_MOSTemp9 = 60;
                    ret = m_MOSTemp9;
                    break;
                case (int)MS7721_7.Temp.DrMOS10:
                    if (bHWAction && SystemInfor((int)MS7721_7.Temp.DrMOS10) != "")
                        m_MOSTemp10 = 65;
                    ret = m_MOSTemp10;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Clears csItem and fills it with display strings for the given key. Table-backed keys
        /// return the table length; the list-backed keys (PLL, fan threshold, phase and
        /// fan-control) leave nCount at 0, so callers should use csItem.Count for those. A key with
        /// no case returns 0 and an empty list.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int nCount = 0;
            string Temp;
            switch (Vol)
            {
                // Ratios and clocks are printed with one decimal, e.g. 36 becomes "36.0".
                case (int)Volt.GPURatio:
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.PLL:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)Volt.CPURatio:
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.CPUREFCLK:
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.CPU_NB:
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // A table value of -1 is shown as "Auto"; the argument given to Format is
                        // ignored because the format string has no placeholder.
                        if (vt.Vol1[i] == -1)
                            Temp = String.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            Temp = String.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.CPU:
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.SYS:
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.VDDG_CCD:
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.VDDP_1_8:
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.VTT:
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                // These five keys share one DDRRef table, so they get identical item lists.
                case (int)Volt.CPU_VSIN:
                case (int)Volt.ODT:        // VDDG_IOD  
                case (int)Volt.DRAMREF:
                case (int)Volt.GFX_VOL:
                case (int)Volt.DRAMREFCH2:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        Temp = String.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.DDRRefCH5:
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            Temp = String.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            Temp = String.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, Temp);
                    }
                    break;
                case (int)Volt.FAN_Threshold:
                    for (int i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)Volt.PhaseCPU:
                    for (int i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Volt.DrMOSPhase:
                case (int)Volt.DrMOSPhaseCntl:
                case (int)Volt.DrMOSCurrentCntl:
                case (int)Volt.DrMOSLoadLine:
                case (int)Volt.DrMOSCurrent:
                    for (int i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                // SP1 and SP3 control keys can share this switch with Volt keys because the enums
                // start from different bases and their values never coincide.
                case (int)Volt.FanManual:
                case (int)SP1.CONTROL.SYSTEM1:
                case (int)SP1.CONTROL.SYSTEM2:
                case (int)SP3.CONTROL.CHIPSET:
                case (int)SP3.CONTROL.System2:
                    for (int i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return nCount;
        }

        /// <summary>
        /// The flag is ignored; every call queries the CPU service's core clock.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double coreClock = 0;
            coreClock = Class_MSICPUService.getCoreClock();
            return coreClock;
        }

        /// <summary>
        /// fsb is truncated to an int before it is passed on, so 100.7 becomes 100; the method
        /// returns false whatever the service does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_MSICPUService.setCPUClock((int)Convert.ToDouble(fsb));
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(this.m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(this.m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// A refresh needs both bHWAction and a nonempty label; 0xFFFF from the chip is reported as
        /// 0 RPM.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction) if (SystemInfor((int)Cooling.FAN_CPU) != "") m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)SP1.FAN.CPU);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction) if (SystemInfor((int)Cooling.FAN_SYS1) != "") m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)SP1.FAN.SYSTEM1);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction) if (SystemInfor((int)Cooling.FAN_SYS2) != "") m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)SP1.FAN.SYSTEM2);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            // System fans 3 and 4 come from the second hardware monitor (hw1) at indices 0x16 and
            // 0x18, not from the SP1 fan keys.
            if (bHWAction) if (SystemInfor((int)Cooling.FAN_SYS3) != "") m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction) if (SystemInfor((int)Cooling.FAN_SYS4) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }
        /// <summary>
        /// Always stores and returns 0.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the selected voltage divided by VOLT_UNIT and, on a refresh, puts the matching
        /// table position into pos1. pos1 is 0 when nothing is read, and -1 when a register byte is
        /// not in the code table; in that case the cached value is kept.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float m_Vol = 0;
            byte Setting = 0;
            switch (Vol)
            {
                // GPU clock, in the same scale as the voltages, so the final division returns the
                // plain number.
                case (int)Volt.GPURatio:
                    if (bHWAction && SystemInfor((int)Volt.GPURatio) != "")
                    {
                        try
                        {
                            string BIOS_GPUClock = "";
                            int GPUClockMode = getCMOSFunc((int)SP1.CMOS.GPUCLOCK_MODE, ref BIOS_GPUClock);
                            // The BIOS text gathered by the constructor replaces whatever the CMOS
                            // call wrote into BIOS_GPUClock.
                            BIOS_GPUClock = GPUEngine;
                            // Mode values 0x7F and 0 skip the calculation and fall through to the
                            // BIOS text or the CPU service's IGD frequency.
                            if (GPUClockMode != 0x7F && GPUClockMode > 0)
                            {
                                // The same CPUID masking as in GetDRAMFrequency picks temp 1–4.
                                // temp 3 and 4 read the SMU word at 0xC0500000 instead of
                                // 0xFF000000.
                                uint[] cpuinfo = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuinfo, 0x00000001);
                                int temp = 0;
                                uint cpuid = 0;
                                if (cpuinfo != null)
                                {
                                    cpuid = cpuinfo[0] & 0xFF0FF0;
                                }
                                if (cpuid == 0x610F00)
                                    temp = 1;
                                else if (cpuid == 0x610F30)
                                    temp = 2;
                                else if (cpuid == 0x630F00 || cpuid == 0x630F80)
                                    temp = 3;
                                else if (cpuid == 0x700F00)
                                    temp = 4;

                                uint baseAddr = 0xFF000000;
                                if (temp == 3 || temp == 4)
                                    baseAddr = 0xC0500000;
                                // did is bits 1–6 of the SMU word. The clock is (did + 16) times
                                // the base clock, so did 12 with a base of 100 gives 2800.
                                uint did = (uint)((Class_MSICPUService.READ_SMU(baseAddr) >> 1) & 0x3F);
                                float clk = (float)(did + 0x10) * (float)getCPUClock(true);
                                uint cof = 0, refdiv;
                                if (temp == 1 || temp == 2)
                                    cof = (uint)(Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (temp == 3)
                                    cof = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7F;
                                else if (temp == 4)
                                {
                                    refdiv = (uint)(Class_MSICPUService.READ_SMU(0xC0107064) >> 24) & 0xFF;
                                    refdiv |= (uint)(Class_MSICPUService.READ_SMU(0xC0107068) << 8) & 0xFFFFFF00;
                                    cof = (refdiv & 0x00003F80) >> 7;
                                }
                                // clk * 10000 / (mode * 25), then rounded to the nearest hundred
                                // and divided by 100. With clk 2800 and mode 15: 28000000 / 375 =
                                // 74666, remainder 66 ≥ 50 gives 74766, and 74766 / 100 = 747.
                                // With mode 16 the result is exactly 700.
                                int retGPUClock = (int)clk * 10000 / (GPUClockMode * 25);
                                if (!(retGPUClock % 100 < 50))
                                    retGPUClock += 100;
                                retGPUClock /= 100;
                                m_GPUFrequency = (retGPUClock * VOLT_UNIT);
                            }
                            else if (BIOS_GPUClock != "Auto" && !String.IsNullOrEmpty(BIOS_GPUClock))
                            {
                                // "900MHz" becomes 900 and is stored as 900 * VOLT_UNIT; text that
                                // float.Parse rejects throws and lands in the catch, which stores
                                // 0.
                                BIOS_GPUClock = BIOS_GPUClock.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(BIOS_GPUClock) * VOLT_UNIT;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * VOLT_UNIT;
                        }
                        catch (Exception Err)
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    m_Vol = m_GPUFrequency;
                    break;
                case (int)Volt.CPU_NB:
                    if (bHWAction && SystemInfor((int)Volt.CPU_NB) != "")
                    {
                        // A register value of 0 is read as 128 because this table's codes run from
                        // 128 upward, which makes 0 land on position 0.
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                        if (Setting == 0)
                            Setting = 128;
                        // IndexOf gives -1 for a code not in the table; pos1 is returned as -1 and
                        // m_Vol1 keeps its old value.
                        pos1 = vt.Vol1ToSMBVal.IndexOf(Setting);
                        if ((pos1 >= 0) && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];
                    }
                    m_Vol = m_Vol1;
                    break;
                case (int)Volt.CPU:
                    if (bHWAction && SystemInfor((int)Volt.CPU) != "")
                    {
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (Setting == 0)
                            Setting = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(Setting);
                        if ((pos1 >= 0) && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    m_Vol = m_Vol2;
                    break;
                case (int)Volt.SYS:
                    if (bHWAction && SystemInfor((int)Volt.SYS) != "")
                    {
                        // For this table and VDDP_1_8, a read of 128 is treated as 0; code 128 is
                        // not in these tables, and 0 sits at position 31, just after the 31 codes
                        // 159..129.
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (Setting == 128)
                            Setting = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(Setting);
                        if ((pos1 >= 0) && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    m_Vol = m_Vol3;
                    break;
                case (int)Volt.VDDG_CCD:
                    if (bHWAction && SystemInfor((int)Volt.VDDG_CCD) != "")
                    {
                        // Two GPIO output bits select one of four table positions: neither set
                        // gives 0, only the first gives 1, only the second gives 2, both give 3.
                        // setVol writes the same pairs, so reads and writes agree.
                        bool l_gpio46 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x00, 0x01));
                        bool l_gpio53 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x00, 0x02));
                        if (l_gpio46 == false && l_gpio53 == false)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }
                        if (l_gpio46 == true && l_gpio53 == false)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }
                        if (l_gpio46 == false && l_gpio53 == true)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (l_gpio46 == true && l_gpio53 == true)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }
                    }
                    m_Vol = m_Vol4;
                    break;
                case (int)Volt.VDDP_1_8:
                    if (bHWAction && SystemInfor((int)Volt.VDDP_1_8) != "")
                    {
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (Setting == 128)
                            Setting = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(Setting);
                        if ((pos1 >= 0) && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    m_Vol = m_Vol5;
                    break;
                case (int)Volt.VTT:
                    if (bHWAction && SystemInfor((int)Volt.VTT) != "")
                    {
                        // The position comes straight from the Super I/O service's VRAM reading
                        // and is accepted only if it lies inside vt.Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if ((pos1 >= 0) && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    m_Vol = m_Vol6;
                    break;
                case (int)Volt.CPU_VSIN:
                    if (bHWAction && SystemInfor((int)Volt.CPU_VSIN) != "")
                    {
                        // Code 0x40 is not in the reference table (it jumps from 63 to 65), so a
                        // read of 0x40 is treated as 0, position 63, the default.
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (Setting == 0x40)
                            Setting = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Setting);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    m_Vol = m_RefVol1;
                    break;
                case (int)Volt.GFX_VOL:
                    if (bHWAction && SystemInfor((int)Volt.GFX_VOL) != "")
                    {
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (Setting == 0x40)
                            Setting = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Setting);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    m_Vol = m_RefVol2;
                    break;
                case (int)Volt.ODT:        // VDDG_IOD
                    if (bHWAction && SystemInfor((int)Volt.ODT) != "")
                    {
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (Setting == 0x40)
                            Setting = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Setting);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    m_Vol = m_RefVol3;
                    break;
                case (int)Volt.DRAMREF:
                    if (bHWAction && SystemInfor((int)Volt.DRAMREF) != "")
                    {
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (Setting == 0x40)
                            Setting = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Setting);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    m_Vol = m_RefVol4;
                    break;
                case (int)Volt.DDRRefCH5:
                    if (bHWAction && SystemInfor((int)Volt.DDRRefCH5) != "")
                    {
                    }
                    // No read is made for this key; the cached m_RefVol5 is returned as it is.
                    m_Vol = m_RefVol5;
                    break;
                case (int)Volt.DRAMREFCH2:
                    if (bHWAction && SystemInfor((int)Volt.DRAMREFCH2) != "")
                    {
                        Setting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (Setting == 0x40)
                            Setting = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Setting);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    m_Vol = m_RefVol6;
                    break;
                case (int)Cooling.VCCSA:
                    if (bHWAction && SystemInfor((int)Cooling.VCCSA) != "")
                    {
                        // Hardware-monitor voltages are stored raw and scaled at the end: raw *
                        // 100 / VOLT_UNIT, so a raw 1100 returns 1.1.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25);
                    }
                    m_Vol = m_HWVol1 * 100;
                    break;
                case (int)Cooling.VDIMM:
                    if (bHWAction && SystemInfor((int)Cooling.VDIMM) != "")
                    {
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22);
                    }
                    m_Vol = m_HWVol2 * 100;
                    break;
                case (int)Cooling.VCORE:
                    if (bHWAction && SystemInfor((int)Cooling.VCORE) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    m_Vol = m_HWVol3 * 100;
                    break;
                case (int)Cooling.V12:
                    if (bHWAction && SystemInfor((int)Cooling.V12) != "")
                    {
                        // The 12 V channel is raw / 1000 * 995; a raw 12100 gives 12039.5, which
                        // getVol returns as about 12.04.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11) / (float)1000 * (float)995;
                    }
                    m_Vol = m_HWVol4 * 100;
                    break;
            }
            // Every branch ends here, so the table entries, the GPU clock and the raw sensor
            // values all come out divided by 100000.
            return (m_Vol / VOLT_UNIT);
        }

        /// <summary>
        /// Returns the default position in the key's table, or -1 if the default is not found or
        /// the key has no case; it never touches the hardware.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case (int)Volt.CPURatio:
                    string BIOS_MUL = "";
                    byte MULVal = getCMOSFunc((int)SP1.CMOS.CPU_ADVANCE_MULTIPLIER, ref BIOS_MUL);
                    // A CMOS multiplier above 60 falls back to the cached current multiplier;
                    // otherwise the CMOS byte itself is looked up in vt.Multiplier.
                    if (MULVal > 60)
                    {
                        ret = vt.Multiplier.IndexOf(getCPUMutilper());
                    }
                    else
                        ret = vt.Multiplier.IndexOf(MULVal);
                    break;
                case (int)Volt.CPU_NB:
                    // Code 128 is the first code in the CPU_NB and CPU tables, so this gives 0;
                    // Vol3's code 0 gives position 31.
                    ret = vt.Vol1ToSMBVal.IndexOf(128);
                    break;
                case (int)Volt.CPU:
                    ret = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)Volt.SYS:
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)Volt.VDDG_CCD:
                    // 150000 is position 1 of the four-entry Vol4 table, and position 200 of Vol6,
                    // where (0 * 400 + 90000) * 5 / 3 = 150000.
                    ret = vt.Vol4.IndexOf(150000);
                    break;
                case (int)Volt.VDDP_1_8:
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)Volt.VTT:
                    ret = vt.Vol6.IndexOf(150000);
                    break;
                case (int)Volt.CPU_VSIN:
                case (int)Volt.ODT:
                case (int)Volt.DRAMREF:
                case (int)Volt.DRAMREFCH2:
                case (int)Volt.GFX_VOL:
                    // Code 0 is the last code of the descending first run 63..0, so the reference
                    // default is position 63, value 75000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Volt.DDRRefCH5:
                    ret = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// pos must be a valid index into the key's table, because the lists are indexed directly.
        /// Keys with no case, CPUREFCLK and DRAMREFCH2 never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bwarning = false;
            switch (Vtype)
            {
                case (int)Volt.CPUREFCLK:
                    break;
                case (int)Volt.CPU_NB:
                    // Only CPU_NB has a lower bound, and it skips entries at or below 0, so the -1
                    // "Auto" entry never warns.
                    if ((vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper) ||
                        ((vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower) && (vt.Vol1[pos] > 0)))
                        bwarning = true;
                    break;
                case (int)Volt.CPU:
                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bwarning = true;
                    break;
                case (int)Volt.SYS:
                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bwarning = true;
                    break;
                // Vol4 holds 135000 to 180000, far below 999999, so no Vol4 position warns.
                case (int)Volt.VDDG_CCD:
                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bwarning = true;
                    break;
                case (int)Volt.VDDP_1_8:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bwarning = true;
                    break;
                case (int)Volt.VTT:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bwarning = true;
                    break;
                case (int)Volt.CPU_VSIN:
                case (int)Volt.ODT:
                case (int)Volt.DRAMREF:
                case (int)Volt.GFX_VOL:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bwarning = true;
                    break;
                case (int)Volt.DDRRefCH5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bwarning = true;
                    break;
                case (int)Volt.DRAMREFCH2:
                    bwarning = false;
                    break;
            }
            return bwarning;
        }

        /// <summary>
        /// For each key, maxIndex becomes the position of the entry closest to the upper limit and
        /// minIndex the position of the one closest to the lower limit. OrderBy is stable, so on a
        /// tie the earlier entry wins. First() throws on an empty sequence, so the key's table must
        /// already be built. The bup, upIndex, upNum, blower, lowerIndex and lowerNum locals do not
        /// affect the result.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Volt.CPUREFCLK:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)Volt.CPU_NB:
                    bool bup = true;
                    int upIndex = (int)Volt.CPU_NB;
                    int upNum = (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                    bool blower = true;
                    int lowerIndex = (int)Volt.CPU_NB;
                    int lowerNum = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                    // The entry nearest 203650 becomes the upper position; the one nearest 103900
                    // becomes the lower position.
                    int iMinVol1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(203650, p)).First();
                    if (vt.Vol1.IndexOf(iMinVol1) > -1)
                        maxIndex = vt.Vol1.IndexOf(iMinVol1);
                    else
                        maxIndex = 0;
                    int iMaxVol1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(103900, p)).First();
                    if (vt.Vol1.IndexOf(iMaxVol1) > -1)
                        minIndex = vt.Vol1.IndexOf(iMaxVol1);
                    else
                        minIndex = 0;
                    break;
                case (int)Volt.CPU:
                    bup = true;
                    upIndex = (int)Volt.CPU;
                    upNum = (int)VOLTAGE_THRESHOLD.Vol2_Upper;
                    blower = true;
                    lowerIndex = (int)Volt.CPU;
                    lowerNum = (int)VOLTAGE_THRESHOLD.Vol2_Lower;
                    int iMinVol2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(179510, p)).First();
                    if (vt.Vol2.IndexOf(iMinVol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(iMinVol2);
                    else
                        maxIndex = 0;
                    int iMaxVol2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(74600, p)).First();
                    if (vt.Vol2.IndexOf(iMaxVol2) > -1)
                        minIndex = vt.Vol2.IndexOf(iMaxVol2);
                    else
                        minIndex = 0;
                    break;
                case (int)Volt.SYS:
                    bup = true;
                    upIndex = (int)Volt.SYS;
                    upNum = (int)VOLTAGE_THRESHOLD.Vol3_Upper;
                    blower = true;
                    lowerIndex = (int)Volt.SYS;
                    lowerNum = (int)VOLTAGE_THRESHOLD.Vol3_Lower;
                    // Worked case for Vol3: the second run is 110000 + cnt * 116400 / 127. cnt 77
                    // gives 180573 (off by 127) and cnt 78 gives 181489 (off by 789), so maxIndex
                    // = 31 + 77 = 108.
                    int iMinVol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(180700, p)).First();
                    if (vt.Vol3.IndexOf(iMinVol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(iMinVol3);
                    else
                        maxIndex = 0;
                    int iMaxVol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.Vol3.IndexOf(iMaxVol3) > -1)
                        minIndex = vt.Vol3.IndexOf(iMaxVol3);
                    else
                        minIndex = 0;
                    break;
                // This key reports positions 0 and 0 without looking at the table.
                case (int)Volt.VDDG_CCD:
                    maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)Volt.VDDP_1_8:
                    bup = true;
                    upIndex = (int)Volt.VDDP_1_8;
                    upNum = (int)VOLTAGE_THRESHOLD.Vol5_Upper;
                    blower = true;
                    lowerIndex = (int)Volt.VDDP_1_8;
                    lowerNum = (int)VOLTAGE_THRESHOLD.Vol5_Lower;
                    int iMinVol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180700, p)).First();
                    if (vt.Vol5.IndexOf(iMinVol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(iMinVol5);
                    else
                        maxIndex = 0;
                    int iMaxVol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.Vol5.IndexOf(iMaxVol5) > -1)
                        minIndex = vt.Vol5.IndexOf(iMaxVol5);
                    else
                        minIndex = 0;
                    break;
                case (int)Volt.VTT:
                    bup = true;
                    upIndex = (int)Volt.VTT;
                    upNum = (int)VOLTAGE_THRESHOLD.Vol6_Upper;
                    blower = true;
                    lowerIndex = (int)Volt.VTT;
                    lowerNum = (int)VOLTAGE_THRESHOLD.Vol6_Lower;
                    int iMinVol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First();
                    if (vt.Vol6.IndexOf(iMinVol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(iMinVol6);
                    else
                        maxIndex = 0;
                    int iMaxVol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First();
                    if (vt.Vol6.IndexOf(iMaxVol6) > -1)
                        minIndex = vt.Vol6.IndexOf(iMaxVol6);
                    else
                        minIndex = 0;
                    break;
                case (int)Volt.CPU_VSIN:
                case (int)Volt.ODT:          // VDDG_IOD
                case (int)Volt.DRAMREF:
                case (int)Volt.GFX_VOL:
                    bup = true;
                    upIndex = (int)Volt.CPU_VSIN;
                    upNum = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
                    blower = true;
                    lowerIndex = (int)Volt.CPU_VSIN;
                    lowerNum = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                    int iMinVolRef = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef.IndexOf(iMinVolRef) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iMinVolRef);
                    else
                        maxIndex = 0;
                    int iMaxVolRef = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.DDRRef.IndexOf(iMaxVolRef) > -1)
                        minIndex = vt.DDRRef.IndexOf(iMaxVolRef);
                    else
                        minIndex = 0;
                    break;
                case (int)Volt.DDRRefCH5:
                    bup = true;
                    upIndex = (int)Volt.DDRRefCH5;
                    upNum = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
                    blower = true;
                    lowerIndex = (int)Volt.DDRRefCH5;
                    lowerNum = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                    int iMinVolRef5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef5.IndexOf(iMinVolRef5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iMinVolRef5);
                    else
                        maxIndex = 0;
                    int iMaxVolRef5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef5.IndexOf(iMaxVolRef5) > -1)
                        minIndex = vt.DDRRef5.IndexOf(iMaxVolRef5);
                    else
                        minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns |a - b| by squaring and taking the root, e.g. a = 180700 and b = 180573 give
        /// 127. Both arguments are cast to int first.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double d = Math.Pow(c, 2);
            double e = Math.Sqrt(d); ;
            return (int)e;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // The raw reading is divided by 1000, so 1200 becomes 1.2; this reads the same index,
            // 0x22, that getVol uses for VDIMM.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000f;
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000f * 2f;
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Scaled by 247/47: a raw 950 gives 0.95 * 5.255 ≈ 4.99.
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000f * 247f / 47f;
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Scaled by 220/20 = 11: a raw 1090 gives 11.99.
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000f * 220f / 20f;
            return m_12SensorVolt;
        }

        // VDD_SOC
        private void buildVolTable1()
        {
            // A CMOS byte of 0xFF means no stored value. The method then reads a CPU MSR instead,
            // moving to the next MSR number when CPUID 0x80000007 EDX bit 9 is set, and takes EAX
            // bits 9–15 as reg.
            int reg = Class_PELRAVELCommService.readCMOS(0x72, 0xBC);
            // MSR C001_0064
            if (reg == 0xFF)
            {
                uint Msr = 0xC0010064;
                uint[] cpuinfo = new uint[4];
                Class_MSICPUService.CPUID(ref cpuinfo, 0x80000007);
                if (((cpuinfo[3] & 0x200) >> 9) != 0)
                    Msr += 0x01;
                uint eax = 0, edx = 0;
                eax = Class_PELRAVELCommService.readMSR(Msr, ref edx);
                int num = (int)eax;
                reg = (num & 0xFE00) >> 9;
            }

            // Codes 128..187 (60 entries) are spread evenly from avs to avs + 18880. With reg 20:
            // avs = 155000 - 25000 + 6250 = 136250; code 129 gives 136250 + 18880 / 59 = 136570,
            // and code 187 gives 155130.
            long avs = 155000 - 1250 * reg + 6250;
            long limit_MIN = 128;
            long limit_MAX = 187;
            long _MIN = avs;
            long _MAX = avs + 18880;

            for (int i = (int)limit_MIN; i <= limit_MAX; i++)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add((_MIN) + (Math.Abs(i - limit_MIN) * (_MAX - _MIN) / (limit_MAX - limit_MIN)));
            }
        }
        // CPU core voltage
        private void buildVolTable2()
        {
            // reg is the MSR's EAX shifted right by 25, taken as a signed int, so a set top bit
            // makes reg negative and avs higher.
            uint Msr = 0xC0010073;
            uint eax = 0;
            uint edx = 0;
            eax = Class_PELRAVELCommService.readMSR(Msr, ref edx);
            int num = (int)eax;
            int reg = num >> 25;

            // Codes 128..160 (33 entries) step by 18880 / 32 = 590. With reg 20: avs = 124000,
            // code 129 gives 124590, and code 160 gives 142880.
            long avs = 155000 - 1250 * reg - 6000;
            long limit_MIN = 128;
            long limit_MAX = 160;
            long _MIN = avs;
            long _MAX = avs + 18880;

            for (int i = (int)limit_MIN; i <= limit_MAX; i++)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(_MIN + (Math.Abs(i - limit_MIN) * (_MAX - _MIN) / (limit_MAX - limit_MIN)));
            }
        }
        // DRAM Voltage
        private void buildVolTable3()
        {
            // Two runs: codes 159 down to 129 (31 entries) go from 81500 to 109000 with integer
            // division, e.g. code 158 gives 81500 + 27500 / 30 = 82416; then codes 0..127 go from
            // 110000 to 226400. That makes 159 entries, and code 0 sits at position 31.
            int cnt = 159;
            for (; cnt >= 129; cnt--)
            {
                vt.Vol3ToSMBVal.Add((byte)cnt);
                vt.Vol3.Add(81500 + Math.Abs((cnt - 159) * (109000 - 81500) / (129 - 159)));
            }

            cnt = 0;
            for (; cnt <= 127; cnt++)
            {
                vt.Vol3ToSMBVal.Add((byte)cnt);
                vt.Vol3.Add(110000 + (Math.Abs(cnt) * (226400 - 110000) / 127));
            }
        }
        // DRAM Voltage Extended
        private void buildVolTable4()
        {
            // One entry per GPIO pair decoded in getVol and written in setVol; position 1 (150000)
            // is what getVolDefault reports as the default.
            vt.Vol4.Add((135000));//CH4_0
            vt.Vol4.Add((150000));//CH4_1
            vt.Vol4.Add((165000));//CH5_0
            vt.Vol4.Add((180000));//CH5_1
        }
        // CPU-NB Voltage
        private void buildVolTable5()
        {
            // Same layout as Vol3: codes 159..129 give 78600 to 118600 (code 158 gives 79933),
            // then codes 0..127 give 120000 to 289300.
            int cnt = 159;
            for (; cnt >= 129; cnt--)
            {
                vt.Vol5ToSMBVal.Add((byte)cnt);
                vt.Vol5.Add((78600 + Math.Abs((cnt - 159) * (118600 - 78600) / (129 - 159))));
            }

            cnt = 0;
            for (; cnt <= 127; cnt++)
            {
                vt.Vol5ToSMBVal.Add((byte)cnt);
                vt.Vol5.Add((120000 + (Math.Abs(cnt) * 169300 / 127)));
            }
        }
        // DDR Voltage
        private void buildVolTable6()
        {
            long volt;

            // 508 entries with no register codes; position 0 gives (10000 * 5) / 3 = 16666,
            // position 200 gives 150000, and position 507 gives 354666.
            for (int cnt = 0; cnt < 508; cnt++)
            {
                volt = (((cnt - 200) * 400 + 90000) * 5 / 3);
                vt.Vol6.Add(volt);
            }
        }

        /// <summary>
        /// Fills the lists behind one Volt key; SystemInfor labels gate the voltage tables, so a
        /// key with an empty label leaves its table empty. Any other integer does nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Volt.GPURatio:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Volt.PLL:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)Volt.CPURatio:
                    // The second argument is true only when the CPU_INFO text, upper-cased, equals
                    // the compared string.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYS.INFO.CPU_INFO).ToUpper() == "Z68");
                    break;
                case (int)Volt.CPUREFCLK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Volt.CPU_NB:
                    if (SystemInfor((int)Volt.CPU_NB) != "") buildVolTable1();
                    break;
                case (int)Volt.CPU:
                    if (SystemInfor((int)Volt.CPU) != "") buildVolTable2();
                    break;
                case (int)Volt.SYS:
                    if (SystemInfor((int)Volt.SYS) != "") buildVolTable3();
                    break;
                case (int)Volt.VDDG_CCD:
                    if (SystemInfor((int)Volt.VDDG_CCD) != "") buildVolTable4();
                    break;
                case (int)Volt.VDDP_1_8:
                    if (SystemInfor((int)Volt.VDDP_1_8) != "") buildVolTable5();
                    break;
                case (int)Volt.VTT:
                    if (SystemInfor((int)Volt.VTT) != "") buildVolTable6();
                    break;
                case (int)Volt.CPU_VSIN:
                    if (SystemInfor((int)Volt.CPU_VSIN) != "") buildRefVolTable();
                    break;
                case (int)Volt.DDRRefCH5:
                    if (SystemInfor((int)Volt.DDRRefCH5) != "") buildRefVolTable5();
                    break;
                case (int)Volt.FAN_Threshold:
                    // Fifty entries: "100 rpm", "200 rpm" up to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        string Temp = i * 100 + " rpm";
                        csFanThreshold.Add(Temp);
                    }
                    break;
                case (int)Volt.PhaseCPU:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)Volt.DrMOSPhase:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Positions 0..3 mean 100, 75, 50 and 25, the same order FanControlPosToValue
                // uses.
                case (int)Volt.FanManual:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 43500 + (63 - code) * 500, ending at 75000 for code 0; codes
        /// 65..79 then go from 77500 in steps of 2500 to 112500. Code 64 is left out, which is why
        /// getVol maps a read of 0x40 to 0. The table has 79 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            int cnt;
            cnt = 63;
            for (; cnt >= 0; cnt--)
            {
                vt.DDRRefToSMBVal.Add((byte)cnt);
                vt.DDRRef.Add(43500 + Math.Abs((cnt - 63) * (75000 - 43500) / (0 - 63)));
            }

            cnt = 65;
            for (; cnt <= 79; cnt++)
            {
                vt.DDRRefToSMBVal.Add((byte)cnt);
                vt.DDRRef.Add(77500 + (Math.Abs(cnt - 65) * (112500 - 77500) / (79 - 65)));
            }
        }

        /// <summary>
        /// The regulator helper fills DDRRef5 from a 152000 starting value at VOLT_UNIT scale; no
        /// code list is built here.
        /// </summary>
        private void buildRefVolTable5()
        {
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, VOLT_UNIT);
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Returns the controller's position for the fan and writes its speed into CPUFanSpeed. SP1
        /// fans go to the first monitor, and the two SP3 fans go to the second monitor (hw1), with
        /// System2 addressed as 0x85. An unknown key returns 0 and leaves CPUFanSpeed unchanged.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            switch (Fan)
            {
                case (int)SP1.CONTROL.CPU:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl((int)SP1.FAN.CPU_CONTROL, ref CPUFanSpeed);
                    break;
                case (int)SP1.CONTROL.SYSTEM1:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl((int)SP1.FAN.SYSTEM_CONTROL1, ref CPUFanSpeed);
                    break;
                case (int)SP1.CONTROL.SYSTEM2:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl((int)SP1.FAN.SYSTEM_CONTROL2, ref CPUFanSpeed);
                    break;
                case (int)SP3.CONTROL.CHIPSET:
                    pos = Class_PELRAVELSuperIOService.hw1_getFanControl((int)SP3.FAN.CHIPSET_CONTROL, ref CPUFanSpeed);
                    break;
                case (int)SP3.CONTROL.System2:
                    pos = Class_PELRAVELSuperIOService.hw1_getFanControl((int)0x85, ref CPUFanSpeed);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// The SP3 keys also call the first monitor's getter; System3 reuses the chipset control
        /// address with the last flag set to true.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SP1.AUTOFAN.CPU:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)SP1.FAN.CPU_CONTROL, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)SP1.AUTOFAN.SYSTEM1:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)SP1.FAN.SYSTEM_CONTROL1, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)SP1.AUTOFAN.SYSTEM2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)SP1.FAN.SYSTEM_CONTROL2, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)SP3.AUTOFAN.CHIPSET:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)SP3.FAN.CHIPSET_CONTROL, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)SP3.AUTOFAN.System2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)SP3.AUTOFAN.System3:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)SP3.FAN.CHIPSET_CONTROL, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }




        /// <summary>
        /// Returns the control position saved at construction (DefaultValue 13–15, hw1DefaultValue
        /// 0–1); CPUFanSpeed is not touched.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            switch (Fan)
            {
                case (int)SP1.CONTROL.CPU:
                    pos = DefaultValue[13];
                    break;
                case (int)SP1.CONTROL.SYSTEM1:
                    pos = DefaultValue[14];
                    break;
                case (int)SP1.CONTROL.SYSTEM2:
                    pos = DefaultValue[15];
                    break;
                case (int)SP3.CONTROL.CHIPSET:
                    pos = hw1DefaultValue[0];
                    break;
                case (int)SP3.CONTROL.System2:
                    pos = hw1DefaultValue[1];
                    break;
            }
            return pos;
        }

        public override void setAutoFan()
        {
            // Writes the CPU control with 0x76 given for both value arguments.
            Class_PELRAVELSuperIOService.hw_setAutoFan((int)SP1.NUM_ADDR.CPU, 0x76, 0x76);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// The fan-mode register keeps two bits per fan: CPU in bits 0–1, System1 in bits 2–3,
        /// System2 in bits 4–5. Manual control sets the fan's pair to 11 and keeps the others, then
        /// writes the position. For example, mode 0x15 with CPU manual becomes (0x15 &amp; 0xFC) |
        /// 0x03 = 0x17.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte Fan_Mode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.NUM_ADDR);
            switch (Fan)
            {
                case (int)SP1.CONTROL.CPU:
                    Fan_Mode &= 0xFC;
                    Fan_Mode |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)SP1.FAN.NUM_ADDR, Fan_Mode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)SP1.FAN.CPU_CONTROL, pos);
                    break;
                case (int)SP1.CONTROL.SYSTEM1:
                    Fan_Mode &= 0xF3;
                    Fan_Mode |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)SP1.FAN.NUM_ADDR, Fan_Mode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)SP1.FAN.SYSTEM_CONTROL1, pos);
                    break;
                case (int)SP1.CONTROL.SYSTEM2:
                    Fan_Mode &= 0xCF;
                    Fan_Mode |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)SP1.FAN.NUM_ADDR, Fan_Mode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)SP1.FAN.SYSTEM_CONTROL2, pos);
                    break;
                case (int)SP3.CONTROL.CHIPSET:
                    break;
                case (int)SP3.CONTROL.System2:
                    break;
            }
        }

        public override string FanControlPosToValue(int pos)
        {
            string ret = "";

            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int iSpeed = 100 - pos * 25;
            ret = String.Format("{0}", iSpeed);
            ret += " %";
            return ret;
        }

        /// <summary>
        /// Reads one fan's temperature curve. For SP1 fans, speed bytes 0–255 become percentages
        /// and temperatures are returned as the raw bytes. For SP3 fans, the second monitor's
        /// getters fill the outputs in the order they list them, and the Null locals take the
        /// values that are not needed.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Null1 = 0, Null2 = 0, Null3 = 0, Null4 = 0, Null5 = 0;
            switch (FanControl)
            {
                case (int)SP1.TEMPCONTROL.CPU:
                    byte Min = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.CPU_MIN_SPEED);
                    // (byte / 255 * 1000 + 5) / 10, truncated, rounds to the nearest whole
                    // percent: 128 gives 50.7 → 50, 200 gives 78.9 → 78, and 255 gives 100.
                    MinSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    Min = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.CPU_MAX_SPEED);
                    MaxSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.CPU_LOW_TEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.CPU_HIGH_TEMP);
                    break;
                case (int)SP1.TEMPCONTROL.SYSTEM1:
                    Min = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_MIN_SPEED1);
                    MinSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    Min = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_MAX_SPEED1);
                    MaxSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_LOW_TEMP1);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_HIGH_TEMP1);
                    break;
                case (int)SP1.TEMPCONTROL.SYSTEM2:
                    Min = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_MIN_SPEED2);
                    MinSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    Min = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_MAX_SPEED2);
                    MaxSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_LOW_TEMP2);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.SYSTEM_HIGH_TEMP2);
                    break;
                case (int)SP3.TEMPCONTROL.CHIPSET:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)SP3.FAN.CHIPSET_CONTROL, ref HighTemp, ref Null1, ref Null2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)SP3.FAN.CHIPSET_CONTROL, ref MaxSpeed, ref Null3, ref Null4, ref Null5, ref MinSpeed);
                    break;
                case (int)SP3.TEMPCONTROL.System2:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)0x85, ref HighTemp, ref Null1, ref Null2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)0x85, ref MaxSpeed, ref Null3, ref Null4, ref Null5, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversion applied to the DefaultValue bytes captured at construction. The SP3 fans
        /// have no stored defaults, so their values are read from the chip.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Null1 = 0, Null2 = 0, Null3 = 0, Null4 = 0, Null5 = 0;
            switch (FanControl)
            {
                case (int)SP1.TEMPCONTROL.CPU:
                    byte Min = (byte)DefaultValue[1];
                    MinSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    Min = (byte)DefaultValue[2];
                    MaxSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)SP1.TEMPCONTROL.SYSTEM1:
                    Min = (byte)DefaultValue[5];
                    MinSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    Min = (byte)DefaultValue[6];
                    MaxSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SP1.TEMPCONTROL.SYSTEM2:
                    Min = (byte)DefaultValue[9];
                    MinSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    Min = (byte)DefaultValue[10];
                    MaxSpeed = (int)((((((Min / 255f) * 1000f) + 5f)) / 10f));
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)SP3.TEMPCONTROL.CHIPSET:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)SP3.FAN.CHIPSET_CONTROL, ref HighTemp, ref Null1, ref Null2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)SP3.FAN.CHIPSET_CONTROL, ref MaxSpeed, ref Null3, ref Null4, ref Null5, ref MinSpeed);
                    break;
                case (int)SP3.TEMPCONTROL.System2:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)0x85, ref HighTemp, ref Null1, ref Null2, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)0x85, ref MaxSpeed, ref Null3, ref Null4, ref Null5, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Sets the fan's two mode bits to 01 (the value GetFanMode reports as true) and writes the
        /// curve. For SP3 fans there are no mode bits: the second monitor gets temperatures, speeds
        /// and a smart-fan speed computed with a freshly read system temperature, and the INI flag
        /// that GetDefaultFanMode reads is set.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte Fan_Mode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.NUM_ADDR);
            switch (FanControl)
            {
                case (int)SP1.TEMPCONTROL.CPU:
                    Fan_Mode &= 0xFC;
                    Fan_Mode |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)SP1.FAN.NUM_ADDR, Fan_Mode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)SP1.FAN.CPU_CONTROL, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SP1.NUM_ADDR.CPU);
                    break;
                case (int)SP1.TEMPCONTROL.SYSTEM1:
                    Fan_Mode &= 0xF3;
                    Fan_Mode |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)SP1.FAN.NUM_ADDR, Fan_Mode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)SP1.FAN.SYSTEM_CONTROL1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SP1.NUM_ADDR.CPU);
                    break;
                case (int)SP1.TEMPCONTROL.SYSTEM2:
                    Fan_Mode &= 0xCF;
                    Fan_Mode |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)SP1.FAN.NUM_ADDR, Fan_Mode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)SP1.FAN.SYSTEM_CONTROL2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SP1.NUM_ADDR.CPU);
                    break;
                case (int)SP3.TEMPCONTROL.CHIPSET:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)SP3.FAN.CHIPSET_CONTROL, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)SP3.FAN.CHIPSET_CONTROL, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)SP3.FAN.CHIPSET_CONTROL, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Temp.SYSTEM, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");

                    break;
                case (int)SP3.TEMPCONTROL.System2:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Temp.SYSTEM, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }

        /// <summary>
        /// True only when the fan's two mode bits equal 01, the temperature-control setting written
        /// by setFanTempControl; fans outside the three SP1 keys always report true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int Fan_mode = 0;
            Fan_mode = Class_PELRAVELSuperIOService.hw_getFanMode((int)SP1.FAN.NUM_ADDR);
            switch (Fan)
            {
                case (int)SP1.CONTROL.CPU:
                    if ((Fan_mode & 0x03) == 0x01) return true;
                    break;
                case (int)SP1.CONTROL.SYSTEM1:
                    if (((Fan_mode & 0x0C) >> 2) == 0x01) return true;
                    break;
                case (int)SP1.CONTROL.SYSTEM2:
                    if (((Fan_mode & 0x30) >> 4) == 0x01) return true;
                    break;
                default:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The SP1 fans are tested against the mode byte saved at construction; the SP3 fans read
        /// "1" flags from the INI file. An unknown key returns false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string keyvalue = "";
            int Fan_mode = 0;
            Fan_mode = DefaultValue[0];
            switch (Fan)
            {
                case (int)SP1.DEFAULT.CPU:
                    if ((Fan_mode & 0x03) == 0x01) return true;
                    break;
                case (int)SP1.DEFAULT.SYSTEM1:
                    if (((Fan_mode & 0x0C) >> 2) == 0x01) return true;
                    break;
                case (int)SP1.DEFAULT.SYSTEM2:
                    if (((Fan_mode & 0x30) >> 4) == 0x01) return true;
                    break;
                case (int)SP3.DEFAULT.CHIPSET:
                    keyvalue = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (keyvalue == "1") return true;
                    break;
                case (int)SP3.DEFAULT.System2:
                    keyvalue = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (keyvalue == "1") return true;
                    break;
                case (int)SP3.DEFAULT.System3:
                    keyvalue = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (keyvalue == "1") return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for every channel, so the power-card methods below work from zero.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            bool result = false;
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string Content = "";
            double temp = getPowerCardValue(pw);
            // The channel value times 8, with four decimals, e.g. 0.4125 becomes "3.3000".
            Content = (temp * 8).ToString("#0.0000");
            return Content;
        }

        public override string getPowerCardAmpValue()
        {
            double A12 = 0;
            double A33 = 0;
            double A05 = 0;
            double I12 = 0, I33 = 0, I05 = 0;

            A12 = getPowerCardValue((int)POWERCARD.V3);
            A33 = getPowerCardValue((int)POWERCARD.V1);
            A05 = getPowerCardValue((int)POWERCARD.V2);

            // With every channel at 0: I33 = 1, I05 = 0, I12 = 1 - 80.832 / 88.9467 ≈ 0.0912, so
            // the text is "01.09 A".
            I33 = A33 * 8.0 / 54.214 + 1.0;
            I05 = A05 * 8.0 / 52.56959;
            I12 = (A12 * 8.0 - 80.832) / 88.9467 + 1.0;

            double Content = I12 + I33 + I05;
            string content = string.Format("{0:00.00} A", Content);
            return content;
        }

        public override string getPowerCardWattValue()
        {
            double A12 = 0;
            double A33 = 0;
            double A05 = 0;
            double I12 = 0, I33 = 0, I05 = 0;

            A12 = getPowerCardValue((int)POWERCARD.V3);
            A33 = getPowerCardValue((int)POWERCARD.V1);
            A05 = getPowerCardValue((int)POWERCARD.V2);

            // Each rail's current times its voltage; with zero channels this gives 3.3 + 0 +
            // 0.0912 * 12 ≈ 4.39, shown as "04.39 W".
            I33 = (A33 * 8.0 / 54.214 + 1.0) * 3.3;
            I05 = (A05 * 8.0 / 52.56959) * 5.0;
            I12 = ((A12 * 8.0 - 80.832) / 88.9467 + 1.0) * 12.0;

            double Content = I12 + I33 + I05;
            string content = string.Format("{0:00.00} W", Content);
            return content;
        }
        public override string getPowerCardWattValue(int pw)
        {
            double TempVol = 0;
            TempVol = getPowerCardValue(pw);
            // A channel value of 0 or below skips the rail formula and reports "00.00 W".
            if (TempVol > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        TempVol = ((TempVol * 8.0 / 54.214) + 1.0) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        TempVol = (TempVol * 8.0 / 52.56959) * 5.0;
                        break;
                    case (int)POWERCARD.V3:
                        TempVol = (((TempVol * 8.0 - 80.832) / 88.9467) + 1.0) * 12.0;
                        break;
                }
            }
            else
                TempVol = 0;
            string content = string.Format("{0:00.00} W", TempVol);
            return content;
        }

        public override int getGPMode()
        {
            return this.GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Applies a preset. Mode 0 sets the CPU phase setting to SystemInfor(PHASE_LED, 8), which
        /// is "8", and the five other phase items to 1. Modes 1 and 2 set all six to 0. Every mode
        /// rewrites the VTT voltage found by the constructor, and mode 2 uses one table position
        /// lower. Each step is skipped when its label is empty, and any other mode value does
        /// nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYS.INFO.PHASE_GENIE) != "")
                        setPhase((int)SYS.INFO.PHASE_GENIE, (int)Convert.ToDouble(SystemInfor((int)SYS.INFO.PHASE_LED, 8)));
                    if (SystemInfor((int)SYS.INFO.GEN_V1) != "") setPhase((int)SYS.INFO.GEN_V1, 1);
                    if (SystemInfor((int)SYS.INFO.GEN_V2) != "") setPhase((int)SYS.INFO.GEN_V2, 1);
                    if (SystemInfor((int)SYS.INFO.GEN_V3) != "") setPhase((int)SYS.INFO.GEN_V3, 1);
                    if (SystemInfor((int)SYS.INFO.GEN_V4) != "") setPhase((int)SYS.INFO.GEN_V4, 1);
                    if (SystemInfor((int)SYS.INFO.GEN_V5) != "") setPhase((int)SYS.INFO.GEN_V5, 1);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYS.INFO.PHASE_GENIE) != "")
                        setPhase((int)SYS.INFO.PHASE_GENIE, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V1) != "") setPhase((int)SYS.INFO.GEN_V1, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V2) != "") setPhase((int)SYS.INFO.GEN_V2, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V3) != "") setPhase((int)SYS.INFO.GEN_V3, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V4) != "") setPhase((int)SYS.INFO.GEN_V4, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V5) != "") setPhase((int)SYS.INFO.GEN_V5, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYS.INFO.PHASE_GENIE) != "")
                        setPhase((int)SYS.INFO.PHASE_GENIE, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V1) != "") setPhase((int)SYS.INFO.GEN_V1, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V2) != "") setPhase((int)SYS.INFO.GEN_V2, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V3) != "") setPhase((int)SYS.INFO.GEN_V3, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V4) != "") setPhase((int)SYS.INFO.GEN_V4, 0);
                    if (SystemInfor((int)SYS.INFO.GEN_V5) != "") setPhase((int)SYS.INFO.GEN_V5, 0);
                    // Requires vtt ≥ 1 so that vtt - 1 is still a valid table position.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Reports getEfficiency's percentage and replaces a negative value with a small random
        /// one.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);
            if (iout > 100)
                iout = 90;
            double ps = getEfficiency(bHWAction);
            Random rnd = new Random();
            int x = rnd.Next(1, 10);
            if (ps < 0)
                ps = 2 / x;
            return ps;
        }

        public override string getPowerSavingValue()
        {
            string Content = "";
            // One decimal and two integer digits, e.g. 87.25 becomes "87.3 %".
            Content = String.Format("{0:00.0} %", getPowerSaving());
            return Content;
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
        /// Without bHWAction this returns false whatever was cached; with it, GPIO value 1 means
        /// false and any other value means true.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool ret = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(0x06, 0x01);
                ret = (m_OCGenie == 0x01) ? false : true;
            }
            return ret;
        }
        
        /// <summary>
        /// Returns the inverse of the cached state; only PHASE_LED is read from hardware, after its
        /// GPIO is enabled, while the other keys store true on refresh and so report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bRet = false;
            switch (LED)
            {
                case (int)SYS.INFO.OVER_LED:
                    if (bHWAction && SystemInfor((int)SYS.INFO.OVER_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    bRet = !m_Led1;
                    break;
                case (int)SYS.INFO.PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYS.INFO.PHASE_LED) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                    }
                    bRet = !m_Led2;
                    break;
                case (int)SYS.INFO.ENLARGE_OVER_LED:
                    if (bHWAction && SystemInfor((int)SYS.INFO.ENLARGE_OVER_LED) != "")
                    {
                        m_Led3 = true;
                    }
                    bRet = !m_Led3;
                    break;
                case (int)SYS.INFO.ENLARGE_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYS.INFO.ENLARGE_PHASE_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    bRet = !m_Led4;
                    break;
                case (int)SYS.INFO.ENLARGE_DEBUG_LED:
                    if (bHWAction && SystemInfor((int)SYS.INFO.ENLARGE_DEBUG_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    bRet = !m_Led5;
                    break;
                case (int)SYS.INFO.ENLARGE_POWER_LED:
                    if (bHWAction && SystemInfor((int)SYS.INFO.ENLARGE_POWER_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    bRet = !m_Led6;
                    break;
                case (int)SYS.INFO.ENLARGE_LED:
                    if (bHWAction && SystemInfor((int)SYS.INFO.ENLARGE_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    bRet = !m_Led7;
                    break;
            }
            return bRet;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYS.INFO.OVER_LED:
                    if (SystemInfor((int)SYS.INFO.OVER_LED) != "")
                    {
                    }
                    break;
                case (int)SYS.INFO.PHASE_LED:
                    // The GPIO is written 0 for ON and 1 for OFF, matching getPhaseLED's
                    // inversion, so a lit LED reads back as true.
                    if (SystemInfor((int)SYS.INFO.PHASE_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0x00 : 0x01, -1, -1, -1);
                    break;
                case (int)SYS.INFO.ENLARGE_OVER_LED:
                    if (SystemInfor((int)SYS.INFO.ENLARGE_OVER_LED) != "")
                    {
                    }
                    break;
                case (int)SYS.INFO.ENLARGE_PHASE_LED:
                    if (SystemInfor((int)SYS.INFO.ENLARGE_PHASE_LED) != "")
                    {
                    }
                    break;
                case (int)SYS.INFO.ENLARGE_DEBUG_LED:
                    if (SystemInfor((int)SYS.INFO.ENLARGE_DEBUG_LED) != "")
                    {
                    }
                    break;
                case (int)SYS.INFO.ENLARGE_POWER_LED:
                    if (SystemInfor((int)SYS.INFO.ENLARGE_POWER_LED) != "")
                    {
                    }
                    break;
                case (int)SYS.INFO.ENLARGE_LED:
                    if (SystemInfor((int)SYS.INFO.ENLARGE_LED) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to degrees with one quadratic below 128 and another from 128 up,
        /// truncated: 100 gives -13 + 88.32 + 60.62 ≈ 135, and 128 gives about 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double tempT = 0;
            if (MOSTemp < 128)
                tempT = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                tempT = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)tempT;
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

        public override double getPin(bool bHWAction = false)
        {
            // Each factor is clamped to at least 0 by its getter, so the product is never
            // negative.
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            // Pout / Pin * 100, with anything above 100 reported as 90. If Pin is 0 and Pout
            // positive, infinity becomes 90. If both are 0, 0/0 is NaN, and Math.Max passes NaN
            // through, so NaN is returned.
            value = Pout / Pin * 100;
            if (value > 100)
                value = 90;
            return Math.Max(value, 0);
        }

        public override string getPoutValue()
        {
            string Content = "";
            // Three decimals, e.g. 5.5 becomes "05.500 W".
            Content = String.Format("{0:00.000} W", getPout());
            return Content;
        }
        public override string getEfficiencyValue()
        {
            string Content = "";
            Content = String.Format("{0:00.0} %", getEfficiency());
            return Content;
        }

        /// <summary>
        /// True when the regulator reports auto phase for the CPU_PHASE address with the apsconfig
        /// bytes.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the packed phase state for the key and writes its text into sPhase. Without a
        /// refresh, the cached value is decoded again.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int ret = 0;
            switch (Phase)
            {
                case (int)SYS.INFO.PHASE_GENIE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYS.INFO.PHASE_GENIE) != "")
                            m_Phase1 = getPhase1();
                    }
                    ret = m_Phase1;
                    // The low nibble is the phase count, so 0x14 gives "4 phase".
                    sPhase = Convert.ToString(ret & 0x0F) + " phase";
                    break;
                case (int)SYS.INFO.GEN_V1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYS.INFO.GEN_V1) != "")
                            m_Phase2 = getPhase2();
                    }
                    ret = m_Phase2;
                    // getPhase2 to getPhase6 return 0 or 1, so the shift gives index 0, the first
                    // entry of csPhase2To6; that list must already hold an entry.
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYS.INFO.GEN_V2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYS.INFO.GEN_V2) != "")
                            m_Phase3 = getPhase3();
                    }
                    ret = m_Phase3;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYS.INFO.GEN_V3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYS.INFO.GEN_V3) != "")
                            m_Phase4 = getPhase4();
                    }
                    ret = m_Phase4;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYS.INFO.GEN_V4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYS.INFO.GEN_V4) != "")
                            m_Phase5 = getPhase5();
                    }
                    ret = m_Phase5;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYS.INFO.GEN_V5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYS.INFO.GEN_V5) != "")
                            m_Phase6 = getPhase6();
                    }
                    ret = m_Phase6;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)Misc.CPUVSEL2ENABLE:
                    if (bHWAction && (SystemInfor((int)SYS.INFO.PHASE_GENIE) == "CPU Phase Mode" || SystemInfor((int)SYS.INFO.PHASE_GENIE) == "CPU Phase"))
                    {
                        if (ret == 0)
                        {
                            m_svid = 0;
                            sPhase = "Auto";
                        }
                        else
                        {
                            m_svid = 0x02;
                            sPhase = "Disabled";
                        }
                    }
                    ret = m_svid;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Bit 4 is set when auto phase is off. The low bits are 2 plus three GPIO readings, so
        /// with auto phase off and readings 1, 0 and 1 the result is 0x10 + 4 = 0x14, which
        /// getPhase shows as "4 phase".
        /// </summary>
        private int getPhase1()
        {
            int CPUPhase1 = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int mosPhase1 = 0x02;
            int mosPhase2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int mosPhase3 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int mosPhase4 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
            mosPhase1 += mosPhase2 + mosPhase3 + mosPhase4;
            return CPUPhase1 + mosPhase1;
        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C: a set bit gives 0, a clear bit gives 1.
            byte PhaseSatate = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            PhaseSatate &= 0x01;
            return (PhaseSatate == 0x01 ? 0 : 1);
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
        /// Each key is passed on only when its SystemInfor label is not empty.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYS.INFO.PHASE_GENIE:
                    if (SystemInfor((int)SYS.INFO.PHASE_GENIE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYS.INFO.GEN_V1:
                    if (SystemInfor((int)SYS.INFO.GEN_V1) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYS.INFO.GEN_V2:
                    if (SystemInfor((int)SYS.INFO.GEN_V2) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYS.INFO.GEN_V3:
                    if (SystemInfor((int)SYS.INFO.GEN_V3) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYS.INFO.GEN_V4:
                    if (SystemInfor((int)SYS.INFO.GEN_V4) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYS.INFO.GEN_V5:
                    if (SystemInfor((int)SYS.INFO.GEN_V5) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // PhaseNum and apsconfig are sent to the regulator at the CPU_PHASE address.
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
        /// Reads CMOS option bytes through the comm service, keyed by HW_M_CMOS_NVM_INDEX members.
        /// A BitArray built from one byte puts the least significant bit at index 0. Keys with no
        /// case return 0 and leave sFunc unchanged.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte ret = 0;
            switch (FuncType)
            {
                case (int)SP1.CHECKBOX.CPU_VR_VOLTAGE:
                    int Offset = ((SystemInfor((int)SYS.INFO.CPU_INFO) == "P67") || SystemInfor((int)SP1.CHECKBOX.LOADLINE) == "") ? (int)SP1.CMOS.LOADLINE_MODE : (int)SP1.CMOS.LOADLINE_MODE2;
                    byte temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET231));
                    byte[] byBits = new byte[] { temp };
                    BitArray bits = new BitArray(byBits);
                    int index = bits[Offset] ? 1 : 0;
                    ret = bits[Offset] ? (byte)1 : (byte)0;
                    break;
                case (int)SP1.CHECKBOX.CPU_OC_MODE:
                    // Keeps the low six bits and adds 0x10, so 0x45 becomes 0x15.
                    ret = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET170));
                    ret &= 0x3F;
                    ret += 0x10;
                    break;
                case (int)SP1.CHECKBOX.VCORE_TOLERANCE:
                    ret = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET175));
                    ret &= 0x7F;
                    break;
                case (int)SP1.CHECKBOX.PLL_VOLTAGE:
                    int Bits02 = 0x06;
                    int Bits01_07 = 0x07;
                    // sFunc starts as the first PLL item, and the top two bits then pick an item
                    // when they fall inside the list. For example, 0x80 >> 6 = 2 picks the third
                    // item.
                    sFunc = vt.PLLOverride[0];
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET216));
                    ret = (byte)(temp >> Bits02);
                    if (ret < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[ret];
                    break;
                case (int)SP1.CHECKBOX.COMPENSATION_CPU:
                    int Bits01_05 = 7;
                    int Bits01_04 = 1;
                    // Bit 1 becomes sFunc ("1" or "0") and bit 7 becomes the return value, so 0x82
                    // gives "1" and 1.
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET236));
                    byBits = new byte[] { temp };
                    bits = new BitArray(byBits);
                    bool val = bits[Bits01_04];
                    sFunc = val ? "1" : "0";
                    ret = bits[Bits01_05] ? (byte)1 : (byte)0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Read-modify-write of CMOS option bytes. Each case changes only its own bits and copies
        /// the BitArray back into an int, whose low eight bits are the byte to write. Some cases
        /// also write the INDEX and DATA_ keys to the I/O port afterwards.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte temp;
            switch (FuncType)
            {
                case (int)SP1.CHECKBOX.CPU_VR_VOLTAGE:
                    int offset = (SystemInfor((int)SYS.INFO.CPU_INFO).ToUpper() == "P67") ? (int)SP1.CMOS.LOADLINE_MODE : (int)SP1.CMOS.LOADLINE_MODE2;
                    int Offset01 = 0x02;
                    temp = (byte)Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET231);
                    byte[] byBits = new byte[] { temp };
                    BitArray bits = new BitArray(byBits);
                    bits[offset] = ValueToSet > 0 ? true : false;
                    bits[Offset01] = true;
                    int[] it = new int[1];
                    bits.CopyTo(it, 0);
                    Class_PELRAVELCommService.writeCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET231, it[0]);
                    break;
                case (int)SP1.CHECKBOX.CPU_OC_MODE:
                    int Bits02 = 0x04;
                    Offset01 = 0x05;
                    temp = (byte)Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET236);
                    byBits = new byte[] { temp };
                    bits = new BitArray(byBits);
                    // Bit 4 takes the value and bit 5 is always set, so 0x00 with a value of 1
                    // becomes 0x30.
                    bits[Bits02] = ValueToSet > 0 ? true : false;
                    bits[Offset01] = true;
                    it = new int[1];
                    bits.CopyTo(it, 0);
                    Class_PELRAVELCommService.writeCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET236, it[0]);
                    Class_PELRAVELCommService.writeIOPort((int)HW_M_CMOS_NVM_INDEX.INDEX, (int)HW_M_CMOS_NVM_INDEX.DATA_);
                    break;

                case (int)SP1.CHECKBOX.VCORE_TOLERANCE:
                    Offset01 = 0x07;
                    int offset02 = 0x06;
                    // Bits 7 and 6 are added to the value, so 5 is written as 0xC5.
                    int tolerance = (int)Convert.ToDouble(ValueToSet);
                    tolerance |= 1 << Offset01;
                    tolerance |= 1 << offset02;
                    Class_PELRAVELCommService.writeCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET237, tolerance);
                    Class_PELRAVELCommService.writeIOPort((int)HW_M_CMOS_NVM_INDEX.INDEX, (int)HW_M_CMOS_NVM_INDEX.DATA_);
                    break;
                case (int)SP1.CHECKBOX.PLL_VOLTAGE:
                    Bits02 = 0x06;
                    int Bits01_07 = 0x07;
                    temp = (byte)Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET216);
                    temp = (byte)(temp & 0x3F);
                    tolerance = ((int)Convert.ToDouble(ValueToSet));
                    // The value goes into bits 6–7 above the kept low six bits, so an old 0x12
                    // with a value of 2 becomes 0x92, and then 0x93 after bit 0 is set.
                    tolerance = ((tolerance << Bits02) | temp);
                    tolerance |= 1 << 0;//bit0 always set 1
                    Class_PELRAVELCommService.writeCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET216, tolerance);
                    break;
                case (int)SP1.CHECKBOX.GPUCLOCK_MODE:
                    Offset01 = 0x07;
                    Bits01_07 = 0x06;
                    temp = (byte)Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET229);
                    byBits = new byte[] { temp };
                    bits = new BitArray(byBits);
                    // When bit 6 is set the byte is left unchanged and nothing is written;
                    // otherwise bit 7 takes the value.
                    if (bits[Bits01_07]) return;
                    bits[Offset01] = ValueToSet > 0 ? true : false;
                    it = new int[1];
                    bits.CopyTo(it, 0);
                    Class_PELRAVELCommService.writeCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET229, it[0]);
                    break;
                case (int)SP1.CHECKBOX.COMPENSATION_CPU:
                    int Bits01_04 = (int)0;
                    int Bits01_05 = (int)1;
                    int Bits01_02 = (int)2;
                    Bits01_07 = (int)6;
                    temp = (byte)Class_PELRAVELCommService.readCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET236);
                    byBits = new byte[] { temp };
                    bits = new BitArray(byBits);
                    // Clears bits 0 and 6, puts the value in bit 1 and sets bit 2, so 0xFF with a
                    // value of 0 becomes 0xBC.
                    bits[Bits01_04] = false;
                    bits[Bits01_05] = ValueToSet > 0 ? true : false;
                    bits[Bits01_02] = true;
                    bits[Bits01_07] = false;

                    it = new int[1];
                    bits.CopyTo(it, 0);
                    Class_PELRAVELCommService.writeCMOS((int)HW_M_CMOS_NVM_INDEX.CMOS, (int)HW_M_CMOS_NVM_INDEX.OFFSET236, it[0]);
                    Class_PELRAVELCommService.writeIOPort((int)HW_M_CMOS_NVM_INDEX.INDEX, (int)HW_M_CMOS_NVM_INDEX.DATA_);
                    break;
            }
        }

        /// <summary>
        /// Writes the table position pos for one Volt key. Most keys send the register code at that
        /// position over SMBus to the key's (slave, port) pair, so pos must be inside the code list
        /// or the indexer throws. Each write is skipped when the key's label is empty, and VTT
        /// writes nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int t = Vol;
            switch (t)
            {
                case (int)Volt.CPU_NB:
                    if (SystemInfor((int)Volt.CPU_NB) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)Volt.CPU:
                    if (SystemInfor((int)Volt.CPU) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)Volt.SYS:
                    if (SystemInfor((int)Volt.SYS) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Volt.VDDG_CCD:
                    if (SystemInfor((int)Volt.VDDG_CCD) != "")
                    {
                        // Positions 0–3 set the two GPIO bits (third and sixth arguments) to 00,
                        // 10, 01 and 11, which getVol decodes back to the same positions.
                        switch (pos)
                        {
                            case 0x00:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 0x00, 0x00, 0x02, 0x00);
                                break;
                            case 0x01:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 0x01, 0x00, 0x02, 0x00);
                                break;
                            case 0x02:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 0x00, 0x00, 0x02, 0x01);
                                break;
                            case 0x03:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x00, 0x01, 0x01, 0x00, 0x02, 0x01);
                                break;
                        }
                    }
                    break;
                case (int)Volt.VDDP_1_8:
                    if (SystemInfor((int)Volt.VDDP_1_8) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Volt.VTT: // DDR
                    break;
                case (int)Volt.CPU_VSIN:
                    if (SystemInfor((int)Volt.CPU_VSIN) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Volt.GFX_VOL:
                    if (SystemInfor((int)Volt.GFX_VOL) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Volt.ODT:    // VDDG_IOD
                    if (SystemInfor((int)Volt.ODT) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Volt.DRAMREF:
                    if (SystemInfor((int)Volt.DRAMREF) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Volt.DDRRefCH5:
                    // Sends the table voltage itself, not a register code, to the regulator at
                    // slave 0x20.
                    if (SystemInfor((int)Volt.DDRRefCH5) != "") uP1618.setGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, vt.DDRRef5[pos]);
                    break;

                case (int)Volt.DRAMREFCH2:
                    if (SystemInfor((int)Volt.DRAMREFCH2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // Target voltage minus the VID and OV switch values, both 0 in this class, so the
            // table value is passed to the regulator unchanged.
            long finalVol = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, finalVol, 0, 0);
        }

        /// <summary>
        /// Returns a label or flag for a key, optionally narrowed by index. An empty result means
        /// the feature is absent, and most hardware reads, writes and table builds in this class
        /// check for it. Keys with no case return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sRet = "";
            byte bRet;
            switch (info)
            {
                #region SuperIO
                case (int)SP1.SYSINFO.INFO.CHIPSET_VENDOR:
                    sRet = ("AMD");
                    break;
                case (int)SP1.SYSINFO.INFO.MAINBOARD_AUX_VENDOR:
                    sRet = (this.sMB);
                    break;


                case (int)SP1.SYSINFO.INFO.VGA_VENDOR:
                    sRet = ("AMD");
                    break;

                case (int)SP1.SYSINFO.INFO.SUPERIO_VENDOR:
                    sRet = ("Fintek");
                    break;
                case (int)SP1.SYSINFO.INFO.SUPERIO_CHIP:
                    sRet = ("F71878AD");
                    break;
                #endregion
                // SP1
                #region CPU Group
                case (int)Volt.PLL:
                    // The PLL item has a label only when the CPU_INFO text (the board vendor tag)
                    // equals the compared string.
                    sRet = (SystemInfor((int)SYS.INFO.CPU_INFO) == "P67") ? ("PLL Voltage Override") : ("");
                    break;
                case (int)Volt.CPURatio:
                    // The CPU ratio item is hidden whenever the WMI service's OS string contains
                    // "10".
                    if (Cass_MSIWMIService.get_OS().Contains("10"))
                        sRet = ("");
                    else
                        sRet = ("CPU Ratio");
                    break;
                case (int)Volt.GPURatio:
                    sRet = "1";
                    break;
                case (int)Volt.PCIe:
                    break;
                case 0x0087:// IGP Memory
                    sRet = "";
                    break;
                case (int)Volt.CPUREFCLK:
                    sRet = ("Base Clock (MHz)");
                    break;
                case 0x0086:
                    sRet = ("100");
                    break;
                #endregion
                // SP2
                #region Mainboard Group
                case (int)Volt.CPU_NB:
                    sRet = "";
                    break;
                case (int)Volt.CPU:
                    sRet = "";
                    break;
                case (int)Volt.VDDG_CCD:
                    sRet = "DRAM Voltage";
                    break;
                case (int)Volt.VTT: // DDR
                    sRet = "";
                    break;
                case (int)Volt.CPU_VSIN:
                    sRet = "";
                    break;
                case (int)Volt.ODT:
                    sRet = "";
                    break;
                case (int)Volt.DRAMREF:
                    sRet = "";
                    break;
                case (int)Volt.RefNB:
                    sRet = ("");
                    break;
                case (int)Volt.DDRRef:
                    sRet = "DDR VREF";
                    break;
                case (int)Volt.CHIPSET_VOL:
                    sRet = ("");
                    break;
                case (int)Volt.CH5_REF:
                    sRet = ("");
                    break;
                case (int)Volt.GFX_VOL: // IGP Voltage
                    sRet = "";
                    break;
                case (int)Volt.DRAMREFCH2:
                    sRet = "";
                    break;
                case (int)Volt.DDRRefCH5:
                    sRet = "";
                    break;
                case (int)Volt.User:
                    sRet = ("");
                    break;
                case (int)Volt.OFFIN:
                    sRet = ("");
                    break;
                case (int)Volt.ONIN:
                    sRet = ("");
                    break;

                #endregion
                // SP3
                #region Cooling Group
                case (int)Cooling.VCCSA:
                    sRet = "CPU-NB Voltage";
                    break;
                case (int)Cooling.VDIMM:
                    sRet = "DRAM Voltage";
                    break;
                case (int)Cooling.VCORE:
                    sRet = ("");
                    break;
                case (int)Cooling.V12:
                    sRet = ("");
                    break;
                case (int)Cooling.FAN_CPU:
                    sRet = ("CPU Fan");
                    break;
                case (int)Cooling.FAN_SYS1:
                    sRet = ("System Fan 1");
                    break;
                case (int)Cooling.FAN_SYS2:
                    sRet = "";
                    break;
                case (int)Cooling.FAN_SYS3:
                    sRet = "";
                    break;
                case (int)Cooling.FAN_SYS4:
                    sRet = "";
                    break;

                case (int)Cooling.TMPIN1:
                    break;
                case (int)Cooling.TMPIN2:
                    sRet = "";
                    break;
                case (int)Cooling.TMPIN3:
                    break;
                #endregion
                case (int)Misc.DRAM_TRAVERSE:
                    sRet = ("");
                    break;
                case (int)Cooling.MANUAL_CONTROL1:
                    sRet = "";
                    break;
                case (int)Cooling.MANUAL_CONTROL2:
                    sRet = "";
                    break;
                case (int)Cooling.MANUAL_CONTROL3:
                    sRet = "";
                    break;
                case (int)Cooling.MANUAL_CONTROL4:
                    sRet = "";
                    break;
                case (int)Cooling.MANUAL_CONTROL5:
                    sRet = "";
                    break;
                // SP4
                #region Power Phase
                case (int)SYS.INFO.PHASE_GENIE:
                    sRet = "";
                    break;
                #endregion// SP5
                #region LED
                case (int)SYS.INFO.OVER_LED:
                    // For the LED keys, index selects the kind of answer: 2 to 5 give the default,
                    // down, over and disabled bitmap paths, and other indexes give fixed numeric
                    // strings or fall back to a label built from the related phase item.
                    if (index == 2)
                    {
                        sRet = "image2\\LED\\AllD\\All_Default.bmp";
                    }
                    else if (index == 3)
                    {
                        sRet = "image2\\LED\\All\\All_Down.bmp";
                    }
                    else if (index == 4)
                    {
                        sRet = "image2\\LED\\All\\All_Over.bmp";
                    }
                    else if (index == 5)
                    {
                        sRet = "image2\\LED\\All\\All_Disable.bmp";
                    }
                    else if (index == 15)
                    {
                    }
                    else
                    {
                        int count = 0;
                        if (SystemInfor((int)SYS.INFO.PHASE_GENIE, index) != "") count++;
                        if (SystemInfor((int)SYS.INFO.GEN_V1, index) != "") count++;
                        if (SystemInfor((int)SYS.INFO.GEN_V2, index) != "") count++;
                        if (SystemInfor((int)SYS.INFO.GEN_V3, index) != "") count++;
                        if (SystemInfor((int)SYS.INFO.GEN_V4, index) != "") count++;
                        if (SystemInfor((int)SYS.INFO.GEN_V5, index) != "") count++;
                    }
                    break;
                case (int)SYS.INFO.PHASE_LED:
                    if (index == 2)
                    {
                        if (SystemInfor((int)SYS.INFO.PHASE_GENIE, index) != "")
                            sRet = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                    }
                    else if (index == 3)
                    {
                        sRet = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                    }
                    else if (index == 4)
                    {
                        sRet = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                    }
                    else if (index == 5)
                    {
                        sRet = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                    }
                    else if (index == 6)
                    {
                        sRet = "630";
                    }
                    else if (index == 7)
                    {
                        sRet = "14";
                    }
                    else if (index == 8)
                    {
                        sRet = "8";
                    }
                    else if (index == 9)
                    {
                        sRet = "557";
                    }
                    else if (index == 10)
                    {
                        sRet = "15";
                    }
                    else
                    {
                        // For other indexes, the label is the PHASE_GENIE label plus " LED", or ""
                        // when that label is empty.
                        sRet = (SystemInfor((int)SYS.INFO.PHASE_GENIE, index) == "") ? "" : (SystemInfor((int)SYS.INFO.PHASE_GENIE, index) + " LED");
                    }
                    break;
                case (int)SYS.INFO.ENLARGE_OVER_LED:
                    if (index == 2)
                    {
                        if (SystemInfor((int)SYS.INFO.GEN_V1, index) != "")
                            sRet = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                    }
                    else if (index == 3)
                    {
                        sRet = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                    }
                    else if (index == 4)
                    {
                        sRet = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                    }
                    else if (index == 5)
                    {
                        sRet = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                    }
                    else if (index == 6)
                    {
                        sRet = "458";
                    }
                    else if (index == 7)
                    {
                        sRet = "14";
                    }
                    else if (index == 8)
                    {
                        sRet = "1";
                    }
                    else if (index == 9)
                    {
                        sRet = "537";
                    }
                    else if (index == 10)
                    {
                        sRet = "15";
                    }
                    else if (index == 17)
                    {
                        sRet = "1";
                    }
                    else if (index == 18)
                    {
                        sRet = "1";
                    }
                    else
                    {
                        sRet = (SystemInfor((int)SYS.INFO.GEN_V1, index) == "") ? "" : (SystemInfor((int)SYS.INFO.GEN_V1, index) + " LED");
                    }
                    break;
                case (int)SYS.INFO.N_CPU:
                    if (index == 6)
                    {
                        sRet = "430";
                    }
                    else if (index == 7)
                    {
                        sRet = "68";
                    }
                    else
                    {
                        sRet = "image2\\LED\\N_CPU_Intel.bmp";
                    }
                    break;
                case 0x0066:
                    if (index == 6)
                    {
                        sRet = "686";
                    }
                    else if (index == 7)
                    {
                        sRet = "48";
                    }
                    else
                    {
                        sRet = "1";
                    }
                    break;
                case (int)SYS.INFO.N_DDR2:
                    if (index == 6)
                    {
                        sRet = "589";
                    }
                    else if (index == 7)
                    {
                        sRet = "36";
                    }
                    else
                    {
                        sRet = "image2\\LED\\N_DDR2.bmp";
                    }
                    break;
                case (int)SYS.INFO.N_DDR3:
                    if (index == 6)
                    {
                        sRet = "630";
                    }
                    else if (index == 7)
                    {
                        sRet = "36";
                    }
                    else
                    {
                        sRet = "image2\\LED\\N_DDR2.bmp";
                    }
                    break;
                case (int)SYS.INFO.N_VGA:
                    if (index == 6)
                    {
                        sRet = "686";
                    }
                    else if (index == 7)
                    {
                        sRet = "93";
                    }
                    else
                    {
                        sRet = "1";
                    }
                    break;

                case (int)SYS.INFO.N_TEST_POINT:
                    sRet = "";
                    break;

                case (int)SYS.INFO.N_COM:
                    sRet = "";
                    break;

                case (int)SYS.INFO.N_RESET:
                    sRet = "1";
                    break;

                case (int)SYS.INFO.N_CLRCMOS:
                    sRet = "1";
                    break;

                case (int)SYS.INFO.ENLARGE_N_TEST_POINT:
                    sRet = "";
                    break;
                case (int)SYS.INFO.ENLARGE_N_COM:
                    sRet = "1";
                    break;

                case (int)SYS.INFO.ENLARGE_N_RESET:
                    sRet = "1";
                    break;

                case (int)SYS.INFO.ENLARGE_N_CLRCMOS:
                    sRet = "1";
                    break;
                #endregion
                // Temp
                #region Temp
                case (int)Temp.CPU:
                    sRet = "CPU";
                    break;
                case (int)Temp.SYSTEM:
                    sRet = "System";
                    break;
                case (int)Temp.NB:
                    sRet =  "";
                    break;
                case (int)Temp.MB:
                    sRet = ("");
                    break;
                case (int)Temp.MAX:
                    sRet = ("");
                    break;
                case (int)Temp.DrMOS1:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS2:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS3:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS4:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS5:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS6:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS7:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS8:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS9:
                    sRet = "";
                    break;
                case (int)Temp.DrMOS10:
                    sRet = "";
                    break;
                case (int)Temp.RCV:
                case (int)Temp.RCVR:
                    sRet = "";
                    break;
                case (int)Temp.Diode:
                    sRet = "";
                    break;
                case (int)Temp.VCAP:
                    sRet = "";
                    break;
                #endregion
                // Command Center
                #region Command Center
                case (int)Chipset.VENDER:
                    sRet = "Realtek";
                    break;
                #endregion
                #region Feature Ex.
                case (int)SYS.INFO.CPU_INFO:
                    // The same vendor tag as MAINBOARD_AUX_VENDOR, so comparisons on CPU_INFO
                    // compare the board vendor string.
                    sRet = (this.sMB);
                    break;
                #endregion
                #region BIOS Feature
                case 0x008A:
                    sRet = "1";
                    break;
                #endregion
                #region
                case (int)SYS.INFO.OVER_LED_ENABLE:
                    sRet = "";
                    break;
                #endregion
                #region New Flag
                case (int)Misc.NewBios:// New Bios flag (0x8b)
                    // "1" when bit 7 of the comm service's new-BIOS byte is set, "" otherwise.
                    bRet = (byte)Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sRet = ((bRet >> 7) == 1) ? ("1") : ("");

                    break;
                case (int)Misc.NewFlag:// New Bios flag (0x8b)
                    bRet = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6, so any byte with 0x40 set gives "1".
                    bRet = (byte)(bRet & 0x40);
                    sRet = ((bRet >> 6) == 1) ? ("1") : ("");
                    break;
                #endregion
            }
            return sRet;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Item lookups all pass the shared slTemp list to the BIOS data service; HasItem
            // reports whether the item was found.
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
        /// Setters go straight to the BIOS data service; WriteBIOS and SCEWinSetValue below do the
        /// same.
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

        public override void SetFM2GPU(string ItemName, string DataStr,string Title)
        {
            Class_MSIBIOSDataService.SetFM2GPU(ItemName, DataStr,Title);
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
        /// Consecutive keys from 7200000 that the CMOS read/write and I/O port calls receive as
        /// arguments. The number in a member's name is not its value.
        /// </summary>
        public enum HW_M_CMOS_NVM_INDEX
        {
            OFFSET231 = 7200000,
            CMOS,
            OFFSET170,
            OFFSET175,
            OFFSET216,
            OFFSET236,
            INDEX,
            DATA_,
            OFFSET237,
            OFFSET229
        }
        /// <summary>
        /// DDRTIMING-backed timing keys; GetTimingRange sends only these two to the DDR timing
        /// object.
        /// </summary>
        public static class DDRTool
        {
            public enum Timing
            {
                DIMMFrequencyTarget = 42000000,
                TestDIMM
            }
        }
        /// <summary>
        /// Keys for fans on the second hardware monitor. Each enum starts on its own base, so these
        /// values never equal an SP1 or Volt key in a shared switch.
        /// </summary>
        public static class SP3
        {
            public enum CONTROL
            {
                CHIPSET = 40700000,
                System2
            }
            public enum FAN
            {
                CHIPSET_CONTROL = 40800000
            }
            public enum AUTOFAN
            {
                CHIPSET = 41000000,
                System2,
                System3
            }
            public enum TEMPCONTROL
            {
                CHIPSET = 41300000,
                System2
            }
            public enum DEFAULT
            {
                CHIPSET = 41600000,
                System2,
                System3
            }
        }
        /// <summary>
        /// Board info, phase and LED keys used by SystemInfor, getPhase, setPhase and the LED
        /// methods; the members count up by one from 40400000.
        /// </summary>
        public static class SYS
        {
            public enum INFO
            {
                CPU_INFO = 40400000,
                PHASE_GENIE,
                PHASE_LED,
                GEN_V1,
                GEN_V2,
                GEN_V3,
                GEN_V4,
                GEN_V5,
                DDR_VENDER,
                OVER_LED,
                ENLARGE_OVER_LED,
                ENLARGE_PHASE_LED,
                ENLARGE_DEBUG_LED,
                ENLARGE_POWER_LED,
                ENLARGE_LED,
                N_CPU,
                N_DDR2,
                N_DDR3,
                N_VGA,
                N_TEST_POINT,
                N_COM,
                N_RESET,
                N_CLRCMOS,
                ENLARGE_N_TEST_POINT,
                ENLARGE_N_COM,
                ENLARGE_N_RESET,
                ENLARGE_N_CLRCMOS,
                OVER_LED_ENABLE
            }
        }
        /// <summary>
        /// These enums are numbered as one unbroken run: CONTROL 93000–93002, FAN 93003–93021, CMOS
        /// 93022–93025, AUTOFAN 93026–93028, NUM_ADDR 93029, TEMPCONTROL 93030–93032, DEFAULT
        /// 93033–93035, CHECKBOX 93036–93042, SYSINFO 93043–93047. Adding a member without moving
        /// the later bases would give it the same value as the next enum's first member.
        /// </summary>
        public static class SP1
        {
            public enum CONTROL
            {
                SYSTEM1 = 93000,
                SYSTEM2,
                CPU
            }
            public enum FAN
            {
                CPU = 93003,
                SYSTEM1,
                SYSTEM2,
                CPU_CONTROL,
                SYSTEM_CONTROL1,
                SYSTEM_CONTROL2,
                NUM_ADDR,
                CPU_MIN_SPEED,
                CPU_MAX_SPEED,
                CPU_LOW_TEMP,
                CPU_HIGH_TEMP,
                SYSTEM_MIN_SPEED1,
                SYSTEM_MAX_SPEED1,
                SYSTEM_LOW_TEMP1,
                SYSTEM_HIGH_TEMP1,
                SYSTEM_MIN_SPEED2,
                SYSTEM_MAX_SPEED2,
                SYSTEM_LOW_TEMP2,
                SYSTEM_HIGH_TEMP2
            }
            public enum CMOS
            {
                GPUCLOCK_MODE = 93022,
                CPU_ADVANCE_MULTIPLIER,
                LOADLINE_MODE,
                LOADLINE_MODE2
            }
            public enum AUTOFAN
            {
                CPU = 93026,
                SYSTEM1,
                SYSTEM2
            }
            public enum NUM_ADDR
            {
                CPU = 93029
            }
            public enum TEMPCONTROL
            {
                CPU = 93030,
                SYSTEM1,
                SYSTEM2
            }
            public enum DEFAULT
            {
                CPU = 93033,
                SYSTEM1,
                SYSTEM2
            }
            public enum CHECKBOX
            {
                CPU_VR_VOLTAGE = 93036,
                LOADLINE,
                CPU_OC_MODE,
                VCORE_TOLERANCE,
                PLL_VOLTAGE,
                COMPENSATION_CPU,
                GPUCLOCK_MODE
            }
            public static class SYSINFO
            {
                public enum INFO
                {
                    CHIPSET_VENDOR = 93043,
                    MAINBOARD_AUX_VENDOR,
                    VGA_VENDOR,
                    SUPERIO_VENDOR,
                    SUPERIO_CHIP
                }
            }
        }
        /// <summary>
        /// Key whose SystemInfor answer is the chipset vendor string.
        /// </summary>
        public enum Chipset
        {
            VENDER = 42100000
        }
        /// <summary>
        /// Extra keys from 41700000: the CPUVSEL2ENABLE case of getPhase and the flag keys read
        /// through SystemInfor.
        /// </summary>
        public enum Misc
        {
            CPUVSEL2ENABLE = 41700000,
            DRAM_TRAVERSE,
            NewBios,
            NewFlag
        }
        /// <summary>
        /// Temperature keys from 41400000; getTemp and SystemInfor switch on them, with SYSTEM
        /// first and CPU second.
        /// </summary>
        public enum Temp
        {
            SYSTEM = 41400000,
            CPU,
            NB,
            MB,
            MAX,
            DrMOS1,
            DrMOS2,
            DrMOS3,
            DrMOS4,
            DrMOS5,
            DrMOS6,
            DrMOS7,
            DrMOS8,
            DrMOS9,
            DrMOS10,
            RCV,
            RCVR,
            Diode,
            VCAP
        }
        /// <summary>
        /// Hardware-monitor voltage, fan, temperature-input and manual-control keys from 40200000,
        /// handled by getVol, the fan getters and SystemInfor.
        /// </summary>
        public enum Cooling
        {
            VCCSA = 40200000,
            VDIMM,
            VCORE,
            V12,
            FAN_CPU,
            FAN_SYS1,
            FAN_SYS2,
            FAN_SYS3,
            FAN_SYS4,
            TMPIN1,
            TMPIN2,
            TMPIN3,
            MANUAL_CONTROL1,
            MANUAL_CONTROL2,
            MANUAL_CONTROL3,
            MANUAL_CONTROL4,
            MANUAL_CONTROL5
        }
        /// <summary>
        /// Setting keys from 40100000, used by getVol, setVol, getVolCount, getVolDefault,
        /// buildTable and the warning methods. The constructor's VTT scan walks from CPU_NB to VTT
        /// by value, so VTT must stay the last member for the scan to cover every key.
        /// </summary>
        public enum Volt
        {
            CPU_NB = 40100000,
            CPU,
            SYS,
            VDDG_CCD,
            VDDP_1_8,
            CPU_VSIN,
            GFX_VOL,
            ODT,
            DRAMREF,
            DDRRefCH5,
            DRAMREFCH2,
            CPURatio,
            CPUREFCLK,
            GPURatio,
            PLL,
            FAN_Threshold,
            PhaseCPU,
            DrMOSPhase,
            FanManual,
            PCIe,
            RefNB,
            DDRRef,
            CHIPSET_VOL,
            CH5_REF,
            User,
            OFFIN,
            ONIN,
            DrMOSPhaseCntl,
            DrMOSCurrentCntl,
            DrMOSLoadLine,
            DrMOSCurrent,
            VTT
        }
    }
}
