using System;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

///////////////////////////////////////
using CommandCenter.CPU;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using CommandCenter.Class;
using CommandCenter.MB.B85;

namespace CommandCenter.MB.B85
{
    class MS7830 : Mainboard
    {
        /// <summary>
        /// Each _SLV and _PORT pair is the device address and register passed to
        /// Class_MSISMBService.ByteRead and ByteWrite in getVol and setVol; for example VOL6 reads
        /// address 0x26, register 0x01. CPU_PHASE goes to every uP1618 call, and HW_MONITOR2 and
        /// HW_MONITOR3 go to the Class_PELRAVELCommService constructor. Several members share the
        /// value 0xFF, so casting a number back to this enum cannot tell them apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,            //210
            VOL1_SLV = 0xFF,           //255
            VOL1_PORT = 0xFF,          //255

            VOL2_SLV = 0xFF,           //255
            VOL2_PORT = 0xFF,          //255

            VOL3_SLV = 0xFF,             //255
            VOL3_PORT = 0xFF,           //255

            VOL4_SLV = 0x20,             //32
            VOL4_PORT = 0x01,           //1

            VOL5_SLV = 0x20,             //32
            VOL5_PORT = 0x02,           //2

            VOL6_SLV = 0x26,             //38
            VOL6_PORT = 0x01,           //1

            REFVOL1_SLV = 0x26,          //38
            REFVOL1_PORT = 0x02,        //2

            REFVOL2_SLV = 0x26,          //38
            REFVOL2_PORT = 0x03,        //3

            REFVOL3_SLV = 0x28,         //40
            REFVOL3_PORT = 0x01,       //1

            REFVOL4_SLV = 0x28,         //40
            REFVOL4_PORT = 0x02,       //2

            REFVOL5_SLV = 0x8A,         //138
            REFVOL5_PORT = 0xFF,       //255

