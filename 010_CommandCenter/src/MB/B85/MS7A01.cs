/*
 * Implements the Mainboard operations for one board model by routing each request to a hardware
 * service. CPU ratios and the core, ring, GT and input voltages go through Class_MSICPUService
 * mailbox calls, and byte-coded rails go through Class_MSISMBService. Fans and sensor voltages use
 * Class_PELRAVELSuperIOService, DRAM timings use ddrtiming or Class_MSIDDRService, and BIOS items
 * use Class_MSIBIOSDataService. The constructor builds option tables such as vt.Vol1, and getVol
 * and setVol translate between positions in them and raw register or mailbox values. Readings are
 * cached in m_ fields and refreshed only when bHWAction is true. An empty SystemInfor label hides
 * an item, and the table builders, getVol and setVol check it for each item.
 */
using ExtensionMethods;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace CommandCenter.MB.B85
{
    /// <summary>
    /// Holds per-instance option tables, cached readings and the bsetFanControl flag, with no locks
    /// around any of them. Access to the fan hardware is coordinated through bsetFanControl:
    /// writers raise it, and readers either wait on it or fall back to cached values while it is
    /// set.
    /// </summary>
    class MS7A01 : Mainboard
    {
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        //service
        Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// The service fields start as null and are all assigned in the constructor. CPU, ddrtiming
        /// and uP1618 are then built from them, so the services must be created first.
        /// </summary>
        Class.Class_MSISMBService Class_MSISMBService = null;
        Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class.Class_MSICPUService Class_MSICPUService = null;
        Class.Class_MSIDDRService Class_MSIDDRService = null;

        //object
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// Built from the comm and CPU services. It supplies the GPU ratio, ring ratio, CPU ratio
        /// and FSB tables to buildTable. It also supplies the LockMailBox check, which blanks the
        /// mailbox-driven labels in SystemInfor.
        /// </summary>
        CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Built from the SMB and Super I/O services. It serves checkCPUAutoPhase and setPhase1,
        /// both of which pass the CPU_PHASE address and the apsconfig bytes.
        /// </summary>
        CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Each get*SensorVolt method overwrites its field only when bHWAction is true. Otherwise
        /// it returns the last stored value, which is 0 until the first hardware read.
        /// </summary>
        private float m_CPUSensorVolt = 0f;
        private float m_33SensorVolt = 0f;
        private float m_5SensorVolt = 0f;
        private float m_12SensorVolt = 0f;
        private float m_GPUSensorVolt = 0f;

        /// <summary>
        /// m_RingMutilper is shared by getRingMutilper and getRingsetMutilper, and m_CPUMutilper is
        /// shared by getCPUMutilper and getCPUsetMutilper. A cached read therefore returns
        /// whichever member of the pair refreshed last. getCPUCoreFreq reads the cached
        /// m_CPUMutilper, so it yields 0 until one of those methods has run with bHWAction true.
        /// </summary>
        private float m_GTMutilper = 0f;
        private float m_RingMutilper = 0f;
        private float m_CPUMutilper = 0f;

        private int m_OCGenie = 0;
        /// <summary>
        /// Written only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo-ratio getters,
        /// setCoreCPUMutilper and setCPUlimit pass it to the CPU service. Until that method has
        /// run, they all work with 0 cores.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        //Temp
        private int m_CPUTemp = 0;
        /// <summary>
        /// getTemp replaces m_SYSTemp only when a new reading is below 255, so an out-of-range read
        /// leaves the previous temperature in place.
        /// </summary>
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
        //Fan
        private int m_CPUFan = 0;
        /// <summary>
        /// Cached fan speeds returned by the getSYSFan and getCPUFan methods. Each one is replaced
        /// only on a hardware read whose result passes the method's 0x4444 check.
        /// </summary>
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        //Voltage
        private long m_Vol1 = 0;
        /// <summary>
        /// The m_Vol, m_RefVol and m_VolOffset fields hold table values in units of 1/100000 V,
        /// matching the division getVolCount uses for display. getVol divides by 100000 on return,
        /// so a stored 180000 comes back as 1.8.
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
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;
        /// <summary>
        /// Stored multiplied by 100000 so that getVol's final division by 100000 leaves the GPU
        /// multiplier times half the CPU clock.
        /// </summary>
        private float m_GPUFrequency = 0f;
        /// <summary>
        /// Raw Super I/O readings, some doubled before storing. getVol multiplies by 100 and then
        /// divides by 100000, so a stored 1200 is returned as 1.2.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;
        //DrMOS
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        //LED
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        //CPU Phase
        private int m_Phase1 = 0;
        /// <summary>
        /// m_Phase1 keeps getPhase1's packed value: bit 4 is the auto-phase flag and the low nibble
        /// is the phase count. m_Phase2 to m_Phase6 hold values whose upper nibble getPhase uses as
        /// an index into csPhase2To6.
        /// </summary>
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        //GP Mode
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vtt is the table position of the item whose label contains VTT, as read by getVol in the
        /// constructor, and vttVol is that item's SYSTEMINFOR index. Both stay -1 when no label in
        /// the scanned range matches. runGPMode calls setVol only when both are non-negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        //other
        private List<string> csFanThreshold = new List<string>();
        /// <summary>
        /// These option strings are filled once by buildTable and copied into callers' lists by
        /// getVolCount. Their order is the position order: csFanCtl lists 100, 75, 50 and 25, the
        /// same sequence setFanControl maps positions 0 to 3 to.
        /// </summary>
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Filled with three bytes by buildPhaseConfig. It is handed unchanged to uP1618 for both
        /// the auto-phase check and the Phase1 write.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit appends entries. getFanLimit and setFanLimit index it directly,
        /// so fanid must be below the current count or the List indexer throws.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by hw_getnDefaultValue in the constructor. The default-fan methods read it in
        /// blocks of nine that start at 0, 9 and 18 for the FANCTL1, FANCTL2 and FANCTL3 fans.
        /// Within a block, offset 0 is the mode byte, 1 the minimum PWM, 4 the maximum PWM, 6 the
        /// low temperature and 8 the high temperature. Entries 45 to 47 hold the fan-control
        /// values.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list shared by GetCurrentCoreRatio and GetCurrentCoreFrequency. Each of them
        /// clears and refills it from the turbo limits when the clock service returns no usable
        /// data.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to both GetBIOS and GetBIOSB, so the BIOS service reads from and
        /// writes to the same list across those calls.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl is writing fan registers. getFanControl
        /// and getFanTempControl wait in 50 ms steps until it clears. getCPUFan and getSYSFan1 to
        /// getSYSFan3 skip their hardware read and return the cached speed meanwhile. It is a plain
        /// field that each writer sets at its start and clears at its end.
        /// </summary>
        private bool bsetFanControl = false;
        /// <summary>
        /// Warning limits for the option tables. FSB values are in the same units as vt.FSB, and
        /// every other value is in 1/100000 V, so Vol1_Upper 230000 means 2.3000 V. IsWarningLevel
        /// flags entries at or above an _Upper value, or FSB entries outside Lower to Upper.
        /// getWarningLevel turns the same limits into index bounds.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
        /// <summary>
        /// First and second arguments for Class_MSISMBService ByteRead and ByteWrite: a _SLV member
        /// pairs with its _PORT member. C# enums allow duplicate values, so several members equal
        /// 0xFF and REFVOL5_SLV equals CPU_PHASE. Casting a number back to this enum therefore does
        /// not identify a single member.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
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
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            CPU_PHASE = 0x8A,

            POWER_METER = 0xB4,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };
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
            DRMOS10 = 0x1A
        };
        /// <summary>
        /// Selectors passed to getPowerCardValue. getPowerCardWattValue(int) also switches on them
        /// to pick the conversion formula.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        };
        /// <summary>
        /// The order of steps matters. Services come first, because CPU, ddrtiming and uP1618 are
        /// built from them. The tables come next, because the VTT scan calls getVol, which searches
        /// them. DefaultValue is loaded last, and the default-fan methods index into it.
        /// </summary>
        public MS7A01(string _sMB)
        {
            sMB = _sMB;

            // This comm service instance is shared with CPU and ddrtiming. MSR, physical-memory,
            // I/O-port and CMOS access in this class all go through it.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Z87", 0, 0, 1, 0, 0, 0x5C, 0x5A, 0x2);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();

            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // SystemInfor(Processor) returns a constant string, so calling it here, before any
            // table exists, does not depend on the tables.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(
                    Class_PELRAVELCommService,
                    Class_MSISMBService,
                    Class_PELRAVELSuperIOService,
                    Class_MSIBIOSDataService,
                    SystemInfor((int)SYSTEMINFOR.Processor),
                    2,
                    false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds the table of every SYSTEMINFOR value from 0 through Phase1 on thread-pool
            // threads; Parallel.For's upper bound is exclusive, hence the +1. Each buildTable case
            // fills its own lists, so the iterations do not append to a shared list. Items
            // numbered above Phase1 get no table here. Parallel.For returns only after all
            // iterations finish.
            Parallel.For(0, (int)SYSTEMINFOR.Phase1 + 1, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                this.buildTable(i);
            }
            );

            // Scans the items numbered from VccIn through VIO for a label containing VTT. For each
            // match, getVol reads the hardware and writes the current table position into vtt, and
            // vttVol records the item, so the last match wins.
            for (int i = (int)SYSTEMINFOR.VccIn; i <= (int)SYSTEMINFOR.VIO; i++)
            {
                if (this.SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    this.getVol(i, ref this.vtt, true);
                    this.vttVol = i;
                }
            }


            // Both builders append, so calling them again would duplicate the bytes. The
            // constructor is the only caller shown.
            this.buildPhaseLimit();
            this.buildPhaseConfig();
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref this.DefaultValue);
        }
        /// <summary>
        /// Runs ddrtiming's timing-range build, which the constructor does not do. The caller
        /// decides when this happens.
        /// </summary>
        public override void DelayLoading()
        {
            this.ddrtiming.BuildTimingRange();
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
        /// <summary>
        /// Appends five fixed bytes to apslimit on every call.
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
        /// Appends three fixed bytes to apsconfig on every call. The checkCPUAutoPhase and
        /// setPhase1 calls send them to uP1618.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add((byte)0x45);
            apsconfig.Add((byte)0x23);
            apsconfig.Add((byte)0x01);
        }

        /// <summary>
        /// Appends rather than resets. One call gives five entries of 1000 for fan ids 0 to 4, and
        /// a second call would make ten.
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
        /// Indexes FanLimit directly: before initFanLimit the list is empty, and any fanid throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        /// <summary>
        /// Timing ids 0 and 81 are answered by ddrtiming, and every other id by
        /// Class_MSIDDRService. Both fill the caller's csItem and bDIMM lists.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }


        /// <summary>
        /// Returns the ddrtiming value converted with ToString; Channel defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sVal = "";

            sVal = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return sVal;
        }
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        /// <summary>
        /// Computes the DRAM frequency from one 32-bit register. Bit 4 chooses the formula and the
        /// low four bits are the ratio, which is also returned through ratio before any scaling.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int r287d0 = 0;
            r287d0 = Class_PELRAVELCommService.readMemory(0xFECA0A00);

            int B85_DDR_REFCLK_Legacy_Mode = (r287d0 & 0x10) >> 4;
            r287d0 &= (15);
            ratio = r287d0;
            // With ratio 8 and blck 100: mode 0 gives ((8*2*13333)+5)*100/10000 = 2133.33,
            // truncated to 2133; mode 1 gives 8*2*10000*100/10000 = 1600.
            if (B85_DDR_REFCLK_Legacy_Mode == 0)
                r287d0 = (int)Convert.ToDouble(((r287d0 * 2 * 13333) + 5) * blck / 10000);
            else
                r287d0 = (int)Convert.ToDouble((r287d0 * 2 * 10000) * blck / 10000);
            return r287d0;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying, so a clock of 100.3 and a
        /// multiplier of 35 give 3500. The multiplier is the cached m_CPUMutilper, and getCPUClock
        /// always queries the clock service.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int iFreq = (int)this.getCPUClock(false) * (int)this.getCPUMutilper(false);
            return iFreq;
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
        /// With bHWAction true, sends a command through MSR 0x150 and keeps the low byte of the
        /// value read back as the GT multiplier. Otherwise it returns the cached value, which is 0
        /// before the first read.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint rh = 0;
                // The write must come before the read. The read directly after it, from the same
                // MSR, is the one whose low byte is kept.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                int value1d = (int)Class_PELRAVELCommService.readMSR(0x150, ref rh);
                m_GTMutilper = value1d &= 0xFF;
            }
            return m_GTMutilper;
        }
        /// <summary>
        /// Looks the value up by key in the CPU service. If the service leaves value unchanged, 0
        /// is returned.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper",ref value);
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
        /// Appends one limit per core to the caller's list without clearing it first, using keys
        /// Core1Raiolimit, Core2Raiolimit and so on. It also refreshes m_CoreNo through
        /// getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float RatioLimit=0;
            int iCoreNo = 0;
            int iThreadNo = 0;
            getCPUCoreAndThreadNumber(ref iCoreNo,ref iThreadNo);
            for (int i = 0; i < iCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit",i+1), ref RatioLimit);
                value.Add(RatioLimit);
            }
        }
        /// <summary>
        /// Besides filling the caller's variables, this stores the counts in m_CoreNo and
        /// m_ThreadNo, which several other methods depend on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo,ref int ThreadNo, bool bHWAction=false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        /// <summary>
        /// Uses m_CoreNo, so getCPUCoreAndThreadNumber must have run for the service to see the
        /// real core count.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        /// <summary>
        /// Passes m_CoreNo and bHWAction to the CPU service, which fills TurboRatioLimit. The
        /// service's CoreNo output is returned as uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit,bool bIsP67 = true,bool bHWAction=false)
        {
            int CoreNo = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CoreNo, ref TurboRatioLimit, bHWAction);
            return (uint)CoreNo;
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
        /// Returns the clock service's per-core ratios. When that list is empty or its first entry
        /// is negative, it falls back to the turbo ratio limits read fresh from hardware. Entries
        /// are taken from the front of TurboRatio according to iCoreNo.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> value = new List<double>();
            
            value = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (value.Count == 0 || value[0] < 0)
            {
                value.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // The fallback indexes TurboRatio directly, so the CPU service must return at
                // least as many limits as the entries requested here.
                if (iCoreNo > 0) value.Add(TurboRatio[0]);
                if (iCoreNo > 1) value.Add(TurboRatio[1]);
                if (iCoreNo > 2) value.Add(TurboRatio[2]);
                if (iCoreNo > 3) value.Add(TurboRatio[3]);
                if (iCoreNo > 4) value.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) value.Add(TurboRatio[5]);
                if (iCoreNo > 6) value.Add(TurboRatio[6]);
                if (iCoreNo > 7) value.Add(TurboRatio[7]);
            }
            return value;
        }
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio. Each entry is the turbo limit times the current
        /// CPU clock, for example 39 × 100.0 = 3900.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> value = new List<double>();
            value = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (value.Count == 0 || value[0] < 0)
            {
                value.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) value.Add(this.TurboRatio[0] * this.getCPUClock(true));
                if (iCoreNo > 1) value.Add(this.TurboRatio[1] * this.getCPUClock());
                if (iCoreNo > 2) value.Add(this.TurboRatio[2] * this.getCPUClock());
                if (iCoreNo > 3) value.Add(this.TurboRatio[3] * this.getCPUClock());
                if (iCoreNo > 4) value.Add(this.TurboRatio[4] * this.getCPUClock());
                if (TurboRatio.Count > 5) value.Add(this.TurboRatio[5] * this.getCPUClock());
                if (iCoreNo > 6) value.Add(this.TurboRatio[6] * this.getCPUClock());
                if (iCoreNo > 7) value.Add(this.TurboRatio[7] * this.getCPUClock());
            }
            return value;
        }
        public override Int64 checkOVSwitch()
        {
            Int64 value = 0;
            return value;
        }
        public override Int64 getVCoreVID()
        {
            Int64 value = 0;
            return value;
        }
        /// <summary>
        /// Reads the core voltage from mailbox command 0x10, index 0. A raw 0 becomes -1, meaning
        /// Auto. Other raw values are clamped to 819 to 1843, then converted to volts by /1024 and
        /// rounded to thousandths. The result is returned in 1/100000 V.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            Int64 value = 0;
            int rh = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref rh);
            value = rh == 0 ? -1 : rh < 819 ? 819 : rh > 1843 ? 1843 : rh;
            if (value >= 0)
            {
                double ddd200 = Convert.ToDouble(value) / 1024;
                // Raw 1229: 1229/1024 = 1.2002, times 10000 plus 5 gives 12006.95, divided by 10
                // and truncated gives 1200. The return is then 120000, which is 1.2 V. The clamp
                // keeps every result between 80000 and 180000.
                value = (int)((ddd200 * 10000 + 5) / 10);
            }
            // -1 is passed through unscaled, so getVol's nearest-match search lands on the -1
            // entry at index 0 of the voltage table.
            return value >= 0 ? value * 100 : value;
        }
        /// <summary>
        /// Same mailbox reading as getSVIDOffset.
        /// </summary>
        public override Int64 getSVIDMaxVol()
        {
            return this.getSVIDOffset();
        }
        /// <summary>
        /// Reads mailbox command 0x12. Raw values below 1229 become 1843, and values above 3112
        /// become 3112, before the same /1024 conversion as getVCoreOffset. Raw 1843 gives 180000
        /// and raw 3112 gives 303900.
        /// </summary>
        public override Int64 getSVIDOffset()
        {
            Int64 value = 0;
            int rh = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref rh);
            value = rh < 1229 ? 1843 : rh > 3112 ? 3112 : rh;
            double ddd = Convert.ToDouble(value) / 1024;
            value = (int)((ddd * 10000 + 5) / 10);
            return value * 100;
        }
        /// <summary>
        /// Same conversion as getVCoreOffset, for mailbox index 2. getVol uses it for the ring
        /// voltage.
        /// </summary>
        public override Int64 getRingOffset()
        {
            Int64 value = 0;
            int rh = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref rh);
            value = rh == 0 ? -1 : rh < 819 ? 819 : rh > 1843 ? 1843 : rh;
            if (value >= 0)
            {
                double ddd200 = Convert.ToDouble(value) / 1024;
                value = (int)((ddd200 * 10000 + 5) / 10);
            }
            return value >= 0 ? value * 100 : value;
        }
        /// <summary>
        /// Same conversion as getVCoreOffset, for mailbox index 1. getVol uses it for the VRefGT
        /// item.
        /// </summary>
        public override Int64 getGTOffset()
        {
            Int64 value = 0;
            int rh = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref rh);
            value = rh == 0 ? -1 : rh < 819 ? 819 : rh > 1843 ? 1843 : rh;
            if (value >= 0)
            {
                double ddd200 = Convert.ToDouble(value) / 1024;
                value = (int)((ddd200 * 10000 + 5) / 10);
            }
            return value >= 0 ? value * 100 : value;
        }
        /// <summary>
        /// Unlike the other mailbox readers it has no clamp. Raw 51 gives (51/1024 × 10000 + 5)/10
        /// = 50, returned as 5000, which is VolOffset index 10. A negative raw value skips the
        /// conversion but is still multiplied by 100.
        /// </summary>
        public override Int64 getVolOffset(int Vol)
        {
            Int64 value = 0;
            int rh = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol,ref rh);
            value = rh;
            if (value >= 0)
            {
                double ddd200 = Convert.ToDouble(value) / 1024;
                value = (int)((ddd200 * 10000 + 5) / 10);
            }
            return value * 100;
            
        }
        public override Int64 checkCPUOVSwitch()
        {
            Int64 value = 0;
            return value;
        }
        /// <summary>
        /// Returns the cached temperature for the requested item. Cached fields are refreshed only
        /// when bHWAction is true and the item's label is non-empty.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iTemp = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPUTemp:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.CPUTemp) != "")
                        {
                            // The CPU temperature is the service's Tjmax minus its core reading.
                            this.m_CPUTemp = this.Class_MSICPUService.getCPUCoreTempTjmax() - this.Class_MSICPUService.getCPUCoreTemp();
                        }
                    }

                    iTemp = this.m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    if (bHWAction)
                    {

                        if (this.SystemInfor((int)SYSTEMINFOR.SYSTemp) != "")
                        {
                            int iTemp1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.SYSTEMP);
                            // Readings of 255 or more are treated as invalid and keep the previous
                            // value.
                            m_SYSTemp = (iTemp1 < 255) ? iTemp1 : m_SYSTemp;
                        }
                    }
                    iTemp = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.NBTemp:
                    iTemp = 0;
                    break;
                // These two cases query the CPU service on every call, whatever bHWAction is.
                case (int)SYSTEMINFOR.CPUCoreTemp:
                    iTemp = this.Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPUTjmax:
                    iTemp = this.Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.DrMOS1:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS1) != "")
                        {
                            m_MOSTemp1 = 20;
                        }
                    }
                    iTemp = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.DrMOS2:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS2) != "")
                        {
                            m_MOSTemp2 = 25;
                        }
                    }
                    iTemp = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.DrMOS3:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS3) != "")
                        {
                            m_MOSTemp3 = 30;
                        }
                    }
                    iTemp = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.DrMOS4:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS4) != "")
                        {
                            m_MOSTemp4 =35;
                        }
                    }
                    iTemp = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.DrMOS5:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS5) != "")
                        {
                            m_MOSTemp5 = 40;
                        }
                    }
                    iTemp = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.DrMOS6:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS6) != "")
                        {
                            m_MOSTemp6 = 45;
                        }
                    }
                    iTemp = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.DrMOS7:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS7) != "")
                        {
                            m_MOSTemp7 = 50;
                        }
                    }
                    iTemp = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.DrMOS8:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS8) != "")
                        {
                            m_MOSTemp8 = 55;
                        }
                    }
                    iTemp = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.DrMOS9:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS9) != "")
                        {
                            m_MOSTemp9 = 60;
                        }
                    }
                    iTemp = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.DrMOS10:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.DrMOS10) != "")
                        {
                            m_MOSTemp10 = 65;
                        }
                    }
                    iTemp = m_MOSTemp10;
                    break;
            }
            return iTemp;
        }

        /// <summary>
        /// Clears csItem and refills it with the display strings of the item's table, in table
        /// order, so string i describes position i. For the table-backed cases, the return value is
        /// the number of entries.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string str = "";
            int i = 0;
            switch (Vol)
            {
                // Ratios are formatted with one decimal, so 22 becomes "22.0".
                case (int)SYSTEMINFOR.GPURatio:
                    iCount = vt.GPURatio.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                // This case and the fan-threshold, phase and fan-control cases copy string lists
                // without setting iCount. For them the method returns 0 and the options are only
                // in csItem.
                case (int)SYSTEMINFOR.CPUPLLOC:
                    for (i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    iCount = vt.RingRatio.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        // A -1 entry is shown as Auto; any other value gets one decimal.
                        str = (vt.RingRatio[i] == -1) ? "Auto" : string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    iCount = vt.Multiplier.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.ExtCK:
                    iCount = vt.FSB.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                // Voltages are divided by 100000 and shown with four decimals, so 180000 becomes
                // "1.8000". A -1 entry becomes "Auto", because that format string has no
                // placeholder.
                case (int)SYSTEMINFOR.VccIn:
                    iCount = vt.Vol1.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.Vol1[i] == -1) str = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else str = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCore:
                    iCount = vt.Vol2.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1) str = string.Format("Auto", vt.Vol2[i] / 100000.0);
                        else str = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VRing:
                    iCount = vt.Vol3.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1) str = string.Format("Auto", vt.Vol3[i] / 100000.0);
                        else str = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                // The Vtt, VCCSA and VIO tables have no -1 entry, so these cases format every
                // value as a voltage.
                case (int)SYSTEMINFOR.Vtt:
                    iCount = vt.Vol4.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol4[i]/ 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    iCount = vt.Vol5.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol5[i]/ 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VIO:
                    iCount = vt.Vol6.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol6[i]/ 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                // All five items share vt.DDRRef, which buildTable fills only for VCH_AB.
                case (int)SYSTEMINFOR.VCH_AB:
                case (int)SYSTEMINFOR.VCH_CD:
                case (int)SYSTEMINFOR.VDIMM_AB:
                case (int)SYSTEMINFOR.VDIMM_CD:
                case (int)SYSTEMINFOR.VGTREF:
                    iCount = vt.DDRRef.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef[i]/ 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    iCount = vt.DDRRef5.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1) str = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else str = string.Format("{0:0.0000}", vt.DDRRef5[i]/ 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                // All six offset items display vt.VolOffset1. Every offset table holds the same
                // values: 0 to 495000 in steps of 500.
                case (int)SYSTEMINFOR.VoffCorsCore:
                case (int)SYSTEMINFOR.VoffRing:
                case (int)SYSTEMINFOR.VoffGT:
                case (int)SYSTEMINFOR.VoffCccGT:
                case (int)SYSTEMINFOR.VoffCccRing:
                case (int)SYSTEMINFOR.VoffDDR:
                    iCount = vt.VolOffset1.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.VolOffset1[i]/ 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.FanThreshold:
                    for (i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.Phase1:
                    for (i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.Phase2:
                case (int)SYSTEMINFOR.Phase3:
                case (int)SYSTEMINFOR.Phase4:
                case (int)SYSTEMINFOR.Phase5:
                case (int)SYSTEMINFOR.Phase6:
                    for (i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.FanControl_CPU:
                case (int)SYSTEMINFOR.FanControl_SYS1:
                case (int)SYSTEMINFOR.FanControl_SYS2:
                case (int)SYSTEMINFOR.FanControl_SYS3:
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    for (i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
                // Unlisted items return 0 and leave csItem empty, because it was cleared at the
                // start.
                default:
                    iCount = 0;
                    break;
            }
            return iCount;
        }
        /// <summary>
        /// Queries the clock service on every call; there is no cached copy.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double dFSB = 0;
            dFSB = this.Class_PELRAVELClockService.GetClockValue();
            return dFSB;
        }
        public override bool setCPUClock(double fsb, string blck = "")
        {
            this.Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }
        
        public override void setCPUMutilper(float value,bool SetByBios=false)
        {
            this.Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            this.Class_MSICPUService.setRingMutilper(value);
        }
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            this.Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUMutilperMailbox(float value)
        {
            uint eax = 0;
            uint edx = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000010);
            eax = (uint)Class_PELRAVELCommService.readMSR(0x150, ref edx);
            eax &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            this.Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        /// <summary>
        /// While a fan write is running, the hardware read is skipped and the cached speed
        /// returned. Otherwise, with bHWAction true and a non-empty label, the speed is read.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int iFanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (this.SystemInfor((int)SYSTEMINFOR.FanControl_CPU) != "")
                    {
                        iFanSpeed = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)NCT5533D.FAN2);
                        // Readings of 0x4444 or more are discarded, leaving the previous speed.
                        if (iFanSpeed < 0x4444) m_CPUFan = iFanSpeed;
                    }
                }
            }
            return m_CPUFan;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            int iFanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (this.SystemInfor((int)SYSTEMINFOR.FanControl_SYS1) != "")
                    {
                        iFanSpeed = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)NCT5533D.FAN1);
                        if (iFanSpeed < 0x4444) m_SYSFan1 = iFanSpeed;
                    }
                }
            }
            return m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            int iFanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (this.SystemInfor((int)SYSTEMINFOR.FanControl_SYS2) != "")
                    {
                        iFanSpeed = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)NCT5533D.FAN3);
                        if (iFanSpeed < 0x4444) m_SYSFan2 = iFanSpeed;
                    }
                }
            }
            return m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            int iFanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (this.SystemInfor((int)SYSTEMINFOR.FanControl_SYS3) != "")
                    {
                        iFanSpeed = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)NCT5533D.FAN3);
                        if (iFanSpeed < 0x4444) m_SYSFan3 = iFanSpeed;
                    }
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other fan getters, this stores every reading. It filters on return instead,
        /// reporting 0 for values above 0x4444.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (this.SystemInfor((int)SYSTEMINFOR.FanControl_SYS4) != "")
                    m_SYSFan4 = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)NCT5533D.FAN1);
            }
            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// For each item, reads the hardware when bHWAction is true and the label is non-empty, and
        /// stores the matching table value in a cached field. The table position is passed back
        /// through pos1. The return value is the cached value divided by 100000.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset on every call. A call without a hardware read, or a case that does not
            // set pos1, therefore reports position 0, not the previous position.
            pos1 = 0;
            float volume = 0;
            byte bit = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.GPU) != "")
                        {
                            int iGPUMulti1 = 0;
                            iGPUMulti1 = Class_PELRAVELCommService.readMemory(0xFECA0549);//0OFFSET Read			
                            // Falls back to a clock of 100 when the clock service reports 0.
                            double dFSB = getCPUClock(true) == 0 ? 100 : getCPUClock(); ;

                            // A multiplier of 22 at clock 100 stores 22 × 50 × 100000, which
                            // getVol returns as 1100.
                            m_GPUFrequency = iGPUMulti1 * (float)((dFSB / 2.0)) * 100000;//*fsb/2
                        }
                    }
                    volume = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.GPU) != "")
                        {
                            int iGPUMulti1 = 0;
                            iGPUMulti1 = Class_PELRAVELCommService.readMemory(0xFECA0549);//0OFFSET Read			
                            // IndexOf gives -1 when the multiplier read is not in vt.GPURatio.
                            pos1 = vt.GPURatio.IndexOf(iGPUMulti1);
                        }
                    }
                    // For the ratio items the result is the position in pos1, so the return value
                    // is that position divided by 100000.
                    volume = pos1;
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.RingRatio) != "")
                        {
                            float value = this.getRingsetMutilper(true);
                            // A ring multiplier of 0 or 80 is mapped to -1, the value getVolCount
                            // shows as Auto. If the table has no -1 entry, pos1 becomes -1.
                            float RingRatio = (value == 0.0f || value == 80.0f) ? -1 : value;
                            pos1 = vt.RingRatio.IndexOf(RingRatio);
                        }
                    }
                    volume = pos1;
                    break;
                case (int)SYSTEMINFOR.VccIn:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VccIn) != "")
                        {
                            m_Vol1 = this.getSVIDOffset();
                            // Picks the table entry nearest to the reading. OrderBy is stable, so
                            // ties go to the earlier entry, and First throws if vt.Vol1 is empty.
                            // Raw 1600 reads as 156300, which is exactly index 363.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => this.GetVoltageDiscount(m_Vol1, p)).First());
                            // The stored value is replaced by the table entry so that the cached
                            // value and pos1 agree.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    volume = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VCore:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VCore) != "")
                        {
                            // getVCoreVID returns 0, so the value is just getVCoreOffset. An Auto
                            // reading of -1 matches the -1 entry at index 0.
                            m_Vol2 = (this.getVCoreVID() + this.getVCoreOffset());
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => this.GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    volume = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VRing:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VRing) != "")
                        {
                            m_Vol3 = this.getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => this.GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    volume = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Vtt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.Vtt) != "")
                        {
                            // Reads one byte from the Vtt address and register. The byte 0x40 is
                            // treated as 0. A read of 0x05 finds index 5 in Vol4ToSMBVal, giving
                            // 110000, which is 1.1 V. A byte not in the table leaves pos1 at -1
                            // and m_Vol4 unchanged.
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (bit == 0x40) bit = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    volume = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VCCSA) != "")
                        {
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (bit == 0x40) bit = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    volume = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VIO) != "")
                        {
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            // For VIO the byte 0x80 is treated as 0. A read of 0x0A is at index 25
                            // of Vol6ToSMBVal, giving 160000. A read of 0x8F is at index 0, giving
                            // 135000.
                            if (bit == 0x80) bit = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    volume = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VCH_AB:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VCH_AB) != "")
                        {
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // 0x40 is not in DDRRefToSMBVal, so it is read as 0, which is index 63
                            // and gives 75000. A read of 0x3F is index 0 (43500), and 0x50 is
                            // index 79 (115000).
                            if (bit == 0x40) bit = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    volume = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.VCH_CD:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VCH_CD) != "")
                        {
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (bit == 0x40) bit = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    volume = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VDIMM_AB:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VDIMM_AB) != "")
                        {
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (bit == 0x40) bit = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    volume = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VDIMM_CD:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VDIMM_CD) != "")
                        {
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (bit == 0x40) bit = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    volume = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VRefGT) != "")
                        {
                            // The VRefGT item is read through the GT mailbox reading and matched
                            // to the nearest vt.DDRRef5 entry, in the same way as VCore.
                            m_RefVol5 = this.getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    volume = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VGTREF:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VGTREF) != "")
                        {
                            bit = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                            if (bit == 0x40) bit = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bit);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    volume = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VoffCorsCore:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VoffCorsCore) != "")
                        {
                            m_VolOffset1 = this.getVolOffset(0);
                            // Offsets are matched exactly, not by nearest value. 5000 is index 10,
                            // and a value off the 500 grid gives pos1 -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    volume = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VoffRing:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VoffRing) != "")
                        {
                            m_VolOffset2 = this.getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    volume = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VoffCccRing:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VoffCccRing) != "")
                        {
                            // The mailbox index for each offset item is: VoffCorsCore 0,
                            // VoffCccRing 1, VoffRing 2, VoffGT 3, VoffCccGT 4, VoffDDR 5. setVol
                            // writes with the same mapping.
                            m_VolOffset3 = this.getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    volume = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VoffGT:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VoffGT) != "")
                        {
                            m_VolOffset4 = this.getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    volume = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VoffCccGT:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VoffCccGT) != "")
                        {
                            m_VolOffset5 = this.getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    volume = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VoffDDR:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VoffDDR) != "")
                        {
                            m_VolOffset6 = this.getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    volume = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.CPUCoreSensorVolt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.CPUCoreSensorVolt) != "")
                        {
                            // This sensor is read once; the cases below retry.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.CPUVCORE2);
                        }
                    }
                    volume = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.CPUSensorVolt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.CPUSensorVolt) != "")
                        {
                            int jL;
                            // Repeats the read until it is positive, at most seven times (jL 0 to
                            // 6). If all seven are not positive, the last reading is kept.
                            for (jL = 0; ; jL++)
                            {
                                // The reading is doubled before storing, so a raw 600 is returned
                                // as 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VIN_2_2) * 2;
                                if (jL > 5) { break; }
                                if (m_HWVol2 > 0) { break; }
                            }
                        }
                    }
                    volume = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.VCCSensorVolt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.VCCSensorVolt) != "")
                        {
                            int jL;
                            for (jL = 0; ; jL++)
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VIN_1_1);
                                if (jL > 5) { break; }
                                if (m_HWVol3 > 0) { break; }
                            }
                        }
                    }
                    volume = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAMSensorVolt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.DRAMSensorVolt) != "")
                        {
                            int jL;
                            for (jL = 0; ; jL++)
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.DRAM);
                                if (jL > 5) { break; }
                                if (m_HWVol4 > 0) { break; }
                            }
                        }
                    }
                    volume = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.BAT12VSensorVolt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.BAT12VSensorVolt) != "")
                        {
                            int jL;
                            for (jL = 0; ; jL++)
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.CPUVCORE) * 2;
                                if (jL > 5) { break; }
                                if (m_HWVol5 > 0) { break; }
                            }
                        }
                    }
                    volume = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.P5VSensorVolt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.P5VSensorVolt) != "")
                        {
                            int jL;
                            for (jL = 0; ; jL++)
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VIN_2_1);
                                if (jL > 5) { break; }
                                if (m_HWVol6 > 0) { break; }
                            }
                        }
                    }
                    volume = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.P3_3VSensorVolt:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int) SYSTEMINFOR.P3_3VSensorVolt) != "")
                        {
                            int jL;
                            for (jL = 0; ; jL++)
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VBAT);
                                if (jL > 5) { break; }
                                if (m_HWVol7 > 0) { break; }
                            }
                        }
                    }
                    volume = m_HWVol7 * 100;
                    break;
            }
            // Converts from 1/100000 V: a stored 120000 returns 1.2f.
            return volume / 100000f;
        }
        /// <summary>
        /// Returns the position of the item's default in its table, or -1 for an unlisted item or a
        /// value not found. This mirrors getVol's position lookup but uses fixed defaults.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    var result = this.getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 80 maps to position 0. Anything else is
                    // looked up by its integer value.
                    if ((int)result == 0 || (int)result == 80)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((int)result);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    int MaxCRatio = 0;
                    int MinCRatio = 0;
                    // The CPU ratio default is the position of the maximum non-turbo ratio in
                    // vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxCRatio,ref MinCRatio);
                    pos = vt.Multiplier.IndexOf(MaxCRatio);
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if (this.SystemInfor((int) SYSTEMINFOR.GPU) != "")
                    {
                        int iGPUMulti1 = 0;
                        // Reads a different memory address from getVol's GPURatio case, and
                        // returns the position of that multiplier in vt.GPURatio.
                        iGPUMulti1 = Class_PELRAVELCommService.readMemory(0xFECA0598);//0OFFSET Read			
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(iGPUMulti1));
                    }
                    break;
                case (int)SYSTEMINFOR.VccIn:
                    long value = 180000;
                    // vt.Vol1 has no -1 entry, so the default is 180000, which is index 600.
                    // vt.Vol2, vt.Vol3 and vt.DDRRef5 start with -1, so their defaults become -1,
                    // which is index 0, Auto. Each case indexes element 0, so its table must not
                    // be empty.
                    if (vt.Vol1[0] < 0)
                        value = -1;
                    pos = vt.Vol1.IndexOf(value);
                    break;
                case (int)SYSTEMINFOR.VCore:
                    long value1 = 120000;
                    if (vt.Vol2[0] < 0)
                        value1 = -1;
                    pos = vt.Vol2.IndexOf(value1);
                    break;
                case (int)SYSTEMINFOR.VRing:
                    long value2 = 120000;
                    if (vt.Vol3[0] < 0)
                        value2 = -1;
                    pos = vt.Vol3.IndexOf(value2);
                    break;
                // Byte 0 is the first Vtt and VCCSA entry, giving index 0: 1.05 V for Vtt and 1.5
                // V for VCCSA.
                case (int)SYSTEMINFOR.Vtt:
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                // Byte 0 is at index 15 of Vol6ToSMBVal, giving 150000.
                case (int)SYSTEMINFOR.VIO:
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                // Byte 0 is at index 63 of DDRRefToSMBVal, giving 75000.
                case (int)SYSTEMINFOR.VCH_AB:
                case (int)SYSTEMINFOR.VCH_CD:
                case (int)SYSTEMINFOR.VDIMM_AB:
                case (int)SYSTEMINFOR.VDIMM_CD:
                case (int)SYSTEMINFOR.VGTREF:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    long value3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        value3 = -1;
                    pos = vt.DDRRef5.IndexOf(value3);
                    break;
                case (int)SYSTEMINFOR.VoffCorsCore:
                case (int)SYSTEMINFOR.VoffRing:
                case (int)SYSTEMINFOR.VoffGT:
                case (int)SYSTEMINFOR.VoffCccGT:
                case (int)SYSTEMINFOR.VoffCccRing:
                case (int)SYSTEMINFOR.VoffDDR:
                    // Offset 0 is index 0 in every offset table.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// Returns whether table entry pos is at or beyond the item's limit. pos is not
        /// range-checked, so an invalid index throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool IsWarning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VccIn:
                    // With vt.Vol1 stepping by 100 from 120000, positions 1100 and above (2.3 V
                    // and up) warn. In the Vol2 and Vol3 tables the -1 Auto entry is below every
                    // limit and never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VCore:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VRing:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.Vtt:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VCH_AB:
                case (int)SYSTEMINFOR.VCH_CD:
                case (int)SYSTEMINFOR.VDIMM_AB:
                case (int)SYSTEMINFOR.VDIMM_CD:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        IsWarning = true;
                    break;
                // VGTREF never warns, although it shares vt.DDRRef with the VCH and VDIMM items.
                case (int)SYSTEMINFOR.VGTREF:
                    IsWarning = false;
                    break;
                // Offset limits by item: VoffCorsCore and VoffRing warn from 5000 (index 10),
                // VoffCccRing from 10000 (index 20), and the GT, CccGT and DDR offsets from 20000
                // (index 40).
                case (int)SYSTEMINFOR.VoffCorsCore:
                case (int)SYSTEMINFOR.VoffRing:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VoffCccRing:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VoffGT:
                case (int)SYSTEMINFOR.VoffCccGT:
                case (int)SYSTEMINFOR.VoffDDR:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        IsWarning = true;
                    break;
            }
            return IsWarning;
        }

        /// <summary>
        /// Returns the index range below the warning limit. For voltages minIndex is 0 and maxIndex
        /// is the entry nearest the _Upper limit. For FSB both ends come from the Lower and Upper
        /// values.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // If 97 or 103 is not in vt.FSB, the bounds fall back to the first and last
                    // index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VccIn:
                    // The nearest vt.Vol1 entry to 230000 is exactly 230000, which is index 1100.
                    int truecmp1 = (int)vt.Vol1.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(truecmp1) > -1) maxIndex = vt.Vol1.IndexOf(truecmp1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCore:
                    // For vt.Vol2 the nearest entry to 130000 is index 501, because the -1 entry
                    // shifts every value by one. The same shift puts VRing's and VRefGT's limit of
                    // 120000 at index 401.
                    int truecmp2 = (int)vt.Vol2.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(truecmp2) > -1) maxIndex = vt.Vol2.IndexOf(truecmp2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VRing:
                    int truecmp3 = (int)vt.Vol3.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(truecmp3) > -1) maxIndex = vt.Vol3.IndexOf(truecmp3);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vtt:
                    int truecmp4 = (int)vt.Vol4.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(truecmp4) > -1) maxIndex = vt.Vol4.IndexOf(truecmp4);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    int truecmp5 = (int)vt.Vol5.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(truecmp5) > -1) maxIndex = vt.Vol5.IndexOf(truecmp5);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VIO:
                    int truecmp6 = (int)vt.Vol6.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(truecmp6) > -1) maxIndex = vt.Vol6.IndexOf(truecmp6);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCH_AB:
                case (int)SYSTEMINFOR.VCH_CD:
                case (int)SYSTEMINFOR.VDIMM_AB:
                case (int)SYSTEMINFOR.VDIMM_CD:
                    // vt.DDRRef reaches 80000 exactly at index 65: 64 entries of the first range,
                    // then 77500 at index 64.
                    int truecmp7 = (int)vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(truecmp7) > -1) maxIndex = vt.DDRRef.IndexOf(truecmp7);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    int truecmp8 = (int)vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(truecmp8) > -1) maxIndex = vt.DDRRef5.IndexOf(truecmp8);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VoffCorsCore:
                case (int)SYSTEMINFOR.VoffRing:
                    // If the nearest value is not found, maxIndex falls back to the last index
                    // rather than 0. With the 500-step tables, 5000 gives index 10.
                    int truecmp9 = (int)vt.VolOffset1.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(truecmp9) > -1) maxIndex = vt.VolOffset1.IndexOf(truecmp9);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VoffCccRing:
                    int truecmp0 = (int)vt.VolOffset3.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(truecmp0) > -1) maxIndex = vt.VolOffset3.IndexOf(truecmp0);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VoffGT:
                case (int)SYSTEMINFOR.VoffCccGT:
                case (int)SYSTEMINFOR.VoffDDR:
                    int truecmpA = (int)vt.VolOffset4.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(truecmpA) > -1) maxIndex = vt.VolOffset4.IndexOf(truecmpA);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                // Unlisted items get both bounds 0.
                default:
                    minIndex = maxIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Returns |a − b| truncated to int. Squaring and taking the square root gives the absolute
        /// difference. The cast of a − b to int assumes the difference fits in an int, which holds
        /// for these tables.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int dis = (int)(a - b);
            double abs = System.Math.Pow((double)dis, 2);
            double sqrt = System.Math.Sqrt(abs);

            return (int)sqrt;
        }

        /// <summary>
        /// The raw reading is divided by 1000 with no retry. With bHWAction false the cached value
        /// is returned.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VGPU) / 1000.0f;

            return m_GPUSensorVolt;
        }
        /// <summary>
        /// Retries up to seven times while the result is not positive. The raw reading is scaled by
        /// 2/1000, so 600 becomes 1.2.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int jL;
                for (jL = 0; ; jL++)
                {
                    m_CPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.CPUVCORE) / 1000.0f * 2;
                    if (jL > 5) { break; }
                    if (m_CPUSensorVolt > 0) { break; }
                }
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int jL;
                for (jL = 0; ; jL++)
                {
                    // The scale factors differ per rail: ×2 here, ×5 for the 5 V reading and ×11
                    // for the 12 V reading. A raw 1100 on the 12 V input gives 12.1.
                    m_33SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VIN_1_2) / 1000.0f*2;
                    if (jL > 5) { break; }
                    if (m_33SensorVolt > 0) { break; }
                }
            }
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int jL;
                for (jL = 0; ; jL++)
                {
                    m_5SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VIN_1_1) / 1000.0f * 5;
                    if (jL > 5) { break; }
                    if (m_5SensorVolt > 0) { break; }
                }
            }
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int jL;
                for (jL = 0; ; jL++)
                {
                    m_12SensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt((int)NCT5533D.VIN_2_2) / 1000.0f*11;
                    if (jL > 5) { break; }
                    if (m_12SensorVolt > 0) { break; }
                }
            }
            return m_12SensorVolt;
        }
        /// <summary>
        /// Fills 1841 entries from 120000 to 304000 in steps of 100 (0.001 V). The paired
        /// vt.Vol1ToSMBVal list holds the entry numbers 0 to 1840.
        /// </summary>
        private void buildVolTable1()
        {
            for (long i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);
                vt.Vol1.Add((120000 + Math.Abs((i) * (int)184000 / 1840)));
            }
        }
        /// <summary>
        /// Entry 0 is -1 for Auto in both lists. Then 1301 entries follow: 80000 + 100·i for i 0 to
        /// 1300, up to 210000. A value's table position is therefore i + 1.
        /// </summary>
        private void buildVolTable2()
        {
            long iResult = 1300;
            long iMaxResult = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (long i = 0; i <= iResult; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(80000 + Math.Abs((i) * ((long)iMaxResult - 80000) / iResult));
            }
        }
        private void buildVolTable3()
        {
            long iResult = 1300;
            long iMaxResult = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (long i = 0; i <= iResult; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(80000 + Math.Abs((i) * ((long)iMaxResult - 80000) / iResult));
            }
        }
        /// <summary>
        /// 64 entries for bytes 0 to 0x3F, from 105000 in 1000 steps up to 168000. The byte value
        /// equals the table position.
        /// </summary>
        private void buildVolTable4()
        {
            for (long i = 0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add((105000 + 1000 * i));
            }
        }
        /// <summary>
        /// Same shape as the Vtt table, from 150000 up to 213000.
        /// </summary>
        private void buildVolTable5()
        {
            for (long i = 0; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((150000 + 1000 * i));
            }
        }
        /// <summary>
        /// Two ranges in one table. Bytes 0x8F down to 0x81 take positions 0 to 14 and run from
        /// 135000 to 150000 in steps of about 1071, with truncating division: 135000, 136071,
        /// 137142 and so on. Bytes 0 to 0x1E take positions 15 to 45 and run from 150000 to 180000
        /// in 1000 steps. 150000 appears twice, and IndexOf on a value finds position 14.
        /// </summary>
        private void buildVolTable6()
        {
            for (long i = 0x8F; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add((135000 + Math.Abs((i - 0x8F) * ((long)150000 - 135000) / -14)));
            }
            for (long i = 0; i <= 0x1E; i++)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add((150000 + Math.Abs((i) * ((long)180000 - 150000) / 30)));
            }
        }
        /// <summary>
        /// 991 entries from 0 to 495000 in steps of 500. The position equals the value / 500.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            long iResult = 990;
            for (long i = 0; i <= iResult; i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add((i) * 500);
            }
        }
        private void buildVolOffsetTable2()
        {
            long iResult = 990;
            for (long i = 0; i <= iResult; i++)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add((i) * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            long iResult = 990;
            for (long i = 0; i <= iResult; i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add((i) * 500);
            }
        }
        private void buildVolOffsetTable4()
        {
            long iResult = 990;
            for (long i = 0; i <= iResult; i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add((i) * 500);
            }
        }


        private void buildVolOffsetTable5()
        {
            long iResult = 990;
            for (long i = 0; i <= iResult; i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add((i) * 500);
            }
        }
        private void buildVolOffsetTable6()
        {
            long iResult = 990;
            for (long i = 0; i <= iResult; i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add((i) * 500);
            }
        }

        /// <summary>
        /// Builds the option table for one SYSTEMINFOR item. Voltage tables are built only when the
        /// item's label is non-empty, and ratio tables only when still empty. The FSB table and the
        /// string lists are appended without a guard. VCH_AB builds vt.DDRRef, which the other DDR
        /// reference items share, so their cases do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPUPLLOC:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case (int)SYSTEMINFOR.ExtCK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VccIn:
                    if (SystemInfor((int)SYSTEMINFOR.VccIn) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VCore:
                    if (SystemInfor((int)SYSTEMINFOR.VCore) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VRing:
                    if (SystemInfor((int)SYSTEMINFOR.VRing) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vtt:
                    if (SystemInfor((int)SYSTEMINFOR.Vtt) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (SystemInfor((int)SYSTEMINFOR.VIO) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.VCH_AB:
                    if (SystemInfor((int)SYSTEMINFOR.VCH_AB) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    if (SystemInfor((int)SYSTEMINFOR.VRefGT) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VoffCorsCore:
                    if (SystemInfor((int)SYSTEMINFOR.VoffCorsCore) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VoffRing:
                    if (SystemInfor((int)SYSTEMINFOR.VoffRing) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VoffCccRing:
                    if (SystemInfor((int)SYSTEMINFOR.VoffCccRing) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VoffGT:
                    if (SystemInfor((int)SYSTEMINFOR.VoffGT) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VoffCccGT:
                    if (SystemInfor((int)SYSTEMINFOR.VoffCccGT) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VoffDDR:
                    if (SystemInfor((int)SYSTEMINFOR.VoffDDR) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.Phase1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Fills 50 strings, from "100 rpm" to "5000 rpm" in 100 rpm steps.
                case (int)SYSTEMINFOR.FanThreshold:
                    for (int i = 1; i <= 50; i++)
                    {
                        string str = i * 100 + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                case (int)SYSTEMINFOR.FanControl_CPU:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.GPU:
                    break;
                case (int)SYSTEMINFOR.DDRVref:
                    break;
                case (int)SYSTEMINFOR.VCH_CD:
                    break;
                case (int)SYSTEMINFOR.VDIMM_AB:
                    break;
                case (int)SYSTEMINFOR.VDIMM_CD:
                    break;
                case (int)SYSTEMINFOR.VGTREF:
                    break;
            }
        }
        /// <summary>
        /// 80 entries. Bytes 0x3F down to 0 take positions 0 to 63 and run from 43500 to 75000 in
        /// 500 steps. Bytes 0x41 to 0x50 take positions 64 to 79 and run from 77500 to 115000 in
        /// 2500 steps. No entry exists for byte 0x40.
        /// </summary>
        private void buildRefVolTable()
        {
            for (long i = 0x3F; i >= 0x0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 0x3F) * ((long)75000 - 43500) / -63));
            }
            for (long i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 0x41) * ((long)115000 - 77500) / 15));
            }
        }
        /// <summary>
        /// Same layout as the VCore table: -1 for Auto at position 0, then 80000 to 210000 in 100
        /// steps.
        /// </summary>
        private void buildRefVolTable5()
        {
            long iResult = 1300;
            long iMaxResult = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (long i = 0; i <= iResult; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(80000 + Math.Abs((i) * ((long)iMaxResult - 80000) / iResult));
            }
        }
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        /// <summary>
        /// Waits until no fan write is running, then reads the fan-control value of the fan's
        /// controller. The fan's current speed is also written into CPUFanSpeed. Unlisted fans
        /// return 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Joining the current thread with a timeout blocks for 50 ms, because a thread
                // never finishes while it waits on itself.
                Thread.CurrentThread.Join(50);
            }
            int FanControl = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    FanControl = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    FanControl = this.Class_PELRAVELSuperIOService.hw_getnFanControl((int)NCT5533D.FANCTL1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                    FanControl = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    FanControl = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    FanControl = this.Class_PELRAVELSuperIOService.hw_getnFanControl((int)NCT5533D.FANCTL1, ref CPUFanSpeed);
                    break;
            }
            return FanControl;
        }
        /// <summary>
        /// Reads the stored defaults: index 46 for the CPU fan, 45 for SYS1 and SYS4, and 47 for
        /// SYS2 and SYS3. Unlisted fans return 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int FanControl = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    FanControl = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    FanControl = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                    FanControl = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    FanControl = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    FanControl = DefaultValue[45];
                    break;
            }
            return FanControl;
        }
        /// <summary>
        /// Sets a fan to a fixed percentage chosen by pos. It raises bsetFanControl for the
        /// duration, so readers wait or use cached speeds until the writes end.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int percent = 0;
            int speed = 0;
            switch (pos)
            {
                // Each position maps to a percent and a PWM byte: 0 is 100% with 0xFF, 1 is 75%
                // with 0xBF, 2 is 50% with 0x7F, 3 is 25% with 0x3F. Any other pos falls back to
                // 50%. The bytes read back through getFanTempControl's conversion as exactly these
                // percents.
                case 0:
                    percent = 100;
                    speed = 0xFF;
                    break;
                case 1:
                    percent = 75;
                    speed = 0xBF;
                    break;
                case 2:
                    percent = 50;
                    speed = 0x7F;
                    break;
                case 3:
                    percent = 25;
                    speed = 0x3F;
                    break;
                default:
                    percent = 50;
                    speed = 0x7F;
                    break;
            }

            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEEDSettings, 0x42);//timer control
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEED_START_PWM_VALUE, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEED_START_PWM_VALUE+1, 0x01);
                    // The three writes at START_PWM_VALUE, +1 and +2 store 0x00, 0x01 and the
                    // chosen PWM byte. setFanTempControl later writes 0x00 back to +1.
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEED_START_PWM_VALUE+2, speed);
                    // The percent is passed as both the minimum and the maximum speed, with 32 for
                    // the three temperature arguments.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL2, percent, percent, 32, 32, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDSettings, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 2, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL1, percent, percent, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEEDSettings, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_START_PWM_VALUE, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 2, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL3, percent, percent, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEEDSettings, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_START_PWM_VALUE, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 2, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL3, percent, percent, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDSettings, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 2, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL1, percent, percent, 32, 32, 32, 0x77);
                    break;
            }
            // Cleared only after all writes for the fan have been issued.
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int val = 100 - (pos * 25);
            value = string.Format("{0}", val);
            value += " %";
            return value;
        }
        /// <summary>
        /// Waits for any fan write to finish, then reads the fan's minimum and maximum PWM bytes
        /// and converts them to percent. The low and high temperatures are returned as raw register
        /// bytes.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte bfd = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL2, (int) NCT5533D.FANSPEED_MIN_PWM_VALUE);
                    // A PWM byte b becomes (b/255 × 1000 + 5)/10, truncated: 127 gives 50, 191
                    // gives 75, 255 gives 100.
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL2,(int) NCT5533D.FANSPEED_MAX_PWM_VALUE);
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL2,(int) NCT5533D.FANSPEED_LOW_TEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL2,(int) NCT5533D.FANSPEED_HIGH_TEMP);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1,(int) NCT5533D.FANSPEED_MIN_PWM_VALUE);
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1,(int) NCT5533D.FANSPEED_MAX_PWM_VALUE);
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_LOW_TEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_HIGH_TEMP);
                    
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_MIN_PWM_VALUE);
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_MAX_PWM_VALUE);
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_LOW_TEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_HIGH_TEMP);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_MIN_PWM_VALUE);
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_MAX_PWM_VALUE);
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_LOW_TEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_HIGH_TEMP);
                    break;
            }
        }
        /// <summary>
        /// Reads the controller's automatic minimum and maximum speeds. SYS2 and SYS3 share
        /// FANCTL3, and SYS1 and SYS4 share FANCTL1.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)NCT5533D.FANCTL2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)NCT5533D.FANCTL1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)NCT5533D.FANCTL3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)NCT5533D.FANCTL1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }
        /// <summary>
        /// Same conversion as getFanTempControl, applied to the defaults stored in DefaultValue, so
        /// it does not wait on bsetFanControl.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte bfd = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    bfd = (byte)DefaultValue[10];
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    bfd = (byte)DefaultValue[1];
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    bfd = (byte)DefaultValue[19];
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    bfd = (byte)DefaultValue[1];
                    MinSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    bfd = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((bfd) / 255.0f) * 1000 + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }
        /// <summary>
        /// Programs temperature-driven control for one fan. The steps are: write the settings byte,
        /// write the curve, switch the control mode, wait 150 ms, then clear start-PWM register +1.
        /// bsetFanControl is raised for the duration.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEEDSettings, 0x42);
                    // LowTemp is passed as both the fourth and the fifth argument, and HighTemp as
                    // the sixth.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEEDControlMode, 0x65);//temp 0x65 PWM 0x66
                    // The pause separates the control-mode write from the following register
                    // write.
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x00);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDSettings, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDControlMode, 0x65);//temp 0x65 PWM 0x66
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x00);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEEDSettings, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEEDControlMode, 0x65);//temp 0x65 PWM 0x66
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x00);
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDSettings, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)NCT5533D.FANCTL1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDControlMode, 0x65);//temp 0x65 PWM 0x66
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_START_PWM_VALUE + 1, 0x00);
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns false when the settings byte has a zero upper nibble or the high temperature is
        /// below 40, and true otherwise, including for unlisted fans. The settings bytes 0x40 and
        /// 0x42 written by the setters have upper nibble 4.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int data50 = 0;
            int data53 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    data50 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL2,(int) NCT5533D.FANSPEEDSettings);
                    data53 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL2, (int)NCT5533D.FANSPEED_HIGH_TEMP);
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    data50 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDSettings);
                    data53 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_HIGH_TEMP);
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    data50 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEEDSettings);
                    data53 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL3, (int)NCT5533D.FANSPEED_HIGH_TEMP);
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    data50 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEEDSettings);
                    data53 = Class_PELRAVELSuperIOService.hw_getnFanMode((int)NCT5533D.FANCTL1, (int)NCT5533D.FANSPEED_HIGH_TEMP);
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Same test as GetFanMode, applied to the stored defaults: indexes 0 and 8 for SYS1 and
        /// SYS4, 9 and 17 for the CPU fan, and 18 and 26 for SYS2 and SYS3.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int data50 = 0;
            int data53 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl_CPU:
                    data50 = DefaultValue[9];
                    data53 = DefaultValue[17];
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    data50 = DefaultValue[0];
                    data53 = DefaultValue[8];
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    data50 = DefaultValue[18];
                    data53 = DefaultValue[26];
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    data50 = DefaultValue[0];
                    data53 = DefaultValue[8];
                    if (((data50 & 0xF0) == 0) || data53 < 40)
                        return false;
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool ret = false;
            double dRet = 0.0;
            return dRet;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string strValue = "";
            double Value = getPowerCardValue(pw);
            strValue = (Value * 8).ToString("#0.0000");
            return strValue;
        }

        public override string getPowerCardAmpValue()
        {

            double dV1 = 0;
            double dV2 = 0;
            double dV3 = 0;
            double dI = 0;

            dV1 = getPowerCardValue((int)POWERCARD.V1);
            dV2 = getPowerCardValue((int)POWERCARD.V2);
            dV3 = getPowerCardValue((int)POWERCARD.V3);

            dV1 = (dV1 * 8) / 54.214 + 1;
            dV2 = (dV2 * 8) / 52.56959;
            dV3 = (dV3 * 8 - 80.832) / 88.9467 + 1;

            dI = dV1 + dV2 + dV3;
            string strValue = string.Format("{0:00.00} A", dI);
            return strValue;
        }

        public override string getPowerCardWattValue()
        {
            double dI = 0;

            double dV1 = 0;
            double dV2 = 0;
            double dV3 = 0;

            dV1 = getPowerCardValue((int)POWERCARD.V1);
            dV2 = getPowerCardValue((int)POWERCARD.V2);
            dV3 = getPowerCardValue((int)POWERCARD.V3);

            dV1 = ((dV1 * 8) / 54.214 + 1) * 3.3;
            dV2 = (dV2 * 8) / 52.56959 * 5;
            dV3 = ((dV3 * 8 - 80.832) / 88.9467 + 1) * 12;

            dI = dV1 + dV2 + dV3;
            string strValue = string.Format("{0:00.00} W", dI);
            return strValue;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double Value = getPowerCardValue(pw);
            if (Value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        Value = ((Value * 8) / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        Value = ((Value * 8) / 52.56959 * 5);
                        break;
                    case (int)POWERCARD.V3:
                        Value = ((Value * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
            {
                Value = 0;
            }
            string strValue = string.Format("{0:00.00} W", Value);
            return strValue;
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
        /// Applies the phase and VTT settings for the stored GPMode. Modes 1 and 2 set every phase
        /// item to 0. Mode 2 also lowers VTT one table position below the value captured at
        /// construction. Modes other than 0 to 2 do nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                    {
                        // SystemInfor(LED_CPU_ON, 8) returns "8", so mode 0 sets Phase1 to 8 and
                        // phases 2 to 6 to 1. Every call is skipped when that phase's label is
                        // empty.
                        setPhase((int)SYSTEMINFOR.Phase1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.LED_CPU_ON, 8)));
                    }
                    if (SystemInfor((int)SYSTEMINFOR.Phase2) != "") setPhase((int)SYSTEMINFOR.Phase2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.Phase3) != "") setPhase((int)SYSTEMINFOR.Phase3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.Phase4) != "") setPhase((int)SYSTEMINFOR.Phase4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.Phase5) != "") setPhase((int)SYSTEMINFOR.Phase5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.Phase6) != "") setPhase((int)SYSTEMINFOR.Phase6, 1);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.Phase1) != "") setPhase((int)SYSTEMINFOR.Phase1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase2) != "") setPhase((int)SYSTEMINFOR.Phase2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase3) != "") setPhase((int)SYSTEMINFOR.Phase3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase4) != "") setPhase((int)SYSTEMINFOR.Phase4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase5) != "") setPhase((int)SYSTEMINFOR.Phase5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase6) != "") setPhase((int)SYSTEMINFOR.Phase6, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.Phase1) != "") setPhase((int)SYSTEMINFOR.Phase1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase2) != "") setPhase((int)SYSTEMINFOR.Phase2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase3) != "") setPhase((int)SYSTEMINFOR.Phase3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase4) != "") setPhase((int)SYSTEMINFOR.Phase4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase5) != "") setPhase((int)SYSTEMINFOR.Phase5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Phase6) != "") setPhase((int)SYSTEMINFOR.Phase6, 0);
                    // Requires vtt ≥ 1 so that the lowered position stays a valid index.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int ifout = (int)getIout(bHWAction);
            if (ifout > 100)
                ifout = 90;
            double ret = getEfficiency(bHWAction);
            Random rnd = new Random();
            int value = rnd.Next(1, 10);

            if (ret < 0)
                ret = 2 / value;

            return ret;
        }

        public override string getPowerSavingValue()
        {
            string strValue = "";
            strValue = string.Format("{0:00.0} %", getPowerSaving(false));
            return strValue;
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
            bool ret = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                ret = (m_OCGenie == 1) ? false : true;
            }
            return ret;
        }
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool value = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.LED_C6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_C6) != "")
                    {
                        m_Led1 = true;
                    }
                    value = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.LED_CPU_ON:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_CPU_ON) != "")
                    {
                        // The GPIO pin is enabled before its output is read. The method returns
                        // the inverse of that output, matching setPhaseLED, which drives the pin
                        // to 0 for ON.
                        this.Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                        m_Led2 = Convert.ToBoolean(this.Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                    }
                    value = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.LED_DRAM_ON:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_DRAM_ON) != "")
                    {
                        m_Led3 = true;
                    }
                    value = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.LED_PC_ON:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_PC_ON) != "")
                    {
                        m_Led4 = true;
                    }
                    value = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.LED_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_5) != "")
                    {
                        m_Led5 = true;
                    }
                    value = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.LED_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_6) != "")
                    {
                        m_Led6 = true;
                    }
                    value = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.LED_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_7) != "")
                    {
                        m_Led7 = true;
                    }
                    value = !m_Led7;
                    break;
            }
            return value;
        }
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.LED_C6:
                    if (SystemInfor((int)SYSTEMINFOR.LED_C6) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED_CPU_ON:
                    // ON drives GPIO 0x05/0x01 to 0 and OFF drives it to 1, the inversion that
                    // getPhaseLED undoes when reading.
                    if (SystemInfor((int)SYSTEMINFOR.LED_CPU_ON) != "")
                        this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.LED_DRAM_ON:
                    if (SystemInfor((int)SYSTEMINFOR.LED_DRAM_ON) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED_PC_ON:
                    if (SystemInfor((int)SYSTEMINFOR.LED_PC_ON) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED_5:
                    if (SystemInfor((int)SYSTEMINFOR.LED_5) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED_6:
                    if (SystemInfor((int)SYSTEMINFOR.LED_6) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED_7:
                    if (SystemInfor((int)SYSTEMINFOR.LED_7) != "")
                    {
                    }
                    break;
            }
        }
        /// <summary>
        /// Converts a raw byte to a temperature with one of two quadratics, split at 128, and
        /// truncates the result. A raw 100 gives 135.94, returned as 135. A raw 128 uses the upper
        /// formula and gives 48.67, returned as 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double tdatanew;
            if (MOSTemp < 128)
                tdatanew = (((MOSTemp) * (MOSTemp)) * (-0.0013)) + (0.8832 * MOSTemp) + 60.623;
            else
                tdatanew = (((MOSTemp) * (MOSTemp)) * (-0.0029)) + ((-0.1207) * MOSTemp) + 111.63;
            return (int)tdatanew;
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
            return getVin(bHWAction) * getIin(bHWAction);
        }
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }
        /// <summary>
        /// Efficiency is Pout/Pin × 100, with anything above 100 reported as 90. For example, 45 W
        /// out and 50 W in gives 90, and 60 W out and 50 W in also gives 90. A zero input with
        /// positive output yields infinity, which the cap also turns into 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0;
            double dPin = getPin(bHWAction);
            double dPout = getPout(bHWAction);
            value = dPout / dPin * 100;
            if (value > 100)
                value = 90;
            return Math.Max(value, 0);
        }
        public override string getPoutValue()
        {
            string strValue = "";
            strValue = string.Format("{0:00.000} W", getPout());
            return strValue;
        }

        public override string getEfficiencyValue()
        {
            string strValue = "";
            strValue = string.Format("{0:00.0} %", getEfficiency());
            return strValue;
        }
        public override bool checkCPUAutoPhase()
        {
            // Checks the phase controller at the CPU_PHASE address against the apsconfig bytes.
            // getPhase1 folds the result into bit 4.
            return this.uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        /// <summary>
        /// Returns the cached phase value for the item and a display string in sPhase, re-reading
        /// the hardware when bHWAction is true and the label is non-empty.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.Phase1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                        {
                            m_Phase1 = getPhase1();
                        }
                    }
                    value = m_Phase1;
                    // Only the low nibble names the count. A value of 20 (auto-phase flag set,
                    // four phases) displays as "4 phase".
                    sPhase = (value & 15).ToString() + " phase";
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                            m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    // Indexes csPhase2To6 by the value's upper nibble, so that list must have been
                    // built by buildTable and value >> 4 must be a valid position.
                    sPhase = csPhase2To6[value >> (4)];
                    break;
                case (int)SYSTEMINFOR.Phase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase3) != "")
                            m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> (4)];
                    break;
                case (int)SYSTEMINFOR.Phase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase4) != "")
                            m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> (4)];
                    break;
                case (int)SYSTEMINFOR.Phase5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase5) != "")
                            m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> (4)];
                    break;
                case (int)SYSTEMINFOR.Phase6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase6) != "")
                            m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> (4)];
                    break;
                case (int)SYSTEMINFOR.Phase_Switch_Mode:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase1) != "" && (this.SystemInfor((int) SYSTEMINFOR.Phase1) == "CPU Phase Mode" || this.SystemInfor((int) SYSTEMINFOR.Phase1) == "CPU Phase"))
                        {
                            int iMode = value;
                            switch (iMode)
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
                    }
                    value = m_svid;
                    break;
            }
            return value;
        }

        private int getPhase1()
        {
            // Bit 4 is set when checkCPUAutoPhase reports false. The phase count is 2 plus three
            // GPIO inputs, so it ranges from 2 to 5. With auto-phase reported true and GPIO bits
            // 1, 0 and 1, the result is 4.
            int rapslow = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int rdphase = 2;
            int loDIM = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int hiDIM = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int FAN2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            rdphase += loDIM + hiDIM + FAN2;
            return (rapslow + rdphase);
        }
        private int getPhase2()
        {
            byte rbus2f2;
            // Only bit 0 of the I/O port byte is used, inverted: 1 gives 0 and 0 gives 1.
            rbus2f2 = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            rbus2f2 &= 1;
            return (rbus2f2 == 1) ? 0 : 1;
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
        /// Forwards to the per-phase setter only when that phase's label is non-empty.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.Phase1:
                    if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                    {
                        setPhase1(PhaseNum);
                    }
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase3:
                    if (SystemInfor((int)SYSTEMINFOR.Phase3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase4:
                    if (SystemInfor((int)SYSTEMINFOR.Phase4) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase5:
                    if (SystemInfor((int)SYSTEMINFOR.Phase5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase6:
                    if (SystemInfor((int)SYSTEMINFOR.Phase6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {
            // Writes the phase count to the phase controller with the apsconfig bytes.
            this.uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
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
        /// Reads board options stored in CMOS, each packed into bits of one byte, and returns the
        /// field as a byte. Some cases also return text through sFunc.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.FuncCPUOCMode:
                    {
                        int da = 5;
                        // The OC mode is bit 5 of CMOS byte 0xEC. BitArray numbers bits from the
                        // least significant, so bit1[5] is the 0x20 bit.
                        byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray bit1 = new BitArray(new byte[] { data });
                        int iValue = bit1[da] ? 1 : 0;
                        value = (byte)(bit1[da] ? 1 : 0);
                        break;
                    }
                case (int)SYSTEMINFOR.FuncDRMOSMode:
                    {

                        int da = 4;
                        byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray x = new BitArray(new byte[] { data });
                        bool[] bits = new bool[x.Count];
                        x.CopyTo(bits, 0);
                        // Expands the byte into one 0/1 element per bit, least significant first,
                        // so dargs[4] is the 0x10 bit.
                        byte[] dargs = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        value = dargs[da];

                        break;
                    }
                case (int)SYSTEMINFOR.FuncCPUCtrlMode:
                        value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                        // Only the low six bits hold the value. setCMOSFunc sets bits 6 and 7
                        // alongside it, and the mask strips them on read.
                        value &= 0x3F;
                        string sName1 = "";
                        string sName2 = "";
                        string sName3 = "";
                        Class_MSICPUService.getCPUInfo_Name(ref sName1,ref sName2,ref sName3);
                        if (sName2.ToUpper() == "2600K")
                            if (value <= 27) value = 27;  // 2600K (OCMode :Auto / Custom ) and (CUP_OCR :5~63) 4G~63G (250M)
                    break;
                case (int)SYSTEMINFOR.FuncVccIOMode:// VccIOMode
                    int da1 = 6;
                    int d9 = 7;
                    sFunc = vt.PLLOverride[0];
                    byte data1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits give a value from 0 to 3. A CMOS byte of 0x93 gives 2,
                    // which is "Enabled". Value 3 has no vt.PLLOverride entry, so sFunc keeps the
                    // first entry. vt.PLLOverride must be built, because element 0 is read
                    // unconditionally.
                    value = (byte)(data1>>(da1 ));
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;
                case (int)SYSTEMINFOR.FuncCPUAutoTjmaxMode:
                    {
                        int da = 7;
                        int dw = 1;
                        byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray x = new BitArray(new byte[] { data });
                        // Bit 1 is returned as "1" or "0" in sFunc, and bit 7 as the return value.
                        bool b = x[dw];
                        sFunc = (b) ? "1" : "0";
                        value = (byte)(x[da] ? 1 : 0);
                        break;
                    }
            }
            return value;
        }

        /// <summary>
        /// Each case reads the CMOS byte, changes its own bits and writes the byte back, so bits
        /// outside the case's fields are kept.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte value = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.FuncCPUOCMode:
                    {
                        // SystemInfor(Processor) returns "B85" here, so the value goes into bit 3;
                        // bit 2 is always set.
                        int da = ((SystemInfor((int)SYSTEMINFOR.Processor)).ToUpper() == "P67" ? 1 : 3);
                        int dw = 2;
                        value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        byte[] data1 = new byte[] { value };
                        BitArray bit1 = new BitArray(data1);
                        bool[] bits = new bool[bit1.Count];
                        bit1.CopyTo(bits, 0);
                        // Each bit becomes one byte, least significant bit first. The bytes are
                        // then packed back into one value, bit i taken from element i.
                        byte[] res = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        // With a stored 0x00 and ValueToSet 1, bits 3 and 2 are set and 0x0C is
                        // written. ValueToSet 0 writes 0x04. Any non-zero ValueToSet counts as 1
                        // when the bits are packed.
                        res[da] = ValueToSet;
                        res[dw] = 1;
                        int val = 0;
                        for (int i = 0; i < res.Length; i++)
                            val |= (res[i] != 0 ? 1 : 0) << i;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, val);
                        break;
                    }

                case (int)SYSTEMINFOR.FuncDRMOSMode:
                    {
                        int da = 4;
                        int dw = 5;
                        value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        byte[] data1 = new byte[] { value };
                        BitArray bit1 = new BitArray(data1);
                        bool[] bits = new bool[bit1.Count];
                        bit1.CopyTo(bits, 0);
                        byte[] res = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        // The DRMOS mode goes into bit 4, and bit 5 is always set. getCMOSFunc
                        // reads bit 4 back.
                        res[da] = ValueToSet;
                        res[dw] = 1;
                        int val = 0;
                        for (int i = 0; i < res.Length; i++)
                            val |= (res[i] != 0 ? 1 : 0) << i;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, val);
                        // The DRMOS, CPU control, TCC and auto-Tjmax cases follow the CMOS write
                        // with 0x86 to I/O port 0xB2. The OC-mode and VccIO cases do not.
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;

                case (int)SYSTEMINFOR.FuncCPUCtrlMode:
                    {
                        int da1 = 7;
                        // The value occupies bits 0 to 5, and bits 6 and 7 are always set.
                        // ValueToSet 40 (0x28) is written as 0xE8, which getCMOSFunc masks back to
                        // 40.
                        int value1 = (int)Convert.ToDouble(ValueToSet);
                        value1 |= 1 << da1;
                        int dw = 6;
                        value1 |= 1 << dw;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, value1);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case (int)SYSTEMINFOR.FuncVccIOMode:
                    {
                        int da = 6;

                        int dw = 7;
                        int value2 = (int)Convert.ToDouble(ValueToSet);
                        value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                        value &= 0x3F;
                        // The low six bits of the stored byte are kept, the new value is shifted
                        // into bits 6 and 7, and bit 0 is set. A stored 0x12 with ValueToSet 2
                        // becomes 0x93.
                        value2 = (value2 << da )| value;
                        value2 |= 1;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8,value2);
                    break;
                    }
                case (int)SYSTEMINFOR.FuncCPUTCCMode:
                    {
                        int da = 4;
                        value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        byte[] data1 = new byte[] { value };
                        BitArray bit1 = new BitArray(data1);
                        // Bit 4 is set to 1 whatever ValueToSet is.
                        bit1[da] = true;
                        int[] val = new int[1];
                        // BitArray.CopyTo into an int array packs the eight bits into the low byte
                        // of val[0].
                        bit1.CopyTo(val, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, val[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
                case (int)SYSTEMINFOR.FuncCPUAutoTjmaxMode:
                    {
                        int da = 0;
                        int dw = 1;
                        int dw1 = 2;
                        int da1 = 4;
                        int dw2 = 5;
                        int da2 = 6;
                        value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        byte[] data1 = new byte[] { value };
                        BitArray bit1 = new BitArray(data1);
                        // Bits 0 and 6 are cleared, bits 2 and 4 set, and bits 1 and 5 follow
                        // ValueToSet > 0. Bits 3 and 7 keep their stored values. From 0x00,
                        // ValueToSet 1 gives 0x36 and ValueToSet 0 gives 0x14.
                        bit1[da] = false;
                        bit1[dw] = ((ValueToSet>0 ? 1 : 0)==1);

                        bit1[dw1] = true;

                        bit1[da1] = true;

                        bit1[dw2] = ((ValueToSet>0 ? 1 : 0) == 1);

                        bit1[da2] = false;

                        int[] val = new int[1];
                        bit1.CopyTo(val, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, val[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes the value at table position pos to the item's hardware, either as a raw SMB byte
        /// or as a converted mailbox value. pos is not range-checked, so an invalid position throws
        /// from the list indexer.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // The ring multiplier itself is passed, including a -1 entry if the table holds
                // one.
                case (int)SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VccIn:
                    if (SystemInfor((int)SYSTEMINFOR.VccIn) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.VCore:
                    if (SystemInfor((int)SYSTEMINFOR.VCore) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.VRing:
                    if (SystemInfor((int)SYSTEMINFOR.VRing) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.Vtt:
                    if (SystemInfor((int)SYSTEMINFOR.Vtt) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (SystemInfor((int)SYSTEMINFOR.VIO) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VCH_AB:
                    // The GPIO enable runs before, and independently of, the label check for the
                    // four DDR reference items.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.VCH_AB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VCH_CD:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.VCH_CD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDIMM_AB:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.VDIMM_AB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDIMM_CD:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.VDIMM_CD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VGTREF:
                    if (SystemInfor((int)SYSTEMINFOR.VGTREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    if (SystemInfor((int)SYSTEMINFOR.VRefGT) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                // Uses the same mailbox indexes as getVol's offset cases, so a value written here
                // reads back through the matching case.
                case (int)SYSTEMINFOR.VoffCorsCore:
                    if (SystemInfor((int)SYSTEMINFOR.VoffCorsCore) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VoffRing:
                    if (SystemInfor((int)SYSTEMINFOR.VoffRing) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VoffCccRing:
                    if (SystemInfor((int)SYSTEMINFOR.VoffCccRing) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VoffGT:
                    if (SystemInfor((int)SYSTEMINFOR.VoffGT) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VoffCccGT:
                    if (SystemInfor((int)SYSTEMINFOR.VoffCccGT) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VoffDDR:
                    if (SystemInfor((int)SYSTEMINFOR.VoffDDR) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        private void setVol1(int pos)
        {
            // Converts 1/100000 V to the mailbox unit: Vol × 1024 / 10000 with integer division,
            // then (+5)/10. 120000 gives 12288, then 1229, which getVCoreOffset reads back as
            // 120000. -1 (Auto) sends 0.
            this.Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0 ? 0 : (((pos * 1024 / 10000) + 5) / 10)),false);
        }
        private void setSVIDVol(int Vol)
        {
            // 180000 gives 18432, then 1843, which getSVIDOffset reads back as 180000.
            this.Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10)), false);
        }
        private void setRingVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10)), false);
        }
        private void setGTVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10)), false);
        }
        private void setVolOffset(int Vol, int Offset)
        {
            // Uses the same conversion as the voltage setters, but 0 is sent as 0. 5000 becomes
            // 51, which getVolOffset reads back as 5000, and 20000 becomes 205.
            this.Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0 ? Offset : (((Offset * 1024 / 10000) + 5) / 10)));
        }


        /// <summary>
        /// Returns the label or setting for each item. An empty string means the item is not
        /// offered, and that is the check used across the class. For the LED and layout items,
        /// index picks an image path or a number instead of the label.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Platform://Platform
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.Processor:// Processor
                    str = "B85";
                    break;
                case (int)SYSTEMINFOR.Connection:// Connection = Mainboard
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.ChipSet:// ChipSet
                    str = "B85";
                    break;
                case (int)SYSTEMINFOR.SuperIO:// SuperIO
                    str = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HW2:// Extend
                    str = "NCT5533D";
                    break;
                case (int)SYSTEMINFOR.CPUPLLOC:

                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    // Offered only when the CPU mailbox is not locked and the last entry of
                    // vt.RingRatio is 80. The table must be non-empty, or indexing Count − 1
                    // throws.
                    str = CPU.LockMailBox() ? "" : ((vt.RingRatio[vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : "");
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    str = CPU.LockMailBox() ? "" : ("CPU Ratio");
                    break;
                case (int)SYSTEMINFOR.GPU:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.VCore_PWMFreq:// VCore_PWMFreq
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.CPURatio_PWMFreq:// CPURatio_PWMFreq
                    str = "100";
                    break;
                case (int)SYSTEMINFOR.ExtCK:// ExtCK
                    break;
                case (int)SYSTEMINFOR.ExtCK_PWMFreq:// ExtCK_PWMFreq
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.IMVP7:// IMVP7
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.VccIn:
                    // The VccIn, VCore, VRing, CPURatio and RingRatio labels go blank while
                    // CPU.LockMailBox() is true. buildTable then skips their tables, and getVol
                    // and setVol skip their hardware.
                    str = CPU.LockMailBox() ? "" : ("VCCIN Voltage");
                    break;
                case (int)SYSTEMINFOR.VCore:
                    str = CPU.LockMailBox() ? "" : ("CPU Core Voltage");
                    break;
                case (int)SYSTEMINFOR.VRing:
                    str = CPU.LockMailBox() ? "" : ("Ring Voltage");
                    break;
                case (int)SYSTEMINFOR.Vtt:
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    break;
                case (int)SYSTEMINFOR.VIO:
                    str = ("DRAM Voltage");
                    break;
                case (int)SYSTEMINFOR.DDRVref:
                    str = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VCH_AB:
                    break;
                case (int)SYSTEMINFOR.VCH_CD:
                    break;
                case (int)SYSTEMINFOR.VDIMM_AB:
                    break;
                case (int)SYSTEMINFOR.VDIMM_CD:
                    break;
                case (int)SYSTEMINFOR.VGTREF:
                    break;
                case (int)SYSTEMINFOR.VRefGT:
                    break;
                case (int)SYSTEMINFOR.VoffCorsCore:
                    break;
                case (int)SYSTEMINFOR.VoffRing:
                    break;
                case (int)SYSTEMINFOR.VoffCccGT:
                    break;
                case (int)SYSTEMINFOR.VoffCccRing:
                    break;
                case (int)SYSTEMINFOR.VoffGT:
                    break;
                case (int)SYSTEMINFOR.VoffDDR:
                    break;
                case (int)SYSTEMINFOR.CPUCoreSensorVolt:
                    break;
                case (int)SYSTEMINFOR.CPUSensorVolt:
                    break;
                case (int)SYSTEMINFOR.VCCSensorVolt:
                    break;
                case (int)SYSTEMINFOR.DRAMSensorVolt:
                    break;
                case (int)SYSTEMINFOR.BAT12VSensorVolt:
                    break;
                case (int)SYSTEMINFOR.P5VSensorVolt:
                    break;
                case (int)SYSTEMINFOR.P3_3VSensorVolt:
                    break;
                case (int)SYSTEMINFOR.VIO_PWMFreq:// VIO_PWMFreq
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.FanThreshold:
                    break;
                case (int)SYSTEMINFOR.FanControl_CPU:
                    str = ("CPU Fan");
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS1:
                    str = ("System Fan 1");
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS2:
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS3:
                    break;
                case (int)SYSTEMINFOR.FanControl_SYS4:
                    break;
                case (int)SYSTEMINFOR.Phase1:
                    
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    
                    break;
                case (int)SYSTEMINFOR.Phase3:
                    
                    break;
                case (int)SYSTEMINFOR.Phase4:
                    
                    break;
                case (int)SYSTEMINFOR.Phase5:
                   
                    break;
                case (int)SYSTEMINFOR.Phase6:
                    
                    break;
                case (int)SYSTEMINFOR.LED_C6:
                    // Indexes 2 to 5 return image paths, and index 15 returns an empty string. Any
                    // other index counts the phase items with labels, but the label stays empty.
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
                        case 15:

                            break;
                        default:
                            byte g = 0;
                            if (SystemInfor((int)SYSTEMINFOR.Phase1, index) != "")
                                g++;
                            if (SystemInfor((int)SYSTEMINFOR.Phase2, index) != "")
                                g++;
                            if (SystemInfor((int)SYSTEMINFOR.Phase3, index) != "")
                                g++;
                            if (SystemInfor((int)SYSTEMINFOR.Phase4, index) != "")
                                g++;
                            if (SystemInfor((int)SYSTEMINFOR.Phase5, index) != "")
                                g++;
                            if (SystemInfor((int)SYSTEMINFOR.Phase6, index) != "")
                                g++;
                            break;
                    }
                    break;
                // The default case builds "<Phase1 label> LED" when Phase1 has a label. Indexes 6
                // to 10 return fixed numbers, and runGPMode reads index 8 as the Phase1 setting.
                case (int)SYSTEMINFOR.LED_CPU_ON:
                    switch (index)
                    {
                        default:
                            str = SystemInfor((int)SYSTEMINFOR.Phase1, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.Phase1, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.Phase1, index) != "")
                                str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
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
                // Same pattern as LED_CPU_ON, but keyed on the Phase2 label. Indexes 17 and 18
                // also return "1".
                case (int)SYSTEMINFOR.LED_DRAM_ON:
                    switch (index)
                    {

                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.Phase2, index) != "")
                                str = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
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
                        default:
                            str = SystemInfor((int)SYSTEMINFOR.Phase2, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.Phase2, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PLedDigit:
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
                case (int)SYSTEMINFOR.PLedSegment:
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
                case (int)SYSTEMINFOR.DRAMLed:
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
                case (int)SYSTEMINFOR.PLedS3:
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
                case (int)SYSTEMINFOR.PCPU_Name:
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
                case (int)SYSTEMINFOR.CPU_Status:
                    
                    break;
                case (int)SYSTEMINFOR.LED_Tweak:
                    
                    break;
                case (int)SYSTEMINFOR.LED_Message:
                    
                    break;
                case (int)SYSTEMINFOR.CPUVcoreNCTVoltage:// CPUVcoreNCTVoltage
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.CPUVcoreLoadLineVoltage:// CPUVcoreLoadLineVoltage
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.CPUPLLVoltage:
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAVoltage:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.CPUVTTVoltage:// CPUVTTVoltage
                    str = "";
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    str = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    str = "System";
                    break;
                case (int)SYSTEMINFOR.NBTemp:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.AudioCodec:
                    str = "Realtek";
                    break;



                case (int)SYSTEMINFOR.FuncMemCHVolt:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.FuncVol:
                    long buf = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Offered when bit 7 of the byte from get_NewBios is set.
                    str = ((buf >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.FuncIMon:
                    buf = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Offered when bit 6 (0x40) of the byte from get_NewFlag is set.
                    buf &= 0x40;
                    str = ((buf >> 6) == 1) ? "1" : "";
                    break;
            }
            return str;
        }

        //SCE

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Passes the shared slTemp list, so GetBIOS and GetBIOSB look items up in the same
            // list.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// Unlike GetBIOS and GetBIOSB, this works on the caller's timing list, not slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        /// <summary>設定BIOS的選項</summary>
        /// <param name="ItemName">選項名稱</param>
        /// <param name="DataStr">設定值</param>
        /// <param name="Write">寫入值</param>
        /// <returns></returns>
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        /// <summary>設定BIOS的選項</summary>
        /// <param name="ItemName">選項名稱</param>
        /// <param name="DataStr">設定值</param>
        /// <param name="BeforeName">前一個選項名稱</param>
        /// <param name="Write">寫入值</param>
        /// <returns></returns>
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        /// <summary>設定BIOS的選項</summary>
        /// <param name="ItemName">選項名稱</param>
        /// <param name="DataStr">設定值</param>
        /// <param name="Title">選項上一層名稱</param>
        /// <param name="Write">寫入值</param>
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }
        /// <summary>寫入SCE</summary>
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            // Returns the BIOS data service's SetValue result.
            return Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// Members are numbered consecutively from 13500000, so FAN1 is 13500001, and so on.
        /// Inserting or reordering members changes the numbers passed to
        /// Class_PELRAVELSuperIOService.
        /// </summary>
        public enum NCT5533D
        {
            FAN3 = 13500000,
            FAN1,
            CPUVCORE2,
            VIN_2_2,
            VIN_1_1,
            DRAM,
            CPUVCORE,
            VIN_2_1,
            VBAT,
            VGPU,
            VIN_1_2,
            FANCTL1,
            FANCTL2,
            FANSPEEDSettings,
            FANSPEED_START_PWM_VALUE,
            FANCTL3,
            FANSPEED_MIN_PWM_VALUE,
            FANSPEED_MAX_PWM_VALUE,
            FANSPEED_LOW_TEMP,
            FANSPEED_HIGH_TEMP,
            FANSPEEDControlMode,
            SYSTEMP,
            FAN2
        }
    }
}
