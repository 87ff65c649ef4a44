/*
 * Drives one X79 board's sensors, voltages, fans, phases and CMOS options for the base Mainboard
 * layer, turning user-facing positions into hardware writes and hardware reads into display
 * values. The constructor creates the service objects, then fills the ratio, clock, voltage, phase
 * and fan lists in parallel through buildTable; later calls index those lists, so they assume
 * construction has finished. Voltages are kept in units of 1/100000 V, each paired with a list of
 * SMBus codes, so getVol maps a read byte to a table index and setVol maps an index back to a
 * byte. SystemInfor supplies item labels, and an empty label switches a feature's hardware access
 * off. Readings are cached in m_ fields and refreshed only when a call passes bHWAction true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.CPU.Intel;
using CommandCenter.CPU.Intel.SandyBridgeCPU_EP;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;

namespace CommandCenter.MB.X79
{
    /// <summary>
    /// Each public override answers a request named by a SYSTEM_INFORMATION value, almost always
    /// through a switch; values this board has no case for fall through and give 0, false or an
    /// empty string, so adding a feature means adding a case to the getter, the setter, buildTable
    /// and SystemInfor together.
    /// </summary>
    internal class MS7738 : Mainboard
    {
        /// <summary>
        /// SMBus slave addresses and port numbers used by setVol's ByteWrite calls. getVol reads
        /// the same slave and port pairs but spells them as literals (0x28/3 for VOLTAGE3, 0x26/1
        /// for VREF, 0x2A/2 for VREF8 and so on), so changing a value here must be matched there.
        /// Several names share one value, which C# enums allow. VOL1_SLV is also the address every
        /// uP1618 call in this class receives, for Vcore, the second rail, the offset and the phase
        /// settings.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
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
            POWER_METER = 0x5C,
            LED = 0x32,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
            POWERGEN = 0x00,
            GENIE4155 = 0x1C
        }

        /// <summary>
        /// Warning bounds in the same units as the voltage tables, 1/100000 V, so Vol1_Upper 145000
        /// is 1.45 V and RefVol_Upper 80000 is 0.80 V. FSB bounds are compared directly with
        /// entries of vt.FSB. IsWarningLevel tests a single table entry against these, and
        /// getWarningLevel converts the upper ones into the index of the nearest table entry for a
        /// slider range.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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

        /// <summary>
        /// Consecutive values starting at 0x11, so DRMOS2 is 0x12 and DRMOS10 is 0x1A.
        /// </summary>
        private enum DRMOSTEMP : int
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
        /// Channel numbers passed as pw to getPowerCardValue; the amp and watt methods pick a
        /// different scale and offset for each of these three channels.
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns table units into volts: getVol returns its cached value divided by
        /// this, so a stored 120000 is returned as 1.2.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Cached rail values in table units (1/100000 V). getVol refreshes one only when called
        /// with bHWAction true and a non-empty label for that rail; otherwise it returns whatever
        /// the last refresh stored, 0 before the first.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;

        /// <summary>
        /// Cached VREF1 to VREF10 values in 1/100000 V, copied from the matching DDRRef list by
        /// getVol after it finds the read code's position.
        /// </summary>
        private float m_RefVol1;
        private float m_RefVol2;
        private float m_RefVol3;
        private float m_RefVol4;
        private float m_RefVol5;
        private float m_RefVol6;
        private float m_RefVol7;
        private float m_RefVol8;
        private float m_RefVol9;
        private float m_RefVol10;

        /// <summary>
        /// Result of getVol case 1: a memory-mapped reading times half the base clock times
        /// VOLT_UNIT, so after getVol's final division it equals reading × clock / 2.
        /// </summary>
        private float m_GPUFrequency;

        /// <summary>
        /// Cached super I/O voltage readings for the FINTEK_VOLTAGE cases of getVol, some already
        /// doubled; getVol multiplies them by 100 before dividing by VOLT_UNIT.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;

        /// <summary>
        /// Per-LED cached states; getPhaseLED returns the negation of the field, so a field holding
        /// true is reported as false.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        // manager class
        private Class_INI read_INI = null;
        /// <summary>
        /// Super I/O service: fan speeds, fan modes and control registers, GPIO pins, the system
        /// temperature sensor and the monitor voltage channels are all read and written through it.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// SMBus service: the byte reads in getVol and byte writes in setVol for VOLTAGE3 to
        /// VOLTAGE6 and the ten VREF rails go through it.
        /// </summary>
        private Class_MSISMBService Class_MSISMBService = null;
        /// <summary>
        /// Clock service: base clock reads and writes, and the per-core ratio and frequency
        /// readings that GetCurrentCoreRatio and GetCurrentCoreFrequency try before their
        /// fallbacks.
        /// </summary>
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        /// <summary>
        /// CPU service: multipliers, turbo ratio limits, core and thread counts, core temperatures,
        /// CPU name strings and keyed default values.
        /// </summary>
        private Class_MSICPUService Class_MSICPUService = null;
        /// <summary>
        /// BIOS data service behind GetBIOS, SetBIOS and their B and C variants; setCPUClock also
        /// uses it to send base clock changes through the BIOS.
        /// </summary>
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Memory timing helper; the Timing region delegates to it, and DelayLoading asks it to
        /// build its ranges.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU object that builds the GPU ratio, CPU ratio and FSB lists for buildTable.
        /// </summary>
        private CPU.CPU CPU = null;
        /// <summary>
        /// Regulator helper for the Vcore offset, the second rail's voltage, and phase settings;
        /// every call from this class addresses it at VOL1_SLV.
        /// </summary>
        private uP1618 uP1618 = null;

        // common use
        private float m_CPUSensorVolt = 0.0f;
        /// <summary>
        /// Cached sensor voltages in volts, refreshed by the matching get...SensorVolt call only
        /// when bHWAction is true and otherwise returned unchanged.
        /// </summary>
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        private float m_GPUSensorVolt = 0.0f;

        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper, so whichever of them refreshed it last
        /// decides what both return without bHWAction; getCPUCoreFreq reads it without refreshing.
        /// </summary>
        private float m_CPUMutilper = 0.0f;
        /// <summary>
        /// Raw GPIO reading stored by checkOCGenie.
        /// </summary>
        private int m_OCGenie = 0;
        /// <summary>
        /// Core count stored by getCPUCoreAndThreadNumber. It stays 0 until that method runs, and
        /// getCoreTemperature, the turbo ratio methods and the per-core ratio setters all pass this
        /// stored count on.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        // temperature
        private int m_CPUTemp = 0;
        /// <summary>
        /// Cached temperatures returned by getTemp; each changes only on a bHWAction call for a
        /// sensor whose SystemInfor label is non-empty.
        /// </summary>
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;
        /// <summary>
        /// The DrMOS fields take fixed numbers in getTemp, 20 for phase 1 up to 65 for phase 10,
        /// when their label is non-empty; no hardware is read for them.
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

        // fan speed
        private int m_CPUFan = 0;
        /// <summary>
        /// Cached fan speeds as the super I/O service returns them; the getters report 0xFFFF as 0.
        /// </summary>
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        // power saving
        private double m_Iin = 0.0;
        /// <summary>
        /// Power figures returned by getIin, getIout, getVin and getVout. Nothing in this class
        /// assigns these private fields after initialisation, so they stay 0.0 and the power and
        /// efficiency figures built on them start from zero.
        /// </summary>
        private double m_Iout = 0.0;
        private double m_Vin = 0.0;
        private double m_Vout = 0.0;

        // Phase
        private int m_Phase1 = 0;
        /// <summary>
        /// Cached phase values from getPhase1 to getPhase6, returned by getPhase without bHWAction.
        /// </summary>
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;

        // svid
        private int m_svid = 0;

        // G/P Mode
        private int GPMode = 0;

        // OC Mode
        private int OCMode = 0;
        /// <summary>
        /// Table index of the VTT rail's current value, found by the constructor, or -1. runGPMode
        /// writes it back through setVol, one step lower in mode 2.
        /// </summary>
        private int vtt = -1;
        /// <summary>
        /// SYSTEM_INFORMATION value of the rail whose label contains VTT, or -1 when none does;
        /// runGPMode calls setVol only when both this and vtt are non-negative.
        /// </summary>
        private int vttVol = -1;

        // control list
        private List<string> csFanThreshold = new List<string>();
        /// <summary>
        /// Fan duty choices "100", "75", "50", "25" filled by buildTable; a position in this list
        /// is what FanControlPosToValue turns into a percent.
        /// </summary>
        private List<string> csFanCtl = new List<string>();
        /// <summary>
        /// Phase 1 choices, Auto and Disable, filled by buildTable.
        /// </summary>
        private List<string> csPhase1 = new List<string>();
        /// <summary>
        /// Shared by PHASE2 to PHASE6 in getVolCount and getPhase; getPhase indexes it with the
        /// stored phase value shifted right four bits.
        /// </summary>
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        // phase control
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Three bytes handed to uP1618 by checkCPUAutoPhase and setPhase1; filled once by
        /// buildPhaseConfig during construction.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();

        // fan limit
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Super I/O defaults read once in the constructor: index 0 is the fan mode byte; 1-4, 5-8
        /// and 9-12 are the minimum duty, maximum duty, low temperature and high temperature for
        /// the CPU fan, system fan 1 and system fan 2; 13-15 are those three fans' control values.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Defaults from the hw1 side of the super I/O service; entries 0 and 1 are the control
        /// values of system fans 3 and 4.
        /// </summary>
        private List<int> hw1DefaultValue = new List<int>();

        private List<int> hw3DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by the fallbacks in GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to every GetBIOS and GetBIOSB lookup, so those lookups
        /// share it.
        /// </summary>
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id and version stored by setMBID and returned unchanged by the two getters.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        private string sMB = "";
        /// <summary>
        /// CPU strings filled by getCPUInfo_Name in the constructor; sCPUName is the one searched
        /// to set bIvyBridge_E.
        /// </summary>
        private string sCPUID = "";
        private string sMarketName = "";
        private string sCPUName = "";
        /// <summary>
        /// Selects the lower I/O voltage table in buildVolTable5. The constructor sets it before
        /// the parallel table build, which reads it.
        /// </summary>
        private bool bIvyBridge_E = false;

        /// <summary>
        /// Order matters here: the services must exist before the CPU, timing and regulator helpers
        /// that receive them, the CPU name must be read before buildVolTable5 runs, and the lists
        /// must be built before the VTT scan and before any caller indexes them.
        /// </summary>
        public MS7738(string _sMB)
        {
            sMB = _sMB;

            // Created first because SandyBridgeCPU_EP and DDRTIMING receive it and this class uses
            // it directly for I/O ports, CMOS bytes, PCI configuration reads and a memory read.
            // The numeric arguments are explained only by their trailing comments.
            Class_PELRAVELCommService = new Class_PELRAVELCommService(
                "INTEL",
                "X79",
                1,
                1,
                0,   //SMSC
                0,   //Winbond 
                0,   //ENE
                92, //SMBus HW Mon
                0x5A, //SMBus DDR
                4); //SMBus DDR
            // Settings file used only for the DefaultFanMode FAN3, FAN4 and FAN5 flags that
            // setFanTempControl writes and GetDefaultFanMode reads.
            read_INI = new Class_INI(@"C:\PELRAVEL\Command Center\PELRAVELSuperIO.cfg");

            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("IDT9FGL1216", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            // The CPU object receives the comm and CPU services created just before it.
            CPU = new SandyBridgeCPU_EP(Class_PELRAVELCommService, Class_MSICPUService);
            // The chipset argument comes from SystemInfor, which returns a fixed string for that
            // item and so can be called while construction is still running.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService,
                                        Class_MSISMBService,
                                        Class_PELRAVELSuperIOService,
                                        Class_MSIBIOSDataService,
                                        SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CHIPSET),
                                        4,
                                        false);
                                        
            
            // The regulator helper shares the SMBus and super I/O services with this class.
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            
            // Fills the three CPU strings; sCPUName is then searched for the name that sets
            // bIvyBridge_E.
            Class_MSICPUService.getCPUInfo_Name(ref sCPUID, ref sMarketName, ref sCPUName);
            bIvyBridge_E = ((sCPUName.IndexOf("Intel Ivy Bridge-E") != -1) ? true : false);
            // The loop covers 0 and every value from SYSTEM_INFO_CPU_FAN (32400000) through
            // SYSTEM_INFO_PHASE2 (32400033), about 32.4 million calls, and buildTable does work
            // only for the values it has a case for. SYSTEM_INFO_VREF (32500000) and
            // SYSTEM_INFO_CASE_TEMPERATURE (32400034) lie above this bound, so their lists are not
            // filled by this loop.
            int fromInclusive = 0;
            int toExclusive = (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2 + 1;

            Action<int> body = delegate(int i)
            {
                buildTable(i);
            };

            // Parallel.For returns only after every call has finished, so the lists are complete
            // before the VTT scan. Each buildTable case fills lists no other case touches.
            Parallel.For(fromInclusive, toExclusive, body);
            
            // Looks among VOLTAGE1 to VOLTAGE6 for a rail whose label contains VTT. With the
            // labels SystemInfor returns in this class none matches, so vtt and vttVol keep -1 and
            // runGPMode skips its setVol calls.
            for (int i = (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1; i <= (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // getVol with bHWAction true reads the rail and sets vtt to its table index,
                    // or -1 when the read value is not an entry of the table.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // Both phase byte lists are filled once here; calling these again would append
            // duplicates.
            buildPhaseLimit();
            buildPhaseConfig();
            // The default fan methods index these two lists directly, so they depend on this read
            // returning enough entries.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
            sCPU = "X79";
        }

        /// <summary>
        /// Runs the timing range build on request, separately from the table build done in the
        /// constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when the caller gives only the id.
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
        /// Five bytes stored in apslimit, appended in this order.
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
        /// apsconfig bytes in the order uP1618 receives them from checkCPUAutoPhase and setPhase1.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends a 1000 limit for each fan id 0 to 4. getFanLimit and setFanLimit index this
        /// list, so it must run before them; a second call appends five more entries and leaves the
        /// first five as they were.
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
        /// A fanid outside the filled range makes the list indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites the entry in place; it cannot add a new fan id.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #region Timing Function
        /// <summary>
        /// csItem and bDIMM are filled by the timing helper.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Uses the X79 form of the timing read; Channel defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sValue = "";
            sValue = ddrtiming.GetValueX79(Timing, Channel);
            return sValue;
        }

        /// <summary>
        /// Sets the channel the timing helper works on.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// Uses the X79 form of the timing write; Channel defaults to 0.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.SetValueX79(Timing, value, Channel);
        }

        /// <summary>
        /// Returns the timing helper's data for the given address unchanged.
        /// </summary>
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads the memory ratio through the standard PCI configuration ports, stores it in ratio,
        /// and returns ratio × 1.3333 × blck as whole MHz.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int iMemoryRatio = 0;
            // Polls until the low six bits read below 0x3F, waiting 100 ms between attempts; there
            // is no retry limit, so a field that keeps reading 0x3F keeps the call waiting.
            while (true)
            {
                // The address goes to port 0xCF8 and the data is read from 0xCFC, so the write
                // must come before the read on every pass.
                Class_PELRAVELCommService.writeIOPortByDWORD(0xCF8, 0x80FF5198);
                iMemoryRatio = Class_PELRAVELCommService.readIOPort(0xCFC);
                iMemoryRatio &= 0x3F;
                if (iMemoryRatio < 0x3F)
                {
                    break;                    
                }
                // Join on the current thread with a timeout returns after 100 ms, so it acts as a
                // sleep.
                Thread.CurrentThread.Join(100);
            }
            ratio = iMemoryRatio;
            // The +5 is added before scaling by blck. Example: ratio 12, blck 100 gives 160001 ×
            // 100 / 10000 = 1600.01, truncated to 1600.
            iMemoryRatio = (int)Convert.ToDouble((iMemoryRatio * 13333 + 5) * blck / 10000);
            // Snaps results truncated just below a round value: ratio 12 with blck 99.99 gives
            // 1599.85, truncated to 1599 and reported as 1600.
            if (iMemoryRatio == 799) iMemoryRatio = 800;
            if (iMemoryRatio == 1599) iMemoryRatio = 1600;
            if (iMemoryRatio == 2399) iMemoryRatio = 2400;
            return iMemoryRatio;
        }
        #endregion

        #region CPU Function
        // Return CPU Core Frequency
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated before multiplying, so 99.8 MHz × 34.0 gives 99 × 34 =
            // 3366; the multiplier is the cached value, not a fresh read.
            int coreFreq = (int)getCPUClock(false) * (int)getCPUMutilper(false);
            return coreFreq;
        }

        /// <summary>
        /// Refreshes m_CPUMutilper only when bHWAction is true; otherwise returns the last value
        /// stored by this method or by getCPUsetMutilper.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override int getCPUBIOSsetMutilper()
        {
            int m_CPUBIOSsetMutilper = 0;
            // Reads a PCI configuration value through the comm service; the double conversion and
            // int cast drop any fraction.
            m_CPUBIOSsetMutilper = (int)Convert.ToDouble(Class_PELRAVELCommService.readPCICFG(0xFF, 0x0A, 0x00, 0xD8));
            return m_CPUBIOSsetMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float Default = 0.0f;
            // The key string selects which default the CPU service writes into Default, which
            // starts at 0.0.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref Default);
            return Default;
        }

        /// <summary>
        /// Reads the set multiplier into the same field getCPUMutilper uses.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// The CPU service fills the caller's list for the given core count.
        /// </summary>
        public override void getCPUCoreSetMutilper(int iCoreNo, ref List<int> CPUCorSetMutilper)
        {
            Class_MSICPUService.GetCoreRatioMutilper(iCoreNo, ref CPUCorSetMutilper);
        }

        /// <summary>
        /// Appends one default per core under keys Core1Raiolimit, Core2Raiolimit and so on. The
        /// list is not cleared first, so repeated calls lengthen it, and each call also refreshes
        /// m_CoreNo through getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float m_value = 0.0f;
            int iCore = 0;
            int iThread = 0;
            getCPUCoreAndThreadNumber(ref iCore, ref iThread);
            for (int i = 0; i < iCore; i++)
            {
                // m_value is reused for every core, so each key's value is read into the same
                // variable before it is appended.
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1).ToString() + "Raiolimit", ref m_value);
                value.Add(m_value);
            }
        }

        /// <summary>
        /// Stores the counts it receives in m_CoreNo and m_ThreadNo, which later per-core calls
        /// use; bHWAction is not consulted.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the stored m_CoreNo, which is 0 until getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Returns the maximum turbo ratio as uint and fills TurboRatioLimit through the CPU
        /// service, passing bHWAction on with the stored core count.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;

            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)MaxTurboRatio;
        }

        /// <summary>
        /// Fills TurboRatioLimit with the default turbo ratios for the stored core count.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }


        /// <summary>
        /// Both clock reads go straight to the clock service with no caching.
        /// </summary>
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Returns the clock service's per-core ratios, or the turbo ratio limits when the service
        /// returns nothing or a negative first entry.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> Frequency = new List<double>();
            Frequency = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (Frequency.Count == 0 || Frequency[0] < 0)
            {
                Frequency.Clear();
                TurboRatio.Clear();
                // Refreshes TurboRatio from hardware by passing bHWAction true.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // An entry is added for each core index below iCoreNo, so iCoreNo 4 yields
                // TurboRatio[0] to [3]; entries 5 and 12 are added when TurboRatio holds more than
                // 5 or more than 12 items. An index past the end of TurboRatio throws.
                if (iCoreNo > 0) Frequency.Add(TurboRatio[0]);
                if (iCoreNo > 1) Frequency.Add(TurboRatio[1]);
                if (iCoreNo > 2) Frequency.Add(TurboRatio[2]);
                if (iCoreNo > 3) Frequency.Add(TurboRatio[3]);
                if (iCoreNo > 4) Frequency.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) Frequency.Add(TurboRatio[5]);
                if (iCoreNo > 6) Frequency.Add(TurboRatio[6]);
                if (iCoreNo > 7) Frequency.Add(TurboRatio[7]);
                if (iCoreNo > 8) Frequency.Add(TurboRatio[8]);
                if (iCoreNo > 9) Frequency.Add(TurboRatio[9]);
                if (iCoreNo > 10) Frequency.Add(TurboRatio[10]);
                if (iCoreNo > 11) Frequency.Add(TurboRatio[11]);
                if (TurboRatio.Count > 12) Frequency.Add(TurboRatio[12]);
                if (iCoreNo > 13) Frequency.Add(TurboRatio[13]);
                if (iCoreNo > 14) Frequency.Add(TurboRatio[14]);
                if (iCoreNo > 15) Frequency.Add(TurboRatio[15]);
            }
            return Frequency;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each ratio is multiplied by the base clock, so
        /// ratio 35 at 100 MHz gives 3500; here every entry, including 5 and 12, depends on
        /// iCoreNo.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> Frequency = new List<double>();
            Frequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (Frequency.Count == 0 || Frequency[0] < 0)
            {
                Frequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // getCPUClock queries the clock service again for every entry.
                if (iCoreNo > 0) Frequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) Frequency.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) Frequency.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) Frequency.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) Frequency.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) Frequency.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) Frequency.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) Frequency.Add(TurboRatio[7] * getCPUClock(false));
                if (iCoreNo > 8) Frequency.Add(TurboRatio[8] * getCPUClock(false));
                if (iCoreNo > 9) Frequency.Add(TurboRatio[9] * getCPUClock(false));
                if (iCoreNo > 10) Frequency.Add(TurboRatio[10] * getCPUClock(false));
                if (iCoreNo > 11) Frequency.Add(TurboRatio[11] * getCPUClock(false));
                if (iCoreNo > 12) Frequency.Add(TurboRatio[12] * getCPUClock(false));
                if (iCoreNo > 13) Frequency.Add(TurboRatio[13] * getCPUClock(false));
                if (iCoreNo > 14) Frequency.Add(TurboRatio[14] * getCPUClock(false));
                if (iCoreNo > 15) Frequency.Add(TurboRatio[15] * getCPUClock(false));
            }
            return Frequency;
        }
        #endregion

        /// <summary>
        /// Returns 0, so setVol1 subtracts nothing for it.
        /// </summary>
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so getVol's Vcore value is the regulator offset alone and setVol1 sends the
        /// full table value as the offset.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads the offset from uP1618 at VOL1_SLV; getVol looks the result up in vt.Vol1 as it
        /// stands.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        #region Temperature
        // Return Temperature
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Each sensor case re-reads hardware only when bHWAction is true and SystemInfor gives
            // the sensor a non-empty label; otherwise the cached field, 0 from its initialiser, is
            // returned. Temp values with no case return 0.
            int m_Temp=0;

            switch (Temp)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_M1_SENSOR:  // CPU Temperature
                    // CPU temperature is the Tjmax value minus the getCPUCoreTemp reading, so 100
                    // and 55 give 45.
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_M1_SENSOR)) != "")
                        m_CPUTemp = (Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp());
                    m_Temp = m_CPUTemp;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_M2_SENSOR:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_M2_SENSOR)) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    m_Temp = m_SYSTemp;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SENSOR3:          // CPU Package Temperature
                    // SystemInfor also gives SENSOR3 an empty label, and this case reports 0.
                    m_Temp = 0;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_M1_SENSOR_THERMAL:        // Sencor 4 : CPU Thermal Temperature
                    // Returns the raw getCPUCoreTemp reading, the value the CPU case subtracts
                    // from Tjmax.
                    m_Temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_M1_SENSOR_TJMAX:
                    m_Temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // DrMOS Temperature
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS1_TEMPERATURE:
                    // The DrMOS cases store a fixed number per phase, starting at 20 for phase 1
                    // and rising by 5 to 65 for phase 10, rather than a reading.
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS1_TEMPERATURE)) != "")  // Phase 1 
                        m_MOSTemp1 = 20;
                    m_Temp = m_MOSTemp1;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS2_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS2_TEMPERATURE)) != "")  // Phase 2 
                        m_MOSTemp2 = 25;
                    m_Temp = m_MOSTemp2;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS3_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS3_TEMPERATURE)) != "")  // Phase 3 
                        m_MOSTemp3 = 30;
                    m_Temp = m_MOSTemp3;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS4_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS4_TEMPERATURE)) != "")  // Phase 4 
                        m_MOSTemp4 = 35;
                    m_Temp = m_MOSTemp4;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS5_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS5_TEMPERATURE)) != "")  // Phase 5 
                        m_MOSTemp5 = 40;
                    m_Temp = m_MOSTemp5;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS6_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS6_TEMPERATURE)) != "")  // Phase 6 
                        m_MOSTemp6 = 45;
                    m_Temp = m_MOSTemp6;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS7_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS7_TEMPERATURE)) != "")  // Phase 7 
                        m_MOSTemp7 = 50;
                    m_Temp = m_MOSTemp7;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS8_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS8_TEMPERATURE)) != "")  // Phase 8 
                        m_MOSTemp8 = 55;
                    m_Temp = m_MOSTemp8;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS9_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS9_TEMPERATURE)) != "")  // Phase 9 
                        m_MOSTemp9 = 60;
                    m_Temp = m_MOSTemp9;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS10_TEMPERATURE:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS10_TEMPERATURE)) != "")  // Phase 10 
                        m_MOSTemp10 = 65;
                    m_Temp = m_MOSTemp10;
                    break;

            }
            return m_Temp;
        }
        #endregion

        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem, then fills it with the display strings for the requested item in
            // table order; Insert at index i on a list that grows by one each step behaves as an
            // append.
            csItem.Clear();
            // iCount is set only in the table-backed cases; the PLL, phase, fan and fan-threshold
            // cases fill csItem but return 0, and an unknown Vol returns 0 with csItem empty.
            int iCount = 0;
            string sVol;

            switch (Vol)
            {

                // Case 0 lists the GPU ratios with one decimal place.
                case 0:
                    iCount = vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PLL_OVERRIDE:
                    // j and i advance together, so the PLL strings are copied in order.
                    int j = 0;
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(j++, vt.PLLOverride[i]);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_RATIO:
                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FSB:
                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1:
                    iCount = vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // A -1 entry shows as Auto; that format string has no placeholder, so its
                        // argument is ignored. Other entries are divided by 100000 and shown with
                        // four decimals, so 125000 becomes 1.2500.
                        if (vt.Vol1[i] == -1)
                            sVol = String.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                            
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2:
                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sVol = String.Format("Auto", vt.Vol2[i] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:
                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sVol = String.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:
                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            sVol = String.Format("Auto", vt.Vol4[i] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5:
                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            sVol = String.Format("Auto", vt.Vol5[i] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:
                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            sVol = String.Format("Auto", vt.Vol6[i] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // VREF lists have no Auto entry; 75000 shows as 0.7500.
                        sVol = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:
                    iCount = vt.DDRRef2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:
                    iCount = vt.DDRRef3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
               case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:
                    iCount = vt.DDRRef4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:
                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6: 
                    iCount = vt.DDRRef6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7: 
                    iCount = vt.DDRRef7.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8: 
                    iCount = vt.DDRRef8.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef8[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9: 
                    iCount = vt.DDRRef9.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef9[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10: 
                    iCount = vt.DDRRef10.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef10[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CASE_TEMPERATURE:
                    // csFanThreshold holds entries only after buildTable has run its
                    // CASE_TEMPERATURE case.
                    for (int i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1:
                    for (int i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2:
                // PHASE2 to PHASE6 all share the csPhase2To6 choices.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:
                // Every fan header lists the same four duty choices from csFanCtl.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4:
                    for (int i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return iCount;
        }

        // Get CPU PLL Clock
        public override double getCPUClock(bool bHWAction = false)
        {
            // bHWAction is ignored; every call asks the clock service afresh.
            double Clockvalue = 0.0;
            Clockvalue = Class_PELRAVELClockService.GetClockValue();
            return Clockvalue;
        }

        /// <summary>
        /// Returns true when the change was handed to the BIOS base clock setting, false when the
        /// clock generator was written directly.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            bool bFsbReset = false;            
            bool bIsDirectBtnEnable = false;
            double Clockvalue = Class_PELRAVELClockService.GetClockValue();
            
            // When the BIOS item Direct OC Button reads Enabled, the change always goes through
            // the BIOS.
            string CPUBaseClock = GetBIOS("Direct OC Button", ref bIsDirectBtnEnable);
            if (CPUBaseClock == "Enabled")
                bFsbReset = true;
            else
            {
                // Otherwise a change that crosses 100 MHz goes through the BIOS: 100 to 105 sets
                // bFsbReset because the target is not 100 while the current clock truncates to
                // 100. The first test compares the untruncated clock, so a current 100.3 with
                // target 100 also counts. Changes within one band (below 110, below 140, or 140
                // and up) stay false, as do cases no test matches, such as 120 to 150.
                if ((int)Convert.ToDouble(fsb) == 100 && Clockvalue != 100)
                    bFsbReset = true;
                else if ((int)Convert.ToDouble(fsb) != 100 && (int)Convert.ToDouble(Clockvalue) == 100)
                    bFsbReset = true;
                else if ((int)Convert.ToDouble(Clockvalue) < 110 && (int)Convert.ToDouble(fsb) < 110)
                    bFsbReset = false;
                else if ((int)Convert.ToDouble(Clockvalue) < 140 && (int)Convert.ToDouble(fsb) < 140)
                    bFsbReset = false;
                else if ((int)Convert.ToDouble(Clockvalue) >= 140 && (int)Convert.ToDouble(fsb) >= 140)
                    bFsbReset = false;
            }

            if (bFsbReset)
            {
                // The BIOS path writes the target with one decimal, so 105 becomes "105.0"; the
                // direct path truncates it to whole MHz.
                SetBIOS("CPU Base Clock (MHz)", fsb.ToString("0.0"), "");
            }
            else
                Class_PELRAVELClockService.SetClockValue((int)Convert.ToDouble(fsb), "");
            return bFsbReset;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // SetByBios is passed through so the CPU service decides how the multiplier is
            // applied.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the stored m_CoreNo, 0 until getCPUCoreAndThreadNumber has run.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Also uses the stored m_CoreNo with the caller's ratio list.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        #region FANSPEED
        // Return CPU FAN Speed
        public override int getCPUFan(bool bHWAction = false)
        {
            // The fan readers use hw_GetFanSpeed with 0xA0, 0xB0 and 0xC0 for the CPU fan and
            // system fans 1 and 2, hw1_GetFanSpeed with 0x16 and 0x18 for fans 3 and 4, and
            // hw3_GetFanSpeed with 0x16 for fan 5.
            if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN)) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);
            //The Hardware monitor can not get fan speed correctly when the fan speed is under 300 rpm. It should display 0.
            return (m_CPUFan == 0xFFFF) ? 0 : m_CPUFan;
        }

        // Return System FAN1 Speed
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1)) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            //The Hardware monitor can not get fan speed correctly when the fan speed is under 300 rpm. It should display 0.
            return (m_SYSFan1 == 0xFFFF) ? 0 : m_SYSFan1;
        }

        // Return System FAN2 Speed
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2)) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            //The Hardware monitor can not get fan speed correctly when the fan speed is under 300 rpm. It should display 0.
            return (m_SYSFan2 == 0xFFFF) ? 0 : m_SYSFan2;
        }

        // Return System FAN3 Speed
        public override int getSYSFan3(bool bHWAction = false)
        {
            // Fans 3 and 4 come from the hw1 side of the super I/O service rather than hw.
            if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3)) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            //The Hardware monitor can not get fan speed correctly when the fan speed is under 300 rpm. It should display 0.
            return (m_SYSFan3 == 0xFFFF) ? 0 : m_SYSFan3;
        }

        // Return System FAN4 Speed
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4)) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            //The Hardware monitor can not get fan speed correctly when the fan speed is under 300 rpm. It should display 0.
            return (m_SYSFan4 == 0xFFFF) ? 0 : m_SYSFan4;
        }

        // Return System FAN5 Speed
        public override int getSYSFan5(bool bHWAction = false)
        {
            // SystemInfor gives SYSTEM_FAN5 an empty label, so this read does not run and the
            // cached 0 is returned.
            if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5)) != "")
                m_SYSFan5 = Class_PELRAVELSuperIOService.hw3_GetFanSpeed(0x16);
            //The Hardware monitor can not get fan speed correctly when the fan speed is under 300 rpm. It should display 0.
            return (m_SYSFan5 == 0xFFFF) ? 0 : m_SYSFan5;
        }
        #endregion

        #region Voltage
        // Get CPU Voltage
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset to 0 first, so a case that does not read hardware reports index 0.
            // Reading cases map a hardware code to a table index and keep that table's value; the
            // result is always the cached value divided by VOLT_UNIT.
            pos1 = 0;
            float m_CurrentVol = 0.0f;
            byte Voltage = 0;

            switch (Vol)
            {
                case 1:   // GPU Voltage
                    // Case 1 is keyed by the literal 1, while its label check uses
                    // SYSTEM_INFO_INTEL_GPU_VOLTAGE.
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_INTEL_GPU_VOLTAGE)) != "")
                    {   // CPU GPU power offset Voltage
                        int Offset = 0;
                        // Reads a value from physical address 0xFED15949 through the comm service.
                        Offset = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double dblClock = 0;
                        // Uses 100 when the clock service reports 0, otherwise a second clock
                        // read. Example: reading 22 at 100 MHz stores 22 × 50 × 100000, which the
                        // final division turns into 1100.
                        dblClock = (getCPUClock(true) == 0) ? 100 : getCPUClock(false);
                        m_GPUFrequency = Offset * (float)(dblClock / 2) * VOLT_UNIT;
                    }
                    m_CurrentVol = (float)m_GPUFrequency;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1:   // CPU Vcore Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1)) != "")
                    {
                        // Vcore is VID plus offset; getVCoreVID returns 0 here, so this is the
                        // offset alone. pos1 is -1 when the sum is not an entry of vt.Vol1.
                        m_Vol1 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    m_CurrentVol = m_Vol1;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2:   // CPU Vcore Voltage
                    if (bHWAction && ((SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2)) != ""))
                    {
                        // Reads the second rail from uP1618 at VOL1_SLV and locates it in vt.Vol2,
                        // -1 if absent.
                        m_Vol2 = uP1618.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    m_CurrentVol = (float)m_Vol2;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:   // DDR CHA/CHB Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3)) != "")
                    {
                        // Reads one byte from slave 0x28, port 3, the VOL3 pair in
                        // DEVICE_SLAVE_ADDRESS. A reading of 0x40 is treated as code 0; 0x40 is
                        // not itself in the code list.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (Voltage == 0x40) Voltage = 0x00;
                        // A code's position in Vol3ToSMBVal is its voltage's position in vt.Vol3,
                        // since buildVolTable3 adds to both lists together. Example: code 2 sits
                        // at index 8, value 153000 (1.53 V).
                        pos1 = vt.Vol3ToSMBVal.IndexOf(Voltage);

                        // A code not in the list leaves pos1 at -1 and keeps the previous m_Vol3.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) // Check Max Value
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    m_CurrentVol = (float)m_Vol3;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:   // DDR CHC/CHD Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4)) != "")
                    {
                        // Slave 0x20, port 3 (VOL4), mapped through the same layout as VOLTAGE3.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) // Check Max Value
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    m_CurrentVol = (float)m_Vol4;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5:   // CPU I/O Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5)) != "")
                    {
                        // Slave 0x26, port 3 (VOL5); code 0 maps to 1.05 V, or 1.00 V when
                        // bIvyBridge_E is set.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) // Check Max Value
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    m_CurrentVol = (float)m_Vol5;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:   // CPU PLL Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6)) != "")
                    {
                        // Slave 0x22, port 3 (VOL6); code 0 maps to 1.80 V.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 3));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) // Check Max Value
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    m_CurrentVol = (float)m_Vol6;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF:   // CH-A CA Vref Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF)) != "")
                    {
                        // Port 1 of slave 0x26 (REFVOL1). Codes 63 down to 0 run from 0.435 to
                        // 0.750 V in 5 mV steps, so code 0 reads as 0.75 V.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) // Check Max Value
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol1;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:  // CH-B CA Vref Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2)) != "")
                    {
                        // Port 2 of slave 0x26 (REFVOL2), mapped through DDRRef2.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) // Check Max Value
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol2;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:  // CH-C CA Vref Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3)) != "")
                    {
                        // Port 1 of slave 0x20 (REFVOL3), mapped through DDRRef3.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count()) // Check Max Value
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol3;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:  // CH-D CA Vref Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4)) != "")
                    {
                        // Port 2 of slave 0x20 (REFVOL4), mapped through DDRRef4.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) // Check Max Value
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol4;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:  // CH-A DQ Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5)) != "")
                    {
                        // Port 1 of slave 0x28 (REFVOL5), mapped through DDRRef5.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef5ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) // Check Max Value
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol5;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6:  // CH-B DQ Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6)) != "")
                    {
                        // Port 2 of slave 0x28 (REFVOL6), mapped through DDRRef6.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) // Check Max Value
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol6;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7:  // CH-C DQ Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6)) != "")
                    {
                        // Port 1 of slave 0x2A (REFVOL7), mapped through DDRRef7.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) // Check Max Value
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol7;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8:  // CH-D DQ Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6)) != "")
                    {
                        // Port 2 of slave 0x2A (REFVOL8), mapped through DDRRef8.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) // Check Max Value
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol8;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9:  // PCH 1.1 Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6)) != "")
                    {
                        // Port 1 of slave 0x24 (REFVOL9); codes 66 and 65 give 0.90 and 1.00 V,
                        // then code n gives 1.10 V plus 20 mV × n.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 1));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) // Check Max Value
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol9;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10: // PCH 1.5 Voltage
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6)) != "")
                    {
                        // Port 2 of slave 0x24 (REFVOL10); code n gives 1.50 V plus 20 mV × n, up
                        // to 1.90 V at code 20.
                        Voltage = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 2));
                        if (Voltage == 0x40) Voltage = 0x00;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(Voltage);

                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) // Check Max Value
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    m_CurrentVol = (float)m_RefVol10;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE1:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE1)) != "")
                    {
                        // Super I/O channel 0x26 stored as returned; the ×100 and the division by
                        // 100000 divide it by 1000 overall, so 1050 becomes 1.05.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    m_CurrentVol = m_HWVol1 * 100;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE2:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE2)) != "")
                    {
                        // Channels 0x25 and 0x22 are doubled before storing, so a return of 750 is
                        // reported as 1.5.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25) * 2;
                    }
                    m_CurrentVol = m_HWVol2 * 100;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE3:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE3)) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) * 2;
                    }
                    m_CurrentVol = m_HWVol3 * 100;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE4:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE4)) != "")
                    {
                        // Channels 0x11, 0x12 and 0x13 come from hw1_GetVINVoltage; only 0x13 is
                        // doubled.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11);
                    }
                    m_CurrentVol = m_HWVol4 * 100;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE5:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE5)) != "")
                    {
                        m_HWVol5 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x12);
                    }
                    m_CurrentVol = m_HWVol5 * 100;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE6:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE6)) != "")
                    {
                        m_HWVol6 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x13) * 2;
                    }
                    m_CurrentVol = m_HWVol6 * 100;
                    break;
            }
            // Example: m_Vol3 153000 returns 1.53.
            return (m_CurrentVol / VOLT_UNIT);
        }

        public override double getVolDefault(int Vol)
        {
            // Returns the default's table index as a double; it stays -1 when the default is not
            // in the table or Vol has no case.
            double pos1 = -1;
            switch (Vol)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_RATIO:
                    {
                        // The CPU ratio default is the index of the maximum non-turbo ratio in
                        // vt.Multiplier.
                        int MaxCpuRatio = 0;
                        int MinCpuRatio = 0;
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxCpuRatio, ref MinCpuRatio);
                        pos1 = vt.Multiplier.IndexOf(MaxCpuRatio);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1:
                    {
                        // Vcore defaults to 1.2 V (120000), or to the Auto entry -1 when the
                        // table's first entry is negative.
                        long Vcore = 120000;
                        if (vt.Vol1[0] < 0)
                            Vcore = -1;
                        pos1 = vt.Vol1.IndexOf(Vcore);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2:
                    {
                        // The second rail defaults to its first entry, index 0; an empty table
                        // throws here.
                        long VcoreSA = vt.Vol2[0];
                        pos1 = vt.Vol2.IndexOf(VcoreSA);
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:
                    // Rails with code lists default to the entry whose code is 0: index 6 (1.50 V)
                    // for VOLTAGE3 and 4, index 2 (1.05 V, or 1.00 V with bIvyBridge_E) for
                    // VOLTAGE5, index 4 (1.80 V) for VOLTAGE6, and index 63 (0.75 V) for the CA
                    // and DQ VREFs.
                    pos1 = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:
                    pos1 = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5:
                    pos1 = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:
                    pos1 = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF:
                    pos1 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:
                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:
                    pos1 = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:
                    pos1 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:
                    pos1 = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6:
                    pos1 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7:
                    pos1 = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8:
                    pos1 = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                // VREF9 defaults to index 2 (1.10 V) and VREF10 to index 3 (1.50 V).
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9:
                    pos1 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10:
                    pos1 = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
            }
            return pos1;
        }

        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Every lower threshold is 0, so the second clause would need a value both below 0 and
            // above 0; an entry warns only above its upper bound, and -1 Auto entries never warn.
            // FSB and unlisted types return false.
            bool bWarning = false;

            switch (Vtype)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FSB:
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1:  // CPU Vcore Voltage
                    // Example: VOLTAGE3 entry 174000 at index 22 exceeds 173500 and warns; 172500
                    // at index 21 does not.
                    if (vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper ||
                        vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0) bWarning = true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2:  // CPU VCORE SA Voltage
                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper ||
                        vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Lower && vt.Vol2[pos] > 0) bWarning = true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:  // DDR CHA/CHB Voltage
                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper ||
                        vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Lower && vt.Vol3[pos] > 0) bWarning = true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:  // DDR CHC/CHD Voltage
                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper ||
                        vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Lower && vt.Vol4[pos] > 0) bWarning = true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5: // CPU I/O Voltage
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper ||
                        vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Lower && vt.Vol5[pos] > 0) bWarning = true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:  // CPU PLL Voltage
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper ||
                        vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Lower && vt.Vol6[pos] > 0) bWarning = true;
                    break;                
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF:       // CHA CA Vref Voltage
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:  // CHB CA Vref Voltage
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:  // CHC CA Vref Voltage
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:  // CHD CA Vref Voltage
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:  // CHA DQ Vref Voltage
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6:  // CHB DQ Vref Voltage
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7:  // CHC DQ Vref Voltage
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8:  // CHD DQ Vref Voltage
                    // All eight VREF cases index vt.DDRRef; buildRefVolTable1 to 8 use the same
                    // formula, so a given position holds the same value in each of those lists.
                    // Entries from code 67 (0.825 V) upward exceed 80000.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper ||
                        vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Lower) bWarning = true;
                    break;
                default:
                    bWarning = false;
                    break;
            }

            return bWarning;
        }

        public override void getWarningLevel(int Vtype,ref int minIndex,ref int maxIndex)
        {
            // Sets a slider's warning range. For FSB both ends come from the FSB thresholds; for
            // the voltage rails minIndex is 0 and maxIndex is the entry nearest the upper
            // threshold. Unlisted types leave both arguments unchanged.
            switch (Vtype)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FSB:
                    // IndexOf needs an exact float 95 or 110 in vt.FSB; otherwise the ends fall
                    // back to the first and last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1:  // CPU Vcore Voltage
                    // OrderBy with GetVoltageDiscount sorts entries by distance from the threshold
                    // and First takes the closest; OrderBy is stable, so a tie goes to the earlier
                    // entry. Example for VOLTAGE3: 172500 is 1000 away and 174000 is 500 away, so
                    // maxIndex becomes 22. An empty table makes First throw.
                    int i = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(i) > -1)
                        maxIndex = vt.Vol1.IndexOf(i);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2:  // CPU VCORE SA Voltage
                    int j = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(j) > -1)
                        maxIndex = vt.Vol2.IndexOf(j);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:  // DDR CHA/CHB Voltage
                    int p1 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(p1) > -1)
                        maxIndex = vt.Vol3.IndexOf(p1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:  // DDR CHC/CHD Voltage
                    int p2 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(p2) > -1)
                        maxIndex = vt.Vol4.IndexOf(p2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5:  // CPU I/O Voltage
                    int p3 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(p3) > -1)
                        maxIndex = vt.Vol5.IndexOf(p3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:  // CPU PLL Voltage
                    int p4 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(p4) > -1)
                        maxIndex = vt.Vol6.IndexOf(p4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7:
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8:
                    // The VREF cases all use vt.DDRRef with the 80000 threshold; code 66 is
                    // exactly 80000, giving index 65.
                    int p5 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(p5) > -1)
                        maxIndex = vt.DDRRef.IndexOf(p5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Absolute difference computed as the square root of the squared difference, truncated to
        /// int: 173500 and 174000 give 500. Both arguments are cast to int first.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int j = (int)a - (int)b;
            double i = Math.Pow(j, 2);
            double m = Math.Sqrt(i);
            return (int)(m);
        }
        // Get GPU Voltage SenSor
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Super I/O channel 0x22 divided by 1000, the same channel getVol reads doubled for
            // FINTEK_VOLTAGE3.
            if (bHWAction)
                m_GPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000;     // Fintek
            return m_GPUSensorVolt;
        }

        // Get Vcore Voltage SenSor
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000;     // Fintek
            return m_CPUSensorVolt;
        }

        // Get 3.3V Voltage SenSor
        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Channel 0x27 scaled by 2: a reading of 1650 gives 3.3.
            if (bHWAction)
                m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000 * 2;     // Fintek
            return m_33SensorVolt;
        }

        // Get 5V Voltage SenSor
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Channel 0x23 scaled by 247/47: a reading of 950 gives about 4.99.
            if (bHWAction)
                m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000 * 247 / 47;  // Fintek
            return m_5SensorVolt;
        }

        // Get 12V Voltage SenSor
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Channel 0x24 scaled by 220/20, which is 11: a reading of 1100 gives 12.1.
            if (bHWAction)
                m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000 * 220 / 20;  // Fintek
            return m_12SensorVolt;
        }

        /// <summary>
        /// Vcore entries come from uP1618; getVolCount shows any -1 entry as Auto, and
        /// getVolDefault checks the first entry for it.
        /// </summary>
        private void buildVolTable1()  // CPU Vcore Voltage
        {
            uP1618.BuildVcoreTable(ref vt.Vol1, false);
        }

        /// <summary>
        /// Entries for the second rail also come from uP1618, and setVol sends them back to it as
        /// values rather than codes.
        /// </summary>
        private void buildVolTable2() // CPU SA Voltage
        {
            uP1618.BuildGPUVoltageTable(ref vt.Vol2);
        }

        /// <summary>
        /// Two segments added in step with Vol3ToSMBVal: codes 70 down to 65 give 1.050 to 1.425 V
        /// in 75 mV steps, then codes 0 to 63 give 1.500 to 2.445 V in 15 mV steps, 70 entries in
        /// all. Code 64 is not listed.
        /// </summary>
        private void buildVolTable3()
        {
            int j = 70;
            for (int i = j; i >= 65; i--)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                // Integer arithmetic multiplies before dividing, so each step is exact: i = 69
                // gives (-1 × 37500) / (-5) = 7500.
                vt.Vol3.Add(105000 + Math.Abs((i - j) * (142500 - 105000) / (65 - j)));
            }
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                vt.Vol3.Add(150000 + Math.Abs((i) * (244500 - 150000) / (63)));
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable3, for the VOLTAGE4 rail.
        /// </summary>
        private void buildVolTable4()
        {
            int j = 70;
            for (int i = j; i >= 65; i--)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + Math.Abs((i - j) * (142500 - 105000) / (65 - j)));
            }
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(150000 + Math.Abs((i) * (244500 - 150000) / (63)));
            }
        }

        /// <summary>
        /// bIvyBridge_E lowers every value by 50 mV. Codes 66 and 65 give 0.85 and 0.95 V, then
        /// codes 0 to 32 give 1.05 to 1.69 V in 20 mV steps; with bIvyBridge_E the same codes give
        /// 0.80, 0.90 and 1.00 to 1.64 V.
        /// </summary>
        private void buildVolTable5()
        {
            int GP_VALUE1 = bIvyBridge_E ? 80000 : 85000;
            int GP_VALUE2 = bIvyBridge_E ? 90000 : 95000;
            int GP_VALUE3 = bIvyBridge_E ? 100000 : 105000;
            int GP_VALUE4 = bIvyBridge_E ? 164000 : 169000;

            int j = 66;
            for (int i = j; i >= 65; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // i = 65 gives (-1 × 10000) / (-1) = 10000, so 95000 (0.95 V) without
                // bIvyBridge_E.
                vt.Vol5.Add(GP_VALUE1 + Math.Abs((i - j) * (GP_VALUE2 - GP_VALUE1) / (65 - j)));
            }
            for (int i = 0; i <= 32; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(GP_VALUE3 + Math.Abs((i) * (GP_VALUE4 - GP_VALUE3) / (32)));
            }
        }

        /// <summary>
        /// Codes 68 down to 65 give 1.40 to 1.70 V in 100 mV steps, then codes 0 to 35 give 1.80 to
        /// 2.50 V in 20 mV steps, 40 entries in all.
        /// </summary>
        private void buildVolTable6()
        {
            int j = 68;
            for (int i = j; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(140000 + Math.Abs((i - j) * (170000 - 140000) / (65 - j)));
            }
            for (int i = 0; i <= 35; i++)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(180000 + Math.Abs((i) * (250000 - 180000) / (35)));
            }
        }

        /// <summary>
        /// Builds the list for one SYSTEM_INFORMATION value; the constructor calls it for every
        /// value in range, so most calls match no case. Each voltage case runs only when
        /// SystemInfor gives that item a label.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // Case 0 builds the GPU ratio list read by getVolCount's case 0.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PLL_OVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_RATIO:
                    // The second argument compares the chipset label with another chipset name;
                    // the label here is X79, so it passes false.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CHIPSET).ToUpper() == "Z68"));
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FSB:
                    // The FSB list built here is what getWarningLevel searches for the FSB
                    // thresholds.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1) != "") buildVolTable1();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2) != "") buildVolTable2();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3) != "") buildVolTable3();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4) != "") buildVolTable4();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5) != "") buildVolTable5();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6) != "") buildVolTable6();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF) != "") buildRefVolTable1();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2) != "") buildRefVolTable2();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3) != "") buildRefVolTable3();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4) != "") buildRefVolTable4();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5) != "") buildRefVolTable5();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6) != "") buildRefVolTable6();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7) != "") buildRefVolTable7();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8) != "") buildRefVolTable8();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9) != "") buildRefVolTable9();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10) != "") buildRefVolTable10();
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1:
                    // Phase choices; getPhase and getVolCount present stored phase values by
                    // position in these lists.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Fan threshold choices from 100 to 5000 rpm in 100 rpm steps, 50 entries.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CASE_TEMPERATURE:
                    // Fintek F71889AD
                    string sfan;
                    for (int i1 = 1; i1 <= 50; i1++)
                    {
                        sfan = i1 * 100 + " rpm";
                        csFanThreshold.Add(sfan);
                    }
                    break;
                // Positions 0 to 3 correspond to FanControlPosToValue's 100, 75, 50 and 25 %.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 0.435 to 0.750 V in 5 mV steps, then codes 65 to 80 give 0.775
        /// to 1.150 V in 25 mV steps, 80 entries; code 64 is not listed. Tables 2 to 8 use the same
        /// numbers.
        /// </summary>
        private void buildRefVolTable1()  // DDR CHA CA Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Example: i = 62 gives (62 - 63) × 31500 / (0 - 63) = 500, so 44000 (0.44 V).
                vt.DDRRef.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for DDRRef2.
        /// </summary>
        private void buildRefVolTable2()  // DDR CHB CA Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for DDRRef3.
        /// </summary>
        private void buildRefVolTable3()  // DDR CHC CA Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for DDRRef4.
        /// </summary>
        private void buildRefVolTable4()  // DDR CHD CA Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for DDRRef5.
        /// </summary>
        private void buildRefVolTable5()  // DDR CHA DQ Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for DDRRef6.
        /// </summary>
        private void buildRefVolTable6()  // DDR CHB DQ Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for DDRRef7.
        /// </summary>
        private void buildRefVolTable7()  // DDR CHC DQ Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for DDRRef8.
        /// </summary>
        private void buildRefVolTable8()  // DDR CHD DQ Vref
        {
            int j = 63;
            for (int i = j; i >= 0; i--)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(43500 + Math.Abs((i - j) * (75000 - 43500) / (0 - j)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        /// <summary>
        /// Codes 66 and 65 give 0.90 and 1.00 V, then codes 0 to 40 give 1.10 to 1.90 V in 20 mV
        /// steps.
        /// </summary>
        private void buildRefVolTable9()
        {
            int j = 66;
            for (int i = j; i >= 65; i--)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                vt.DDRRef9.Add(90000 + Math.Abs((i - j) * (100000 - 90000) / (65 - j)));
            }
            for (int i = 0; i <= 40; i++)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                vt.DDRRef9.Add(110000 + Math.Abs((i) * (190000 - 110000) / (40)));
            }
        }

        /// <summary>
        /// Codes 67, 66 and 65 give 1.20, 1.30 and 1.40 V, then codes 0 to 20 give 1.50 to 1.90 V
        /// in 20 mV steps.
        /// </summary>
        private void buildRefVolTable10()
        {
            int j = 67;
            for (int i = j; i >= 65; i--)
            {
                vt.DDRRef10ToSMBVal.Add((byte)i);
                vt.DDRRef10.Add(120000 + Math.Abs((i - j) * (140000 - 120000) / (65 - j)));
            }
            for (int i = 0; i <= 20; i++)
            {
                vt.DDRRef10ToSMBVal.Add((byte)i);
                vt.DDRRef10.Add(150000 + Math.Abs((i) * (190000 - 150000) / (20)));
            }
        }

        /// <summary>
        /// Always returns 0 whatever Type and result are.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int index = 0;

            return index;
        }
        #endregion

        #region FAN FUCTION
        /// <summary>
        /// Reads a fan's current control value: the first three fans use hw_getFanControl at 0xA3,
        /// 0xB3 and 0xC3, fans 3 and 4 hw1_getFanControl at 0x75 and 0x85, and fan 5
        /// hw3_getFanControl at 0x75. Unknown fans return 0 and leave CPUFanSpeed untouched.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int Value = 0;
            switch (Fan)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN                    
                    Value = Class_PELRAVELSuperIOService.hw_getFanControl(0xA3, ref CPUFanSpeed);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                    
                    Value = Class_PELRAVELSuperIOService.hw_getFanControl(0xB3, ref CPUFanSpeed);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    Value = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3: // SYS FAN 3
                    Value = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4: // SYS FAN 4
                    Value = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5: // SYS FAN 5
                    Value = Class_PELRAVELSuperIOService.hw3_getFanControl(0x75, ref CPUFanSpeed);
                    break;
            }
            return Value;
        }

        /// <summary>
        /// All six fans go through hw_getAutoFan; fan 5 shares register 0x75 with fan 3 and differs
        /// only in the final true argument.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN                    
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xA3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                    
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xB3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3: // SYS FAN 3                           
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4: // SYS FAN 4                          
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5: // SYS FAN 5                 
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }

        /// <summary>
        /// Returns saved defaults rather than a live read: DefaultValue[13] to [15] for the CPU fan
        /// and system fans 1 and 2, hw1DefaultValue[0] and [1] for fans 3 and 4, and 0 for fan 5;
        /// CPUFanSpeed is not touched.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int Value = 0;
            switch (Fan)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN                   
                    Value = DefaultValue[13];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                    
                    Value = DefaultValue[14];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    Value = DefaultValue[15];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3: // SYS FAN 3
                    Value = hw1DefaultValue[0];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4: // SYS FAN 4
                    Value = hw1DefaultValue[1];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5: // SYS FAN 5
                    break;
            }
            return Value;
        }

        /// <summary>
        /// Puts a fan into fixed-duty control and applies pos, which is passed to the service
        /// unchanged. The mode written is 3, which GetFanMode reports as false.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Register 0x96 holds a two-bit mode field per fan: bits 0-1 for the CPU fan, 2-3 for
            // system fan 1, 4-5 for system fan 2. It is read once and only the chosen fan's field
            // is changed, so the other fans keep their modes.
            byte FanValue = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN 
                    // Example: mode byte 0x15 becomes (0x15 & 0xFC) | 0x03 = 0x17.
                    FanValue &= 0xFC;
                    FanValue |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xA3, pos); // s_PWM, s_MinSpeed, s_MaxSpeed, s_LowLevelCode, s_HighCriticalCode
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                    
                    FanValue &= 0xF3;
                    FanValue |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xB3, pos); // s_PWM, s_MinSpeed, s_MaxSpeed, s_LowLevelCode, s_HighCriticalCode
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    FanValue &= 0xCF;
                    FanValue |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos); // s_PWM, s_MinSpeed, s_MaxSpeed, s_LowLevelCode, s_HighCriticalCode
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3: // SYS FAN 3
                    // Fans 3 to 5 have no field in 0x96, so only their duty write is sent.
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x75, pos);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4: // SYS FAN 4
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x85, pos);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5: // SYS FAN 5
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
            // Example: pos 3 gives 100 - 75 = 25, returned as "25 %"; pos 5 would give "-25 %".
            int Value = 100 - (pos * 25);
            str = string.Format("{0}", Value);
            str += " %";
            return str;
        }

        /// <summary>
        /// Reports a fan's temperature-mode settings with duties converted to percent. The first
        /// three fans read four super I/O registers directly; fans 3 to 5 go through the hw1 and
        /// hw3 helpers, whose extra outputs land in local variables and are discarded.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int s_HighCritical = 0;
            int s_HighCriticalCode = 0;
            int s_LowLevel = 0;
            int s_LowLevelCode = 0;
            int s_Temperature = 0;
            byte Value;
            switch (FanControl)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN                    
                    // For the CPU fan, 0xAE and 0xAA give the values used as minimum and maximum
                    // duty, and 0xA9 and 0xA6 the low and high temperatures; system fans 1 and 2
                    // use matching registers in the 0xB and 0xC ranges.
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);
                    // Converts a 0-255 value to a rounded percent: 128 gives (501.96 + 5) / 10 =
                    // 50.7, truncated to 50, and 255 gives 100.
                    MinSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);
                    MaxSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                   
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);
                    MinSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);
                    MaxSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3: // SYS FAN 3
                    // HighTemp and LowTemp come from the temperature helper, and MaxSpeed and
                    // MinSpeed from the speed helper, before the same percent conversion.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref s_HighCritical, ref s_HighCriticalCode, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref s_LowLevel, ref s_LowLevelCode, ref s_Temperature, ref MinSpeed);
                    MinSpeed = (int)(((float)MinSpeed / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)MaxSpeed / 255 * 1000 + 5) / 10);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4: // SYS FAN 4
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref s_HighCritical, ref s_HighCriticalCode, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref s_LowLevel, ref s_LowLevelCode, ref s_Temperature, ref MinSpeed);
                    MinSpeed = (int)(((float)MinSpeed / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)MaxSpeed / 255 * 1000 + 5) / 10);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5: // SYS FAN 5
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref s_HighCritical, ref s_HighCriticalCode, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref s_LowLevel, ref s_LowLevelCode, ref s_Temperature, ref MinSpeed);
                    MinSpeed = (int)(((float)MinSpeed / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)MaxSpeed / 255 * 1000 + 5) / 10);
                    break;
            }
        }

        /// <summary>
        /// For the first three fans the values come from DefaultValue with the same percent
        /// conversion; fans 3 to 5 are read live from the chip and returned without that
        /// conversion.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int s_HighCritical = 0;
            int s_HighCriticalCode = 0;
            int s_LowLevel = 0;
            int s_LowLevelCode = 0;
            int s_Temperature = 0;
            byte Value;
            switch (FanControl)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN                   
                    Value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    Value = (byte)DefaultValue[2];
                    MaxSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                    
                    Value = (byte)DefaultValue[5];
                    MinSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    Value = (byte)DefaultValue[6];
                    MaxSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    Value = (byte)DefaultValue[9];
                    MinSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    Value = (byte)DefaultValue[10];
                    MaxSpeed = (int)(((float)Value / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3: // SYS FAN 3
                    // Live reads, the same calls getFanTempControl makes for these fans.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref s_HighCritical, ref s_HighCriticalCode, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref s_LowLevel, ref s_LowLevelCode, ref s_Temperature, ref MinSpeed);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4: // SYS FAN 4
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref s_HighCritical, ref s_HighCriticalCode, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref s_LowLevel, ref s_LowLevelCode, ref s_Temperature, ref MinSpeed);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5: // SYS FAN 5
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref s_HighCritical, ref s_HighCriticalCode, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref s_LowLevel, ref s_LowLevelCode, ref s_Temperature, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Switches a fan to temperature-driven control and writes its duty and temperature limits.
        /// For the first three fans the mode field in 0x96 becomes 1; fans 3 to 5 are programmed
        /// through the hw1 and hw3 helpers and marked in the settings file, so GetDefaultFanMode
        /// later reports them as automatic.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Both mode bytes are read before the switch; only the 0x96 byte is changed and
            // written back.
            byte FanValue = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            byte FanValue1 = (byte)Class_PELRAVELSuperIOService.hw1_getFanMode(0x60);
            switch (FanControl)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN 
                    FanValue &= 0xFC;
                    FanValue |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanValue);
                    // LowTemp fills two parameter slots and 0x7E is the last argument, the same
                    // value setAutoFan sends.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xA3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x7E); // s_PWM, s_MinSpeed, s_MaxSpeed, s_LowLevelCode, s_HighCriticalCode
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                    
                    FanValue &= 0xF3;
                    FanValue |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xB3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x7E); // s_PWM, s_MinSpeed, s_MaxSpeed, s_LowLevelCode, s_HighCriticalCode
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    FanValue &= 0xCF;
                    FanValue |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x7E); // s_PWM, s_MinSpeed, s_MaxSpeed, s_LowLevelCode, s_HighCriticalCode
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3: // SYS FAN 3
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    // The current system temperature, requested through getTemp with bHWAction, is
                    // passed to the smart fan setup.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_M2_SENSOR, true));
                    // Stores "1" under DefaultFanMode/FAN3, the value GetDefaultFanMode tests.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4: // SYS FAN 4
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_M2_SENSOR, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5: // SYS FAN 5
                    Class_PELRAVELSuperIOService.hw3_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw3_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw3_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_M2_SENSOR, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN5", "1");
                    break;
            }
        }

        /// <summary>
        /// Passes 0x7E, the value setFanTempControl also uses, and 0x76, the register getTemp reads
        /// for the system sensor.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x7e, 0x76, 0x76);
        }

        /// <summary>
        /// Returns the super I/O service's result unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// True when the fan's two-bit field in 0x96 equals 1, the mode setFanTempControl writes;
        /// the mode 3 written by setFanControl reads as false. Fans outside the first three always
        /// return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int FanValue = 0;
            FanValue = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN                    
                    // Example: for byte 0x17, 0x17 & 0x03 is 3, so the CPU fan is false, while
                    // (0x17 & 0x0C) >> 2 is 1, so system fan 1 is true.
                    if ((FanValue & 0x03) == 1)
                        return true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                  
                    if ((FanValue & 0x0C) >> 2 == 1)
                        return true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    if ((FanValue & 0x30) >> 4 == 1)
                        return true;
                    break;
                default:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same field test to the saved mode byte DefaultValue[0] for the first three
        /// fans; fans 3 to 5 count as automatic only when the settings file holds "1" for them, and
        /// unknown fans return false, unlike GetFanMode.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string IsAutoFunc = "";
            int DefaultValue2 = 0;

            DefaultValue2 = DefaultValue[0];
            switch (Fan)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // CPU FAN                    
                    if ((DefaultValue2 & 0x03) == 1)
                        return true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1: // SYS FAN 1                
                    if ((DefaultValue2 & 0x0c) >> 2 == 1)
                        return true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2: // SYS FAN 2                    
                    if ((DefaultValue2 & 0x30) >> 4 == 1)
                        return true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3:  // Fintek F71889AD
                    // IniReadValue's result is compared with "1" exactly; any other text,
                    // including empty, gives false.
                    IsAutoFunc = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (IsAutoFunc == "1")
                        return true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4:  // Fintek F71889AD
                    IsAutoFunc = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (IsAutoFunc == "1")
                        return true;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5:  // Fintek F71889AD
                    IsAutoFunc = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (IsAutoFunc == "1")
                        return true;
                    break;
            }
            return false;
        }

        #endregion

        #region POWER SAVING_FUNCTION

        // Get DrMOS Iout
        public override double getPowerCardValue(int pw)
        { 
            // Always returns 0, so every power card figure below is computed from zero.
            return 0;            
        }

        public override string getPowerCardVoltValue(int pw) 
        {
            string str = "";
            double Volt = getPowerCardValue(pw);
            // Scales the channel value by 8 and formats four decimals; with 0 this is "0.0000".
            str = (Volt * 8).ToString("#0.0000");
            return str;
        }

        public override string getPowerCardAmpValue()
        {
            double Volt1 = 0;
            double Volt2 = 0;
            double Volt3 = 0;
            double Amp = 0;
            
            Volt1 = getPowerCardValue((int)POWERCARD.V1);
            Volt2 = getPowerCardValue((int)POWERCARD.V2);
            Volt3 = getPowerCardValue((int)POWERCARD.V3);

            // Per-channel current formulas; with every channel at 0 they give 1, 0 and (0 -
            // 80.832) / 88.9467 + 1 ≈ 0.0912, so the string is "01.09 A".
            Volt1 = Volt1 * 8 / 54.214 + 1;
            Volt2 = Volt2 * 8 / 52.56959;
            Volt3 = (Volt3 * 8 - 80.832) / 88.9467 + 1;

            Amp = Volt1 + Volt2 + Volt3;
            string str = string.Format("{0:00.00} A", Amp);
            return str;
        }

        public override string getPowerCardWattValue()
        {
            double Volt1 = 0;
            double Volt2 = 0;
            double Volt3 = 0;
            double Amp = 0;
            Volt1 = getPowerCardValue((int)POWERCARD.V1);
            Volt2 = getPowerCardValue((int)POWERCARD.V2);
            Volt3 = getPowerCardValue((int)POWERCARD.V3);

            // Each current is multiplied by 3.3, 5 and 12: with zero inputs 3.3 + 0 + 1.095 ≈
            // 4.39, shown as "04.39 W".
            Volt1 = (Volt1 * 8 / 54.214 + 1) * 3.3;
            Volt2 = (Volt2 * 8 / 52.56959) * 5;
            Volt3 = ((Volt3 * 8 - 80.832) / 88.9467 + 1) * 12;

            Amp = Volt1 + Volt2 + Volt3;
            string str = string.Format("{0:00.00} W", Amp);
            return str;
        }

        public override string getPowerCardWattValue(int pw) 
        { 
            double Volt = 0; 
            Volt = getPowerCardValue(pw);
            // A channel reading 0 or less reports "00.00 W" without any formula; a positive
            // reading for a pw with no case is formatted unscaled.
            if (Volt > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1: Volt = (Volt * 8 / 54.214 + 1) * 3.3; break;
                    case (int)POWERCARD.V2: Volt = (Volt * 8 / 52.56959) * 5; break;
                    case (int)POWERCARD.V3: Volt = ((Volt * 8 - 80.832) / 88.9467 + 1) * 12; break;
                }
            else
                Volt = 0;

            string str = string.Format("{0:00.00} W", Volt);
            return str;
        }

        /// <summary>
        /// GPMode is only stored and returned here; runGPMode acts on it.
        /// </summary>
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 sets phase 1 to the number SystemInfor returns for CPU_PHASE_LED index 8 and
        /// phases 2 to 6 to 1; modes 1 and 2 set every phase to 0. Each phase is written only if it
        /// has a label. Modes 0 and 1 restore vtt on its rail, mode 2 one table step lower; any
        /// other mode does nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) != "") 
                        setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1,(int)Convert.ToDouble(SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED, 8)));
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2, 1);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3, 1);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4, 1);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5, 1);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6, 1);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5, 0);
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6) != "") setPhase((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6, 0);
                    // vtt >= 1 keeps vtt - 1 a valid table index.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt-1);
                    break;
            }
        }

        /// <summary>
        /// Returns getEfficiency's value; the random range enters only when that value is negative.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);
            if (Iout > 100) Iout = 90;
            double eff = getEfficiency(bHWAction);
            Random rd = new Random();
            int range = rd.Next(1, 10);
            if (eff < 0)
                eff = 2 / range;
            return eff;
        }

        public override string getPowerSavingValue()
        {
            string str = "";
            // getPowerSaving is called without bHWAction, so the figure is built from cached
            // values.
            str = string.Format("{0:00.0} %", getPowerSaving());
            return str;
        }
        #endregion

        #region OC MODE EC 4155
        /// <summary>
        /// OCMode is only stored and returned in this class.
        /// </summary>
        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        // Check OC Genie Switch
        public override bool checkOCGenie(bool bHWAction = false)
        {
            // Without bHWAction it returns false even if an earlier read found the switch. With
            // it, GPIO 6,1 is read into m_OCGenie and any value other than 1 returns true.
            bool isOemExist = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                isOemExist = ((m_OCGenie == 1) ? false : true);
            }
            return isOemExist;
        }

        // Phase LED
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Returns the negation of the LED field. For CPU_PHASE_LED the field is the GPIO 5,1
            // output read back, so true means the output is 0, the level setPhaseLED drives for
            // ON. The other LEDs set their field to true when labelled, which then reports false.
            bool IsExist = false;
            switch (LED)
            {
                // Phase LED
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_MULTI_EC_LED:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_MULTI_EC_LED)) != "")
                    {
                        m_Led1 = true;
                    }
                    IsExist = !m_Led1;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED)) != "")
                    {
                        // The pin is enabled before its output level is read.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    IsExist = !m_Led2;
                    break;
                // VRM BOM on PCB define
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS_PHASE_LED:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS_PHASE_LED)) != "")
                    {
                        m_Led3 = true;
                    }
                    IsExist = !m_Led3;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_INT_PHASE_LED:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_INT_PHASE_LED)) != "")
                    {
                        m_Led4 = true;
                    }
                    IsExist = !m_Led4;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PMOS_PHASE_LED:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PMOS_PHASE_LED)) != "")
                    {
                        m_Led5 = true;
                    }
                    IsExist = !m_Led5;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NMOS_PHASE_LED:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NMOS_PHASE_LED)) != "")
                    {
                        m_Led6 = true;
                    }
                    IsExist = !m_Led6;
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NPN_PHASE_LED:
                    if (bHWAction && (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NPN_PHASE_LED)) != "")
                    {
                        m_Led7 = true;
                    }
                    IsExist = !m_Led7;
                    break;
            }
            return IsExist;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            // Phase LED
            switch (LED)
            {
                // CPU Phase LED
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_MULTI_EC_LED:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_MULTI_EC_LED) != "")
                    {
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED:
                    // Active-low: ON writes 0 and off writes 1 to GPIO 5,1, with -1 in the
                    // remaining three arguments.
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                // VRM BOM on PCB define
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS_PHASE_LED:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_DRMOS_PHASE_LED) != "")
                    {
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_INT_PHASE_LED:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_INT_PHASE_LED) != "")
                    {
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PMOS_PHASE_LED:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PMOS_PHASE_LED) != "")
                    {
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NMOS_PHASE_LED:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NMOS_PHASE_LED) != "")
                    {
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NPN_PHASE_LED:
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NPN_PHASE_LED) != "")
                    {
                    }
                    break;
            }
        }
        #endregion

        //----------------X79----------------//
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            // Converts a raw byte to °C with one quadratic below 128 and another from 128 up,
            // truncating toward zero: 100 gives -13 + 88.32 + 60.623 = 135.94, returned as 135,
            // and 200 gives -116 - 24.14 + 111.63 = -28.51, returned as -28.
            double MOSTemp3;
            if (MOSTemp < 128)
                MOSTemp3 = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623; // °C
            else
                MOSTemp3 = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)MOSTemp3;
        }


        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// bHWAction triggers no read; the cached figure is returned with negatives clamped to 0.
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

        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Pout / Pin as a percent, with anything above 100 reported as 90 and negatives as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double eff = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            eff = Pout / Pin * 100;
            if (eff > 100)
                eff = 90;
            return Math.Max(eff, 0);
        }

        // Return output power
        public override string getPoutValue()
        {
            string str = "";
            // Three decimals with at least two integer digits, so 1.5 W shows as "01.500 W".
            str = string.Format("{0:00.000} W", getPout());

            return str;
        }

        // Return DrMOS Efficiency
        public override string getEfficiencyValue()
        {
            string str = "";
            // One decimal with at least two integer digits, so 87.25 shows as "87.3 %".
            str = string.Format("{0:00.0} %", getEfficiency());
            return str;
        }

        /// <summary>
        /// Asks uP1618 at VOL1_SLV with the apsconfig bytes; getPhase1 puts the inverse of this
        /// result in bit 4.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, apsconfig);
        }

        /// <summary>
        /// Returns the value for a phase item and fills sPhase with its display text; cached values
        /// are used unless bHWAction is set and the item has a label.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int m_Phase = 0;
            int ph = Phase;
            switch (ph)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1:  // CPU Phase Mode
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) != "")
                        {
                            m_Phase1 = getPhase1();
                        }
                    }
                    m_Phase = m_Phase1;
                    // The low nibble is the phase count, so 0x14 shows as "4 phase" while the
                    // returned value keeps bit 4.
                    sPhase = Convert.ToString(m_Phase & 0x0f) + " phase";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) != "")
                        {
                            m_Phase2 = getPhase2();
                        }                       
                    }
                    m_Phase = m_Phase2;
                    // The value shifted right four bits indexes csPhase2To6, so 0 to 15 show Auto
                    // and 16 to 31 Disable; a larger value would index past its two entries.
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3) != "")
                        {
                            m_Phase3 = getPhase3();
                        }
                    }
                    m_Phase = m_Phase3;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4) != "")
                        {
                            m_Phase4 = getPhase4();
                        }
                    }
                    m_Phase = m_Phase4;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5) != "")
                        {
                            m_Phase5 = getPhase5();
                        }
                    }
                    m_Phase = m_Phase5;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6) != "")
                        {
                            m_Phase6 = getPhase6();
                        }
                    }
                    m_Phase = m_Phase6;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_SVID:
                    // The SVID branch runs only when the PHASE1 label is one of the two strings
                    // tested; it returns m_svid, 0 with sPhase Auto or 2 with sPhase Disabled.
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) == "CPU Phase Mode" ||
                            SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) == "CPU Phase")
                        {
                            ph = m_Phase;
                            switch (ph)
                            {
                                case 0: //Auto Driver mode
                                    m_svid = 0;
                                    sPhase = "Auto";
                                    break;
                                default: //Always on
                                    m_svid = 2;
                                    sPhase = "Disabled";
                                    break;
                            }
                        }
                    }
                    m_Phase = m_svid;
                    break;
            }
            return m_Phase;
        }

        private int getPhase1()
        {
            // 1. Check CPU Always on is enable ?
            // 2. Get DrMOS phase.
            int isAlwaysOn = (checkCPUAutoPhase() == true ? 0 : 1) << 4;
            // Bit 4 is set when checkCPUAutoPhase returns false. The count starts at 2 and GPIO
            // 7,5, 7,6 and 7,7 each add their returned value, so readings 1, 1, 0 give 4 and, with
            // auto phase off, a result of 0x14.
            int iDrMOSPhase = 2;
            int Phase2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int Phase4 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int Phase6 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            iDrMOSPhase += Phase2 + Phase4 + Phase6;
            return isAlwaysOn + iDrMOSPhase;
        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C set gives 0, clear gives 1.
            byte temp = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            temp &= 0x01;
            return temp == 1 ? 0 : 1;
        }

        private int getPhase3()
        {
            // Fixed at 1, which getPhase shows as Auto because 1 >> 4 is 0.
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

        // CPU Phase Mode
        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each phase is written only when SystemInfor gives it a label.
            switch (Phase)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1:  // Set CPU Phase Mode 
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) != "") setPhase1(PhaseNum);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2:  // DR.MOS Phase 2           
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) != "") setPhase2(PhaseNum);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3:  // DR.MOS Phase 3           
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3) != "") setPhase3(PhaseNum);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4:  // DR.MOS Phase 4
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4) != "") setPhase4(PhaseNum);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5:  // DR.MOS Phase 5
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE5) != "") setPhase5(PhaseNum);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6:  // DR.MOS Phase 6
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Phase 1 is applied through uP1618 at VOL1_SLV with the apsconfig bytes.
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
        /// Reads bytes through CMOS index port 0x72 and extracts single bits; a BitArray built from
        /// one byte numbers its bits from the least significant, so index 4 is the 0x10 bit.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte Value = 0;
            switch (FuncType)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FAN_SPEED_CONTROL:
                    {
                        // Bit 1 of offset 0xE7 is used when the chipset label names another
                        // chipset or the NEW_BIOS label is empty, otherwise bit 3; with the
                        // chipset fixed at X79 the NEW_BIOS flag decides.
                        int offbit = (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CHIPSET) == "P67" || SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NEW_BIOS) == "") ? 1 : 3;
                        byte value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                        byte[] ss = new byte[1];
                        ss[0] = value;
                        BitArray bitsss = new BitArray(ss);

                        Value = (byte)((bitsss[offbit] == true) ? 1 : 0);

                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_IGPU:
                    {
                        byte value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        byte[] ss = new byte[1];
                        ss[0] = value;
                        BitArray bitsss = new BitArray(ss);

                        int[] okok = new int[1];
                        bitsss.CopyTo(okok, 0);
                        // Bit 4 (0x10) of offset 0xEC; the int copy in okok is not used for the
                        // result.
                        Value = bitsss[4] ? (byte)1 : (byte)0;
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FAN3:
                    // The low six bits of offset 0xED; for one specific CPU name string the value
                    // is raised to at least 27.
                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    Value = (byte)(Value & 0x3F);
                    string cpu_name = "";
                    string SFullCPUStr = "";
                    string cpusn = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpu_name, ref SFullCPUStr, ref cpusn);
                    if (SFullCPUStr.ToUpper() == "2600K")
                        if (Value <= 27)
                            Value = 27;

                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PLL_OVERRIDE:
                    // Bits 6-7 of offset 0xD8 index vt.PLLOverride (Auto, Disabled, Enabled), so
                    // 0x93 gives 2, Enabled; sFunc stays Auto if the index is outside the list.
                    int iOffbit = 6;
                    sFunc = vt.PLLOverride[0];
                    byte PllValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    Value = (byte)(PllValue >> iOffbit);
                    if(Value < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[Value];
                    break;                
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_IES:
                    // Bit 7 of offset 0xEC is returned, and bit 1 goes to sFunc as "1" or "0".
                    int offbit1 = 7;
                    int offbit2 = 1;
                    byte value6 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] ss1 = new byte[1];
                    ss1[0] = value6;
                    BitArray bitsss1 = new BitArray(ss1);
                    sFunc = bitsss1[offbit2] ? "1" : "0";
                    Value = (byte)((bitsss1[offbit1] == true) ? 1 : 0);
                    break;
            }

            return Value;
        }

        /// <summary>
        /// Read-modify-write of single CMOS bits through index port 0x72; BitArray.CopyTo into an
        /// int array packs the eight bits back into the low byte of the first element, which is
        /// then written.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte value;
            int offbit, offbit2;
            BitArray bitsss;
            int[] okok;

            switch (FuncType)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FAN_SPEED_CONTROL:
                    // Here only the chipset label chooses the bit, so on this board bit 3 is set
                    // or cleared; bit 2 is always set as well.
                    offbit = (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CHIPSET).ToUpper() == "P67") ? 1 : 3;
                    offbit2 = 2;
                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    byte[] ss = new byte[1];
                    ss[0] = value;
                    bitsss = new BitArray(ss);
                    bitsss[offbit] = (ValueToSet > 0) ? true : false;
                    bitsss[offbit2] = true;
                    okok = new int[1];
                    bitsss.CopyTo(okok, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, okok[0]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_IGPU:
                    offbit = 4;
                    offbit2 = 5;
                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    ss = new byte[1];
                    ss[0] = value;
                    bitsss = new BitArray(ss);
                    bitsss[offbit] = (ValueToSet > 0) ? true : false;
                    bitsss[offbit2] = true;
                    okok = new int[1];
                    bitsss.CopyTo(okok, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, okok[0]);
                    // After the write, 0x86 goes to I/O port 0xB2, the step the comment ties to
                    // updating CMOS.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); // Update CMOS
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FAN3:
                    offbit = 6;
                    // The requested value is written with bits 7 and 6 forced on, replacing the
                    // whole byte: 30 is written as 30 | 0xC0 = 0xDE, and getCMOSFunc masks those
                    // bits off again.
                    int newValue = (int)Convert.ToDouble(ValueToSet);

                    newValue |= (1 << 7);
                    offbit2 = 6;
                    newValue |= 1 << offbit2;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, newValue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); // Update CMOS
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PLL_OVERRIDE:
                    byte PLLMask = 0x3F;
                    int PLLOffBit = 6;
                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, puts the choice in bits 6-7 and sets bit 0: a stored
                    // 0x12 with choice 2 becomes 0x92 | 1 = 0x93.
                    value = (byte)(value & PLLMask);
                    newValue = (int)Convert.ToDouble(ValueToSet);
                    newValue = (newValue << PLLOffBit) | value;
                    newValue |= 1 << 0;  // CMOS default Disable

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, newValue);
                    break;                
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_AHCI_ESATA:
                    // Sets bit 7 of offset 0xE5; ValueToSet does not affect this case.
                    offbit = 7;
                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    ss = new byte[1];
                    ss[0] = value;
                    bitsss = new BitArray(ss);
                    int ioffbit = 7;
                    int[] ecmd_init = new int[1];
                    bitsss[ioffbit] = true;   // Upadte CMOS
                    bitsss.CopyTo(ecmd_init, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, ecmd_init[0]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_IES:
                    // Clears bits 0 and 6, sets bit 1 from ValueToSet and sets bit 2, then asks
                    // for the CMOS update.
                    offbit = 0;
                    int offbit1 = 1;
                    offbit2 = 2;
                    int offbit3 = 6;
                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    ss = new byte[1];
                    ss[0] = value;
                    bitsss = new BitArray(ss);
                    bitsss[offbit] = false;
                    bitsss[offbit1] = (ValueToSet > 0) ? true : false;
                    bitsss[offbit2] = true;
                    bitsss[offbit3] = false;
                    ecmd_init = new int[1];
                    bitsss.CopyTo(ecmd_init, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, ecmd_init[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); // Update CMOS
                    break;
            }
        }

        /// <summary>
        /// Writes the entry at table position pos for one rail, only when that rail has a label.
        /// VOLTAGE1 and VOLTAGE2 go through uP1618 with the table value; the others send the
        /// matching code from the ...ToSMBVal list to the slave and port in DEVICE_SLAVE_ADDRESS. A
        /// pos outside the table throws.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1: // CPU VCORE Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1) != "")
                        setVol1(pos);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2: // CPU SA Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2) != "")
                        uP1618.setGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, vt.Vol2[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:  // CH-A/CH-B Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:  // CH-C/CH-D Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5:  // CPU I/O Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:  // CPU PLL Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF: // CH-A CA Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:   // CH-B CA Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:       // CH-C CA Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:       // CH-D CA Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:       // CH-A DQ Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, vt.DDRRef5ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6:  // CH-B DQ Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7:       // CPU CH-C DQ Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8:       // CPU CH-D DQ Vref Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9:  // PCH 1.1 Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos]);                    
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10:   // PCH 1.5 Voltage
                    if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos]);                 
                    break;
            }
        }

        /// <summary>
        /// The offset sent is the table value minus VID and the OV switch value; both are 0 here,
        /// so 125000 is sent as 125000 and a -1 Auto entry as -1.
        /// </summary>
        private void setVol1(int pos)
        {
            long setValue = 0;
            setValue = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, setValue, 0, 0);
        }

        /// <summary>
        /// Returns the label or fixed value for a SYSTEM_INFORMATION item. An empty string marks an
        /// item this board does not offer, and the getters and setters in this class use that as
        /// the switch for hardware access. index selects among the bitmap paths and numbers kept
        /// under each LED item.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";

            switch (info)
            {
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VENDOR:
                    str = "Intel";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CHIPSET:
                    str = "X79";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VENDOR_NO: // Vendor ID
                    str = "Intel";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CHIPSET_NO:
                    str = "X79";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SUPERIO:  // Super IO
                    str = "Fintek";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SUPERIO_NO:  // Super IO
                    str = "F71889AD";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PLL_OVERRIDE:
                    // Empty because the chipset label is X79, so the PLL override item has no
                    // label.
                    str = (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CHIPSET) == "P67") ? "PLL Voltage Override" : "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_RATIO:  // CPU Ratio                
                    str = "CPU Ratio";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_INTEL_GPU:
                    str = "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_INTEL_IGPU:
                    str = "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_BASE_CLOCK:  // Base Clock                    
                    str = "100";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FSB:  // FSB/DMI 
                    str = "Base Clock (MHz)";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_ADVANCE_OPTION:
                    str = "1";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE:
                    str = "";
                    break;
                // These rail labels are what the constructor's VTT scan searches; none contains
                // VTT.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE1:
                    str = "CPU Core Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE2:
                    str = "System Agent Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE3:
                    str = "DDR CH_A/B Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE4:
                    str = "DDR CH_C/D Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE5:
                    str = "CPU I/O Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VOLTAGE6:
                    str = "CPU PLL Voltage";
                    break;
                // VREF - 1 is 32499999, a value no enum member names; it carries the DDR VREF
                // group label.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF - 1:
                    str = "DDR VREF";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF:
                    str = "DDR CH_A CA Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF2:
                    str = "DDR CH_B CA Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF3:
                    str = "DDR CH_C CA Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF4:
                    str = "DDR CH_D CA Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF5:
                    str = "DDR CH_A DQ Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF6:
                    str = "DDR CH_B DQ Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF7:
                    str = "DDR CH_C DQ Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF8:
                    str = "DDR CH_D DQ Vref Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF9:
                    str = "PCH 1.1 Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_VREF10:
                    str = "PCH 1.5 Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE1:  // Fintek F71889AD
                    str = "System Agent Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE2:  // Fintek F71889AD
                    str = "DDR CH_A/B Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE3:    // Fintek F71889AD
                    str = "DDR CH_C/D Voltage";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE4:    // Fintek F71889AD
                    str = "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE5:       // Fintek F71889AD
                    str = "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_FINTEK_VOLTAGE6:    // Fintek F71889AD
                    str = "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_FAN:  // Fintek F71889AD
                    str = "CPU Fan";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN1:  // Fintek F71889AD
                    str = "System Fan 1";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN2:  // Fintek F71889AD
                    str = "System Fan 2";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN3:  // Fintek F71889AD
                    str = "System Fan 3";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN4:  // Fintek F71889AD
                    str = "System Fan 4";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SYSTEM_FAN5:  // Fintek F71889AD
                    str = "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1:  // CPU Phase Mode                    
                    str = "CPU Phase Mode";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2:  // INT Phase                    
                    str = "CPU I/O Phase";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE3:  // PMOS Phase                   
                    str = "DDR CH_A/B Phase";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE4:  // NMOS Phase                  
                    str = "DDR CH_C/D Phase";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE6:  // NPN Phase              
                    str = "DrMOS";
                    break;
                // For this item, indexes 2 to 5 give bitmap paths and every other index gives an
                // empty string.
                case (int)(Common.SYSTEM_INFORMATION.SYSTEM_INFO_MULTI_EC_LED):  // Multi EC LED                    
                    switch (index)
                    {
                        case 2:
                            str = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            str = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            str = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            str = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                // CPU_PHASE_LED + 0 is this LED's own value; index 0 or any unlisted index returns
                // the PHASE1 label plus " LED", and index 8 returns "8", the phase 1 setting
                // runGPMode uses.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 0:  // CPU Phase LED
                    switch (index)
                    {
                        default:
                            str = SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) == "" ? "" : SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE1) != "") str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            str = "630";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "8";
                            break;
                        case 9:
                            str = "557";
                            break;
                        case 10:
                            str = "15";
                            break;
                    }
                    break;
                // CPU_PHASE_LED + 1 (32500011) uses the PHASE2 label the same way and adds answers
                // for indexes 17 and 18.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 1:  // DR.MOS Phase LED
                    switch (index)
                    {
                        default:
                            str = SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) == "" ? "" : SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_PHASE2) != "") str = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            str = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            str = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            str = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            str = "458";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "1";
                            break;
                        case 9:
                            str = "537";
                            break;
                        case 10:
                            str = "15";
                            break;
                        case 17:
                            str = "1";
                            break;
                        case 18:
                            str = "1";
                            break;
                    }
                    break;
                // Offsets from CPU_PHASE_LED such as +34 name values no enum member has, so a
                // caller must use the same arithmetic to reach them.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 34:  // INT Phase LED
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "48";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 33:  // PMOS Phase LED
                    switch (index)
                    {
                        case 6:
                            str = "430";
                            break;
                        case 7:
                            str = "68";
                            break;
                        default:
                            str = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 36:  // NMOS Phase LED
                    switch (index)
                    {
                        case 6:
                            str = "589";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 37:  // NMOS Phase LED
                    switch (index)
                    {
                        case 6:
                            str = "630";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 41:  // NPN Phase LED
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "93";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                // Offsets 46, 47 and 50 answer "1" for every index.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 46:
                    str = "1";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 47:
                    str = "1";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_CPU_PHASE_LED + 50:
                    str = "1";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SENSTOR1:  // CPU Temperature
                    str = "CPU";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SENSTOR2:  // Sencor 2 : System Temperature
                    str = "System";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_SENSOR3:         // Sencor 3 : Package Temperature
                    str = "";
                    break;
                // M1_SENSOR_TJMAX + 1 is 32500021, another unnamed value.
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_M1_SENSOR_TJMAX + 1:
                    str = "Realtek PCIe";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_AUTODETECTCLOCK:  // Auto Detect Clock                    
                    str = "1";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NEW_BIOS://means if new bios flash
                    // NEW_BIOS is "1" when bit 7 of the comm service's new-BIOS byte is set,
                    // otherwise empty; getCMOSFunc uses the empty case to choose its fan control
                    // bit.
                    byte kk = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = ((kk >> 7) == 1) ? "1" : "";
                    break;
                case (int)Common.SYSTEM_INFORMATION.SYSTEM_INFO_NEW_FLAG:
                    // NEW_FLAG is "1" when bit 6 of the flag byte is set, otherwise empty.
                    byte uu = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    uu &= 0x40;
                    str = ((uu >> 6) == 1) ? "1" : "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// GetBIOS and GetBIOSB both pass slTemp, so they share one working list.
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
        /// SetBIOS is the call setCPUClock uses for the base clock item.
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

        /// <summary>
        /// Writes the pending BIOS settings through the BIOS data service.
        /// </summary>
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();//for AMD
        }
    }
}

namespace CommandCenter.Common
{
    /// <summary>
    /// Members count up from 32400000 in declaration order, so inserting or reordering one shifts
    /// every later value, including SYSTEM_INFO_PHASE2, the bound of the constructor's build loop.
    /// VREF, CPU_PHASE_LED and M1_SENSOR_TJMAX are fixed at 32500000, 32500010 and 32500020, and
    /// SystemInfor reaches unnamed values as offsets from them.
    /// </summary>
    public enum SYSTEM_INFORMATION
    {
        SYSTEM_INFO_CPU_FAN = 32400000,
        SYSTEM_INFO_SYSTEM_FAN1,
        SYSTEM_INFO_SYSTEM_FAN2,
        SYSTEM_INFO_SYSTEM_FAN3,
        SYSTEM_INFO_SYSTEM_FAN4,
        SYSTEM_INFO_SYSTEM_FAN5,
        SYSTEM_INFO_INTEL_GPU_VOLTAGE,
        SYSTEM_INFO_VOLTAGE1,
        SYSTEM_INFO_VOLTAGE2,
        SYSTEM_INFO_VOLTAGE3,
        SYSTEM_INFO_VOLTAGE4,
        SYSTEM_INFO_VOLTAGE5,
        SYSTEM_INFO_VOLTAGE6,
        SYSTEM_INFO_VREF2,
        SYSTEM_INFO_VREF3,
        SYSTEM_INFO_VREF4,
        SYSTEM_INFO_VREF5,
        SYSTEM_INFO_VREF6,
        SYSTEM_INFO_VREF7,
        SYSTEM_INFO_VREF8,
        SYSTEM_INFO_VREF9,
        SYSTEM_INFO_VREF10,
        SYSTEM_INFO_FINTEK_VOLTAGE1,
        SYSTEM_INFO_FINTEK_VOLTAGE2,
        SYSTEM_INFO_FINTEK_VOLTAGE3,
        SYSTEM_INFO_FINTEK_VOLTAGE4,
        SYSTEM_INFO_FINTEK_VOLTAGE5,
        SYSTEM_INFO_FINTEK_VOLTAGE6,
        SYSTEM_INFO_CPU_RATIO,
        SYSTEM_INFO_FSB,
        SYSTEM_INFO_PLL_OVERRIDE,
        SYSTEM_INFO_CHIPSET,
        SYSTEM_INFO_PHASE1,
        SYSTEM_INFO_PHASE2,
        SYSTEM_INFO_CASE_TEMPERATURE,
        SYSTEM_INFO_FINTEK_M2_SENSOR,
        SYSTEM_INFO_PHASE3,
        SYSTEM_INFO_PHASE4,
        SYSTEM_INFO_PHASE5,
        SYSTEM_INFO_PHASE6,
        SYSTEM_INFO_MULTI_EC_LED,
        SYSTEM_INFO_DRMOS_PHASE_LED,
        SYSTEM_INFO_INT_PHASE_LED,
        SYSTEM_INFO_PMOS_PHASE_LED,
        SYSTEM_INFO_NMOS_PHASE_LED,
        SYSTEM_INFO_NPN_PHASE_LED,
        SYSTEM_INFO_CPU_SVID,
        SYSTEM_INFO_FAN_SPEED_CONTROL,
        SYSTEM_INFO_NEW_BIOS,
        SYSTEM_INFO_IGPU,
        SYSTEM_INFO_FAN3,
        SYSTEM_INFO_IES,
        SYSTEM_INFO_AHCI_ESATA,
        SYSTEM_INFO_VENDOR,
        SYSTEM_INFO_VENDOR_NO,
        SYSTEM_INFO_CHIPSET_NO,
        SYSTEM_INFO_SUPERIO,
        SYSTEM_INFO_SUPERIO_NO,
        SYSTEM_INFO_INTEL_GPU,
        SYSTEM_INFO_INTEL_IGPU,
        SYSTEM_INFO_BASE_CLOCK,
        SYSTEM_INFO_ADVANCE_OPTION,
        SYSTEM_INFO_VOLTAGE,
        SYSTEM_INFO_SENSTOR1,
        SYSTEM_INFO_SENSTOR2,
        SYSTEM_INFO_SENSOR3,
        SYSTEM_INFO_AUTODETECTCLOCK,
        SYSTEM_INFO_NEW_FLAG,
        SYSTEM_INFO_M1_SENSOR,
        SYSTEM_INFO_M1_SENSOR_THERMAL,
        SYSTEM_INFO_DRMOS1_TEMPERATURE,
        SYSTEM_INFO_DRMOS2_TEMPERATURE,
        SYSTEM_INFO_DRMOS3_TEMPERATURE,
        SYSTEM_INFO_DRMOS4_TEMPERATURE,
        SYSTEM_INFO_DRMOS5_TEMPERATURE,
        SYSTEM_INFO_DRMOS6_TEMPERATURE,
        SYSTEM_INFO_DRMOS7_TEMPERATURE,
        SYSTEM_INFO_DRMOS8_TEMPERATURE,
        SYSTEM_INFO_DRMOS9_TEMPERATURE,
        SYSTEM_INFO_DRMOS10_TEMPERATURE,
        SYSTEM_INFO_VREF = 32500000,
        SYSTEM_INFO_CPU_PHASE_LED = 32500010,
        SYSTEM_INFO_M1_SENSOR_TJMAX = 32500020
    }
}
