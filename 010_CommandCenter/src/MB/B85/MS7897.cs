/*
 * Implements the Mainboard contract for one board. The constructor fills lookup tables of
 * selectable ratios, voltages and fan settings. The getters and setters then translate between
 * table positions and hardware registers, through service objects for CPU mailbox and MSR access,
 * SMBus bytes, Super I/O fan and sensor registers, CMOS and BIOS data. Most getters cache the last
 * reading in a field and touch hardware only when bHWAction is true. SystemInfor acts as the
 * feature switch: a non-empty string means an item exists, and builders, readers and writers test
 * it first. Fan writers raise bsetFanControl, so fan readers wait or keep their cached values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.B85
{
    /// <summary>
    /// Voltage fields and tables in this class use units of 1/100000 V (VOLT_UNIT), so 135000
    /// stands for 1.35 V. A table entry of -1 is the Auto choice that getVolCount displays as
    /// "Auto".
    /// </summary>
    class MS7897 : Mainboard
    {
        /// <summary>
        /// Slave-address and register pairs that setVol hands to the SMBus service, plus the
        /// address the phase controller is driven at. getVol reads the same pairs back by literal
        /// value, for example 0x20 and 0x01 for item 10.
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
            VOL4_SLV = 0x20, //4 31
            VOL4_PORT = 0x01,
            VOL5_SLV = 0x20, //5 80
            VOL5_PORT = 0x02,
            VOL6_SLV = 0x26, //6 BB
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x26, //7 C6
            REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x26, //8 4D
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x28, //9 13
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28, //10 C6
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            CPU_PHASE = 0x8A, //11 1A
            POWER_METER = 0xB4, //187 4C
            POWERGEN = 0x00, //5C
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A, //0x18 59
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
            DRMOS10 = 0x1A,
        }
        /// <summary>
        /// Channel numbers passed to getPowerCardValue by the power-card amp and watt getters.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }
        /// <summary>
        /// Warning limits in table units. IsWarningLevel flags an entry at or above the Upper
        /// value, and getWarningLevel turns the Upper value into a table position. FSB is the only
        /// item checked against both bounds.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 230000,
            Vol1_Lower = 000000,
            Vol2_Upper = 130000,
            Vol2_Lower = 000000,
            Vol3_Upper = 120000,
            Vol3_Lower = 000000,
            Vol4_Upper = 130000,
            Vol4_Lower = 000000,
            Vol5_Upper = 180000,
            Vol5_Lower = 000000,
            Vol6_Upper = 180000,
            Vol6_Lower = 000000,
            RefVol_Upper = 80000,
            RefVol_Lower = 000000,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 000000,
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000000,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000000,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000000,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000000,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000000,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000000,
        }

        /// <summary>
        /// Also serves as the case label 0 in getVol, where it returns the GPU ratio position
        /// rather than a voltage.
        /// </summary>
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor from table units to volts: getVol returns 135000 / 100000 = 1.35, and
        /// getVolCount prints "1.3500".
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Last voltage setting per item in 1/100000 V. getVol refreshes these only when bHWAction
        /// is true and the item exists; every other call returns the cached values.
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
        /// <summary>
        /// Cached offsets from getVolOffset, already converted from raw mailbox units to 1/100000
        /// V.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;
        /// <summary>
        /// GPU frequency from getVol item 1, stored pre-multiplied by VOLT_UNIT so that the common
        /// division at the end of getVol cancels it.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw Super I/O readings for getVol items 39 to 45. getVol multiplies them by 100 before
        /// the final division by VOLT_UNIT, so the net scale is 1/1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        /// <summary>
        /// Cached indicator states for getPhaseLED, which returns each one negated.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Hardware access services, created once by the constructor and used for the lifetime of
        /// the object.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Memory timing helper built from the comm, SMBus, Super I/O and BIOS services.
        /// DelayLoading fills its range table after construction.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;

        /// <summary>
        /// CPU helper that builds the GPU, ring, CPU ratio and FSB tables. It also answers
        /// LockMailBox, which SystemInfor uses to hide the mailbox-based items.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase controller driver. checkCPUAutoPhase and setPhase1 call it with the CPU_PHASE
        /// address and the apsconfig bytes.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Sensor voltages in volts, cached by the get...SensorVolt methods.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        /// <summary>
        /// Cached ratios. The CPU and ring fields are each shared by two getters, so each holds the
        /// value from whichever getter last read hardware.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// Cached temperatures in degrees and fan speeds in rpm. getTemp and the fan getters return
        /// these when no hardware read happens.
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
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Power-stage readings used by getIin, getIout, getVin and getVout. Each is clamped at
        /// zero on return and then combined by getPin, getPout and getEfficiency.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        /// <summary>
        /// Cached phase codes from getPhase. The low nibble holds a phase count, used for item
        /// CPUPHASE, and the high nibble indexes csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0; // 0:auto; 2:disable, not support enable.

        // mod1 - perform, mod2 - auto-oc, mod3 - normal
        int GPMode = 0;
        int OCMode = 0;

        /// <summary>
        /// Table position of the VTT voltage item found by the constructor, and the item number it
        /// belongs to. Both stay -1 when no item from 7 to 12 has VTT in its name, and runGPMode
        /// writes only when both are set.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        /// <summary>
        /// Display label lists filled once by buildTable and copied out by getVolCount. getPhase
        /// also indexes csPhase2To6 directly.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed phase-controller bytes. buildPhaseLimit fills apslimit. buildPhaseConfig fills
        /// apsconfig, which is passed on every phase-controller call.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan rpm limits. The list starts empty, so getFanLimit and setFanLimit throw
        /// ArgumentOutOfRangeException until initFanLimit has added its five entries.
        /// </summary>
        private List<int> FanLimit = new List<int>() { }; // cpu, sys1, sys3, sys2, sys5, sys4
        /// <summary>
        /// Default Super I/O values loaded in the constructor. The default fan getters read fixed
        /// indexes up to 0x2F, so the list must hold at least 48 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>() { };
        /// <summary>
        /// Scratch list that the core ratio and frequency fallbacks clear and refill.
        /// </summary>
        private List<int> TurboRatio = new List<int>() { };
        /// <summary>
        /// Working list passed by reference to the BIOS service on every GetBIOS and GetBIOSB call.
        /// </summary>
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id and revision as stored by setMBID; this class only keeps and returns them.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";

        /// <summary>
        /// True while setFanControl or setFanTempControl is writing. getFanControl and
        /// getFanTempControl wait in 50 ms steps until it clears. Meanwhile the CPU fan getter and
        /// the first three system fan getters keep their cached rpm.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Construction order matters. The comm service comes first because the CPU and timing
        /// helpers take it. The CPU helper must exist before the parallel table build calls it. The
        /// VTT scan needs the voltage tables already built.
        /// </summary>
        public MS7897(string _sMB)
        {
            sMB = _sMB;

            // Inherited field, assigned here before anything that receives it. It later serves the
            // memory, MSR, I/O port and CMOS access in this class.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL","Z87",0,0,1,0,0,92,90,2);

            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // The timing helper receives the chipset string that SystemInfor returns for the
            // CHIPSET item.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService,
                Class_MSISMBService,
                Class_PELRAVELSuperIOService,
                Class_MSIBIOSDataService,
                SystemInfor((int)SYSTEMINFOR.CHIPSET), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Parallel.For covers items 0 to 60, because the upper bound 61 is exclusive. Each
            // item number writes only its own table or label list, so items can build
            // concurrently. Switch cases whose value lies above 60 are not built here.
            int i1 = 0;
            int i2 = 61;
            Parallel.For(i1, i2
                , (i) =>
            {
                // Logs the item name for each index before building it; the log lines can appear
                // in any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}",((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Finds the item from 7 to 12 whose name contains VTT, keeping the last one if several
            // match. Its current table position is stored in vtt through the pos1 argument of
            // getVol.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            //Build Phase
            buildPhaseLimit();
            buildPhaseConfig();

            //Build DefaultValue
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Fills the timing range table separately from construction; the constructor does not call
        /// it.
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

        /// <summary>
        /// Fixed list of five phase limit bytes. The constructor calls it once; a second call would
        /// append another five.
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
        /// Fixed configuration bytes handed to the phase controller by checkCPUAutoPhase and
        /// setPhase1.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five limits of 1000 rpm. Calling it twice yields ten entries, and getFanLimit
        /// keeps using the first five.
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
        /// fanid must lie between 0 and the list size minus one; otherwise List indexing throws.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #region HW - get
        /// <summary>
        /// Timing codes 0 and 0x51 come from the board's timing helper and all other codes from the
        /// generic DDR service. Both fill the caller's lists.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if ((Timing == 0x51) || (Timing == 0))
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Reads the value for one channel through the timing helper and returns it as text.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string val = "";
            val = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return val;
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
        /// Reads a 32-bit memory-mapped register. Bits 0 to 3 give the DRAM ratio, returned through
        /// ratio, and bit 4 picks between two multipliers of the base clock. The result is
        /// truncated to an integer.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int mem = 0;

            mem = Class_PELRAVELCommService.readMemory(0xFED15E00); //get DRAM ratio
            int mem1 = (mem & 0x10) >> 4; //bit 4 for blck/3
            mem &= 0x0F;
            ratio = mem;

            // With bit 4 clear the step is 2 × 1.3333: ratio 8 at blck 100 gives (8 × 2 × 13333 +
            // 5) × 100 / 10000 = 2133. With bit 4 set the same ratio gives 8 × 2 × 100 = 1600.
            if (mem1 == 0)
                mem = (int)Convert.ToDouble((mem * 2 * 13333 + 5) * (blck) / 10000);
            else
                mem = (int)Convert.ToDouble((mem * 2 * 10000) * (blck) / 10000);

            return mem;
        }
        #endregion

        /// <summary>
        /// Both factors are truncated before multiplying, so a clock of 100.4 and a multiplier of
        /// 35.5 give 100 × 35 = 3500. The multiplier is the cached field, which stays 0 until a
        /// multiplier getter has read hardware.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int value = (int)getCPUClock() * (int)getCPUMutilper();

            return value;
        }

        /// <summary>
        /// Reads hardware only when asked. m_CPUMutilper is shared with getCPUsetMutilper, so
        /// without bHWAction this returns whichever of the two read last.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper(); //bit 31:24, bit 28
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// m_RingMutilper is shared with getRingMutilper, so the cached value comes from whichever
        /// of the two read hardware last.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper(); //bit 31:24, bit 29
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
        /// Writes the command word to MSR 0x150, then reads the same MSR straight back and keeps
        /// the low 8 bits of the result as the ratio. A returned 0x00000016 gives 22.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 eax = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                int mul = (int)Class_PELRAVELCommService.readMSR(0x150, ref eax);
                m_GTMutilper = (mul & 0xFF);
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Looks up a stored default by key name. The same lookup with other keys serves the ring
        /// default, the mailbox ratio and the per-core limits.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float fvalue = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref fvalue);
            return fvalue;
        }

        public override float getDefaultRingMutilper()
        {
            float fvalue = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref fvalue);
            return fvalue;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper(); //bit 31:24, bit 28
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float fvalue = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref fvalue);
            return fvalue;
        }

        /// <summary>
        /// Appends one default ratio limit per core, using the keys Core1Raiolimit, Core2Raiolimit
        /// and so on. It does not clear the caller's list, and it refreshes m_CoreNo along the way.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float fvalue = 0;
            int CoreNo = 0;
            int ThrNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThrNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", (i + 1)), ref fvalue);
                value.Add(fvalue);
            }
        }

        /// <summary>
        /// Always queries the CPU service, whatever bHWAction is, and caches the counts.
        /// getCoreTemperature, the turbo-ratio methods, setCoreCPUMutilper and setCPUlimit all use
        /// m_CoreNo, which is 0 until this has run.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo,
            bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Fills TurboRatioLimit with limits for m_CoreNo cores and returns the maximum as an
        /// unsigned value.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit,
            bool bIsP67 = true, bool bHWAction = false)
        {
            int maxTurboRatioLimit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref maxTurboRatioLimit, ref TurboRatioLimit, bHWAction);
            return (uint)maxTurboRatioLimit;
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
        /// Uses the live ratios from the clock service when it returns a non-empty list whose first
        /// entry is not negative. Otherwise it rebuilds the list from the turbo ratio limits read
        /// from hardware, taking entries in core order up to index 7.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> ratioList = new List<double>();

            ratioList = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if ((ratioList.Count == 0) || (ratioList[0] < 0))
            {
                ratioList.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // Each index is read only when iCoreNo is larger than it, except index 5, which is
                // guarded by the list size. A limit list shorter than iCoreNo throws.
                if (iCoreNo > 0)
                {
                    ratioList.Add(TurboRatio[0]);
                }
                if (iCoreNo > 1)
                {
                    ratioList.Add(TurboRatio[1]);
                }
                if (iCoreNo > 2)
                {
                    ratioList.Add(TurboRatio[2]);
                }
                if (iCoreNo > 3)
                {
                    ratioList.Add(TurboRatio[3]);
                }
                if (iCoreNo > 4)
                {
                    ratioList.Add(TurboRatio[4]);
                }
                if (TurboRatio.Count > 5)
                {
                    ratioList.Add(TurboRatio[5]);
                }
                if (iCoreNo > 6)
                {
                    ratioList.Add(TurboRatio[6]);
                }
                if (iCoreNo > 7)
                {
                    ratioList.Add(TurboRatio[7]);
                }
            }

            return ratioList;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, except that each turbo limit is multiplied by the
        /// base clock from getCPUClock. A limit of 39 at a clock of 100 gives 3900.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> freqList = new List<double>();

            freqList = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if ((freqList.Count == 0) || (freqList[0] < 0))
            {
                freqList.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                {
                    freqList.Add(TurboRatio[0] * getCPUClock(true));
                }
                if (iCoreNo > 1)
                {
                    freqList.Add(TurboRatio[1] * getCPUClock());
                }
                if (iCoreNo > 2)
                {
                    freqList.Add(TurboRatio[2] * getCPUClock());
                }
                if (iCoreNo > 3)
                {
                    freqList.Add(TurboRatio[3] * getCPUClock());
                }
                if (iCoreNo > 4)
                {
                    freqList.Add(TurboRatio[4] * getCPUClock());
                }
                if (TurboRatio.Count > 5)
                {
                    freqList.Add(TurboRatio[5] * getCPUClock());
                }
                if (iCoreNo > 6)
                {
                    freqList.Add(TurboRatio[6] * getCPUClock());
                }
                if (iCoreNo > 7)
                {
                    freqList.Add(TurboRatio[7] * getCPUClock());
                }
            }

            return freqList;
        }

        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so getVol item 8 reduces to the core offset from getVCoreOffset.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox 0x10, index 0, and returns the voltage in 1/100000 V. A raw 0 returns -1,
        /// which getVol matches to the Auto entry. Other raw values are clamped to 0x333..0x733
        /// (819..1843) and divided by 1024 to get volts.
        /// </summary>
        public override long getVCoreOffset()
        {
            long offset = 0;

            int iVol = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref iVol);
            offset = (iVol == 0) ? -1 : (iVol < 0x333) ? 0x333 : (iVol > 0x733) ? 0x733 : iVol;
            if (offset >= 0)
            {
                // Rounds to whole millivolts. Raw 0x400 = 1024 gives 1.0 V, then (10000 + 5) / 10
                // = 1000, returned as 100000. The clamp floor of 819 gives 800, returned as 80000.
                double dVol = Convert.ToDouble(offset) / 1024;
                offset = (int)((((dVol * 10000) + 5) / 10));
            }

            // -1 passes through unscaled; every other result is multiplied by 100 into table
            // units.
            return offset >= 0 ? offset * 100L : offset;
        }

        /// <summary>
        /// Reports the same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox 0x12, index 0. Raw values below 0x4CD are replaced by 0x733, and values
        /// above 0xC28 are capped at 0xC28, so the result is never -1. Raw 0 gives 1843 / 1024 =
        /// 1.7998 V, which rounds to 1800 mV and is returned as 180000, the value getVolDefault
        /// uses for item 7.
        /// </summary>
        public override long getSVIDOffset()// default 1.843
        {
            long offset = 0;

            int iVol = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref iVol);
            offset = (iVol < 0x4CD) ? 0x733 : (iVol > 0xC28) ? 0xC28 : iVol;
            double dVol = Convert.ToDouble(offset) / 1024;
            offset = (int)((((dVol * 10000) + 5) / 10));

            return offset * 100L;
        }

        /// <summary>
        /// Same conversion and -1 rule as getVCoreOffset, but reads mailbox 0x10, index 2;
        /// setRingVol writes index 2 back.
        /// </summary>
        public override long getRingOffset()
        {
            long offset = 0;

            int iVol = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref iVol);
            offset = (iVol == 0) ? -1 : (iVol < 0x333) ? 0x333 : (iVol > 0x733) ? 0x733 : iVol;
            if (offset >= 0)
            {
                double dVol = Convert.ToDouble(offset) / 1024;
                offset = (int)((((dVol * 10000) + 5) / 10));
            }

            return offset >= 0 ? offset * 100L : offset;
        }

        /// <summary>
        /// Same conversion and -1 rule as getVCoreOffset, but reads mailbox 0x10, index 1; getVol
        /// item 18 and setGTVol use the matching index.
        /// </summary>
        public override long getGTOffset()
        {
            long offset = 0;

            int iVol = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref iVol);
            offset = (iVol == 0) ? -1 : (iVol < 0x333) ? 0x333 : (iVol > 0x733) ? 0x733 : iVol;
            if (offset >= 0)
            {
                double dVol = Convert.ToDouble(offset) / 1024;
                offset = (int)((((dVol * 10000) + 5) / 10));
            }

            return offset >= 0 ? offset * 100L : offset;
        }

        /// <summary>
        /// Reads the raw offset for mailbox index Vol without clamping and converts it like
        /// getVCoreOffset. Raw 51 gives 51 / 1024 V, which rounds to 50 mV and is returned as 5000.
        /// Negative raw values skip the rounding but are still multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long offset = 0;

            int iVol = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iVol);
            offset = iVol;
            if (offset >= 0)
            {
                double dVol = Convert.ToDouble(offset) / 1024;
                offset = (int)((((dVol * 10000) + 5) / 10));
            }

            return offset * 100L;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns whole degrees for the requested item, and 0 for ids it does not handle. Items
        /// 124 and 125 read the CPU service on every call. The CPU and system items read hardware
        /// only with bHWAction and a non-empty SystemInfor entry.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false) //Degree
        {
            int temp = 0;
            switch (Temp)
            {
                case 121: //CPU
                    // CPU temperature is Tjmax minus the CPU service reading, for example 100 - 35
                    // = 65. Items 124 and 125 return those two inputs separately.
                    if ((bHWAction) && (SystemInfor(121) != ""))
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() -
                           Class_MSICPUService.getCPUCoreTemp();
                    temp = m_CPUTemp;
                    break;
                case 122: //SYS
                    if ((bHWAction) && (SystemInfor(122) != ""))
                    {
                        // The system temperature comes from Super I/O register 0x90. Readings of
                        // 255 or more are dropped and the previous value is kept.
                        temp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = (temp < 255) ? temp : m_SYSTemp;
                    }
                    temp = m_SYSTemp;
                    break;
                case 123: //NB
                    temp = 0;
                    break;
                case 124: //CPU abs
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125: //CPU tjmax
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case 91: //MOS
                    if ((bHWAction) && (SystemInfor(91) != ""))
                        m_MOSTemp1 = 20;
                    temp = (int)m_MOSTemp1;
                    break;
                case 92: //MOS
                    if ((bHWAction) && (SystemInfor(92) != ""))
                        m_MOSTemp2 = 25;
                    temp = (int)m_MOSTemp2;
                    break;
                case 93: //MOS
                    if ((bHWAction) && (SystemInfor(93) != ""))
                        m_MOSTemp3 = 30;
                    temp = (int)m_MOSTemp3;
                    break;
                case 94: //MOS
                    if ((bHWAction) && (SystemInfor(94) != ""))
                        m_MOSTemp4 = 35;
                    temp = (int)m_MOSTemp4;
                    break;
                case 95: //MOS
                    if ((bHWAction) && (SystemInfor(95) != ""))
                        m_MOSTemp5 = 40;
                    temp = (int)m_MOSTemp5;
                    break;
                case 96: //MOS
                    if ((bHWAction) && (SystemInfor(96) != ""))
                        m_MOSTemp6 = 45;
                    temp = (int)m_MOSTemp6;
                    break;
                case 97: //MOS
                    if ((bHWAction) && (SystemInfor(97) != ""))
                        m_MOSTemp7 = 50;
                    temp = (int)m_MOSTemp7;
                    break;
                case 98: //MOS
                    if ((bHWAction) && (SystemInfor(98) != ""))
                        m_MOSTemp8 = 55;
                    temp = (int)m_MOSTemp8;
                    break;
                case 99: //MOS
                    if ((bHWAction) && (SystemInfor(99) != ""))
                        m_MOSTemp9 = 60;
                    temp = (int)m_MOSTemp9;
                    break;
                case 100: //MOS
                    if ((bHWAction) && (SystemInfor(100) != ""))
                        m_MOSTemp10 = 65;
                    temp = (int)m_MOSTemp10;
                    break;
            }
            return temp;
        }

        #region vol table & multi
        /// <summary>
        /// Clears csItem and fills it with display strings for one item. The return value is the
        /// count only for table-based items. Label items (3, 30, the phases and fan control) return
        /// 0 with csItem filled, so csItem.Count gives the real size.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string strItem;
            switch (Vol)
            {
                case 0: //GPU Ratio
                    count = vt.GPURatio.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        // GPU, ring, CPU ratio and FSB values print with one decimal, so 35
                        // becomes "35.0".
                        strItem = string.Format("{0:0.0}", vt.GPURatio[sItem]);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 3: //PLL OverVoltage
                    for (int sItem = 0; sItem < vt.PLLOverride.Count(); sItem++)
                    {
                        csItem.Insert(sItem, vt.PLLOverride[sItem]);
                    }
                    break;
                case 4: //Ring Ratio
                    count = vt.RingRatio.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        // -1 is the Auto entry in the ring ratio table.
                        if (vt.RingRatio[sItem] == -1) //Auto
                            strItem = "Auto";
                        else
                            strItem = string.Format("{0:0.0}", vt.RingRatio[sItem]);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 5: //CPU Multipler
                    count = vt.Multiplier.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0}", vt.Multiplier[sItem]);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 6: //FSB Frequency
                    count = vt.FSB.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0}", vt.FSB[sItem]);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 7: //CPU VccIn AC LL
                    count = vt.Vol1.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        // The format string has no placeholder, so the argument is ignored and the
                        // text is just "Auto". Other entries print as volts with four decimals, so
                        // 180000 becomes "1.8000".
                        if (vt.Vol1[sItem] == -1) //Auto
                            strItem = string.Format("Auto", vt.Vol1[sItem] / (double)VOLT_UNIT);
                        else
                            strItem = string.Format("{0:0.0000}", vt.Vol1[sItem]/(double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 8: //CPU Core AC LL

                    count = vt.Vol2.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        if (vt.Vol2[sItem] == -1) //Auto
                            strItem = string.Format("Auto", vt.Vol2[sItem] / (double)VOLT_UNIT);
                        else
                            strItem = string.Format("{0:0.0000}", vt.Vol2[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 9: //CPU Ring AC
                    count = vt.Vol3.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        if (vt.Vol3[sItem] == -1) //Auto
                            strItem = string.Format("Auto", vt.Vol3[sItem] / (double)VOLT_UNIT);
                        else
                            strItem = string.Format("{0:0.0000}", vt.Vol3[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 10: //CPU DVID
                    count =  vt.Vol4.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.Vol4[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 11: //CPU DAC LL
                    count = vt.Vol5.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.Vol5[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 12: //CPU DDR DRAM
                    count = vt.Vol6.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.Vol6[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                // Items 14 to 17 and 19 all list the shared DDRRef table, matching their shared
                // use of DDRRefToSMBVal in getVol and setVol.
                case 14: //DDR VTT
                    count = vt.DDRRef.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.DDRRef[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 15: //DDR VREF A
                case 16: //DDR VREF B
                case 17: //DDR VTT 3
                case 19: //Reserved
                    count = vt.DDRRef.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.DDRRef[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 18: //DDR VTT 4
                    count = vt.DDRRef5.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        if (vt.DDRRef5[sItem] == -1) //Auto
                            strItem = string.Format("Auto", vt.DDRRef5[sItem] / (double)VOLT_UNIT);
                        else
                            strItem = string.Format("{0:0.0000}", vt.DDRRef5[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                // Items 24 to 29 all list VolOffset1. The six offset tables are built with the
                // same 991 values, so a position here means the same value in every offset table.
                case 24: //CPU VccIn AC LL
                    count = vt.VolOffset1.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.VolOffset1[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 25: //CPU Core AC LL
                    count = vt.VolOffset1.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.VolOffset1[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 26: //CPU Ring AC
                    count = vt.VolOffset1.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.VolOffset1[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 27: //CPU DVID
                    count = vt.VolOffset1.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.VolOffset1[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 28: //CPU DAC LL
                    count = vt.VolOffset1.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.VolOffset1[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                case 29: //CPU DDR DRAM
                    count = vt.VolOffset1.Count();
                    for (int sItem = 0; sItem < count; sItem++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.VolOffset1[sItem] / (double)VOLT_UNIT);
                        csItem.Insert(sItem, strItem);
                    }
                    break;
                // Fan thresholds are labels only, from 100 rpm to 5000 rpm in steps of 100 rpm.
                case 30: //Fan Threshold
                    for (int sItem = 0; sItem < csFanThreshold.Count(); sItem++)
                        csItem.Insert(sItem, csFanThreshold[sItem]);
                    break;
                case 60: //CPU Phase
                    for (int sItem = 0; sItem < csPhase1.Count(); sItem++)
                        csItem.Insert(sItem, csPhase1[sItem]);
                    break;
                // The five hybrid phase items share the Auto and Disable labels.
                case 61: //DrMOS1 Hybrid Phase
                case 62: //DrMOS2 Hybrid Phase
                case 63: //DrMOS3 Hybrid Phase
                case 64: //DrMOS4 Hybrid Phase
                case 65: //DrMOS5 Hybrid Phase
                    for (int sItem = 0; sItem < csPhase2To6.Count(); sItem++)
                        csItem.Insert(sItem, csPhase2To6[sItem]);
                    break;
                // Duty labels 100, 75, 50 and 25, in the order of the pos argument of
                // setFanControl.
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                case (int)SYSTEMINFOR.SYSFAN1CONTROL: //Fan Duty
                case (int)SYSTEMINFOR.SYSFAN2CONTROL: //Fan Duty
                case (int)SYSTEMINFOR.SYSFAN3CONTROL: //Fan Duty
                case (int)SYSTEMINFOR.SYSFAN4CONTROL: //Fan Duty
                    for (int sItem = 0; sItem < csFanCtl.Count(); sItem++)
                        csItem.Insert(sItem, csFanCtl[sItem]);
                    break;
            }
            return count;
        }

        /// <summary>
        /// Always reads the clock service; bHWAction changes nothing here.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double clock = 0;
            clock = Class_PELRAVELClockService.GetClockValue();
            return clock;
        }

        /// <summary>
        /// Passes fsb to the clock service, ignores blck, and always returns false whatever the
        /// service did.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios); //bit 31:24, bit 28
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value); //bit 31:24, bit 29
        }

        /// <summary>
        /// Uses m_CoreNo, so getCPUCoreAndThreadNumber must have run for the right number of cores
        /// to be written.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        //no dynamic, CPU_SETTING was set by mailbox
        public override void setCPUMutilperMailbox(float value)
        {
            // Read-modify-write through MSR 0x150. Command 0x80000010 fetches the current word
            // into eax, the low byte is cleared, and the word goes back with command 0x80000011,
            // leaving bits 8 to 31 as read.
            UInt32 eax = 0;
            UInt32 edx = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            // Clears bits 0 to 7, so 0x00001F23 becomes 0x00001F00.
            eax &= System.Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        /// <returns> 0 - faul; else rpm</returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            // While a fan write is in progress, the hardware read is skipped and the cached rpm is
            // returned. A reading of 0x4444 or more is not stored, so the last value below it
            // stays.
            int fan = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor(53) != ""))
                {
                    // The CPU fan speed is read from Super I/O index 0xC2; system fans 1 to 4 use
                    // 0xC0, 0xC4, 0xC4 and 0xC0.
                    fan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (fan < 0x4444)
                        m_CPUFan = fan;
                }
            }
            return m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int fan = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor(55) != ""))
                {
                    fan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0); // s1
                    if (fan < 0x4444)
                        m_SYSFan1 = fan;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int fan = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor(56) != ""))
                {
                    fan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4); // s3
                    if (fan < 0x4444)
                        m_SYSFan2 = fan;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int fan = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor(57) != ""))
                {
                    fan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4); // s2
                    if (fan < 0x4444)
                        m_SYSFan3 = fan;
                }
            }
            return m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            // Unlike the other fan getters, this one ignores bsetFanControl and stores every
            // reading. Values above 0x4444 return 0, while exactly 0x4444 is returned as read.
            if ((bHWAction) && (SystemInfor(58) != ""))
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0); // s5
            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0; // s4
        }

        /// <summary>
        /// Returns either a voltage or a table position, both divided by VOLT_UNIT, and sets pos1
        /// to the current table position (0 when nothing was read). Items 0 and 4 put the position
        /// in the return value, so position 37 comes back as 0.00037 and callers read pos1 instead.
        /// Voltage items return volts, so 135000 gives 1.35.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false) //temp
        {
            float value = 0;
            byte smbvalue = 0;
            pos1 = 0;
            switch (Vol)
            {
                case 1:
                    {
                        if ((bHWAction) && (SystemInfor(1) != ""))
                        {
                            int ratio = 0;
                            ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // Frequency is the ratio times half the base clock, stored × 100000 so
                            // the final division cancels it. Ratio 24 at a clock of 100 returns
                            // 1200. A clock of 0 is replaced by 100.
                            m_GPUFrequency = ratio * (float)((getCPUClock(true) == 0 ? 100.0 : getCPUClock()) / 2) * 100000;
                        }
                        value = m_GPUFrequency;
                    }
                    break;
                case VOLTAGE:
                    {
                        if ((bHWAction) && (SystemInfor(1) != ""))
                        {
                            int ratio = 0;
                            ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // Position of the raw GPU ratio in the GPU ratio table, or -1 when the
                            // value is not in the table.
                            pos1 = vt.GPURatio.IndexOf(ratio);
                        }
                        value = pos1;
                    }
                    break;
                case 4:
                    {
                        if ((bHWAction) && (SystemInfor(4) != ""))
                        {
                            float rratio = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 means Auto and maps to -1, the Auto entry.
                            // Any other ratio must match a table value exactly.
                            float crratio = (rratio == 0.0 || rratio == 80.0) ? -1.0f : rratio;
                            pos1 = vt.RingRatio.IndexOf(crratio);
                        }
                        value = pos1;
                    }
                    break;
                case 7: //CPU VccIn AC LL 0x10,0
                    {
                        if ((bHWAction) && (SystemInfor(7) != ""))
                        {
                            m_Vol1 = getSVIDOffset();
                            // Nearest-match lookup. The table is ordered by distance to the
                            // reading, First takes the closest value (ties keep table order
                            // because OrderBy is stable), and IndexOf finds its position. Vol1
                            // runs from 120000 to 304000 in steps of 100, so a reading of 180000
                            // lands at position 600 and m_Vol1 snaps to that table value.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                m_Vol1 = vt.Vol1[pos1];
                        }
                        value = m_Vol1;
                    }
                    break;
                case 8: //CPU Core AC LL 0x10,0
                    {
                        if ((bHWAction) && (SystemInfor(8) != ""))
                        {
                            // A core offset of -1 sums to -1 and matches the Auto entry at
                            // position 0. A value of 100000 lands at position 201, because the
                            // Auto entry shifts every value by one.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        value = m_Vol2;
                    }
                    break;
                case 9: //CPU Ring AC LL
                    {
                        if ((bHWAction) && (SystemInfor(9) != ""))
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                                m_Vol3 = vt.Vol3[pos1];
                        }
                        value = m_Vol3;
                    }
                    break;
                case 10: //CPU VID Mode 0x4B,0
                    {
                        if ((bHWAction) && (SystemInfor(10) != ""))
                        {
                            // Raw code from SMBus slave 0x20, register 1, the same VOL4 pair that
                            // setVol writes; 0x40 is read as 0. Positions equal codes here, so
                            // code 10 gives 105000 + 10 × 1000 = 115000, or 1.15 V.
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                                m_Vol4 = vt.Vol4[pos1];
                        }
                        value = m_Vol4;
                    }
                    break;
                case 11: //CPU LL Mode 0x4B,0
                    {
                        if ((bHWAction) && (SystemInfor(11) != ""))
                        {
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                                m_Vol5 = vt.Vol5[pos1];
                        }
                        value = m_Vol5;
                    }
                    break;
                case 12: //CPU DDR DRAM Mode 0x62,0    
                    {
                        if ((bHWAction) && (SystemInfor(12) != ""))
                        {
                            // The DRAM table lists codes 66 and 65 first, then 0 to 20. So code 0
                            // is position 2 (1.50 V), code 66 is position 0 (1.35 V) and code 20
                            // is position 22 (1.80 V).
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                                m_Vol6 = vt.Vol6[pos1];
                        }
                        value = m_Vol6;
                    }
                    break;
                case 14: //DDR VREF 0x77,0
                    {
                        if ((bHWAction) && (SystemInfor(14) != ""))
                        {
                            // DDRRef lists codes 63 down to 0, then 65 to 80. Code 0 is position
                            // 63 (0.75 V) and code 65 is position 64 (0.775 V). Items 14 to 17
                            // differ only in slave and register.
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x2));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                        value = m_RefVol1;
                    }
                    break;
                case 15: //DDR VREF A 0x77,0
                    {
                        if ((bHWAction) && (SystemInfor(15) != ""))
                        {                             
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x3));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                        value = m_RefVol2;
                    }
                    break;
                case 16: //DDR VREF B 0x77,0
                    {
                        if ((bHWAction) && (SystemInfor(16) != ""))
                        {
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x1));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                        value = m_RefVol3;
                    }
                    break;
                case 17: //DDR VREF B2 0x77,0
                    {
                        if ((bHWAction) && (SystemInfor(17) != ""))
                        {                             
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x2));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                        value = m_RefVol4;
                    }
                    break;
                case 18: //DDR VREF GD 0x4F,5 0x4B,0,-1
                    {
                        if ((bHWAction) && (SystemInfor(18) != ""))
                        {
                            m_RefVol5 = getGTOffset();
                            // Same nearest-match as items 7 to 9, applied to the GT offset;
                            // DDRRef5 has the same Auto-first layout as Vol2.
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                        value = m_RefVol5;
                    }
                    break;
                case 19: //DDR GD2 0x77,0
                    {
                        if((bHWAction) && (SystemInfor(19) != ""))
                        {                             
                            smbvalue = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                            if (smbvalue == 0x40) // 4,0,-1
                                smbvalue = 0x0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(smbvalue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                        value = m_RefVol6;
                    }
                    break;
                case 24: //CPU VccIn AC LL PO8 0xA0, 0
                    {
                        if ((bHWAction) && (SystemInfor(24) != ""))
                        {
                            // Offset items use an exact IndexOf, so a value off the 500 grid gives
                            // pos1 = -1. Raw 52 converts to 5100, which is not in the table, while
                            // raw 51 gives 5000 at position 10. Items 25 and 26 use mailbox
                            // indexes 2 and 1, matching setVol.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }

                        value = m_VolOffset1;
                    }
                    break;
                case 25: //CPU Core AC LL 
                    {
                        if ((bHWAction) && (SystemInfor(25) != ""))
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }

                        value = m_VolOffset2;
                    }
                    break;
                case 26: //CPU Ring AC LL
                    {
                        if ((bHWAction) && (SystemInfor(26) != ""))
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }

                        value = m_VolOffset3;
                    }
                    break;
                case 27: //CPU VID Mode
                    {
                        if ((bHWAction) && (SystemInfor(27) != ""))
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }

                        value = m_VolOffset4;
                    }
                    break;
                case 28: //CPU LL Mode
                    {
                        if ((bHWAction) && (SystemInfor(28) != ""))
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }

                        value = m_VolOffset5;
                    }
                    break;
                case 29: //CPU DDR DRAM 
                    {
                        if ((bHWAction) && (SystemInfor(29) != ""))
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }

                        value = m_VolOffset6;
                    }
                    break;
                #region HW STATUS
                case 39: //External GPU voltage
                    {
                        if ((bHWAction) && (SystemInfor(39) != ""))
                        {
                            // Read once with no retry; items 40 to 45 retry.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        value = m_HWVol1 * 100;
                    }
                    break;
                case 40: //12V CPU voltage
                    {
                        if ((bHWAction) && (SystemInfor(40) != ""))
                        {
                            // Retries while the reading is 0 or negative, with at most seven reads
                            // in all (ntry 0 to 6). The last reading is kept even if it is still
                            // not positive.
                            int ntry = 0;
                            do
                            {
                                // The reading is doubled here and for item 43, so raw 6000 becomes
                                // 12000, and getVol returns 12000 × 100 / 100000 = 12.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (ntry > 5) break; else ntry++;
                            } while (m_HWVol2 <= 0);
                        }
                        value = m_HWVol2 * 100;
                    }
                    break;
                case 41: //CPU voltage
                    {
                        if ((bHWAction) && (SystemInfor(41) != ""))
                        {
                            int ntry = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (ntry > 5) break; else ntry++;
                            } while (m_HWVol3 <= 0);
                        }
                        value = m_HWVol3 * 100;
                    }
                    break;
                case 42: //MCH 12V voltage
                    {
                        if ((bHWAction) && (SystemInfor(42) != ""))
                        {
                            int ntry = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (ntry > 5) break; else ntry++;
                            } while (m_HWVol4 <= 0);
                        }
                        value = m_HWVol4 * 100;
                    }
                    break;
                case 43: //5V voltage
                    {
                        if ((bHWAction) && (SystemInfor(43) != ""))
                        {
                            int ntry = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (ntry > 5) break; else ntry++;
                            } while (m_HWVol5 <= 0);
                        }
                        value = m_HWVol5 * 100;
                    }
                    break;
                case 44: //3V voltage
                    {
                        if ((bHWAction) && (SystemInfor(44) != ""))
                        {
                            int ntry = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                                if (ntry > 5) break; else ntry++;
                            } while (m_HWVol6 <= 0);
                        }
                        value = m_HWVol6 * 100;
                    }
                    break;
                case 45: //VCCSA voltage
                    {
                        if ((bHWAction) && (SystemInfor(45) != ""))
                        {
                            int ntry = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (ntry > 5) break; else ntry++;
                            } while (m_HWVol7 <= 0);
							
                        }
                        value = m_HWVol7 * 100;
                    }
                    break;
                #endregion HW STATUS
            }
            return (value / (float)(VOLT_UNIT));
        }

        /// <summary>
        /// Returns the table position of the item's default setting, or -1 for unknown items or a
        /// default that is not found. Fixed defaults read index 0 of their table to choose between
        /// a value and Auto, so those tables must have been built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {

            double pos = -1;
            switch (Vol)
            {
                case 4:
                    float value = 0;
                    value = getDefaultRingMutilper();
                    // A default of 0 or 80 selects position 0. Otherwise the value, truncated to a
                    // whole number, must be in the ring table.
                    if (((int)value == 0) ||
                        ((int)value == 80))
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((float)(int)value);
                    }
                    break;
                case 5:
                    int iMaxRatio = 0;
                    int iMinRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMaxRatio, ref iMinRatio);
                    // The default CPU ratio is the maximum non-turbo ratio reported by the CPU
                    // service.
                    pos = vt.Multiplier.IndexOf((float)iMaxRatio);
                    break;
                case 0: //GPU Ratio
                    if (SystemInfor(1) != "")
                    {
                        int mem = 0;
                        // The default GPU ratio is read from a different register than the current
                        // ratio in getVol item 0.
                        mem = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(mem));
                    }
                    break;
                case 7: //CPU VccIn AC LL
                    // Vol1 has no Auto entry, so its default is 180000 at position 600. Vol2, Vol3
                    // and DDRRef5 start with -1, so their defaults resolve to Auto at position 0.
                    long volt = 180000;
                    if (vt.Vol1[0] < 0)
                        volt = -1;
                    pos = vt.Vol1.IndexOf(volt);
                    break;
                case 8: //CPU Core AC LL
                    long volt2 = 120000;
                    if (vt.Vol2[0] < 0)
                        volt2 = -1;
                    pos = vt.Vol2.IndexOf(volt2);
                    break;
                case 9: //CPU Ring AC
                    long volt3 = 120000;
                    if (vt.Vol3[0] < 0)
                        volt3 = -1;
                    pos = vt.Vol3.IndexOf(volt3);
                    break;
                case 10: //CPU DVID Mode - Offset Mode
                    // Register-code items default to the position of code 0: position 0 for items
                    // 10 and 11, 2 for the DRAM item and 63 for DDRRef.
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 11: //CPU DAC LL Mode - Offset Mode
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 12: //CPU DDR DRAM Mode
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 14: //DDR VREF
                case 15: //DDR VREF A
                case 16: //DDR VREF B
                case 17: //DDR VREF B2
                case 19: //VTT
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18: //VREF GD
                    long volt5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        volt5 = -1;
                    pos = vt.DDRRef5.IndexOf(volt5);
                    break;
                case 24: //CPU VccIn AC LL
                    // All six offset items default to position 0, the zero offset, looked up in
                    // VolOffset2 because the tables are identical.
                    pos = vt.VolOffset2.IndexOf(0); 
                    break;
                case 25: //CPU Core AC LL
                     pos = vt.VolOffset2.IndexOf(0); 
                    break;
                case 26: //CPU Ring AC
                     pos = vt.VolOffset2.IndexOf(0); 
                    break;
                case 27: //CPU DVID Mode - Offset Mode
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case 28: //CPU DAC LL Mode - Offset Mode
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case 29: //CPU DDR DRAM Mode
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// pos must be a valid position in the item's table, or List indexing throws. Voltage items
        /// flag entries at or above the Upper limit: Vol1 position 1100 (230000) is flagged, while
        /// an Auto entry of -1 never is. FSB is flagged outside 97 to 103, and item 19 is never
        /// flagged.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isout = false;
            switch (Vtype)
            {
                case 6: //FSB Frequency
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) 
                        isout = true;
                    break;
                case 7: //CPU VccIn AC LL
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) 
                        isout = true;
                    break;
                case 8: //CPU Core AC LL
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) 
                        isout = true;
                    break;
                case 9: //CPU Ring AC
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) 
                        isout = true;
                    break;
                case 10: //CPU DVID MODE
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) 
                        isout = true;
                    break;
                case 11: //CPU DAC LL Mode
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) 
                        isout = true;
                    break;
                case 12: //CPU DDR DRAM Mode
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) 
                        isout = true;
                    break;
                case 14: //DDR VREF
                case 15: //DDR VREF A
                case 16: //DDR VREF B
                case 17: //DDR VREF B2
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isout = true;
                    break;
                case 18: //CPU GD
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        isout = true;
                    break;
                case 19: //VTT
                    isout = false;
                    break;
                case 24: //CPU VccIn AC LL
                    // Items 24 and 25 both check VolOffset2, and items 27 to 29 all check
                    // VolOffset4 against the same limit; the tables hold the same values.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper) 
                        isout = true;
                    break;
                case 25: //CPU Core AC LL
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) 
                        isout = true;
                    break;
                case 26: //CPU Ring AC LL
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        isout = true;
                    break;
                case 27: //CPU DVID MODE
                case 28: //CPU DAC LL MODE
                case 29: //CPU DDR DRAM MODE
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) 
                        isout = true;
                    break;
            }
            return isout;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the table position nearest the item's Upper limit.
        /// FSB instead uses the exact positions of 97 and 103, falling back to the first and last
        /// entries. For example, Vol1 with 230000 gives 1100, Vol2 with 130000 gives 501, DDRRef
        /// with 80000 gives 65 and an offset table with 5000 gives 10. Unknown types leave both
        /// indexes as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            bool UpOut = true;
            int Max1 = 0;
            switch (Vtype)
            {
                case 6: //FSB Frequency
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 7: //CPU VccIn AC LL
                    UpOut = true;
                    // Max1 is taken from the table itself, so IndexOf finds it. On an empty table,
                    // First throws InvalidOperationException.
                    Max1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(Max1) > -1) maxIndex = vt.Vol1.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 8: //CPU Core AC LL
                    UpOut = true;
                    Max1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(Max1) > -1) maxIndex = vt.Vol2.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 9: //CPU Ring AC
                    UpOut = true;
                    Max1 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(Max1) > -1) maxIndex = vt.Vol3.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 10: //CPU DVID MODE
                    UpOut = true;
                    Max1 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(Max1) > -1) maxIndex = vt.Vol4.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 11: //CPU DAC LL Mode
                    UpOut = true;
                    Max1 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(Max1) > -1) maxIndex = vt.Vol5.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 12: //CPU DDR DRAM Mode
                    UpOut = true;
                    Max1 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(Max1) > -1) maxIndex = vt.Vol6.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 14: //DDR VREF
                case 15: //DDR VREF A
                case 16: //DDR VREF B
                case 17: //DDR VREF B2
                    UpOut = true;
                    Max1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(Max1) > -1) maxIndex = vt.DDRRef.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 18: //CPU GD
                    UpOut = true;
                    Max1 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(Max1) > -1) maxIndex = vt.DDRRef5.IndexOf(Max1); else maxIndex = 0;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 24: //CPU VccIn AC LL
                    UpOut = true;
                    Max1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(Max1) > -1) maxIndex = vt.VolOffset1.IndexOf(Max1); else maxIndex = vt.VolOffset1.Count - 1;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 25: //CPU Core AC LL
                    UpOut = true;
                    Max1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(Max1) > -1) maxIndex = vt.VolOffset1.IndexOf(Max1); else maxIndex = vt.VolOffset1.Count - 1;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 26: //CPU Ring AC LL
                    UpOut = true;
                    Max1 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(Max1) > -1) maxIndex = vt.VolOffset3.IndexOf(Max1); else maxIndex = vt.VolOffset3.Count-1;
                    UpOut = false;
                    minIndex = 0;
                    break;
                case 27: //CPU DVID MODE
                case 28: //CPU DAC LL MODE
                case 29: //CPU DDR DRAM MODE
                    UpOut = true;
                    Max1 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(Max1) > -1) maxIndex = vt.VolOffset4.IndexOf(Max1); else maxIndex = vt.VolOffset4.Count - 1;
                    UpOut = false;
                    minIndex = 0;
                    break;
            }
        }


        /// <summary>
        /// Absolute difference of a and b, computed as the square root of the square after
        /// truncating both to int; 180000 and 179900 give 100. The square of any difference between
        /// table values fits exactly in a double, so the result is exact.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int distance = (int)a - (int)b;
            double r = Math.Pow(distance, 2);
            double s = Math.Sqrt(r);
            return (int)s;
        }

        /// <summary>
        /// Single read from register 0x8B, divided by 1000. The other sensor getters retry in the
        /// same way as getVol.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Retries while the result is 0 or negative, up to seven reads in all, then keeps the last
        /// reading.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int ntry = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (ntry > 5) break; else ntry++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int ntry = 0;
                do
                {
                    // The 3.3 V reading is scaled by 2, the 5 V by 5 and the 12 V by 11; a raw
                    // 1100 on the 12 V input gives 1.1 × 11 = 12.1.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2f;
                    if (ntry > 5) break; else ntry++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int ntry = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) / 1000f * 5f;
                    if (ntry > 5) break; else ntry++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int ntry = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) / 1000f * 11f;
                    if (ntry > 5) break; else ntry++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        #region build table
        /// <summary>
        /// 1841 entries from 120000 to 304000 in steps of 100 (184000 / 1840), with no Auto entry.
        /// The ToSMBVal list holds the matching index.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / 1840));
            }
        }
        /// <summary>
        /// Auto (-1) first, then 1301 entries from 80000 to 210000 in steps of 100. The ToSMBVal
        /// list also starts with -1, so both lists keep the same positions.
        /// </summary>
        private void buildVolTable2()
        {
            long steps = 1300;
            long maxVol = 210000;
            vt.Vol2.Add(-1); //Auto
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (maxVol - 80000) / steps));
            }
        }

        private void buildVolTable3()
        {
            long steps = 1300;
            long maxVol = 210000;
            vt.Vol3.Add(-1); //Auto
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (maxVol - 80000) / steps));
            }
        }

        /// <summary>
        /// Codes 0 to 63 map to 105000 + 1000 × code, so positions equal SMBus codes and the range
        /// is 1.05 V to 1.68 V.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0; i <=63; i++) //52.4 Mode
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        /// <summary>
        /// Codes 0 to 63 map to 150000 + 1000 × code, from 1.50 V to 2.13 V, with positions equal
        /// to codes.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0; i <= 63; i++) //52.5 Mode
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }
        }

        /// <summary>
        /// Codes 66 and 65 come first, at 1.35 V and 1.425 V: for 65, (65 - 66) × 7500 / -1 = 7500
        /// is added to 135000. Codes 0 to 20 follow at 150000 + 1500 × code, up to 1.80 V.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 66; i >= 65; i--) //52.6 Mode
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(135000 + Math.Abs((i - 66) * 7500 / -1));
            }
            for (int i = 0; i <= 20; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * 30000 / 20));
            }
        }

        /// <summary>
        /// 991 offsets from 0 to 495000 in steps of 500, each with its raw index as the code. The
        /// other five offset builders produce the same values.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++) //52.1 Mode
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++) //52.3 Mode
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++) //52.4 Mode
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++) //52.5 Mode
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }

        /// <summary>
        /// Fills the table or label list for one item number; the constructor's parallel loop calls
        /// it once per item. The CPU-built ratio tables are filled only when empty, and voltage
        /// tables are built only when SystemInfor reports the item.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol) //Voltage
            {
                case 0: //GPU Ratio
                    if( vt.GPURatio.Count == 0)
                         CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3: //PLL OverVoltage
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 4: //Ring Ratio
                    if (vt.RingRatio.Count == 0)
                    CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 5: //CPU Multipler
                    if (vt.Multiplier.Count == 0)
                       CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 6: //FSB Frequency
                    // FSB has no empty check, so a second call would append a second copy.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 7: //CPU VccIn
                    if (SystemInfor(7) != "")
                        buildVolTable1();
                    break;
                case 8: //CPU Core
                    if (SystemInfor(8) != "")
                        buildVolTable2();
                    break;
                case 9: //CPU Ring
                    if (SystemInfor(9) != "")
                        buildVolTable3();
                    break;
                case 10: // VID Mode:1.05V-1.68V
                    if (SystemInfor(10) != "")
                        buildVolTable4();
                    break;
                case 11: // DAC Mode:1.5V-2.07V
                    if (SystemInfor(11) != "")
                        buildVolTable5();
                    break;
                case 12: // DRAM Mode:1.35V-1.50V
                    if (SystemInfor(12) != "")
                        buildVolTable6();
                    break;
                case 14: //DDR VREF
                    if ((SystemInfor(14) != ""))
                        buildRefVolTable();
                    break;
                case 18: //GT
                    if ((SystemInfor(18) != ""))
                        buildRefVolTable5();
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
                case (int)SYSTEMINFOR.CPUPHASE: //CPU Phase Strategy: Auto
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 1: //DrMOS1Phase Strategy: Disable
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case 30: //Fan Threshold
                    string item;
                    // Fifty labels, from "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i += 1)
                    {
                        item = (i * 100) + " rpm";
                        csFanThreshold.Add(item);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case 1:
                case 2:
                case 13:
                case 15: //VReference
                case 16: //VReference
                case 17: //VReference
                case 19: //VReference
                case 20:
                case 21:
                case 22:
                case 23:
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 43500 + (63 - code) × 500, from 0.435 V to 0.75 V. Codes 65 to
        /// 80 give 77500 + (code - 65) × 2500, from 0.775 V to 1.15 V. Code 64 is absent, and each
        /// code sits at the same position in DDRRefToSMBVal as its value in DDRRef.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--) //52.E Mode
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
            }
            for (int i = 65; i <= 80; i += 1)  //52.C=78, 52.D=80
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add((77500 + Math.Abs((i - 65) * 37500 / (80 - 65))));
            }
        }

        /// <summary>
        /// Same Auto-first layout as buildVolTable2: -1, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long steps = 1300;
            long maxVol = 210000;
            vt.DDRRef5.Add(-1); //Auto
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (maxVol - 80000) / steps));
            }
        }
        #endregion build table   

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits in 50 ms steps while a fan write runs, then asks the Super I/O service for the
        /// mode of the fan's channel. The speed comes back through CPUFanSpeed for every fan, not
        /// only the CPU fan. Unknown fan ids return 0 and leave CPUFanSpeed unchanged.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Join on the current thread with a timeout simply blocks for 50 ms, acting as a
                // sleep.
                Thread.CurrentThread.Join(50);
            }
            int fanmode = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;//s5
            }

            return fanmode;
        }

        /// <summary>
        /// Reads the mode from the stored defaults instead of hardware; CPUFanSpeed is not written.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int fanmode = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    fanmode = DefaultValue[0x2E];
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    fanmode = DefaultValue[0x2D];
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    fanmode = DefaultValue[0x2F];
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    fanmode = DefaultValue[0x2F];
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    fanmode = DefaultValue[0x2D];
                    break;//s5
            }

            return fanmode;
        }

        /// <summary>
        /// Maps pos to a percentage and a 0-255 duty byte: 0 gives 100 % and 0xFF, 1 gives 75 % and
        /// 0xBF, 2 gives 50 % and 0x7F, 3 gives 25 % and 0x3F, and anything else gives 50 %. Every
        /// fan's channel gets the same five calls; only the mode byte (0x42 for the CPU fan, 0x40
        /// otherwise) and the last argument (0x79 or 0x77) differ.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Raised before the first register write. If a service call throws, the method exits
            // with the flag still set, and the fan readers keep waiting.
            bsetFanControl = true;

            int FanSpeed = 0;
            int FanDuty = 0;
            switch (pos)
            {
                case 0:
                    FanSpeed = 100; FanDuty = 0xFF;
                    break;
                case 1:
                    FanSpeed = 75; FanDuty = 0xBF;
                    break;
                case 2:
                    FanSpeed = 50; FanDuty = 0x7F;
                    break;
                case 3:
                    FanSpeed = 25; FanDuty = 0x3F;
                    break;
                default:
                    FanSpeed = 50; FanDuty = 0x7F;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, FanDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, FanDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, FanDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, FanDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, FanDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;//s5
            }
            // Cleared last, so readers resume only after every write in the sequence.
            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string value = "";

            // No range check: pos 4 gives "0 %" and pos 5 gives "-25 %".
            int val = 100 - pos * 25;

            value = string.Format("{0}", val);

            value += (" %");

            return value;
        }

        /// <summary>
        /// Waits out any fan write, then reads the fan channel's registers. 0x27 and 0x2A hold the
        /// minimum and maximum duty on a 0-255 scale, and 0x22 and 0x24 the low and high
        /// temperatures, returned as read.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte result = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // Converts 0-255 to a rounded percent. 128 gives (128 / 255 × 1000 + 5) / 10 =
                    // 50.7, truncated to 50, and 255 gives 100.
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;//s5
            }
        }

        /// <summary>
        /// Delegates to the Super I/O service, using channel 2 for the CPU fan, 1 for system fans 1
        /// and 4, and 3 for system fans 2 and 3.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;//s5
            }
        }

        /// <summary>
        /// Same conversion as getFanTempControl, but from the stored defaults. CPU values sit at
        /// 0x0A, 0x0D, 0x0F and 0x11, system fans 1 and 4 at 0x01 to 0x08, and system fans 2 and 3
        /// at 0x13 to 0x1A.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte result = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    result = (byte)DefaultValue[0x0A];
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)DefaultValue[0x0D];
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x0F];
                    HighTemp = (byte)DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    result = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    result = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    result = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    result = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    result = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((((result) / 255f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
            }
        }

        /// <summary>
        /// Writes the curve to the fan's channel in a fixed order: the mode byte, then the curve
        /// values (LowTemp passed twice), then register 0x35, a 150 ms pause, and register 0x36.
        /// The flag keeps readers off the channel throughout.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;//s5
            }

            bsetFanControl = false;
        }

        /// <summary>
        /// Both auto-fan calls go straight to the Super I/O service.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Reports false when the upper nibble of register 0x02 is 0 or register 0x24 reads below
        /// 40, and true otherwise, including for unknown fan ids. For example, mode 0x42 with 60 at
        /// 0x24 gives true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int FanControl = 0;
            int FanLowtemp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x02);
                    FanLowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if (((FanControl & 0xF0) == 0) || (FanLowtemp < 40))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    FanLowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((FanControl & 0xF0) == 0) || (FanLowtemp < 40))
                        return false;
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    FanLowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((FanControl & 0xF0) == 0) || (FanLowtemp < 40))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    FanLowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((FanControl & 0xF0) == 0) || (FanLowtemp < 40))
                        return false;
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    FanLowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((FanControl & 0xF0) == 0) || (FanLowtemp < 40))
                        return false;
                    break;//s4
            }
            return true;
        }

        /// <summary>
        /// Same test as GetFanMode, applied to the stored defaults. The CPU fan uses indexes 9 and
        /// 0x11, system fans 1 and 4 use 0 and 8, and system fans 2 and 3 use 0x12 and 0x1A.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int FanControl2 = 0;
            int FanLowtemp2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    FanControl2 = DefaultValue[9];
                    FanLowtemp2 = DefaultValue[0x11];
                    if (((FanControl2 & 0xF0) == 0) || (FanLowtemp2 < 40))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN1CONTROL:
                    FanControl2 = DefaultValue[0];
                    FanLowtemp2 = DefaultValue[8];
                    if (((FanControl2 & 0xF0) == 0) || (FanLowtemp2 < 40))
                        return false;
                    break;//s1
                case (int)SYSTEMINFOR.SYSFAN2CONTROL:
                    FanControl2 = DefaultValue[0x12];
                    FanLowtemp2 = DefaultValue[0x1A];
                    if (((FanControl2 & 0xF0) == 0) || (FanLowtemp2 < 40))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN3CONTROL:
                    FanControl2 = DefaultValue[0x12];
                    FanLowtemp2 = DefaultValue[0x1A];
                    if (((FanControl2 & 0xF0) == 0) || (FanLowtemp2 < 40))
                        return false;
                    break;//s2
                case (int)SYSTEMINFOR.SYSFAN4CONTROL:
                    FanControl2 = DefaultValue[0];
                    FanLowtemp2 = DefaultValue[8];
                    if (((FanControl2 & 0xF0) == 0) || (FanLowtemp2 < 40))
                        return false;
                    break;//s4
            }
            return true;
        }

        #region Power&Phase
        //Power Card
        public override double getPowerCardValue(int pw) //Voltage
        {
            bool renewPower = false;
            return 0;
        }

        /// <summary>
        /// Scales the channel reading by 8 and prints it with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw) //Ampare
        {
            string Value = "";
            double OsValue = getPowerCardValue(pw);
            Value = (OsValue * 8).ToString("#0.0000");
            return Value;
        }

        /// <summary>
        /// Sums three per-channel conversions into one current. Each reading is scaled by 8 and
        /// divided by its own factor, and two of the channels add 1. With all readings 0 the result
        /// is 1 + 0 + (-80.832 / 88.9467 + 1) = 1.09, printed as "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue() //Ampare
        {
            double vGPU1p2V = 0; //0.00
            double vCPU1p2VCore = 0; //0.00
            double vDRAM1p35 = 0; //0.00
            double vGPU1p2VCoreV = 0;
            double vCPU1p2VCoreVc = 0;
            double vDRAM1p35V = 0;
            string resultV;

            // for PC Region Number
            vGPU1p2V = getPowerCardValue((int)POWERCARD.V1);
            vCPU1p2VCore = getPowerCardValue((int)POWERCARD.V2);
            vDRAM1p35 = getPowerCardValue((int)POWERCARD.V3);
            vGPU1p2VCoreV = (vGPU1p2V * 8 / 54.214) + 1; //Normal
            vCPU1p2VCoreVc = (vCPU1p2VCore * 8 / 52.56959); //Normal
            vDRAM1p35V = ((vDRAM1p35 * 8 - 80.832) / 88.9467) + 1; //Normal
            double resultA = (vGPU1p2VCoreV + vCPU1p2VCoreVc + vDRAM1p35V);
            resultV = string.Format("{0:00.00} A", resultA);
            return resultV;
        }

        /// <summary>
        /// Same conversions as getPowerCardAmpValue, each multiplied by a rail voltage of 3.3, 5 or
        /// 12. All-zero readings give 3.3 + 0 + 0.0912 × 12 = 4.39 W.
        /// </summary>
        public override string getPowerCardWattValue() //Watt
        {
            double vGPU1p2V = 0; //0.00
            double vCPU1p2VCore = 0; //0.00
            double vDRAM1p35 = 0; //0.00
            double vGPU1p2VCoreV = 0;
            double vCPU1p2VCoreVc = 0;
            double vDRAM1p35V = 0;
            string resultW;

            // for PC Regionvalue
            vGPU1p2V = getPowerCardValue((int)POWERCARD.V1);
            vCPU1p2VCore = getPowerCardValue((int)POWERCARD.V2);
            vDRAM1p35 = getPowerCardValue((int)POWERCARD.V3);
            vGPU1p2VCoreV = (vGPU1p2V * 8 / 54.214 + 1) * 3.3; //Normal
            vCPU1p2VCoreVc = (vCPU1p2VCore * 8 / 52.56959) * 5; //Normal
            vDRAM1p35V = ((vDRAM1p35 * 8 - 80.832) / 88.9467 + 1) * 12; //Normal
            double resultWatt = (vGPU1p2VCoreV + vCPU1p2VCoreVc + vDRAM1p35V);
            resultW = string.Format("{0:00.00} W", resultWatt);
            return resultW;
        }

        /// <summary>
        /// Converts one channel. A reading of 0 or less prints "00.00 W" instead of applying the
        /// offsets that the summed version keeps.
        /// </summary>
        public override string getPowerCardWattValue(int pw) //Watt
        {
            double valueW = 0;
            valueW = getPowerCardValue(pw);
            if (valueW > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        valueW = (valueW * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        valueW = (valueW * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        valueW = ((valueW * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                valueW = 0;
            string resultW = string.Format("{0:00.00} W", valueW);
            return resultW;
        }

        // mod1 - perform, mod2 - auto-oc, mod3 - normal
        public override int getGPMode()
        {
            return GPMode;
        }
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Applies the stored mode to the phase items and the VTT voltage. Mode 0 sets the CPU
        /// phase to SystemInfor(68, 8), which is "8", and the other phases to 1. Modes 1 and 2 set
        /// all phases to 0, and mode 2 also writes VTT one position below the position found at
        /// construction. Each write happens only for items that SystemInfor reports.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0: //Perform
                    if (SystemInfor(60) != "") //Phase1
                        setPhase((int)SYSTEMINFOR.CPUPHASE, (int)Convert.ToDouble(SystemInfor(68, 8)) ); //CPU
                    if (SystemInfor(61) != "") //Phase2
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 1, 1);
                    if (SystemInfor(62) != "") //Phase3
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 2, 1);
                    if (SystemInfor(63) != "") //Phase4
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 3, 1);
                    if (SystemInfor(64) != "") //Phase5
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 4, 1);
                    if (SystemInfor(65) != "") //Phase6
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 5, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1: //Auto OC
                    if (SystemInfor(60) != "") //Phase1
                        setPhase((int)SYSTEMINFOR.CPUPHASE, 0); //CPU
                    if (SystemInfor(61) != "") //Phase2
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 1, 0);
                    if (SystemInfor(62) != "") //Phase3
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 2, 0);
                    if (SystemInfor(63) != "") //Phase4
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 3, 0);
                    if (SystemInfor(64) != "") //Phase5
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 4, 0);
                    if (SystemInfor(65) != "") //Phase6
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 5, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2: //Normal
                    if (SystemInfor(60) != "") //Phase1
                        setPhase((int)SYSTEMINFOR.CPUPHASE, 0); //CPU
                    if (SystemInfor(61) != "") //Phase2
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 1, 0);
                    if (SystemInfor(62) != "") //Phase3
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 2, 0);
                    if (SystemInfor(63) != "") //Phase4
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 3, 0);
                    if (SystemInfor(64) != "") //Phase5
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 4, 0);
                    if (SystemInfor(65) != "") //Phase6- Default
                        setPhase((int)SYSTEMINFOR.CPUPHASE + 5, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt-1);
                    break;
            }
        }
        
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOutI = (int)getIout(bHWAction);
            if (iOutI > 100) iOutI = 90;
            double powersaving = getEfficiency(bHWAction);
            Random rndNumber = new Random();
            int iRandomMax = rndNumber.Next(1, 10);
            if (powersaving < 0)
                powersaving = (double)(2 / iRandomMax);
            return powersaving;
        }

        /// <summary>
        /// Formats with at least two integer digits and one decimal, so 85.27 becomes "85.3 %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string Value = "";
            Value = string.Format("{0:00.0} %", getPowerSaving());
            return Value;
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
            bool OCGenie = false;

            if (bHWAction)
            {
                m_OCGenie = 0;
                OCGenie = (m_OCGenie == 1) ? false : true;
            }

            return OCGenie;
        }

        /// <summary>
        /// Returns the negated cached state. Only phase 1 reads hardware: it enables GPIO group 0x5
        /// pin 1 and reads that pin's output level, so a low pin reports the LED as on.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool led = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPUPHASEIND:
                    if ((bHWAction) && (SystemInfor(67) != ""))
                    {
                        m_Led1 = true;
                    }
                    led = (!m_Led1);
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 1: // Phase 1
                    if ((bHWAction) && (SystemInfor(68) != ""))
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x5, 1));
                    }
                    led = (!m_Led2);
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 2: // Phase 2
                    if ((bHWAction) && (SystemInfor(69) != ""))
                    {
                        m_Led3 = true;
                    }
                    led = (!m_Led3);
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 3: // Phase 3
                    if ((bHWAction) && (SystemInfor(70) != ""))
                    {
                        m_Led4 = true;
                    }
                    led = (!m_Led4);
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 4: // Phase 4
                    if ((bHWAction) && (SystemInfor(71) != ""))
                    {
                        m_Led5 = true;
                    }
                    led = (!m_Led5);
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 5: // Phase 5
                    if ((bHWAction) && (SystemInfor(72) != ""))
                    {
                        m_Led6 = true;
                    }
                    led = (!m_Led6);
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 6: // Phase 6
                    if ((bHWAction) && (SystemInfor(73) != ""))
                    {
                        m_Led7 = true;
                    }
                    led = (!m_Led7);
                    break;
            }
            return led;
        }

        /// <summary>
        /// Only phase 1 drives hardware: ON writes 0 to GPIO group 0x5 pin 1, which getPhaseLED
        /// reads back as on.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPUPHASEIND:
                    if (SystemInfor(67) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 1: // Phase 1
                    if (SystemInfor(68) != "")
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 2: // Phase 2
                    if (SystemInfor(69) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 3: // Phase 3
                    if (SystemInfor(70) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 4: // Phase 4
                    if (SystemInfor(71) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 5: // Phase 5
                    if (SystemInfor(72) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUPHASEIND + 6: // Phase 6
                    if (SystemInfor(73) != "")
                    {
                    }
                    break;
                
            }
        }

        /// <summary>
        /// Converts a raw reading to degrees using one of two quadratics split at 128, truncating
        /// toward zero. A reading of 100 gives -13 + 88.32 + 60.623 = 135.9, returned as 135.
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

        public override double getIin(bool bHWAction = false)
        {

            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(m_Vout, 0);
        }

        /// <summary>
        /// Input and output power are products of the clamped voltage and current getters, so
        /// neither is negative.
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
        /// Percent of output power over input power. Results above 100 are replaced by 90 and
        /// negative results by 0. When both powers are 0, the division gives NaN, which passes both
        /// checks and is returned.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            efficiency = Pout / Pin * 100;
            if (efficiency > 100)
                efficiency = 90;
            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            string Value = "";
            Value = string.Format("{0:00.000} W", getPout());
            return Value;
        }

        /// <summary>
        /// Prints one decimal, so 90 becomes "90.0 %".
        /// </summary>
        public override string getEfficiencyValue()
        {
            string Value = "";
            Value = string.Format("{0:00.0} %", getEfficiency());
            return Value;
        }
        #endregion
        /// <summary>
        /// Asks the phase controller at the CPU_PHASE address, with apsconfig, whether automatic
        /// phase switching is on.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Phase"></param>
        /// <param name="sPhase"></param>
        /// <param name="bHWAction"></param>
        /// <returns> 
        /// 0:CPU;1:DrMOS1;2:DrMOS2;3:DrMOS3;4:DrMOS4;5:DrMOS5;7:DrMOS1;8:DrMOS2;10:DrMOS3;11:DrMOS4;12:DrMOS5;
        /// </returns>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            // For the CPU item, the label is the low nibble plus " phase", so 0x04 gives "4
            // phase". For phases 2 to 6, the high nibble indexes csPhase2To6: codes 0x00 to 0x0F
            // read as Auto, 0x10 to 0x1F as Disable, and 0x20 or more throw.
            int num = 0;
            int iPhase = Phase;
            switch (iPhase)
            {
                case (int)SYSTEMINFOR.CPUPHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor(60) != "") m_Phase1 = getPhase1();
                    }
                    num = m_Phase1;
                    sPhase = Convert.ToString(num & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 1:
                    if (bHWAction)
                    {
                        if (SystemInfor(61) != "") m_Phase2 = getPhase2();
                    }
                    num = m_Phase2;
                    sPhase = csPhase2To6[num >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 2:
                    if (bHWAction)
                    {
                        if (SystemInfor(62) != "") m_Phase3 = getPhase3();
                    }
                    num = m_Phase3;
                    sPhase = csPhase2To6[num >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 3:
                    if (bHWAction)
                    {
                        if (SystemInfor(63) != "") m_Phase4 = getPhase4();
                    }
                    num = m_Phase4;
                    sPhase = csPhase2To6[num >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 4:
                    if (bHWAction)
                    {
                        if (SystemInfor(64) != "") m_Phase5 = getPhase5();
                    }
                    num = m_Phase5;
                    sPhase = csPhase2To6[num >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 5:
                    if (bHWAction)
                    {
                        if (SystemInfor(65) != "") m_Phase6 = getPhase6();
                    }
                    num = m_Phase6;
                    sPhase = csPhase2To6[num >> 4];
                    break;
                case 135: //SVid Mode
                    if ((bHWAction) && (SystemInfor(60, 0) == "CPU Phase Mode" || SystemInfor(60, 0) == "CPU Phase"))
                    {
                        iPhase = num;
                        switch (iPhase)
                        {
                            case 0:
                                m_svid = 0; //Auto
                                sPhase = "Auto";
                                break;
                            default:
                                m_svid = 2; //Disable - No Enable
                                sPhase = "Disabled";
                                break;
                        }
                    }
                    num = m_svid;
                    break;
            }
            return num;
        }

        /// <summary>
        /// The high nibble is 0 when the controller reports auto phase and 1 otherwise. The low
        /// nibble is 2 plus the three values read from GPIO group 7, pins 5, 6 and 7. Auto with
        /// values 1, 1 and 0 gives 0x04.
        /// </summary>
        private int getPhase1()
        {
            int phase = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int sphase = (int)0x02; //0.2:4,3,2,1,0;1.3:5,4,3,2,1,0

            int sFlag1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5); // GP75
            int sFlag2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6); // GP76
            int sFlag3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7); // GP77
            sphase += (sFlag1 + sFlag2 + sFlag3);

            return phase + sphase;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C, inverted: 1 gives 0 and 0 gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte mod = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            mod &= (byte)0x01;
            return mod == 1 ? 0 : 1;
        }

        private int getPhase3()
        {
            return (int)1;
        }

        private int getPhase4()
        {
            return (int)1;
        }

        private int getPhase5()
        {
            return (int)1;
        }

        private int getPhase6()
        {
            return (int)1;
        }

        /// <summary>
        /// Routes to the per-phase setter when SystemInfor reports the phase; unknown phase numbers
        /// are ignored.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPUPHASE:
                    if (SystemInfor(60) != "") setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 1:
                    if (SystemInfor(61) != "") setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 2:
                    if (SystemInfor(62) != "") setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 3:
                    if (SystemInfor(63) != "") setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 4:
                    if (SystemInfor(64) != "") setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUPHASE + 5:
                    if (SystemInfor(65) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Hands the phase count to the controller at the CPU_PHASE address, along with apsconfig.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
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

        #region CMOS Function
        /// <summary>
        /// Reads one setting from CMOS bank 0x72 and returns its raw value; BitArray index 0 is the
        /// least significant bit. Unknown types return 0 and leave sFunc unchanged.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0;
            byte byteIndex;
            BitArray arr;
            switch (FuncType)
            {
                case 0:
                    {
                        // Bit 5 of register 0xEC, so 0x20 returns 1.
                        int bitplace = 5;
                        byteIndex = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        arr = new BitArray(new byte[]{ byteIndex });
                        int temp = arr[bitplace] ? 1 : 0;
                        result = arr[bitplace] ? (byte)0x01 : (byte)0x00;
                    }
                    break;
                case 1:
                    {
                        // Bit 4 of register 0xEC, read through an array of 0/1 bytes; the result
                        // is the same as testing the bit directly.
                        int bitplace = 4;
                        // Get           
                        byteIndex = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        arr = new BitArray(new byte[]{ byteIndex });
                        bool[] barr = new bool[arr.Count];
                        arr.CopyTo(barr, 0);
                        byte[] bytes = barr.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        result = bytes[bitplace];
                    }
                    break;
                case 2:
                    // Low six bits of register 0xED. For one CPU model name the value is raised to
                    // at least 27.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    result = (byte)(result & 0x3F);
                    string strMod = "";
                    string strHul = "";
                    string strSiSpread = "";
                    Class_MSICPUService.getCPUInfo_Name(ref strMod, ref  strHul, ref  strSiSpread);
                    if (strHul.ToUpper() == "2600K")
                    {
                        if (result <= 27)
                            result = 27;
                    }
                    break;
                case 3:
                    //downspread
                    int bit2 = 6;
                    int bit3 = 7;
                    sFunc = vt.PLLOverride[0];
                    // The top two bits of 0xD8 give 0 to 3 and index the PLLOverride labels, so
                    // 0x80 gives 2, "Enabled". Index 3 has no label and leaves sFunc at "Auto".
                    byteIndex = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    result = (byte)(byteIndex >> bit2);
                    if (result < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[result];
                    break;
                case 5:
                    int bit1 = 7;
                    int bit4 = 1;
                    // Returns bit 7 of 0xEC and puts bit 1 into sFunc as "1" or "0".
                    byteIndex = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    // Split up the 1 byte into its individual bits:
                    arr = new BitArray(new byte[] { byteIndex });
                    bool b1 = arr[bit4];
                    sFunc = b1 ? "1" : "0";
                    result = (byte)(arr[bit1] ? 0x01 : 0x00);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes one setting to CMOS bank 0x72 and keeps the other bits. Types 1, 2, 4 and 5 then
        /// write 0x86 to I/O port 0xB2. Unknown types do nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte byteIndex;
            switch (FuncType)
            {
                case 0:
                    {
                        // The enable bit is bit 1 when the chipset string matches the one tested
                        // here and bit 3 otherwise; bit 2 is forced to 1. Starting from 0x00 with
                        // ValueToSet 1 and bit 3, the result is 0x0C.
                        int bit1 = (SystemInfor((int)SYSTEMINFOR.CHIPSET).ToUpper() == "P67") ? 1 : 3;
                        int bit2 = 2;
                        byteIndex = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        BitArray arr = new BitArray(new byte[] { byteIndex });
                        bool[] barr = new bool[arr.Count];
                        arr.CopyTo(barr, 0);
                        byte[] bytes = barr.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        bytes[bit1] = ValueToSet; //Enable/Disable
                        bytes[bit2] = (byte)1; //fixed value = 1
                        int i = 0;
                        // Rebuilds the byte from the array, treating any non-zero entry as a set
                        // bit, so ValueToSet 2 sets the bit just like 1.
                        for (int b = 0; b < bytes.Length; b++)
                            i |= (bytes[b] != 0 ? 1 : 0) << b;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, i);
                    }
                    break;
                case 1:
                    {
                        int bit1 = 4;
                        int bit2 = 5;
                        // Get           
                        byteIndex = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray arr = new BitArray(new byte[] { byteIndex });
                        bool[] barr = new bool[arr.Count];
                        arr.CopyTo(barr, 0);
                        byte[] bytes = barr.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        // Bit 4 takes ValueToSet and bit 5 is forced to 1.
                        bytes[bit1] = ValueToSet;
                        bytes[bit2] = (byte)1; //fixed value = 1
                        int i = 0;
                        for (int b = 0; b < bytes.Length; b++)
                            i |= (bytes[b] != 0 ? 1 : 0) << b;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, i);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case 2:
                    {
                        int bit2 = 7;
                        int bit3 = 6;
                        // Bits 6 and 7 are forced on over ValueToSet, so 100 (0x64) is written as
                        // 0xE4.
                        int BaseClock = (int)Convert.ToDouble(ValueToSet); //10-242 --> 0x32~0xF2
                        BaseClock |= (1 << bit2); //bit7
                        BaseClock |= (1 << bit3); //bit6
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, BaseClock);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case 3:
                    int bit4 = 6;
                    int bit5 = 7;
                    byteIndex = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps bits 0 to 5, puts ValueToSet in bits 6 and 7 and forces bit 0, so 0x14
                    // with value 2 becomes 0x95. Values above 3 shift past bit 7 into the written
                    // int.
                    byteIndex &= (byte)0x3F;
                    int DownSpread = (int)Convert.ToDouble(ValueToSet);
                    DownSpread = DownSpread << bit4 | byteIndex;
                    DownSpread |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, DownSpread);
                    break;
                case 4:
                    int bit6 = 4;
                    // Get           
                    byteIndex = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray arr4 = new BitArray(new byte[] { byteIndex });
                    // Sets bit 4, then copies the bits back into an int for the write.
                    arr4[bit6] = true;
                    int[] frDown = new int[1];
                    arr4.CopyTo(frDown, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, frDown[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    int bit7 = 0;
                    int bit8 = 1;
                    int bit9 = 2;
                    int bit10 = 4;
                    int bit11 = 5;
                    int bit12 = 6;
                    // Get           
                    byteIndex = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    // Clears bits 0 and 6, sets bits 2 and 4, sets bits 1 and 5 when ValueToSet is
                    // non-zero, and keeps bits 3 and 7. So 0xFF becomes 0xBE for a non-zero value
                    // and 0x9C for 0.
                    BitArray arr5 = new BitArray(new byte[] { byteIndex });
                    arr5[bit7] = false;
                    arr5[bit8] = (ValueToSet > 0) ? true : false; //Enable/Disable;
                    arr5[bit9] = true; //fixed value = 1
                    arr5[bit10] = true;
                    arr5[bit11] = (ValueToSet > 0) ? true : false; //Enable/Disable;
                    arr5[bit12] = false;
                    int[] dualkeh = new int[1];
                    arr5.CopyTo(dualkeh, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, dualkeh[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion CMOS

        /// <summary>
        /// Function - voltage mailbox command 1 byte
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos">data</param>
        public override void setVol(int Vol, int pos)
        {
            // pos indexes the item's table and its parallel code list, so it must come from
            // getVolCount or getVol for the same item; out-of-range positions throw. Items 7, 8, 9
            // and 18 go to the CPU mailbox, the other items from 10 to 19 go to SMBus with the raw
            // code at pos, and items 24 to 29 go to mailbox offsets.
            switch (Vol)
            {
                case 4: //Ring Ratio
                    if (SystemInfor(4) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 7: //CPU VccIn
                    if (SystemInfor(7) != "") setSVIDVol(((int)vt.Vol1[pos]));
                    break;
                case 8: //CPU Core
                    if (SystemInfor(8) != "") setVol1(((int)vt.Vol2[pos]));
                    break;
                case 9: //CPU Ring
                    if (SystemInfor(9) != "") setRingVol(((int)vt.Vol3[pos]));
                    break;
                case 10:
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 12:
                    if (SystemInfor(12) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case 14: //DDR VREF
                    // Items 14 to 17 drive GPIO group 0x3 pin 5 before the SystemInfor check, so
                    // this happens even when the item is not reported.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 5);
                    if (SystemInfor(14) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 15: //VCCSA/PC-R
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 5);
                    if (SystemInfor(15) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 16: //VCCIO
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 5);
                    if (SystemInfor(16) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 17: //PC-S		
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 5);
                    if (SystemInfor(17) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: //GT
                    if (SystemInfor(18) != "") setGTVol(((int)vt.DDRRef5[pos]));
                    break;
                case 19:
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor(24) != "") setVolOffset(0, ((int)vt.VolOffset1[pos]));
                    break;
                case 25:
                    if (SystemInfor(25) != "") setVolOffset(2, ((int)vt.VolOffset2[pos]));
                    break;
                case 26:
                    if (SystemInfor(26) != "") setVolOffset(1, ((int)vt.VolOffset3[pos]));
                    break;
                case 27:
                    if (SystemInfor(27) != "") setVolOffset(3, ((int)vt.VolOffset4[pos]));
                    break;
                case 28:
                    if (SystemInfor(28) != "") setVolOffset(4, ((int)vt.VolOffset5[pos]));
                    break;
                case 29:
                    if (SystemInfor(29) != "") setVolOffset(5, ((int)vt.VolOffset6[pos]));
                    break;
            }
        }

        /// <summary>
        /// Converts table units to the raw mailbox value with rounding, the inverse of
        /// getVCoreOffset. 120000 gives (120000 × 1024 / 10000 + 5) / 10 = 1229, which reads back
        /// as 120000. Auto (-1) is sent as 0. Writes go to 17 (0x11), while getVCoreOffset reads
        /// 0x10.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(17, 0, (pos < 0) ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion, written to mailbox 19 (0x13); getSVIDOffset reads 0x12. The largest
        /// Vol1 entry, 304000, stays within int range when multiplied by 1024.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(19, 0, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 2, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 1, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// 0 is sent as 0. Other offsets use the same rounding, so 5000 gives (5000 × 1024 / 10000
        /// + 5) / 10 = 51, which getVolOffset turns back into 5000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData((int)Vol, (Offset == 0) ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        /// <summary>
        /// Returns the board's name or setting for an item, with "" meaning the item is absent; the
        /// builders, getters and setters all test for "". Ring, CPU ratio and the three mailbox
        /// voltages report "" while the CPU helper says the mailbox is locked. index selects
        /// sub-values, such as image paths and X, Y, W and H positions for indicator items.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string s = "";
            byte a;
            switch ((int)info)//SYSTEMINFOR
            {
                case 128: //CPU icon
                    s = "Intel";
                    break;
                case 129: //Chipset
                    s = "H81";
                    break;
                case 130: //Chipset icon
                    s = "Intel";
                    break;
                case 131: //Chipset icon main
                    s = "H81";
                    break;
                case 132: //SB icon
                    s = "Nuvoton";
                    break;
                case 133: //SB icon main
                    s = "NCT5533D";
                    break;
                case 3:
                    break;
                case 4: //Ring Ratio
                    // The ring item also needs the last ring table entry to be exactly 80.
                    s = CPU.LockMailBox() ? "" : vt.RingRatio[vt.RingRatio.Count - 1] == 80.0f ? "Ring Ratio" : "";
                    break;
                case 5: //CPU Multipler
                    s = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case 1: //GPU Ratio
                    s = "1";
                    break;
                case 2:
                    s = "1";
                    break;
                case 134:
                    s = "100";
                    break;
                case 6: //FSB Frequency
                    break;
                case 33:
                    s = "1";
                    break;
                case 36:
                    s = "1";
                    break;
                case 7: //CPU VccIn
                    s = CPU.LockMailBox() ? "" : "VCCIN Voltage";
                    break;
                case 8: //CPU Core
                    s = CPU.LockMailBox() ? "" : "CPU Core Voltage";
                    break;
                case 9: //CPU Ring
                    s = CPU.LockMailBox() ? "" : "Ring Voltage";
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 12: //DRAM
                    s = "DRAM Voltage";
                    break;
                case 13: //DRAM Ref
                    s = "DDR VREF";
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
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
                case 39:
                    break;
                case 40:
                    break;
                case 41:
                    break;
                case 42:
                    break;
                case 43:
                    break;
                case 44:
                    break;
                case 45:
                    break;
                case 46:
                    s = "1";
                    break;
                case 30:
                    break;
                case 53: //CPU Fan
                    s = "CPU Fan";
                    break;
                case 55: //System Fan 1
                    s = "System Fan 1";
                    break;
                case 56:
                    break;
                case 57:
                    break;
                case 58:
                    break;
                case 60: //CPU Phase
                    break;
                case 61: //DrMOS1 Phase
                    break;
                case 62: //DrMOS2 Phase
                    break;
                case 63: //DrMOS3 Phase
                    break;
                case 64: //DrMOS4 Phase
                    break;
                case 65: //DrMOS5 Phase
                    break;
                case 67: //CPU Phase indicator
                    switch (index)
                    {
                        case 2: // Off
                            s = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3: // Down
                            s = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4: // Over
                            s = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5: // Disable
                            s = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default: //Phase Count
                            int pcount = 0;
                            if (SystemInfor(60, index) != "") pcount++; // Phase1
                            if (SystemInfor(61, index) != "") pcount++; // Phase12
                            if (SystemInfor(62, index) != "") pcount++; // Phase3
                            if (SystemInfor(63, index) != "") pcount++; // Phase4
                            if (SystemInfor(64, index) != "") pcount++; // Phase5
                            if (SystemInfor(65, index) != "") pcount++; // Phase6								
                            break;
                    }
                    break;
                case 68: // Phase 1
                    switch (index)
                    {
                        default:
                            // The default index gives the phase name followed by " LED", or ""
                            // when phase 1 is absent.
                            s = SystemInfor(60, index) == "" ? "" : SystemInfor(60, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor(60, index) != "")
                                s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6: // X
                            s = "630";
                            break;
                        case 7: // Y
                            s = "14";
                            break;
                        case 8: // W
                            s = "8";
                            break;
                        case 9: // H
                            s = "557";
                            break;
                        case 10: // Image height
                            s = "15";
                            break;
                    }
                    break;
                case 69: // Phase 2
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor(61, index) != "")
                                s = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            s = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            s = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            s = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            s = "458";
                            break;
                        case 7:
                            s = "14";
                            break;
                        case 8:
                            s = "1";
                            break;
                        case 9:
                            s = "537";
                            break;
                        case 10:
                            s = "15";
                            break;
                        case 17:
                            s = "1";
                            break;
                        case 18:
                            s = "1";
                            break;
                        default:
                            s = SystemInfor(61, index) == "" ? "" : SystemInfor(61, index) + " LED";
                            break;
                    }
                    break;
                case 102:
                    switch (index)
                    {
                        case 6: // X
                            s = "686";
                            break;
                        case 7: // Y
                            s = "48";
                            break;
                        default:
                            s = "1";
                            break;
                    }
                    break;
                case 101: //Chipset indicator
                    switch (index)
                    {
                        case 6: // X
                            s = "430";
                            break;
                        case 7: // Y
                            s = "68";
                            break;
                        default:
                            s = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case 104:
                    switch (index)
                    {
                        case 6: // X
                            s = "589";
                            break;
                        case 7: // Y
                            s = "36";
                            break;
                        default:
                            s = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 105:
                    switch (index)
                    {
                        case 6: // X
                            s = "630";
                            break;
                        case 7: // Y
                            s = "36";
                            break;
                        default:
                            s = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 109:
                    switch (index)
                    {
                        case 6: // X
                            s = "686";
                            break;
                        case 7: // Y
                            s = "93";
                            break;
                        default:
                            s = "1";
                            break;
                    }
                    break;
                case 110:
                    break;
                case 112:
                    break;
                case 113:
                    break;
                case 114:
                    s = "1";
                    break;
                case 115:
                    s = "1";
                    break;
                case 117:
                    break;
                case 118:
                    s = "1";
                    break;
                case 119:
                    s = "";
                    break;
                case 121: //CPU temperature name
                    s = "CPU";
                    break;
                case 122: //System temperature name
                    s = "System";
                    break;
                case 123:
                    s = "";
                    break;
                case 126: //Audio codec
                    s = "Realtek";
                    break;
                case 138:
                    s = "1";
                    break;
                case 140: //CMOS key
                    // Reports "1" when bit 7 of the service value is set.
                    a = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    s = (a >> 7) == 1 ? "1" : "";
                    break;
                case 139: //NEW Flag
                    // Keeps bit 6 only, so 0x40 reports "1".
                    a = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    a &= (byte)0x40;
                    s = (a >> 6) == 1 ? "1" : ""; //D4
                    break;
            }
            return s;
        }

        /// <summary>
        /// Each BIOS accessor delegates to the BIOS data service; GetBIOS and GetBIOSB share
        /// slTemp.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            string value;
            value = Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
            return value;
        }

        public override string GetBIOSB(string ItemName, String strbefore, ref bool HasItem)
        {
            string value;
            value = Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
            return value;
        }

        public override string GetBIOSC(ref List<string> timing, String ItemName, string Title, ref bool HasItem, string number = "", String Question = "")
        {
            string value;
            value = Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
            return value;
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr, String BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);

        }

        public override void SetBIOSC(string ItemName, string DataStr, String Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);

        }

        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        /// <summary>
        /// Returns the result of the BIOS service's SetValue.
        /// </summary>
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
    }
}
