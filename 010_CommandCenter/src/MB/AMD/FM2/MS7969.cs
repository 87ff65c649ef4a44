/*
 * Implements the Mainboard members for this board. Each request for a voltage, clock, temperature,
 * fan speed, fan curve, power phase, LED or CMOS flag is sent to the SMBus, Super I/O, PCI
 * configuration, MSR, CMOS or BIOS-data service objects that the constructor creates. Callers pass
 * integer ids from the enums in this class. SystemInfor doubles as a presence table: most hardware
 * actions run only when it returns a non-empty string for the id, and otherwise fall back to a
 * cached m_ field. Readings are refreshed only when bHWAction is true, so a get with false returns
 * the last refreshed value. Voltage settings are positions in parallel lists reached through vt,
 * where each position pairs a raw register byte with a value scaled by VOLT_UNIT; getVol, setVol,
 * getVolCount, getVolDefault and the warning methods all trade in those positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ExtensionMethods;
namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// All state is per instance. The service objects are created once in the constructor and
    /// shared by every method, so the constructor has to finish before any other member is used.
    /// </summary>
    class MS7969 : Mainboard
    {
        #region Hardware Define
        /// <summary>
        /// SMBus slave and port pairs that are handed to ByteRead and ByteWrite. C# allows repeated
        /// enum values, so VOL1_SLV, VOL2_SLV and REFVOL5_SLV are the same number, and only the
        /// port member of each pair tells those entries apart.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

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

            /// <summary>
            /// REFVOL6 is the pair that getVol and setVol use for MC_VREF_DG.
            /// </summary>
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            /// <summary>
            /// CPU_PHASE is the slave that checkCPUAutoPhase and setPhase1 pass to uP1618 together
            /// with apsconfig.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Only the first two members are given explicit values. DRMOS3 through DRMOS10 continue
        /// from there by one each, as 0x13 through 0x1A.
        /// </summary>
        enum DRMOSTEMP
        {
            DRMOS1=0x11,
            DRMOS2=0x12,
            DRMOS3,
            DRMOS4,
            DRMOS5,
            DRMOS6,
            DRMOS7,
            DRMOS8,
            DRMOS9,
            DRMOS10,
        };

        /// <summary>
        /// Rail ids passed to getPowerCardValue. V3 takes the next value after V2, which is 0x22.
        /// The amp and watt methods give each of the three rails its own scale factor.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3,
        }

        /// <summary>
        /// Warning bounds in the same units as the voltage tables, so dividing by VOLT_UNIT gives
        /// the value shown to the user: Vol1_Upper 203650 shows as 2.0365. The FSB bounds are
        /// compared with vt.FSB entries directly. The Upper and Lower values feed getWarningLevel,
        /// and IsWarningLevel also checks the Upper values.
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
            Vol4_Upper = 999999,
            Vol4_Lower = 0,
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            /// <summary>
            /// The MC_VREF_A to MC_VREF_D ids and VDDQ all share this single pair of reference
            /// bounds.
            /// </summary>
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,

            IGD_Upper = 9999,
            IGD_Lower = 99,
        };
        #endregion

        #region Voltage Table
        const Int32 VOLTAGE = 0;
        const Int32 OVERVOTAGE = 20000;
        /// <summary>
        /// Scale between stored table values and displayed numbers. getVolCount and getVol divide
        /// by it, so a stored 150000 appears as 1.5000.
        /// </summary>
        const Int32 VOLT_UNIT = 100000;
        const Int32 VOLT_STEP = 8;
        /// <summary>
        /// Last values read by getVol with bHWAction true. Each one is replaced only when the read
        /// byte or index falls inside its table, so a failed lookup keeps the previous value.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;
        /// <summary>
        /// Cached reference values for MC_VREF_A to MC_VREF_D and MC_VREF_DG. m_RefVol5 backs VDDQ,
        /// and getVol returns it without reading any hardware.
        /// </summary>
        private float m_RefVol1 = 0;
        private float m_RefVol2 = 0;
        private float m_RefVol3 = 0;
        private float m_RefVol4 = 0;
        private float m_RefVol5 = 0;
        private float m_RefVol6 = 0;
        /// <summary>
        /// Stored multiplied by VOLT_UNIT (or by 100000 on the text paths), so the division at the
        /// end of getVol gives back the frequency number itself.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw Super I/O voltage readings. getVol multiplies each by 100 and then divides by
        /// VOLT_UNIT, so what it returns is the raw value divided by 1000.
        /// </summary>
        private float m_HWVol1 = 0;     
        private float m_HWVol2 = 0;     
        private float m_HWVol3 = 0;     
        private float m_HWVol4 = 0;   

        #endregion

        #region LED
        /// <summary>
        /// LED flags read back by getPhaseLED, which reports the inverse of each flag.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        #endregion

        #region BL LIB

        /// <summary>
        /// INI store that setFanTempControl writes and GetDefaultFanMode reads, to remember that
        /// fan 3 or fan 4 was put into temperature-curve mode.
        /// </summary>
        private CommandCenter.Class.Class_INI read_INI = null;
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Used only by SystemInfor, whose sDefaultCPURatio case tests the operating-system string
        /// it returns.
        /// </summary>
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        /// <summary>
        /// ddrtiming, CPU and uP1618 are built in the constructor from the service objects above,
        /// so those services must already exist when these are created.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;
        #endregion

        #region Hardware

        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper, so reading either one returns whichever
        /// of the two was refreshed last.
        /// </summary>
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. getCoreTemperature, getDefaultCPUTurboRatio, the
        /// turbo-ratio query and the per-core setters all use it, so it stays 0 until that method
        /// has run.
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
        private int m_CPUFan = 0;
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
        /// Packed phase values produced by getPhase1 to getPhase6. getPhase uses the upper nibble
        /// as an index into csPhase2To6, and the low nibble of m_Phase1 as a phase count.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// Cached SVID mode, either 0 or 2, set by the SVID_MODE case of getPhase.
        /// </summary>
        private int m_svid = 0;
        /// <summary>
        /// Mode number stored by setGPMode and acted on by runGPMode: 0, 1 and 2 each choose a
        /// different set of phase and VTT actions.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// Both stay -1 until the constructor finds a voltage item whose label contains VTT. vtt
        /// then holds that item's table position and vttVol its id; runGPMode only acts when both
        /// are non-negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string mb = "";
        /// <summary>
        /// Option lists that buildTable fills and getVolCount copies out. getPhase also indexes
        /// csPhase2To6 with the upper nibble of a phase value, so that list must be filled first.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Byte lists filled once by buildPhaseLimit and buildPhaseConfig. apsconfig is passed to
        /// uP1618 both when checking auto phase and when setting the CPU phase count.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit adds its entries; getFanLimit and setFanLimit index into it by
        /// fan id.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled at the end of the constructor from the two Super I/O chips. The default
        /// fan-control and fan-curve methods read these instead of the live registers.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        private List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the fallback paths of GetCurrentCoreRatio and GetCurrentCoreFrequency
        /// clear and refill before use.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to every BIOS lookup, including the constructor's GPU engine query,
        /// so each lookup works on the same list instance.
        /// </summary>
        private List<string> slTemp = new List<String>();
        private int MBID = 0;
        private int MBVER = 0;
        private String sMB = "";
        /// <summary>
        /// BIOS text for the GPU engine frequency. getVol strips "MHz" from it and parses the rest,
        /// unless the text is "Auto" or empty.
        /// </summary>
        private string GPUEngine = "";

        #endregion
        /// <summary>
        /// The order of the steps matters. CPU and ddrtiming take the service objects as arguments,
        /// and the table, VTT and phase steps call SystemInfor, which reads sMB, so sMB and the
        /// services have to be in place first.
        /// </summary>
        public MS7969(string _sMB)
        {
            // Set first because SystemInfor returns sMB for sMBBrand, and buildTable passes that
            // result to the ratio table builder.
            sMB = getNBVender(_sMB);
            // Created before everything else here because CPU, ddrtiming and every CMOS, MSR, PCI
            // and I/O port access in this class go through it.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("AMD", sMB, 1, 0, 0, 0, 0, 92, 90, 2);
            read_INI = new CommandCenter.Class.Class_INI(@"C:\PELRAVEL\Command Center\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            Cass_MSIWMIService = new Class.Class_MSIWMIService();
            CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7721", "8", sMB);
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((Int32)SysInfoType.sCPUBrand, 0), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Asks the BIOS data for the GPU engine setting until the call reports success and
            // returns non-empty text. Because the count check comes after the pause and before the
            // increment, it gives up after at most seven attempts and leaves GPUEngine with the
            // last answer.
            bool bSuccess = false;
            int count = 0;
            while (!bSuccess || GPUEngine == "")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref bSuccess);
                // Calling Join with a timeout on the running thread just blocks it for that time,
                // so each failed attempt waits 100 ms before the next one.
                Thread.CurrentThread.Join(100);
                if (count > 5) break;
                count++;
            }
            
            // Runs buildTable for every id from 0 to 61 on thread-pool threads. Ids with no
            // matching case in buildTable add nothing. Parallel.For returns only when every
            // iteration has finished, so all lists are complete before the VTT search below.
            System.Threading.Tasks.Parallel.For(0, 62, delegate(int i)
            {

                buildTable(i);
            });
            // Walks the numeric range from VCORE to GPU_VOL, which also includes VCORE_RATIO, FSB,
            // GPU_RATIO and PLL. For each id whose label contains "VTT", it stores the current
            // table position in vtt and the id in vttVol; when several match, the last one wins.
            for (int i = (int)VoltInfoType.VCORE; i <= (int)VoltInfoType.GPU_VOL; i++)
            {
                if (SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    // getVol writes the matched table position into vtt through its ref parameter.
                    // The float it returns is discarded.
                    getVol((Int32)i, ref vtt, true);
                    vttVol = i;
                }
            }
            // The phase lists must be built before checkCPUAutoPhase or setPhase1 runs, because
            // both pass apsconfig to uP1618.
            buildPhaseLimit();
            buildPhaseConfig();
            // Captures the power-on fan settings of both Super I/O chips. The getDefault fan
            // methods read them later by index.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Returns the first sNBVenderItem description, from Z68MA through to_H65M, that appears as
        /// a substring of MB. If none appears it returns "", which leaves sMB empty and turns every
        /// sMBBrand comparison false.
        /// </summary>
        public override string getNBVender(string MB)
        {
            for (int i = (int)sNBVenderItem.Z68MA; i <= (int)sNBVenderItem.to_H65M; i++)
            {
                if (MB.IndexOf(sNBVender.GetEnumDescription((sNBVenderItem)i)) != -1)
                    return sNBVender.GetEnumDescription((sNBVenderItem)i);
            }
            return "";
        }

        /// <summary>
        /// Builds the DDR timing range separately from the constructor, so callers can postpone
        /// that work.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores the two values only; mbver defaults to 1 when the caller omits it.
        /// </summary>
        public override void setMBID(Int32 mbid, Int32 mbver = 1)
        {
            MBID = mbid;
            MBVER = mbver;
        }

        public override Int32 getMBID()
        {
            return MBID;
        }

        public override Int32 getMBVER()
        {
            return MBVER;
        }

        #region Build Table

        /// <summary>
        /// Adds five fixed bytes in this order. The method appends without clearing, so it is
        /// called once from the constructor; a second call would duplicate the entries.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add((byte)0x4F);
            apslimit.Add((byte)0x38);
            apslimit.Add((byte)0x1F);
            apslimit.Add((byte)0x08);
            apslimit.Add((byte)0x04);
        }

        /// <summary>
        /// Adds three fixed bytes that uP1618 receives in checkCPUAutoPhase and setPhase1.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add((byte)0x45);
            apsconfig.Add((byte)0x23);
            apsconfig.Add((byte)0x01);
        }

        /// <summary>
        /// Adds one limit of 1000 for each of fan ids 0 to 4. It appends without clearing, so it
        /// must run once before getFanLimit or setFanLimit; calling it again only adds entries at
        /// positions 5 onward.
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
        /// fanid is used directly as the list position, so an id outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(Int32 fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(Int32 fanid, Int32 fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region DDR Timing
        /// <summary>
        /// The SPD and DRAM timing items come from ddrtiming's range table; every other timing id
        /// is answered by the DDR service.
        /// </summary>
        public override void GetTimingRange(Int32 Timing, ref List<String> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (Int32)MB.SettingInfoType.DRAM_SPD || Timing == (Int32)MB.SettingInfoType.DRAM_DRAM_TIMING)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Channel defaults to 0. The value comes straight from ddrtiming as text.
        /// </summary>
        public override string GetTimingValue(Int32 Timing, Int32 Channel = 0)
        {
            string sTmp = "";
            sTmp = ddrtiming.GetValue(Timing, Channel);
            return sTmp;
        }

        public override void SetChannel(Int32 iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// Every timing id goes to ddrtiming's timing setter, together with the channel.
        /// </summary>
        public override void SetTimingValue(Int32 Timing, String value, Int32 Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        #region CPU Frequency

        /// <summary>
        /// Works out the DRAM frequency from a memory clock code read from PCI configuration space,
        /// and returns ratio through the ref parameter. The CPUID signature picks which register is
        /// re-read when the first read gives 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32[] val = new UInt32[4];

            // CPUID leaf 1 returns the processor signature in EAX.
            Class_MSICPUService.CPUID(ref val, 0x00000001);

            int CPUType = 0;
            uint tmpR = 0;

            if (val != null)
                tmpR = (uint)val[(int)CPUTypeCPUID.EAX] & 0xFF0FF0;

            // CPUType becomes 1 to 4 for the matching members, and stays 0 when none matches.
            if (tmpR == (uint)CPUTypeValue.KaveriRootComplex)
                CPUType = 1;
            else if (tmpR == (uint)CPUTypeValue.KaveriRootComplexB)
                CPUType = 2;
            else if (tmpR == (uint)CPUTypeValue.KabiniRootComplex || tmpR == (uint)CPUTypeValue.KabiniRootComplexB)
                CPUType = 3;
            else if (tmpR == (uint)CPUTypeValue.BeemaRootComplex)
                CPUType = 4;

            // Clears bits 0-2 of register 0x10C and writes the value back before reading 0x94. The
            // branch below sets those same bits again if the first read gives 0.
            uint ReadValue = Class_PELRAVELCommService.readPCICFG(0,1,24,0x10C);
            ReadValue &= 0xF8;
            Class_PELRAVELCommService.writePCICFG(0,1,24,0x10C, ReadValue);

            uint readIndex90 = 0;

            readIndex90 = Class_PELRAVELCommService.readPCICFG(0,2,24,0x094);

            // Only the low five bits of the code are used, so the code ranges from 0x00 to 0x1F.
            readIndex90 &= 0x1f;

            // When the code reads 0, the value written to bits 0-2 of 0x10C is exactly 1 (CPUType
            // 2) or 3 (all other types), because those bits were cleared above. The code is then
            // re-read from 0x194 or 0x94 and masked to five bits again.
            if (readIndex90 == 0x00)
            {
                if (CPUType == 2)
                {
                    ReadValue |= 0x01;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, ReadValue);

                    readIndex90 = Class_PELRAVELCommService.readPCICFG(0,2,24,0x194);
                }
                else
                {
                    ReadValue |= 0x03;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, ReadValue);

                    readIndex90 = Class_PELRAVELCommService.readPCICFG(0,2,24,0x94);
                }
                readIndex90 &= 0x1f;
            }

            // Stays 0 for codes that have no case, and for 0x1F.
            int freq = 0;

            try
            {
                // Cases using the 10000 form give ratio*2*blck: code 0x06 with blck 100 gives
                // 4*2*100 = 800. Cases using 13333 give (ratio*26666+5)*blck/10000, truncated:
                // code 0x0A with blck 100 gives 106669*100/10000, which is 1066.
                switch (readIndex90)
                {
                    case 0x02:
                       ratio = 1;
                       freq = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                       break;
                    case 0x04:
                       ratio = 2.5;
                       freq = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                       break;
                    case 0x06:
                       ratio = 4;
                       freq = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                       break;
                    case 0x0A:
                       ratio = 4;
                       freq = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                       break;
                    case 0x0E:
                       ratio = 5;
                       freq = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                       break;
                    case 0x12:
                       ratio = 8;
                       freq = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                       break;
                    case 0x16:
                       ratio = 7;
                       freq = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                       break;
                    case 0x19:
                       ratio = 10.5;
                       freq = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                       break;
                    case 0x1A:
                       ratio = 8;
                       freq = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                       break;
                    // This case sets ratio to 12 but leaves freq at 0.
                    case 0x1F:
                       ratio = 12;
                       break;
                    // Any other code leaves ratio at the value the caller passed in and returns 0.
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // Any conversion failure makes the method return 0.
                freq = 0;
            }
           
            return freq;
        }
        #endregion

        /// <summary>
        /// Reads the high dword of MSR 0xC0010071 and returns true when bits 17-22 are non-zero.
        /// For example, valueH 0x00040000 gives (value &gt;&gt; 17) &amp; 0x3F = 2, which returns
        /// true.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint address = 0xC0010071;
            uint valueH = 0;
            uint valueL = 0;
            valueL = Class_PELRAVELCommService.readMSR(address, ref valueH);

            int pstate0 = (int)valueH;

            int pstate0FrqID = (pstate0 >> 17) & 0x3F;

            return pstate0FrqID > 0 ? true : false;
        }

        /// <summary>
        /// Both values are truncated to int before they are multiplied: a clock of 99.8 and a
        /// multiplier of 35.5 give 99*35 = 3465.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int freq = (int)getCPUClock() * (int)getCPUMutilper();
            return freq;
        }

        /// <summary>
        /// Without bHWAction it returns the cache that getCPUsetMutilper also writes.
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
        /// ratio starts at 0 and is returned exactly as the CPU service leaves it after the lookup
        /// of "GetCPUsetMutilper".
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float ratio = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ratio);
            return ratio;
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
        /// Appends one entry per core under the keys "Core1Raiolimit", "Core2Raiolimit" and so on,
        /// and does not clear value first. The core count is queried again on each call, which also
        /// updates m_CoreNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float ratio = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref ratio);
                value.Add(ratio);
            }
        }

        /// <summary>
        /// bHWAction is ignored. The CPU service is always queried, and the cached counts that
        /// other methods rely on are refreshed.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached core count, so it asks for 0 cores until getCPUCoreAndThreadNumber has
        /// run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        #region Turbo Ratio
        /// <summary>
        /// Returns the overall limit reported by the CPU service, cast to uint, and leaves the
        /// per-core limits in TurboRatioLimit. Only m_CoreNo and bHWAction are forwarded.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int Turbo_Ratio_Limit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref Turbo_Ratio_Limit, ref TurboRatioLimit, bHWAction);
            return (uint)Turbo_Ratio_Limit;
        }

        /// <summary>
        /// Clears the list and then adds m_CoreNo copies of the default multiplier.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                // getVolDefault gives the position of the CMOS default ratio in vt.Multiplier.
                // That position must be valid, because a -1 would make the indexer throw.
                TurboRatioLimit.Add(vt.Multiplier[(Int32)getVolDefault((Int32)VoltInfoType.VCORE_RATIO)]);
            }
        }

        /// <summary>
        /// getCPUClock queries the CPU service on every call, so the flag passed here does not
        /// change the result.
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
        /// Takes the clock service's per-core ratios. If that list is empty or its first entry is
        /// negative, the list is rebuilt from a fresh hardware read of the turbo ratio limits.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lsTemp = new List<double>();
            lsTemp = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (lsTemp.Count == 0 || lsTemp[0] < 0)
            {
                lsTemp.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Each add is guarded by a bound check, so only entries inside that check are
                // copied from TurboRatio, in position order.
                if (iCoreNo > 0) lsTemp.Add(TurboRatio[0]);
                if (iCoreNo > 1) lsTemp.Add(TurboRatio[1]);
                if (iCoreNo > 2) lsTemp.Add(TurboRatio[2]);
                if (iCoreNo > 3) lsTemp.Add(TurboRatio[3]);

                if (iCoreNo > 4) lsTemp.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) lsTemp.Add(TurboRatio[5]);
                if (iCoreNo > 6) lsTemp.Add(TurboRatio[6]);
                if (iCoreNo > 7) lsTemp.Add(TurboRatio[7]);
            }
            return lsTemp;
        }


        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, except that each turbo ratio is multiplied by the
        /// core clock.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lsTemp = new List<double>();
            lsTemp = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (lsTemp.Count == 0 || lsTemp[0] < 0)
            {
                lsTemp.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // getCPUClock reads the CPU service on every call whatever flag it receives, so
                // each product uses a freshly read clock.
                if (iCoreNo > 0) lsTemp.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) lsTemp.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) lsTemp.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) lsTemp.Add(TurboRatio[3] * getCPUClock());

                if (iCoreNo > 4) lsTemp.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) lsTemp.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) lsTemp.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) lsTemp.Add(TurboRatio[7] * getCPUClock());
            }
            return lsTemp;
        }

        #endregion

        #region Vcore

        /// <summary>
        /// Returns 0.
        /// </summary>
        public override long checkOVSwitch()
        {
            return 0;
        }
       
        /// <summary>
        /// Returns 0.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// The uP1618 reader handles the offset read itself; both arguments are passed through as
        /// they stand.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset(0x20, 0);
        }
        #endregion

        #region Temperature
        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// For the Super I/O and DR cases, hardware is read only when bHWAction is true and
        /// SystemInfor has a label for the id; otherwise the cached value is returned. The two
        /// core-temperature cases query the CPU service on every call, and unknown ids return 0.
        /// </summary>
        public override int getTemp(Int32 Temp, bool bHWAction = false)
        {
            int tmp = 0;
            switch (Temp)
            {
                case (Int32)TemperatureType.CPU_TEMPERATURE:
                    // The CPU temperature comes from Super I/O register 0x72.
                    if (bHWAction && SystemInfor((Int32)TemperatureType.CPU_TEMPERATURE, 0) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x72);
                    tmp = m_CPUTemp;
                    break;
                // The NB id is stored in m_SYSTemp and read from register 0x74, which matches the
                // label "System" that SystemInfor gives this id.
                case (int)TemperatureType.NB_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.NB_TEMPERATURE, 0) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x74);
                    tmp = m_SYSTemp;
                    break;
                case (int)TemperatureType.IGD_TEMPERATURE:
                    tmp = 0;
                    break;
                
                case (int)TemperatureType.CORE_TEMPERATURE_POSTIVE:
                    tmp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)TemperatureType.CORE_TEMPERATURE_NEGTIVE:
                    tmp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // On a refresh, each DR case stores a fixed number, rising from 20 for DR1 in
                // steps of 5 to 65 for DR10. SystemInfor has no case for the DR ids and returns ""
                // for them, so this gate keeps the cached value.
                case (int)TemperatureType.VCORE_DR1_TEMPERATURE:
                    if (bHWAction &&
                        SystemInfor((Int32)TemperatureType.VCORE_DR1_TEMPERATURE, 0) != "")
                    {
                         m_MOSTemp1=20;
                    }
                    tmp = m_MOSTemp1;
                    break;
                case (int)TemperatureType.VCORE_DR2_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR2_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp2 = 25;
                    }
                    tmp = m_MOSTemp2;
                    break;
                case  (int)TemperatureType.VCORE_DR3_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR3_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp3 = 30;
                    }
                    tmp = m_MOSTemp3;
                    break;
                case (int)TemperatureType.VCORE_DR4_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR4_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp4 =35;
                    }
                    tmp = m_MOSTemp4;
                    break;
                case (int)TemperatureType.VCORE_DR5_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR5_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp5 =40;
                    }
                    tmp = m_MOSTemp5;
                    break;
                case (int)TemperatureType.VCORE_DR6_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR6_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp6 =45;
                    }
                    tmp = m_MOSTemp6;
                    break;
                case (int)TemperatureType.VCORE_DR7_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR7_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp7 = 50;
                    }
                    tmp = m_MOSTemp7;
                    break;
                case (int)TemperatureType.VCORE_DR8_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR8_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp8 = 55;
                    }
                    tmp = m_MOSTemp8;
                    break;
                case (int)TemperatureType.VCORE_DR9_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR9_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp9 = 60;
                    }
                    tmp = m_MOSTemp9;
                    break;
                case (int)TemperatureType.VCORE_DR10_TEMPERATURE:
                    if (bHWAction && SystemInfor((Int32)TemperatureType.VCORE_DR10_TEMPERATURE, 0) != "")
                    {
                        m_MOSTemp10 = 65;
                    }
                    tmp = m_MOSTemp10;
                    break;
            }

            return tmp;
        }

        #endregion
        
        #region Setting Items

        /// <summary>
        /// These small ids share one number space in SystemInfor, getVol and getVolCount with
        /// FanInfoType, PhaseInfoType and LED. Their values are all distinct across those four
        /// enums.
        /// </summary>
        private enum SysInfoType
        {
            GPU_CLK_TABLE = 0x01,
            sCPURatioFunctionName = 0x03,
            sDefaultCPURatio = 0x05,
            DDR_VREF_TABLE = 0x0D,

            CPU_VOLT_SENSOR = 39,
            NB_VOLT_SENSOR = 40,
            V33_VOLT_SENSOR = 41,
            V5_VOLT_SENSOR = 42,

            ICON_CPU = 101,
            ICON_POWER = 102,
            ICON_DDR_A = 104,
            ICON_DDR_B = 105,
            ICON_EXTRA = 109,
            sBIOSVersion = 118,
            sLANBrand = 126,

            sCPUBrand = 0x80,
            sMBBrand = 0x81,
            SystemInformation_CPUBrand = 0x82,
            SystemInformation_MainBoardBrand = 0x83,
            sNBBrand = 0x84,
            sNBModelName = 0x85,
            sCPU_Bclock_Default = 0x86,

            DIMM_SLOT_DEVICE = 138,
            Timing5 = 139,
            OC_Supported = 140,
        };

        /// <summary>
        /// SYSTEM_FAN (30) selects the rpm threshold option list. The other members identify
        /// individual fans in the fan, speed and control methods.
        /// </summary>
        private enum FanInfoType
        {
            SYSTEM_FAN = 30,
            CPU_FAN_MODE = 53,
            SYSTEM_FAN1 = 55,
            SYSTEM_FAN2 = 56,
            SYSTEM_FAN3 = 57,
            SYSTEM_FAN4 = 58,
            SYSTEM_FAN5 = 59,
        };

        /// <summary>
        /// GFX_PHASE_MODE gives a phase count from getPhase1. The PHASE_MODE ids map to the "Auto"
        /// and "Disable" entries of csPhase2To6. SVID_MODE is answered from m_svid.
        /// </summary>
        private enum PhaseInfoType
        {
            GFX_PHASE_MODE = 60,
            PHASE_MODE_GFX = 61,
            PHASE_MODE_VIN_SA = 62,
            PHASE_MODE_VDDQ = 63,
            PHASE_MODE_VCORE = 64,
            PHASE_MODE_VTT = 65,
            SVID_MODE = 135,
        };

        /// <summary>
        /// LED ids shared by getPhaseLED, setPhaseLED and SystemInfor. Of these, only FM2_iGPU
        /// drives a GPIO.
        /// </summary>
        private enum LED
        {
          FM2_Empty1 = 67, 
          FM2_iGPU = 68,
          FM2_Empty2 = 69, 
          FM2_Empty3 = 70, 
          FM2_Empty4 = 71, 
          FM2_Empty5 = 72, 
          FM2_Empty6 = 73
        };
        #endregion

        #region Voltage Count
        /// <summary>
        /// Clears csItem and fills it with display strings for the chosen id. Voltage values are
        /// divided by VOLT_UNIT and shown with four decimals. For the PLL, fan and phase ids, the
        /// return value stays 0 and only csItem carries the options.
        /// </summary>
        public override int getVolCount(Int32 Vol, ref List<String> csItem)
        {
            csItem.Clear();
            int count = 0;
            string sTmp;
            switch (Vol)
            {
                case (int)VoltInfoType.GPU_RATIO:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // The "0.0" format gives one decimal, so a ratio of 35 appears as "35.0".
                        sTmp = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.PLL:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)VoltInfoType.VCORE_RATIO:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.FSB:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.VCORE:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // An entry of -1 is shown as "Auto". Any other entry is divided by
                        // VOLT_UNIT, so 111250 appears as "1.1250".
                        if (vt.Vol1[i] == -1)
                            sTmp = "Auto";
                        else
                            sTmp = String.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.VDIMM:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.VCCIN_AUX:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.VTT:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.VCC18:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.GPU_VOL:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                // All five reference ids list the same vt.DDRRef values, so a position means the
                // same thing for each of them.
                case (int)VoltInfoType.MC_VREF_A:
                case (int)VoltInfoType.MC_VREF_B:
                case (int)VoltInfoType.MC_VREF_C:
                case (int)VoltInfoType.MC_VREF_D:
                case (int)VoltInfoType.MC_VREF_DG:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTmp = String.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                case (int)VoltInfoType.VDDQ:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sTmp = "Auto";
                        else
                            sTmp = String.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTmp);
                    }
                    break;
                // Copies the 50 rpm strings that buildTable made for SYSTEM_FAN.
                case (int)FanInfoType.SYSTEM_FAN:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)PhaseInfoType.GFX_PHASE_MODE:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)PhaseInfoType.PHASE_MODE_GFX:
                case (int)PhaseInfoType.PHASE_MODE_VIN_SA:
                case (int)PhaseInfoType.PHASE_MODE_VDDQ:
                case (int)PhaseInfoType.PHASE_MODE_VCORE:
                case (int)PhaseInfoType.PHASE_MODE_VTT:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                // CPU_FAN_MODE and SYSTEM_FAN1 to SYSTEM_FAN4 share the four percentage options;
                // SYSTEM_FAN5 is not in this case list.
                case (int)FanInfoType.CPU_FAN_MODE:
                case (int)FanInfoType.SYSTEM_FAN1:
                case (int)FanInfoType.SYSTEM_FAN2:
                case (int)FanInfoType.SYSTEM_FAN3:
                case (int)FanInfoType.SYSTEM_FAN4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return count;
        }
        #endregion

        #region CPU Clock
        /// <summary>
        /// bHWAction is ignored; every call reads the core clock from the CPU service.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double clock = 0;
            clock = Class_MSICPUService.getCoreClock();
            return clock;
        }

        /// <summary>
        /// fsb is truncated to int before it is sent, and the method returns false whatever the CPU
        /// service does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_MSICPUService.setCPUClock((int)System.Convert.ToDouble(fsb));
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the cached core count, so getCPUCoreAndThreadNumber must have run for any core
            // to be set.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #region Fan Speed
        /// <summary>
        /// The CPU, System 1 and System 2 fans are read from the first Super I/O chip through
        /// hw_GetFanSpeed, at registers 0xA0, 0xB0 and 0xC0. A raw 0xFFFF is reported as 0.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((Int32)FanInfoType.CPU_FAN_MODE, 0) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((Int32)FanInfoType.SYSTEM_FAN1, 0) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((Int32)FanInfoType.SYSTEM_FAN2, 0) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            // Fans 3 and 4 are read from the second chip through hw1_GetFanSpeed, at registers
            // 0x16 and 0x18.
            if (bHWAction && SystemInfor((Int32)FanInfoType.SYSTEM_FAN3, 0) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((Int32)FanInfoType.SYSTEM_FAN4, 0) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Always sets m_SYSFan5 to 0 and returns 0.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
        #endregion

        #region Voltage Read
        /// <summary>
        /// Returns the cached or refreshed value divided by VOLT_UNIT, and reports the matched
        /// table position through pos1. pos1 is reset to 0 first. It becomes -1 when IndexOf cannot
        /// find the read byte, and in that case the cached value is kept.
        /// </summary>
        public override float getVol(Int32 Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float val = 0;
            byte readbyte = 0;
            switch (Vol)
            {
                case (int)SysInfoType.GPU_CLK_TABLE:
                    if (bHWAction && SystemInfor((Int32)SysInfoType.GPU_CLK_TABLE, 0) != "")
                    {
                        try
                        {
                            string sGPU = "";
                            // The CMOS code is masked to 0 to 127. Zero and 0x7F skip the
                            // calculation and fall through to the BIOS text or the service value.
                            int gpuRatio = getCMOSFunc((int)FIGGERIT.BCLKWorkingTable, ref sGPU, false);
                            sGPU = GPUEngine;
                            if (gpuRatio != 0x7F && gpuRatio > 0)
                            {
                                UInt32[] cpuid = new UInt32[4];
                                Class_MSICPUService.CPUID(ref cpuid, 0x00000001);
                                int CPUType = 0;
                                uint tmpR = 0;
                                if (cpuid != null)
                                {
                                    tmpR = (uint)cpuid[(int)CPUTypeCPUID.EAX] & 0xFF0FF0;
                                }
                                if (tmpR == (uint)CPUTypeValue.KaveriRootComplex)
                                    CPUType = 1;
                                else if (tmpR == (uint)CPUTypeValue.KaveriRootComplexB)
                                    CPUType = 2;
                                else if (tmpR == (uint)CPUTypeValue.KabiniRootComplex || tmpR == (uint)CPUTypeValue.KabiniRootComplexB)
                                    CPUType = 3;
                                else if (tmpR == (uint)CPUTypeValue.BeemaRootComplex)
                                    CPUType = 4;

                                // CPUType 3 and 4 read the frequency id from READ_SMU address
                                // 0xC0500000; all other types read it from 0xFF000000.
                                uint smuAddress = 0xFF000000;
                                if (CPUType == 3 || CPUType == 4)
                                    smuAddress = 0xC0500000;
                                // The frequency id is bits 1-6 of the READ_SMU value, so cpuFreq =
                                // (fid+16) * clock. For example, fid 14 with a clock of 100 gives
                                // 3000.
                                uint fid = (Class_MSICPUService.READ_SMU(smuAddress) >> 1) & 0x3F;
                                float cpuFreq = (float)(fid + 16) * (float)getCPUClock(true);
                                uint gpuDid = 0;
                                if (CPUType == 1 || CPUType == 2)
                                    gpuDid = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (CPUType == 3)
                                    gpuDid = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7F;
                                else if (CPUType == 4)
                                {
                                    uint smuValue = (Class_MSICPUService.READ_SMU(0xC0107064) >> 24) & 0xFF;
                                    smuValue |= (Class_MSICPUService.READ_SMU(0xC0107068) << 8) & 0xFFFFFF00;
                                    gpuDid = (smuValue & 0x3F80) >> 7;
                                }
                                // Divides cpuFreq*10000 by gpuRatio*25 and rounds to the nearest
                                // hundred before dividing by 100. With cpuFreq 3000 and gpuRatio
                                // 11, 30000000/275 = 109090; the remainder 90 adds 100, so the
                                // result is 1091.
                                int gpuFreq = (int)cpuFreq * 10000 / (gpuRatio * 25);
                                if (gpuFreq % 100 >= 50)
                                    gpuFreq += 100;
                                gpuFreq /= 100;
                                // Scaled up by VOLT_UNIT so that the final division in this method
                                // returns 1091 itself.
                                m_GPUFrequency = gpuFreq * VOLT_UNIT;
                            }
                            else if (sGPU != "Auto" && !String.IsNullOrEmpty(sGPU))
                            {
                                // Text such as "600MHz" becomes 600 after stripping and parsing.
                                // It is scaled by 100000 to match the division by VOLT_UNIT at the
                                // end.
                                sGPU = sGPU.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sGPU) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch (Exception)
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    val = m_GPUFrequency;
                    break;
                case (int)VoltInfoType.VCORE:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.VCORE, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                        // The VCORE table starts at byte 128, so a read of 0 is treated as 128 and
                        // maps to position 0. VDIMM below does the same.
                        if (readbyte == 0) readbyte = 128;
                        pos1 = vt.Vol1ToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];
                    }
                    val = m_Vol1;
                    break;
                case (int)VoltInfoType.VDIMM:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.VDIMM, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (readbyte == 0) readbyte = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    val = m_Vol2;
                    break;
                case (int)VoltInfoType.VCCIN_AUX:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.VCCIN_AUX, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Byte 128 is not in the VCCIN_AUX table, so it is mapped to 0, which is
                        // position 31 with value 110000. VCC18 below does the same.
                        if (readbyte == 128) readbyte = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    val = m_Vol3;
                    break;
                case (int)VoltInfoType.VTT:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.VTT, 0) != "")
                    {
                        // The two GPIO outputs select a VTT position: neither set gives 0, GPIO
                        // 2.3 alone gives 1, GPIO 2.2 alone gives 2, and both give 3. setVol
                        // writes the same pattern.
                        bool gpio23 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(2, 3));
                        bool gpio22 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(2, 2));
                        if (!gpio23 && !gpio22)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }
                        if (gpio23 && !gpio22)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }
                        if (!gpio23 && gpio22)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (gpio23 && gpio22)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }
                    }
                    val = m_Vol4;
                    break;
                case (int)VoltInfoType.VCC18:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.VCC18, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (readbyte == 128) readbyte = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    val = m_Vol5;
                    break;
                case (int)VoltInfoType.GPU_VOL:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.GPU_VOL, 0) != "")
                    {
                        // The Super I/O returns the table position directly, and it is used only
                        // when it falls inside vt.Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    val = m_Vol6;
                    break;
                case (int)VoltInfoType.MC_VREF_A:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.MC_VREF_A, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // Byte 64 is not in the reference table, so it is mapped to 0, which is
                        // position 63 with value 75000.
                        if (readbyte == 64) readbyte = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol1;
                    break;
                case (int)VoltInfoType.MC_VREF_B:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.MC_VREF_B, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (readbyte == 64) readbyte = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol2;
                    break;
                case (int)VoltInfoType.MC_VREF_C:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.MC_VREF_C, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (readbyte == 64) readbyte = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol3;
                    break;
                case (int)VoltInfoType.MC_VREF_D:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.MC_VREF_D, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (readbyte == 64) readbyte = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol4;
                    break;
                case (int)VoltInfoType.VDDQ:
                    // VDDQ returns m_RefVol5 without reading any hardware.
                    val = m_RefVol5;
                    break;
                case (int)VoltInfoType.MC_VREF_DG:
                    if (bHWAction && SystemInfor((Int32)VoltInfoType.MC_VREF_DG, 0) != "")
                    {
                        readbyte = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (readbyte == 64) readbyte = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readbyte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol6;
                    break;
                case (int)SysInfoType.CPU_VOLT_SENSOR:
                    if (bHWAction && SystemInfor((Int32)SysInfoType.CPU_VOLT_SENSOR, 0) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25);
                    }
                    // Multiplying by 100 and then dividing by VOLT_UNIT returns the raw reading
                    // divided by 1000.
                    val = m_HWVol1 * 100;
                    break;
                case (int)SysInfoType.NB_VOLT_SENSOR:
                    if (bHWAction && SystemInfor((Int32)SysInfoType.NB_VOLT_SENSOR, 0) != "")
                    {
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22);
                    }
                    val = m_HWVol2 * 100;
                    break;
                case (int)SysInfoType.V33_VOLT_SENSOR:
                    if (bHWAction && SystemInfor((Int32)SysInfoType.V33_VOLT_SENSOR, 0) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    val = m_HWVol3 * 100;
                    break;
                case (int)SysInfoType.V5_VOLT_SENSOR:
                    if (bHWAction && SystemInfor((Int32)SysInfoType.V5_VOLT_SENSOR, 0) != "")
                    {
                        // The second chip's reading is divided by 1000 and multiplied by 995. A
                        // reading of 5000 becomes 4975, and this method returns 4.975.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11) / 1000f * 995;
                    }
                    val = m_HWVol4 * 100;
                    break;
            }
            return val / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table position of each item's default setting, as a double. It returns -1
        /// for ids it does not handle, and when IndexOf finds no match.
        /// </summary>
        public override double getVolDefault(Int32 Vol)
        {
            double val = -1;
            switch (Vol)
            {
                case (int)VoltInfoType.VCORE_RATIO:
                    string sTmp = "";
                    // The CMOS code lies between 16 and 79. Above 60, the default is the current
                    // cached multiplier; otherwise the code itself is looked up as a ratio.
                    byte ratio = getCMOSFunc((int)FIGGERIT.MemFreqTable, ref sTmp, false);
                    if (ratio > 60)
                        val = vt.Multiplier.IndexOf(getCPUMutilper(false));
                    else
                        val = vt.Multiplier.IndexOf((float)ratio);
                    break;
                case (int)VoltInfoType.VCORE:
                    // Byte 128 is the first entry of both the VCORE and VDIMM tables, so both
                    // defaults are position 0.
                    val = vt.Vol1ToSMBVal.IndexOf(128);
                    break;
                case (int)VoltInfoType.VDIMM:
                    val = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)VoltInfoType.VCCIN_AUX:
                    // Byte 0 is position 31 in the VCCIN_AUX table (value 110000) and in the VCC18
                    // table (value 120000).
                    val = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VoltInfoType.VTT:
                    // The default 150000 is position 1 among the four VTT steps, and position 200
                    // in the GPU_VOL table.
                    val = vt.Vol4.IndexOf(150000L);
                    break;
                case (int)VoltInfoType.VCC18:
                    val = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)VoltInfoType.GPU_VOL:
                    val = vt.Vol6.IndexOf(150000L);
                    break;
                case (int)VoltInfoType.MC_VREF_A:
                case (int)VoltInfoType.MC_VREF_B:
                case (int)VoltInfoType.MC_VREF_C:
                case (int)VoltInfoType.MC_VREF_D:
                case (int)VoltInfoType.MC_VREF_DG:
                    // Byte 0 is position 63 of the shared reference table, with value 75000.
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VoltInfoType.VDDQ:
                    // VDDQ looks its default up in vt.DDRRef5ToSMBVal, which is a different list
                    // from vt.DDRRef5, the list setVol and IsWarningLevel index.
                    val = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return val;
        }

        /// <summary>
        /// pos must be a valid position in the item's table. VCORE warns above Vol1_Upper, or below
        /// Vol1_Lower when the value is positive, so "Auto" entries of -1 never warn; for example
        /// 210000 exceeds 203650 and warns. The other items check only their upper bound, and
        /// MC_VREF_DG never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;
            switch (Vtype)
            {
                case (int)VoltInfoType.VCORE:
                    if (vt.Vol1[pos] > (long)VOLTAGE_THRESHOLD.Vol1_Upper || (vt.Vol1[pos] < (long)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        warning = true;
                    break;
                case (int)VoltInfoType.VDIMM:
                    if (vt.Vol2[pos] > (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        warning = true;
                    break;
                case (int)VoltInfoType.VCCIN_AUX:
                    if (vt.Vol3[pos] > (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        warning = true;
                    break;
                case (int)VoltInfoType.VTT:
                    if (vt.Vol4[pos] > (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        warning = true;
                    break;
                case (int)VoltInfoType.VCC18:
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        warning = true;
                    break;
                case (int)VoltInfoType.GPU_VOL:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        warning = true;
                    break;
                case (int)VoltInfoType.MC_VREF_A:
                case (int)VoltInfoType.MC_VREF_B:
                case (int)VoltInfoType.MC_VREF_C:
                case (int)VoltInfoType.MC_VREF_D:
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warning = true;
                    break;
                case (int)VoltInfoType.VDDQ:
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warning = true;
                    break;
                case (int)VoltInfoType.MC_VREF_DG:
                    warning = false;
                    break;
            }
            return warning;
        }

        /// <summary>
        /// Sets maxIndex and minIndex to the table positions of the entries nearest the upper and
        /// lower bounds. VTT gets 0 for both. Ids without a case, such as MC_VREF_DG, leave the
        /// caller's values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int nearest;
            switch (Vtype)
            {
                case (int)VoltInfoType.FSB:
                    // FSB needs an exact match. If either bound is missing from vt.FSB, the range
                    // falls back to the first or the last position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)VoltInfoType.VCORE:
                    // OrderBy is stable, so a tie goes to the earlier entry. First throws on an
                    // empty table, so the table must be built first. With VCORE values from 111250
                    // to 130130, the upper bound 203650 gives the last position and the lower
                    // bound 103900 gives position 0.
                    nearest = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = vt.Vol1.IndexOf(nearest) > -1 ? vt.Vol1.IndexOf(nearest) : 0;
                    nearest = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First();
                    minIndex = vt.Vol1.IndexOf(nearest) > -1 ? vt.Vol1.IndexOf(nearest) : 0;
                    break;
                case (int)VoltInfoType.VDIMM:
                    nearest = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(nearest) > -1 ? vt.Vol2.IndexOf(nearest) : 0;
                    nearest = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Lower, p)).First();
                    minIndex = vt.Vol2.IndexOf(nearest) > -1 ? vt.Vol2.IndexOf(nearest) : 0;
                    break;
                case (int)VoltInfoType.VCCIN_AUX:
                    nearest = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(nearest) > -1 ? vt.Vol3.IndexOf(nearest) : 0;
                    nearest = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Lower, p)).First();
                    minIndex = vt.Vol3.IndexOf(nearest) > -1 ? vt.Vol3.IndexOf(nearest) : 0;
                    break;
                case (int)VoltInfoType.VTT:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltInfoType.VCC18:
                    nearest = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(nearest) > -1 ? vt.Vol5.IndexOf(nearest) : 0;
                    nearest = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    minIndex = vt.Vol5.IndexOf(nearest) > -1 ? vt.Vol5.IndexOf(nearest) : 0;
                    break;
                case (int)VoltInfoType.GPU_VOL:
                    nearest = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(nearest) > -1 ? vt.Vol6.IndexOf(nearest) : 0;
                    nearest = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    minIndex = vt.Vol6.IndexOf(nearest) > -1 ? vt.Vol6.IndexOf(nearest) : 0;
                    break;
                case (int)VoltInfoType.MC_VREF_A:
                case (int)VoltInfoType.MC_VREF_B:
                case (int)VoltInfoType.MC_VREF_C:
                case (int)VoltInfoType.MC_VREF_D:
                    nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(nearest) > -1 ? vt.DDRRef.IndexOf(nearest) : 0;
                    nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    minIndex = vt.DDRRef.IndexOf(nearest) > -1 ? vt.DDRRef.IndexOf(nearest) : 0;
                    break;
                case (int)VoltInfoType.VDDQ:
                    nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(nearest) > -1 ? vt.DDRRef5.IndexOf(nearest) : 0;
                    nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    minIndex = vt.DDRRef5.IndexOf(nearest) > -1 ? vt.DDRRef5.IndexOf(nearest) : 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the absolute difference by squaring and taking the square root. For example,
        /// target 203650 and value 200000 give 3650. Both inputs are cast to int before
        /// subtracting.
        /// </summary>
        private int GetVoltageDiscount(long target, long value)
        {
            int diff = (int)target - (int)value;
            double square = Math.Pow((double)diff, 2);
            return (int)Math.Sqrt(square);
        }
        #endregion

        #region Sensor Voltage
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Register 0x22 read as a raw value divided by 1000.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // Register 0x21 read as a raw value divided by 1000.
            if (bHWAction)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000f;
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Register 0x27 divided by 1000 and doubled, so a raw 1650 gives 3.3.
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000f * 2;
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Register 0x22 divided by 1000 and scaled by 247/47, so a raw 1000 gives about 5.255.
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000f * 247 / 47;
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Register 0x23 divided by 1000 and scaled by 220/20, that is 11, so a raw 1100 gives
            // 12.1.
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000f * 220 / 20;
            return m_12SensorVolt;
        }
        #endregion

        #region Voltage
        /// <summary>
        /// Builds the VCORE table, which maps bytes 128 to 187 (60 entries) linearly onto values
        /// from center up to center+18880. center comes from a CMOS byte, or from an MSR when that
        /// byte reads 0xFF.
        /// </summary>
        private void buildVolTable1()
        {
            int cmosVal = Convert.ToInt32(Class_PELRAVELCommService.readCMOS(0x72, 0xBC));
            UInt32 index;
            UInt32[] val = new UInt32[4];
            UInt32 valueH, valueL;

            if (cmosVal == 0xFF)
            {
                index = 0xC0010064;
                Class_MSICPUService.CPUID(ref val, 0x80000007);
                // When bit 9 of word 3 of CPUID leaf 0x80000007 is set, the next MSR index is read
                // instead of 0xC0010064.
                if ((((UInt32)val[3]) & 0x200) >> 9 != 0)
                    index += 1;
                valueH = 0;
                valueL = 0;
                valueL = Class_PELRAVELCommService.readMSR(index, ref valueH);
                int tmp = (int)valueL;
                // Takes bits 9-15 of the MSR's low dword, a value from 0 to 127.
                cmosVal = (tmp & 0xfe00) >> 9;
            }

            // For example, cmosVal 40 gives center = 155000 - 50000 + 6250 = 111250.
            long center = 155000 - 1250 * cmosVal + 6250;
            long vlim = 128;
            long vmax = 187;

            long vmin = center;
            long vstep = center + 18880;
            // Each step adds (i-128)*18880/59, divided as integers. With center 111250, byte 158
            // gives 111250 + 566400/59 = 120850, and byte 187 gives 130130.
            for (int i = (int)vlim; i <= vmax; i++)
            {
                vt.Vol1ToSMBVal.Add((Byte)i);
                vt.Vol1.Add(vmin + Math.Abs(((i - vlim) * (vstep - vmin) / (vmax - vlim))));
            }

        }
        /// <summary>
        /// Builds the VDIMM table, which maps bytes 128 to 160 (33 entries) onto a center taken
        /// from bits 25-31 of the low dword of MSR 0xC0010071, rising in steps of 590.
        /// </summary>
        private void buildVolTable2()
        {
            UInt32 index = 0xC0010071;
            UInt32 valueH = 0;
            UInt32 valueL = 0;
            valueL = Class_PELRAVELCommService.readMSR(index, ref valueH);

            int tmp = (int)valueL;
            int val = tmp >> 25;
            // For example, val 32 gives center = 155000 - 40000 - 6000 = 109000. Byte 129 is then
            // 109590 and byte 160 is 127880.
            long center = 155000 - 1250 * val - 6000;
            long vlim = 128;
            long vmax = 160;

            long vmin = center;
            long vstep = center + 18880;
            for (int i = (int)vlim; i <= vmax; i++)
            {
                vt.Vol2ToSMBVal.Add((Byte)i);
                vt.Vol2.Add(vmin + Math.Abs(((i - vlim) * (vstep - vmin) / (vmax - vlim))));
            }
        }
        /// <summary>
        /// Builds an ascending table of 159 entries. Bytes 159 down to 129 run from 81500 to
        /// 109000, and bytes 0 to 127 run from 110000 to 226400; byte 128 is not in it. Byte 144
        /// gives 81500 + 412500/30 = 95250.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((Byte)i);
                vt.Vol3.Add(815 * 100 + Math.Abs((i - 159) * 27500 / (129 - 159)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol3ToSMBVal.Add((Byte)i);
                vt.Vol3.Add(1100 * 100 + Math.Abs(i * 116400 / (127 - 0)));
            }
        }
        /// <summary>
        /// Four fixed VTT steps, shown as 1.3500, 1.5000, 1.6500 and 1.8000. Positions 0 to 3 match
        /// the GPIO patterns in getVol and setVol.
        /// </summary>
        private void buildVolTable4()
        {
            vt.Vol4.Add(1350 * 100);
            vt.Vol4.Add(1500 * 100);
            vt.Vol4.Add(1650 * 100);
            vt.Vol4.Add(1800 * 100);
        }
        /// <summary>
        /// Bytes 159 down to 129 run from 78600 to 118600, and bytes 0 to 127 run from 120000 to
        /// 289300, using integer division. Byte 158 gives 78600 + 40000/30 = 79933.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((Byte)i);
                vt.Vol5.Add(786 * 100 + Math.Abs((i - 159) * (1186 - 786) * 100 / (129 - 159)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((Byte)i);
                vt.Vol5.Add(1200 * 100 + Math.Abs(i * 169300 / (127 - 0)));
            }
        }
        /// <summary>
        /// 508 positions, where position i holds ((i-200)*400+90000)*5/3. Position 0 is 16666,
        /// position 200 is 150000 (the default), and position 507 is 354666.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long val = ((i - 200) * 400L + 90000L) * 5 / 3;
                vt.Vol6.Add(val);
            }
        }
        /// <summary>
        /// Fills one table or option list for the given id. Voltage tables are built only when
        /// SystemInfor has a label for that id. Every case appends, so running an id twice
        /// duplicates its entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VoltInfoType.GPU_RATIO:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VoltInfoType.PLL:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)VoltInfoType.VCORE_RATIO:
                    // The flag passed to the CPU ratio table builder is true only when the board
                    // string from sMBBrand, upper-cased, equals the string compared here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((Int32)SysInfoType.sMBBrand, 0).ToUpper() == "Z68");
                    break;
                case (int)VoltInfoType.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VoltInfoType.VCORE:
                    if (SystemInfor((Int32)VoltInfoType.VCORE, 0) != "")
                        buildVolTable1();
                    break;
                case (int)VoltInfoType.VDIMM:
                     if (SystemInfor((Int32)VoltInfoType.VDIMM, 0) != "")
                        buildVolTable2();
                    break;
                case (int)VoltInfoType.VCCIN_AUX:
                    if (SystemInfor((Int32)VoltInfoType.VCCIN_AUX, 0) != "")
                        buildVolTable3();
                    break;
                case (int)VoltInfoType.VTT:
                    if (SystemInfor((Int32)VoltInfoType.VTT, 0) != "")
                        buildVolTable4();
                    break;

                case (int)VoltInfoType.VCC18:
                    if (SystemInfor((Int32)VoltInfoType.VCC18, 0) != "")
                        buildVolTable5();
                    break;

                case (int)VoltInfoType.GPU_VOL:
                    if (SystemInfor((Int32)VoltInfoType.GPU_VOL, 0) != "")
                        buildVolTable6();
                    break;

                // Only the MC_VREF_A id builds vt.DDRRef, which the other reference ids also read,
                // so they depend on MC_VREF_A having a label.
                case (int)VoltInfoType.MC_VREF_A:
                     if (SystemInfor((Int32)VoltInfoType.MC_VREF_A, 0) != "")
                        buildRefVolTable();
                    break;

                case (int)VoltInfoType.VDDQ:
                    if (SystemInfor((Int32)VoltInfoType.VDDQ, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)FanInfoType.SYSTEM_FAN:
                    // Fifty strings from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        string num = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(num);
                    }
                    break;
                
                case (int)PhaseInfoType.GFX_PHASE_MODE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                // csPhase2To6 is built under the PHASE_MODE_GFX id only, yet every PHASE_MODE id
                // and getPhase read it.
                case (int)PhaseInfoType.PHASE_MODE_GFX :
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)FanInfoType.CPU_FAN_MODE :
                    // The order 100, 75, 50, 25 matches the positions that FanControlPosToValue
                    // converts.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// The first 64 entries map bytes 63 down to 0 onto 43500 through 75000 in steps of 500.
        /// The next 15 map bytes 65 to 79 onto 77500 through 112500; for example byte 66 gives
        /// 80000. Byte 64 is left out, which is why getVol maps 64 to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((Byte)i);
                vt.DDRRef.Add(435 * 100 + Math.Abs((i - 63) * (750 - 435) * 100 / (0 - 63)));
            }
            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((Byte)i);
                vt.DDRRef.Add(775 * 100 + Math.Abs((i - 65) * (1125 - 775) * 100 / (79 - 65)));
            }
        }


        private void buildRefVolTable5()
        {
            // uP1618 fills vt.DDRRef5 around 152000 using VOLT_UNIT; setVol later passes the
            // chosen value, not a byte, back to uP1618.
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, (int)VOLT_UNIT);
        }

        #endregion

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        #region Fan
        /// <summary>
        /// Returns the control type the Super I/O reports, and the current speed through
        /// CPUFanSpeed. Fans 3 and 4 go to the second chip through the hw1 ids, and any other id
        /// returns 0.
        /// </summary>
        public override int getFanControl(Int32 Fan, ref int CPUFanSpeed)
        {
            Int32 FanType = 0;
            switch (Fan)
			{
                case (Int32)FanInfoType.CPU_FAN_MODE:
                    FanType = Class_PELRAVELSuperIOService.hw_getFanControl((int)HW_REG.CPUFan, ref CPUFanSpeed);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN1:
                    FanType = Class_PELRAVELSuperIOService.hw_getFanControl((int)HW_REG.SYSFan1, ref CPUFanSpeed);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN2:
                    FanType = Class_PELRAVELSuperIOService.hw_getFanControl((int)HW_REG.SYSFan2, ref CPUFanSpeed);
                    break;

                case (Int32)FanInfoType.SYSTEM_FAN3:
                    FanType = Class_PELRAVELSuperIOService.hw1_getFanControl((int)HW_REG.hw1_CPUFan, ref CPUFanSpeed);
                    break;

                case (Int32)FanInfoType.SYSTEM_FAN4:
                    FanType = Class_PELRAVELSuperIOService.hw1_getFanControl((int)HW_REG.hw1_SysFan1, ref CPUFanSpeed);
                    break;

            }
            return FanType;
        }

        /// <summary>
        /// The hw1 ids for fans 3, 4 and 5 are passed to hw_getAutoFan. Only SYSTEM_FAN5 passes
        /// true as the last argument.
        /// </summary>
        public override void getAutoFan(Int32 FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (Int32)FanInfoType.CPU_FAN_MODE:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HW_REG.CPUFan, ref MinSpeed, ref MaxSpeed,false);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN1:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HW_REG.SYSFan1, ref MinSpeed, ref MaxSpeed,false);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HW_REG.SYSFan2, ref MinSpeed, ref MaxSpeed,false);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN3:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HW_REG.hw1_CPUFan, ref MinSpeed, ref MaxSpeed, false);
                    break;

                case (Int32)FanInfoType.SYSTEM_FAN4:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HW_REG.hw1_SysFan1, ref MinSpeed, ref MaxSpeed, false);
                    break;
                 case (Int32)FanInfoType.SYSTEM_FAN5:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HW_REG.hw1_CPUFan, ref MinSpeed, ref MaxSpeed, true);
                    break;
                    
            }
        }

        /// <summary>
        /// Reads the control types that the constructor captured. Fans 3 and 4 take positions 0 and
        /// 1 of hw1DefaultValue, and any other id returns 0.
        /// </summary>
        public override int getDefaultFanControl(Int32 Fan, ref int CPUFanSpeed)
        {
            Int32 FanType = 0;
            switch (Fan)
            {
                case (Int32)FanInfoType.CPU_FAN_MODE:
                    FanType = DefaultValue[(int)FanRegType.CPU_CONTROLLER_SETTING];
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN1:
                    FanType = DefaultValue[(int)FanRegType.LFF_CONTROLLER_SETTING];
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN2:
                    FanType = DefaultValue[(int)FanRegType.RFF_CONTROLLER_SETTING];
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN3:
                    FanType = hw1DefaultValue[0];
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN4:
                    FanType = hw1DefaultValue[1];
                    break;
            }

            return FanType;
        }

        public override void setAutoFan()
        {
            // Hands three fixed register values to the Super I/O service for automatic fan
            // control, then leaves the rest to it.
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x72, 0x76, 0x76);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// Read-modify-write of register 0x96. Each of the first three fans owns a two-bit field
        /// (bits 0-1, 2-3, 4-5), which is set to 3 before the position is written. For the CPU fan,
        /// 0x15 becomes 0x14 | 3 = 0x17.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)FanInfoType.CPU_FAN_MODE:
                    val &= 0xFC;
                    val |= 0x3;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, val);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)HW_REG.CPUFan, pos);
                    break;
                case (int)FanInfoType.SYSTEM_FAN1:
                    val &= 0xF3;
                    val |= 0xC;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, val);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)HW_REG.SYSFan1, pos);
                    break;
                case (int)FanInfoType.SYSTEM_FAN2:
                    val &= 0xCF;
                    val |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96,val);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)HW_REG.SYSFan2, pos);
                    break;
                case (int)FanInfoType.SYSTEM_FAN3:
                    break;
                case (int)FanInfoType.SYSTEM_FAN4:
                    break;
            }
        }

        public override string FanControlPosToValue(Int32 pos)
        {
            string sTemp = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int val = 100 - pos * 25;
            sTemp = String.Format("{0}", val);
            sTemp +=" %";
            return sTemp;
        }


        public override void getFanTempControl(Int32 FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            Int32 StepUp=0;;
            Int32 StepDown=0;
            Int32 LowSpeed = 0;
            Int32 Sensor = 0;
            Int32 SmartFan = 0;
            byte val = 0;
            switch (FanControl)
            {
                case (Int32)FanInfoType.CPU_FAN_MODE:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);
                    // Turns a 0-255 register value into a rounded percentage: 128 gives 501.96 per
                    // mille, plus 5 and divided by 10, which truncates to 50; 255 gives 100.
                    MinSpeed = (int)(((((float)val) / 255 * 1000) + 5) / 10);
                    val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);
                    MaxSpeed = (int)(((((float)val) / 255 * 1000)+5)/10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN1:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);
                    MinSpeed = (int)(((((float)val) / 255 * 1000) +5) / 10);
                   
                    val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);
                    MaxSpeed = (int)(((((float)val) / 255 * 1000)+5)/10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN2:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (int)(((((float)val) / 255 * 1000) + 5) / 10);
                   
                    val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (int)(((((float)val) / 255 * 1000)+5)/10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN3:

                    // Fans 3 and 4 come from the second chip. The step, sensor and smart-fan
                    // outputs land in locals and are not returned.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HW_REG.hw1_CPUFan, ref HighTemp, ref StepUp, ref StepDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HW_REG.hw1_CPUFan, ref MaxSpeed, ref LowSpeed, ref Sensor, ref SmartFan, ref MinSpeed);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HW_REG.hw1_SysFan1, ref HighTemp, ref StepUp, ref StepDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HW_REG.hw1_SysFan1, ref MaxSpeed, ref LowSpeed, ref Sensor, ref SmartFan, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversions as getFanTempControl, but the first three fans use the defaults
        /// captured in the constructor. Fans 3 and 4 still read the live hw1 registers.
        /// </summary>
        public override void getDefaultFanTempControl(Int32 FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            Int32 StepUp=0;;
            Int32 StepDown=0;
            Int32 LowSpeed = 0;
            Int32 Sensor = 0;
            Int32 SmartFan = 0;
            byte val = 0;
            switch (FanControl)
            {
                case (Int32)FanInfoType.CPU_FAN_MODE:
                    val = (byte)DefaultValue[(int)FanRegType.CPU_MIN_RPM];
                    MinSpeed = (int)(((((float)val) / 255 * 1000) + 5) / 10);
                    val = (byte)DefaultValue[(int)FanRegType.CPU_MAX_SETTING];
                    MaxSpeed = (int)(((((float)val) / 255 * 1000) +5)/10);
                    LowTemp = (byte)DefaultValue[(int)FanRegType.CPU_LOW_SETTING];
                    HighTemp = (byte)DefaultValue[(int)FanRegType.CPU_HIGH_SETTING];
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN1:
                    val = (byte)DefaultValue[(int)FanRegType.LFF_MIN_RPM];
                    MinSpeed = (int)(((((float)val) / 255 * 1000) + 5) / 10);

                    val = (byte)DefaultValue[(int)FanRegType.LFF_MAX_SETTING];
                    MaxSpeed = (int)(((((float)val) / 255 * 1000) +5)/10);
                    LowTemp = (byte)DefaultValue[(int)FanRegType.LFF_LOW_SETTING];
                    HighTemp = (byte)DefaultValue[(int)FanRegType.LFF_HIGH_SETTING];
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN2:
                    val = (byte)DefaultValue[(int)FanRegType.RFF_MIN_RPM];
                    MinSpeed = (int)(((((float)val) / 255 * 1000) + 5) / 10);

                    val = (byte)DefaultValue[(int)FanRegType.RFF_MAX_SETTING];
                    MaxSpeed = (int)(((((float)val) / 255 * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[(int)FanRegType.RFF_LOW_SETTING];
                    HighTemp = (byte)DefaultValue[(int)FanRegType.RFF_HIGH_SETTING];
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN3:

                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HW_REG.hw1_CPUFan, ref HighTemp, ref StepUp, ref StepDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HW_REG.hw1_CPUFan, ref MaxSpeed, ref LowSpeed, ref Sensor, ref SmartFan, ref MinSpeed);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HW_REG.hw1_SysFan1, ref HighTemp, ref StepUp, ref StepDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HW_REG.hw1_SysFan1, ref MaxSpeed, ref LowSpeed, ref Sensor, ref SmartFan, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Writes the first three fans' fields in register 0x96 as 1 before writing the curve,
        /// which is the value GetFanMode reports as true. Fans 3 and 4 are set on the second chip.
        /// </summary>
        public override void setFanTempControl(Int32 FanControl, Int32 MinSpeed, Int32 MaxSpeed, Int32 LowTemp, Int32 HighTemp, bool HW2 = false)
        {
            byte val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (FanControl)
            {
                case (Int32)FanInfoType.CPU_FAN_MODE:
                    val &= 0xFC;
                    val |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HW_REG.CPUFan, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN1:
                    val &= 0xF3;
                    val |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, val);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HW_REG.SYSFan1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN2:
                    val &= 0xCF;
                    val |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HW_REG.SYSFan2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (Int32)FanInfoType.SYSTEM_FAN3:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)HW_REG.hw1_CPUFan, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)HW_REG.hw1_CPUFan, MaxSpeed, MinSpeed);
                    // The smart-fan speed is computed with a fresh NB temperature read, forced
                    // through bHWAction true.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)HW_REG.hw1_CPUFan, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)TemperatureType.NB_TEMPERATURE, true));

                    // Records fan 3 as temperature-controlled, so that GetDefaultFanMode returns
                    // true for it.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;

                case (Int32)FanInfoType.SYSTEM_FAN4:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)HW_REG.hw1_SysFan1, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)HW_REG.hw1_SysFan1, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)HW_REG.hw1_SysFan1, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)TemperatureType.NB_TEMPERATURE, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }

        /// <summary>
        /// True when the fan's two-bit field in register 0x96 equals 1, as setFanTempControl writes
        /// it. The value 3 written by setFanControl gives false. Any other fan id returns true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int val = 0;
            val = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)FanInfoType.CPU_FAN_MODE:
                    if ((val & 0x03) == 0x01)
                        return true;
                    break;
                case (int)FanInfoType.SYSTEM_FAN1:
                    if ((val & 0x0C)>>2 == 0x01)
                        return true;
                    break;
                case (int)FanInfoType.SYSTEM_FAN2:
                    if ((val & 0x30)>>4 == 0x01)
                        return true;
                    break;
                default:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The first three fans decode the INITIAL_FAN_CTRL default in the same way as GetFanMode.
        /// Fans 3 to 5 are true only when the INI holds exactly "1".
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string tmp = "";
            int val = 0;
            val = DefaultValue[(int)FanRegType.INITIAL_FAN_CTRL];
            switch (Fan)
            {
                case (int)FanInfoType.CPU_FAN_MODE:
                    if ((val & 0x03) == 0x01)
                        return true;
                    break;
                case (int)FanInfoType.SYSTEM_FAN1:
                    if ((val & 0x0C) >> 2  == 0x01)
                        return true;
                    break;
                case (int)FanInfoType.SYSTEM_FAN2:
                    if ((val & 0x30) >> 4 == 0x01)
                        return true;
                    break;
                case (int)FanInfoType.SYSTEM_FAN3:
                    tmp = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (tmp == "1") return true;
                    break;
                case (int)FanInfoType.SYSTEM_FAN4:
                    tmp = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (tmp == "1") return true;
                    break;
                case (int)FanInfoType.SYSTEM_FAN5:
                    tmp = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (tmp == "1") return true;
                    break;
            }
            return false;
        }
        #endregion

        #region Power
        public override double getPowerCardValue(int pw)
        {
            // Returns 0 for every id, so the three power-card methods below work from zero
            // readings.
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string sTmp = "";
            double val = getPowerCardValue(pw);
            // Multiplies the reading by 8 and formats it with four decimals, so 0 gives "0.0000".
            sTmp = (val * 8).ToString("#0.0000");
            return sTmp;
        }

        public override string getPowerCardAmpValue()
        {
            double ActCurr3_3 = 0;
            double ActCurr5 = 0;
            double ActCurr12 = 0;
            double ActCurr = 0;

            ActCurr3_3 = getPowerCardValue((int)POWERCARD.V1);
            ActCurr5 = getPowerCardValue((int)POWERCARD.V2);
            ActCurr12 = getPowerCardValue((int)POWERCARD.V3);

            // Each rail has its own scale and offset. With zero readings the parts are 1, 0 and 1
            // - 80.832/88.9467 (about 0.0912), so the string is "01.09 A".
            ActCurr3_3 = ((ActCurr3_3 * 8 / 54.214) + 1);
            ActCurr5 = ActCurr5 * 8 / 52.56959;
            ActCurr12 = ((ActCurr12 * 8 - 80.832) / 88.9467 + 1);

            ActCurr = ActCurr3_3 + ActCurr5 + ActCurr12;

            string sTmp = String.Format("{0:00.00} A", ActCurr);
            return sTmp;
        }

        public override string getPowerCardWattValue()
        {
            double ActCurr3_3 = 0;
            double ActCurr5 = 0;
            double ActCurr12 = 0;
            double ActCurr = 0;

            ActCurr3_3 = getPowerCardValue((int)POWERCARD.V1);
            ActCurr5 = getPowerCardValue((int)POWERCARD.V2);
            ActCurr12 = getPowerCardValue((int)POWERCARD.V3);

            // These are the amp formulas multiplied by 3.3, 5 and 12. With zero readings the total
            // is 3.3 + 0 + about 1.095, shown as "04.39 W".
            ActCurr3_3 = (((ActCurr3_3 * 8 / 54.214) + 1) * 3.3);
            ActCurr5 = (ActCurr5 * 8 / 52.56959) * 5;
            ActCurr12 = (((ActCurr12 * 8 - 80.832) / 88.9467 + 1) * 12);

            ActCurr = ActCurr3_3 + ActCurr5 + ActCurr12;

            string sTmp = String.Format("{0:00.00} W", ActCurr);
            return sTmp;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double ActCurr3_3 = 0;
            ActCurr3_3 = getPowerCardValue(pw);
            // A reading of 0 or less gives "00.00 W". Otherwise the chosen rail's amp formula is
            // multiplied by that rail's voltage.
            if (ActCurr3_3 > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        ActCurr3_3 = (((ActCurr3_3 * 8 / 54.214) + 1) * 3.3);
                        break;
                    case (int)POWERCARD.V2:
                        ActCurr3_3 = (ActCurr3_3 * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        ActCurr3_3 = (((ActCurr3_3 * 8 - 80.832) / 88.9467 + 1) * 12);
                        break;
                }
            else
                ActCurr3_3 = 0;
            
            string sTmp = String.Format("{0:00.00} W", ActCurr3_3);
            return sTmp;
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
        /// Applies the stored mode. Each phase change runs only when SystemInfor has a label for
        /// its id. All three modes also rewrite the VTT item found in the constructor: modes 0 and
        /// 1 write back its position, and mode 2 writes one step lower.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    //Enraged
                    if (SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, 0) != "")
                        setPhase((Int32)PhaseInfoType.GFX_PHASE_MODE, (Int32)System.Convert.ToDouble(SystemInfor((Int32)LED.FM2_iGPU, 8)));
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_GFX, 1);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 1);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 1);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VCORE, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VCORE, 1);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VTT, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VTT, 1);
                    if (vttVol >= 0 && vtt >=0)
                         setVol(vttVol, vtt);
                    break;
                case 1:
                    //Standard
                    if (SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, 0) != "")
                        setPhase((Int32)PhaseInfoType.GFX_PHASE_MODE, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_GFX, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VCORE, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VCORE, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VTT, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VTT, 0);
                    if (vttVol >= 0 && vtt >= 0)
                          setVol(vttVol, vtt);
                    break;
                case 2:
                    //ECO
                    if (SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, 0) != "")
                        setPhase((Int32)PhaseInfoType.GFX_PHASE_MODE, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_GFX, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VCORE, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VCORE, 0);
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VTT, 0) != "")
                        setPhase((Int32)PhaseInfoType.PHASE_MODE_VTT, 0);
                    // Requiring vtt to be at least 1 keeps the lowered position from becoming -1.
                    if (vttVol >= 0 && vtt >= 1)
                          setVol(vttVol, vtt-1);
                    break;
            }
        }



        
        public override double getPowerSaving(bool bHWAction = false)
        {
            int ActCurr = (int)getIout(bHWAction);
            if (ActCurr > 100)
                ActCurr = 90;
           
            // Only ActEff is returned. The current computed above does not enter the result.
            double ActEff = getEfficiency(bHWAction);

            Random r = new Random();
            // Random.Next(1, 10) returns 1 to 9. Below, 2/rand is integer division, giving 2 for
            // 1, 1 for 2, and 0 otherwise.
            int rand = r.Next(1, 10);
            if (ActEff < 0)
            {
                ActEff = 2 / rand;
            }
           

            return ActEff;
        }

        public override string getPowerSavingValue()
        {
            string sTmp = "";
            // The "00.0" format pads to two integer digits: 5 becomes "05.0 %".
            sTmp = String.Format("{0:00.0} %", getPowerSaving(false));
            return sTmp;
        }
        #endregion

        #region OC Mode
        public override void setOCMode(Int32 _mode)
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
        /// Reads GPIO 6.1 and returns true when it is not 1. Without bHWAction the result is false,
        /// whatever m_OCGenie holds.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool isOCGenie = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                isOCGenie = ((m_OCGenie == 1 ? 0 : 1) != 0);
            }
            return isOCGenie;
        }
        #endregion

        #region PhaseLed
        /// <summary>
        /// Returns the inverse of each cached flag. For the empty slots a refresh sets the flag, so
        /// they report false. FM2_iGPU reports true when its GPIO output is 0.
        /// </summary>
        public override bool getPhaseLED(Int32 LED, bool bHWAction = false)
        {
            bool val = false;
            switch (LED)
            {
                case (Int32)MS7969.LED.FM2_Empty1:
                    if (bHWAction && SystemInfor((Int32)MS7969.LED.FM2_Empty1, 0) != "")
                        m_Led1 = true;
                    val = (!m_Led1);
                    break;
                case (Int32)MS7969.LED.FM2_iGPU:
                    if (bHWAction && SystemInfor((Int32)MS7969.LED.FM2_iGPU, 0) != "")
                    {
                        // The GPIO is enabled before its output level is read back.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    val = (!m_Led2);
                    break;
                case (Int32)MS7969.LED.FM2_Empty2:
                    if (bHWAction && SystemInfor((Int32)MS7969.LED.FM2_Empty2, 0) != "")
                        m_Led3 = true;
                    val = (!m_Led3);
                    break;
                case (Int32)MS7969.LED.FM2_Empty3:
                    if (bHWAction && SystemInfor((Int32)MS7969.LED.FM2_Empty3, 0) != "")
                        m_Led4 = true;
                    val = (!(m_Led4));
                    break;
                case (Int32)MS7969.LED.FM2_Empty4:
                    if (bHWAction && SystemInfor((Int32)MS7969.LED.FM2_Empty4, 0) != "")
                        m_Led5 = true;
                    val = (!(m_Led5));
                    break;
                case (Int32)MS7969.LED.FM2_Empty5:
                    if (bHWAction && SystemInfor((Int32)MS7969.LED.FM2_Empty5, 0) != "")
                        m_Led6 = true;
                    val = (!(m_Led6));
                    break;

                case (Int32)MS7969.LED.FM2_Empty6:
                    if (bHWAction && SystemInfor((Int32)MS7969.LED.FM2_Empty6, 0) != "")
                        m_Led7 = true;
                    val = (!m_Led7);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Only FM2_iGPU drives hardware. ON writes 0 to GPIO 5.1, which getPhaseLED then reports
        /// as true.
        /// </summary>
        public override void setPhaseLED(Int32 LED, bool ON)
        {
            switch (LED)
            {
                case (Int32)MS7969.LED.FM2_iGPU:
                    if (SystemInfor((Int32)MS7969.LED.FM2_iGPU, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
            }
        }
        #endregion

        #region POWER_GEN
        /// <summary>
        /// Two quadratics split at 128. For 100 the first gives -13 + 88.32 + 60.623 = 135.9,
        /// returned as 135. For 128 the second gives -47.51 - 15.45 + 111.63 = 48.7, returned as
        /// 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double DrMOSValue = 0;
            //a=-0.0013x^2+0.8832x+60.623

            if (MOSTemp < 128)
                DrMOSValue = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                DrMOSValue = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;

            return (int)DrMOSValue;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            // Negative cached values are clamped to 0.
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
            return Math.Max(m_Vin, 0); ;
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0); ;
        }

        public override double getPin(bool bHWAction = false)
        {
            // Multiplies the two getter results; both are clamped at 0, so the product is never
            // negative.
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double val = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            // A ratio above 100 is reported as 90, and a negative one is clamped to 0.
            val = Pout / Pin * 100;

			if (val > 100)
                val = 90;
            
            return Math.Max(val, 0);
        }

        public override string getPoutValue()
        {
            string msg = "";
            // Three decimals, padded to two integer digits: 1.5 appears as "01.500 W".
            msg = String.Format("{0:00.000} W", getPout());
            return msg;
        }

        public override string getEfficiencyValue()
        {
            string msg = "";
            msg = String.Format("{0:00.0} %", getEfficiency());
            return msg;
        }
        #endregion

        #region Phase
        public override bool checkCPUAutoPhase()
        {
            // Passes the CPU_PHASE slave and apsconfig, so buildPhaseConfig must already have run.
            return uP1618.checkCPUAutoPhase((Int32)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the packed phase value and sets sPhase to its text. Hardware is read only with
        /// bHWAction and a non-empty label for the id. The PHASE_MODE ids index csPhase2To6 with
        /// val &gt;&gt; 4, so only values below 0x20 find an entry.
        /// </summary>
        public override int getPhase(Int32 Phase, ref string sPhase, bool bHWAction = false)
        {
            int val = 0;
            int tmp = Phase;
            switch (tmp)
            {
                case (int)PhaseInfoType.GFX_PHASE_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    val = m_Phase1;
                    // The low nibble is the phase count: 0x14 gives "4 phase".
                    sPhase = Convert.ToString((val & 0x0F))+" phase";
                    break;
                case (int)PhaseInfoType.PHASE_MODE_GFX:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    val = m_Phase2;
                    // getPhase2 returns 0 or 1, and the getPhase3 to getPhase6 helpers return 1;
                    // all of these shift to index 0, which is "Auto".
                    sPhase = csPhase2To6[(val >> 4)];
                    break;
                case (int)PhaseInfoType.PHASE_MODE_VIN_SA:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    val = m_Phase3;
                    sPhase = csPhase2To6[(val >> 4)];
                    break;
                case (int)PhaseInfoType.PHASE_MODE_VDDQ:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    val = m_Phase4;
                    sPhase = csPhase2To6[(val >> 4)];
                    break;
                case (int)PhaseInfoType.PHASE_MODE_VCORE:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VCORE, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    val = m_Phase5;
                    sPhase = csPhase2To6[(val >> 4)];
                    break;
                case (int)PhaseInfoType.PHASE_MODE_VTT:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VTT, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    val = m_Phase6;
                    sPhase = csPhase2To6[(val >> 4)];
                    break;
                case (int)PhaseInfoType.SVID_MODE:
                    // The inner switch runs while val still holds its initial 0, so it stores
                    // m_svid 0 and "Auto". The method then returns m_svid.
                    if (bHWAction && (SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, 0) == "CPU Phase Mode" || SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, 0) == "CPU Phase"))
                    {
                          switch (val)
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
                    val = m_svid;
                    break;
            }
            return val;
        }

        private int getPhase1()
        {
            // Bit 4 is clear when auto phase is active and set otherwise. The low nibble is 2 plus
            // the three GPIO bits, so it ranges from 2 to 5; auto off with GPIOs 1, 0, 1 gives
            // 0x14.
            int cpuPhase = (checkCPUAutoPhase() ? 0 : 1) << 4;

            int cpuPhaseCount = 0x02;
            
            int val1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int val2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int val3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            cpuPhaseCount += (val1 + val2 + val3);
            
            return (cpuPhase + cpuPhaseCount);
        }

        private int getPhase2()
        {
            // Only bit 0 of I/O port 0x50C is tested.
            byte read = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            read = (byte)(read & 0x01);
            if(read == 1)  return 0;  //LowPower
            else return 1;  //NormalPower
        }

        private int getPhase3()
        {
            // Returns a fixed 1, so getPhase shows csPhase2To6[0] for this id.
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
        /// Calls the matching setter only when SystemInfor has a label for the id; ids without a
        /// case are ignored.
        /// </summary>
        public override void setPhase(Int32 Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (Int32)PhaseInfoType.GFX_PHASE_MODE:
                    if (SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (Int32)PhaseInfoType.PHASE_MODE_GFX:
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (Int32)PhaseInfoType.PHASE_MODE_VIN_SA:
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VIN_SA, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (Int32)PhaseInfoType.PHASE_MODE_VDDQ:
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VDDQ, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (Int32)PhaseInfoType.PHASE_MODE_VCORE:
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VCORE, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (Int32)PhaseInfoType.PHASE_MODE_VTT:
                    if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_VTT, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // uP1618 receives the CPU_PHASE slave, the requested count and apsconfig.
            uP1618.setPhase((Int32)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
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
        #endregion

        #region Shared CMOS

        /// <summary>
        /// Reads one CMOS byte per function and decodes the part it needs into the return value,
        /// and for some functions also into sFunc. BitArray built from one byte puts bit 0, the
        /// least significant, at index 0.
        /// </summary>
        public override byte getCMOSFunc(Int32 FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte val = 0;
            int limit = 3;
            byte size;
            byte[] bytes;
            System.Collections.BitArray ba;
            switch (FuncType)
            {
                case (int)FIGGERIT.EnCPUOC:
                    // Bit 1 is used when the board string equals the one compared or OC_Supported
                    // is empty; otherwise bit 3. For example, byte 0x08 with bit 3 returns 1.
                    limit = (SystemInfor((Int32)SysInfoType.sMBBrand, 0) == "P67" || SystemInfor((Int32)SysInfoType.OC_Supported, 0) == "") ? 1 : 3;
                    size = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));

                    bytes = new byte[1] { size };

                    ba = new System.Collections.BitArray(bytes);
                    val = (byte)(((ba[limit]) ? 1 : 0));
                    break;
                case (int)FIGGERIT.MemFreqTable:
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    val &= 0x3F;
                    // The six-bit field plus 0x10 gives 16 to 79; getVolDefault treats values
                    // above 60 differently.
                    val += 0x10;
                    break;
                case (int)FIGGERIT.BCLKWorkingTable:
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    // Bit 7 is masked off, giving 0 to 127; getVol treats 0 and 0x7F as having no
                    // ratio.
                    val &= 0x7F;
                    break;
                case (int)FIGGERIT.PLLOverride:
                    int flagBitPos6 = 6;
                    sFunc = vt.PLLOverride[0];

                    size = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // Bits 6-7 give 0 to 3. When that value is past the end of vt.PLLOverride,
                    // sFunc keeps the first entry, which must exist.
                    val = (byte)((size >> flagBitPos6) & 0x03);

                    if (val < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[val];
                    break;
                case (int)FIGGERIT.VTTFunction:
                    int BitPos = 7;
                    int BitPos2 = 1;
                    size = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bytes = new byte[1] { size };
                    ba = new System.Collections.BitArray(bytes);
                    // sFunc carries bit 1, the bit that setCMOSFunc writes from ValueToSet. The
                    // return value carries bit 7.
                    sFunc = ba[BitPos2] ? "1" : "0";
                    val = ba[BitPos] ? (byte)1 : (byte)0;
                    break;

            }
            return val;

        }

        /// <summary>
        /// Read-modify-write of single CMOS bits for each function. BitArray.CopyTo turns the eight
        /// bits back into an int from 0 to 255. The MemFreqTable, BCLKWorkingTable and VTTFunction
        /// cases also write 0x86 to I/O port 0xB2 after the CMOS write.
        /// </summary>
        public override void setCMOSFunc(Int32 FuncType, byte ValueToSet)
        {
            byte size;
            int limit = 3;
            int flagBit = 2;
            System.Collections.BitArray ba;
            int[] array;
            byte[] bytes;
            int flagBitPos6;
            int flagBitPos0, flagBitPos1, flagBitPos2;
            switch (FuncType)
            {
                case (int)FIGGERIT.EnCPUOC:
                    // Unlike the read side, this compares the upper-cased board string and ignores
                    // OC_Supported.
                    limit = (SystemInfor((Int32)SysInfoType.sMBBrand, 0).ToUpper() == "P67") ? 1 : 3;
                    flagBit = 2;

                    size = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    bytes = new byte[1] { size };
                    ba = new System.Collections.BitArray(bytes);

                    // The value bit is written together with bit 2, which is always set. For
                    // example, 0x00 with bit 3 and value 1 becomes 0x0C.
                    ba[limit] = ((ValueToSet > 0 ? 1 : 0)!=0);
                    ba[flagBit] = true;
                    array = new int[1];
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, array[0]);
                    break;
                case (int)FIGGERIT.MemFreqTable:
                    // Writes the value into bit 4 and sets bit 5 of register 0xEC. The read side
                    // of MemFreqTable reads a different register, 0xAA.
                    int flagBitPos4 = 4;
                    flagBit = 5;
                    size = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bytes = new byte[1] { size };

                    ba = new System.Collections.BitArray(bytes);
                    ba[flagBitPos4] = ((ValueToSet > 0 ? 1 : 0)!=0);
                    ba[flagBit] = true;
                    array = new int[1];
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)FIGGERIT.BCLKWorkingTable:
                
                    // Sets bits 7 and 6 on top of the value and writes register 0xED, while the
                    // read side reads 0xAF. A value of 20 is written as 0xD4. Values of 64 or more
                    // share bit 6 with the flag.
                    flagBit = 7; 
                    int iWait = (int)System.Convert.ToDouble(ValueToSet);
                    iWait |= (1 << flagBit);
                    flagBitPos6 = 6;
                    iWait |= (1 << flagBitPos6);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, iWait);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)FIGGERIT.PLLOverride:
                  
                    // Keeps bits 0-5, puts the value in bits 6-7 and sets bit 0. A read of 0x2A
                    // with value 2 becomes 0xAB; only values 0 to 3 fit the two-bit field.
                    flagBitPos6 = 6;
                    size = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);

                    size &= (0x3F);
                    int SizeTmp = (int)System.Convert.ToDouble(ValueToSet); ;
                    SizeTmp = (SizeTmp << flagBitPos6) | size;
                    SizeTmp |= 0x01;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, SizeTmp);
                    break;
                case (int)FIGGERIT.AMDCPURATIO:
                    flagBit = 7;
                    flagBitPos6 = 6;
                    size = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    bytes = new byte[1] { size };
                    ba = new System.Collections.BitArray(bytes);
                    // Returns without writing while bit 6 of register 0xE5 is set. Otherwise bit 7
                    // follows the value.
                    if (ba[flagBitPos6])
                        return;
                    ba[flagBit] = ValueToSet > 0;
                    array = new int[1];
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, array[0]);
                    break;
                case (int)FIGGERIT.VTTFunction:
                    flagBitPos0 = 0;
                    flagBitPos1 = 1;
                    flagBitPos2 = 2;
                    flagBitPos6 = 6;
                    
                    size = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bytes = new byte[1] { size };
                    ba = new System.Collections.BitArray(bytes);
                    // Clears bits 0 and 6, sets bit 2, and puts the value in bit 1, which
                    // getCMOSFunc returns in sFunc. A read of 0x41 with value 1 becomes 0x06.
                    ba[flagBitPos0] = false;
                    ba[flagBitPos1] = ((ValueToSet > 0 ? 1 : 0)!=0);
                    ba[flagBitPos2] = true;
                    ba[flagBitPos6] = false;
                    array = new int[1];
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion

        #region Voltage Control
        /// <summary>
        /// pos is a table position from getVolCount, getVol or getVolDefault and must lie inside
        /// the item's table. Most items write the raw byte stored at that position through the
        /// SMBus service. VTT switches two GPIOs instead, and VDDQ passes the value itself to
        /// uP1618.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int tmp = Vol;
            switch (tmp)
            {
                case (int)VoltInfoType.VCORE:
                    if (SystemInfor((Int32)VoltInfoType.VCORE, 0) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.VDIMM:
                    if (SystemInfor((Int32)VoltInfoType.VDIMM, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.VCCIN_AUX:
                    if (SystemInfor((Int32)VoltInfoType.VCCIN_AUX, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.VTT:
                    if (SystemInfor((Int32)VoltInfoType.VTT, 0) != "")
                    {
                        tmp = pos;
                        // Each position selects the same GPIO 2.3 and 2.2 pattern that getVol
                        // decodes.
                        switch (tmp)
                        {
                            case 0:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(2, 3, 0, 2, 2, 0);
                                break;
                            case 1:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(2, 3, 1, 2, 2, 0);
                                break;
                            case 2:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(2, 3, 0, 2, 2, 1);
                                break;
                            case 3:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(2, 3, 1, 2, 2, 1);
                                break;
                        }
                    }
                    break;
                case (int)VoltInfoType.VCC18:
                    if (SystemInfor((Int32)VoltInfoType.VCC18, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.GPU_VOL:
                    break;

                case (int)VoltInfoType.MC_VREF_A:
                    if (SystemInfor((Int32)VoltInfoType.MC_VREF_A, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.MC_VREF_B:
                    if (SystemInfor((Int32)VoltInfoType.MC_VREF_B, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.MC_VREF_C:
                    if (SystemInfor((Int32)VoltInfoType.MC_VREF_C, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.MC_VREF_D:
                    if (SystemInfor((Int32)VoltInfoType.MC_VREF_D, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltInfoType.VDDQ:
                    if (SystemInfor((Int32)VoltInfoType.VDDQ, 0) != "")
                        uP1618.setGPUVoltage(0x20, vt.DDRRef5[pos]);
                    break;
                case (int)VoltInfoType.MC_VREF_DG:
                    if (SystemInfor((Int32)VoltInfoType.MC_VREF_DG, 0) != "")
                    Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            long val = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore(0x20, val, 0, 0);
        }
        #endregion

        #region System Information
        /// <summary>
        /// Returns a label, image path or number for an id. index selects among several strings for
        /// the LED and icon ids. Any id without a case returns "", which the other methods take to
        /// mean the item is absent.
        /// </summary>
        public override string SystemInfor(Int32 info, Int32 index=0)
        {
            string sTmp = "";
            byte val;
            Int32 tmp = info;
            switch (tmp)
            {
                            case (Int32)SysInfoType.sCPUBrand:
                                sTmp = "AMD";
                                break;
                            case (Int32)SysInfoType.sMBBrand:
                                sTmp = sMB;
                                break;
                            case (Int32)SysInfoType.SystemInformation_CPUBrand:
                                sTmp = "AMD";
                                break;
                            case (Int32)SysInfoType.SystemInformation_MainBoardBrand:
                                sTmp = sMB;
                                break;
                            case (Int32)SysInfoType.sNBBrand:
                                sTmp = "Fintek";
                                break;

                            case (Int32)SysInfoType.sNBModelName:
                                sTmp = "F71808AU";
                                break;
                
                            case (Int32)SysInfoType.sCPURatioFunctionName:
                                // Returns a label only when the board string equals the one
                                // compared here.
                                sTmp = (SystemInfor((Int32)SysInfoType.sMBBrand, 0) == "P67") ? "PLL Voltage Override" : "";
                                break;

                            case (Int32)SysInfoType.sDefaultCPURatio:
                                // Empty when the operating-system string contains "10", so the CPU
                                // ratio item is hidden there.
                                sTmp = (Cass_MSIWMIService.get_OS().Contains("10")) ? "" : "CPU Ratio";
                                break;
                
                            case (Int32)SysInfoType.GPU_CLK_TABLE:
                                sTmp = "1";
                                break;  

                            case (Int32)SysInfoType.sCPU_Bclock_Default:
                                sTmp = "100";
                                break;

                            case (Int32)VoltInfoType.FSB:
                                sTmp = "Base Clock (MHz)";
                                break;
                
                            // The VTT id is labelled "DRAM Voltage". The constructor's VTT search
                            // matches on the text "VTT" in labels.
                            case (Int32)VoltInfoType.VTT :
                                sTmp = "DRAM Voltage";
                                break;

                            case (Int32)SysInfoType.DDR_VREF_TABLE:
                                sTmp = "DDR VREF";
                                break;

            case (Int32)FanInfoType.CPU_FAN_MODE:
                                sTmp = "CPU Fan";
                                break;

                            case (Int32)FanInfoType.SYSTEM_FAN1:
                                sTmp = "System Fan 1";
                                break;

                            case (Int32)LED.FM2_Empty1:
                                // Indexes 2 to 5 return image paths.
                                tmp = index;
                                switch (tmp)
                                {

                                    case 2:
                                        sTmp = "image2\\LED\\AllD\\All_Default.bmp";
                                        break;
                                    case 3:
                                        sTmp = "image2\\LED\\All\\All_Down.bmp";
                                        break;
                                    case 4:
                                        sTmp = "image2\\LED\\All\\All_Over.bmp";
                                        break;
                                    case 5:
                                        sTmp = "image2\\LED\\All\\All_Disable.bmp";
                                        break;
                                }
                                break;

                            case (Int32)LED.FM2_iGPU:
                                tmp = index;
                                switch (tmp)
                                {             
                                    case 2:
                                        // The index-2 image is returned only when the GFX phase id
                                        // has a label.
                                        if (SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, index) != "")
                                            sTmp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                                        break;
                                    case 3:
                                        sTmp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                                        break;
                                    case 4:
                                        sTmp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                                        break;
                                    case 5:
                                        sTmp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                                        break;
                                    // Indexes 6 to 10 return numeric strings. Index 8 is the phase
                                    // count that runGPMode parses for mode 0.
                                    case 6:
                                        sTmp = "630";
                                        break;
                                    case 7:
                                        sTmp = "14";
                                        break;
                                    case 8:
                                        sTmp = "8";
                                        break;
                                    case 9:
                                        sTmp = "557";
                                        break;
                                    case 10:
                                        sTmp = "15";
                                        break;
                                    default:
                                        sTmp = SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, index) == "" ? "" : SystemInfor((Int32)PhaseInfoType.GFX_PHASE_MODE, index) + " LED";
                                        break;
                                }
                                break;

                            case (Int32)LED.FM2_Empty2:
                                tmp = index;
                                switch (tmp)
                                {
                                    case 2:
                                        if (SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, index) != "")
                                            sTmp = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                                        break;
                                    case 3:
                                        sTmp = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                                        break;
                                    case 4:
                                        sTmp = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                                        break;
                                    case 5:
                                        sTmp = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                                        break;
                                    case 6:
                                        sTmp = "458";
                                        break;
                                    case 7:
                                        sTmp = "14";
                                        break;
                                    case 8:
                                        sTmp = "1";
                                        break;
                                    case 9:
                                        sTmp = "537";
                                        break;
                                    case 10:
                                        sTmp = "15";
                                        break;
                                    case 11:
                                    case 12:
                                    case 13:
                                    case 14:
                                    case 15:
                                    case 16:
                                        break;
                                    case 17:
                                        sTmp = "1";
                                        break;
                                    case 18:
                                        sTmp = "1";
                                        break;
                                    default:
                                        sTmp = SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, index) == "" ? "" : SystemInfor((Int32)PhaseInfoType.PHASE_MODE_GFX, index) + " LED";
                                        break;
                                }
                                break;

                            case (Int32)SysInfoType.ICON_POWER:
                                tmp = index;
                                switch (tmp)
                                {
                                    case 6:
                                        sTmp = "686";
                                        break;
                                    case 7:
                                        sTmp = "48";
                                        break;
                                    default:
                                        sTmp = "1";
                                        break;
                                }
                                break;
                            
                            case (Int32)SysInfoType.ICON_CPU:
                                tmp = index;
                                switch (tmp)
                                {
                                    case 6:
                                        sTmp = "430";
                                        break;
                                    case 7:
                                        sTmp = "68";
                                        break;
                                    default:
                                        sTmp = "image2\\LED\\N_CPU_Intel.bmp";
                                        break;
                                }
                                break;

                            case (Int32)SysInfoType.ICON_DDR_A:
                                tmp = index;
                                switch (tmp)
                                {
                                    case 6:
                                        sTmp = "589";
                                        break;
                                    case 7:
                                        sTmp = "36";
                                        break;
                                    default:
                                        sTmp = "image2\\LED\\N_DDR2.bmp";
                                        break;
                                }
                                break;

                            case (Int32)SysInfoType.ICON_DDR_B:
                                tmp = index;
                                switch (tmp)
                                {
                                    case 6:
                                        sTmp = "630";
                                        break;
                                    case 7:
                                        sTmp = "36";
                                        break;
                                    default:
                                        sTmp = "image2\\LED\\N_DDR2.bmp";
                                        break;
                                }
                                break;

                            case (Int32)SysInfoType.ICON_EXTRA:
                                tmp = index;
                                switch (tmp)
                                {
                                    case 6:
                                        sTmp = "686";
                                        break;
                                    case 7:
                                        sTmp = "93";
                                        break;
                                    default:
                                        sTmp = "1";
                                        break;
                                }
                                break;

                            case (int)POST_CODE.FM2_POST_CODE: //114
                                sTmp = "1";
                                break;
                            case (int)POST_CODE.A55_POST_CODE: //115 
                                sTmp = "1";
                                break;
                
                            case (Int32)SysInfoType.sBIOSVersion:
                                sTmp = "1";
                                break;
              
                            case (Int32)TemperatureType.CPU_TEMPERATURE:
                                sTmp = "CPU";
                                break;
                            case (Int32)TemperatureType.NB_TEMPERATURE:
                                sTmp = "System";
                                break;
                            case (Int32)TemperatureType.IGD_TEMPERATURE:
                                sTmp = "";
                                break;
                
                            case (Int32)SysInfoType.sLANBrand:
                                sTmp = "Realtek";
                                break;

                            case (Int32)SysInfoType.DIMM_SLOT_DEVICE:
                                sTmp = "1";
                                break;
                
                            case (int)SysInfoType.OC_Supported:
                                // Non-empty only when bit 7 of the BIOS byte is set. getCMOSFunc
                                // uses this to choose its EnCPUOC bit.
                                val = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                                sTmp = (((val) >> 7) == 1) ? "1" : "";
                                break;
                           
                            case (int)SysInfoType.Timing5:
                                // Non-empty only when bit 6 of the flag byte is set.
                                val = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                                val &= 0x40;
                                sTmp = (val >> 6) == 1 ? "1" : "";
                                break;
            }            
           
            return sTmp;
        }
        #endregion

        #region Cold GUI
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Uses the shared slTemp list; HasItem reports whether the item was found.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return  Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// Unlike GetBIOS, this lookup works on the caller's list rather than slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing,string ItemName,string Title, ref bool HasItem, string number = "" ,string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing,ItemName, Title, ref HasItem,number,Question);
        }
        
        
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            // The setters hand values to the BIOS data service. WriteBIOS is a separate call to
            // the same service.
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write="")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(string ItemName, string DataStr,string Title, string number="", string Write = "")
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

        #endregion

        #region SCEWin GUI
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        /// <summary>
        /// A55_POST_CODE follows as 9000001. SystemInfor returns "1" for both members.
        /// </summary>
        public enum POST_CODE
        {
            FM2_POST_CODE = 9000000,
            A55_POST_CODE
        }
        /// <summary>
        /// Each of these id groups starts at its own large base value, so it never equals another
        /// group's id or the small ids in the same switch statements. Here NB_TEMPERATURE is
        /// 8900000 and the rest count up by one.
        /// </summary>
        public enum TemperatureType
        {
            NB_TEMPERATURE = 8900000,
            CPU_TEMPERATURE,
            IGD_TEMPERATURE,
            CORE_TEMPERATURE_POSTIVE,
            CORE_TEMPERATURE_NEGTIVE,
            VCORE_DR1_TEMPERATURE,
            VCORE_DR2_TEMPERATURE,
            VCORE_DR3_TEMPERATURE,
            VCORE_DR4_TEMPERATURE,
            VCORE_DR5_TEMPERATURE,
            VCORE_DR6_TEMPERATURE,
            VCORE_DR7_TEMPERATURE,
            VCORE_DR8_TEMPERATURE,
            VCORE_DR9_TEMPERATURE,
            VCORE_DR10_TEMPERATURE
        }
        /// <summary>
        /// Used as positions in DefaultValue, the list that the constructor fills from the Super
        /// I/O defaults.
        /// </summary>
        public enum FanRegType
        {
            CPU_CONTROLLER_SETTING = 8800000,
            LFF_CONTROLLER_SETTING,
            RFF_CONTROLLER_SETTING,
            CPU_MIN_RPM,
            CPU_MAX_SETTING,
            CPU_LOW_SETTING,
            CPU_HIGH_SETTING,
            LFF_MIN_RPM,
            LFF_MAX_SETTING,
            LFF_LOW_SETTING,
            LFF_HIGH_SETTING,
            RFF_MIN_RPM,
            RFF_MAX_SETTING,
            RFF_LOW_SETTING,
            RFF_HIGH_SETTING,
            INITIAL_FAN_CTRL
        }
        /// <summary>
        /// Fan ids passed to the Super I/O service. The hw1_ members go to the second chip's
        /// methods, and also to hw_getAutoFan.
        /// </summary>
        public enum HW_REG
        {
            CPUFan = 8700000,
            SYSFan1,
            SYSFan2,
            hw1_CPUFan,
            hw1_SysFan1
        }
        /// <summary>
        /// The numeric order matters. The constructor's VTT search loops from VCORE to GPU_VOL,
        /// which also covers VCORE_RATIO, FSB, GPU_RATIO and PLL.
        /// </summary>
        public enum VoltInfoType
        {
            VCORE = 8600000,
            VDIMM,
            VCCIN_AUX,
            VTT,
            VCC18,
            MC_VREF_A,
            MC_VREF_B,
            MC_VREF_C,
            MC_VREF_D,
            VDDQ,
            MC_VREF_DG,
            VCORE_RATIO,
            FSB,
            GPU_RATIO,
            PLL,
            GPU_VOL
        }
        /// <summary>
        /// Compared with the masked CPUID signature in GetDRAMFrequency and getVol to choose
        /// CPUType 1 to 4.
        /// </summary>
        public enum CPUTypeValue
        {
            KaveriRootComplex = 8500000,
            KaveriRootComplexB,
            KabiniRootComplexB,
            KabiniRootComplex,
            BeemaRootComplex
        }
        public enum CPUTypeCPUID
        {
            EAX = 8400000
        }
        /// <summary>
        /// Function ids understood by getCMOSFunc and setCMOSFunc. AMDCPURATIO is handled only by
        /// the setter.
        /// </summary>
        public enum FIGGERIT
        {
            BCLKWorkingTable = 8300000,
            MemFreqTable,
            EnCPUOC,
            PLLOverride,
            VTTFunction,
            AMDCPURATIO
        }
    }
}

namespace CommandCenter.MB
{
    /// <summary>
    /// Declared in CommandCenter.MB and reached from the board class as MB.SettingInfoType.
    /// DRAM_DRAM_TIMING follows as 32300001.
    /// </summary>
    public enum SettingInfoType
    {
        DRAM_SPD = 32300000,
        DRAM_DRAM_TIMING
    }
}