            REFVOL6_SLV = 0xFF,         //255
            REFVOL6_PORT = 0xFF,       //255
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A             //90
        };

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
        };

        /// <summary>
        /// Register numbers handed to getPowerCardValue, one per rail; getPowerCardWattValue
        /// multiplies the V1 current by 3.3, the V2 current by 5 and the V3 current by 12.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        };

        /// <summary>
        /// Limits in the same fixed-point unit as the voltage tables, 100000 per volt, so
        /// Vol1_Upper 230000 is 2.3 V and VolOffset1_Upper 5000 is 0.05 V. The FSB limits are
        /// compared directly with vt.FSB entries. IsWarningLevel flags a table entry at or above an
        /// _Upper value, and getWarningLevel uses the table entry nearest to it as the highest
        /// allowed index.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
            VolOffset6_Lower = 0,
        };

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// 100000 per volt is the scale of every voltage table and of the value getVol divides by
        /// before returning volts.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Cached value of each voltage item in table units. getVol refreshes one only when
        /// bHWAction is true and the item's label is non-empty; otherwise the cached value, 0 at
        /// start, is returned.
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
        /// Offset caches hold getVolOffset's result, already scaled by 100 to the table unit, so
        /// one 500 step means 0.005 V.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;
        /// <summary>
        /// Stored multiplied by 100000 so that getVol's closing division by 100000 returns the
        /// frequency unscaled.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw readings from hw_GetnVolt for the GPIO_ items; getVol multiplies them by 100 and
        /// then divides by 100000, so a stored 1200 comes back as 1.2.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;
        /// <summary>
        /// getPhaseLED returns the inverse of these flags, so a true flag reports the LED as off.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Service objects created once in the constructor and used by every method; DDRTIMING,
        /// uP1618 and the CPU object receive these same instances rather than making their own.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        private DDRTIMING ddrtiming = null;
        ///////////////////////
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Talks to the device at DEVICE_SLAVE_ADDRESS.CPU_PHASE: checkCPUAutoPhase reads through
        /// it and setPhase1 writes through it, both passing apsconfig.
        /// </summary>
        private uP1618 uP1618 = null;        
        //
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// m_RingMutilper is written by both getRingsetMutilper and getRingMutilper, and
        /// m_CPUMutilper by both getCPUMutilper and getCPUsetMutilper, so a call with bHWAction
        /// false returns whichever of the pair refreshed it last.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
        //
        private int m_OCGenie = 0;
        /// <summary>
        /// The core count stays 0 until getCPUCoreAndThreadNumber runs. getCoreTemperature, the
        /// turbo ratio methods, setCoreCPUMutilper and setCPUlimit all pass this cached count on,
        /// so that call has to come first.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures; m_CPUTemp is Tjmax minus the core reading and m_SYSTemp keeps its
        /// old value when a reading is 255 or more.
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
        /// Cached fan speeds; the getters only replace them with readings below 0x4444.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// The power getters return these clamped with Math.Max(…, 0); while they hold 0, getPin is
        /// 0 and getEfficiency returns 0.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Phase words cached by getPhase. PHASE1 packs the auto-phase state into bit 4 and a count
        /// into the low nibble; PHASE2 to PHASE6 hold 0 or 1.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// GPMode selects the POWERMODE branch that runGPMode applies; setGPMode only stores it and
        /// does not touch hardware.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// -1 means no item labelled VTT was found at start-up, and runGPMode then skips the
        /// voltage restore. Otherwise vtt is the table index read by the constructor and vttVol the
        /// SYSTEMINFOR item that index belongs to.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        /// <summary>
        /// Option lists for the fan and phase items; buildTable fills them once and getVolCount
        /// copies them into the caller's list.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Byte lists filled after the tables by buildPhaseLimit and buildPhaseConfig; apsconfig is
        /// passed unchanged to uP1618.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Per-fan rpm limits indexed by fan id; initFanLimit fills it.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled once by hw_getnDefaultValue in the constructor and read at fixed indices in
        /// blocks of nine per super I/O fan: fan 1 from 0, fan 2 from 9, fan 3 from 18, each with
        /// mode at +0, minimum duty at +1, maximum duty at +4, low temperature at +6 and high
        /// temperature at +8. Indices 45 to 47 hold the fan control defaults of fans 1 to 3, so the
        /// list needs at least 48 entries.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list reused by GetCurrentCoreRatio and GetCurrentCoreFrequency; both clear it
        /// before refilling it.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by ref to the BIOS data service by GetBIOS and GetBIOSB, so both
        /// calls see the same contents.
        /// </summary>
        List<string> slTemp = new List<string>();

        int MBID = 0;
        int MBVER = 0;

        string sMB = "";
        //
        bool bsetFanControl = false;

        //
        ///////////////////////////////////////
        public MS7830(string _sMB)
        {
            
            sMB = _sMB;
            // Created first because the CPU object and DDRTIMING below take it as a constructor
            // argument; its two address arguments come from DEVICE_SLAVE_ADDRESS.HW_MONITOR2 and
            // HW_MONITOR3.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "Z87", (int)0, (int)0, (int)1, (int)0, (int)0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);

            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            // The CPU object builds the GPU, ring, CPU ratio and FSB tables in buildTable and
            // answers LockMailBox in SystemInfor, so it must exist before the tables are built.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // DDRTIMING receives the board label from SystemInfor(MOTHER_BOARD); its timing ranges
            // are built in DelayLoading, not here.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)Mainboard.SYSTEMINFOR.MOTHER_BOARD),4, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // Builds every option table up to CPU_FAN_CTL in parallel. Each index fills its own
            // list, and the upper bound is exclusive, so one is added to it so that
            // CPU_OVERRIDE_PHASE2 and CPU_FAN_CTL are built too.
            Parallel.For(0, (int)SYSTEMINFOR.CPU_FAN_CTL + 1, i =>
            {
                // Enum.ToString prints the member name, or the plain number for an index with no
                // SYSTEMINFOR member.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()));

                // Each call appends to the lists of its own item, so the parallel calls write to
                // separate lists.
                buildTable(i);
            });
            //
            int k = 0;
            // Runs after the tables are built, because getVol turns the hardware reading into a
            // table index. Every item whose label contains VTT in any case overwrites the previous
            // match, so the last match in the range wins.
            for (k = (int)Mainboard.SYSTEMINFOR.VOL1_VALUE; k <= (int)Mainboard.SYSTEMINFOR.VOL6_VALUE; k++)
            {
                if (SystemInfor(k).ToUpper().IndexOf("VTT") > -1)
                {
                    // getVol with bHWAction true sets vtt to the table index of the current
                    // hardware value, or -1 when the value is not in the table; runGPMode later
                    // writes this index back.
                    getVol(k, ref vtt, true);
                    vttVol = k;
                }
            }
            // These run after Parallel.For has returned, so apsconfig is complete before any
            // uP1618 call through checkCPUAutoPhase or setPhase1.
            buildPhaseLimit();
            buildPhaseConfig();
            // Snapshot of the super I/O defaults; the getDefault fan methods report from this
            // list, not from live registers.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Kept out of the constructor, so timing ranges are built only when the caller asks for
        /// them.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        ///////////////////////////////////
        private void buildPhaseLimit()
        {
            // Appends, so each call adds five more bytes; the constructor calls it once.
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        /// <summary>
        /// Three bytes handed unchanged to uP1618.checkCPUAutoPhase and uP1618.setPhase.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        /// <summary>
        /// Stores the ids only; nothing is read from hardware here.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1) { MBID = mbid; MBVER = mbver; }
        public override int getMBID() { return MBID; }
        public override int getMBVER() { return MBVER; }
        ///////////////////////////////////
        public override void initFanLimit()
        {
            // Appends five 1000 rpm limits for fan ids 0 to 4; a second call appends five more
            // instead of resetting them.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }
        /// <summary>
        /// Indexes FanLimit directly, so it throws ArgumentOutOfRangeException before initFanLimit
        /// has run or for an id outside the filled range.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        /// <summary>
        /// Replaces an existing entry only; it cannot add a new fan id.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        /// <summary>
        /// Timing codes 0x51 and 0 are answered by ddrtiming, all others by Class_MSIDDRService;
        /// both fill the caller's lists by ref.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string szValue = "";
            szValue = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return szValue;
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
        /// Reads one value at 0xFED15E00: bit 4 picks the formula and the low nibble is the ratio,
        /// which is also passed back through ratio.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int RatioEncoding = 0;
            RatioEncoding = Class_PELRAVELCommService.readMemory(0xFED15E00);
            // With bit 4 clear the ratio steps by 13333 per 10000 of blck: ratio 8 at blck 100
            // gives (8*2*13333+5)*100/10000 = 2133.33, cut to 2133. With bit 4 set the result is
            // ratio*2*blck, so 8 at 100 gives 1600.
            int iRatioEncoding = (RatioEncoding & 0x10) >> 4;
            RatioEncoding = (RatioEncoding & 0x0f);
            ratio = RatioEncoding;
            if (iRatioEncoding == 0x0)      //1.33 increment
                RatioEncoding = (int)Convert.ToDouble((RatioEncoding * 2 * 13333 + 5) * blck / 10000);
            else
                RatioEncoding = (int)Convert.ToDouble(RatioEncoding * 2 * 10000 * blck / 10000);
            // The int is returned as float, so any fraction was already dropped by the cast above.
            return RatioEncoding;
        }

        /// <summary>
        /// Both factors are cast to int before multiplying, so clock 99.8 and multiplier 35 give
        /// 99*35 = 3465. The multiplier is the cached value, which is 0, and so the result 0, until
        /// a multiplier getter has run with bHWAction true.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int frequency = (int) getCPUClock() * (int) getCPUMutilper();
            return frequency;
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
        /// Writes request 0x80000110 into MSR 0x150, reads the MSR back and keeps the low byte as
        /// the ratio, so a returned 0x00000016 caches 22.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint value = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                int perf = (int)Class_PELRAVELCommService.readMSR(0x150, ref value);
                m_GTMutilper = (perf & 0xFF);
            }
            return m_GTMutilper;
        }

        //////////////////////////////////////////

        public override float getDefaultCPUMutilper()
        {
            // val starts at 0, so 0 is returned unless the CPU service writes the value for this
            // key.
            float val = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref val);
            return val;
        }

        public override float getDefaultRingMutilper()
        {
            float val = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref val);
            return val;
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
        /// Same lookup as the other defaults, under the key MailBoxData_CPURatio.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float val = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref val);
            return val;
        }

        /// <summary>
        /// Refreshes the core count first and then appends one default per core, read with the keys
        /// Core1Raiolimit, Core2Raiolimit and so on. The list is not cleared, so the caller passes
        /// an empty one; val is reused, so a key the service leaves unwritten repeats the previous
        /// core's value.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float val = 0;
            int CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit",i+1), ref val);
                value.Add(val);
            }
        }
        /// <summary>
        /// The only place m_CoreNo and m_ThreadNo are set; the service is queried on every call
        /// whatever bHWAction says.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        public override System.Collections.Generic.List<int> getCoreTemperature()
        {  
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        /// <summary>
        /// The service fills TurboRatioLimit by ref with the limits for the cached core count and
        /// sets TurboRatio to the highest ratio, which is returned as uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int TurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref TurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)TurboRatio;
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
        /// Uses the clock service's per-core ratios; when that list is empty or starts with a
        /// negative value, it falls back to the turbo ratio limits read fresh from the CPU service.
        /// In the fallback, entry k other than 5 is added when iCoreNo is greater than k, and entry
        /// 5 when TurboRatio holds more than five entries; the limit list must hold every entry
        /// those checks allow, or the indexing throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if(iCoreNo >0) CurrentCoreRatio.Add((double)TurboRatio[0]);
                if (iCoreNo > 1) CurrentCoreRatio.Add((double)TurboRatio[1]);
                if (iCoreNo > 2) CurrentCoreRatio.Add((double)TurboRatio[2]);
                if (iCoreNo > 3) CurrentCoreRatio.Add((double)TurboRatio[3]);
                if (iCoreNo > 4) CurrentCoreRatio.Add((double)TurboRatio[4]);
                if(TurboRatio.Count> 5) CurrentCoreRatio.Add((double)TurboRatio[5]);
                if (iCoreNo > 6) CurrentCoreRatio.Add((double)TurboRatio[6]);
                if (iCoreNo > 7) CurrentCoreRatio.Add((double)TurboRatio[7]);
            }
            return CurrentCoreRatio;
        }
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio with each limit multiplied by the base clock, so
        /// ratio 40 at 100 gives 4000. getCPUClock asks the clock service on every call regardless
        /// of its flag, so each entry reads the clock again.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreFrequency = new List<double>();
            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (CurrentCoreFrequency.Count == 0 || CurrentCoreFrequency[0] < 0)
            {
                CurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) CurrentCoreFrequency.Add((double)TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) CurrentCoreFrequency.Add((double)TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) CurrentCoreFrequency.Add((double)TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) CurrentCoreFrequency.Add((double)TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) CurrentCoreFrequency.Add((double)TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) CurrentCoreFrequency.Add((double)TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) CurrentCoreFrequency.Add((double)TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) CurrentCoreFrequency.Add((double)TurboRatio[7] * getCPUClock());
            }
            return CurrentCoreFrequency;
        }

        /// <summary>
        /// Always returns 0, as do checkCPUOVSwitch and getVCoreVID.
        /// </summary>
        public override long checkOVSwitch()
        {
            long OCstatus = default(long);
              return OCstatus;
        }

        /// <summary>
        /// Returns 0, so getVol's VOL2 value is the core offset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            long VCoreVID = 0;
              return VCoreVID;
        }

        /// <summary>
        /// Reads mailbox item 0x10, index 0. A raw 0 becomes -1; other values are clamped to
        /// 819..1843 and turned from 1/1024 V steps into table units: 1024 gives 1024/1024 = 1.0,
        /// (10000 + 5)/10 = 1000.5 cut to 1000, times 100 = 100000, which is 1.0 V. The clamp ends
        /// come out as 80000 and 180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long VCoreValue = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);
            VCoreValue = (value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value)));
            // -1 skips the conversion and is returned unscaled, so getVol can match it to the Auto
            // entry of vt.Vol2.
            if (VCoreValue >= 0)
            {
                double temp1 = Convert.ToDouble(VCoreValue) / 1024;
                VCoreValue = (int)((temp1 * 10000 + 5) / 10);
            }
            return VCoreValue >= 0 ? VCoreValue * 100 : VCoreValue;
        }

        /// <summary>
        /// Returns the same reading as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox item 0x12. Values under 1229 are replaced by 1843 and values over 3112 by
        /// 3112, then converted as in getVCoreOffset: 1843 becomes 180000 (1.8 V) and 3112 becomes
        /// 303900. Every result lies on the 100-unit grid of vt.Vol1, whose top entry is 304000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long OCVCore3Value = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);

            OCVCore3Value = (value < 1229 ? 1843 : (value > 3112 ? 3112 : value));

            double temp1 = Convert.ToDouble(OCVCore3Value) / 1024;
            OCVCore3Value = (int)((temp1 * 10000 + 5) / 10);

            return OCVCore3Value * 100;
        }

        /// <summary>
        /// Same decoding as getVCoreOffset for mailbox index 2; getVol uses it for VOL3, and
        /// setRingVol writes index 2 back through item 0x11.
        /// </summary>
        public override long getRingOffset()
        {
            long PackageValue = 0;

            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);

            PackageValue = (value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value)));

            if (PackageValue >= 0)
            {
                double temp1 = Convert.ToDouble(PackageValue) / 1024;
                PackageValue = (int)((temp1 * 10000 + 5) / 10);
            }
            return PackageValue >= 0 ? PackageValue * 100 : PackageValue;
        }

        /// <summary>
        /// Same decoding for mailbox index 1; getVol uses it for VOL11, and setGTVol writes index 1
        /// back through item 0x11.
        /// </summary>
        public override long getGTOffset()
        {
            long RingValue = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);
            RingValue = (value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value)));

            if (RingValue >= 0)
            {
                double temp1 = Convert.ToDouble(RingValue) / 1024;
                RingValue = (int)((temp1 * 10000 + 5) / 10);
            }
            return RingValue >= 0 ? RingValue * 100 : RingValue;
           
        }

        /// <summary>
        /// Offsets have no clamp and no -1 case: 0 gives 0, and 5 gives 5/1024 = 0.00488, (48.8 +
        /// 5)/10 = 5.38 cut to 5, times 100 = 500, one step of the offset tables. A negative raw
        /// value skips the conversion but is still multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long Value = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            Value = value;

            if (Value >= 0)
            {
                double temp1 = Convert.ToDouble(Value) / 1024;
                Value = (int)((temp1 * 10000 + 5) / 10);
            }
            return Value * 100;
        }

        public override long checkCPUOVSwitch()
        {
            long OCstatus = default(long);
            return OCstatus;
        }

        /// <summary>
        /// CPU and system temperatures and the MOS items are cached; CPU_DTS and CPU_TJMAX query
        /// the CPU service on every call whatever the flag, and NB_TEMPREATURE_VALUE or an item
        /// without a case returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            switch ((SYSTEMINFOR)Temp)
            {
                case Mainboard.SYSTEMINFOR.CPU_TEMPREATURE_VALUE:
                    // Tjmax minus the core reading, e.g. 100 - 60 = 40; CPU_DTS and CPU_TJMAX
                    // below return the two parts on their own.
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_TEMPREATURE_VALUE) != ""))
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    value = m_CPUTemp;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_TEMPREATURE_VALUE:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYSTEM_TEMPREATURE_VALUE) != ""))
                    {
                        // A reading of 255 or more keeps the previous value instead of replacing
                        // it.
                        value = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = value < 255 ? value : m_SYSTemp;
                    }
                    value = m_SYSTemp;
                    break;
                case Mainboard.SYSTEMINFOR.NB_TEMPREATURE_VALUE:
                    value = 0;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_DTS:
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case Mainboard.SYSTEMINFOR.CPU_TJMAX:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // Each MOS item is set to a fixed value when refreshed, 20 for MOSTEMP_1 rising by
                // 5 to 65 for MOSTEMP_10; no hardware is read for these.
                case Mainboard.SYSTEMINFOR.MOSTEMP_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_1) != "")
                        m_MOSTemp1 = 20;
                    value = m_MOSTemp1;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_2) != "")
                        m_MOSTemp2 = 25;
                    value = m_MOSTemp2;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_3) != "")
                        m_MOSTemp3 = 30;
                    value = m_MOSTemp3;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_4) != "")
                        m_MOSTemp4 = 35;
                    value = m_MOSTemp4;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_5) != "")
                        m_MOSTemp5 = 40;
                    value = m_MOSTemp5;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_6) != "")
                        m_MOSTemp6 = 45;
                    value = m_MOSTemp6;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_7) != "")
                        m_MOSTemp7 = 50;
                    value = m_MOSTemp7;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_8) != "")
                        {
                        m_MOSTemp8 = 55;
                     }
                    value = m_MOSTemp8;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_9) != "")
                    {
                        m_MOSTemp9 = 60;
                     }
                    value = m_MOSTemp9;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMP_10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP_10) != "")
                        {
                        m_MOSTemp10 = 65;
                    }
                    value = m_MOSTemp10;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Fills csItem with the display text of every table entry, index for index, so the
        /// caller's selection index goes straight to getVol and setVol. The list is cleared first
        /// and the entries are inserted at increasing positions, which is the same as appending.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int Count = 0;
            string valStr;
            switch ((SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.GPVALUE:
                    Count = vt.GPURatio.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0}", vt.GPURatio[a]);
                        csItem.Insert(a, valStr);
                    }
                    break;
                // PLLOF_ENABLED and the fan and phase cases only fill csItem; for them the
                // returned count stays 0 while csItem holds the entries.
                case Mainboard.SYSTEMINFOR.PLLOF_ENABLED:
                    for (int a = 0; a < vt.PLLOverride.Count(); a++)
                    {
                        csItem.Insert(a, vt.PLLOverride[a]);
                    }
                    break;
                // -1 prints as Auto and other ratios with one decimal, so 35 prints as 35.0.
                case SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE:
                    Count = vt.RingRatio.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        if (vt.RingRatio[a] == -1)
                            valStr = "Auto";
                        else
                            valStr = string.Format("{0:0.0}", vt.RingRatio[a]);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_RATIO_VALUE:
                    Count = vt.Multiplier.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0}", vt.Multiplier[a]);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FSB_VALUE:
                    Count = vt.FSB.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0}", vt.FSB[a]);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL1_VALUE:
                    Count = vt.Vol1.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        // Voltages are divided by 100000 and printed with four decimals, so 120000
                        // prints as 1.2000; -1 prints as Auto because the format string has no
                        // placeholder.
                        if (vt.Vol1[a] == -1)
                            valStr = string.Format("Auto", vt.Vol1[a] / 100000.0);
                        else
                            valStr = string.Format("{0:0.0000}", vt.Vol1[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL2_VALUE:
                    Count = vt.Vol2.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        if (vt.Vol2[a] == -1)
                            valStr = string.Format("Auto", vt.Vol2[a] / 100000.0);
                        else
                            valStr = string.Format("{0:0.0000}", vt.Vol2[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL3_VALUE:
                    Count = vt.Vol3.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        if (vt.Vol3[a] == -1)
                            valStr = string.Format("Auto", vt.Vol3[a] / 100000.0);
                        else
                            valStr = string.Format("{0:0.0000}", vt.Vol3[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL4_VALUE:
                    Count = vt.Vol4.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0000}", vt.Vol4[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL5_VALUE:
                    Count = vt.Vol5.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0000}", vt.Vol5[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL6_VALUE:
                    Count = vt.Vol6.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0000}", vt.Vol6[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL7_VALUE:
                case Mainboard.SYSTEMINFOR.VOL8_VALUE:
                case Mainboard.SYSTEMINFOR.VOL9_VALUE:
                case Mainboard.SYSTEMINFOR.VOL10_VALUE:
                case Mainboard.SYSTEMINFOR.VOL12_VALUE:
                    // VOL7 to VOL10 and VOL12 all list vt.DDRRef, which buildTable builds only
                    // under VOL7, so these items show entries only when VOL7 has a label.
                    Count = vt.DDRRef.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0000}", vt.DDRRef[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL11_VALUE:
                    Count = vt.DDRRef5.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        if (vt.DDRRef5[a] == -1)
                            valStr = string.Format("Auto", vt.DDRRef5[a] / 100000.0);
                        else
                            valStr = string.Format("{0:0.0000}", vt.DDRRef5[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET1_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET2_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET3_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET4_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET5_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET6_VALUE:
                    // All six offset items list vt.VolOffset1, which holds 0 to 495000 in steps of
                    // 500 and is built only when VOLOFFSET1 has a label.
                    Count = vt.VolOffset1.Count();
                    for (int a = 0; a < Count; a++)
                    {
                        valStr = string.Format("{0:0.0000}", vt.VolOffset1[a] / 100000.0);
                        csItem.Insert(a, valStr);
                    }
                    break;
                // csFanCtl serves all five fan control items; its order 100, 75, 50, 25 matches
                // the pos values setFanControl takes.
                case Mainboard.SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    for (int a = 0; a < csFanThreshold.Count(); a++)
                        csItem.Insert(a, csFanThreshold[a]);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE1:
                    for (int a = 0; a < csPhase1.Count(); a++)
                        csItem.Insert(a, csPhase1[a]);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE2:
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE3:
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE4:
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE5:
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE6:
                    for (int a = 0; a < csPhase2To6.Count(); a++)
                        csItem.Insert(a, csPhase2To6[a]);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN_CTL:
                case Mainboard.SYSTEMINFOR.SYSTEM_FAN1_CTL:
                case Mainboard.SYSTEMINFOR.SYSTEM_FAN2_CTL:
                case Mainboard.SYSTEMINFOR.SYSTEM_FAN4_CTL:
                case Mainboard.SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    for (int a = 0; a < csFanCtl.Count(); a++)
                        csItem.Insert(a, csFanCtl[a]);
                    break;
            }
            return Count;
        }

        /// <summary>
        /// bHWAction is ignored; the clock service is queried on every call.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double FSBvalue = 0;
            FSBvalue = Class_PELRAVELClockService.GetClockValue();
            return FSBvalue;
        }

        /// <summary>
        /// The blck argument is replaced by an empty string when passed on, and the method returns
        /// false whatever the service did.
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

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Reads the current word through MSR 0x150 with request 0x80000010, clears the lowest byte
        /// of the value readMSR returns, and writes it back with request 0x80000011; a returned
        /// 0x00012A23 goes back as 0x00012A00. lowPart is filled by the read but not written back.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint quoitent = 0;
            uint lowPart = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000010);
            quoitent = Class_PELRAVELCommService.readMSR(0x150, ref lowPart);

            quoitent &= Convert.ToUInt32(0xFFFFFF00);

            Class_PELRAVELCommService.writeMSR(0x150, quoitent, 0x80000011);
        }
        //Set Core0-3 Clock Ratio
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Passes the cached core count, so getCPUCoreAndThreadNumber must have run for the
            // list to be applied to the right number of cores.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo,CurrentCoreRatio);
        }

        /// <summary>
        /// Hardware is skipped while bsetFanControl is set, and a reading of 0x4444 or more keeps
        /// the previous value, so only readings below that replace the cache; the other system fan
        /// getters follow the same rule.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN_RPM) != "")
                {
                    int value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (value < 0x4444)
                        m_CPUFan = value;
                }
            }
            return m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN1_RPM) != "")
                {
                    int value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (value < 0x4444)
                    m_SYSFan1 = value;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN2_RPM) != "")
                {
                    int value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (value < 0x4444)
                        m_SYSFan2 = value;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN3_RPM) != "")
                {
                    int value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (value < 0x4444)
                        m_SYSFan3 = value;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// This fan ignores bsetFanControl and stores the raw reading; a stored value above 0x4444
        /// is reported as 0 rather than the earlier reading.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN4_RPM) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Stores and returns 0 on every call.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the item's value in volts (table units divided by 100000) and, through pos1, its
        /// index in the item's table, or -1 when the hardware value is not in it. pos1 is reset to
        /// 0 first, so a call without bHWAction, or for an item with an empty label, reports index
        /// 0 with the cached value. For GPVOLTAGE and the ring item the value is the index itself,
        /// shrunk by the closing division, so callers use pos1.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float value = 0;
            byte SMBVal;
            pos1 = 0;
            switch ((SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.GPVOLTAGE_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPFREQUENCY_VALUE) != "")
                    {
                        int gp = 0;
                        // GPVOLTAGE_VALUE is gated on the GPFREQUENCY_VALUE label and reads the
                        // same byte at 0xFED15949 as that item, looking it up in vt.GPURatio.
                        gp = Class_PELRAVELCommService.readMemory(0xFED15949);  
                        pos1 = vt.GPURatio.IndexOf(gp);
                    }
                    value = pos1;
                    break;
                case Mainboard.SYSTEMINFOR.GPFREQUENCY_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPFREQUENCY_VALUE) != "")
                    {
                        int gp = 0;
                        gp = Class_PELRAVELCommService.readMemory(0xFED15949);  
                        // A base clock of 0 is replaced by 100. The frequency is the ratio times
                        // half the clock, so 24 at 100 gives 1200, stored times 100000 so that the
                        // closing division cancels the scale.
                        double cpucl = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        m_GPUFrequency = gp * (float)(cpucl / 2) * 100000;
                    }
                    value = m_GPUFrequency;
                    break;
                case Mainboard.SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE) != "")
                    {
                        // Ratios 0 and 80 are mapped to -1 before the lookup, which getVolCount
                        // shows as Auto.
                        float r = getRingsetMutilper(true);
                        float ring = (r == 0 || r == 80) ? -1 : r;
                        pos1 = vt.RingRatio.IndexOf(ring);
                    }
                    value = pos1;
                    break;
                case Mainboard.SYSTEMINFOR.VOL1_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1_VALUE) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        // Snaps the reading to the nearest table entry: OrderBy on
                        // GetVoltageDiscount is stable, so on a tie the lower index wins, and
                        // IndexOf then finds that entry. 303900 matches exactly at index (303900 -
                        // 120000)/100 = 1839. OrderBy followed by First throws on an empty table.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // m_Vol1 is replaced by the table value so that later cached reads match a
                        // listed entry exactly.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = (float)m_Vol1;
                    break;
                case Mainboard.SYSTEMINFOR.VOL2_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2_VALUE) != "")
                    {
                        // getVCoreVID returns 0, so this is the core offset alone; its -1 lands on
                        // the Auto entry at index 0 of vt.Vol2.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = (float)m_Vol2;
                    break;
                case Mainboard.SYSTEMINFOR.VOL3_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3_VALUE) != "")
                    {
                        // Ring
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = (float)m_Vol3;
                    break;
                case Mainboard.SYSTEMINFOR.VOL4_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // A raw 0x40 is treated as 0 before the lookup. A code missing from
                        // vt.Vol4ToSMBVal gives pos1 -1 and leaves m_Vol4 unchanged; code i stands
                        // for 105000 + 1000*i, so code 5 reads as 1.10 V.
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = (float)m_Vol4;
                    break;
                case Mainboard.SYSTEMINFOR.VOL5_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        // vt.Vol5 maps codes 0 to 63 to 1.50 V up to 2.13 V in 0.01 V steps.
                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = (float)m_Vol5;
                    break;
                case Mainboard.SYSTEMINFOR.VOL6_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        // vt.Vol6ToSMBVal holds codes 80 down to 65 first and then 0 to 63, so
                        // code 80 is index 0 (0.30 V) and code 0 is index 16 (1.50 V).
                        pos1 = vt.Vol6ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = (float)m_Vol6;
                    break;
                case Mainboard.SYSTEMINFOR.VOL7_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL7_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        // Codes 63 down to 0 fill indices 0 to 63 (0.435 V to 0.75 V in 0.005 V
                        // steps) and codes 65 to 80 fill indices 64 to 79 (0.775 V to 1.15 V in
                        // 0.025 V steps); code 0 is therefore index 63, value 75000.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case Mainboard.SYSTEMINFOR.VOL8_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL8_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case Mainboard.SYSTEMINFOR.VOL9_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL9_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case Mainboard.SYSTEMINFOR.VOL10_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL10_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case Mainboard.SYSTEMINFOR.VOL11_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL11_VALUE) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        // Same nearest-entry snap as VOL1, against vt.DDRRef5, whose index 0 is
                        // -1, so a raw mailbox 0 from getGTOffset selects Auto.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                case Mainboard.SYSTEMINFOR.VOL12_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL12_VALUE) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        SMBVal = (byte)((SMBVal == 0x40) ? 0 : SMBVal);
                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET1_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_VALUE) != "")
                    {
                        // vcore offset
                        m_VolOffset1 = getVolOffset(0);
                        // Offsets match by exact value, not by nearest entry: 500 is index 1,
                        // while a value between steps gives pos1 -1. The (long)(int) cast cuts the
                        // long to 32 bits before the lookup.
                        pos1 = vt.VolOffset1.IndexOf((long)(int)m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET2_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_VALUE) != "")
                    {
                        // VOLOFFSET2 uses mailbox index 2 and VOLOFFSET3 index 1; setVol uses the
                        // same mapping, so each read and write pair reaches the same mailbox
                        // entry.
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)(int)m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET3_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_VALUE) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)(int)m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET4_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_VALUE) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)(int)m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET5_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_VALUE) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)(int)m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET6_VALUE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_VALUE) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)(int)m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;
                case Mainboard.SYSTEMINFOR.GPIO_POWER:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPIO_POWER) != "")
                    {
                        // GPIO_POWER takes a single reading; the other GPIO_ items retry while the
                        // reading is 0 or below.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    value = m_HWVol1 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.GPIO_LINKVDD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPIO_LINKVDD) != "")
                    {
                        int i = 0;
                        // Reads at most seven times: the break fires on the seventh pass, when i
                        // has reached 6, and keeps that last reading even if it is still 0 or
                        // negative. LINKVDD and VDDIO double the reading, so 600 becomes 1200 and
                        // is returned as 1.2.
                        do {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d)*2;
                            if (i > 5) break;i++;
                            }while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.GPIO_SAMP_VDD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPIO_SAMP_VDD) != "")
                        {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (i > 5) break; i++;
                        } while (m_HWVol3 <= 0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.GPIO_PLL_VDD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPIO_PLL_VDD) != "")
                        {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5) break; i++;
                        } while (m_HWVol4 <= 0);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.GPIO_VDDIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPIO_VDDIO) != "")
                        {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5) break; i++;
                        } while (m_HWVol5 <= 0);
                    }
                    value = m_HWVol5 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.GPIO_PRIM_VDD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPIO_PRIM_VDD) != "")
                        {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8e);
                            if (i > 5) break; i++;
                        } while (m_HWVol6 <= 0);
                    }
                    value = m_HWVol6 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.GPIO_VCCST:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPIO_VCCST) != "")
                        {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break; i++;
                        } while (m_HWVol7 <= 0);
                    }
                    value = m_HWVol7 * 100;
                    break;
            }
            // Every branch keeps its value in table units, so this single division yields volts:
            // 120000 returns 1.2.
            return value / 100000;
        }

        /// <summary>
        /// Returns the table index of an item's default value as a double, or -1 when the item has
        /// no case or the default is not in the table. It reads element 0 of vt.Vol1, vt.Vol2,
        /// vt.Vol3 and vt.DDRRef5, so those tables must be built before it is called for those
        /// items.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;

            switch ((SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE:
                    float ratio = 0;
                    ratio = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 selects index 0; any other ratio is cut to a
                    // whole number and looked up as a float.
                    if ((int)ratio == 0 || (int)ratio == 80)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((float)((int)ratio));
                    }

                    break;
                case Mainboard.SYSTEMINFOR.CPU_RATIO_VALUE:
                    int cpumax = 0;
                    int minnonmax = 0;
                    // The CPU ratio default is the index of the maximum non-turbo ratio in
                    // vt.Multiplier; the minimum value filled alongside it is not used.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpumax, ref minnonmax);
                    pos = vt.Multiplier.IndexOf((float)cpumax);
                    break;
                case Mainboard.SYSTEMINFOR.GPVOLTAGE_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.GPFREQUENCY_VALUE) != "")
                    {
                        int gp = 0;
                        // The default GPU ratio is read from 0xFED15998, while getVol reads the
                        // current one at 0xFED15949.
                        gp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(gp));
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VOL1_VALUE:
                    long valVol1 = default(long);
                    // vt.Vol1 has no Auto entry, so 180000 is looked up: index (180000 -
                    // 120000)/100 = 600. For vt.Vol2, vt.Vol3 and vt.DDRRef5, whose first entry is
                    // -1, the default becomes that Auto entry at index 0.
                    valVol1 = 180000;
                    if (vt.Vol1[0] < 0)
                        valVol1 = -1;
                    pos = vt.Vol1.IndexOf(valVol1);
                    break;
                case Mainboard.SYSTEMINFOR.VOL2_VALUE:
                    long valVol2 = default(long);
                    valVol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        valVol2 = -1;
                    pos = vt.Vol2.IndexOf(valVol2);
                    break;
                case Mainboard.SYSTEMINFOR.VOL3_VALUE:
                    long valVol3 = default(long);
                    valVol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        valVol3 = -1;
                    pos = vt.Vol3.IndexOf(valVol3);
                    break;
                case Mainboard.SYSTEMINFOR.VOL4_VALUE:
                    byte SMBVal;
                    // SMB code 0 is the default of the SMB items: index 0 of vt.Vol4ToSMBVal (1.05
                    // V) and vt.Vol5ToSMBVal (1.50 V), index 16 of vt.Vol6ToSMBVal (1.50 V) and
                    // index 63 of vt.DDRRefToSMBVal (0.75 V).
                    SMBVal = (byte)(0 & 0xFF);
                    pos = vt.Vol4ToSMBVal.IndexOf((int)SMBVal);
                    break;
                case Mainboard.SYSTEMINFOR.VOL5_VALUE:

                    SMBVal = (byte)(0 & 0xFF);
                    pos = vt.Vol5ToSMBVal.IndexOf((int)SMBVal);
                    break;
                case Mainboard.SYSTEMINFOR.VOL6_VALUE:
                    SMBVal = (byte)(0 & 0xFF);
                    pos = vt.Vol6ToSMBVal.IndexOf((int)SMBVal);
                    break;
                case Mainboard.SYSTEMINFOR.VOL7_VALUE:
                    SMBVal = (byte)(0 & 0xFF);
                    pos = vt.DDRRefToSMBVal.IndexOf((int)SMBVal);
                    break;
                case Mainboard.SYSTEMINFOR.VOL8_VALUE:
                    SMBVal = (byte)(0 & 0xFF);
                    pos = vt.DDRRefToSMBVal.IndexOf((int)SMBVal);
                    break;
                case Mainboard.SYSTEMINFOR.VOL11_VALUE:
                    long valVol9 = default(long);
                    valVol9 = 1 * 100000;
                    if (vt.DDRRef5[0] < 0)
                        valVol9 = -1;
                    pos = vt.DDRRef5.IndexOf(valVol9);
                    break;
                case Mainboard.SYSTEMINFOR.VOL9_VALUE:
                case Mainboard.SYSTEMINFOR.VOL10_VALUE:
                case Mainboard.SYSTEMINFOR.VOL12_VALUE:
                    SMBVal = (byte)(0 & 0xFF);
                    pos = vt.DDRRefToSMBVal.IndexOf((int)SMBVal);
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET1_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET2_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET3_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET4_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET5_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET6_VALUE:
                    SMBVal = (byte)(0 & 0xFF);
                    // All six offset items default to the 0 offset at index 0, looked up in
                    // vt.VolOffset2.
                    pos = vt.VolOffset2.IndexOf((int)SMBVal);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// pos is an index into the item's table, as from getVol or getVolCount, and is not
        /// range-checked, so an index past the end throws. FSB warns outside 97..103 on either
        /// side; voltages warn only at or above the upper limit.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch ((SYSTEMINFOR)Vtype)
            {
                case Mainboard.SYSTEMINFOR.CPU_FSB_VALUE:
                    // Example for the voltage cases below: Vol1 index 1100 holds 230000, equal to
                    // Vol1_Upper, so it warns, while index 1099 (229900) does not.
                    if( (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) ||(vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) )
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL1_VALUE:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL2_VALUE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL3_VALUE:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL4_VALUE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL5_VALUE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL6_VALUE:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL7_VALUE:
                case SYSTEMINFOR.VOL8_VALUE:
                case SYSTEMINFOR.VOL9_VALUE:
                case SYSTEMINFOR.VOL10_VALUE:
                    // VOL7 to VOL10 share vt.DDRRef and the 80000 limit, first reached at index
                    // 65.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL11_VALUE:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOL12_VALUE:
                    // VOL12 never warns.
                    bWarning = false;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET1_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET2_VALUE:
                    // VOLOFFSET1 and VOLOFFSET2 check vt.VolOffset2 against 5000, reached at index
                    // 10; VOLOFFSET3 reaches 10000 at index 20, and VOLOFFSET4 to 6 reach 20000 in
                    // vt.VolOffset4 at index 40.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET3_VALUE:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET4_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET5_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET6_VALUE:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to bound the non-warning range of an item's table; for
        /// voltages minIndex is 0 and maxIndex is the entry nearest the _Upper limit, found with
        /// GetVoltageDiscount. Items without a case leave both refs unchanged, and an empty table
        /// makes First throw.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int voltHigh;
            int voltHigh2;
            int voltHigh3;
            int voltHigh4;
            int voltHigh5;
            int voltHigh6;
            int voltRefHigh1;
            voltHigh = (int)VOLTAGE_THRESHOLD.Vol1_Upper;
            voltHigh2 = (int)VOLTAGE_THRESHOLD.Vol2_Upper;
            voltHigh3 = (int)VOLTAGE_THRESHOLD.Vol3_Upper;
            voltHigh4 = (int)VOLTAGE_THRESHOLD.Vol4_Upper;
            voltHigh5 = (int)VOLTAGE_THRESHOLD.Vol5_Upper;
            voltHigh6 = (int)VOLTAGE_THRESHOLD.Vol6_Upper;
            
            voltRefHigh1 = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.CPU_FSB_VALUE:
                    // The FSB bounds must match 97 and 103 exactly in vt.FSB; a missing lower
                    // bound opens the range to index 0 and a missing upper one to the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case SYSTEMINFOR.VOL1_VALUE:
                    // vt.Vol1's nearest entry to 230000 is exact at index 1100. vt.Vol2 and
                    // vt.Vol3 reach 130000 and 120000 at indexes 501 and 401, because their index
                    // 0 is the Auto entry.
                    int val = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(voltHigh, p)).First();
                    if (vt.Vol1.IndexOf(val) > -1)
                        maxIndex = vt.Vol1.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOL2_VALUE:
                    val = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(voltHigh2, p)).First();
                    if (vt.Vol2.IndexOf(val) > -1)
                        maxIndex = vt.Vol2.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOL3_VALUE:
                    val = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(voltHigh3, p)).First();
                    if (vt.Vol3.IndexOf(val) > -1)
                        maxIndex = vt.Vol3.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOL4_VALUE:
                    // vt.Vol4 reaches 130000 at index 25 and vt.Vol5 reaches 180000 at index 30;
                    // vt.Vol6 reaches 180000 at index 36, as 150000 + 1500*20 after the 16
                    // lower-segment entries.
                    val = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(voltHigh4, p)).First();
                    if (vt.Vol4.IndexOf(val) > -1)
                        maxIndex = vt.Vol4.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOL5_VALUE:
                    val = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(voltHigh5, p)).First();
                    if (vt.Vol5.IndexOf(val) > -1)
                        maxIndex = vt.Vol5.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOL6_VALUE:
                    val = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(voltHigh6, p)).First();
                    if (vt.Vol6.IndexOf(val) > -1)
                        maxIndex = vt.Vol6.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOL7_VALUE:
                case SYSTEMINFOR.VOL8_VALUE:
                case SYSTEMINFOR.VOL9_VALUE:
                case SYSTEMINFOR.VOL10_VALUE:
                    // vt.DDRRef is nearest to 80000 at index 65 and vt.DDRRef5 to 120000 at index
                    // 401.
                    val = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(voltRefHigh1, p)).First();
                    if (vt.DDRRef.IndexOf(val) > -1)
                        maxIndex = vt.DDRRef.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOL11_VALUE:
                    val = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(val) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(val);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET1_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET2_VALUE:
                    // When the nearest offset is not found, the offset cases allow the whole table
                    // (last index) instead of falling back to 0 as the voltage cases do.
                    val = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(val) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(val);
                    else
                        maxIndex = vt.VolOffset1.Count-1;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET3_VALUE:
                    val = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(val) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(val);
                    else
                        maxIndex = vt.VolOffset3.Count-1;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.VOLOFFSET4_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET5_VALUE:
                case Mainboard.SYSTEMINFOR.VOLOFFSET6_VALUE:
                    val = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(val) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(val);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of the two values, the sort key for every nearest-entry lookup:
        /// (120000, 119900) gives 100. Squaring and taking the square root in double returns the
        /// absolute value exactly for inputs of table size; both inputs are cut to int first.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int temp = (int)a - (int)b;
            double t2 = Math.Pow(temp, 2);
            double t3 = Math.Sqrt(t2);
            return (int)t3;
        }
        /// <summary>
        /// One reading divided by 1000, with no retry; register 0x8B is the one getVol also reads
        /// for GPIO_POWER.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Retries up to seven reads while the value is 0 or below, as in getVol's GPIO cases; a
        /// reading of 1050 gives 1.05.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (i > 5) break; i++;
                }while (m_CPUSensorVolt <= 0);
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
                    // Scaled by 2 after the division by 1000, so a reading of 1650 gives 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (i > 5) break; i++;
                } while (m_33SensorVolt <= 0);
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
                    // Scaled by 5, so a reading of 1000 gives 5.0.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (i > 5) break; i++;
                } while (m_5SensorVolt <= 0);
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
                    // Scaled by 11, so a reading of 1100 gives 12.1.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
                    if (i > 5) break; i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        ////////////////////////////////////////////////////////////////
        private void buildVolTable1()
        {
            // 1841 entries, index i holding 120000 + 100*i, so 1.2 V up to 3.04 V; vt.Vol1ToSMBVal
            // holds i itself. setVol passes the table value, not this code, to setSVIDVol.
            for (int i = 0; i <= 1*1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / (1 * 1840)));
            }
        }
        //0~1300
        //2.1~0.8
        private void buildVolTable2()
        {
            // Index 0 is the Auto entry, value -1 and code -1; index i+1 holds 80000 +
            // i*130000/1300 = 80000 + 100*i for i from 0 to 1300, giving 1302 entries. The step is
            // computed in double and cast to int, which is exact here because every step is a
            // whole 100.
            long start = 1 * 1300;
            long end = (long)(2.1 * 100000);
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= start; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((int)(0.8 * 100000 + Math.Abs(i * (end - (0.8 * 100000)) / (start+0))));
            }
        }
        //0~1300
        //2.1~0.8
        private void buildVolTable3()
        {
            // Same layout as vt.Vol2: Auto at index 0, then 0.8 V to 2.1 V in 0.001 V steps.
            long start = 1 * 1300;
            long end = (long)(2.1 * 100000);
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= start; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((int)(0.8 * 100000 + Math.Abs(i * (end - (0.8 * 100000)) / (start+0))));
            }
        }
        private void buildVolTable4()
        {
            // 64 entries mapping code i to 105000 + 1000*i (1.05 V to 1.68 V); the codes are
            // stored as bytes to match the byte getVol reads back.
            for (int i = 0; i <= 64-1; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }
        private void buildVolTable5()
        {
            // 64 entries mapping code i to 150000 + 1000*i, 1.50 V to 2.13 V.
            for (int i = 0; i <= 64-1; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }
        }
        private void buildVolTable6()
        {
            // Lower segment, codes 80 down to 65: code i gives 30000 + (80 - i)*7500, so code 80
            // is 0.30 V at index 0 and code 65 is 1.425 V at index 15.
            for (int i = 80; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 80) * 112500L / (-15)));
            }

            // Upper segment, codes 0 to 63 at indexes 16 to 79: code i gives 150000 + 1500*i, up
            // to 2.445 V; 94500/63 is exactly 1500, so the integer division loses nothing.
            for (int i = 0; i <= 64-1; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * 94500L / (64-1)));
            }
        }
        private void buildVolOffsetTable1()
        {
            // 991 entries of i*500, 0 up to 495000 (4.95 V) in 0.005 V steps, with the code list
            // holding i; the six offset builders produce identical lists.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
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
        /// Called from Parallel.For once per index. VOL7 builds the vt.DDRRef table that VOL8 to
        /// VOL10 and VOL12 also read, since those items have no case of their own. Voltage and
        /// offset tables are built only when SystemInfor labels the item, so items without a label
        /// keep empty tables.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.GPVALUE:
                    // The ratio tables are built only when still empty, so they are filled once.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case SYSTEMINFOR.PLLOF_ENABLED:
                    // The order Auto, Disabled, Enabled is the index that getCMOSFunc reads from
                    // the top two bits of CMOS offset 216.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case SYSTEMINFOR.CPU_RATIO_VALUE:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case SYSTEMINFOR.CPU_FSB_VALUE:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case SYSTEMINFOR.VOL1_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_VALUE) != "")
                        buildVolTable1();
                    break;
                case SYSTEMINFOR.VOL2_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_VALUE) != "")
                        buildVolTable2();
                    break;
                case SYSTEMINFOR.VOL3_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_VALUE) != "")
                        buildVolTable3();
                    break;
                case SYSTEMINFOR.VOL4_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_VALUE) != "")
                        buildVolTable4();
                    break;
                case SYSTEMINFOR.VOL5_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_VALUE) != "")
                        buildVolTable5();
                    break;
                case SYSTEMINFOR.VOL6_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_VALUE) != "")
                        buildVolTable6();
                    break;
                case SYSTEMINFOR.VOL7_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL7_VALUE) != "")
                        buildRefVolTable();
                    break;
                case SYSTEMINFOR.VOL11_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL11_VALUE) != "")
                        buildRefVolTable5();
                    break;
                case SYSTEMINFOR.VOLOFFSET1_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_VALUE) != "")
                        buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.VOLOFFSET2_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_VALUE) != "")
                        buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.VOLOFFSET3_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_VALUE) != "")
                        buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.VOLOFFSET4_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_VALUE) != "")
                        buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.VOLOFFSET5_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_VALUE) != "")
                        buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.VOLOFFSET6_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_VALUE) != "")
                        buildVolOffsetTable6();
                    break;
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");

                    break;
                case Mainboard.SYSTEMINFOR.CPU_OVERRIDE_PHASE2:
                    // This case fills the list shared by PHASE2 to PHASE6; getPhase shows index 0
                    // for the values below 16 those phases report.
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    string val;
                    // Fifty entries, 100 rpm to 5000 rpm in steps of 100.
                    for (int a = 1; a <= 50; a++)
                    {
                        val = a * 100 + " rpm";
                        csFanThreshold.Add(val);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN_CTL:
                    // Percent strings in setFanControl's pos order 0 to 3.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        private void buildRefVolTable()
        {
            // Codes run 63 down to 0 so that the voltage rises with the index; code 64 does not
            // appear between the two segments.
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500L / (-63)));
            }

            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 37500L / (15)));
            }
        }
        private void buildRefVolTable5()
        {
            // Same layout as vt.Vol2: Auto at index 0 with code -1, then 0.8 V to 2.1 V in
            // 100-unit steps.
            long start = 1 * 1300;
            long end = (long)(2.1 * 100000);
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= start; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add((int)(0.8 * 100000 + Math.Abs(i * (end - (0.8 * 100000)) / (start+0))));
            }
        }

        /// <summary>
        /// Returns 0 for every type and value.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits in 50 ms steps while a fan write is in progress, then asks the super I/O service
        /// for the mode and fills CPUFanSpeed by ref. The CPU fan uses code 0x03, system fans 1 and
        /// 5 use 0x01, and 2 and 4 use 0x11; other items return 0 and leave CPUFanSpeed as it was.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Thread.CurrentThread.Join(50) blocks for the full 50 ms, because a thread cannot end
            // while it waits on itself.
            while (bsetFanControl)
                Thread.CurrentThread.Join(50);

            int fMode = 0;

            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }

            return fMode;
        }

        /// <summary>
        /// Reads DefaultValue entries 45 to 47; other items return 0 and leave CPUFanSpeed
        /// unchanged.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int fMode = 0;

            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    fMode = DefaultValue[46];
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    fMode = DefaultValue[45];
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    fMode = DefaultValue[47];
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    fMode = DefaultValue[47];
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    fMode = DefaultValue[45];
                    break;
            }

            return fMode;
        }


        /// <summary>
        /// Sets a fan to a fixed duty: pos 0 to 3 give 100, 75, 50 and 25 percent and any other pos
        /// 50. The register byte is that share of 255, truncated: 75 % is 191 (191.25) and 25 % is
        /// 63 (63.75). The CPU fan uses super I/O fan 2, system fans 1 and 5 use fan 1, and 2 and 4
        /// use fan 3.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Set for the whole write sequence: fan RPM getters keep their cached value meanwhile,
            // and getFanControl and getFanTempControl wait until it is cleared at the end.
            bsetFanControl = true;
            int PWMSpeed = 0, PWMPercentage = 0;
            switch (pos)
            {
                case 0:
                    PWMSpeed = 100;
                    PWMPercentage = 255;
                    break;
                case 1:
                    PWMSpeed = 75;
                    PWMPercentage = 191;
                    break;
                case 2:
                    PWMSpeed = 50;
                    PWMPercentage = 127;
                    break;
                case 3:
                    PWMSpeed = 25;
                    PWMPercentage = 63;
                    break;
                default:
                    PWMSpeed = 50;
                    PWMPercentage = 127;
                    break;
            }
            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    // Register 0x02 gets 66 for the CPU fan and 64 for the others. Every
                    // temperature argument passed here is 0x20 (32), while GetFanMode only reports
                    // temperature mode when register 0x24 reads 40 or more.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, PWMPercentage);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, PWMSpeed, PWMSpeed, 0x20, 0x20, 0x20, 121);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 64);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, PWMPercentage);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, PWMSpeed, PWMSpeed, 0x20, 0x20, 0x20, 119);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 64);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, PWMPercentage);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, PWMSpeed , PWMSpeed, 0x20, 0x20, 0x20, 119);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 64);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, PWMPercentage);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, PWMSpeed, PWMSpeed, 0x20, 0x20, 0x20, 119);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 64);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, PWMPercentage);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, PWMSpeed, PWMSpeed, 0x20, 0x20, 0x20, 119);
                    break;
            }
            // Cleared only after every register write, so waiting readers see the finished
            // settings.
            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string szVal = "";
            int iVal = 100 - pos * 25;
            szVal = string.Format("{0}", iVal);
            szVal += " %";
            return szVal;
        }

        /// <summary>
        /// Waits while a fan write is in progress, then reads registers 0x27 and 0x2A as 0–255 duty
        /// and converts them to rounded percent; registers 0x22 and 0x24 are returned as
        /// temperatures unchanged.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
                Thread.CurrentThread.Join(50);
            byte Val = 0;
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // Percent rounding: 127 gives (498.0 + 5)/10 = 50.3, cut to 50, and 255 gives
                    // (1000 + 5)/10 = 100.5, cut to 100.
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    Val = 0;

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    Val = 0;

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);

                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    Val = 0;

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    Val = 0;

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);

                    break;
            }
        }

        /// <summary>
        /// Only maps the item to super I/O fan 2, 1 or 3 and lets the service fill both speeds;
        /// other items leave them unchanged.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same percent conversion as getFanTempControl, but from the DefaultValue snapshot taken
        /// in the constructor, so it reports start-up values, not live ones.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte Val = 0;
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    Val = (byte)DefaultValue[10];
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)DefaultValue[13];
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    Val = (byte)DefaultValue[1];
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)DefaultValue[4];
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    Val = (byte)DefaultValue[19];
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)DefaultValue[22];
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];

                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    Val = (byte)DefaultValue[19];
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)DefaultValue[22];
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    Val = (byte)DefaultValue[1];
                    MinSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    Val = (byte)DefaultValue[4];
                    MaxSpeed = (int)((Val / 255f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];

                    break;
            }
        }

        /// <summary>
        /// Writes mode 66 or 64 to register 0x02, passes the temperatures as LowTemp, LowTemp,
        /// HighTemp, then writes 0x65 to 0x35, pauses 150 ms and writes 0 to 0x36. bsetFanControl
        /// stays set through the whole sequence, including the pause.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 66);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    // Blocks this thread for 150 ms between the writes to 0x35 and 0x36.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 64);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 64);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 64);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 64);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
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
        /// True when the fan is in temperature mode: false if the high nibble of register 0x02 is 0
        /// or register 0x24 reads below 40. The 0x40 and 0x42 written by the setters have a nonzero
        /// high nibble. Items without a case return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int fMode = 0;
            int Temp = 0;
            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x02);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    fMode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Same test on the start-up snapshot: mode from DefaultValue 0, 9 or 18 and high
        /// temperature from 8, 17 or 26.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int fMode = 0;
            int Temp = 0;
            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.CPU_FAN_CTL:
                    fMode = DefaultValue[9];
                    Temp = DefaultValue[17];
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_CTL:
                    fMode = DefaultValue[0];
                    Temp = DefaultValue[8];
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_CTL:
                    fMode = DefaultValue[18];
                    Temp = DefaultValue[26];
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_CTL:
                    fMode = DefaultValue[18];
                    Temp = DefaultValue[26];
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
                case SYSTEMINFOR.SYSTEM_FAN5_CTL:
                    fMode = DefaultValue[0];
                    Temp = DefaultValue[8];
                    if (((fMode & 0xF0) == 0) || (Temp < 40))
                        return false;
                    break;
            }
            return true;
        }

        ////////////////////////////Power////////////////////////////
        public override double getPowerCardValue(int pw)
        {
            // Returns 0 for every register, so the power card formulas below run on zero inputs.
            return 0;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double tempValue = getPowerCardValue(pw);
            // Multiplies by 8 and prints four decimals, so 0.5 would print as 4.0000.
            value = (tempValue * 8).ToString("#0.0000");
            return value;
        }
        public override string getPowerCardAmpValue()
        {
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double value = 0;
            value1 = getPowerCardValue((int)POWERCARD.V1);
            value2 = getPowerCardValue((int)POWERCARD.V2);
            value3 = getPowerCardValue((int)POWERCARD.V3); 
            
            // Each rail has its own scale and offset: with readings of 0, V1 gives 0/54.214 + 1 =
            // 1, V2 gives 0, and V3 gives (0 - 80.832)/88.9467 + 1 = 0.0912, a total of 01.09 A.
            value1 = (value1 * 8) / 54.214 + 1;
            value2 = (value2 * 8) / 52.56959;
            value3 = (value3 * 8 - 80.832) / 88.9467 + 1;
            value = value1 + value2 + value3;
            string answer = String.Format("{0:00.00} A", value);
            return answer;
        }
        public override string getPowerCardWattValue()
        {
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double value = 0;
            value1 = getPowerCardValue((int)POWERCARD.V1);
            value2 = getPowerCardValue((int)POWERCARD.V2);
            value3 = getPowerCardValue((int)POWERCARD.V3);
            // Watts are each rail's current times 3.3, 5 and 12: with zero readings 3.3 + 0 + 1.09
            // = 4.39, shown as 04.39 W.
            value1 = ((value1 * 8) / 54.214 + 1) * 3.3;
            value2 = ((value2 * 8) / 52.56959) * 5;
            value3 = (((value3 * 8 - 80.832) / 88.9467) + 1) * 12;
            value = value1 + value2 + value3;
            string answer = String.Format("{0:00.00} W", value);
            return answer;
        }
        public override string getPowerCardWattValue(int pw)
        {
            double value = 0;
            value = getPowerCardValue(pw);
            // A zero or negative reading prints 00.00 W without applying the rail offsets, and a
            // pw outside V1 to V3 keeps the raw reading.
            if (value > 0)
            {
                switch ((POWERCARD)pw)
                {
                    case POWERCARD.V1:
                        value = ((value * 8) / 54.214 + 1) * 3.3;
                        break;
                    case POWERCARD.V2:
                        value = ((value * 8) / 52.56959) * 5;
                        break;
                    case POWERCARD.V3:
                        value = (((value * 8 - 80.832) / 88.9467) + 1) * 12;
                        break;
                }
            }
            else
                value = 0;
            string answer = String.Format("{0:00.00} W", value);
            return answer;
        }
        public override int getGPMode() { return GPMode; }
        public override void setGPMode(int _mode) { GPMode = _mode; }
        /// <summary>
        /// Applies the stored GPMode. NORMAL sets phase 1 to the number SystemInfor gives for
        /// CPU_PHASE_LED68 at DOUBLE_LOGO_GODZILLA, 8 here, and the other phases to 1; POWER_SAVING
        /// and ECO set all phases to 0. Each phase write runs only when that phase's label is
        /// non-empty.
        /// </summary>
        public override void runGPMode()
        {
            switch ((POWERMODE)GPMode)
            {
                case Mainboard.POWERMODE.NORMAL_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1, (int)Convert.ToDouble( SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED68, (int)SYSTEMINFOR.DOUBLE_LOGO_GODZILLA)));
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6, 1);
                    // NORMAL and POWER_SAVING write back the VTT index read at start-up; nothing
                    // happens when none was found.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case Mainboard.POWERMODE.POWER_SAVING_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case Mainboard.POWERMODE.ECO_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6, 0);
                    // ECO writes one table step below the start-up VTT index and needs vtt of at
                    // least 1 so that the index stays 0 or above.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt-1);
                    break;
            }
        }
        /// <summary>
        /// Returns the efficiency from getEfficiency with the same flag; getPowerSavingValue
        /// formats it as 00.0 %, so 7.5 prints as 07.5 %.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);
            if (Iout > 100)
                Iout = 90;
            double PowerSaving = getEfficiency(bHWAction);
            Random rnd = new Random();
            int x = rnd.Next(1, 10);
            if (PowerSaving < 0)
                PowerSaving = 2 / x;
            //
            return PowerSaving;
        }
        public override string getPowerSavingValue()
        {
            string value = "";
            value = String.Format("{0:00.0} %", getPowerSaving());
            return value;
        }

        public override void setOCMode(int _mode) { OCMode = _mode; }
        public override int getOCMode() { return OCMode; }
        /// <summary>
        /// With bHWAction the cached flag is set to 0, and 0 != 1 makes the result true; without it
        /// the result is false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bValue = false;
            if (bHWAction)
            {
                m_OCGenie = 0x00;

                bValue = ((m_OCGenie == 1 ? 0 : 1) != 0);
            }
            return bValue;
        }

        /// <summary>
        /// Returns the inverse of the stored level. Only LED68 reads hardware: it enables GPIO (5,
        /// 1) and reads its output, so output 0 reports on, matching setPhaseLED, which writes 0
        /// for ON. The other LEDs store true when refreshed and so report off.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bValue = false;
            switch ((SYSTEMINFOR)LED)
            {
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED67:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED67) != "")
                    {
                        m_Led1 = true;
                    }
                    bValue = (!m_Led1);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED68:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED68) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    bValue = (!(m_Led2));
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED69:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED69) != "")
                    {
                        m_Led3 = true;
                    }
                    bValue = (!m_Led3);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED70:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED70) != "")
                    {
                        m_Led4 = true;
                    }
                    bValue = (!(m_Led4));
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED71:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED71) != "")
                    {
                        m_Led5 = true;
                    }
                    bValue = (!(m_Led5));
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED72:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED72) != "")
                    {
                        m_Led6 = true;
                    }
                    bValue = (!(m_Led6));
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED73:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED73) != "")
                    {
                        m_Led7 = true;
                    }
                    bValue = (!(m_Led7));
                    break;
            }
            return bValue;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch ((SYSTEMINFOR)LED)
            {
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED67:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED67) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED68:
                    // Writes 0 to GPIO (5, 1) for ON and 1 for off, the same polarity getPhaseLED
                    // reads back.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED68) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON ? 0 : 1), -1, -1, -1);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED69:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED69) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED70:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED70) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED71:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED71) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED72:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED72) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_PHASE_LED73:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED73) != "")
                    {
                    }
                    break;
            }
        }
        /// <summary>
        /// Turns a raw byte into a whole number with one of two quadratics split at 0x80: 64 gives
        /// -5.32 + 56.52 + 60.62 = 111.8, cut to 111, and 128 gives -47.51 - 15.45 + 111.63 = 48.7,
        /// cut to 48. The square is computed in int before the double multiply.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double ampValue;
            if (MOSTemp < 0x80)
                ampValue = (-0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623);
            else
                ampValue = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)ampValue;
        }
        /// <summary>
        /// Returns the cached m_Vin clamped at 0.
        /// </summary>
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
        /// Product of the two clamped values, so it is 0 while either holds 0.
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
        /// With Pin equal to 0 the result is 0. A value above 100 is capped to 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double PowerSaving = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            // Example: Pin 100 and Pout 85 give 85.
            PowerSaving = Pin == 0 ? 0 : Pout / Pin * 100;
            if (PowerSaving > 100)
                PowerSaving = 90;
            return Math.Max(PowerSaving, 0);
        }
        public override string getPoutValue()
        {
            string value = "";
            // Prints three decimals with at least two integer digits, e.g. 5.5 as 05.500 W.
            value = String.Format("{0:00.000} W", getPout());
            return value;
        }
        public override string getEfficiencyValue()
        {
            string value = "";
            value = String.Format("{0:00.0} %", getEfficiency());
            return value;
        }

        /// <summary>
        /// Delegates to uP1618 with the phase controller address and apsconfig; getPhase1 uses the
        /// result to set bit 4.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        /// <summary>
        /// Returns the cached phase word and fills sPhase with its text; a refresh happens only
        /// with bHWAction and a non-empty label for that phase. Items without a case return 0 and
        /// leave sPhase unchanged.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int PhaseVal = 0;
            switch ((SYSTEMINFOR)Phase)
            {
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1) != "")
                            m_Phase1 = getPhase1();
                    }
                    PhaseVal = m_Phase1;
                    // The low nibble is shown as the count, so 18 (0x12) shows 2 phase.
                    sPhase =Convert.ToString(PhaseVal & 0xF) + " phase";
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2) != "")
                            m_Phase2 = getPhase2();
                    }
                    PhaseVal = m_Phase2;
                    // The high nibble indexes csPhase2To6; getPhase2 to getPhase6 return 0 or 1,
                    // whose high nibble is 0, so these show the first entry.
                    sPhase = csPhase2To6[PhaseVal >> 4];
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3) != "")
                            m_Phase3 = getPhase3();
                    }
                    PhaseVal = m_Phase3;
                    sPhase = csPhase2To6[PhaseVal >> 4];
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4) != "")
                            m_Phase4 = getPhase4();
                    }
                    PhaseVal = m_Phase4;
                    sPhase = csPhase2To6[PhaseVal >> 4];
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5) != "")
                            m_Phase5 = getPhase5();
                    }
                    PhaseVal = m_Phase5;
                    sPhase = csPhase2To6[PhaseVal >> 4];
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6) != "")
                            m_Phase6 = getPhase6();
                    }
                    PhaseVal = m_Phase6;
                    sPhase = csPhase2To6[PhaseVal >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.VID_SEL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1) == "CPU Phase Mode" ||
                            SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1) == "CPU Phase")
                        {
                            // PhaseVal is still 0 when this switch runs, so when the PHASE1 label
                            // matches either string the first case sets m_svid to 0 and sPhase to
                            // Auto.
                            switch (PhaseVal)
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
                    PhaseVal = m_svid;
                    break;
            }

            return PhaseVal;
        }
        private int getPhase1()
        {
            // Bit 4 is set when auto phase is off; the low bits are 2 plus the values of GPIO (7,
            // 5), (7, 6) and (7, 7). Auto on with three 1 readings gives 0 + 5 = 5, and auto off
            // with three 0 readings gives 16 + 2 = 18.
            int PhaseVal = (checkCPUAutoPhase() ? 0 : 1) << 4;

            int LEDBit = 0x2;

            int CPU_PH = 0x0;

            CPU_PH = Convert.ToInt32(Class_PELRAVELSuperIOService.hw_getGPIO(7, 5));
            LEDBit += (int)CPU_PH;
            CPU_PH = Convert.ToInt32(Class_PELRAVELSuperIOService.hw_getGPIO(7, 6));

            LEDBit += (int)CPU_PH;
            CPU_PH = Convert.ToInt32(Class_PELRAVELSuperIOService.hw_getGPIO(7, 7));
            LEDBit += (int)CPU_PH;

            return PhaseVal + LEDBit;
        }
        /// <summary>
        /// Reads I/O port 0x50C and inverts bit 0: bit 0 set returns 0, clear returns 1.
        /// </summary>
        private int getPhase2()
        {
            byte PhaseVal = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            PhaseVal &= 0x01;
            return PhaseVal == 0x01 ? 0 : 1;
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
        /// Each phase write runs only when that phase's label is non-empty; an item without a case
        /// does nothing.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch ((SYSTEMINFOR)Phase)
            {
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1) != "")
                        setPhase1(PhaseNum);
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2) != "")
                        setPhase2(PhaseNum);
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3) != "")
                        setPhase3(PhaseNum);
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4) != "")
                        setPhase4(PhaseNum);
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5) != "")
                        setPhase5(PhaseNum);
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {
            // PhaseNum goes to uP1618 together with the phase controller address and apsconfig.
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
        /// Reads bit fields from CMOS offsets 236, 237 and 216 (first argument 114) and returns
        /// them; sFunc is only written for the PLL and IOE items, and other items return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch ((CMOSITEM)FuncType)
            {
                case Mainboard.CMOSITEM.PELRAVEL_SPEC_VOLTAGE_FOR_SIO:
                    // BitArray numbers bit 0 as the least significant bit, so index 5 of 0x20 is
                    // set and the result is 1.
                    int bitPosition = 5;
                    byte sioVoltage = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    BitArray sio = new BitArray(new byte[] { sioVoltage });
                    value = sio[bitPosition] ? (byte)1 : (byte)0;
                    break;
                case Mainboard.CMOSITEM.MCH_PRM_POWER_Turbo_Mode:
                    int turboMode = 4;
                    sioVoltage = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    BitArray sioT = new BitArray(new byte[] { sioVoltage });
                    bool[] boolArrayT = new bool[sioT.Count];
                    sioT.CopyTo(boolArrayT, 0);
                    // Copying to bools and then bytes gives the same answer as testing bit 4
                    // directly, so 0x10 returns 1.
                    byte[] byteArrayT = boolArrayT.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    value = byteArrayT[turboMode];
                    break;
                case Mainboard.CMOSITEM.MCH_PRM_POWER_CPU_Voltage:
                    // Keeps the low six bits; setCMOSFunc sets bits 6 and 7 on write, and this
                    // mask removes them again.
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 237));
                    value &= 0x3F;
                    string cpuname = "";
                    string name = "";
                    string codename = "";
                     Class_MSICPUService.getCPUInfo_Name(ref cpuname, ref name, ref codename);
                     // For one specific CPU name the value is raised to at least 0x1B.
                     if (name.ToUpper() == "2600K")
                         if (value <= 0x1b)
                             value = 0x1b;
                    break;
                case Mainboard.CMOSITEM.MCH_PRM_POWER_PLLOverride:
                    int bitStart = 7;
                    int bitEnd = 6;
                    // sFunc starts as the first option, so a value of 3, past the three options,
                    // still shows Auto; 0x80 shifted right by 6 gives 2, Enabled. vt.PLLOverride
                    // must already be built, or indexing element 0 throws.
                    sFunc = vt.PLLOverride[0];
                    int pllOverrideVal = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 216));
                    value = (byte)(pllOverrideVal >> bitEnd);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;

                case Mainboard.CMOSITEM.MCH_PRM_POWER_IOE_Mode:
                    int bitIOE_DVDD = 7;
                    int bitIOE_Mode = 1;
                    byte ioe_VDD = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    BitArray bioe_VDD = new BitArray(new byte[] { ioe_VDD });
                    // sFunc shows bit 1 as 1 or 0, while the returned value is bit 7.
                    bool bioe = bioe_VDD[bitIOE_Mode];
                    sFunc = bioe ? "1" : "0";
                    value = bioe_VDD[bitIOE_DVDD] ? (byte)1 : (byte)0;
                    break;
            }

            return value;
        }
        /// <summary>
        /// The bit-array cases rebuild the CMOS byte from the per-bit bytes before writing it.
        /// Writes to 0xB2 of 0x86 follow the CMOS changes so the firmware picks them up.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            // Each case reads the CMOS byte, changes bits and writes the byte back to the same
            // offset, so bits a case does not touch keep their old values.
            byte sioVoltage;
            switch ((CMOSITEM)FuncType)
            {
                case Mainboard.CMOSITEM.PELRAVEL_SPEC_VOLTAGE_FOR_SIO:
                    // Bit 1 is used when the board label equals the string tested here and bit 3
                    // otherwise; SystemInfor(MOTHER_BOARD) in this class returns a different
                    // string, so bit 3 is used. Bit 2 is forced to 1, and this case reads and
                    // writes offset 231.
                    int bitPosition = (SystemInfor((int)SYSTEMINFOR.MOTHER_BOARD).ToUpper() == "P67") ? 0x1 : 0x3;
                    int expectedValue = 0x2;
                    sioVoltage = (byte)Class_PELRAVELCommService.readCMOS(114, 231);
                    BitArray sio = new BitArray(new byte[] { sioVoltage });
                    bool[] boolArray = new bool[sio.Count];
                    sio.CopyTo(boolArray, 0);
                    byte[] byteArray = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    byteArray[bitPosition] = ValueToSet;
                    byteArray[expectedValue] = 1;

                    // Rebuilds the byte with each nonzero entry giving its bit: entries 1, 0, 1 at
                    // positions 0, 1, 2 give 5. A ValueToSet above 1 still sets one bit only.
                    int cmosValue = byteArray.Select((b, i) => (b != 0 ? 1 : 0) << i).Sum();
                    Class_PELRAVELCommService.writeCMOS(114, 231, cmosValue);
                    break;

                case Mainboard.CMOSITEM.MCH_PRM_POWER_Turbo_Mode:
                    int turboMode = 4;
                    bitPosition = 5;
                    sioVoltage = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    sio = new BitArray(new byte[] { sioVoltage });
                    boolArray = new bool[sio.Count];
                    sio.CopyTo(boolArray, 0);
                    byteArray = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Bit 4 takes ValueToSet and bit 5 is forced on, so from 0x00 with value 1 the
                    // written byte is 0x30.
                    byteArray[turboMode] = ValueToSet;
                    byteArray[bitPosition] = 1;

                    cmosValue = byteArray.Select((b, i) => (b != 0 ? 1 : 0) << i).Sum();
                    Class_PELRAVELCommService.writeCMOS(114, 236, cmosValue);
                    // The SIO and PLL cases write CMOS without this port write.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case Mainboard.CMOSITEM.MCH_PRM_POWER_CPU_Voltage:
                    sioVoltage = Convert.ToByte(ValueToSet);
                    // Bits 7 and 6 are set on top of the value, so 0x1B is written as 0xDB;
                    // getCMOSFunc masks them off again with 0x3F.
                    sioVoltage |= (byte)1 << 7;
                    int Dec7bit = 6;
                    sioVoltage |= (byte)(1 << Dec7bit);
                    Class_PELRAVELCommService.writeCMOS(114, 237, sioVoltage);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case Mainboard.CMOSITEM.MCH_PRM_POWER_PLLOverride:
                    int bitStart = 6;
                    int bitEnd = 7;
                    sioVoltage = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 216));
                    sioVoltage &= (0x3F);
                    // Keeps bits 0 to 5, places ValueToSet in bits 6 and 7 and sets bit 0: old
                    // 0x24 with value 2 gives 0x80 | 0x24 | 1 = 0xA5. getCMOSFunc reads the same
                    // two bits with a shift of 6.
                    cmosValue = Convert.ToByte(ValueToSet) << bitStart | sioVoltage;
                    cmosValue |= 1;
                    Class_PELRAVELCommService.writeCMOS(114, 216, cmosValue);
                    break;
                case Mainboard.CMOSITEM.MCH_PRM_POWER_IOE_DVDD_SEL:
                    bitPosition = 4;
                    sioVoltage = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    sio = new BitArray(new byte[] { sioVoltage });
                    // Only bit 4 is set; BitArray.CopyTo into an int array packs the eight bits
                    // into the low byte of element 0.
                    sio[bitPosition] = true;
                    var myInts_245 = new int[1];
                    sio.CopyTo(myInts_245, 0);

                    Class_PELRAVELCommService.writeCMOS(114, 236, myInts_245[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case Mainboard.CMOSITEM.MCH_PRM_POWER_IOE_Mode:
                    int bit3 = 0;
                    int bit4 = 1;
                    int bit5 = 2;
                    int bit6 = 4;
                    int bit7 = 5;
                    int bit8 = 6;
                    sioVoltage = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    sio = new BitArray(new byte[] { sioVoltage });
                    // Forces bits 0 and 6 off and bits 2 and 4 on, and sets bits 1 and 5 from
                    // ValueToSet > 0; bits 3 and 7 keep their old values. From 0x00, value 1
                    // writes 0x36 and value 0 writes 0x14.
                    sio[bit3] = false;
                    sio[bit4] = ValueToSet > 0 ? true : false;
                    sio[bit5] = true;
                    sio[bit6] = true;
                    sio[bit7] = ValueToSet > 0 ? true : false;
                    sio[bit8] = false;
                    var myInts_24 = new int[1];
                    sio.CopyTo(myInts_24, 0);

                    Class_PELRAVELCommService.writeCMOS(114, 236, myInts_24[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// pos is a table index, usually from getVolCount or getVol, and is not range-checked, so
        /// -1 or an index past the end throws. CPU-side items go through the mailbox setters with
        /// the table value; board items write the SMB code stored at the same index.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE:
                    // The ring ratio at that index is written as is, including -1 for Auto.
                    if (SystemInfor((int)SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case SYSTEMINFOR.VOL1_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_VALUE) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case SYSTEMINFOR.VOL2_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_VALUE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case SYSTEMINFOR.VOL3_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_VALUE) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case SYSTEMINFOR.VOL4_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOL5_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOL6_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOL7_VALUE:
                    // VOL7 to VOL10 enable GPIO (3, 5) through the super I/O service before the
                    // label check, so that call runs even when the label is empty.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOL7_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOL8_VALUE:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOL8_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOL9_VALUE:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOL9_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOL10_VALUE:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOL10_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOL11_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL11_VALUE) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case SYSTEMINFOR.VOL12_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL12_VALUE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOLOFFSET1_VALUE:
                    // Mailbox index mapping: VOLOFFSET1 to 0, 2 to 2, 3 to 1, 4 to 3, 5 to 4 and 6
                    // to 5, the same as getVol uses when reading.
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_VALUE) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.VOLOFFSET2_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_VALUE) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.VOLOFFSET3_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_VALUE) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.VOLOFFSET4_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_VALUE) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.VOLOFFSET5_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_VALUE) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.VOLOFFSET6_VALUE:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_VALUE) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        //////////////////////////////////////////////////////////////
        private void setVol1(int pos)
        {
            // Converts table units back to mailbox steps of 1/1024 V with integer math: 120000
            // gives 120000*1024/10000 = 12288, then (12288 + 5)/10 = 1229, which getVCoreOffset
            // reads back as 120000. Auto (-1), like any negative value, writes 0, which
            // getVCoreOffset reads back as -1.
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same conversion into item 0x13: 200000 gives (20480 + 5)/10 = 2048, and getSVIDOffset
        /// reads 2048 back as 200000.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Writes mailbox item 0x11 at index 2, the entry getRingOffset reads through item 0x10.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Writes mailbox item 0x11 at index 1, the entry getGTOffset reads through item 0x10.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// 0 is passed unchanged and other offsets are converted like the voltages: 500 gives
        /// 512000/10000 = 51, then (51 + 5)/10 = 5, which getVolOffset turns back into 500; the
        /// table top 495000 gives 5069.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        /// <summary>
        /// Returns the label for an item; an empty string means the board does not offer it, which
        /// is the test the other methods apply before touching hardware. For the LED items, index
        /// picks image paths, layout numbers or labels built by calling SystemInfor again for a
        /// phase item. The ring, CPU ratio, VOL1 and VOL2 labels become empty while
        /// CPU.LockMailBox() returns true, which switches those items off.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string stritem = "";
            byte value;
            switch ((Mainboard.SYSTEMINFOR)info)
            {
                case Mainboard.SYSTEMINFOR.SUPER_IO:
                    stritem = "Intel";
                    break;
                case Mainboard.SYSTEMINFOR.MOTHER_BOARD:
                    stritem = "B85";
                    break;
                case Mainboard.SYSTEMINFOR.CLOCK_GEN:
                    stritem = "Intel";
                    break;
                case Mainboard.SYSTEMINFOR.TIMING_GEN:
                    stritem = "B85";
                    break;
                case Mainboard.SYSTEMINFOR.HW_MONITOR_1:
                    stritem = "Nuvoton";
                    break;
                case Mainboard.SYSTEMINFOR.HW_MONITOR_3:
                    stritem = "NCT6779D";
                    break;
                case SYSTEMINFOR.PLLOF_ENABLED:
                    break;
                case SYSTEMINFOR.PACKAGEPOWERCONTROLLIMIT_VALUE:
                    // The ring item also needs the last vt.RingRatio entry to be 80; reading it
                    // throws when the ring table is empty.
                    stritem = this.CPU.LockMailBox() ? "" : (vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "");
                    break;
                case SYSTEMINFOR.CPU_RATIO_VALUE:
                    stritem = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case SYSTEMINFOR.IA_DISABLE_NUMBER:
                    stritem = "1";
                    break;
                case SYSTEMINFOR.IA_DISABLE_NUMBER1:
                    stritem = "1";
                    break;
                case SYSTEMINFOR.CPU_FSB_MAX:
                    stritem = "100";
                    break;
                case SYSTEMINFOR.CPU_FSB_VALUE:
                    stritem = "";
                    break;
                case SYSTEMINFOR.NUMBER_OF_PHASES:
                    stritem = "1";
                    break;
                case SYSTEMINFOR.GPDISABLE_NUMBER:
                    stritem = "1";
                    break;
                case SYSTEMINFOR.VOL1_VALUE:
                    stritem = this.CPU.LockMailBox() ? "" : "VCCIN Voltage";
                    break;
                case SYSTEMINFOR.VOL2_VALUE:
                    stritem = this.CPU.LockMailBox() ? "" : "CPU Core Voltage";
                    break;
                case SYSTEMINFOR.VOL3_VALUE:
                    stritem = "";
                    break;
                case SYSTEMINFOR.VOL4_VALUE:
                    stritem = "";
                    break;
                case SYSTEMINFOR.VOL5_VALUE:
                    stritem = "";
                    break;
                case SYSTEMINFOR.VOL6_VALUE:
                    stritem = "DRAM Voltage";
                    break;
                case SYSTEMINFOR.VOL8_SUMMARY:
                    stritem = "DDR VREF";
                    break;
                case SYSTEMINFOR.VOLOFFSET1_VALUE:
                case SYSTEMINFOR.VOLOFFSET2_VALUE:
                case SYSTEMINFOR.VOLOFFSET3_VALUE:
                case SYSTEMINFOR.VOLOFFSET4_VALUE:
                case SYSTEMINFOR.VOLOFFSET5_VALUE:
                case SYSTEMINFOR.VOLOFFSET6_VALUE:
                    stritem = "";
                    break;
                case SYSTEMINFOR.GPIO_POWER:
                    stritem = "GT Voltage";
                    break;
                case SYSTEMINFOR.GPIO_LINKVDD:
                    stritem = "DRAM Voltage";
                    break;
                case SYSTEMINFOR.GPIO_SAMP_VDD:
                    stritem = "CPU IO Voltage";
                    break;
                case SYSTEMINFOR.GPIO_PLL_VDD:
                    stritem = "";
                    break;
                case SYSTEMINFOR.GPIO_VDDIO:
                    stritem = "VCCIN Voltage";
                    break;
                case SYSTEMINFOR.GPIO_PRIM_VDD:
                case SYSTEMINFOR.GPIO_VCCST:
                    stritem = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    stritem = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_RPM:
                    stritem = "CPU Fan";
                    break;
                case SYSTEMINFOR.SYSTEM_FAN1_RPM:
                    stritem = "System Fan 1";
                    break;
                case SYSTEMINFOR.SYSTEM_FAN2_RPM:
                    stritem = "System Fan 2";
                    break;
                case SYSTEMINFOR.SYSTEM_FAN3_RPM:
                    stritem = "";
                    break;
                case SYSTEMINFOR.SYSTEM_FAN4_RPM:
                    stritem = "";
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE1:
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE2:
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE3:
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE4:
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE5:
                case SYSTEMINFOR.CPU_OVERRIDE_PHASE6:
                    stritem = "";
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED67:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.PHASELED1_INDEX:
                            stritem = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED2_INDEX:
                            stritem = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED3_INDEX:
                            stritem = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED4_INDEX:
                            stritem = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        default:
                            int val = 0;
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1, index) != "")
                                val++;
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2, index) != "")
                                val++;
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE3, index) != "")
                                val++;
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE4, index) != "")
                                val++;
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE5, index) != "")
                                val++;
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE6, index) != "")
                                val++;
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED68:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.PHASELED1_INDEX:
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1, index) != "")
                                stritem = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED2_INDEX:
                            stritem = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED3_INDEX:
                            stritem = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED4_INDEX:
                            stritem = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_COLLECTME:
                            // Numeric layout values are returned as text for the caller to parse;
                            // runGPMode converts the DOUBLE_LOGO_GODZILLA value, 8, into the phase
                            // 1 count.
                            stritem = "630";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_NVIDIA:
                            stritem = "14";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_GODZILLA:
                            stritem = "8";
                            break;
                        case (int)SYSTEMINFOR.PHASELED61_INDEX:
                            stritem = "557";
                            break;
                        case (int)SYSTEMINFOR.PHASELED71_INDEX:
                            stritem = "15";
                            break;
                        default:
                            // The default label is the PHASE1 label followed by " LED", or empty
                            // when PHASE1 has no label.
                            stritem = SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE1, index) + " LED";
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED69:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.PHASELED1_INDEX:
                            if (SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2, index) != "")
                                stritem = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED2_INDEX:
                            stritem = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED3_INDEX:
                            stritem = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case (int)SYSTEMINFOR.PHASELED4_INDEX:
                            stritem = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_COLLECTME:
                            stritem = "458";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_NVIDIA:
                            stritem = "14";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_GODZILLA:
                            stritem = "1";
                            break;
                        case (int)SYSTEMINFOR.PHASELED32_INDEX:
                            stritem = "1";
                            break;
                        case (int)SYSTEMINFOR.PHASELED42_INDEX:
                            stritem = "1";
                            break;
                        case (int)SYSTEMINFOR.PHASELED61_INDEX:
                            stritem = "537";
                            break;
                        case (int)SYSTEMINFOR.PHASELED71_INDEX:
                            stritem = "15";
                            break;
                        default:
                            stritem = SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPU_OVERRIDE_PHASE2, index) + " LED";
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED70_SUMMARY:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_COLLECTME:
                            stritem = "686";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_NVIDIA:
                            stritem = "48";
                            break;
                        default:
                            stritem = "1";
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED73_SUMMARY:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_COLLECTME:
                            stritem = "430";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_NVIDIA:
                            stritem = "68";
                            break;
                        default:
                            stritem = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED71_SUMMARY:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_COLLECTME:
                            stritem = "589";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_NVIDIA:
                            stritem = "36";
                            break;
                        default:
                            stritem = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED72_SUMMARY:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_COLLECTME:
                            stritem = "630";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_NVIDIA:
                            stritem = "36";
                            break;
                        default:
                            stritem = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPU_PHASE_LED61_SUMMARY:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_COLLECTME:
                            stritem = "686";
                            break;
                        case (int)SYSTEMINFOR.DOUBLE_LOGO_NVIDIA:
                            stritem = "93";
                            break;
                        default:
                            stritem = "1";
                            break;
                    }
                    break; 
                case SYSTEMINFOR.SWITCH_22_SUMMARY:
                    break; 
                case SYSTEMINFOR.SWITCH_25_SUMMARY:
                    break; 
                case SYSTEMINFOR.AMP1_SUMMARY:
                    stritem = "1";
                    break;
                case SYSTEMINFOR.AMP2_SUMMARY:
                    stritem = "1";
                    break; 
                case SYSTEMINFOR.AMP3_SUMMARY:
                    stritem = "1";
                    break;
                case SYSTEMINFOR.CPU_TEMPREATURE_VALUE:
                    stritem = "CPU";
                    break;
                case SYSTEMINFOR.SYSTEM_TEMPREATURE_VALUE:
                    stritem = "System";
                    break; 
                case SYSTEMINFOR.NB_TEMPREATURE_VALUE:
                    stritem = "";
                    break;
                case SYSTEMINFOR.IA_SENSOR_SUMMARY:
                    stritem = "Realtek";
                    break; 
                case SYSTEMINFOR.DDRNUMBER:
                    stritem = "1";
                    break;
                case SYSTEMINFOR.SWI_NEW_BIOS:
                    // SWI_NEW_BIOS gives 1 when bit 7 of the byte is set: 0x80 >> 7 is 1, while
                    // 0x7F gives 0.
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    if ((value >> 7) == 1)
                        stritem = "1";
                    else
                        stritem = "";
                    break;
                case SYSTEMINFOR.SWI_NEW_FLAG:
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 leaves only bit 6, so the shift gives 1 exactly when that
                    // bit is set.
                    value = (byte)(value & 0x40);
                    if ((value >> 6) == 1)
                        stritem = "1";
                    else
                        stritem = "";
                    break;
            }
            return stritem;
        }
        /// <summary>
        /// Passes the shared slTemp list to the BIOS data service, so GetBIOS and GetBIOSB work on
        /// the same contents between calls.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return (Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem));
        }
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return (Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem));
        }
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, String number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        /// <summary>
        /// The BIOS setters and WriteBIOS pass straight to the BIOS data service and return its
        /// result where there is one.
        /// </summary>
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        public override void SetBIOSC(string ItemName, string DataStr, string Title, String number = "", string Write = "")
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
