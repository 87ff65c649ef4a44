using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.MB;
using ExtensionMethods;

namespace CommandCenter.MB.H97
{
    /// <summary>
    /// Holds the hardware services, the cached readings and the option lists for one board, and
    /// answers the item-ID based calls of the Mainboard interface.
    /// </summary>
    class MS7924:Mainboard
    {
        /// <summary>
        /// SMBus slave and port pairs, matched by name, that setVol passes to ByteWrite; getVol
        /// reads back the same pairs as literal numbers, so VOL4 is slave 38 (0x26) with port 2,
        /// VOL5 port 3 and VOL6 port 1. Enum members may share a value, which is why several names
        /// hold 0xFF.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2, // 210
            VOL1_SLV = 0xFF, //2.5V 255
            VOL1_PORT = 0xFF, //2.5V 255
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x26, //38
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0xFF, //2.5VREF 255
            REFVOL2_PORT = 0xFF, // 255
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0xFF, // 255
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,
            CPU_PHASE = 0x8A, // 138
            POWER_METER = 0xB4, // 180
            POWERGEN = 0x00,    // 0
            HW_MONITOR2 = 0x5C,  //  92
            HW_MONITOR3 = 0x5A,  // 90
        }

        private enum DRMOSTEMP : int
        {
            DRMOS1 = 0x11, // 17
            DRMOS2 = 0x12, // 18
            DRMOS3 = 0x13, // 19
            DRMOS4 = 0x14, // 20
            DRMOS5 = 0x15, // 21
            DRMOS6 = 0x16, // 22
            DRMOS7 = 0x17, // 23
            DRMOS8 = 0x18, // 24
            DRMOS9 = 0x19, // 25
            DRMOS10 = 0x1A, // 26
        }   

