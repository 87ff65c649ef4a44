/*
 * Board-specific Mainboard implementation that turns the application's index-based requests into
 * calls on the CPU, SMBus, Super I/O, clock, comm, DDR and BIOS data services that its constructor
 * creates; these cover voltages, ratios, clocks, fans, temperatures, phases, LEDs, CMOS bits and
 * BIOS items. The constructor builds the shared lookup tables in vt in parallel. For each voltage
 * item there is a list of values in 1/100000 V and a list of hardware codes at the same positions,
 * so a UI position, a value and a code all share one index. Getters take a bHWAction flag: true
 * reads the hardware and refreshes a cached m_ field, false only returns the cache. SystemInfor
 * returns a label per item number, and most methods skip an item whose label is empty. Fan writers
 * raise bsetFanControl, so fan readers wait or keep their cached speeds until the write ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.DDR.Timing;
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.CPU.Intel.HaswellCPU;
using System.Threading;
using System.Windows;
using System.Threading.Tasks;
using ExtensionMethods;

namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// Item numbers are shared across SystemInfor, buildTable, getVolCount, getVol, getVolDefault,
    /// setVol and the warning methods: roughly 0 to 29 for ratios and voltages, 39 to 45 for
    /// monitor voltages, 53 to 58 for fans, 60 to 65 for phases and 121 to 125 for temperatures.
    /// Adding or renumbering an item means touching every one of those switches.
    /// </summary>
    class MS7923 : Mainboard
    {
        //SMB Transaction Table
        enum DEVICE_SLAVE_ADDRESS
        {
            //-- CLOCK_GEN 
            CLOCK_GEN = 0xD2, //-- BCLK+ PCIE SPECIFICATION 

            //-- VOL1 
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF, //-- Only SMBus R/W Data 

            //-- VOL2 
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF, //-- Only SMBus R/W Data 

            //-- VOL3 
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF, //-- Only SMBus R/W Data 

            //-- VOL4 
            VOL4_SLV = 0x26,
            /// <summary>
            /// VOL4 to VOL6 sit on one device at registers 2, 3 and 1. getVol reads a single byte
            /// there and setVol writes the matching code taken from the Vol4, Vol5 or Vol6 code
            /// list.
            /// </summary>
            VOL4_PORT = 0x02, //-- Bias + High word 

            //-- VOL5 
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03, //-- Bias + High word 

            //-- VOL6 
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01, //-- Bias + High word 

            //-- VOL7 
            REFVOL1_SLV = 0x28,
            /// <summary>
            /// REFVOL1 to REFVOL4 feed items 14 to 17, and all four decode through the one DDRRef
            /// table pair. REFVOL6 and REFVOL7 feed items 19 and 20 through their own tables.
            /// </summary>
            REFVOL1_PORT = 0x03, //-- VTT Standby + High word 

            //-- VOL8 
            REFVOL2_SLV = 0xFF,
            REFVOL2_PORT = 0xFF, //-- Only SMBus R/W Data 

            //-- VOL9 
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01, //-- VTT High Word Voltage Offset 

            //-- VOL10 
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02, //-- VTT Low Word Voltage Offset 

            //-- VOL11 
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF, //-- Only SMBus R/W Data 

            //-- VOL12 
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01, //-- Voltage Offset + Bias Low Word 

            //-- VOL134 
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02, //-- Voltage Offset + Bias High Word

            //-- CPU_PHASE----(CPU_PHASE) 
            CPU_PHASE = 0x8A,

            //-- power meter
            POWER_METER = 0xB4, ///uP6227PP

            POWERGEN = 0x00, 

            // Nvt6792

            HW_MONITOR2 = 0x5C,
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 go into the comm service constructor, and CPU_PHASE is
            /// the address handed to uP1618 for phase checks and writes.
            /// </summary>
            HW_MONITOR3 = 0x5A,
        };

        //DR-MOS Monitor Table
        enum DRMOSTEMP
        {
            DRMOS1 = 0x11, // (63)
            DRMOS2 = 0x12, // (64)
            DRMOS3 = 0x13, // (65)
            DRMOS4 = 0x14, // (66)
            DRMOS5 = 0x15, // (67)
            DRMOS6 = 0x16, // (68)
            DRMOS7 = 0x17, // (69)
            DRMOS8 = 0x18, // (70)
            DRMOS9 = 0x19, // (71)
            DRMOS10 = 0x1A // (72)
        };

        //SW Powercard Monitor Table
        enum POWERCARD
        {
            /// <summary>
            /// Channel ids for getPowerCardValue. The watt formulas treat V1, V2 and V3 as the 3.3,
            /// 5 and 12 volt rails by multiplying each by that voltage.
            /// </summary>
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        };

        //VoltageMonitor Threshold Table
        enum VOLTAGE_THRESHOLD
        { 
            /// <summary>
            /// Voltage bounds use the same 1/100000 V units as the vt tables, so 130000 is 1.3 V;
            /// the FSB bounds use the units of vt.FSB. IsWarningLevel and getWarningLevel compare
            /// table values against the Upper members and both FSB bounds.
            /// </summary>
            FSB_Upper = 103,                                            //Upper bound of BCLK
            FSB_Lower = 97,                                             //Lower bound of BCLK
            Vol1_Upper = 230000,                                        //Upper bound of CPU VCCIN Voltage
            Vol1_Lower = 0,                                             //Lower bound of CPU VCCIN Voltage
            Vol2_Upper = 130000,                                        //Upper bound of CPU CORE Voltage
            Vol2_Lower = 0,                                             //Lower bound of CPU CORE Voltage
            Vol3_Upper = 120000,                                        //Upper bound of CPU RING Voltage
            Vol3_Lower = 0,                                             //Lower bound of CPU RING Voltage
            Vol4_Upper = 130000,                                        //Upper bound of PCH VDD1 Voltage
            Vol4_Lower = 0,                                             //Lower bound of PCH VDD1 Voltage
            Vol5_Upper = 180000,                                        //Upper bound of PCH VDD2 Voltage
            Vol5_Lower = 0,                                             //Lower bound of PCH VDD2 Voltage
            Vol6_Upper = 180000,                                        //Upper bound of DRAM Voltage
            Vol6_Lower = 0,                                             //Lower bound of DRAM Voltage
            RefVol_Upper = 80000,                                       //Upper bound of DDR2_DDR3_VTT Voltage
            RefVol_Lower = 0,                                           //Lower bound of DDR2_DDR3_VTT Voltage
            RefVol5_Upper = 120000,                                     //Upper bound of GT REF Voltage
            RefVol5_Lower = 0,                                          //Lower bound of GT REF Voltage
            RefVol6_Upper = 200000,                                     //Upper bound of POWER STAGE VDDP Voltage
            RefVol6_Lower = 0,                                          //Lower bound of POWER STAGE VDDP Voltage
            RefVol7_Upper = 110000,                                     //Upper bound of GPU VDD Voltage
            RefVol7_Lower = 0,                                          //Lower bound of GPU VDD Voltage
            /// <summary>
            /// Offset bounds are written as 0 plus a delta. For example, 5000 is a 0.05 V offset,
            /// which lands on index 50 of the offset tables (0 to 99000 in steps of 100).
            /// </summary>
            VolOffset1_Upper = 0 + 5000,                                //Upper bound of CPU Core Voltage Offset
            VolOffset1_Lower = 0,                                       //Lower bound of CPU Core Voltage Offset
            VolOffset2_Upper = 0 + 5000,                                //Upper bound of Ring Voltage Offset
            VolOffset2_Lower = 0,                                       //Lower bound of Ring Voltage Offset
            VolOffset3_Upper = 0 + 10000,                               //Upper bound of GT Voltage Offset
            VolOffset3_Lower = 0,                                       //Lower bound of GT Voltage Offset
            VolOffset4_Upper = 0 + 20000,                               //Upper bound of SA Voltage Offset
            VolOffset4_Lower = 0,                                       //Lower bound of SA Voltage Offset
            VolOffset5_Upper = 0 + 20000,                               //Upper bound of IO Analog Voltage Offset
            VolOffset5_Lower = 0,                                       //Lower bound of IO Analog Voltage Offset
            VolOffset6_Upper = 0 + 20000,                               //Upper bound of IO Digital Voltage Offset
            VolOffset6_Lower = 0,                                       //Lower bound of IO Digital Voltage Offset
        };

        private const int VOLTAGE = 0x0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns stored integers into volts: 120000 / VOLT_UNIT prints as 1.2000 in
        /// getVolCount. getVol divides its result by the same 100000 before returning.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;        

        /// <summary>
        /// Cached readings in 1/100000 V, one per getVol item. getVol refreshes one only when
        /// bHWAction is true and the item's label is non-empty; otherwise it returns the last
        /// value, so a first call without a hardware read returns 0.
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
        /// <summary>
        /// Stored already multiplied by 100000, so that getVol's shared final division by 100000
        /// hands back ratio times half the clock.
        /// </summary>
        private float m_GPUFrequency = 0;

        /// <summary>
        /// Volt readings from the dedicated sensor getters, cached between hardware reads.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Raw Super I/O readings for items 39 to 45, some doubled on read. getVol multiplies them
        /// by 100 before its shared division by 100000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;
       
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
         
        private int m_OCGenie = 0;
        /// <summary>
        /// Core and thread counts cached by getCPUCoreAndThreadNumber. m_CoreNo stays 0 until that
        /// method runs, and the per-core temperature, turbo ratio, ratio and limit calls all pass
        /// it on as the core count.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;        
        /// <summary>
        /// Cached temperatures that getTemp returns when no hardware read is requested.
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
        /// Last accepted fan speeds. A reader keeps the old value when the new reading is out of
        /// range or when a fan write is in progress.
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
        /// Packed phase states from getPhase. For item 60 the low nibble is the phase count and bit
        /// 4 the mode; for items 61 to 65 the value shifted right by 4 indexes csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0; 
        /// <summary>
        /// LED states as last set or read; getPhaseLED returns their inverse.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;        

        /// <summary>
        /// Mode numbers kept only in memory. runGPMode acts on GPMode and has cases for 0, 1 and 2.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// Table index and item number of a voltage whose label contains VTT, found once in the
        /// constructor. -1 means none was found, and runGPMode then leaves that voltage alone.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string bios = "";

        /// <summary>
        /// UI item lists that buildTable fills and getVolCount copies out. csFanCtl holds the four
        /// fan duty steps and csFanThreshold holds 50 rpm entries.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Three fixed bytes built by buildPhaseConfig and handed unchanged to uP1618 for both
        /// auto-phase checks and phase writes, so their order must be kept.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// One rpm limit per fan index, 0 to 4 after initFanLimit. getFanLimit and setFanLimit
        /// index the list directly and throw if it has not been filled.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Defaults read once from the Super I/O service in the constructor. Fan code reads fixed
        /// positions in it: eight-entry blocks starting at 1, 10, 19, 28 and 37, plus entries 0 and
        /// 45 to 49.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the fallback paths of GetCurrentCoreRatio and GetCurrentCoreFrequency
        /// clear and refill on each use.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to GetBIOS and GetBIOSB, so both see whatever the BIOS
        /// data service leaves in it.
        /// </summary>
        private List<string> slTemp = new List<string>();
 
        /// <summary>
        /// Board id and version, stored by setMBID and returned unchanged by the getters.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;

        private DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;
        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing. The fan speed readers skip
        /// hardware reads, and getFanControl and getFanTempControl2 wait in 50 ms steps until it
        /// clears.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Creates every service first, then the CPU, DDR timing and uP1618 objects that wrap them,
        /// then the tables, then the VTT search, then the fixed byte lists and defaults. Each step
        /// relies on the ones before it.
        /// </summary>
        public MS7923(string _sMB)
        {
            // sMB must be set first, because SystemInfor(129) returns it and the DDRTIMING
            // constructor below is given that value.
            sMB = getNBVender(_sMB);
            // The comm service instance is shared with the CPU object and DDRTIMING, so all three
            // reach the hardware through the same object.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", sMB, 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            // buildTable uses this CPU object for the GPU ratio, ring ratio, CPU ratio and FSB
            // tables, so it must exist before the parallel build.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // Timing ranges are not built here; DelayLoading builds them later.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(129, 0), 4, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds item tables 0 through 60 concurrently, since the upper bound of Parallel.For
            // is exclusive. Each index writes its own list except 53 and 54, which share csFanCtl
            // and are guarded by a lock inside buildTable. Every table is complete once the call
            // returns.
            Parallel.For(0, 61, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Runs after the tables exist because getVol needs them. If several items among 7 to
            // 12 have VTT in their label, the last one wins: its current table index goes to vtt
            // and its item number to vttVol.
            for (int vol = 7; vol <= 12; vol++)
            {
                if (SystemInfor(vol, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(vol, ref vtt, true);
                    vttVol = vol;
                }
            }

            // Fixed byte lists; the phase methods read apsconfig later.
            buildPhaseLimit();
            buildPhaseConfig();
            // Takes the fan defaults once. getDefaultFanControl, getDefaultFanTempControl2 and
            // GetDefaultFanMode then read fixed positions from this snapshot.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Returns the first vendor description, tried in enum order 0 to 17, that appears anywhere
        /// inside the given board string, or an empty string if none does. When one description is
        /// contained in another, the one earlier in the enum wins.
        /// </summary>
        public override string getNBVender(string MB)
        {
            for (int i = 0; i <= 17; i++)
            {
                string vender = Mainboard.sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)i);
                if (MB.IndexOf(vender) != -1)
                    return vender;
            }
            return "";
        }

        /// <summary>
        /// Runs the DDR timing range build that the constructor leaves out.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when omitted.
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
            apslimit.Add(79);
            apslimit.Add(56);
            apslimit.Add(31);
            apslimit.Add(8);
            apslimit.Add(4);
        }

        private void buildPhaseConfig()
        {
            apsconfig.Add(69);
            apsconfig.Add(35);
            apsconfig.Add(1);
        }

        /// <summary>
        /// Appends five entries of 1000 rpm on every call, so a second call leaves ten. setFanLimit
        /// only overwrites existing positions.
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
        /// Timing items 0 and 81 come from the DDRTIMING object and every other item from the DDR
        /// service; both fill the same two caller-owned lists.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// The timing value is converted to a string; the channel defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            return ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads the memory word at 0xFED15E00: bit 4 picks the formula and bits 0 to 3 are the
        /// ratio. With ratio 8 and blck 100, bit 4 clear gives (8*2*13333+5)*100/10000 = 2133, and
        /// bit 4 set gives 8*2*10000*100/10000 = 1600. The result is truncated to an int before
        /// being returned as a float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int value = Class_PELRAVELCommService.readMemory(0xFED15E00u);
            int refClock = (value & 0x10) >> 4;
            value &= 0x0F;
            // ratio receives the raw 4-bit field before value is rescaled into the frequency.
            ratio = value;
            if (refClock == 0)
                value = (int)((value * 2 * 13333 + 5) * blck / 10000d);
            else
                value = (int)(value * 2 * 10000 * blck / 10000d);
            return value;
        }

        /// <summary>
        /// Both factors are cast to int before multiplying, so a clock of 100.3 with ratio 39.0
        /// gives 100*39 = 3900.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            return (int)getCPUClock(false) * (int)getCPUMutilper(false);
        }

        /// <summary>
        /// Reads through the CPU service only when bHWAction is true; otherwise returns the cached
        /// ratio, which getCPUsetMutilper also writes.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            return m_CPUMutilper;
        }

        /// <summary>
        /// getRingsetMutilper and getRingMutilper both write m_RingMutilper, so the cached value
        /// comes from whichever of the two read the hardware last.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            return m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            return m_RingMutilper;
        }

        /// <summary>
        /// Writes the command word 0x80000110 to MSR 0x150 and then reads the MSR back. The low
        /// byte of the low half becomes the GT ratio, and the high half is read into a local that
        /// is not used.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint high = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                uint low = Class_PELRAVELCommService.readMSR(0x150, ref high);
                m_GTMutilper = low & 0xFF;
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Reads a named default from the CPU service. The result is 0 if the service leaves value
        /// untouched.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        /// <summary>
        /// Shares m_CPUMutilper with getCPUMutilper, so the cache holds whichever ratio was read
        /// last.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            return m_CPUMutilper;
        }

        /// <summary>
        /// Same pattern as the other default getters, under the mailbox ratio key.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one limit per core to the caller's list without clearing it, using the keys
        /// Core1Raiolimit, Core2Raiolimit and so on. The core count is fetched on the way, which
        /// also updates m_CoreNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float limit = 0f;
            int coreNo = 0;
            int threadNo = 0;
            getCPUCoreAndThreadNumber(ref coreNo, ref threadNo, false);
            for (int core = 0; core < coreNo; core++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", core + 1), ref limit);
                value.Add(limit);
            }
        }

        /// <summary>
        /// The only place that sets m_CoreNo and m_ThreadNo. bHWAction is ignored, and the CPU
        /// service is queried on every call.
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

        /// <summary>
        /// The maximum turbo ratio is returned as a uint, and the per-core limits go into the
        /// caller's list; the cached core count decides how many.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int maxRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref maxRatio, ref TurboRatioLimit, bHWAction);
            return (uint)maxRatio;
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
        /// If the clock service returns no ratios or a negative first one, the list is replaced by
        /// the turbo ratio limits read from hardware, one per core. For example, iCoreNo 4 with
        /// limits 40, 40, 39, 38 yields those four values.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> ratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (ratio.Count == 0 || ratio[0] < 0d)
            {
                ratio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Math.Min caps the fallback at eight entries, even when more cores are requested.
                for (int core = 0; core < Math.Min(iCoreNo, 8); core++)
                    ratio.Add(TurboRatio[core]);
            }
            return ratio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, except that each turbo limit is multiplied by the
        /// current base clock, so a limit of 40 at 100 gives 4000.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> frequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (frequency.Count == 0 || frequency[0] < 0d)
            {
                frequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // getCPUClock ignores its argument, so every core is multiplied by the same base
                // clock.
                for (int core = 0; core < Math.Min(iCoreNo, 8); core++)
                    frequency.Add(TurboRatio[core] * getCPUClock(core == 0));
            }
            return frequency;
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
        /// Reads the core voltage through the CPU mailbox with arguments 16, 0 and converts it to
        /// 1/100000 V. A raw 0 returns -1, which getVol snaps to the Auto entry; any other raw is
        /// clamped to 819..1843 first.
        /// </summary>
        public override long getVCoreOffset()
        {
            int data = 0;
            Class_MSICPUService.getMailBoxData(16, 0, ref data);
            // The clamp bounds convert to 80000 and 180000, which are the first real Vol2 entry
            // and 1.8 V.
            long value = data == 0 ? -1 : data < 819 ? 819 : data > 1843 ? 1843 : data;
            if (value >= 0)
            {
                // Converts the raw value as raw/1024 volts rounded to millivolts. Raw 1229 gives
                // 1.20020 V, then (12001.95 + 5) / 10 truncates to 1200, and times 100 that is
                // 120000. setVol1 turns 120000 back into 1229, so read and write agree.
                double volt = Convert.ToDouble(value) / 1024d;
                value = (int)((volt * 10000d + 5d) / 10d);
            }
            return value >= 0 ? value * 100 : value;
        }

        /// <summary>
        /// Reports the same SVID reading as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads the input voltage through the mailbox with arguments 18, 0; setSVIDVol writes it
        /// with 19, 0. Raws above 3112 are capped, which converts to 303900, just under the top of
        /// Vol1. Raws below 1229 are replaced by 1843, which converts to 180000, the Vol1 default
        /// that getVolDefault looks for.
        /// </summary>
        public override long getSVIDOffset()
        {
            int data = 0;
            Class_MSICPUService.getMailBoxData(18, 0, ref data);
            long value = data < 1229 ? 1843 : data > 3112 ? 3112 : data;
            double volt = Convert.ToDouble(value) / 1024d;
            value = (int)((volt * 10000d + 5d) / 10d);
            return value * 100;
        }

        /// <summary>
        /// Ring counterpart of getVCoreOffset, using mailbox arguments 16, 2 and paired with
        /// setRingVol's 17, 2. A raw 0 again returns -1, and the same clamp and conversion apply.
        /// </summary>
        public override long getRingOffset()
        {
            int data = 0;
            Class_MSICPUService.getMailBoxData(16, 2, ref data);
            long value = data == 0 ? -1 : data < 819 ? 819 : data > 1843 ? 1843 : data;
            if (value >= 0)
            {
                double volt = Convert.ToDouble(value) / 1024d;
                value = (int)((volt * 10000d + 5d) / 10d);
            }
            return value >= 0 ? value * 100 : value;
        }

        /// <summary>
        /// GT counterpart, using arguments 16, 1 and paired with setGTVol's 17, 1.
        /// </summary>
        public override long getGTOffset()
        {
            int data = 0;
            Class_MSICPUService.getMailBoxData(16, 1, ref data);
            long value = data == 0 ? -1 : data < 819 ? 819 : data > 1843 ? 1843 : data;
            if (value >= 0)
            {
                double volt = Convert.ToDouble(value) / 1024d;
                value = (int)((volt * 10000d + 5d) / 10d);
            }
            return value >= 0 ? value * 100 : value;
        }

        /// <summary>
        /// Reads offset plane Vol through the CPU service. A non-negative raw gets the same
        /// raw/1024 millivolt rounding and is multiplied by 100, so raw 51 gives 50 mV and returns
        /// 5000. A negative raw skips the conversion and is simply multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            int data = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref data);
            long value = data;
            if (value >= 0)
            {
                double volt = Convert.ToDouble(value) / 1024d;
                value = (int)((volt * 10000d + 5d) / 10d);
            }
            return value * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Item 121 is the CPU temperature, 122 the system temperature, and 124 and 125 the CPU
        /// service's core temperature and Tjmax. Items 121 and 122 return their cache unless a
        /// hardware read is requested; 123 and unknown items return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int temp = 0;
            switch (Temp)
            {
                case 121:
                    if (bHWAction && SystemInfor(121, 0) != "")
                    {
                        // A Super I/O reading of 0 or 255 counts as no reading and is replaced by
                        // Tjmax minus the CPU service's core temperature value.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(240);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    temp = m_CPUTemp;
                    break;
                case 122:
                    if (bHWAction && SystemInfor(122, 0) != "")
                    {
                        temp = Class_PELRAVELSuperIOService.hw_GetnVolt(144);
                        // Readings of 255 or more are ignored, and the previous system temperature
                        // is kept.
                        m_SYSTemp = temp < 255 ? temp : m_SYSTemp;
                    }
                    temp = m_SYSTemp;
                    break;
                case 123:
                    temp = 0;
                    break;
                case 124:
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125:
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case 91:
                    if (bHWAction && SystemInfor(91, 0) != "") m_MOSTemp1 = 20;
                    temp = m_MOSTemp1;
                    break;
                case 92:
                    if (bHWAction && SystemInfor(92, 0) != "") m_MOSTemp2 = 25;
                    temp = m_MOSTemp2;
                    break;
                case 93:
                    if (bHWAction && SystemInfor(93, 0) != "") m_MOSTemp3 = 30;
                    temp = m_MOSTemp3;
                    break;
                case 94:
                    if (bHWAction && SystemInfor(94, 0) != "") m_MOSTemp4 = 35;
                    temp = m_MOSTemp4;
                    break;
                case 95:
                    if (bHWAction && SystemInfor(95, 0) != "") m_MOSTemp5 = 40;
                    temp = m_MOSTemp5;
                    break;
                case 96:
                    if (bHWAction && SystemInfor(96, 0) != "") m_MOSTemp6 = 45;
                    temp = m_MOSTemp6;
                    break;
                case 97:
                    if (bHWAction && SystemInfor(97, 0) != "") m_MOSTemp7 = 50;
                    temp = m_MOSTemp7;
                    break;
                case 98:
                    if (bHWAction && SystemInfor(98, 0) != "") m_MOSTemp8 = 55;
                    temp = m_MOSTemp8;
                    break;
                case 99:
                    if (bHWAction && SystemInfor(99, 0) != "") m_MOSTemp9 = 60;
                    temp = m_MOSTemp9;
                    break;
                case 100:
                    if (bHWAction && SystemInfor(100, 0) != "") m_MOSTemp10 = 65;
                    temp = m_MOSTemp10;
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Clears csItem and fills it with display strings for the item's table. Voltages are
        /// divided by VOLT_UNIT and printed with four decimals, so 115000 becomes 1.1500, and -1
        /// entries print as Auto where that case checks for them. The return value is the table
        /// length for numeric items. For the string-list items 3, 30 and 53 to 65 it stays 0, and
        /// their entries are only in csItem.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            switch (Vol)
            {
                case 0:
                    // GPU ratios, ring ratios, multipliers and FSB values print with one decimal.
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0}", vt.GPURatio[i]));
                    break;
                case 3:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        csItem.Add(vt.PLLOverride[i]);
                    break;
                case 4:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(vt.RingRatio[i] == -1f ? "Auto" : string.Format("{0:0.0}", vt.RingRatio[i]));
                    break;
                case 5:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0}", vt.Multiplier[i]));
                    break;
                case 6:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0}", vt.FSB[i]));
                    break;
                case 7:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(vt.Vol1[i] == -1 ? "Auto" : string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT));
                    break;
                case 8:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(vt.Vol2[i] == -1 ? "Auto" : string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT));
                    break;
                case 9:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(vt.Vol3[i] == -1 ? "Auto" : string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT));
                    break;
                case 10:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT));
                    break;
                case 11:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT));
                    break;
                case 12:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT));
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    // Items 14 to 17 share the one DDRRef table, so they all offer identical
                    // choices.
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT));
                    break;
                case 18:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(vt.DDRRef5[i] == -1 ? "Auto" : string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT));
                    break;
                case 19:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT));
                    break;
                case 20:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT));
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // All six offset items list VolOffset1. This works because every offset table
                    // is built with the same values, 0 to 99000 in steps of 100.
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                        csItem.Add(string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT));
                    break;
                case 30:
                    // String lists are copied entry by entry as they were built.
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Add(csFanThreshold[i]);
                    break;
                case 60:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Add(csPhase1[i]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Add(csPhase2To6[i]);
                    break;
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Add(csFanCtl[i]);
                    break;
            }
            return count;
        }

        /// <summary>
        /// bHWAction is ignored; every call asks the clock service for the current value.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            return Class_PELRAVELClockService.GetClockValue();
        }

        /// <summary>
        /// The clock is handed to the clock service with an empty second argument, and the method
        /// returns false in every case.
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

        /// <summary>
        /// Passes the cached core count, so getCPUCoreAndThreadNumber has to run first or the
        /// service receives 0 cores; setCPUlimit below does the same.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Read-modify-write of MSR 0x150. Command 0x80000010 fetches the current word, the low
        /// byte is replaced by the integer part of value (42.7 becomes 0x2A) while the upper bits
        /// are kept, and the word is written back with command 0x80000011.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint high = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            uint data = Class_PELRAVELCommService.readMSR(0x150, ref high);
            data &= 0xFFFFFF00;
            data |= (uint)value & 0xFF;
            Class_PELRAVELCommService.writeMSR(0x150, data, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {
            // Skips the hardware read while a fan write is in progress. Readings of 17476 or more
            // are discarded, and the last accepted speed is returned; the other speed getters
            // below follow the same rule with their own channels.
            if (!bsetFanControl && bHWAction && SystemInfor(53, 0) != "")
            {
                int speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(194);
                if (speed < 17476) m_CPUFan = speed;
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            if (!bsetFanControl && bHWAction && SystemInfor(54, 0) != "")
            {
                int speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
                if (speed < 17476) m_CPUFan2 = speed;
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (!bsetFanControl && bHWAction && SystemInfor(55, 0) != "")
            {
                int speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(196);
                if (speed < 17476) m_SYSFan1 = speed;
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (!bsetFanControl && bHWAction && SystemInfor(56, 0) != "")
            {
                int speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(198);
                if (speed < 17476) m_SYSFan2 = speed;
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            if (!bsetFanControl && bHWAction && SystemInfor(57, 0) != "")
            {
                int speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(200);
                if (speed < 17476) m_SYSFan3 = speed;
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other speed getters, this one ignores bsetFanControl and caches any reading,
        /// but it reports 0 when the cached value is above 17476.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(58, 0) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Resets the cache and reports 0 on every call.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            m_SYSFan5 = 0;
            return m_SYSFan5;
        }

        /// <summary>
        /// Returns the item's reading divided by 100000 and sets pos1 to its index in the item's vt
        /// table. pos1 is -1 when IndexOf finds nothing and 0 when no hardware read happens. Items
        /// 7, 8, 9 and 18 snap a mailbox reading to the nearest table entry; 10 to 17, 19 and 20
        /// translate an SMBus byte through a code list; 24 to 29 read offsets; 39 to 45 are Super
        /// I/O monitor readings.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0f;
            byte smbValue = 0;
            int retry;
            pos1 = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        // Reads the GT ratio at 0xFED15949 and multiplies it by half the base
                        // clock, falling back to a clock of 100 when the service reports 0. Ratio
                        // 24 at 100 gives 24*50*100000, which becomes 1200 after the final
                        // division.
                        int gtRatio = Class_PELRAVELCommService.readMemory(0xFED15949u);
                        double bclk = getCPUClock(true) == 0d ? 100d : getCPUClock(false);
                        m_GPUFrequency = gtRatio * (float)(bclk / 2d) * 100000f;
                    }
                    result = m_GPUFrequency;
                    break;
                case 0:
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        int gtRatio = Class_PELRAVELCommService.readMemory(0xFED15949u);
                        // The useful output here is pos1, the index of the memory ratio in
                        // vt.GPURatio; the return value is that index divided by 100000.
                        pos1 = vt.GPURatio.IndexOf(gtRatio);
                    }
                    result = pos1;
                    break;
                case 4:
                    if (bHWAction && SystemInfor(4, 0) != "")
                    {
                        float ringRatio = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 is mapped to -1, the Auto entry, before the
                        // index lookup.
                        float ratio = (ringRatio != 0f && ringRatio != 80f) ? ringRatio : -1f;
                        pos1 = vt.RingRatio.IndexOf(ratio);
                    }
                    result = pos1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        // getSVIDOffset already returns 1/100000 V. OrderBy picks the entry with
                        // the smallest distance, and because OrderBy is stable, ties go to the
                        // earlier entry. For example, 180000 matches index 600 of Vol1 exactly,
                        // and the cache is then replaced by the table value.
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        // getVCoreVID contributes 0, so this is the core reading alone. A raw 0
                        // from the mailbox comes back as -1 and snaps to the Auto entry at index
                        // 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        // Reads one byte from device VOL4_SLV at register VOL4_PORT, and a byte of
                        // 64 is looked up as code 0. Code 10 sits at index 45 of Vol4ToSMBVal,
                        // giving 115000, which is returned as 1.15. An unknown code leaves pos1 at
                        // -1 and the cache unchanged.
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (smbValue == 64) smbValue = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (smbValue == 64) smbValue = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case 12:
                    if (bHWAction && SystemInfor(12, 0) != "")
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (smbValue == 64) smbValue = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case 14:
                    if (bHWAction && SystemInfor(14, 0) != "")
                    {
                        // Items 14 to 17 each read their own register but decode through the
                        // shared DDRRef tables. Code 0 is index 126 (75000) and code 129 is index
                        // 127 (75500).
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (smbValue == 64) smbValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case 15:
                    if (bHWAction && SystemInfor(15, 0) != "")
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (smbValue == 64) smbValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case 16:
                    if (bHWAction && SystemInfor(16, 0) != "")
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (smbValue == 64) smbValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (smbValue == 64) smbValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        // Items 19 and 20 have no 64-to-0 rule; the byte is looked up exactly as
                        // read.
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && SystemInfor(24, 0) != "")
                    {
                        // Items 24 to 29 map to mailbox planes 0, 2, 1, 3, 4 and 5, the same order
                        // setVol uses for writes. pos1 is an exact match, which works because
                        // getVolOffset returns multiples of 100, like the table entries.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case 25:
                    if (bHWAction && SystemInfor(25, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case 26:
                    if (bHWAction && SystemInfor(26, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case 27:
                    if (bHWAction && SystemInfor(27, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case 28:
                    if (bHWAction && SystemInfor(28, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case 29:
                    if (bHWAction && SystemInfor(29, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                case 39:
                    if (bHWAction && SystemInfor(39, 0) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    result = m_HWVol1 * 100f;
                    break;
                case 40:
                    if (bHWAction && SystemInfor(40, 0) != "")
                    {
                        // Re-reads while the value is 0 or negative. The check comes before
                        // retry++, so reads happen at retry 0 through 6, at most seven in all, and
                        // the last value is kept even if it is still not positive.
                        retry = 0;
                        do
                        {
                            // Items 40 and 43 double the raw reading before caching it.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
                            if (retry > 5) break;
                            retry++;
                        } while (m_HWVol2 <= 0f);
                    }
                    result = m_HWVol2 * 100f;
                    break;
                case 41:
                    if (bHWAction && SystemInfor(41, 0) != "")
                    {
                        retry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (retry > 5) break;
                            retry++;
                        } while (m_HWVol3 <= 0f);
                    }
                    result = m_HWVol3 * 100f;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        retry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(133);
                            if (retry > 5) break;
                            retry++;
                        } while (m_HWVol4 <= 0f);
                    }
                    result = m_HWVol4 * 100f;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        retry = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2f;
                            if (retry > 5) break;
                            retry++;
                        } while (m_HWVol5 <= 0f);
                    }
                    result = m_HWVol5 * 100f;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
                        retry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retry > 5) break;
                            retry++;
                        } while (m_HWVol6 <= 0f);
                    }
                    result = m_HWVol6 * 100f;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45, 0) != "")
                    {
                        retry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retry > 5) break;
                            retry++;
                        } while (m_HWVol7 <= 0f);
                    }
                    result = m_HWVol7 * 100f;
                    break;
            }
            // Shared final scaling: cached 1/100000 V values become volts, and monitor readings
            // already multiplied by 100 become raw/1000, so 1200 gives 1.2.
            return result / 100000f;
        }

        /// <summary>
        /// Returns the table index of the item's default as a double. It returns -1 when the item
        /// has no case or when IndexOf fails.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1d;
            switch (Vol)
            {
                case 4:
                    {
                        float ringRatio = getDefaultRingMutilper();
                        // A default ring ratio of 0 or 80 selects index 0. Any other ratio is
                        // truncated to a whole number before the lookup.
                        if ((int)ringRatio == 0 || (int)ringRatio == 80)
                            index = 0d;
                        else
                            index = vt.RingRatio.IndexOf((float)(int)ringRatio);
                        break;
                    }
                case 5:
                    {
                        int maxRatio = 0;
                        int minRatio = 0;
                        // The default CPU ratio is the highest non-turbo ratio reported by the CPU
                        // service.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                        index = vt.Multiplier.IndexOf((float)maxRatio);
                        break;
                    }
                case 0:
                    if (SystemInfor(1, 0) != "")
                    {
                        // Reads the GT ratio from 0xFED15998, a different address from getVol's
                        // live read, and returns its index in vt.GPURatio.
                        int gtRatio = Class_PELRAVELCommService.readMemory(0xFED15998u);
                        index = Convert.ToDouble(vt.GPURatio.IndexOf(gtRatio));
                    }
                    break;
                case 7:
                    {
                        // Vol1 has no Auto slot: its first entry is 120000, so the check leaves
                        // 180000, which is found at index 600.
                        long defaultVol = 180000;
                        if (vt.Vol1[0] < 0) defaultVol = -1;
                        index = vt.Vol1.IndexOf(defaultVol);
                        break;
                    }
                case 8:
                    {
                        // When Vol2 is built, its first entry is the -1 Auto slot, so the check
                        // turns the default into -1 and index 0 is returned. Vol3 and DDRRef5
                        // below behave the same way.
                        long defaultVol = 120000;
                        if (vt.Vol2[0] < 0) defaultVol = -1;
                        index = vt.Vol2.IndexOf(defaultVol);
                        break;
                    }
                case 9:
                    {
                        long defaultVol = 120000;
                        if (vt.Vol3[0] < 0) defaultVol = -1;
                        index = vt.Vol3.IndexOf(defaultVol);
                        break;
                    }
                case 10:
                    // For the SMBus items the default is the position of code 0: index 35 of Vol4
                    // (105000), index 70 of Vol5 and index 126 of Vol6 (both 150000).
                    index = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    index = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 12:
                    index = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    // Code 0 is index 126 of DDRRef, which holds 75000.
                    index = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                    {
                        long defaultVol = 100000;
                        if (vt.DDRRef5[0] < 0) defaultVol = -1;
                        index = vt.DDRRef5.IndexOf(defaultVol);
                        break;
                    }
                case 19:
                    // Code 0 is index 0 of both DDRRef6 (180000) and DDRRef7 (90000).
                    index = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    index = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // A zero offset is index 0 of every offset table.
                    index = vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return index;
        }

        /// <summary>
        /// Returns true when the table value at pos reaches the item's upper bound, or for FSB when
        /// it leaves the 97..103 band. For example, Vol2 index 501 holds 130000, which equals
        /// Vol2_Upper, so it warns; the Auto entry -1 stays below every bound. pos must be a valid
        /// index, or the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;
            switch (Vtype)
            {
                case 6:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) warning = true;
                    break;
                case 7:
                    // Comparison is greater-or-equal, so landing exactly on the bound already
                    // counts as a warning.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) warning = true;
                    break;
                case 8:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) warning = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) warning = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) warning = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper) warning = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper) warning = true;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) warning = true;
                    break;
                case 18:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper) warning = true;
                    break;
                case 19:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper) warning = true;
                    break;
                case 20:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper) warning = true;
                    break;
                case 24:
                case 25:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper) warning = true;
                    break;
                case 26:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper) warning = true;
                    break;
                case 27:
                case 28:
                case 29:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper) warning = true;
                    break;
            }
            return warning;
        }

        /// <summary>
        /// Reports as maxIndex the index of the entry nearest each item's upper bound, with
        /// minIndex 0. For example, Vol1_Upper 230000 lands on index 1100 and Vol4_Upper 130000
        /// lands on index 60.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            long nearest;
            switch (Vtype)
            {
                case 6:
                    // For FSB, IndexOf on floats needs exact 97 and 103 entries in vt.FSB; when
                    // they are absent it falls back to the first and last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 7:
                    // OrderBy sorts the whole table for each call, and First takes the nearest
                    // entry, or the earliest one on a tie.
                    nearest = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = vt.Vol1.IndexOf(nearest) > -1 ? vt.Vol1.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 8:
                    nearest = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(nearest) > -1 ? vt.Vol2.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 9:
                    nearest = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(nearest) > -1 ? vt.Vol3.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 10:
                    nearest = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(nearest) > -1 ? vt.Vol4.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 11:
                    nearest = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(nearest) > -1 ? vt.Vol5.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 12:
                    nearest = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(nearest) > -1 ? vt.Vol6.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    nearest = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(nearest) > -1 ? vt.DDRRef.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 18:
                    nearest = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(nearest) > -1 ? vt.DDRRef5.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 19:
                    nearest = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(nearest) > -1 ? vt.DDRRef6.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 20:
                    nearest = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(nearest) > -1 ? vt.DDRRef7.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case 24:
                case 25:
                    nearest = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    // The offset limits land on index 50 (5000), 100 (10000) and 200 (20000).
                    maxIndex = vt.VolOffset1.IndexOf(nearest) > -1 ? vt.VolOffset1.IndexOf(nearest) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 26:
                    nearest = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(nearest) > -1 ? vt.VolOffset3.IndexOf(nearest) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                case 29:
                    nearest = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(nearest) > -1 ? vt.VolOffset4.IndexOf(nearest) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference, computed as the square root of the square after both longs are cast
        /// to int. Table values stay far below the int limit, so sorting on it sorts by closeness.
        /// </summary>
        private int GetVoltageDiscount(long target, long value)
        {
            int difference = (int)target - (int)value;
            return (int)Math.Sqrt(Math.Pow(difference, 2d));
        }

        /// <summary>
        /// Reading for argument 139 divided by 1000, with no retry.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(139) / 1000f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Retries up to seven reads while the result is not positive, as getVol does, and divides
        /// the raw value by 1000.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(138) / 1000f;
                    if (retry > 5) break;
                    retry++;
                } while (m_CPUSensorVolt <= 0f);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    // Raw/1000, then doubled; the 5 V and 12 V getters below scale by 5 and 12 in
                    // the same way.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000f * 2f;
                    if (retry > 5) break;
                    retry++;
                } while (m_33SensorVolt <= 0f);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000f * 5f;
                    if (retry > 5) break;
                    retry++;
                } while (m_5SensorVolt <= 0f);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000f * 12f;
                    if (retry > 5) break;
                    retry++;
                } while (m_12SensorVolt <= 0f);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Builds 1841 entries with code i and value 120000 + 100*i, giving 120000 to 304000 and no
        /// Auto slot. Math.Abs changes nothing, since every term is non-negative.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000L + Math.Abs(i * 184000L / 1840L));
            }
        }

        /// <summary>
        /// Index 0 is the Auto pair (-1, -1), followed by 1301 entries of 80000 + 100*i for i from
        /// 0 to 1300. The value index is therefore i + 1, and the last entry is 210000.
        /// </summary>
        private void buildVolTable2()
        {
            long steps = 1300;
            long maxVol = 210000;
            // The Auto pair goes in before the loop so that the code list and the value list keep
            // the same index.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000L + Math.Abs(i * (maxVol - 80000L) / steps));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2.
        /// </summary>
        private void buildVolTable3()
        {
            long steps = 1300;
            long maxVol = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000L + Math.Abs(i * (maxVol - 80000L) / steps));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 70000 up to 104000 in 1000 steps; dividing by -34 makes
        /// (i-163)*34000/-34 positive. Codes 0 to 127 then give 105000 up to 232000, so code 0
        /// lands at index 35. Values rise with the index while codes do not, so the two lists must
        /// stay aligned.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000L + Math.Abs((i - 163L) * 34000L / -34L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000L + Math.Abs(i * 127000L / 127L));
            }
        }

        /// <summary>
        /// Codes 198 down to 129 give 80000 to 149000, then codes 0 to 127 give 150000 to 277000;
        /// code 0 is at index 70.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 198; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000L + Math.Abs((i - 198L) * 69000L / -69L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000L + Math.Abs(i * 127000L / 127L));
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 24000 to 149000, then codes 0 to 127 give 150000 to 277000;
        /// code 0 is at index 126.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(24000L + Math.Abs((i - 254L) * 125000L / -125L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000L + Math.Abs(i * 127000L / 127L));
            }
        }

        /// <summary>
        /// Builds 991 entries, 0 to 99000 in steps of 100, with the code equal to the index. The
        /// other five offset tables are built identically.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }
        }

        /// <summary>
        /// Fills one item's table. It runs concurrently from the constructor, so each case should
        /// touch only its own list. Tables 0, 4 and 5 are built only when empty, FSB is rebuilt on
        /// every call, and voltage tables are built only when SystemInfor gives the item a label.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The CPU object fills the list passed by reference.
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 4:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 5:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 6:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 7:
                    // An item without a label keeps an empty table, and IndexOf lookups on it then
                    // return -1.
                    if (SystemInfor(7, 0) != "") buildVolTable1();
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "") buildVolTable2();
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "") buildVolTable3();
                    break;
                case 10:
                    if (SystemInfor(10, 0) != "") buildVolTable4();
                    break;
                case 11:
                    if (SystemInfor(11, 0) != "") buildVolTable5();
                    break;
                case 12:
                    if (SystemInfor(12, 0) != "") buildVolTable6();
                    break;
                case 14:
                    if (SystemInfor(14, 0) != "") buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18, 0) != "") buildRefVolTable5();
                    break;
                case 19:
                    if (SystemInfor(19, 0) != "") buildRefVolTable6();
                    break;
                case 20:
                    if (SystemInfor(20, 0) != "") buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(24, 0) != "") buildVolOffsetTable1();
                    break;
                case 25:
                    if (SystemInfor(25, 0) != "") buildVolOffsetTable2();
                    break;
                case 26:
                    if (SystemInfor(26, 0) != "") buildVolOffsetTable3();
                    break;
                case 27:
                    if (SystemInfor(27, 0) != "") buildVolOffsetTable4();
                    break;
                case 28:
                    if (SystemInfor(28, 0) != "") buildVolOffsetTable5();
                    break;
                case 29:
                    if (SystemInfor(29, 0) != "") buildVolOffsetTable6();
                    break;
                // Phase choices. getPhase indexes csPhase2To6 with the phase value shifted right
                // by 4.
                case 60:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case 61:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case 30:
                    // Builds 50 entries, from 100 rpm to 5000 rpm.
                    for (int rpm = 1; rpm <= 50; rpm++)
                        csFanThreshold.Add((rpm * 100) + " rpm");
                    break;
                case 53:
                case 54:
                    // Items 53 and 54 run on different threads and fill the same list. The lock
                    // plus the Count check lets only the first one fill it, so the list holds four
                    // entries rather than eight. The order 100, 75, 50, 25 matches setFanControl's
                    // positions 0 to 3.
                    lock (csFanCtl)
                    {
                        if (csFanCtl.Count == 0)
                        {
                            csFanCtl.Add("100");
                            csFanCtl.Add("75");
                            csFanCtl.Add("50");
                            csFanCtl.Add("25");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Codes 126 down to 0 give 12000 up to 75000 in steps of 500, with code 0 at index 126.
        /// Codes 129 to 254 then give 75500 up to 138000; codes 127 and 128 have no entry.
        /// </summary>
        private void buildRefVolTable()
        {
            int step = 500;
            for (int i = 126; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(12000L + (126L - i) * step);
            }
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(75500L + (i - 129L) * step);
            }
        }

        /// <summary>
        /// Auto pair first, then 80000 to 210000 in steps of 100, as in buildVolTable2.
        /// </summary>
        private void buildRefVolTable5()
        {
            long steps = 1300;
            long maxVol = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000L + Math.Abs(i * (maxVol - 80000L) / steps));
            }
        }

        /// <summary>
        /// Codes 0 to 127 give 180000 to 307000 in steps of 1000.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(180000L + Math.Abs(i * 127000L / 127L));
            }
        }

        /// <summary>
        /// Codes 0 to 127 give 90000 to 217000 in steps of 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(90000L + Math.Abs(i * 127000L / 127L));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Reads the control value for the fan item's Super I/O channel: 53 uses 3, 54 and 58 use
        /// 1, and 55 to 57 use 17, 19 and 21. Other items return 0 and leave CPUFanSpeed as given.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Joining the current thread with a timeout just sleeps for 50 ms, so this loop polls
            // the flag until the fan write finishes.
            while (bsetFanControl)
                Thread.CurrentThread.Join(50);

            int control = 0;
            switch (Fan)
            {
                case 53:
                    control = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case 54:
                    control = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case 55:
                    control = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case 56:
                    control = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case 57:
                    control = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case 58:
                    control = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return control;
        }

        /// <summary>
        /// Returns default control values from the constructor's snapshot: entry 46 for item 53, 45
        /// for items 54 and 58, and 47 to 49 for items 55 to 57. CPUFanSpeed is not touched.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int control = 0;
            switch (Fan)
            {
                case 53:
                    control = DefaultValue[46];
                    break;
                case 54:
                    control = DefaultValue[45];
                    break;
                case 55:
                    control = DefaultValue[47];
                    break;
                case 56:
                    control = DefaultValue[48];
                    break;
                case 57:
                    control = DefaultValue[49];
                    break;
                case 58:
                    control = DefaultValue[45];
                    break;
            }
            return control;
        }

        /// <summary>
        /// Sets a fixed duty. Positions 0 to 3 map to 100, 75, 50 and 25 percent with PWM 255, 191,
        /// 127 and 63, each the percentage of 255 rounded down; any other position falls back to 50
        /// percent. Item 58 drives fan 1 with mode 64, and every other item uses mode 66. Items 53
        /// and 54 use temperature source 121 and the rest use 119. Unknown items write nothing.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Raised before the first hardware write so the fan readers back off, and lowered
            // again after the last one.
            bsetFanControl = true;
            int percent;
            int pwm;
            switch (pos)
            {
                case 0:
                    percent = 100;
                    pwm = 255;
                    break;
                case 1:
                    percent = 75;
                    pwm = 191;
                    break;
                case 2:
                    percent = 50;
                    pwm = 127;
                    break;
                case 3:
                    percent = 25;
                    pwm = 63;
                    break;
                default:
                    percent = 50;
                    pwm = 127;
                    break;
            }

            int fan = -1;
            int mode = 66;
            int tempSource = 119;
            switch (Fan)
            {
                case 53:
                    fan = 2;
                    tempSource = 121;
                    break;
                case 54:
                    fan = 1;
                    tempSource = 121;
                    break;
                case 55:
                    fan = 3;
                    break;
                case 56:
                    fan = 8;
                    break;
                case 57:
                    fan = 9;
                    break;
                case 58:
                    fan = 1;
                    mode = 64;
                    break;
            }

            if (fan >= 0)
            {
                // Write order: the mode, items 53 and 54, the PWM into item 55, then a curve with
                // the percentage at both speed arguments and 32 for all three temperature
                // arguments.
                Class_PELRAVELSuperIOService.hw_setnFanMode(fan, 2, mode);
                Class_PELRAVELSuperIOService.hw_setnFanMode(fan, 53, 0);
                Class_PELRAVELSuperIOService.hw_setnFanMode(fan, 54, 1);
                Class_PELRAVELSuperIOService.hw_setnFanMode(fan, 55, pwm);
                Class_PELRAVELSuperIOService.hw_setFanTempControl(fan, percent, percent, 32, 32, 32, tempSource);
            }
            bsetFanControl = false;
        }

        /// <summary>
        /// Converts a position to a percent label: 0 is 100 % and 3 is 25 %, matching csFanCtl at
        /// the same position.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            int percent = 100 - pos * 25;
            return string.Format("{0}", percent) + " %";
        }

        /// <summary>
        /// Waits out any fan write, then reads fan-mode items 39 to 42 as speeds and 33 to 36 as
        /// temperatures for the fan mapped from the item. Unknown items return without touching the
        /// outputs.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
                Thread.CurrentThread.Join(50);

            int fan;
            switch (FanControl)
            {
                case 53: fan = 2; break;
                case 54: fan = 1; break;
                case 55: fan = 3; break;
                case 56: fan = 8; break;
                case 57: fan = 9; break;
                default: return;
            }

            byte value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 39);
            // Bytes become percentages with rounding: 191 gives (191/255*1000 + 5)/10 = 75.4,
            // truncated to 75, and 255 gives 100.
            MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 40);
            sMinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 41);
            sMaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 42);
            MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            // Temperatures are returned as raw bytes, without scaling.
            LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 33);
            sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 34);
            sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 35);
            HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 36);
        }

        /// <summary>
        /// Same item-to-fan mapping as the curve methods; item 58 and unknown items leave the
        /// outputs unchanged.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversions as getFanTempControl2, but taken from DefaultValue. Each fan owns eight
        /// consecutive entries starting at 10, 1, 19, 28 or 37: four speeds, then four
        /// temperatures.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            int start;
            switch (FanControl)
            {
                case 53: start = 10; break;
                case 54: start = 1; break;
                case 55: start = 19; break;
                case 56: start = 28; break;
                case 57: start = 37; break;
                default: return;
            }

            // Entries are cast to byte before conversion, so only their low eight bits count.
            byte value = (byte)DefaultValue[start];
            MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            value = (byte)DefaultValue[start + 1];
            sMinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            value = (byte)DefaultValue[start + 2];
            sMaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            value = (byte)DefaultValue[start + 3];
            MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);
            LowTemp = (byte)DefaultValue[start + 4];
            sLowTemp = (byte)DefaultValue[start + 5];
            sHighTemp = (byte)DefaultValue[start + 6];
            HighTemp = (byte)DefaultValue[start + 7];
        }

        /// <summary>
        /// Writes a full curve: mode 66, the eight curve values with the item's temperature source,
        /// then 101 into item 53, a 150 ms pause, and 0 into item 54. bsetFanControl is held for
        /// the whole sequence.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            int fan = -1;
            int tempSource = 119;
            switch (FanControl)
            {
                case 53:
                    fan = 2;
                    tempSource = 121;
                    break;
                case 54:
                    fan = 1;
                    tempSource = 121;
                    break;
                case 55:
                    fan = 3;
                    break;
                case 56:
                    fan = 8;
                    break;
                case 57:
                    fan = 9;
                    break;
            }

            if (fan >= 0)
            {
                Class_PELRAVELSuperIOService.hw_setnFanMode(fan, 2, 66);
                Class_PELRAVELSuperIOService.hw_setFanTempControl(fan, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, tempSource);
                Class_PELRAVELSuperIOService.hw_setnFanMode(fan, 53, 101);
                Thread.CurrentThread.Join(150);
                Class_PELRAVELSuperIOService.hw_setnFanMode(fan, 54, 0);
            }
            bsetFanControl = false;
        }

        /// <summary>
        /// Forwarded to the Super I/O service; setAutoFanEnd returns the service's success flag.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// Returns false when all four speed points read equal, and true otherwise. Item 58 instead
        /// checks fan 1's mode item and high temperature. Unknown items report true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int fan;
            switch (Fan)
            {
                case 53: fan = 2; break;
                case 54: fan = 1; break;
                case 55: fan = 3; break;
                case 56: fan = 8; break;
                case 57: fan = 9; break;
                case 58:
                    {
                        // False when the upper nibble of the mode is 0 or when the high
                        // temperature is below 40.
                        int mode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                        int highTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                        if ((mode & 0xF0) == 0 || highTemp < 40) return false;
                        return true;
                    }
                default:
                    return true;
            }

            int minSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 39);
            int sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 40);
            int sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 41);
            int maxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(fan, 42);
            if (minSpeed == sMinSpeed && sMinSpeed == sMaxSpeed && sMaxSpeed == maxSpeed) return false;
            return true;
        }

        /// <summary>
        /// Same test applied to the defaults. For item 58, DefaultValue[0] stands in for the mode
        /// and DefaultValue[8], the high-temperature slot of the block that starts at 1, for the
        /// temperature.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int start;
            switch (Fan)
            {
                case 53: start = 10; break;
                case 54: start = 1; break;
                case 55: start = 19; break;
                case 56: start = 28; break;
                case 57: start = 37; break;
                case 58:
                    {
                        int mode = DefaultValue[0];
                        int highTemp = DefaultValue[8];
                        if ((mode & 0xF0) == 0 || highTemp < 40) return false;
                        return true;
                    }
                default:
                    return true;
            }

            int minSpeed = DefaultValue[start];
            int sMinSpeed = DefaultValue[start + 1];
            int sMaxSpeed = DefaultValue[start + 2];
            int maxSpeed = DefaultValue[start + 3];
            if (minSpeed == sMinSpeed && sMinSpeed == sMaxSpeed && sMaxSpeed == maxSpeed) return false;
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            return 0d;
        }

        /// <summary>
        /// Channel value times 8, printed with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            double value = getPowerCardValue(pw);
            return (value * 8d).ToString("#0.0000");
        }

        /// <summary>
        /// Each rail's value is scaled by 8 and run through its own linear calibration: +1 on the
        /// 3.3 V rail, and an 80.832 subtraction plus +1 on the 12 V rail. The three currents are
        /// summed and printed with two decimals and an A suffix.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double amp33 = getPowerCardValue((int)POWERCARD.V1);
            double amp5 = getPowerCardValue((int)POWERCARD.V2);
            double amp12 = getPowerCardValue((int)POWERCARD.V3);
            amp33 = amp33 * 8d / 54.214 + 1d;
            amp5 = amp5 * 8d / 52.56959;
            amp12 = (amp12 * 8d - 80.832) / 88.9467 + 1d;
            double total = amp33 + amp5 + amp12;
            return string.Format("{0:00.00} A", total);
        }

        /// <summary>
        /// Same calibrations as getPowerCardAmpValue, each multiplied by its rail voltage before
        /// summing.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double watt33 = getPowerCardValue((int)POWERCARD.V1);
            double watt5 = getPowerCardValue((int)POWERCARD.V2);
            double watt12 = getPowerCardValue((int)POWERCARD.V3);
            watt33 = (watt33 * 8d / 54.214 + 1d) * 3.3;
            watt5 = watt5 * 8d / 52.56959 * 5d;
            watt12 = ((watt12 * 8d - 80.832) / 88.9467 + 1d) * 12d;
            double total = watt33 + watt5 + watt12;
            return string.Format("{0:00.00} W", total);
        }

        /// <summary>
        /// Single-rail version. A value of 0 or less prints 00.00 W without running the
        /// calibration, and an unknown channel prints its raw value.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double watt = getPowerCardValue(pw);
            if (watt > 0d)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        watt = (watt * 8d / 54.214 + 1d) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        watt = watt * 8d / 52.56959 * 5d;
                        break;
                    case (int)POWERCARD.V3:
                        watt = ((watt * 8d - 80.832) / 88.9467 + 1d) * 12d;
                        break;
                }
            }
            else
            {
                watt = 0d;
            }
            return string.Format("{0:00.00} W", watt);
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
        /// Applies a preset. Mode 0 sets phase item 60 to the count from SystemInfor(68, 8) and
        /// items 61 to 65 to 1. Mode 1 sets all of them to 0, and mode 2 does the same and also
        /// lowers the VTT voltage by one table step. Each phase write is skipped when its label is
        /// empty, and other modes do nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    // SystemInfor(68, 8) returns the string 8, which is parsed through double into
                    // the phase count.
                    if (SystemInfor(60, 0) != "") setPhase(60, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61, 0) != "") setPhase(61, 1);
                    if (SystemInfor(62, 0) != "") setPhase(62, 1);
                    if (SystemInfor(63, 0) != "") setPhase(63, 1);
                    if (SystemInfor(64, 0) != "") setPhase(64, 1);
                    if (SystemInfor(65, 0) != "") setPhase(65, 1);
                    // Modes 0 and 1 restore the VTT index that the constructor captured.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor(60, 0) != "") setPhase(60, 0);
                    if (SystemInfor(61, 0) != "") setPhase(61, 0);
                    if (SystemInfor(62, 0) != "") setPhase(62, 0);
                    if (SystemInfor(63, 0) != "") setPhase(63, 0);
                    if (SystemInfor(64, 0) != "") setPhase(64, 0);
                    if (SystemInfor(65, 0) != "") setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor(60, 0) != "") setPhase(60, 0);
                    if (SystemInfor(61, 0) != "") setPhase(61, 0);
                    if (SystemInfor(62, 0) != "") setPhase(62, 0);
                    if (SystemInfor(63, 0) != "") setPhase(63, 0);
                    if (SystemInfor(64, 0) != "") setPhase(64, 0);
                    if (SystemInfor(65, 0) != "") setPhase(65, 0);
                    // Requiring vtt >= 1 keeps vtt - 1 a valid table index.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Power saving is reported as the efficiency figure.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            return getEfficiency(bHWAction);
        }

        public override string getPowerSavingValue()
        {
            return string.Format("{0:00.0} %", getPowerSaving(false));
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
                result = m_OCGenie != 1;
            }
            return result;
        }

        /// <summary>
        /// Returns the inverse of the stored LED state. Only item 68 reads hardware, by enabling
        /// GPIO 5,1 and reading its output, so an output of 0 reports true. This matches
        /// setPhaseLED, which writes 0 for on.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case 67:
                    if (bHWAction && SystemInfor(67, 0) != "") m_Led1 = true;
                    result = !m_Led1;
                    break;
                case 68:
                    if (bHWAction && SystemInfor(68, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    result = !m_Led2;
                    break;
                case 69:
                    if (bHWAction && SystemInfor(69, 0) != "") m_Led3 = true;
                    result = !m_Led3;
                    break;
                case 70:
                    if (bHWAction && SystemInfor(70, 0) != "") m_Led4 = true;
                    result = !m_Led4;
                    break;
                case 71:
                    if (bHWAction && SystemInfor(71, 0) != "") m_Led5 = true;
                    result = !m_Led5;
                    break;
                case 72:
                    if (bHWAction && SystemInfor(72, 0) != "") m_Led6 = true;
                    result = !m_Led6;
                    break;
                case 73:
                    if (bHWAction && SystemInfor(73, 0) != "") m_Led7 = true;
                    result = !m_Led7;
                    break;
            }
            return result;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case 68:
                    // Only item 68 has a GPIO. ON writes 0 and off writes 1, and the -1 arguments
                    // are passed through unchanged.
                    if (SystemInfor(68, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to a temperature with one quadratic below 128 and another from 128
        /// up. The byte product is computed in int, so it cannot overflow. Raw 100 gives -13 +
        /// 88.32 + 60.623 = 135.943, which the int cast truncates to 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;
            if (MOSTemp < 128)
                temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                temp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)temp;
        }

        /// <summary>
        /// Negative values are clamped to 0; these getters read cached fields only.
        /// </summary>
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Iin, 0d);
        }

        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0d);
        }

        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0d);
        }

        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(m_Vout, 0d);
        }

        /// <summary>
        /// Power in is Vin times Iin and power out is Iout times Vout, each taken from the clamped
        /// getters.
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
        /// Efficiency is pout/pin*100, clamped below at 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            double efficiency = pout / pin * 100d;
            if (efficiency > 100d) efficiency = 90d;
            return Math.Max(efficiency, 0d);
        }

        public override string getPoutValue()
        {
            return string.Format("{0:00.000} W", getPout(false));
        }

        public override string getEfficiencyValue()
        {
            return string.Format("{0:00.0} %", getEfficiency(false));
        }

        /// <summary>
        /// Asks uP1618 at the CPU_PHASE address, passing the apsconfig bytes. getPhase1 turns the
        /// answer into its mode bit.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the packed phase value and writes its text to sPhase. Hardware is read only with
        /// bHWAction and a non-empty label; otherwise the cached value is used.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int phase = 0;
            switch (Phase)
            {
                case 60:
                    if (bHWAction && SystemInfor(60, 0) != "") m_Phase1 = getPhase1();
                    phase = m_Phase1;
                    // The low nibble is the phase count, so 0x14 prints 4 phase.
                    sPhase = Convert.ToString(phase & 0x0F) + " phase";
                    break;
                case 61:
                    if (bHWAction && SystemInfor(61, 0) != "") m_Phase2 = getPhase2();
                    phase = m_Phase2;
                    // The value shifted right by 4 indexes csPhase2To6, so any value below 16
                    // shows the first entry; the list must already be filled.
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 62:
                    if (bHWAction && SystemInfor(62, 0) != "") m_Phase3 = getPhase3();
                    phase = m_Phase3;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 63:
                    if (bHWAction && SystemInfor(63, 0) != "") m_Phase4 = getPhase4();
                    phase = m_Phase4;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 64:
                    if (bHWAction && SystemInfor(64, 0) != "") m_Phase5 = getPhase5();
                    phase = m_Phase5;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 65:
                    if (bHWAction && SystemInfor(65, 0) != "") m_Phase6 = getPhase6();
                    phase = m_Phase6;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 135:
                    if (bHWAction && (SystemInfor(60, 0) == "CPU Phase Mode" || SystemInfor(60, 0) == "CPU Phase"))
                    {
                        if (phase == 0)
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
                    phase = m_svid;
                    break;
            }
            return phase;
        }

        /// <summary>
        /// Bit 4 carries the mode: 0 when auto phase is on, 1 when it is off. The low bits are 2
        /// plus the readings of hw_getGPIO(7, 5), (7, 6) and (7, 7). With auto on and readings 1,
        /// 1, 0 the result is 4; with auto off it is 16 + 4 = 20.
        /// </summary>
        private int getPhase1()
        {
            int mode = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int phases = 2;
            phases += Class_PELRAVELSuperIOService.hw_getGPIO(7, 5)
                    + Class_PELRAVELSuperIOService.hw_getGPIO(7, 6)
                    + Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            return mode + phases;
        }

        /// <summary>
        /// Reads I/O port 0x50C and keeps bit 0 only: a set bit reports 0 and a clear bit reports
        /// 1.
        /// </summary>
        private int getPhase2()
        {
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

        /// <summary>
        /// Routes to the per-item setters only for items that have a label; items outside 60 to 65
        /// are ignored.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case 60:
                    if (SystemInfor(60, 0) != "") setPhase1(PhaseNum);
                    break;
                case 61:
                    if (SystemInfor(61, 0) != "") setPhase2(PhaseNum);
                    break;
                case 62:
                    if (SystemInfor(62, 0) != "") setPhase3(PhaseNum);
                    break;
                case 63:
                    if (SystemInfor(63, 0) != "") setPhase4(PhaseNum);
                    break;
                case 64:
                    if (SystemInfor(64, 0) != "") setPhase5(PhaseNum);
                    break;
                case 65:
                    if (SystemInfor(65, 0) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Hands the CPU_PHASE address, the phase count and apsconfig to uP1618.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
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
        /// Reads bits of CMOS bytes through readCMOS(114, offset). A BitArray built from a byte
        /// numbers its bits from the least significant, so bits[5] is the 0x20 bit. Items 0 and 1
        /// return bits 5 and 4 of byte 236, item 2 the low six bits of byte 237, item 3 the top two
        /// bits of byte 216, and item 5 bit 7 of byte 236. Other items return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0;
            byte cmos;
            BitArray bits;
            switch (FuncType)
            {
                case 0:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    bits = new BitArray(new byte[] { cmos });
                    result = bits[5] ? (byte)1 : (byte)0;
                    break;
                case 1:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    bits = new BitArray(new byte[] { cmos });
                    result = bits[4] ? (byte)1 : (byte)0;
                    break;
                case 2:
                    {
                        result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 237));
                        result &= 63;
                        string cpuName = "";
                        string cpuModel = "";
                        string cpuInfo = "";
                        Class_MSICPUService.getCPUInfo_Name(ref cpuName, ref cpuModel, ref cpuInfo);
                        // For one specific CPU model string, the value is raised to at least 27.
                        if (cpuModel.ToUpper() == "2600K" && result <= 27) result = 27;
                        break;
                    }
                case 3:
                    sFunc = vt.PLLOverride[0];
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 216));
                    // Shifting the byte right by 6 leaves only its top two bits, a value from 0 to
                    // 3.
                    result = (byte)(cmos >> 6);
                    // A value past the end of the PLL list leaves the first entry in sFunc.
                    if (result < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[result];
                    break;
                case 5:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    bits = new BitArray(new byte[] { cmos });
                    // Bit 1 is returned as text in sFunc, separately from the bit 7 result.
                    sFunc = bits[1] ? "1" : "0";
                    result = bits[7] ? (byte)1 : (byte)0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Cases 0, 1, 3, 4 and 5 read a CMOS byte, change some bits and write it back, so
        /// unrelated bits survive; case 2 writes a new byte outright. Cases 1, 2, 4 and 5 then
        /// write 134 to I/O port 178.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte cmos;
            BitArray bits;
            int[] data;
            int value;
            switch (FuncType)
            {
                case 0:
                    {
                        // Bit 1 is used when the board string from SystemInfor(129) equals one
                        // chipset name, and bit 3 otherwise. Bit 2 is set in byte 231 either way.
                        int valueBit = SystemInfor(129, 0).ToUpper() == "P67" ? 1 : 3;
                        cmos = (byte)Class_PELRAVELCommService.readCMOS(114, 231);
                        bits = new BitArray(new byte[] { cmos });
                        bits[valueBit] = ValueToSet > 0;
                        bits[2] = true;
                        data = new int[1];
                        // CopyTo packs the eight bits back into an int starting from the lowest
                        // bit, leaving the upper 24 bits at 0; for example, bits 2 and 3 set give
                        // 12.
                        bits.CopyTo(data, 0);
                        Class_PELRAVELCommService.writeCMOS(114, 231, data[0]);
                        break;
                    }
                case 1:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    bits = new BitArray(new byte[] { cmos });
                    bits[4] = ValueToSet > 0;
                    bits[5] = true;
                    data = new int[1];
                    bits.CopyTo(data, 0);
                    Class_PELRAVELCommService.writeCMOS(114, 236, data[0]);
                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
                case 2:
                    value = (int)Convert.ToDouble(ValueToSet);
                    // Bits 7 and 6 are forced on, so 40 becomes 40 | 128 | 64 = 232.
                    value |= 1 << 7;
                    value |= 1 << 6;
                    Class_PELRAVELCommService.writeCMOS(114, 237, value);
                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
                case 3:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(114, 216);
                    cmos &= 63;
                    value = (int)Convert.ToDouble(ValueToSet);
                    // The low six bits are kept, the value goes into bits 6 and 7, and bit 0 is
                    // set: value 2 over a kept 20 gives 128 | 20 | 1 = 149. Only values 0 to 3 fit
                    // in the two bits; larger values reach bit 8 and above of the int that is
                    // written.
                    value = value << 6 | cmos;
                    value |= 1;
                    Class_PELRAVELCommService.writeCMOS(114, 216, value);
                    break;
                case 4:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    bits = new BitArray(new byte[] { cmos });
                    bits[4] = true;
                    data = new int[1];
                    bits.CopyTo(data, 0);
                    Class_PELRAVELCommService.writeCMOS(114, 236, data[0]);
                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
                case 5:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    bits = new BitArray(new byte[] { cmos });
                    // Bits 0 and 6 are cleared, bits 2 and 4 set, and bits 1 and 5 follow
                    // ValueToSet. getCMOSFunc item 5 reads bit 1 back as text.
                    bits[0] = false;
                    bits[1] = ValueToSet > 0;
                    bits[2] = true;
                    bits[4] = true;
                    bits[5] = ValueToSet > 0;
                    bits[6] = false;
                    data = new int[1];
                    bits.CopyTo(data, 0);
                    Class_PELRAVELCommService.writeCMOS(114, 236, data[0]);
                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
            }
        }

        /// <summary>
        /// pos is an index into the item's table, as listed by getVolCount. Mailbox items convert
        /// the table value, SMBus items write the code at the same index, and offset items use
        /// planes 0, 2, 1, 3, 4 and 5 for items 24 to 29. An out-of-range pos throws from the list
        /// indexer before any write.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 4:
                    // Ring ratio -1 (Auto) is passed to the CPU service unchanged.
                    if (SystemInfor(4, 0) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 7:
                    // The private setter names do not follow the item numbers: item 7 uses
                    // setSVIDVol, item 8 setVol1, item 9 setRingVol and item 18 setGTVol.
                    if (SystemInfor(7, 0) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case 10:
                    // Writes vt.Vol4ToSMBVal[pos], the inverse of getVol's code lookup; items 11
                    // and 12 do the same with their own lists.
                    if (SystemInfor(10, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 12:
                    if (SystemInfor(12, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case 14:
                    // GPIO 4,1 is driven before the label check, so it happens even when the item
                    // has no label.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(14, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 15:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(15, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 16:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(16, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 17:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(17, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    if (SystemInfor(18, 0) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case 19:
                    if (SystemInfor(19, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor(24, 0) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 25:
                    if (SystemInfor(25, 0) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 26:
                    if (SystemInfor(26, 0) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 27:
                    if (SystemInfor(27, 0) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 28:
                    if (SystemInfor(28, 0) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 29:
                    if (SystemInfor(29, 0) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Turns 1/100000 V into a mailbox raw value: 120000*1024/10000 = 12288, and (12288 + 5)/10
        /// = 1229, the inverse of getVCoreOffset. Auto (-1) is sent as 0, which reads back as -1.
        /// The product fits in an int, since 304000*1024 is about 311 million.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(17, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion on mailbox 19, 0, the write side of getSVIDOffset.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(19, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// Ring (17, 2) and GT (17, 1) writes below mirror the read arguments 16, 2 and 16, 1.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// A zero offset is sent as 0; otherwise the conversion matches setVol1. For example, 5000
        /// gives (512 + 5)/10 = 51, which getVolOffset reads back as 5000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        /// <summary>
        /// Returns a label or constant per item number. Most methods treat an empty result as
        /// meaning the item is absent and skip it, and any item not listed here returns an empty
        /// string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte flag;
            switch (info)
            {
                case 128:
                    result = "Intel";
                    break;
                case 129:
                    // Items 129 and 131 return the vendor string chosen by getNBVender, so they
                    // are empty when no vendor matched.
                    result = sMB;
                    break;
                case 130:
                    result = "Intel";
                    break;
                case 131:
                    result = sMB;
                    break;
                case 132:
                    result = "Nuvoton";
                    break;
                case 133:
                    result = "NCT6792D";
                    break;
                case 4:
                    // Needs vt.RingRatio to be filled; the label appears only when its last entry
                    // is 80.
                    result = vt.RingRatio[vt.RingRatio.Count - 1] == 80f ? "Ring Ratio" : "";
                    break;
                case 5:
                    result = "CPU Ratio";
                    break;
                case 1:
                    result = "1";
                    break;
                case 2:
                    result = "1";
                    break;
                case 134:
                    result = "100";
                    break;
                case 6:
                    // The base clock item is labelled only when the vendor string equals one
                    // specific enum description.
                    result = sMB == Mainboard.sNBVender.GetEnumDescription(Mainboard.sNBVenderItem.sZ97) ? "Base Clock (MHz)" : "";
                    break;
                case 33:
                    result = "1";
                    break;
                case 36:
                    result = "1";
                    break;
                case 7:
                    result = "VCCIN Voltage";
                    break;
                case 8:
                    result = "CPU Core Voltage";
                    break;
                case 9:
                    result = "Ring Voltage";
                    break;
                case 10:
                    result = "PCH 1.05 Voltage";
                    break;
                case 11:
                    result = "PCH 1.5 Voltage";
                    break;
                case 12:
                    result = "DRAM Voltage";
                    break;
                case 13:
                    result = "DDR VREF";
                    break;
                case 18:
                    result = "GT Voltage";
                    break;
                case 24:
                    result = "CPU Core Voltage Offset";
                    break;
                case 25:
                    result = "Ring Voltage Offset";
                    break;
                case 26:
                    result = "GT Voltage Offset";
                    break;
                case 27:
                    result = "SA Voltage Offset";
                    break;
                case 28:
                    result = "IO Analog Voltage Offset";
                    break;
                case 29:
                    result = "IO Digital Voltage Offset";
                    break;
                case 39:
                    result = "GT Voltage";
                    break;
                case 40:
                    result = "DRAM Voltage";
                    break;
                case 41:
                    result = "CPU IO Voltage";
                    break;
                case 42:
                    result = "CPU SA Voltage";
                    break;
                case 43:
                    result = "VCCIN Voltage";
                    break;
                case 44:
                    result = "CPU Ring Voltage";
                    break;
                case 53:
                    result = "CPU Fan";
                    break;
                case 55:
                    result = "System Fan 1";
                    break;
                case 56:
                    result = "System Fan 2";
                    break;
                case 57:
                    result = "System Fan 3";
                    break;
                case 67:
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
                case 68:
                    switch (index)
                    {
                        default:
                            // Labels for items 68 and 69 reuse the labels of items 60 and 61 with
                            // LED appended, so they are empty whenever those are.
                            result = SystemInfor(60, index) == "" ? "" : SystemInfor(60, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor(60, index) != "") result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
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
                    break;
                case 69:
                    switch (index)
                    {
                        default:
                            result = SystemInfor(61, index) == "" ? "" : SystemInfor(61, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor(61, index) != "") result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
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
                case 121:
                    result = "CPU";
                    break;
                case 122:
                    result = "System";
                    break;
                case 123:
                    result = "";
                    break;
                case 126:
                    result = "Realtek";
                    break;
                case 138:
                    result = "1";
                    break;
                case 140:
                    // Bit 7 of the comm service's BIOS flag byte.
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = flag >> 7 == 1 ? "1" : "";
                    break;
                case 139:
                    // Bit 6 of the comm service's other flag byte, isolated by the mask 64.
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    flag &= 64;
                    result = flag >> 6 == 1 ? "1" : "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// These BIOS getters and setters forward to the BIOS data service; GetBIOS and GetBIOSB
        /// share slTemp as their working list.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// GetBIOSC works on the caller's list instead of slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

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

        /// <summary>
        /// Returns the result of the BIOS data service's SetValue.
        /// </summary>
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
    }
}