        /// <summary>
        /// Rail selectors passed to getPowerCardValue; getPowerCardWattValue(int) switches on the
        /// same numbers written as the literals 32, 33 and 34.
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 0x20, //32
            V2 = 0x21, //33
            V3 = 0x22, //34
        }

        /// <summary>
        /// Warning limits kept in the same scaled units as the voltage tables, so Vol1_Upper 230000
        /// displays as 2.3000 after division by VOLT_UNIT. IsWarningLevel and getWarningLevel read
        /// the upper bounds; among the lower bounds only FSB_Lower is read.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int // alarm level
        {
            FSB_Upper = 103, // 6
            FSB_Lower = 97, // 6
            Vol1_Upper = 230000,  // 7
            Vol1_Lower = 0,  // 7
            Vol2_Upper = 130000,  // 8
            Vol2_Lower = 0,  // 8
            Vol3_Upper = 120000,  // 9
            Vol3_Lower = 0,  // 9
            Vol4_Upper = 130000,  // 10
            Vol4_Lower = 0, // 10
            Vol5_Upper = 180000, // 11
            Vol5_Lower = 0, // 11
            Vol6_Upper = 180000, // 12
            Vol6_Lower = 0, // 12
            RefVol_Upper = 80000, // 14 15 16 17
            RefVol_Lower = 0, // 14 15 16 17
            RefVol5_Upper = 120000, // 18
            RefVol5_Lower = 0, // 18
            RefVol6_Upper = 200000, // 19
            RefVol6_Lower = 0, // 19
            RefVol7_Upper = 110000, // 20
            RefVol7_Lower = 0, // 20
            VolOffset1_Upper = 5000, // 24
            VolOffset1_Lower = 0, // 24
            VolOffset2_Upper = 5000, // 25
            VolOffset2_Lower = 0, // 25
            VolOffset3_Upper = 10000, // 26
            VolOffset3_Lower = 0, // 26
            VolOffset4_Upper = 20000, // 27
            VolOffset4_Lower = 0, // 27
            VolOffset5_Upper = 20000, // 28
            VolOffset5_Lower = 0, // 28
            VolOffset6_Upper = 20000, // 29
            VolOffset6_Lower = 0, // 29
        }

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;  //System Init Setup
        /// <summary>
        /// Divisor from table units to shown values: getVol divides its result by it and
        /// getVolCount formats each entry divided by it, so an entry of 120000 becomes 1.2000 and
        /// 75000 becomes 0.7500.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Super I/O service: fan speeds, fan curves and modes, sensor voltages, GPIO pins and the
        /// DefaultValue snapshot all go through this object.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// SMBus byte reads and writes for voltage items 10 to 20 that are not set through the CPU
        /// mailbox.
        /// </summary>
        private Class_MSISMBService Class_MSISMBService = null;
        /// <summary>
        /// Clock service built with a fixed string argument; supplies the base clock, per-core
        /// ratios and frequencies, and receives setCPUClock writes.
        /// </summary>
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;        
        /// <summary>
        /// The GetBIOS and SetBIOS family below pass their arguments straight through to this
        /// object.
        /// </summary>
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        /// <summary>
        /// CPU ratios, core and thread counts, temperatures, default values by key name and the
        /// mailbox voltage reads and writes.
        /// </summary>
        private Class_MSICPUService Class_MSICPUService = null;     
        private Class_MSIWMIService Cass_MSIWMIService = null;
        /// <summary>
        /// Range source for every timing ID except 0 and 81 in GetTimingRange.
        /// </summary>
        private Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Timing helper built with the board string from SystemInfor(129) and the number 4; serves
        /// timing values, channels, DDR data and the ranges for IDs 0 and 81.
        /// </summary>
        private DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// Built in the constructor before the tables; buildTable calls its ratio and FSB table
        /// builders, and its LockMailBox result hides items 4, 5, 7 and 8 in SystemInfor.
        /// </summary>
        private CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper always called with device address 0x8A, the same value as
        /// DEVICE_SLAVE_ADDRESS.CPU_PHASE, to check and set CPU phase mode.
        /// </summary>
        private UPI.uP1618 uP1618 = null;

        //======= Monitor =======//
        private long m_Vol1 = 0;
        /// <summary>
        /// With m_Vol1 above, these hold the last voltage readings in table units; getVol refreshes
        /// an entry only when bHWAction is true and the item label is non-empty, and otherwise
        /// returns the last value, starting at 0.
        /// </summary>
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
        /// <summary>
        /// Offset readings from getVolOffset, already multiplied by 100; getVol matches them with
        /// an exact IndexOf, so a reading below 0 or above 99000 gives index -1 while the value is
        /// still cached.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;
        /// <summary>
        /// Value computed by getVol item 1 as the register value times clock / 2, stored already
        /// multiplied by VOLT_UNIT so the division at the end of getVol cancels it.
        /// </summary>
        private float m_GPUFrequency = 0;

        /// <summary>
        /// Raw Super I/O readings for items 39 to 45, doubled for items 40 and 43; getVol returns
        /// them times 100 divided by VOLT_UNIT, which is the stored value divided by 1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        /// <summary>
        /// Sensor voltages already divided by 1000 and scaled per rail by the get...SensorVolt
        /// methods; they change only on calls with bHWAction true.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        /// <summary>
        /// Low byte of the MSR reply read by getGTSetMutilper.
        /// </summary>
        private float m_GTMutilper = 0;

        /// <summary>
        /// Shared by getRingMutilper and getRingsetMutilper, so a hardware read through either one
        /// changes what the other returns on its next cached call.
        /// </summary>
        private float m_RingMutilper = 0;
        /// <summary>
        /// Shared the same way by getCPUMutilper and getCPUsetMutilper; getCPUCoreFreq reads it
        /// without refreshing, so it stays 0 until one of them runs with bHWAction true.
        /// </summary>
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        /// <summary>
        /// Core count stored by getCPUCoreAndThreadNumber; it stays 0 until that runs, and
        /// getCoreTemperature, both turbo-ratio methods, setCoreCPUMutilper and setCPUlimit pass it
        /// to the CPU service.
        /// </summary>
        private int m_CoreNo = 0;

        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures returned by getTemp; m_SYSTemp keeps its old value when a new
        /// reading is 255 or more.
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
        /// Cached fan speeds; getCPUFan to getSYSFan3 replace them only with readings below 0x4444
        /// and only while bsetFanControl is false.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Cached LED states that getPhaseLED returns negated, so a true value here reports as off.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        private double m_Iin = 0.000;
        private double m_Iout = 0.000;
        private double m_Vin = 0.000;
        private double m_Vout = 0.000;

        /// <summary>
        /// Cached phase values: m_Phase1 holds a count in its low nibble and a flag in bit 4, and
        /// the others hold the 0 or 1 returned by getPhase2 to getPhase6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// Mode stored by setGPMode and acted on by runGPMode, which handles 0, 1 and 2 and does
        /// nothing for any other value.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// vtt is the table index of the current setting of the item the constructor's VTT search
        /// found, and vttVol is that item's ID; both stay -1 when no label among items 7 to 12
        /// contains VTT, and runGPMode then skips its voltage step.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        //======= List =======//
        private string bios = "";
        /// <summary>
        /// Display lists filled by buildTable: csFanThreshold gets 50 entries from 100 rpm to 5000
        /// rpm, csFanCtl the four fan percentages, and csPhase1 and csPhase2To6 the Auto and
        /// Disable choices.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Three fixed bytes from buildPhaseConfig, passed to uP1618 by checkCPUAutoPhase,
        /// getPhase1 and setPhase1.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan alarm limits, empty until initFanLimit adds its entries; getFanLimit and
        /// setFanLimit index into it directly.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Default register snapshot filled by hw_getnDefaultValue at the end of the constructor;
        /// the default fan methods read fixed positions in it up to index 49, so it must hold at
        /// least 50 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by the fallbacks in GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by ref into both GetBIOS and GetBIOSB, so the same list object reaches the BIOS
        /// service on every such call.
        /// </summary>
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// Board ID and version stored by setMBID; MBVER takes 1 when the caller leaves it out.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// Vendor and chipset description matched by getNBVender; SystemInfor 129 and 131 return
        /// it, and items 6 and 12 compare it with the sZ97 description.
        /// </summary>
        string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl2 writes fan registers; getFanControl and
        /// getFanTempControl2 poll every 50 ms until it clears, and getCPUFan to getSYSFan3 keep
        /// their cached speeds meanwhile.
        /// </summary>
        private bool bsetFanControl = false;

        //======= Constructor =======/
        public MS7924(string _sMB)
        {
            // sMB must be set first, because SystemInfor(129), which the DDR timing constructor
            // below receives, returns it.
            this.sMB = getNBVender(_sMB);

            // The comm service gets the vendor string, sMB and fixed numbers; 0x5C and 0x5A are
            // the same values as HW_MONITOR2 and HW_MONITOR3 in DEVICE_SLAVE_ADDRESS.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", this.sMB, 0x00, 0x00, 1, 0x00, 0x00, 0x5C, 0x5A, 4);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            
            // CPU must exist before the parallel table build, because buildTable calls its table
            // builders and SystemInfor(7) and SystemInfor(8) call CPU.LockMailBox.
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService,Class_MSICPUService);
            // Receives the sMB value set above through SystemInfor(129).
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, this.SystemInfor(129), 4);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            
            // Builds the tables for item IDs 0 to 60 in parallel. Parallel.For excludes the end
            // value. Each ID fills a different list, except 53 and 54, which share csFanCtl and
            // fill it once under a lock.
            int start = 0, end = 61;
            // Each iteration logs its ID under its SYSTEMINFOR enum name before building; the
            // iterations run on worker threads, so log lines and table builds come in no fixed
            // order.
            Action<int> action = (i) => { Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", (SYSTEMINFOR)i)); this.buildTable(i); };
            // Parallel.For returns only after every iteration has finished, so the VTT search
            // below sees complete tables.
            System.Threading.Tasks.Parallel.For(start, end, action);

            //. 2nd VTT
            for (int i = 7; i <= 12; i++)
            {
                // None of the labels this class returns for items 7 to 12 contains VTT, so with
                // them vtt and vttVol stay -1; a later matching item would overwrite an earlier
                // one.
                if (this.SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // getVol with bHWAction true reads the item from hardware and writes the index
                    // of that setting into vtt, which runGPMode later writes back through setVol.
                    this.getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // The phase byte lists are built here, after the parallel pass, and not inside
            // buildTable.
            buildPhaseLimit();
            buildPhaseConfig();
            // Filled last; getDefaultFanControl, getDefaultFanTempControl2 and GetDefaultFanMode
            // index into it.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Returns the first description among enum items 0 to 17 that occurs inside MB, or an
        /// empty string when none does; when MB contains more than one, the lowest item number
        /// wins.
        /// </summary>
        public override string getNBVender(string MB)
        {
            for (int i = 0; i <= 17; i++)
            {
                if (MB.IndexOf(sNBVender.GetEnumDescription((sNBVenderItem)i)) != -1)
                {
                    return sNBVender.GetEnumDescription((sNBVenderItem)i);
                }
            }
            return "";
        }

        /// <summary>
        /// Timing ranges are built on this separate call rather than in the constructor;
        /// GetTimingRange for IDs 0 and 81 then reads them from the same ddrtiming object.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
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

        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);     // 79
            apslimit.Add(0x38);     // 56
            apslimit.Add(0x1F);     // 31
            apslimit.Add(0x08);     // 8
            apslimit.Add(0x04);     // 4
        }

        /// <summary>
        /// Appends, and the constructor calls it once, so apsconfig holds these three bytes in this
        /// order.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);    // 69
            apsconfig.Add(0x23);    // 35
            apsconfig.Add(0x01);    // 1
        }
      
        /// <summary>
        /// Appends rather than resets, so each call adds five more entries of 1000; getFanLimit and
        /// setFanLimit throw ArgumentOutOfRangeException for a fanid beyond the list length,
        /// including every call made before this one.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        //. 低轉報錯設置
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];            
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        //. CPU
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // IDs 0 and 81 come from ddrtiming and every other ID comes from the DDR service; both
            // fill csItem and bDIMM by ref.
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }        

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            // Values always come from the timing helper, whichever source GetTimingRange used for
            // the range.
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

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int result = 0;
            // Bit 4 of the memory value picks the formula and the low four bits are the ratio,
            // which is also handed back through ratio.
            result = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int mode = (result & 0x10) >> 4;           
            result &= 0xF;
            ratio = result;
            // Worked numbers with ratio 8 and blck 100: mode 0 gives (8 * 2 * 13333 + 5) * 100 /
            // 10000 = 2133.33, truncated to 2133; mode 1 gives 8 * 2 * 100 = 1600.
            if (mode == 0)
                result = (int)Convert.ToDouble((((result * 2) * 13333) + 5) * blck / 10000);
            else
                result = (int)Convert.ToDouble((result * 2) * 10000 * blck / 10000);
            return result;
        }

        public override int getCPUCoreFreq()
        {
            // Clock and multiplier are each truncated to int before multiplying, and the
            // multiplier is the cached m_CPUMutilper, so 100.4 and 35.0 give 3500; the result is 0
            // until some call has read the multiplier from hardware.
            int coreFreq = (int)getCPUClock() * (int)getCPUMutilper();

            return coreFreq;
        }

        /// <summary>
        /// Returns the cached multiplier; only a call with bHWAction true asks the CPU service and
        /// updates the cache.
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
        /// Reads the set ring multiplier into the same field getRingMutilper uses; whichever of the
        /// two ran last with bHWAction true decides what both return.
        /// </summary>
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

        public override float getGTSetMutilper(bool bHWAction = false)
        {
             // Writes MSR 0x150 with the arguments shown, reads the same MSR back, and keeps only
             // the low 8 bits of the returned value.
             if (bHWAction)
             {
                 UInt32 ia32 = 0;
                 Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                 UInt32 g = Class_PELRAVELCommService.readMSR(0x150, ref ia32);
                 m_GTMutilper = g & 0xFF;
             }
            return m_GTMutilper;
        }

        /// <summary>
        /// Default values come from the CPU service by key name, passed through a local that starts
        /// at 0.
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
         /// Appends one default limit per core under the keys Core1Raiolimit, Core2Raiolimit and so
         /// on, without clearing value first; the core count comes from a fresh
         /// getCPUCoreAndThreadNumber call, which also updates m_CoreNo.
         /// </summary>
         public override void getDCPUlimit(ref List<float> value)
        {
            float tempvalue = 0;
            int CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
           
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref tempvalue);
                value.Add(tempvalue);
            }
        }

        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // The only place m_CoreNo and m_ThreadNo change, so the methods that pass m_CoreNo
            // depend on this having run.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxNonTurboRatio = 0;
            // The turbo limits come back through TurboRatioLimit and the maximum non-turbo ratio
            // becomes the return value, cast to uint.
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
        /// An empty list or a negative first entry from the clock service counts as no reading; the
        /// list is then rebuilt from turbo ratio limits freshly read with bHWAction true, in core
        /// order as the checks below allow.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> listcurrentratio = new List<double>();
            listcurrentratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (listcurrentratio.Count == 0 || listcurrentratio[0] < 0)
            {
                listcurrentratio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    listcurrentratio.Add((double)TurboRatio[0]);
                if (iCoreNo > 1)
                    listcurrentratio.Add((double)TurboRatio[1]);
                if (iCoreNo > 2)
                    listcurrentratio.Add((double)TurboRatio[2]);
                if (iCoreNo > 3)
                    listcurrentratio.Add((double)TurboRatio[3]);
                if (iCoreNo > 4)
                    listcurrentratio.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5) 
                    listcurrentratio.Add((double)TurboRatio[5]);
                if (iCoreNo > 6)
                    listcurrentratio.Add((double)TurboRatio[6]);
                if (iCoreNo > 7)
                    listcurrentratio.Add((double)TurboRatio[7]);
            }
            return listcurrentratio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each turbo limit multiplied by getCPUClock(),
        /// so ratio 35 at clock 100 gives 3500.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> listcurrentfreq = new List<double>();
            listcurrentfreq = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (listcurrentfreq.Count == 0 || listcurrentfreq[0] < 0)
            {
                listcurrentfreq.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    listcurrentfreq.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    listcurrentfreq.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    listcurrentfreq.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    listcurrentfreq.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    listcurrentfreq.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    listcurrentfreq.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    listcurrentfreq.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    listcurrentfreq.Add(TurboRatio[7] * getCPUClock());
            }
            return listcurrentfreq;
        }

        //. VCore
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so getVol item 8 is the core offset from getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Mailbox reply 0 becomes -1 and passes through unscaled; any other reply is clamped to
        /// 819..1843, divided by 1024, rounded to thousandths and multiplied by 100.
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;
            int iOffset = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref iOffset);
            value = (iOffset == 0) ? -1 : (iOffset < 819) ? 819 : (iOffset > 1843) ? 1843 : iOffset;

            if (value >= 0)
            {
                // Worked numbers: reply 1024 gives 1.0, (1.0 * 10000 + 5) / 10 = 1000.5 truncated
                // to 1000, returned as 100000, which getVol shows as 1.0; the clamp ends 819 and
                // 1843 give 80000 and 180000.
                double fRound = Convert.ToDouble(value) / 1024;
                value = (int)((fRound * 10000 + 5) / 10);
            }
            // -1 is returned unchanged, so getVol item 8 lands on the -1 Auto entry at index 0 of
            // the Vol2 table.
            return (value >= 0) ? value * 100 : value;
        }

        /// <summary>
        /// Same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Replies below 1229 are replaced by 1843 and replies above 3112 by 3112, so the result
        /// always lies between 120000 and 303900.
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0;
            int iOffset = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref iOffset);

            value = (iOffset < 1229) ? 1843 : (iOffset > 3112) ? 3112 : iOffset;

            // Worked numbers: 1843 gives 18003.05 / 10 truncated to 1800, returned as 180000, the
            // default entry getVolDefault looks for in Vol1; 3112 gives 3039, returned as 303900;
            // 1229 gives 1200, returned as 120000.
            double fRound = Convert.ToDouble(value) / 1024;
            value = (int)((fRound * 10000 + 5) / 10);

            return value * 100;
        }

        /// <summary>
        /// Same -1 rule, clamp and conversion as getVCoreOffset, on mailbox selector 0x10 with
        /// sub-index 2 instead of 0.
        /// </summary>
        public override long getRingOffset()
        {
            long value = 0;
            int iOffset = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref iOffset);
            value = (iOffset == 0) ? -1 : (iOffset < 819) ? 819 : (iOffset > 1843) ? 1843 : iOffset;

            if (value >= 0)
            {
                double fRound = Convert.ToDouble(value) / 1024;
                value = (int)((fRound * 10000 + 5) / 10);
            }
            return (value >= 0) ? value * 100 : value;
        }

        /// <summary>
        /// Same rules with sub-index 1; getVol item 18 snaps the result to the nearest DDRRef5
        /// entry.
        /// </summary>
        public override long getGTOffset()
        {
            long value = 0;
            int iOffset = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref iOffset);
            value = (iOffset == 0) ? -1 : (iOffset < 819) ? 819 : (iOffset > 1843) ? 1843 : iOffset;

            if (value >= 0)
            {
                double fRound = Convert.ToDouble(value) / 1024;
                value = (int)((fRound * 10000 + 5) / 10);
            }
            return (value >= 0) ? value * 100 : value;
        }

        /// <summary>
        /// No clamping: the mailbox offset for plane Vol is converted like the other readers and
        /// multiplied by 100 even when negative. Reply 512 gives 0.5, (5000 + 5) / 10 = 500,
        /// returned as 50000; setVolOffset turns 50000 back into 512.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long value = 0;
            int iOffset = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iOffset);
            value = iOffset;
            if (value >= 0)
            {
                double fRound = Convert.ToDouble(value) / 1024;
                value = (int)((fRound * 10000 + 5) / 10);
            }
            return value * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns the cached temperature for the item ID, refreshing it only when bHWAction is
        /// true and the item label is non-empty; IDs without a case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iTemp = 0;
            switch (Temp)
            {
                case 0x79:
                    // SystemInfor(121) is item 0x79's own label, and the stored value is Tjmax
                    // minus the core reading; 0x7C and 0x7D return those two parts directly, on
                    // every call.
                    if (bHWAction && SystemInfor(121) != "" )
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    iTemp = m_CPUTemp;
                    break;
                case 0x7A:
                    if (bHWAction && SystemInfor(122) != "")
                    {
                        // Readings of 255 or more are dropped and the previous value is kept, and
                        // the return always comes from the cache.
                        iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = iTemp < 255 ? iTemp : m_SYSTemp;
                    }
                    iTemp = m_SYSTemp;
                    break;
                case 0x7B:
                    iTemp = 0;
                    break;
                case 0x7C:
                    iTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 0x7D:
                    iTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case 0x5B:
                    if (bHWAction && SystemInfor(91) != "")
                        m_MOSTemp1 = 20;
                    iTemp = m_MOSTemp1;
                    break;
                case 0x5C:
                    if (bHWAction && SystemInfor(92) != "")
                        m_MOSTemp2 = 25;
                    iTemp = m_MOSTemp2;
                    break;
                case 0x5D:
                    if (bHWAction && SystemInfor(93) != "")
                        m_MOSTemp3 = 30;
                    iTemp = m_MOSTemp3;
                    break;
                case 0x5E:
                    if (bHWAction && SystemInfor(94) != "")
                        m_MOSTemp4 = 35;
                    iTemp = m_MOSTemp4;
                    break;
                case 0x5F:
                    if (bHWAction && SystemInfor(95) != "")
                        m_MOSTemp5 = 40;
                    iTemp = m_MOSTemp5;
                    break;
                case 0x60:
                    if (bHWAction && SystemInfor(96) != "")
                        m_MOSTemp6 = 45;
                    iTemp = m_MOSTemp6;
                    break;
                case 0x61:
                    if (bHWAction && SystemInfor(97) != "")
                        m_MOSTemp7 = 50;
                    iTemp = m_MOSTemp7;
                    break;
                case 0x62:
                    if (bHWAction && SystemInfor(98) != "")
                        m_MOSTemp8 = 55;
                    iTemp = m_MOSTemp8;
                    break;
                case 0x63:
                    if (bHWAction && SystemInfor(99) != "")
                        m_MOSTemp9 = 60;
                    iTemp = m_MOSTemp9;
                    break;
                case 0x64:
                    if (bHWAction && SystemInfor(100) != "")
                        m_MOSTemp10 = 65;
                    iTemp = m_MOSTemp10;
                    break;
            }
            return iTemp;
        }

        /// <summary>
        /// Clears csItem, then fills it with display strings for item Vol in table order, so
        /// position i in csItem is index i in the table setVol writes from.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            int count = 0;
            string item;
            csItem.Clear();
            switch (Vol)
            {
                case 0:
                    // GPU ratios show one decimal, so 24 becomes 24.0.
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 3:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case 4:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // -1 is the Auto entry; getVol item 4 maps ring multipliers 0 and 0x50 to
                        // -1 so they find this position.
                        if (vt.RingRatio[i] == -1)
                            item = "Auto";
                        else
                            item = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 5:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 6:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 7:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // The -1 entry at the head of a table shows as Auto, because the format
                        // string has no slot and the numeric argument is ignored; other entries
                        // show four decimals, so 120000 becomes 1.2000.
                        if (vt.Vol1[i] == -1)
                            item = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            item = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 8:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            item = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            item = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 9:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            item = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            item = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 10:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 11:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 12:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                // All four reference items share one DDRRef table, so one index means the same
                // value for each of them.
                case 14:
                case 15:
                case 16:
                case 17:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 18:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            item = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            item = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 19:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                case 20:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                // All six offset items display VolOffset1's values; the six offset tables are
                // built alike in steps of 100, so index 50 shows 0.0500.
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, item);
                    }
                    break;
                // count is set only in the table cases, so these list cases return 0 while csItem
                // holds the entries; callers need csItem.Count for them.
                case 30:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case 60:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case 53:
                case 54:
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
        /// Reads the clock service on every call; nothing is cached.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double clock = 0;
            clock = Class_PELRAVELClockService.GetClockValue();

            return clock;
        }

        /// <summary>
        /// Passes fsb with an empty second argument to the clock service and returns false on every
        /// call.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck="")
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
        /// Writes MSR 0x150, reads it back, clears the low 8 bits of the reply and writes the
        /// remaining bits back with a second request code.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 dValue = 0;
            UInt32 ia32 = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);
           UInt32 p = Class_PELRAVELCommService.readMSR(0x150, ref ia32);
            dValue = p;

            dValue &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, dValue, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        //. Fan
        public override int getCPUFan(bool bHWAction = false)
        {
            // The nested ifs skip the hardware read while a fan setting is being written, and
            // readings of 0x4444 or more are dropped, so the last good speed is returned.
            int iFanSpeed = 0;
            if (!bsetFanControl)
            if (bHWAction && SystemInfor(53) != "")
            {
                iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                m_CPUFan = (iFanSpeed < 0x4444) ? iFanSpeed : m_CPUFan;
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int iFanSpeed = 0;
            if (!bsetFanControl)
                if (bHWAction && SystemInfor(54) != "")
            {
                iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                m_CPUFan2 = (iFanSpeed < 0x4444) ? iFanSpeed : m_CPUFan2;
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int iFanSpeed = 0;
            if (!bsetFanControl)
                if (bHWAction && SystemInfor(55) != "")
            {
                iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                m_SYSFan1 = (iFanSpeed < 0x4444) ? iFanSpeed : m_SYSFan1;
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int iFanSpeed = 0;
            if (!bsetFanControl)
                if (bHWAction && SystemInfor(56) != "")
            {
                iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                m_SYSFan2 = (iFanSpeed < 0x4444) ? iFanSpeed : m_SYSFan2;
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int iFanSpeed = 0;
            if (!bsetFanControl)
                if (bHWAction && SystemInfor(57) != "")
            {
                iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                m_SYSFan3 = (iFanSpeed < 0x4444) ? iFanSpeed : m_SYSFan3;
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Reads even while bsetFanControl is set, stores the raw reading, and clamps only on
        /// return: above 0x4444 gives 0, while 0x4444 itself passes.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(58) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;

        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Resets the cache to 0 and returns 0 on every call.
            return m_SYSFan5 = 0;
        }

        // Voltage-----------------------------------------
        public override float getVol(int Vol, ref int pos1,bool bHWAction = false)
        {
            // Returns the cached value for item Vol divided by VOLT_UNIT and reports the table
            // index of the current setting through pos1; pos1 is reset to 0 first, so it stays 0
            // when no hardware read happens, and an ID without a case returns 0.
            float fVol = 0;
            byte bVol = 0;
            pos1 = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction)
                    {
                        if (SystemInfor(1) != "")
                        {
                            int value = 0;
                            value = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // A clock of 0 is replaced by 100; the product is scaled up by
                            // VOLT_UNIT so the final division leaves value * clock / 2, for
                            // example 24 at 100 gives 1200.
                            double cpuClock = (getCPUClock(true) == 0) ? 100.000 : getCPUClock();
                            m_GPUFrequency = value * (float)(cpuClock / 2) * VOLT_UNIT;
                        }

                    }
                    fVol = m_GPUFrequency;
                    break;
                case 0:
                    if (bHWAction)
                    {
                        if (SystemInfor(1) != "")
                        {
                            int value = 0;
                            value = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // pos1 becomes -1 when the register value is not in the GPU ratio
                            // table.
                            pos1 = vt.GPURatio.IndexOf(value);
                        }

                    }
                    fVol = (float)pos1;
                    break;
                case 4:
                    if (bHWAction)
                    {
                        if (SystemInfor(4) != "")
                        {
                            float rr = getRingsetMutilper(true);
                            // Multipliers 0 and 0x50 (80) are treated as Auto and looked up as -1,
                            // the value getVolCount shows as Auto.
                            float ringRatioValue = (rr == 0 || rr == 0x50) ? -1 : rr;
                            pos1 = vt.RingRatio.IndexOf(ringRatioValue);
                        }
                    }
                    fVol = (float)pos1;
                    break;
                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // The reading is snapped to the nearest table entry: OrderBy on the
                            // absolute distance keeps the earlier entry on ties, and IndexOf finds
                            // its position. With reply 1229, getSVIDOffset gives 120000, which is
                            // Vol1 index 0.
                            m_Vol1 = getSVIDOffset();
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    fVol = m_Vol1;
                    break;
                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            // getVCoreVID returns 0, so the sum is the offset alone; an offset of
                            // -1 sits at distance 0 from the -1 entry at index 0.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];

                        }
                    }
                    fVol = m_Vol2;
                    break;
                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fVol = m_Vol3;
                    break;
                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            // Reads back the slave and port setVol writes for item 10: 38 is 0x26,
                            // VOL4_SLV, and 2 is VOL4_PORT.
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                            // A read of 0x40 is treated as code 0, which maps to index 35 of Vol4,
                            // value 105000.
                            bVol = (bVol == 0x40) ? (byte)0 : bVol;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(bVol);
                            // pos1 is -1 for a code not in the table, and the cached value is then
                            // left unchanged.
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fVol = m_Vol4;
                    break;
                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // Slave 38 with port 3 is the VOL5 pair; code 0 maps to index 70,
                            // value 150000.
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                            bVol = (bVol == 0x40) ? (byte)0 : bVol;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fVol = m_Vol5;
                    break;
                case 12:
                    if (bHWAction)
                    {
                        if (SystemInfor(12) != "")
                        {
                            // Port 1 is the VOL6 pair; code 0 maps to index 126, value 150000.
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            bVol = (bVol == 0x40) ? (byte)0 : bVol;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    fVol = m_Vol6;
                    break;
                case 14:
                    if (bHWAction)
                    {
                        if (SystemInfor(14) != "")
                        {
                            // Slave 40 (0x28) with port 3 is the REFVOL1 pair; code 0 maps to
                            // DDRRef index 126, value 75000.
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                            bVol = (bVol == 0x40) ? (byte)0 : bVol;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol1;
                    break;
                case 15:
                    if (bHWAction)
                    {
                        if (SystemInfor(15) != "")
                        {
                            // Reads with the 0xFF slave and port that REFVOL2 holds in setVol.
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)0xFF, (byte)0xFF));
                            bVol = (bVol == 0x40) ? (byte)0 : bVol;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol2;
                    break;
                case 16:
                    if (bHWAction)
                    {
                        if (SystemInfor(16) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                            bVol = (bVol == 0x40) ? (byte)0 : bVol;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol3;
                    break;
                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                            bVol = (bVol == 0x40) ? (byte)0 : bVol;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol4;
                    break;
                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            // The GT offset is snapped to the nearest DDRRef5 entry the same way;
                            // -1 from getGTOffset lands on index 0.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    fVol = m_RefVol5;
                    break;
                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            // Here a read of 0x40 is not replaced by 0 as in items 10 to 17; slave
                            // 0x20 with ports 1 and 2 are the REFVOL6 and REFVOL7 pairs.
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    fVol = m_RefVol6;
                    break;
                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    fVol = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction)
                    {
                        if (SystemInfor(24) != "")
                        {
                            // Items 24 to 29 read planes 0, 2, 1, 3, 4 and 5, the same mapping
                            // setVol uses when writing.
                            m_VolOffset1 = getVolOffset(0);
                            // Exact match only, so pos1 is -1 unless the reading is a multiple of
                            // 100 between 0 and 99000.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    fVol = m_VolOffset1;
                    break;
                case 25:
                    if (bHWAction)
                    {
                        if (SystemInfor(25) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    fVol = m_VolOffset2;
                    break;
                case 26:
                    if (bHWAction)
                    {
                        if (SystemInfor(26) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    fVol = m_VolOffset3;
                    break;
                case 27:
                    if (bHWAction)
                    {
                        if (SystemInfor(27) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    fVol = m_VolOffset4;
                    break;
                case 28:
                    if (bHWAction)
                    {
                        if (SystemInfor(28) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    fVol = m_VolOffset5;
                    break;
                case 29:
                    if (bHWAction)
                    {
                        if (SystemInfor(29) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    fVol = m_VolOffset6;
                    break;
                //--------------------------
                case 39:
                    if (bHWAction)
                    {
                        if (SystemInfor(39) != "")
                        {
                            // Dividing by 1.000f only makes the reading a float; after the final
                            // division the result is the raw value divided by 1000.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1.000f;
                        }
                    }
                    fVol = m_HWVol1 * 100;
                    break;
                case 40:
                    if (bHWAction)
                    {
                        if (SystemInfor(40) != "")
                        {
                            // Retries while the reading is 0 or below, with at most seven reads;
                            // the last reading is kept even when it is still 0 or negative.
                            int i = 0;
                            do
                            {
                                // Doubled before storing, so a raw 600 becomes 1200 and getVol
                                // returns 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.000f;
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    }
                    fVol = m_HWVol2 * 100;
                    break;
                case 41:
                    if (bHWAction)
                    {
                        if (SystemInfor(41) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    }
                    fVol = m_HWVol3 * 100;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    }
                    fVol = m_HWVol4 * 100;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.000f;
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    }
                    fVol = m_HWVol5 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    }
                    fVol = m_HWVol6 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    }
                    fVol = m_HWVol7 * 100;
                    break;
            }
            return fVol / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table index of the default setting, or -1 when the default is not in the
        /// table or the ID has no case; items 0, 4 and 5 ask the hardware or CPU service, and the
        /// others look up fixed values.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double iVol = -1;
            switch (Vol)
            {
                case 4:
                    float ringsetMutilper = 0;
                    ringsetMutilper = getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 0x50 means Auto, reported as index 0.
                    if ((int)ringsetMutilper == 0 || (int)ringsetMutilper == 0x50)
                    {
                        iVol = 0;
                    }
                    else
                    {
                       iVol = vt.RingRatio.IndexOf((float)(int)ringsetMutilper);
                    }
                    break;
                case 5:
                    int maxTurboRatio = 0;
                    int maxNonTurboRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxTurboRatio,ref maxNonTurboRatio);
                    // The maximum turbo ratio from the CPU service is looked up in the multiplier
                    // table as the default.
                    iVol = vt.Multiplier.IndexOf(maxTurboRatio);
                    break;
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int value = 0;
                        // The default GPU ratio comes from its own memory address and is looked up
                        // in the GPU ratio table, giving -1 when absent.
                        value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        iVol = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }
                    break;
                case 7:
                    // Vol1 starts at 120000 with no -1 entry, so the default is 180000 at index
                    // 600 (120000 + 600 * 100); the -1 branch applies only to a table whose first
                    // entry is negative.
                    long coreLongVolt = 180000;
                    if (vt.Vol1[0] < 0)
                    {
                        coreLongVolt = -1;
                    }
                    iVol = vt.Vol1.IndexOf(coreLongVolt);
                    break;
                case 8:
                    // A built Vol2 always starts with -1, so vcoreVolt becomes -1 and the default
                    // is index 0, Auto; reading [0] requires the table to have been built.
                    long vcoreVolt = 120000;
                    if (vt.Vol2[0] < 0)
                    {
                        vcoreVolt = -1;
                    }
                    iVol = vt.Vol2.IndexOf(vcoreVolt);
                    break;
                case 9:
                    // Vol3 is built like Vol2, so the default is index 0, Auto.
                    long Vol1 = 120000;
                    if (vt.Vol3[0] < 0)
                    {
                        Vol1 = -1;
                    }
                    iVol = vt.Vol3.IndexOf(Vol1);
                    break;
                case 10:
                    // The default is the entry whose SMBus code is 0: index 35 (105000) for Vol4,
                    // 70 (150000) for Vol5 and 126 (150000) for Vol6; an unbuilt table gives -1.
                    iVol = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    iVol = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 12:
                    iVol = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    // Code 0 is DDRRef index 126, value 75000.
                    iVol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                    // 0.5 * 200000 is 100000, but DDRRef5 starts with -1 when built, so the
                    // default becomes index 0.
                    long coreLongVoltOffset = (long)(0.5 * 200000);
                    if (vt.DDRRef5[0] < 0)
                    {
                        coreLongVoltOffset = -1;
                    }
                    iVol = vt.DDRRef5.IndexOf(coreLongVoltOffset);
                    break;
                case 19:
                    // Code 0 is index 0 in both tables, values 180000 and 90000.
                    iVol = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    iVol = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // Offset 0 is index 0 in every built offset table.
                    iVol = vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return iVol;
        }

        /// <summary>
        /// True when the entry at pos reaches the item's upper threshold, or for the clock when it
        /// leaves 97..103; pos must be a valid index of the table named in the case. Vol1 index
        /// 1100 holds 230000, so indexes from 1100 up warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case 6:
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        bWarning = true;
                    break;
                case 7:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case 8:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case 18:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case 19:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case 20:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                // Items 24 and 25 test VolOffset2 against 5000 (index 50 onward), 26 tests
                // VolOffset3 against 10000 (index 100) and 27 to 29 test VolOffset4 against 20000
                // (index 200).
                case 24:
                case 25:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case 26:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case 27:
                case 28:
                case 29:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// maxIndex becomes the index of the entry closest to the upper threshold and minIndex 0,
        /// except for the clock, where both come from exact matches of the FSB limits. Every table
        /// used must be non-empty, because First throws InvalidOperationException on an empty
        /// sequence.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string item;
            int item1, item2, item3, item4, item5, item6, item7, item8, item9, item10, item11;
            switch (Vtype)
            {
                case 6://clock
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count()-1;
                    break;
                case 7:
                    // The closest entry goes to a string and back to an int before IndexOf, and is
                    // always found since it came from the list. Worked indexes: Vol1 1100, Vol2
                    // 501, Vol3 401, Vol4 60, Vol5 100, Vol6 156.
                    item = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    item1 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.Vol1.IndexOf(item1) > -1) ? vt.Vol1.IndexOf(item1) : 0;
                    minIndex = 0;
                    break;
                case 8:
                    item = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    item2 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.Vol2.IndexOf(item2) > -1) ? vt.Vol2.IndexOf(item2) : 0;
                    minIndex = 0;
                    break;
                case 9:
                    item = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    item3 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.Vol3.IndexOf(item3) > -1) ? vt.Vol3.IndexOf(item3) : 0;
                    minIndex = 0;
                    break;
                case 10:
                    item = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    item4 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.Vol4.IndexOf(item4) > -1) ? vt.Vol4.IndexOf(item4) : 0;
                    minIndex = 0;
                    break;
                case 11:
                    item = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    item5 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.Vol5.IndexOf(item5) > -1) ? vt.Vol5.IndexOf(item5) : 0;
                    minIndex = 0;
                    break;
                case 12:
                    item = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    item6 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.Vol6.IndexOf(item6) > -1) ? vt.Vol6.IndexOf(item6) : 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    // The DDRRef threshold 80000 falls in the upper segment as 75500 + 9 * 500, so
                    // the index is 127 + 9 = 136.
                    item = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    item7 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.DDRRef.IndexOf(item7) > -1) ? vt.DDRRef.IndexOf(item7) : 0;
                    minIndex = 0;
                    break;
                case 18:
                    // DDRRef5 120000 is index 401, DDRRef6 200000 is index 20, and DDRRef7 110000
                    // is also index 20.
                    item = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    item8 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.DDRRef5.IndexOf(item8) > -1) ? vt.DDRRef5.IndexOf(item8) : 0;
                    minIndex = 0;
                    break;
                case 19:
                    item = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    item9 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.DDRRef6.IndexOf(item9) > -1) ? vt.DDRRef6.IndexOf(item9) : 0;
                    minIndex = 0;
                    break;
                case 20:
                    item = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    item10 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.DDRRef7.IndexOf(item10) > -1) ? vt.DDRRef7.IndexOf(item10) : 0;
                    minIndex = 0;
                    break;
                case 24:
                case 25:
                    // Items 24 and 25 use VolOffset1 with its 5000 limit, index 50; items 26 and
                    // 27 to 29 below give indexes 100 and 200.
                    item = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    item11 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.VolOffset1.IndexOf(item11) > -1) ? vt.VolOffset1.IndexOf(item11) : vt.VolOffset1.Count()-1;
                    minIndex = 0;
                    break;
                case 26:
                    item = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    item11 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.VolOffset3.IndexOf(item11) > -1) ? vt.VolOffset3.IndexOf(item11) : vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                case 29:
                    item = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    item11 = (int)Convert.ToDouble(item);
                    maxIndex = (vt.VolOffset4.IndexOf(item11) > -1) ? vt.VolOffset4.IndexOf(item11) : vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference of a and b as an int, via the square root of the square; both are
        /// cast to int first, which holds for the table values here, all below 310000. Example:
        /// 230000 and 229900 give 100.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double d = Math.Pow(c, 2);
            double e = Math.Sqrt(d);           
            return (int)e;
        }

        //. Temp
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Only a call with bHWAction true reads hw_GetnVolt(139); the raw value is divided by
            // 1000 and read once, without the retry the other sensors use.
            if (bHWAction)
                m_GPUSensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(139) / 1000.0f);
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // Same retry as getVol: up to seven reads while the value is 0 or below.
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_CPUSensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(138) / 1000.0f);
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_CPUSensorVolt <= 0);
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
                    // Raw value divided by 1000 and doubled, so 1650 gives 3.3.
                    m_33SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000.0f * 2);
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_33SensorVolt <= 0);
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
                    // Raw value divided by 1000 and multiplied by 5, so 1000 gives 5.0.
                    m_5SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000.0f * 5);
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_5SensorVolt <= 0);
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
                    // Raw value divided by 1000 and multiplied by 12, so 1000 gives 12.0.
                    m_12SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000.0f * 12);
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        #region Voltage Build Table
        /// <summary>
        /// Builds 1841 entries for codes 0 to 0x730 (1840); 184000 / 1840 is exactly 100 per code,
        /// so entry i is 120000 + i * 100, from 120000 to 304000, with no -1 Auto entry.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0x0000; i <= 0x0730; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add((long)(120000 + System.Math.Abs(i * 184000L / 1840)));
            }
        }

        /// <summary>
        /// Index 0 is the -1 Auto entry with code -1, then 1301 entries for codes 0 to 0x514
        /// (1300), each 80000 + i * 100, from 80000 to 210000; the table index is therefore code +
        /// 1.
        /// </summary>
        private void buildVolTable2()
        {
            long fixedValue = 0x0514;
            long maxOffset = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = 0x0000; i <= fixedValue; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((long)(80000 + System.Math.Abs(i * (maxOffset - 80000) / fixedValue)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: -1 at index 0, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildVolTable3()
        {
            long fixedValue = 0x0514;
            long maxOffset = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = 0x0000; i <= fixedValue; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(80000 + System.Math.Abs(i * (maxOffset - 80000) / fixedValue)));
            }
        }

        /// <summary>
        /// Codes 0xA3 down to 0x81 (35 entries) give 70000 + (0xA3 - code) * 1000, from 70000 to
        /// 104000; codes 0 to 0x7F (128 entries) give 105000 + code * 1000, up to 232000, so values
        /// rise with the index across both segments.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xa3; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(70000 + System.Math.Abs(((i-0xA3) * 34000) / (0x81-0xA3))));
            }
            for (int i = 0x0; i <= 0x7f; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(105000 + System.Math.Abs((i * 127000) / 0x7f)));
            }
        }

        /// <summary>
        /// Codes 0xC6 down to 0x81 (70 entries) give 80000 to 149000 in steps of 1000, then codes 0
        /// to 0x7F give 150000 to 277000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xc6; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(80000 + System.Math.Abs((i-0xc6)*69000 / (0x81-0xC6))));
            }
            for (int i = 0x0; i <= 0x7f; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(150000 + System.Math.Abs((i * 127000) / 0x7f)));
            }
        }

        /// <summary>
        /// Codes 0xFE down to 0x81 (126 entries) give 24000 to 149000 in steps of 1000, then codes
        /// 0 to 0x7F give 150000 to 277000.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(24000 + System.Math.Abs((i-0xfe)*125000 / (0x81-0xfe))));
            }
            for (int i = 0x0; i <= 0x7f; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(150000 + System.Math.Abs((i * 127000) / 0x7f)));
            }
        }

        /// <summary>
        /// 991 entries mapping code i to value i * 100, so from 0 to 99000; the five builders below
        /// fill their own tables the same way.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0x0000; i <= 0x03DE; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        
        private void buildVolOffsetTable2()
        {
            for (int i = 0x0000; i <= 0x03DE; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0x0000; i <= 0x03DE; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0x0000; i <= 0x03DE; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0x0000; i <= 0x03DE; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0x0000; i <= 0x03DE; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        #endregion

        /// <summary>
        /// Runs on Parallel.For worker threads, one call per ID, so each case touches only its own
        /// lists; voltage tables are built only when the item label is non-empty, which with the
        /// labels in SystemInfor leaves items 10, 11, 14, 19 and 20 without tables.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The count check skips the build when the GPU ratio list already has entries.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 4:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 5:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 6:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                        buildVolTable1();
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        buildVolTable2();
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        buildVolTable3();
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        buildVolTable4();
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                        buildVolTable5();
                    break;
                case 12:
                    if (SystemInfor(12) != "")
                        buildVolTable6();
                    break;
                case 14:
                    if (SystemInfor(14) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                        buildRefVolTable5();
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                        buildRefVolTable6();
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                        buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(24) != "")
                        buildVolOffsetTable1();
                    break;
                case 25:
                    if (SystemInfor(25) != "")
                        buildVolOffsetTable2();
                    break;
                case 26:
                    if (SystemInfor(26) != "")
                        buildVolOffsetTable3();
                    break;
                case 27:
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable4();
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable5();
                    break;
                case 29:
                    if (SystemInfor(29) != "")
                        buildVolOffsetTable6();
                    break;
                case 60:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case 61:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Fifty entries, from 100 rpm to 5000 rpm in steps of 100.
                case 30:
                    for (int i = 1; i <= 50; i++)
                    {
                        string item = i * 100 + " rpm";
                        csFanThreshold.Add(item);
                    }
                    break;
                // Cases 53 and 54 share csFanCtl, so it is filled once under a lock.
                case 53:
                case 54:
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

        ///------ Voltage reference table builders------
        
        /// <summary>
        /// ini memery ref
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 0x7E down to 0 give 12000 to 75000 in steps of 500 (127 entries), then codes
            // 0x81 to 0xFE give 75500 to 138000 (126 entries); codes 0x7F and 0x80 have no entry,
            // and items 14 to 17 all use this one table.
            int offsetSubvol = 500;
            for (int i = 0x7E; i >= 0x0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);               
                vt.DDRRef.Add(12000 + ((126-i) * offsetSubvol));
            }
            for (int i = 0x81; i <= 0xFE; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(75500 + ((i - 0x81) * offsetSubvol));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: -1 with code -1 at index 0, then 80000 to 210000 in steps
        /// of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long fixedValue = 0x0514;
            long maxOffset = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0x0000; i <= fixedValue; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add((long)(80000 + System.Math.Abs(i * (maxOffset - 80000) / fixedValue)));
            }
        }

        private void buildRefVolTable6()
        {
            // Codes 0 to 0x7F give 180000 + code * 1000, since 127000 / 127 is exactly 1000.
            for (int i = 0x0; i <= 0x7f; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)(180000 + System.Math.Abs((i * 127000) / 0x7f)));
            }
        }

        private void buildRefVolTable7()
        {
            // Codes 0 to 0x7F give 90000 + code * 1000, up to 217000.
            for (int i = 0x0; i <= 0x7f; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)(90000 + System.Math.Abs((i * 127000) / 0x7f)));
            }
        }
        
        /// <summary>
        /// Returns 0 for every Type and result.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
          return 0;
        }       

        //. Fan
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Joining the current thread with a timeout only waits out the 50 ms, so this loop
            // polls until the setter clears the flag.
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }
            int speedMode = 0;
            switch (Fan)
            {
                case 53:
                    // Fans 53 to 58 use selectors 0x03, 0x01, 0x11, 0x13, 0x15 and 0x01; the speed
                    // comes back through CPUFanSpeed and the mode is the return value.
                    speedMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case 54:
                    speedMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case 55:
                    speedMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case 56:
                    speedMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case 57:
                    speedMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case 58:
                    speedMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }
            return speedMode;
        }

        /// <summary>
        /// Reads the stored defaults instead of hardware: positions 46, 45, 47, 48, 49 and 45 for
        /// fans 53 to 58; CPUFanSpeed is left unchanged.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int speedMode = 0;
            switch (Fan)
            {
                case 53:
                    speedMode = DefaultValue[46];
                    break;
                case 54:
                    speedMode = DefaultValue[45];
                    break;
                case 55:
                    speedMode = DefaultValue[47];
                    break;
                case 56:
                    speedMode = DefaultValue[48];
                    break;
                case 57:
                    speedMode = DefaultValue[49];
                    break;
                case 58:
                    speedMode = DefaultValue[45];
                    break;
            }
            return speedMode;
        }

        /// <summary>
        /// pos 0 to 3 choose (100, 0xFF), (75, 0xBF), (50, 0x7F) and (25, 0x3F), and any other pos
        /// (50, 127); bitemp is about pos's percentage of 255, for example 191 for 75 %.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Set before the first register write and cleared after the last, so the fan readers
            // hold off for the whole write sequence.
            bsetFanControl = true;
            int hitemp = 0, bitemp = 0;
            switch (pos)
            {
                case 0:
                    hitemp = 0x64;
                    bitemp = 0xFF;
                    break;
                case 1:
                    hitemp = 0x4B;
                    bitemp = 0xBF;
                    break;
                case 2:
                    hitemp = 0x32;
                    bitemp = 0x7F;                   
                    break;
                case 3:
                    hitemp = 0x19;
                    bitemp = 0x3F;
                    break;
                default:
                    hitemp = 50;
                    bitemp = 127;
                    break;
            }
            // Fans 53 to 58 write channels 0x02, 0x01, 0x03, 0x08, 0x09 and 0x01, the same
            // channels the fan curve methods below use, with 58 sharing channel 0x01 with 54.
            switch (Fan)
            {               
                case 53:
                    // Writes registers 0x02, 0x35, 0x36 and 0x37 in that order, then the
                    // temperature control; fans 53 and 54 pass 0x79 as the last argument, fans 55
                    // to 58 pass 0x77.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, bitemp);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, hitemp, hitemp, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, bitemp);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, hitemp, hitemp, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, bitemp);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, hitemp, hitemp, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x37, bitemp);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, hitemp, hitemp, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, bitemp);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, hitemp, hitemp, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 58:
                    // Fan 58 writes 0x40 to register 0x02 where the others write 0x42.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, bitemp);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, hitemp, hitemp, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string item = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int dItem = 100 - (pos * 25);
            // pos 4 gives 0 % and pos 5 gives -25 %; no clamp is applied.
            item = string.Format("{0}", dItem);
            item += " %";
            return item;
        }

        /// <summary>
        /// Waits like getFanControl, then reads four speed points from registers 0x27 to 0x2A and
        /// four temperature points from 0x21 to 0x24 of the chosen channel; an ID without a case
        /// leaves every output as passed in.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }
            byte value = 0;
            switch (FanControl)
            {
                case 53:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Turns a 0..255 register into a rounded percent: 128 gives 501.96 per mille,
                    // plus 5 is 506.96, divided by 10 is 50.7, truncated to 50; 255 gives 100.
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    // Temperatures are the raw register bytes with no scaling.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case 54:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case 55:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case 56:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;
                case 57:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
            }
        }

        /// <summary>
        /// Same channel mapping as getFanTempControl2, with the Super I/O service filling all four
        /// speeds; fan 58 has no case, so its values stay as passed in.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversion as getFanTempControl2 but from DefaultValue, nine positions per fan: fan
        /// 54 reads 1 to 8, 53 reads 10 to 17, 55 reads 19 to 26, 56 reads 28 to 35 and 57 reads 37
        /// to 44, speeds first, then temperatures.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte value = 0;
            switch (FanControl)
            {
                case 53:
                    value = (byte)DefaultValue[10];
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[11];
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case 54:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[2];
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 55:
                    value = (byte)DefaultValue[19];
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[20];
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case 56:
                    value = (byte)DefaultValue[28];
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[29];
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[31];
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case 57:
                    value = (byte)DefaultValue[37];
                    MinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[38];
                    sMinSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);
                    value = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((float)value / 255) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }

        /// <summary>
        /// Writes mode 0x42, then the full curve, then register 0x35 = 0x65, waits 150 ms and
        /// writes 0x00 to register 0x36, all inside the bsetFanControl window; fans 53 and 54 pass
        /// 0x79 and fans 55 to 57 pass 0x77 as the last curve argument.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;            
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                       
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);                 
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);

                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x42);                 
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);

                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x00);

                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x42);                   
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);

                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
             Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// False when all four speed points are equal, a flat curve, and true otherwise; fan 58
        /// instead returns false when the high nibble of register 0x02 is zero or register 0x24 is
        /// below 0x28 (40). IDs without a case return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int mode = 0, value = 0, value1 = 0, value2 = 0, value3 = 0, value4 = 0;
            switch (Fan)
            {
                case 53:
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    value2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 54:
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    value2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 55:
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    value2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 56:
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    value2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 57:
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    value2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 58:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((mode & 0xF0) == 0x0 || (value < 0x28))
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same rules applied to DefaultValue; for fan 58 position 0 stands for register 0x02 and
        /// position 8, fan 54's HighTemp default, stands for register 0x24 on channel 0x01,
        /// matching GetFanMode.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int mode = 0, value = 0, value1 = 0, value2 = 0, value3 = 0, value4 = 0;
            switch (Fan)
            {
                case 53:
                    value1 = DefaultValue[10];
                    value2 = DefaultValue[11];
                    value3 = DefaultValue[12];
                    value4 = DefaultValue[13];
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 54:
                    value1 = DefaultValue[1];
                    value2 = DefaultValue[2];
                    value3 = DefaultValue[3];
                    value4 = DefaultValue[4];
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 55:
                    value1 = DefaultValue[19];
                    value2 = DefaultValue[20];
                    value3 = DefaultValue[21];
                    value4 = DefaultValue[22];
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 56:
                    value1 = DefaultValue[28];
                    value2 = DefaultValue[29];
                    value3 = DefaultValue[30];
                    value4 = DefaultValue[31];
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 57:
                    value1 = DefaultValue[37];
                    value2 = DefaultValue[38];
                    value3 = DefaultValue[39];
                    value4 = DefaultValue[40];
                    if (value1 == value2 && value2 == value3 && value3 == value4)
                        return false;
                    break;
                case 58:
                    mode = DefaultValue[0];
                    value = DefaultValue[8];
                    if ((mode & 0xF0) == 0x0 || (value < 0x28))
                        return false;
                    break;
            }
            return true;
        }

        //. Power
        public override double getPowerCardValue(int pw)
        {
            bool wBufReady = false;

            return 0;
        }

        /// <summary>
        /// The raw value times 8, shown with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double powerCardValue = getPowerCardValue(pw);
            value = (powerCardValue * 8 ).ToString("#0.0000");
            return value;
        }

        /// <summary>
        /// Each raw reading is multiplied by 8 and mapped through its own linear formula, and the
        /// three results are summed and shown with two decimals and A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double pwV1 = 0;
            double pwV2 = 0;
            double pwV3 = 0;
            double result = 0;

            pwV1 = getPowerCardValue((int)POWERCARD.V1);
            pwV2 = getPowerCardValue((int)POWERCARD.V2);
            pwV3 = getPowerCardValue((int)POWERCARD.V3);

            pwV1 = (pwV1 * 8) / 54.214 + 1; 
            pwV2 = (pwV2 * 8) / 52.56959;
            pwV3 = ((pwV3 * 8) - 80.832) / 88.9467 + 1;
            result = pwV1 + pwV2 + pwV3;
            string value = string.Format("{0:00.00} A", result);
            
            return value;
        }

        /// <summary>
        /// Same three conversions as getPowerCardAmpValue, each multiplied by its rail factor 3.3,
        /// 5 or 12 before summing.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double pwV1 = 0;
            double pwV2 = 0;
            double pwV3 = 0;

            double result = 0;

            pwV1 = getPowerCardValue((int)POWERCARD.V1);
            pwV2 = getPowerCardValue((int)POWERCARD.V2);
            pwV3 = getPowerCardValue((int)POWERCARD.V3);

            pwV1 = ((pwV1 * 8) / 54.214 + 1) * 3.3; 
            pwV2 = ((pwV2 * 8) / 52.56959) * 5; 
            pwV3 = (((pwV3 * 8) - 80.832) / 88.9467 + 1) * 12;  
            result = pwV1 + pwV2 + pwV3;
            string value = string.Format("{0:00.00} W", result);

            return value;
        }

        /// <summary>
        /// Converts only a positive reading, with the formula for pw 32, 33 or 34 (POWERCARD V1 to
        /// V3); a reading of 0 or less shows 00.00 W, and a positive reading for any other pw is
        /// shown raw.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double value11 = 0;
            value11 = getPowerCardValue(pw);
            if (value11 > 0)
            {
                switch (pw)
                {
                    case 32:
                        value11 = (value11 * 8 / 54.214 + 1) * 3.3;
                        break;
                    case 33:
                        value11 = (value11 * 8 / 52.56959) * 5;
                        break;
                    case 34:
                        value11 = ((value11 * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                value11 = 0;
            string value = string.Format("{0:00.00} W", value11);

            return value;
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
        /// Mode 0 sets phase 60 to SystemInfor(68, 8), which is 8, and phases 61 to 65 to 1, while
        /// modes 1 and 2 set them all to 0. Each phase write is skipped when the item label is
        /// empty, which with the labels in SystemInfor holds for every item from 60 to 65.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor(60) != "") setPhase(60, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61) != "") setPhase(61, 0x01);
                    if (SystemInfor(62) != "") setPhase(62, 0x01);
                    if (SystemInfor(63) != "") setPhase(63, 0x01);
                    if (SystemInfor(64) != "") setPhase(64, 0x01);
                    if (SystemInfor(65) != "") setPhase(65, 0x01);
                    // Modes 0 and 1 write the VTT item back at the index the constructor found;
                    // mode 2 writes one index lower and needs vtt of at least 1.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor(60) != "") setPhase(60, 0);
                    if (SystemInfor(61) != "") setPhase(61, 0);
                    if (SystemInfor(62) != "") setPhase(62, 0);
                    if (SystemInfor(63) != "") setPhase(63, 0);
                    if (SystemInfor(64) != "") setPhase(64, 0);
                    if (SystemInfor(65) != "") setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor(60) != "") setPhase(60, 0);
                    if (SystemInfor(61) != "") setPhase(61, 0);
                    if (SystemInfor(62) != "") setPhase(62, 0);
                    if (SystemInfor(63) != "") setPhase(63, 0);
                    if (SystemInfor(64) != "") setPhase(64, 0);
                    if (SystemInfor(65) != "") setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        
        public override double getPowerSaving(bool bHWAction = false)
        {
            int out_I = (int)getIout(bHWAction);
            if (out_I > 100)
                out_I = 90;
            double perSaving = getEfficiency(bHWAction);
            Random random = new Random();
            int rNum = random.Next(1, 10);
            if (perSaving < 0)
                perSaving = 2 / rNum;
            return perSaving;
        }

        public override string getPowerSavingValue()
        {
            string value = "";
            value = String.Format("{0:00.0} %", getPowerSaving());
            return value;
        }

        //OCGenie
        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// With bHWAction true the flag is reset to 0, which makes the result true; without it the
        /// result is false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool value = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                value = (m_OCGenie == 1) ? false : true;
            }
            return value;
        }

        //drmos-----
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Returns the inverse of the cached state; items other than 68 set their cache to true
            // when labelled and then report false, and only 68 reads a pin.
            bool bOnOff = false;
            switch (LED)
            {
                case 67:
                    if (bHWAction)
                    {
                        if (SystemInfor(67) != "")
                        {
                            m_Led1 = true;
                        }

                    }
                    bOnOff = (m_Led1) ? false : true;
                    break;
                case 68:
                    if (bHWAction)
                    {
                        if (SystemInfor(68) != "")
                        {
                            // The pin is enabled before its output level is read, and a set level
                            // is stored as true and reported as false.
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                        }
                    }
                    bOnOff = (m_Led2) ? false : true;
                    break;
                case 69:
                    if (bHWAction)
                    {
                        if (SystemInfor(69) != "")
                        {
                            m_Led3 = true;
                        }
                            
                    }
                    bOnOff = (m_Led3) ? false : true;
                    break;
                case 70:
                    if (bHWAction)
                    {
                        if (SystemInfor(70) != "")
                        {
                            m_Led4 = true;
                        }
                            
                    }
                    bOnOff = (m_Led4) ? false : true;
                    break;
                case 71:
                    if (bHWAction)
                    {
                        if (SystemInfor(71) != "")
                        {
                            m_Led5 = true;
                        }
                    
                    }
                    bOnOff = (m_Led5) ? false : true;
                    break;
                case 72:
                    if (bHWAction)
                    {
                        if (SystemInfor(72) != "")
                        {
                            m_Led6 = true;
                        }
                    
                    }
                    bOnOff = (m_Led6) ? false : true;
                    break;
                case 73:
                    if (bHWAction)
                    {
                        if (SystemInfor(73) != "")
                        {
                            m_Led7 = true;
                        }

                    }
                    bOnOff = (m_Led7) ? false : true;
                    break;
            }
            return bOnOff;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {

                 //. CPU Phase
                case 67:
                   if (SystemInfor(67) != "")
                   {
                   }
                    break;
                case 68:
                    // ON drives the pin to 0x00 and OFF to 0x01; getPhaseLED inverts the level it
                    // reads, so ON reads back as true.
                    if (SystemInfor(68) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, (ON) ? 0x00 : 0x01, -1, -1, -1);
                    break;

                //. DrMos
                case 69:
                    if (SystemInfor(69) != "")
                    {
                    }
                    break;

                case 70:
                    if (SystemInfor(70) != "")
                    {
                    }
                    break;

                case 71:
                    if (SystemInfor(71) != "")
                    {
                    }
                    break;
                case 72:
                    if (SystemInfor(72) != "")
                    {
                    }
                    break;

                case 73:
                    if (SystemInfor(73) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Two quadratic fits split at 0x80, with the double result truncated. Example: 0x40 (64)
        /// gives 111.8, returned as 111; 0x80 (128) gives 48.7, returned as 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double tmp;
            //Vx1.0=-(0.0013)R^2+(0.8832)R+60.623
            //Vx1.1=-(0.0029)R^2-(0.1207)R+111.63
            if (MOSTemp < 0x80)
                tmp = (-0.0013 * MOSTemp * MOSTemp) + (0.8832 * MOSTemp) + 60.623;
            else
                tmp = (-0.0029 * MOSTemp * MOSTemp) - (0.1207 * MOSTemp) + 111.63;
            return (int)tmp;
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
        /// Product of getVin and getIin, each floored at 0.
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
        /// Pout over Pin as a percentage; a result above 100 is reported as 90 and a negative one
        /// as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            value = (pout / pin) * 100;
            if (value > 100)
                value = 90;
            return Math.Max(value, 0);
        }

        public override string getPoutValue()
        {
            string value = "";
            value = String.Format("{0:00.000} W", getPout());
            return value;
        }

        public override string getEfficiencyValue()
        {
            string value = "";
            value = String.Format("{0:00.0} %", getEfficiency());
            return value;
        }

        // Phase-------------
        public override bool checkCPUAutoPhase()
        {
            // Address 0x8A is the same value as DEVICE_SLAVE_ADDRESS.CPU_PHASE.
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// Returns the cached phase value and writes its display text to sPhase; item 60 shows the
        /// low nibble as a phase count, and items 61 to 65 show the csPhase2To6 entry at value
        /// &gt;&gt; 4.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            switch (Phase)
            {
                case 60:
                    if (bHWAction)
                    {
                        if (SystemInfor(60) != "")
                            m_Phase1 = getPhase1();
                    }
                    value = m_Phase1;
                    // Example: m_Phase1 of 20 (0x14) shows 4 phase.
                    sPhase = Convert.ToString(value & 0xF) + " phase";
                    break;
                case 61:
                    if (bHWAction)
                    {
                        if (SystemInfor(61) != "")
                            m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 62:
                    if (bHWAction)
                    {
                        if (SystemInfor(62) != "")
                            m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 63:
                    if (bHWAction)
                    {
                        if (SystemInfor(63) != "")
                            m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 64:
                    if (bHWAction)
                    {
                        if (SystemInfor(64) != "")
                            m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 65:
                    if (bHWAction)
                    {
                        if (SystemInfor(65) != "")
                            m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case 0x87:
                    if (bHWAction && (SystemInfor(60) == "CPU Phase Mode" || SystemInfor(60) == "CPU Phase"))
                    {
                        switch (value)
                        {
                            case 0:
                                m_svid = 0x00;
                                sPhase = "Auto";
                                break;
                            case 1:
                                m_svid = 0x02;
                                sPhase = "Disabled";
                                break;
                            default:               
                                break;
                        }
                    }
                    value = m_svid;
                    break;
              
            }
            return value;
        }

        /// <summary>
        /// Bit 4 is set when checkCPUAutoPhase returns false, and the low bits hold 2 plus the
        /// three GPIO readings. Example: a false check and readings 1, 0 and 1 give 16 + 4 = 20.
        /// </summary>
        private int getPhase1()
        {
            int tmp = (uP1618.checkCPUAutoPhase(0x8A, apsconfig)==true?0:1) << 4;
            int deviceP = 0x2;
                int byNewCPU = Class_PELRAVELSuperIOService.hw_getGPIO(0x7,0x05);
                int byNew882 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 0x06);
                int byNew884 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 0x07);
            deviceP += byNewCPU + byNew882 + byNew884;
            return tmp + deviceP;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C set gives 0, clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte by = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            by = (byte)(by & 0x01);
            return (by == 0x01) ? 0 : 1;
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
        /// Each phase item is written only when its label is non-empty; item 60 goes to uP1618 at
        /// address 0x8A together with apsconfig.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case 60:
                    if (SystemInfor(60) != "")
                        setPhase1(PhaseNum);
                    break;
                case 61:
                    if (SystemInfor(61) != "")
                        setPhase2(PhaseNum);
                    break;
                case 62:
                    if (SystemInfor(62) != "")
                        setPhase3(PhaseNum);
                    break;
                case 63:
                    if (SystemInfor(63) != "")
                        setPhase4(PhaseNum);
                    break;
                case 64:
                    if (SystemInfor(64) != "")
                        setPhase5(PhaseNum);
                    break;
                case 65:
                    if (SystemInfor(65) != "")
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
        /// Reads CMOS bytes through index 0x72 and returns the field FuncType selects; sFunc is set
        /// only by types 3 and 5, and other types leave it as passed in.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte b = 0;
            switch (FuncType)
            {
                case 0: //IMVP8
                    {               
                        // Type 0 returns bit 5 of byte 0xEC as 1 or 0.
                        int testbit = 5;

                        byte val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));                       
                        BitArray bitArray = new BitArray(new byte[] { val });
                        int value = (bitArray.Get(testbit)) ? 1 : 0;                       
                        b = (bitArray.Get(testbit)) ? (byte)0x01 : (byte)0x00;
                    }
                    break;
                case 1: //AMVP
                    {
                        // Type 1 returns bit 4 of byte 0xEC; BitArray numbers bits from the least
                        // significant, so cmosArray[4] is the bit of weight 16.
                        int testbit = 4;

                        byte val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));                       
                        BitArray bitArray = new BitArray(new byte[] { val });
                        bool[] bitValues = new bool[bitArray.Count];
                        bitArray.CopyTo(bitValues, 0);
                        byte[] cmosArray = bitValues.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        

                        b = cmosArray[testbit];
                    }
                    break;
                case 2: //Vcore
                    {                       
                        // Type 2 keeps the low six bits of byte 0xED, so a stored 0xDB reads back
                        // as 27; setCMOSFunc type 2 sets the top two bits, which this mask
                        // removes.
                        b = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));  
                        b &= 0x3F;
                        string cpuName = "", cpuSpeed = "", cpuID = "";
                        Class_MSICPUService.getCPUInfo_Name(ref cpuName, ref cpuSpeed, ref cpuID);
                        // When the speed string from getCPUInfo_Name equals the literal here,
                        // results of 27 or less are raised to 27.
                        if (cpuSpeed.ToUpper() == "2600K")
                            if (b <= 27)
                                b = 27;                       
                    }
                    break;
                case 3: //FSB      
                    int startbit = 6;
                    int endbit = 7;
                    sFunc = vt.PLLOverride[0];
                    byte val3 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // Type 3 takes the top two bits of byte 0xD8, 0 to 3, as an index into
                    // PLLOverride; 3 has no entry and leaves sFunc at the first entry. Example:
                    // 0x95 gives 2, Enabled.
                    b = (byte)(val3 >> startbit);

          
                        if (b < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[b];
             
                    break;
                case 5:
                    int startbit1 = 7;
                    int endbit1 = 1;
                    byte val1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));                    
                    BitArray bitArray1 = new BitArray(new byte[] { val1 });  
                    // Type 5 puts bit 1 of byte 0xEC into sFunc as 1 or 0 and returns bit 7; bit 1
                    // is the bit setCMOSFunc type 5 sets from ValueToSet.
                    bool value1 = bitArray1.Get(endbit1);
                    sFunc = (value1) ? "1" : "0";
                    b = (bitArray1.Get(startbit1)) ? (byte)0x01 : (byte)0x00;
                    break;               
            }
            return b;
        }

        /// <summary>
        /// Read-modify-write of CMOS bytes through index 0x72; types 1, 2, 4 and 5 then write 0x86
        /// to I/O port 0xB2, types 0 and 3 do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte val;

          
            switch (FuncType)
            {
                case 0: //IMVP8
                    // Bit 1 is used when the board string is P67 and bit 3 otherwise, and bit 2 is
                    // always set; the bits are packed back with any non-zero entry counted as 1,
                    // so 0x00 with ValueToSet 1 and bit 3 becomes 0x0C.
                    int bit0 = SystemInfor(129).ToUpper() == "P67"?1:3;
                    int bit1 = 2;
                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    BitArray bitArray = new BitArray(new byte[] { val });
                    bool[] bitValues = new bool[bitArray.Count];
                    bitArray.CopyTo(bitValues, 0);
                    byte[] cmosArray = bitValues.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    cmosArray[bit0] = ValueToSet;
                    cmosArray[bit1] = 1;
                    int final = 0;
                    for (int i = 0; i < cmosArray.Length; i++)
                        final |= (cmosArray[i] != 0 ? 1 : 0) << i;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, final);
                    break;
                case 1: //AMVP
                    // Bit 4 takes ValueToSet and bit 5 is forced on, so 0x00 with ValueToSet 1
                    // becomes 0x30.
                    int bit3 = 4;
                    int bit2 = 5;

                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray bitArray1 = new BitArray(new byte[] { val });
                    bool[] bitValues1 = new bool[bitArray1.Count];
                    bitArray1.CopyTo(bitValues1, 0);
                    byte[] cmosArray1 = bitValues1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    cmosArray1[bit3] = ValueToSet;
                    cmosArray1[bit2] = 1;
                    int final1 = 0;
                    for (int i = 0; i < cmosArray1.Length; i++)
                        final1 |= (cmosArray1[i] != 0 ? 1 : 0) << i;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, final1);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2: //Vcore                   
                    int startbit = 7;
                    int endbit = 6;
                    // Type 2 writes ValueToSet with bits 6 and 7 set and no read first, so 27
                    // (0x1B) is written as 0xDB.
                    int final2 = (int)Convert.ToDouble(ValueToSet);

                    final2 |= (1 << startbit); //end byte set bit as 1
                    final2 |= (1 << endbit); //start byte set bit as 1
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, final2);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3:                    
                    int bstart = 6;
                    int bend = 7;
                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    val &= 0x3F; // and 0011 1111 to clear bit 6,7
                    int final3 = (int)Convert.ToDouble(ValueToSet);
                    // ValueToSet goes into bits 6 and 7 and bit 0 is forced on, so 0x15 with
                    // ValueToSet 2 gives 0x80 | 0x15 | 1 = 0x95.
                    final3 = final3 << bstart | val;
                    final3 |= 1; //end byte set bit as 1
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, final3);
                    break;
                case 4:
                    int testbit2 = 4;
                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC); 
                    BitArray bitArray2 = new BitArray(new byte[] { val });                    
                    // Type 4 only sets bit 4 of byte 0xEC; CopyTo into an int array packs the 8
                    // bits into the low byte of element 0.
                    bitArray2.Set(testbit2, true);
                    int[] bitArray2Buffer = new int[1];
                    bitArray2.CopyTo(bitArray2Buffer, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bitArray2Buffer[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    int testbit0 = 0;
                    int testbit1 = 1;
                    int testbit6 = 2;
                    int testbit3 = 4;
                    int testbit4 = 5;
                    int testbit5 = 6;
                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray bitArray6 = new BitArray(new byte[] { val });

                    // Bits 0 and 6 are cleared, bits 2 and 4 set, and bits 1 and 5 follow
                    // ValueToSet > 0, while bits 3 and 7 keep their value; from 0x00, ValueToSet 1
                    // gives 0x36 and 0 gives 0x14.
                    bitArray6.Set(testbit0, false);
                    bitArray6.Set(testbit1, ValueToSet > 0);
                    bitArray6.Set(testbit6, true);
                    bitArray6.Set(testbit3, true);
                    bitArray6.Set(testbit4, ValueToSet > 0);
                    bitArray6.Set(testbit5, false);

                    int[] bitArray6Buffer = new int[1];
                    bitArray6.CopyTo(bitArray6Buffer, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bitArray6Buffer[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }


       // ====================================SET Voltage ====================================//
        public override void setVol(int Vol, int pos)
        {
            // pos is a table index from getVolCount or getVolDefault; mailbox cases pass the table
            // value at pos, SMBus cases pass the code at the same index of the matching ToSMBVal
            // list. Items with an empty label write nothing, which with the labels here includes
            // 10, 11, 14 to 17, 19 and 20.
            switch (Vol)
            {
                case 4:
                    if (SystemInfor(4) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 7:
                    // Vol1 value 180000 becomes mailbox code 1843 in setSVIDVol, which
                    // getSVIDOffset turns back into 180000.
                    if (SystemInfor(7) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case 12:
                    if (SystemInfor(12) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)vt.Vol6ToSMBVal[pos]);
                    break;
                case 14:
                    // The GPIO enable runs before the label check, so it happens for items 14 to
                    // 17 even when the SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x04, 0x01);
                    if (SystemInfor(14) != "")
                           Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);                   
                    break;
                case 15:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x04, 0x01);
                    if (SystemInfor(15) != "")
                          Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);                   
                    break;
                case 16:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x04, 0x01);
                    if (SystemInfor(16) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);                   
                    break;
                case 17:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x04, 0x01);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    // Items 24 to 29 write planes 0, 2, 1, 3, 4 and 5, the same planes getVol
                    // reads for them.
                    if (SystemInfor(24) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 25:
                    if (SystemInfor(25) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 26:
                    if (SystemInfor(26) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 27:
                    if (SystemInfor(27) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 29:
                    if (SystemInfor(29) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// pos carries the Vol2 table value, not an index; negative values such as the -1 Auto
        /// entry become 0, and others become value * 1024 / 10000, rounded by +5 and /10 in integer
        /// math. Example: 120000 gives 12288, then 12293 / 10 = 1229, which getVCoreOffset reads
        /// back as 120000.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, pos < 0 ? 0 : ((pos * 1024 / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Same conversion on selector 0x13, one above the 0x12 getSVIDOffset reads; Vol1 values
        /// reach 304000, so Vol * 1024 stays below the int limit.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x00, Vol < 0 ? 0 : ((Vol * 1024 / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Writes selector 0x11 with sub-index 2, the plane getRingOffset reads with 0x10.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, Vol<0?0:((Vol * 1024 / 10000 + 5)/10), false);
        }

        /// <summary>
        /// Writes selector 0x11 with sub-index 1, the plane getGTOffset reads with 0x10.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, Vol < 0 ? 0 : ((Vol * 1024 / 10000 + 5) / 10), false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // 0 is passed unchanged; other offsets use the same integer conversion, so 50000 gives
            // 5120 + 5 = 5125 / 10 = 512, which getVolOffset reads back as 50000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset :((Offset * 1024 / 10000 + 5) / 10));
        } 
        //----------------------------------------

        //. SystemInfor
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns the label or fixed text for item info; an empty string means the item is
            // absent, and most methods above test for a non-empty label before touching hardware
            // for that item. IDs without a case return the empty string.
            string txt = "";
            byte bValue;
            
            switch (info)
            {
                // Win32_Processor
                case 128:
                    txt = "Intel"; //vender
                    break;
                //Win32_motherboard                
                case 129:
                    txt = sMB;
                    break;
                case 130:
                    txt = "Intel"; //vender
                    break;
                case 131:
                    txt = sMB;

                    break;
                //-- IO----
                case 132:
                    txt = "Nuvoton"; 
                    break;
                case 133:
                    txt = "NCT6792D";
                    break; 
                case 3:
                    break;
                case 4:
                    // Ring ratio is offered only when the mailbox is not locked and the last
                    // RingRatio entry is 0x50 (80); reading the last element needs a non-empty
                    // table.
                    txt = (this.CPU.LockMailBox()) ? "" : (vt.RingRatio[vt.RingRatio.Count - 1] == 0x50) ? "Ring Ratio" : "";
                    break;
                case 5:
                    txt = (this.CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case 1: //GPU
                    txt = "1";
                    break;
                case 2: //EXT ratio
                    txt = "1";
                    break;
                case 0x86: //GPU
                    txt = "100";
                    break;
                case 6:
                    // The base clock and item 12 are labelled only when sMB equals the sZ97
                    // description.
                    txt = (sMB == sNBVender.GetEnumDescription(sNBVenderItem.sZ97)) ?  "Base Clock (MHz)" : "";
                    break;
                case 0x21:
                    txt = "1";
                    break;
                case 0x24:
                    txt = "1";
                    break;
                case 7:
                    // Items 5, 7 and 8 lose their labels while CPU.LockMailBox() returns true,
                    // which also stops their table builds and hardware reads.
                    txt = (this.CPU.LockMailBox()) ? "" : "VCCIN Voltage";
                    break;
                case 8:
                    txt = (this.CPU.LockMailBox()) ? "" : "CPU Core Voltage";
                    break;
                case 9:
                    txt = "Ring Voltage";
                    break;
                case 10: 
                    break;
                case 11: 
                    break;
                case 12:
                    txt = (sMB == sNBVender.GetEnumDescription(sNBVenderItem.sZ97)) ? 
                        "DRAM Voltage" : "";
                    break;
                case 13: 
                    txt = "DDR VREF";
                    break;
                case 14:
                    // REFVOL1
                    break;
                case 15:
                   // REFVOL2
                    break;
                case 16:
                    break;
                case 17:
                   // REFVOL4
                    break;
                case 18:
                    txt = "GT Voltage";
                    break;
                case 19:
                    // REFVOL6_REFIN
                    break;
                case 20:
                    // REFVOL7_2P5V
                    break;
                case 24:
                    txt = "CPU Core Voltage Offset";
                    break;
                case 25:
                    txt = "Ring Voltage Offset";
                    break;
                case 26:
                    txt = "GT Voltage Offset";
                    break;
                case 27:
                    txt = "SA Voltage Offset";
                    break;
                case 28:
                    txt = "IO Analog Voltage Offset";
                    break;
                case 29:
                    txt = "IO Digital Voltage Offset";
                    break;
                case 39:
                    txt = "GT Voltage";
                    break;
                case 40:
                    txt = "DRAM Voltage";
                    break;
                case 41:
                    txt = "CPU IO Voltage";
                    break;
                case 42:
                    txt = "CPU SA Voltage";
                    break;
                case 43:
                    txt = "VCCIN Voltage";
                    break;
                case 44:
                    txt = "CPU Ring Voltage";
                    break;
                case 45:
                    break;
                case 30:
                    break;
                case 53:
                    txt = "CPU Fan";
                    break;
                case 54:
                    break;
                case 55:
                    txt = "System Fan 1";
                    break;
                case 56:
                    txt = "System Fan 2";
                    break;                
                case 57:
                    break;
                case 58:
                    break;
                case 60:
                    break;
                case 61:
                    break;
                case 62:
                    break;
                case 63:
                    break;
                case 64:
                    break;
                case 65:
                    break;
                case 67:
                    // Index values 2 to 5 pick image paths for the overall LED picture; index 15
                    // and the default branch leave the text empty.
                    switch (index)
                    {
                        // Default
                        case 2:
                            txt = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        // OC Down
                        case 3:
                            txt = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        // OC OVER
                        case 4:
                            txt = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        // Disable
                        case 5:
                            txt = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            int indexValue = 0;
                         //   CPULED LED1
                            if (SystemInfor(60, index) != "") indexValue++;
                        //    DrMOS LED2
                            if (SystemInfor(61, index) != "") indexValue++;
                        //    CPU_VTT LED3
                            if (SystemInfor(62, index) != "") indexValue++;
                        //    PCH LED4
                            if (SystemInfor(63, index) != "") indexValue++;
                        //    System LED5
                            if (SystemInfor(64, index) != "") indexValue++;
                        //    DIMM LED6 
                            if (SystemInfor(65, index) != "") indexValue++;  
                            break;
                    }
                    break;
                case 68:
                    switch (index)
                    {
                        default:
                            // For index 0 and other unlisted indexes the text is item 60's label
                            // plus LED, which is empty while item 60 has no label.
                            txt = (SystemInfor(60, index) == "") ? "" : SystemInfor(60, index) + " LED";
                            break;
                        // Default
                        case 2:
                            if (SystemInfor(60, index) != "") txt = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        // OC Down
                        case 3:
                            txt = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        // OC OVER
                        case 4:
                            txt = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        // Disable
                        case 5:
                            txt = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        // Indexes 6 to 10 return fixed numbers as strings.
                        case 6:
                            txt = "630";
                            break;
                        case 7:
                            txt = "14";
                            break;
                        case 8:
                            txt = "8";
                            break;
                        case 9:
                            txt = "557";
                            break;
                        case 10:
                            txt = "15";
                            break;
                    }
                    break;
                case 69:
                    switch (index)
                    {
                        default:
                            txt = (SystemInfor(61, index) == "") ? "" : SystemInfor(61, index) + " LED";
                            break;
                        // Default
                        case 2:
                            if (SystemInfor(61, index) != "") txt = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        // OC Down
                        case 3:
                            txt = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        // OC OVER
                        case 4:
                            txt = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        // Disable
                        case 5:
                            txt = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            txt = "458";
                            break;
                        case 7:
                            txt = "14";
                            break;
                        case 8:
                            txt = "1";
                            break;
                        case 9:
                            txt = "537";
                            break;
                        case 10:
                            txt = "15";
                            break;
                        case 17:
                            txt = "1";
                            break;
                        case 18:
                            txt = "1";
                            break;
                    }
                    break;
                case 102:
                    switch (index)
                    {
                        case 6:
                            txt = "686";
                            break;
                        case 7:
                            txt = "48";
                            break;
                        default:
                            txt = "1";
                            break;
                    }
                    break;
                case 101:
                    switch (index)
                    {
                        case 6:
                            txt = "430";
                            break;
                        case 7:
                            txt = "68";
                            break;
                        default:
                            txt = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case 104:
                    switch (index)
                    {
                        case 6:
                            txt = "589";
                            break;
                        case 7:
                            txt = "36";
                            break;
                        default:
                            txt = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 105:
                    switch (index)
                    {
                        case 6:
                            txt = "630";
                            break;
                        case 7:
                            txt = "36";
                            break;
                        default:
                            txt = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 109:
                    switch (index)
                    {
                        case 6:
                            txt = "686";
                            break;
                        case 7:
                            txt = "93";
                            break;
                        default:
                            txt = "1";
                            break;
                    }
                    break;
                case 110:
                    break;
                case 0x70:
                    break;
                case 0x71:
                    break;
                case 0x72:
                    txt = "1";
                    break;
                case 0x73:
                    txt = "1";
                    break;
                case 0x75:
                    break;
                case 0x76:
                    txt = "1";
                    break;
                case 0x77: 
                    txt = "";
                    break;
                case 0x79:
                    txt = "CPU";
                    break;
                case 0x7A:
                    txt = "System";
                    break;
                case 0x7B:
                    txt = "";
                    break;
                case 0x7E:
                    txt = "Realtek";
                    break;
                case 0x8A:
                    txt = "1";
                    break;
                case 0x8C:
                    // Item 0x8C is 1 when bit 7 of get_NewBios is set and empty otherwise.
                    bValue = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    txt = (bValue >> 7) == 0x01 ? "1" : "";
                    break;
                case 0x8B:                   
                    // Item 0x8B keeps bit 6 of get_NewFlag, so 0x40 or 0xC0 gives 1 and 0x80 gives
                    // an empty string.
                    bValue = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bValue &= 0x40;
                    txt = (bValue >> 6) == 0x01 ? "1" : "";
                    break;
            }
            return txt;
        }        

        //=== BIOS ====
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // slTemp is the same list object for every GetBIOS and GetBIOSB call.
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

        //----------Set BIOS Menu------------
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
            return Class_MSIBIOSDataService.SetValue();
        }
    }
}
