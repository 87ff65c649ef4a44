/*
 * Implements the Mainboard overrides for one board by routing each request to the CPU, Super I/O,
 * SMBus, clock, DDR-timing and BIOS-data services that the constructor creates. Requests cover CPU
 * ratios, rail voltages, fan curves, power-phase state, CMOS option bits and display labels. The
 * constructor also fills every selectable value table before anything reads it; each table pairs a
 * list of steps with the raw code or mailbox value that each step stands for. SystemInfor decides
 * which items exist, and many getters and setters do nothing when its label for an item is empty.
 * Getters called with bHWAction true read hardware and cache the value in an m_ field, while calls
 * without it return the cache. Voltage items pass between callers and this class as table
 * positions, which getVol, setVol and getVolDefault translate to and from register or mailbox
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.CPU;
using CommandCenter.Class;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using ExtensionMethods;

namespace CommandCenter.MB.B85
{
    /// <summary>
    /// Board-specific Mainboard whose chipset string comes from sMB. Its state lives in the m_
    /// caches and in lists that the constructor fills once.
    /// </summary>
    class MS7820 : Mainboard
    {
        /// <summary>
        /// SMBus slave address and register pairs handed to ByteRead and ByteWrite; each _SLV
        /// member goes with the _PORT of the same prefix. Several members share a value, which an
        /// enum allows. The VOL1 pair is the one the VDDQGH rail uses, and CPU_PHASE is the address
        /// passed to uP1618.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            //ClockGen
            CLOCK_GEN   = 0xD2, 
            //Vol1
            VOL1_SLV    = 0xFF, 
            VOL1_PORT   = 0xFF,
            //Vol2
            VOL2_SLV    = 0xFF, 
            VOL2_PORT   = 0xFF,
            //Vol3
            VOL3_SLV    = 0xFF, 
            VOL3_PORT   = 0xFF,
            //Vol4
            VOL4_SLV    = 0x20, 
            VOL4_PORT   = 0x01,
            //Vol5
            VOL5_SLV    = 0x20,
            VOL5_PORT   = 0x02,
            //Vol6
            VOL6_SLV    = 0x26, 
            VOL6_PORT   = 0x01,
            //RefVol1
            REFVOL1_SLV = 0x26, 
            REFVOL1_PORT= 0x02,
            //RefVol2
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT= 0x03,
            //RefVol3
            REFVOL3_SLV = 0x28, 
            REFVOL3_PORT= 0x01,
            //RefVol4
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT= 0x02,

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT= 0xFF,

            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT= 0xFF,
            //CPU Phase
            CPU_PHASE   = 0x8A,   
            //Power Meter
            POWER_METER = 0xB4,
            POWERGEN    = 0x00,
            HW_MONITOR2 = 0x5C, 
            HW_MONITOR3 = 0x5A,
        }

        enum DRMOSTEMP
        {
            DRMOS1  = 0x11,
            DRMOS2  = 0x12,
            DRMOS3  = 0x13,
            DRMOS4  = 0x14,
            DRMOS5  = 0x15,
            DRMOS6  = 0x16,
            DRMOS7  = 0x17,
            DRMOS8  = 0x18,
            DRMOS9  = 0x19,
            DRMOS10 = 0x1A,
        }

        /// <summary>
        /// Channel numbers passed to getPowerCardValue; the watt conversions below scale V1, V2 and
        /// V3 by 3.3, 5 and 12.
        /// </summary>
        enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        /// <summary>
        /// Limits used by IsWarningLevel and getWarningLevel. Voltage limits use the same units as
        /// the voltage tables, where 100000 displays as 1.0000, so Vol2_Upper at 130000 flags
        /// 1.3000 and above. The FSB pair is compared directly with FSB table entries, and of the
        /// lower bounds only FSB_Lower is read.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper        = 103,
            FSB_Lower        = 97,
            Vol1_Upper       = 230000,
            Vol1_Lower       = 0,
            Vol2_Upper       = 130000,
            Vol2_Lower       = 0,
            Vol3_Upper       = 120000,
            Vol3_Lower       = 0,
            Vol4_Upper       = 130000,
            Vol4_Lower       = 0,
            Vol5_Upper       = 180000,
            Vol5_Lower       = 0,
            Vol6_Upper       = 180000,
            Vol6_Lower       = 0,
            RefVol_Upper     = 80000,
            RefVol_Lower     = 0,
            RefVol5_Upper    = 120000,
            RefVol5_Lower    = 0,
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
        }

        const int VOLTAGE         = 0;
        const int OVERVOTAGE      = 20000; //mVolt
        /// <summary>
        /// Table units per displayed volt. getVolCount divides entries by it to make text such as
        /// 120000 to "1.2000", and getVol divides its final result by it, so callers receive 1.2.
        /// </summary>
        const int VOLT_UNIT       = 100000;
        const int VOLT_STEP       = 8;

        #region Vol parameter

        /// <summary>
        /// Last values getVol found for the main rails, in table units. Calls without bHWAction
        /// return these untouched, so each stays 0 until a hardware read sets it.
        /// </summary>
        long m_Vol1 = 0;
        long m_Vol2 = 0;
        long m_Vol3 = 0;
        long m_Vol4 = 0;
        long m_Vol5 = 0;
        long m_Vol6 = 0;

        /// <summary>
        /// Last values getVol found for the DDR reference rails, in table units, with the same
        /// caching rule as the main rails.
        /// </summary>
        long m_RefVol1 = 0;
        long m_RefVol2 = 0;
        long m_RefVol3 = 0;
        long m_RefVol4 = 0;
        long m_RefVol5 = 0;
        long m_RefVol6 = 0;

        /// <summary>
        /// Last offsets read back through getVolOffset, in table units; getVol then looks them up
        /// by exact value in the matching offset table.
        /// </summary>
        long m_VolOffset1 = 0;
        long m_VolOffset2 = 0;
        long m_VolOffset3 = 0;
        long m_VolOffset4 = 0;
        long m_VolOffset5 = 0;
        long m_VolOffset6 = 0;
        /// <summary>
        /// Kept multiplied by VOLT_UNIT so that getVol's final division by VOLT_UNIT hands back the
        /// frequency itself.
        /// </summary>
        float m_GPUFrequency = 0;
        /// <summary>
        /// Raw monitor readings. getVol multiplies them by 100 and divides by VOLT_UNIT, a net
        /// division by 1000, so a reading of 1200 comes back as 1.2.
        /// </summary>
        float m_HWVol1 = 0;
        float m_HWVol2 = 0;
        float m_HWVol3 = 0;
        float m_HWVol4 = 0;
        float m_HWVol5 = 0;
        float m_HWVol6 = 0;
        float m_HWVol7 = 0;

        #endregion

        #region LED parameter
        /// <summary>
        /// Cached LED states; getPhaseLED returns the negation of each flag, and setPhaseLED writes
        /// the inverse level to the GPIO.
        /// </summary>
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;
        #endregion

        /// <summary>
        /// Service objects created once in the constructor and shared by every method; no method
        /// here reassigns them.
        /// </summary>
        Class_PELRAVELSuperIOService   Class_PELRAVELSuperIOService = null;
        Class_MSISMBService          Class_MSISMBService = null;
        Class_PELRAVELClockService      Class_PELRAVELClockService = null;
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class_MSICPUService          Class_MSICPUService = null;
        Class_MSIDDRService          Class_MSIDDRService = null;
        Class_MSIWMIService          Cass_MSIWMIService = null;

        /// <summary>
        /// DDR timing helper built with the board string; its range tables are only built when
        /// DelayLoading runs.
        /// </summary>
        DDRTIMING        ddrtiming = null;
        /// <summary>
        /// CPU model object that builds the GPU-ratio, ring-ratio, CPU-ratio and FSB tables and
        /// answers LockMailBox for SystemInfor.
        /// </summary>
        CPU.CPU          CPU = null;
        /// <summary>
        /// Phase-controller helper used for the auto-phase check and for setting the phase count at
        /// the CPU_PHASE address.
        /// </summary>
        uP1618           uP1618 = null;

        #region poweCard parameter
        
        /// <summary>
        /// Last rail readings in volts, refreshed only when the matching getter runs with
        /// bHWAction.
        /// </summary>
        float m_CPUSensorVolt = 0;
        float m_33SensorVolt = 0;
        float m_5SensorVolt = 0;
        float m_12SensorVolt = 0;
        float m_GPUSensorVolt = 0;
        #endregion

        #region MB parameter
        /// <summary>
        /// Two caches are each shared by a pair of getters. m_RingMutilper serves
        /// getRingsetMutilper and getRingMutilper, and m_CPUMutilper serves getCPUMutilper and
        /// getCPUsetMutilper. A cached read therefore returns whichever getter of the pair last
        /// went to hardware.
        /// </summary>
        float m_GTMutilper    = 0;
        float m_RingMutilper  = 0;
        float m_CPUMutilper   = 0;

        int m_OCGenie         = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo-ratio methods and
        /// the per-core ratio setters pass it on, so that call must come first or they work with 0
        /// cores.
        /// </summary>
        int m_CoreNo          = 0;
        int m_ThreadNo        = 0;

        /// <summary>
        /// Cached temperatures in degrees, refreshed by getTemp only when bHWAction is set and the
        /// item's label is not empty.
        /// </summary>
        int m_CPUTemp    = 0;
        int m_SYSTemp    = 0;
        int m_NBTemp     = 0;
        
        int m_MOSTemp1   = 0;
        int m_MOSTemp2   = 0;
        int m_MOSTemp3   = 0;
        int m_MOSTemp4   = 0;
        int m_MOSTemp5   = 0;
        int m_MOSTemp6   = 0;
        int m_MOSTemp7   = 0;
        int m_MOSTemp8   = 0;
        int m_MOSTemp9   = 0;
        int m_MOSTemp10  = 0;

        /// <summary>
        /// Last accepted fan speeds. Readings of 0x4444 or more are not stored and the previous
        /// speed is kept, except in getSYSFan4, which stores them and hides them on return.
        /// </summary>
        int m_CPUFan     = 0;
        int m_CPUFan2    = 0;
        int m_SYSFan1    = 0;
        int m_SYSFan2    = 0;
        int m_SYSFan3    = 0;
        int m_SYSFan4    = 0;
        int m_SYSFan5    = 0;
        double m_Iin     = 0;
        double m_Iout    = 0;
        double m_Vin     = 0;
        double m_Vout    = 0;
        /// <summary>
        /// Cached phase words from getPhase; only the low nibble of m_Phase1 and the upper nibble
        /// of the others are turned into text.
        /// </summary>
        int m_Phase1     = 0;
        int m_Phase2     = 0;
        int m_Phase3     = 0;
        int m_Phase4     = 0;
        int m_Phase5     = 0;
        int m_Phase6     = 0;
        int m_svid       = 0;

        int GPMode      = 0;
        int OCMode      = 0;
        /// <summary>
        /// vtt holds the table position of a rail whose label contains "VTT", and vttVol holds that
        /// rail's id. Both stay -1 when the constructor finds no such rail, and runGPMode checks
        /// them before writing.
        /// </summary>
        int vtt         = -1;
        int vttVol      = -1;

        string bios = "";
        /// <summary>
        /// Choice-text lists filled by buildTable and copied out, item by item, by getVolCount.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled once in the constructor; apsconfig is passed to uP1618 both for the
        /// auto-phase check and for setting the phase count.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by hw_getnDefaultValue at the end of the constructor and read at fixed indexes by
        /// the default fan methods. getFanDefaultIndex gives each fan a block starting 9 entries
        /// after the previous one.
        /// </summary>
        List<int> DefaultValue=new List<int>();
        /// <summary>
        /// Scratch list that the current-ratio and current-frequency fallbacks clear and refill
        /// with turbo ratio limits.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to the BIOS data service on each GetBIOS and GetBIOSB call, so it
        /// carries whatever that service leaves in it from one call to the next.
        /// </summary>
        List<string> slTemp = new List<string>();
        #endregion

        /// <summary>
        /// Board id and version stored by setMBID and returned unchanged by the getters.
        /// </summary>
        int MBID = 0, MBVER=0;
        /// <summary>
        /// Board string from the constructor. Both SystemInfor and the comm service choose their
        /// chipset string by whether it contains one fixed substring.
        /// </summary>
        string sMB = "";
        /// <summary>
        /// Raised while setFanControl or setFanTempControl writes fan registers. getFanControl and
        /// getFanTempControl wait in 50 ms steps until it clears, and most fan-speed getters return
        /// their cached speed meanwhile.
        /// </summary>
        bool bsetFanControl = false;

        #region Construction

        /// <summary>
        /// Order matters here. The services come first, then the CPU, DDR-timing and phase objects
        /// that take them. Tables are built next, because buildTable calls CPU and SystemInfor. The
        /// VTT search follows, because it calls getVol on built tables, and the phase bytes and fan
        /// defaults come last.
        /// </summary>
        public MS7820(string _sMB)
        {
            sMB = _sMB;
            // The chipset string chosen here uses the same test as SystemInfor for MS7820_BOARD2,
            // so the comm service and the labels agree on the board.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", sMB.IndexOf("H81") != -1 ? "H81" : "B85", 0, 0, 1, 0, 0, 0x5c, 0x5a, 2);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            // The CPU object must exist before the parallel table build, since buildTable calls
            // its Build...Table methods for the ratio and FSB ids.
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService,Class_MSICPUService);
            // Receives the board string from SystemInfor, which works here because SystemInfor for
            // this id reads only sMB.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService,Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.MS7820_BOARD2), 2, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds every value table in parallel, once for each SYSTEMINFOR id up to and including
            // MS7820_DRMOS_STATE1. Each id fills its own list. The tables must exist before any
            // getVol, setVol or getVolDefault call indexes them.
            Parallel.For(0, (int)SYSTEMINFOR.MS7820_DRMOS_STATE1 + 1,
                (i) => {
                    Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                    buildTable(i);
                }
            );
            // Scans rail ids from VCCIN through PCH_15VB. A rail whose label contains "VTT" in any
            // letter case has its current hardware position read into vtt, so runGPMode can put it
            // back later. If several labels match, the last one wins.
            for (int i = (int)SYSTEMINFOR.MS7820_VCCIN; i <= (int)SYSTEMINFOR.MS7820_PCH_15VB; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            
            // Fixed phase-controller bytes, built after the tables and only once; calling these
            // again would append duplicates.
            buildPhaseLimit();
            buildPhaseConfig();

            // Loads the fan-register defaults that getDefaultFanControl, getDefaultFanTempControl
            // and GetDefaultFanMode index into.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);

        }

        #endregion

        /// <summary>
        /// Builds the DDR timing ranges outside the constructor, only when a caller invokes it.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        /// <summary>
        /// Stores the id and version as given; the version defaults to 1 when omitted.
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
        /// Appends five fixed bytes to apslimit. Because the constructor calls this once, a second
        /// call would double the list.
        /// </summary>
        void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        /// <summary>
        /// Appends the three fixed bytes that checkCPUAutoPhase and setPhase1 hand to uP1618.
        /// </summary>
        void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five 1000-rpm limits, one each for fan ids 0 to 4. It must run before
        /// getFanLimit or setFanLimit, which index the list directly and throw for an id outside
        /// it. Each further call appends five more entries.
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
        public override void setFanLimit(int fanid,int fanrpm)
        {
            FanLimit[fanid]=fanrpm;
        }

        /// <summary>
        /// CAS and CW ranges come from the DDR timing helper; every other timing's range comes from
        /// the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing,ref List<string> csItem,ref List<byte> bDIMM)
        {
            if (Timing == (int)MSDATABASE.MEMORY.CAS || Timing == (int)MSDATABASE.MEMORY.CW)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService. GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// Reads the timing for the given channel, which defaults to 0, and returns it as text.
        /// </summary>
        public override string  GetTimingValue(int Timing,int Channel=0)
        {
            string strTiming = "";

            strTiming = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return strTiming;

        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
         public override void SetTimingValue(int Timing, string value, int Channel=0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            MyExtensions.DDRData ddr = ddrtiming.GetDDRData(addr);
            return ddr;
        }

        /// <summary>
        /// Reads one memory-mapped register. Bit 4 selects between two clock formulas and the low
        /// four bits give the ratio, which is also returned through ratio. Example: raw value 8
        /// with blck 100 and bit 4 clear gives (8 × 2 × 13333 + 5) × 100 / 10000 = 2133.33,
        /// truncated to 2133. With bit 4 set it gives 8 × 2 × 10000 × 100 / 10000 = 1600.
        /// </summary>
        public override float  GetDRAMFrequency(ref double ratio, double blck)
        {
            int nReturn = 0;
           
            nReturn = Class_PELRAVELCommService.readMemory(0xFED10000 + 0x5E00);
            // Pulls bit 4 out before the mask below clears it.
            int iBypass = (nReturn & 0x010) >> 4;
            nReturn &= 0x0F;
            ratio = nReturn;
            // The product is formed as an int and then multiplied by the double blck, so only the
            // final int cast truncates the fraction.
            if (iBypass == 0)
                nReturn = (int)Convert.ToDouble((nReturn * 2 * 13333 + 5) * blck / 10000);
			else
				nReturn = (int)Convert.ToDouble((nReturn * 2 * 10000) * blck / 10000);
				

            return nReturn;
        }
        /// <summary>
        /// Both factors are truncated to int before multiplying, so a clock of 99.8 and a
        /// multiplier of 35.0 give 99 × 35 = 3465.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int nCPUCoreCoreFreq = (int)this.getCPUClock() * (int)this.getCPUMutilper();
            
            
            return nCPUCoreCoreFreq;
        }
        /// <summary>
        /// Reads the ratio from the CPU service only when bHWAction is set; otherwise it returns
        /// the value shared with getCPUsetMutilper.
        /// </summary>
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
        /// Writes a request word to MSR 336, the register that setCPUMutilperMailbox writes as
        /// 0x150, and then reads that MSR back. Only the low byte of EAX is kept as the ratio, so a
        /// reply of 0x0000002A gives 42.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint edx = 0;
                this.Class_PELRAVELCommService.writeMSR(336, 0x0, 0x80000110);
                uint eax = Class_PELRAVELCommService.readMSR(336, ref edx);
                m_GTMutilper = (int)(eax & 0x00000000000000FF);
            }
            return m_GTMutilper;
        }
        /// <summary>
        /// Asks the CPU service for the stored default under a fixed key; ratio starts at 0 and is
        /// returned as the service leaves it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float ratio = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ratio);
            return ratio;
        }
        public override float getDefaultRingMutilper()
        {
            float ratio = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref ratio);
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

        public override float getDMailboxCPUMutilper()
        {
            float ratio = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref ratio);
            return ratio;
        }

        /// <summary>
        /// Appends one default per core, found under keys Core1Raiolimit, Core2Raiolimit and so on.
        /// It does not clear value first, and it refreshes the core count, and so m_CoreNo, through
        /// getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float ratio = 0;
            int iCoreNo = 0, iThreadNo=0;
            this.getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo);
            for (int i = 0; i < iCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit",i+1), ref ratio);
                value.Add(ratio);
            }
        }

        /// <summary>
        /// Besides filling the ref arguments, this caches both counts. m_CoreNo is the count that
        /// later per-core calls use.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        /// <summary>
        /// Passes the cached core count, so this returns per-core readings only after
        /// getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// bIsP67 is not used. The CPU service fills TurboRatioLimit for m_CoreNo cores and returns
        /// the top turbo ratio, which comes back as uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit,bool bIsP67=true,bool bHWAction=false)
        {
            int CPUMaxTurboRatio = 0;
            
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CPUMaxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)CPUMaxTurboRatio; 
        }
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        #region Current Clock
        
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Uses the clock service's live per-core ratios when they look valid; otherwise it builds
        /// the list from the turbo ratio limits.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();

            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // An empty list or a negative first entry counts as no live reading. The list is then
            // rebuilt from turbo ratio limits read fresh from hardware, taken in core order.
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    CurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    CurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    CurrentCoreRatio.Add(TurboRatio[7]);
            }

            return CurrentCoreRatio;

        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each turbo ratio is multiplied by the base
        /// clock, so ratio 39 at 100 becomes 3900.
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
                if (iCoreNo > 0)
                    CurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    CurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    CurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    CurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    CurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    CurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    CurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    CurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock());

            }

            return CurrentCoreFrequency;

        }

        #endregion


        public override  long  checkOVSwitch()
        {
            return 0;
        }

        public override  long  getVCoreVID()
        {
            return 0;

        }
        /// <summary>
        /// Reads mailbox voltage index 0 and converts it to table units. Raw 0 means no value and
        /// returns -1. Any other value is held to 819..1843 and divided by 1024, then multiplied by
        /// 10000, plus 5, divided by 10 and truncated. Example: 1024 gives 1.0 × 10000 = 10000,
        /// then 10005 / 10 = 1000, then × 100 = 100000, which shows as 1.0000.
        /// </summary>
        public override long   getVCoreOffset()
        {
            long result = 0;
            int data = 0;

            Class_MSICPUService.getMailBoxData((int)MAILBOX.VOLTAGE, 0, ref data);
            // Example of the clamp: 700 becomes 819, which converts to 819 / 1024 × 10000 + 5 =
            // 8003.05, then 800, then 80000, the lowest VCore table step.
            result = data == 0 ? -1 : data < 819 ? 819 : data > 1843 ? 1843 : data;
            if (result >= 0)
            {
                double tempData = Convert.ToDouble(result) / 1024; // 1.0 V + 1/1024
                result = (Int32)(((tempData * 10000) + 5) / 10); //	add 0.005 mv before rounding, then turn (mv) into (uV)
        
            }
            // Only converted values are multiplied by 100; the -1 marker passes through unscaled,
            // and VCore's -1 table entry then matches it in getVol.
            return result >= 0 ? result*100 : result;
        }

        /// <summary>
        /// Returns the same mailbox value as getSVIDOffset.
        /// </summary>
        public override long   getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads the mailbox offset value with no zero check. A raw value below 1229 is replaced by
        /// 1843, and values above 3112 are held at 3112. Example: 3112 gives 3112 / 1024 × 10000 +
        /// 5 = 30395.6, then 3039, then 303900, which sits next to the top of the VCCIN table at
        /// 304000.
        /// </summary>
        public override long   getSVIDOffset()
        {
            long result = 0;
            int data = 0;

            Class_MSICPUService.getMailBoxData((int)MAILBOX.VOLTAGE_OFFSET, 0, ref data);
            result = data < 1229 ? 1843 : data > 3112 ? 3112 : data;
            double tempData = Convert.ToDouble(result) / 1024; // 1.0 V + 1/1024
            result = (Int32)(((tempData * 10000) + 5) / 10); //	add 0.005 mv before rounding, then turn (mv) into (uV)
            return result * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset but for mailbox index 2, the index setRingVol writes,
        /// so a value set there reads back here.
        /// </summary>
        public override long   getRingOffset()
        {
            long result = 0;
            int data = 0;

            Class_MSICPUService.getMailBoxData((int)MAILBOX.VOLTAGE, 2, ref data);
            result = data == 0 ? -1 : data < 819 ? 819 : data > 1843 ? 1843 : data;//819(-0.2V) ~ 1843(0.5V)
            if (result >= 0)
            {
                double tempData = Convert.ToDouble(result) / 1024; // 1.0 V + 1/1024
                result = (Int32)(((tempData * 10000) + 5) / 10); //	add 0.005 mv before rounding, then turn (mv) into (uV)
            }
            return result >= 0 ? result * 100 : result;//819(-0.2V) ~ 1843(0.5V)
        }

        /// <summary>
        /// Same conversion for mailbox index 1, the index setGTVol writes.
        /// </summary>
        public override long   getGTOffset()
        {
            long result = 0;
            int data = 0;
           
            Class_MSICPUService.getMailBoxData((int)MAILBOX.VOLTAGE, 1, ref data);
            result = data == 0 ? -1 : data < 819 ? 819 : data > 1843 ? 1843 : data;//819(-0.2V) ~ 1843(0.5V)
            if (result >= 0)
            {
                double tempData = Convert.ToDouble(result) / 1024; // 1.0 V + 1/1024
                result = (Int32)(((tempData * 10000) + 5) / 10); //	add 0.005 mv before rounding, then turn (mv) into (uV)
            }
            return result >= 0 ? result * 100 : result;//819(-0.2V) ~ 1843(0.5V)
            
            
        }

        /// <summary>
        /// Converts the raw offset without clamping. Raw 5 gives 5 / 1024 × 10000 + 5 = 53.8, then
        /// 5, then 500, which is the value setVolOffset turned into 5, so the round trip is exact.
        /// </summary>
        public override long   getVolOffset(int Vol)
        {
            long result = 0;
            int data = 0;



            Class_MSICPUService.getMailBoxOffsetData(Vol, ref data);
            result = data;

            if (result >= 0)
            {
                double tempData = Convert.ToDouble(result) / 1024; // 1.0 V + 1/1024
                result = (Int32)(((tempData * 10000) + 5) / 10); //	add 0.005 mv before rounding, then turn (mv) into (uV)

            }
            return result * 100;
        }
        public override long  checkCPUOVSwitch()
        {
            return 0;

        }

        /// <summary>
        /// Cached temperatures are refreshed only with bHWAction and a non-empty label. The ORG and
        /// TJMAX ids read the CPU service every time, and unknown ids return 0.
        /// </summary>
        public override int   getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.MS7820_CPU_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_TEMP) != "")
                    {
                        // The core reading is subtracted from Tjmax, so a Tjmax of 100 and a
                        // reading of 62 report 38.
                        m_CPUTemp = (int)(Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp());
                    }
                    result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_SYS_TEMP) != "")
                    {
                        int currentMOSTemp;
                        // hw_GetnVolt is reused with register 144 to read this temperature.
                        currentMOSTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(144);
                        // A reading of 255 or more is rejected and the previous system temperature
                        // kept.
                        m_SYSTemp = currentMOSTemp < 255 ? currentMOSTemp : m_SYSTemp;
                    }
                    result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.MS7820_NB_TEMP:
                    result = 0;
                    break;
                // Returns the CPU service's reading without subtracting it from Tjmax, unlike
                // MS7820_CPU_TEMP.
                case (int)SYSTEMINFOR.MS7820_CPU_TEMP_ORG:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_TJMAX:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS1_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS1_TEMP) != "")
                    {
                        m_MOSTemp1 = 20;
                    }
                    result = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS2_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS2_TEMP) != "")
                    {
                        m_MOSTemp2 = 25;
                    }
                    result = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS3_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS3_TEMP) != "")
                    {
                        m_MOSTemp3 = 30;
                    }
                    result = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS4_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS4_TEMP) != "")
                    {
                        m_MOSTemp4 = 35;
                    }
                    result = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS5_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS5_TEMP) != "")
                    {
                        m_MOSTemp5 = 40;
                    }
                    result = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS6_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS6_TEMP) != "")
                    {
                        m_MOSTemp6 = 45;
                    }
                    result = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS7_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS7_TEMP) != "")
                    {
                        m_MOSTemp7 = 50;
                    }
                    result = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS8_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS8_TEMP) != "")
                    {
                        m_MOSTemp8 = 55;
                    }
                    result = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS9_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS9_TEMP) != "")
                    {
                        m_MOSTemp9 = 60;
                    }
                    result = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_DrMOS10_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_DrMOS10_TEMP) != "")
                    {
                        m_MOSTemp10 = 65;
                    }
                    result = m_MOSTemp10;
                    break;
                default:
                    break;
            }

            return result;
        }
        /// <summary>
        /// Replaces csItem with the display text of every step in the table behind Vol. The return
        /// value is set only by the branches that assign count; the branches that copy a string
        /// list return 0, so their callers read csItem.Count instead.
        /// </summary>
        public override int   getVolCount(int Vol, ref List<string> csItem)
        {
            // Cleared first, so the list never mixes entries from two items.
            csItem.Clear();
            int count = 0;

            string content;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY_Ratio://0:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_PLL_OVERRIDE://3:

                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_RATIO://4:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // The -1 step is shown as "Auto"; every other ratio is shown with one
                        // decimal.
                        if (vt.RingRatio[i] == -1)
                            content = "Auto";
                        else
                            content = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_MULTPLIER://5:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_FSB://6:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_VCCIN://7:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            content = "Auto";
                        else
                            content = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_VCORE://8:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            content = "Auto";
                        else
                            content = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_VccSA://9:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            content = "Auto";
                        else
                            content = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_VccIO://10:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_105V://11:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_15VB://12:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                // The five DDR rails share one list of steps, because they all write the same
                // DDRRefToSMBVal codes.
                case (int)SYSTEMINFOR.MS7820_DDRREF://14:
                case (int)SYSTEMINFOR.MS7820_VDDQAB://15:
                case (int)SYSTEMINFOR.MS7820_VDDQCD://16:
                case (int)SYSTEMINFOR.MS7820_VDDQEF://17:
                case (int)SYSTEMINFOR.MS7820_VDDQGH://19:

                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF5://18:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            content = "Auto";
                        else 
                            content = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                // All six offset items show VolOffset1's text; the six offset tables are built
                // identically, so the text matches each of them.
                case (int)SYSTEMINFOR.MS7820_SA_OC_PEAK://24:
                case (int)SYSTEMINFOR.MS7820_AVn_OC_PEAK://25:
                case (int)SYSTEMINFOR.MS7820_I_O://26:
                case (int)SYSTEMINFOR.MS7820_ICCMAX://27:
                case (int)SYSTEMINFOR.MS7820_RING_DOWN_BIN://28:
                case (int)SYSTEMINFOR.MS7820_PLL_OC://29:

                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        content = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, content);
                    }
                    break;
                // These list-only branches leave count at 0.
                case (int)SYSTEMINFOR.MS7820_FAN_THRESHOLD://30:

                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.MS7820_PWR_MODE:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE1:
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE2:
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE3:
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE4:
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE5:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_Fan_Ctl:
                case (int)SYSTEMINFOR.MS7820_CPU2_Fan_Ctl:
                case (int)SYSTEMINFOR.MS7820_SYS_Fan_Ctl:
                case (int)SYSTEMINFOR.MS7820_SYS2_Fan_Ctl:
                case (int)SYSTEMINFOR.MS7820_SYS3_Fan_Ctl:
                case (int)SYSTEMINFOR.MS7820_SYS4_Fan_Ctl:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return count;
        }
        /// <summary>
        /// bHWAction is not used; the clock is read from the clock service on every call.
        /// </summary>
        public override double   getCPUClock(bool bHWAction = false)
        {
            double CPUClock = 0;
       
            CPUClock = Class_PELRAVELClockService.GetClockValue();

            return CPUClock;
        }
       
        /// <summary>
        /// Only fsb reaches the clock service, with an empty string in place of blck, and the
        /// method always returns false.
        /// </summary>
        public override bool setCPUClock(double fsb,string blck="")
        {
            Class_PELRAVELClockService.SetClockValue(fsb,"");

            return false;       

        }

        public override  void  setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override  void  setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        /// <summary>
        /// Passes the cached core count, so getCPUCoreAndThreadNumber must have run first.
        /// </summary>
        public override  void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
       
        /// <summary>
        /// Read-modify-write through MSR 0x150. It writes the request word, reads the reply, clears
        /// its low byte and writes it back with the request word plus 1.
        /// </summary>
        public override  void  setCPUMutilperMailbox(float value)
        {
            uint edx = 0;
            uint eax = 0;
            //mailbox
            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            //MailBoxData_High
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            // Only bits 0-7 are cleared; the upper bytes of the reply are kept.
            eax &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000010 + 0x0001);
        }

        public override  void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While a fan write is in progress, or without bHWAction, this returns the cached speed
        /// without reading the Super I/O.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int result=0;
            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_FAN) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(194);
                    // A reading of 0x4444 or more is not stored and the last good speed stays.
                    m_CPUFan = result < 0x4444 ? result : m_CPUFan;
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int result=0;
            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_CPU_FAN2) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
                    m_CPUFan2 = result < 0x4444 ? result : m_CPUFan2;
                }
            }
            return m_CPUFan2;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            int result=0;
            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_SYS_FAN1) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(196);
                    m_SYSFan1 = result < 0x4444 ? result : m_SYSFan1;
                }
            }
            return m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            int result=0;
            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_SYS_FAN2) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(198);
                    m_SYSFan2 = result < 0x4444 ? result : m_SYSFan2;
                }
            }
            return m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            int result=0;
            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_SYS_FAN3) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(200);
                    m_SYSFan3 = result < 0x4444 ? result : m_SYSFan3;
                }
            }
            return m_SYSFan3;
        }
        /// <summary>
        /// Unlike the other fan getters, this one ignores bsetFanControl and stores every reading.
        /// It returns 0 for a stored value above 0x4444 but keeps that value in the cache.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_SYS_FAN4) != "")
            {
                 m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
            }
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }
        /// <summary>
        /// Sets the cached speed to 0 and returns it; no hardware is read.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {

            return m_SYSFan5 = 0;
        }
        
        /// <summary>
        /// Returns an item's value in volts, or a frequency or offset in its own units, and reports
        /// its table position through pos1. With bHWAction and a non-empty label the value is read
        /// from hardware and snapped to the table; otherwise the cached value is returned and pos1
        /// stays 0. Every result is divided by VOLT_UNIT on the way out.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Reset first, so cases that don't look up a position report position 0.
            pos1 = 0;
            float result = 0;
            byte regByte = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY) != "")
                    {
                        int r_ratio = 0;
                        r_ratio = Class_PELRAVELCommService.readMemory(0xFED10000 + 0x5949);
                        // getCPUClock is read up to twice; a clock of 0 is replaced by 100 so the
                        // frequency never comes out as 0.
                        double Clock = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        // Ratio 22 at clock 100 gives 22 × 50 × 100000; dividing by VOLT_UNIT at
                        // the end returns 1100.
                        m_GPUFrequency = r_ratio * (float)(Clock / 2) * VOLT_UNIT;	
                    }
                    result = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY_Ratio://0:

                    // Reads the same register as the frequency case, and gates on the frequency
                    // item's label, then returns the ratio's table position rather than a value.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY) != "")
                    {
                        int iRatio = 0;
                        iRatio = Class_PELRAVELCommService.readMemory(0xFED10000 + 0x5949);
                        // An exact match is required; a ratio missing from the table gives -1.
                        pos1 = vt.GPURatio.IndexOf(iRatio);
                    }
                    result = pos1;
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_RATIO://4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_RING_RATIO) != "")
                    {
                        float temp = getRingsetMutilper(true);
                        // Ring ratios 0 and 80 are both looked up as -1, the value getVolCount
                        // shows as "Auto".
                        float ratio = temp == 0 || temp == 80 ? -1 : temp;
                        pos1 = vt.RingRatio.IndexOf(ratio);
                    }
                    result = pos1;
                    break;
                case (int)SYSTEMINFOR.MS7820_VCCIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VCCIN) != "")
                    {
                        // VCCIN comes from the mailbox offset value, already in table units.
                        m_Vol1 = getSVIDOffset();
                        // Snaps to the nearest step. OrderBy sorts by distance and First takes the
                        // closest, with ties going to the earlier entry because OrderBy keeps
                        // order. Example: 303900 picks 303900 at index 1839. First throws on an
                        // empty list, but the label check above is the same one that decides
                        // whether buildTable filled this table.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy((long p) => GetVoltageDiscount(m_Vol1, p)).First());
                        // Guards the copy-back; after a nearest match the index is normally in
                        // range, and the cached value becomes exactly the table step.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.MS7820_VCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VCORE) != "")
                    {
                        // The VID term is 0 here, so the sum is the offset. An unset offset of -1
                        // snaps to the -1 step at index 0, which shows as "Auto".
                        m_Vol2 =  getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy((long p) => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.MS7820_VccSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VccSA) != "")
                    {
                        // VccSA uses the ring mailbox index 2, the same index setRingVol writes.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy((long p) => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.MS7820_VccIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VccIO) != "")
                    {
                        // Reads the SMBus code for this rail; the table position is the index of
                        // that code in Vol4ToSMBVal.
                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // 0x40 is not a code in any of the SMBus tables, which skip 64, so it is
                        // read as code 0, the rail's default step.
                        if (regByte == 0x40)
                            regByte = 0X00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(regByte);
                        // A code missing from the table leaves pos1 at -1 and keeps the previous
                        // cached value.
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_105V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_PCH_105V) != "")
                    {

                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (regByte == 0x40)
                            regByte = 0X00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(regByte);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_15VB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_PCH_15VB) != "")
                    {
                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (regByte == 0x40)
                            regByte = 0X00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(regByte);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_DDRREF) != "")
                    {
                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (regByte == 0x40)
                            regByte = 0X00;
                        // All four DDR reference rails read their own register pair but share
                        // DDRRefToSMBVal and DDRRef for the lookup.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(regByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQAB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VDDQAB) != "")
                    {
                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (regByte == 0x40)
                            regByte = 0X00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(regByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQCD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VDDQCD) != "")
                    {
                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (regByte == 0x40)
                            regByte = 0X00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(regByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQEF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VDDQEF) != "")
                    {
                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (regByte == 0x40)
                            regByte = 0X00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(regByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_DDRREF5) != "")
                    {
                        // DDRREF5 takes its value from mailbox index 1, the GT index, and snaps it
                        // to the DDRRef5 table like VCCIN.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy((long p) => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQGH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VDDQGH) != "")
                    {
                        // VDDQGH reads the VOL1 pair, the same pair setVol writes for it.
                        regByte = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));

                        if (regByte == 0x40)
                            regByte = 0X00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(regByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.MS7820_SA_OC_PEAK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_SA_OC_PEAK) != "")
                    {
                        // The mailbox offset indexes used here are 0 for SA_OC_PEAK, 2 for
                        // AVn_OC_PEAK, 1 for I_O, 3 for ICCMAX, 4 for RING_DOWN_BIN and 5 for
                        // PLL_OC, the same as in setVol.
                        m_VolOffset1 = getVolOffset(0);
                        // An exact match works because setVolOffset and getVolOffset round-trip
                        // each 500-unit step, as in 500 to 5 to 500.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.MS7820_AVn_OC_PEAK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_AVn_OC_PEAK) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.MS7820_I_O:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_I_O) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.MS7820_ICCMAX:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_ICCMAX) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_DOWN_BIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_RING_DOWN_BIN) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.MS7820_PLL_OC:  
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_PLL_OC) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL1_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VOL1_HW) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    // Multiplied by 100 so that the closing division by VOLT_UNIT gives the
                    // reading divided by 1000.
                    result = m_HWVol1*100;
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL2_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VOL2_HW) != "")
                    {
                        int k = 0;
                        // Reads up to seven times and stops early at the first positive reading.
                        // The k counter breaks out after the seventh read even if every reading
                        // was 0 or negative.
                        do
                        {
                            // This channel's reading is doubled before storing, so a raw 600
                            // returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (k > 5) break;
                            k++;
                        } while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2*100;
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL3_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VOL3_HW) != "")
                    {
                        int k = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (k > 5) break;
                            k++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3*100;
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL4_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VOL4_HW) != "")
                    {
                        int k = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (k > 5) break;
                            k++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4*100;
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL5_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VOL5_HW) != "")
                    {
                        int k = 0;
                        do
                        {
                            // Doubled like VOL2, so a raw 900 returns 1.8.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (k > 5) break;
                            k++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5*100;
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL6_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VOL6_HW) != "")
                    {
                        int k = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (k > 5) break;
                            k++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6*100;
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL7_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MS7820_VOL7_HW) != "")
                    {
                        int k = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (k > 5) break;
                            k++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7*100;
                    break;
            }
            // Every branch above stores values multiplied by VOLT_UNIT, so this division yields
            // volts, MHz or the plain position.
            return result / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the default table position for an item, or -1 when the item isn't handled or its
        /// default isn't in the table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.MS7820_RING_RATIO:
                    float ratio = 0;
                    ratio = getDefaultRingMutilper();
                    // Ratios 0 and 80 return position 0 without a search; other ratios are looked
                    // up by value.
                    if ((int)ratio == 0 || (int)ratio == 80)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = vt.RingRatio.IndexOf((int)ratio);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_MULTPLIER://5:         
                    int i32CPUMaxRatio = 0;
                    int i32CPUMinRatio = 0;
                    // The default multiplier is the highest non-turbo ratio, found by exact value
                    // in the multiplier table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref i32CPUMaxRatio, ref i32CPUMinRatio);
                    result = vt.Multiplier.IndexOf(i32CPUMaxRatio);
                    break;
                case (int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY_Ratio://0:

                    if (SystemInfor((int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY) != "")
                    {
                        int data = 0;
                        // Reads a different register offset from the live ratio in getVol, and
                        // looks the value up by exact match.
                        data = Class_PELRAVELCommService.readMemory(0xFED10000 + 0x5998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(data));
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_VCCIN://7:
                    // VCCIN has no "Auto" step, so Vol1[0] is 120000 and the search finds 180000
                    // at index 600, since each step is 100.
                    long index_vccio = 180000;
                    if (vt.Vol1[0] < 0)
                        index_vccio = -1;
                    result = vt.Vol1.IndexOf(index_vccio);//1.8 V
                    break;
                case (int)SYSTEMINFOR.MS7820_VCORE://8:
                    // VCore's table starts with -1, so the target becomes -1 and the default is
                    // index 0, "Auto"; 120000 is never searched.
                    long index_vcore = 120000;
                    if (vt.Vol2[0] < 0)
                        index_vcore = -1;
                    result = vt.Vol2.IndexOf(index_vcore);//1.2 V
                    break;
                case (int)SYSTEMINFOR.MS7820_VccSA://9:
                    long index_sysagent = 120000;
                    if (vt.Vol3[0] < 0)
                        index_sysagent = -1;
                    result = vt.Vol3.IndexOf(index_sysagent);//1.2 V
                    break;
                case (int)SYSTEMINFOR.MS7820_VccIO://10:
                    // Default is the step whose SMBus code is 0. For Vol4 and Vol5 that is index 0
                    // (105000 and 150000). For Vol6 it is index 16, after the 16 entries for codes
                    // 80 to 65, which also holds 150000.
                    result = vt.Vol4ToSMBVal.IndexOf(0);//1.05 V
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_105V://11:
                    result = vt.Vol5ToSMBVal.IndexOf(0);//1.5 V
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_15VB://12:
                    result = vt.Vol6ToSMBVal.IndexOf(0);//1.5 V
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF://14:
                case (int)SYSTEMINFOR.MS7820_VDDQAB://15:
                case (int)SYSTEMINFOR.MS7820_VDDQCD://16:
                case (int)SYSTEMINFOR.MS7820_VDDQEF://17:
                case (int)SYSTEMINFOR.MS7820_VDDQGH://19:
                    // In DDRRefToSMBVal code 0 sits at index 63, the step of 75000, which shows as
                    // 0.7500.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF5://18:
                    long index_ref5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        index_ref5 = -1;
                    // Like VCore, the table starts with -1, so the default is the "Auto" step at
                    // index 0.
                    result = vt.DDRRef5.IndexOf(index_ref5);//1.0 V
                    break;
                case (int)SYSTEMINFOR.MS7820_SA_OC_PEAK://24:
                case (int)SYSTEMINFOR.MS7820_AVn_OC_PEAK://25:
                case (int)SYSTEMINFOR.MS7820_I_O://26:
                case (int)SYSTEMINFOR.MS7820_ICCMAX://27:
                case (int)SYSTEMINFOR.MS7820_RING_DOWN_BIN://28:
                case (int)SYSTEMINFOR.MS7820_PLL_OC://29:
                    // Every offset table is built the same way, so index 0, an offset of 0, is the
                    // default for all six.
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Flags a table position at or above the item's upper limit; -1 "Auto" steps are never
        /// flagged. Example: Vol2 index 501 holds 130000 and is flagged.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;
            switch (Vtype)
            {
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.FSB:
                    // Only FSB checks a lower bound as well as an upper one.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven1:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven2:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven3:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven4:
                    // The four DDR rails share one table and one limit.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven6:
                    warning = false;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.OC_PEAK1:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.AVN_OC_PEAK:
                    // OC_PEAK1 and AVN_OC_PEAK are checked against VolOffset2's entry and limit.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.IO:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        warning = true;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.ICCMax:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.RING_DOWN_BIN:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.PLL_OC_MAX:
                    // The three last offset types share VolOffset4's limit of 20000, which is
                    // index 40.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        warning = true;
                    break;
            }
            return warning;
        }

        /// <summary>
        /// Gives the position range shown without warning: minIndex is 0, and maxIndex is the step
        /// nearest the item's upper limit. Example: Vol2's limit 130000 gives maxIndex 501. When
        /// the match isn't found, maxIndex falls back to 0 for voltages and to the last index for
        /// offsets and FSB.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.FSB:
                    // FSB needs exact matches of both bounds; a missing bound falls back to the
                    // first or last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol1:
                    {
                        // First throws when Vol1 is empty, so this case needs the VCCIN table to
                        // have been built.
                        int TVol1 = (int)vt.Vol1.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        
                        if (vt.Vol1.IndexOf(TVol1) > -1)
                            maxIndex = vt.Vol1.IndexOf(TVol1);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol2:
                    {
                        int TVol2 = (int)vt.Vol2.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(TVol2) > -1)
                            maxIndex = vt.Vol2.IndexOf(TVol2);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol3:
                    {
                        int TVol3 = (int)vt.Vol3.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(TVol3) > -1)
                            maxIndex = vt.Vol3.IndexOf(TVol3);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol4:
                    {
                        int TVol4 = (int)vt.Vol4.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(TVol4) > -1)
                            maxIndex = vt.Vol4.IndexOf(TVol4);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol5:
                    {
                        int TVol5 = (int)vt.Vol5.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(TVol5) > -1)
                            maxIndex = vt.Vol5.IndexOf(TVol5);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Vol6:
                    {
                        int TVol6 = (int)vt.Vol6.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(TVol6) > -1)
                            maxIndex = vt.Vol6.IndexOf(TVol6);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven1:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven2:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven3:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven4:
                    {
                        int TVen = (int)vt.DDRRef.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(TVen) > -1)
                            maxIndex = vt.DDRRef.IndexOf(TVen);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.Ven5:
                    {
                        int TVen5 = (int)vt.DDRRef5.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(TVen5) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(TVen5);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.OC_PEAK1:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.AVN_OC_PEAK:
                    {
                        // Uses VolOffset2's limit of 5000 on the VolOffset1 table, which lands on
                        // index 10.
                        int TVolOffset1 = (int)vt.VolOffset1.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(TVolOffset1) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(TVolOffset1);
                        else
                            maxIndex = vt.VolOffset1.Count-1;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.IO:
                    {
                        int TVolOffset3 = (int)vt.VolOffset3.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(TVolOffset3) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(TVolOffset3);
                        else
                            maxIndex = vt.VolOffset3.Count-1;
                        minIndex = 0;
                    }
                    break;
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.ICCMax:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.RING_DOWN_BIN:
                case (int)HasChartSyntheticControlView.VOLTAGE_TYPE.PLL_OC_MAX:
                    {
                        int TVolOffset4 = (int)vt.VolOffset4.OrderBy((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(TVolOffset4) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(TVolOffset4);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the absolute difference as an int by squaring and taking the root; 303900 and
        /// 304000 give 100. Both values are cast to int first, which table values fit easily.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int value = (int)a - (int)b;
            double pow = Math.Pow((double)value, (double)2);
            double sqrt = Math.Sqrt(pow);
            return (int)sqrt;
        }

        /// <summary>
        /// Reads once with no retry and divides by 1000.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(139)/1000f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Up to seven reads, stopping at the first positive value; a reading of 1100 gives 1.1.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(138)/1000f;
                    if (i > 5) break;
                    i++;
                } while (m_CPUSensorVolt <= 0);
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
                    // Scaled by 2, so a reading of 1650 gives 3.3.
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(131)/1000 * 2;
                    if (i > 5) break;
                    i++;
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
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(129) /1000* 5;
                    if (i > 5) break;
                    i++;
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
                    // Scaled by 11, so a reading of 1090 gives 11.99.
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(132) /1000* 11;
                    if (i > 5) break;
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// VCCIN table: 1841 steps with no "Auto", step i holding 120000 + 100 × i (120000 to
        /// 304000), paired with code i.
        /// </summary>
        void buildVolTable1()
        {
            //VCCIN
            for (int i = (int)0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / 1840));
            }
            
        }
        /// <summary>
        /// VCore table: an "Auto" step of -1 paired with -1, then 1301 steps of 80000 + 100 × i up
        /// to 210000, paired with code i. Step positions are one ahead of i.
        /// </summary>
        void buildVolTable2()
        {
            //VCore
            long vsmax = 1300;
            long vmax = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= vsmax; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (vmax -80000 )/ vsmax));
            }
        }
        void buildVolTable3()
        {
            //Vcc3
            long vsmax = 1300;
            long vmax = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= vsmax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (vmax - 80000) / vsmax));
            }
        }
        /// <summary>
        /// Vol4 pairs code i, from 0 to 63, with 105000 + 1000 × i, that is 105000 to 168000.
        /// </summary>
        void buildVolTable4()
        {
            for (int i = 0; i <= 64 - 1; i++)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)i);
                vt.Vol4.Add(105000 + (1000 * i));
            }
        }
        /// <summary>
        /// Vol5 pairs code i, from 0 to 63, with 150000 + 1000 × i, that is 150000 to 213000.
        /// </summary>
        void buildVolTable5()
        {
            for (int i = 0; i <= 64 - 1; i++)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(150000 + (1000 * i));
            }

        }
        /// <summary>
        /// Vol6 lists codes 80 down to 65 first and then codes 0 to 63, so code 0 sits at position
        /// 16.
        /// </summary>
        void buildVolTable6()
        {
            int pos = 80;
            for (; pos >= 65; pos--)
            {
                vt.Vol6ToSMBVal.Add(pos);
                vt.Vol6.Add(30000 + (Math.Abs((pos - 80) * 112500) / -15));
            }
            pos = 0;
            for (; pos <= 64 - 1; pos++)
            {
                vt.Vol6ToSMBVal.Add(pos);
                // Codes 0 to 63 step by 94500 / 63 = 1500, from 150000 to 244500.
                vt.Vol6.Add(150000 + (Math.Abs(pos * 94500) / (64 - 1)));
            }
        }
        /// <summary>
        /// Each offset table pairs code pos, from 0 to 990, with pos × 500, so 991 steps from 0 to
        /// 495000. The other five builders repeat this exactly.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int pos = 0; pos <= 990; pos++)
            {
                vt.VolOffset1ToSMBVal.Add(pos);
                vt.VolOffset1.Add(pos * 500);
            }
        }
        void buildVolOffsetTable2()
        {
            for (int pos = 0; pos <= 990; pos++)
            {
                vt.VolOffset2ToSMBVal.Add(pos);
                vt.VolOffset2.Add(pos * 500);
            }
        }
        void buildVolOffsetTable3()
        {
            for (int pos = 0; pos <= 990; pos++)
            {
                vt.VolOffset3ToSMBVal.Add(pos);
                vt.VolOffset3.Add(pos * 500);
            }
        }
        void buildVolOffsetTable4()
        {
            for (int pos = 0; pos <= 990; pos++)
            {
                vt.VolOffset4ToSMBVal.Add(pos);
                vt.VolOffset4.Add(pos * 500);
            }
        }
        void buildVolOffsetTable5()
        {
            for (int pos = 0; pos <= 990; pos++)
            {
                vt.VolOffset5ToSMBVal.Add(pos);
                vt.VolOffset5.Add(pos * 500);
            }
        }
        void buildVolOffsetTable6()
        {
            for (int pos = 0; pos <= 990; pos++)
            {
                vt.VolOffset6ToSMBVal.Add(pos);
                vt.VolOffset6.Add(pos * 500);
            }
        }

        /// <summary>
        /// Fills the table or choice list for one item id. It runs once per id from the
        /// constructor's Parallel.For. Voltage tables are built only when SystemInfor gives the
        /// item a label, so getVol, setVol and getVolDefault must only touch tables whose labels
        /// are non-empty.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY_Ratio:
                    // The CPU-built tables are filled only when empty, so a repeat call keeps the
                    // existing entries.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.MS7820_PLL_OVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_RATIO://4:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.MS7820_MULTPLIER://5:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.MS7820_FSB://6:
                    // FSB has no emptiness check; each call passes the same list back to the CPU
                    // object.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.MS7820_VCCIN://7:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VCCIN) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.MS7820_VCORE://8:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VCORE) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.MS7820_VccSA://9:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VccSA) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.MS7820_VccIO://10:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VccIO) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_105V://11:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PCH_105V) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_15VB://12:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PCH_15VB) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF://14:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DDRREF) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF5://18:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DDRREF5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.MS7820_SA_OC_PEAK://24:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_SA_OC_PEAK) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.MS7820_AVn_OC_PEAK://25:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_AVn_OC_PEAK) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.MS7820_I_O://26:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_I_O) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.MS7820_ICCMAX://27:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_ICCMAX) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_DOWN_BIN://28:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_RING_DOWN_BIN) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.MS7820_PLL_OC://29:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PLL_OC) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.MS7820_PWR_MODE://60:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE1://61:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.MS7820_FAN_THRESHOLD://30:
                    string content;
                    // Fifty choices from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        content = (i * 100) + " rpm";
                        csFanThreshold.Add(content);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_Fan_Ctl:
                case (int)SYSTEMINFOR.MS7820_CPU2_Fan_Ctl:
                    // Choice order matches setFanControl's pos: 0 is 100, 1 is 75, 2 is 50 and 3
                    // is 25.
                    csFanCtl.Add("100"); // 0xFF
                    csFanCtl.Add("75"); // 0xC0
                    csFanCtl.Add("50"); // 0x80
                    csFanCtl.Add("25"); // 0x3F
                    break;
            }
        }

        /// <summary>
        /// DDR reference table. Codes 63 down to 0 come first, holding 43500 up to 75000 in steps
        /// of 500. Codes 65 to 80 follow, holding 77500 to 115000 in steps of 2500. Code 64 is
        /// skipped, which is why getVol folds a 0x40 reading into code 0.
        /// </summary>
        void buildRefVolTable()
        {
            int pos = 63;
            for (; pos >= 0; pos--)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)pos);
                vt.DDRRef.Add(43500 + (Math.Abs((pos - 63) * 31500 / -63)));
            }

            pos = 65;
            for (; pos <= 80; pos++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)pos);
                vt.DDRRef.Add(77500 + (Math.Abs((pos - 65) * 37500 / 15)));
            }
        }
        /// <summary>
        /// Same shape as the VCore table: -1 "Auto", then 80000 to 210000 in steps of 100.
        /// </summary>
        void buildRefVolTable5()
        {
            long vsmax = 1300;
            long vmax = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= vsmax; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (vmax - 80000) / vsmax));
            }
        }

        #region Fan Control

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Maps a fan-control id to the Super I/O channel, mode byte and temperature source the fan
        /// writers use; unknown ids return false and leave the ref values as they were. CPU2 and
        /// SYS4 both map to channel 1.
        /// </summary>
        private bool getFanChannel(int Fan, ref int channel, ref int mode, ref int tempSource)
        {
            switch (Fan)
            {
                case (int)SYSTEMINFOR.MS7820_CPU_Fan_Ctl:
                    channel = 2;
                    mode = 0x42;
                    tempSource = 121;
                    return true;
                case (int)SYSTEMINFOR.MS7820_CPU2_Fan_Ctl:
                    channel = 1;
                    mode = 0x42;
                    tempSource = 121;
                    return true;
                case (int)SYSTEMINFOR.MS7820_SYS_Fan_Ctl:
                    channel = 3;
                    mode = 0x40;
                    tempSource = 119;
                    return true;
                case (int)SYSTEMINFOR.MS7820_SYS2_Fan_Ctl:
                    channel = 8;
                    mode = 0x40;
                    tempSource = 119;
                    return true;
                case (int)SYSTEMINFOR.MS7820_SYS3_Fan_Ctl:
                    channel = 9;
                    mode = 0x40;
                    tempSource = 119;
                    return true;
                case (int)SYSTEMINFOR.MS7820_SYS4_Fan_Ctl:
                    channel = 1;
                    mode = 0x40;
                    tempSource = 119;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Start of each fan's block in DefaultValue. Inside a block, +0 is the mode, +1 the
        /// minimum duty, +4 the maximum duty, +6 the low temperature and +8 the high temperature.
        /// Unknown fans give -1, which the callers treat as no defaults.
        /// </summary>
        private int getFanDefaultIndex(int Fan)
        {
            switch (Fan)
            {
                case (int)SYSTEMINFOR.MS7820_CPU_Fan_Ctl:
                    return 9;
                case (int)SYSTEMINFOR.MS7820_CPU2_Fan_Ctl:
                    return 0;
                case (int)SYSTEMINFOR.MS7820_SYS_Fan_Ctl:
                    return 18;
                case (int)SYSTEMINFOR.MS7820_SYS2_Fan_Ctl:
                    return 27;
                case (int)SYSTEMINFOR.MS7820_SYS3_Fan_Ctl:
                    return 36;
                case (int)SYSTEMINFOR.MS7820_SYS4_Fan_Ctl:
                    return 0;
            }
            return -1;
        }

        /// <summary>
        /// Waits while another fan write is in progress. Thread.Join on the current thread with a
        /// timeout acts as a 50 ms pause, so this loops until bsetFanControl clears.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
                System.Threading.Thread.CurrentThread.Join(50);

            int result = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.MS7820_CPU_Fan_Ctl:
                    // hw_getnFanControl takes its own channel codes, which differ from the channel
                    // numbers getFanChannel returns.
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU2_Fan_Ctl:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS_Fan_Ctl:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS2_Fan_Ctl:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS3_Fan_Ctl:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS4_Fan_Ctl:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns stored defaults 45 to 49; CPU2 and SYS4 share entry 45, and an unknown fan
        /// returns 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.MS7820_CPU_Fan_Ctl:
                    result = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU2_Fan_Ctl:
                    result = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS_Fan_Ctl:
                    result = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS2_Fan_Ctl:
                    result = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS3_Fan_Ctl:
                    result = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS4_Fan_Ctl:
                    result = DefaultValue[45];
                    break;
            }
            return result;
        }

        /// <summary>
        /// Applies one of four fixed duty levels to a fan. bsetFanControl is raised for the whole
        /// write so readers wait or keep cached speeds.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int percent = 0;
            int duty = 0;
            // Out-of-range positions fall back to 50 %. A duty of 0xBF read back by
            // getFanTempControl becomes (191 / 255 × 1000 + 5) / 10 = 75.
            switch (pos)
            {
                case 0:
                    percent = 100;
                    duty = 0xFF;
                    break;
                case 1:
                    percent = 75;
                    duty = 0xBF;
                    break;
                case 2:
                    percent = 50;
                    duty = 0x7F;
                    break;
                case 3:
                    percent = 25;
                    duty = 0x3F;
                    break;
                default:
                    percent = 50;
                    duty = 0x7F;
                    break;
            }

            int channel = 0, mode = 0, tempSource = 0;
            if (getFanChannel(Fan, ref channel, ref mode, ref tempSource))
            {
                // Writes the mode byte, then registers 0x35 and 0x36, then the duty into 0x37, in
                // this order, and only for fans getFanChannel knows.
                Class_PELRAVELSuperIOService.hw_setnFanMode(channel, 0x02, mode);
                Class_PELRAVELSuperIOService.hw_setnFanMode(channel, 0x35, 0);
                Class_PELRAVELSuperIOService.hw_setnFanMode(channel, 0x36, 1);
                Class_PELRAVELSuperIOService.hw_setnFanMode(channel, 0x37, duty);
                // Writes a flat curve: minimum and maximum speed both equal the chosen percent,
                // with all three temperature points at 32.
                Class_PELRAVELSuperIOService.hw_setFanTempControl(channel, percent, percent, 32, 32, 32, tempSource);
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string result = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int value = 100 - pos * 25;
            result = string.Format("{0}", value);
            result += " %";
            return result;
        }

        /// <summary>
        /// Waits for any fan write to finish, then reads the curve. Duty bytes are turned into
        /// rounded percents, so 0x7F gives (127 / 255 × 1000 + 5) / 10 = 50. Temperatures are
        /// returned as raw register bytes. An unknown fan leaves the ref values untouched.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
                System.Threading.Thread.CurrentThread.Join(50);

            int channel = 0, mode = 0, tempSource = 0;
            if (getFanChannel(FanControl, ref channel, ref mode, ref tempSource))
            {
                byte data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(channel, 39);
                MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(channel, 42);
                MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
                LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(channel, 34);
                HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(channel, 36);
            }
        }

        /// <summary>
        /// Only fans known to getFanChannel are read; the ref values are otherwise left unchanged.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            int channel = 0, mode = 0, tempSource = 0;
            if (getFanChannel(FanControl, ref channel, ref mode, ref tempSource))
                Class_PELRAVELSuperIOService.hw_getnAutoFan(channel, ref MinSpeed, ref MaxSpeed);
        }

        /// <summary>
        /// Reads the fan's default curve from its DefaultValue block with the same percent rounding
        /// as getFanTempControl. Example for the CPU fan at base 9: the minimum comes from entry
        /// 10, the maximum from 13, and the temperatures from 15 and 17.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int index = getFanDefaultIndex(FanControl);
            if (index < 0)
                return;

            byte data = (byte)DefaultValue[index + 1];
            MinSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
            data = (byte)DefaultValue[index + 4];
            MaxSpeed = (int)((data / 255f * 1000f + 5f) / 10f);
            LowTemp = (byte)DefaultValue[index + 6];
            HighTemp = (byte)DefaultValue[index + 8];
        }

        /// <summary>
        /// Writes a temperature-based curve. The mode goes first, then the curve, then register
        /// 0x35 is set to 101, and after a 150 ms pause register 0x36 is cleared. bsetFanControl is
        /// held the whole time.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            int channel = 0, mode = 0, tempSource = 0;
            if (getFanChannel(FanControl, ref channel, ref mode, ref tempSource))
            {
                Class_PELRAVELSuperIOService.hw_setnFanMode(channel, 0x02, mode);
                // LowTemp is passed for both the first and second temperature points.
                Class_PELRAVELSuperIOService.hw_setFanTempControl(channel, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, tempSource);
                Class_PELRAVELSuperIOService.hw_setnFanMode(channel, 0x35, 101);
                System.Threading.Thread.CurrentThread.Join(150);
                Class_PELRAVELSuperIOService.hw_setnFanMode(channel, 0x36, 0);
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
        /// Reports false when the upper nibble of mode register 2 is zero or the high-temperature
        /// register reads below 40, and true otherwise, including for unknown fans.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int channel = 0, mode = 0, tempSource = 0;
            if (getFanChannel(Fan, ref channel, ref mode, ref tempSource))
            {
                int fanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(channel, 2);
                int highTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(channel, 36);
                if ((fanMode & 0xF0) == 0 || highTemp < 40)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same test as GetFanMode, applied to the stored defaults at the fan's block and block +
        /// 8; unknown fans return true.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int index = getFanDefaultIndex(Fan);
            if (index >= 0)
            {
                int fanMode = DefaultValue[index];
                int highTemp = DefaultValue[index + 8];
                if ((fanMode & 0xF0) == 0 || highTemp < 40)
                    return false;
            }
            return true;
        }

        #endregion

        #region Power Card

        public override double getPowerCardValue(int pw)
        {
            return 0;
        }
        /// <summary>
        /// The raw channel value is multiplied by 8 and shown with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";
            double value = getPowerCardValue(pw);
            result = (value * 8).ToString("#0.0000");
            return result;
        }
        /// <summary>
        /// Converts each rail's raw value to amps and adds them. V1 uses raw × 8 / 54.214 + 1, V2
        /// uses raw × 8 / 52.56959, and V3 uses (raw × 8 − 80.832) / 88.9467 + 1.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double data1 = 0;
            double data2 = 0;
            double data3 = 0;
            double amp = 0;

            data1 = getPowerCardValue((int)POWERCARD.V1);
            data2 = getPowerCardValue((int)POWERCARD.V2);
            data3 = getPowerCardValue((int)POWERCARD.V3);

            data1 = (data1 * 8 / 54.214 + 1);
            data2 = (data2 * 8 / 52.56959);
            data3 = ((data3 * 8 - 80.832) / 88.9467 + 1);
            amp = data1 + data2 + data3;

            string sAmpValue = string.Format("{0:00.00} A", amp);

            return sAmpValue;
        }
        public override string getPowerCardWattValue()
        {
            double data1 = 0;
            double data2 = 0;
            double data3 = 0;
            double watt = 0;

            data1 = getPowerCardValue((int)POWERCARD.V1);//32
            data2 = getPowerCardValue((int)POWERCARD.V2);//33
            data3 = getPowerCardValue((int)POWERCARD.V3);//34

            // Same per-rail conversions as the amp total, each multiplied by its rail voltage of
            // 3.3, 5 or 12.
            data1 = (data1 * 8 / 54.214 + 1) * 3.3;
            data2 = (data2 * 8 / 52.56959) * 5;
            data3 = ((data3 * 8 - 80.832) / 88.9467 + 1) * 12;
            watt = data1 + data2 + data3;

            string sWattValue = string.Format("{0:00.00} W", watt);

            return sWattValue;
        }
        /// <summary>
        /// Converts one rail to watts. Example: raw 10 on V2 gives 10 × 8 / 52.56959 × 5 = 7.61,
        /// shown as "07.61 W".
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double data1 = 0;

            data1 = getPowerCardValue(pw);

            // A raw value of zero or less is shown as 0 W rather than run through the offset
            // formulas.
            if (data1 > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        data1 = (data1 * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        data1 = (data1 * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        data1 = ((data1 * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                data1 = 0;

            string sWattValue = string.Format("{0:00.00} W", data1);

            return sWattValue;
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
        /// Applies the stored mode. Mode 0 sets the CPU phase count from SystemInfor, sets each
        /// DrMOS state to 1 and restores the VTT position. Mode 1 sets every phase item to 0 and
        /// restores the same VTT position. Mode 2 does the same with the VTT rail one step lower.
        /// Items with empty labels are skipped.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) != "")
                        setPhase(60, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1) != "")
                        setPhase(61, 1);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE2) != "")
                        setPhase(62, 1);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE3) != "")
                        setPhase(63, 1);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE4) != "")
                        setPhase(64, 1);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE5) != "")
                        setPhase(65, 1);
                    // Restores only when the constructor found a VTT rail and read a valid
                    // position.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) != "")
                        setPhase(60, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1) != "")
                        setPhase(61, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE2) != "")
                        setPhase(62, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE3) != "")
                        setPhase(63, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE4) != "")
                        setPhase(64, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE5) != "")
                        setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) != "")
                        setPhase(60, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1) != "")
                        setPhase(61, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE2) != "")
                        setPhase(62, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE3) != "")
                        setPhase(63, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE4) != "")
                        setPhase(64, 0);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE5) != "")
                        setPhase(65, 0);
                    // Needs a position of at least 1 so the lowered position stays inside the
                    // table.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        #endregion

        #region Power Saving

        public override double getPowerSaving(bool bHWAction = false)
        {
            int i = (int)getIout(bHWAction);
            if (i > 100)
                i = 90;

            double e = getEfficiency(bHWAction);
            Random rnd = new Random();
            int ct = rnd.Next(1, 10);

            if (e < 0)
                e = 2 / ct;

            return e;
        }

        public override string getPowerSavingValue()
        {
            string s = "";
            s = string.Format("{0:00.0} %", getPowerSaving());
            return s;
        }

        #endregion

        #region OC_Genie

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
                result = m_OCGenie == 1 ? false : true;
            }
            return result;
        }

        #endregion

        #region Power Phase

        /// <summary>
        /// Refreshes an LED only with bHWAction and a non-empty label, and returns the negation of
        /// the cached flag. Only the CPU phase LED reads hardware; unknown ids return false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.FUll_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.FUll_PHASE_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED) != "")
                    {
                        // The GPIO is enabled before its output level is read.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.DRMOS1_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS1_LED) != "")
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.DRMOS2_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS2_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.DRMOS3_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS3_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.DRMOS4_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS4_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.DRMOS5_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS5_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    result = !m_Led7;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only the CPU phase LED can be set; ON drives the GPIO to 0 and off drives it to 1,
        /// matching the negation in getPhaseLED.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON == true ? 0 : 1, -1, -1, -1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to degrees with one of two quadratic fits, switching at 128, and
        /// truncates. Example: 50 gives −0.0013 × 2500 + 0.8832 × 50 + 60.623 = 101.5, returned as
        /// 101.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double Temp;
            if (MOSTemp < 128)
                Temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * (MOSTemp) + 60.623;
            else
                Temp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * (MOSTemp) + 111.63;
            return (int)Temp;
        }

        #endregion

        #region power 12V

        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0d);
        }

        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0d);
        }

        /// <summary>
        /// Negative cached values are reported as 0; no hardware is read here.
        /// </summary>
        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0d);
        }

        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(m_Vout, 0d);
        }

        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * (getIin(bHWAction));
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Output power as a percent of input power. Results above 100 are reported as 90 and
        /// negative ones as 0, so 85 W out of 100 W in gives 85.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double result = 0;
            double dbIn = getPin(bHWAction);
            double dbOut = getPout(bHWAction);
            result = (dbOut / dbIn) * 100;
            if (result > 100)
                result = 90;
            return Math.Max(result, 0d);
        }

        public override string getPoutValue()
        {
            string s = "";
            s = string.Format("{0:00.000} W", getPout(false));
            return s;
        }

        public override string getEfficiencyValue()
        {
            string s = "";
            s = string.Format("{0:00.0} %", getEfficiency(false));
            return s;
        }
        #endregion

        /// <summary>
        /// Returns true when the phase controller reports auto mode, using the CPU_PHASE address
        /// and apsconfig.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            //return true if auto
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Refreshes a phase word only with bHWAction and a non-empty label, then turns it into
        /// text. Phase counts use the low nibble. DrMOS states use the upper nibble as an index
        /// into csPhase2To6, so a word of 0x00 to 0x0F shows "Auto".
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.MS7820_PWR_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) != "")
                            m_Phase1 = getPhase1();

                    }
                    result = m_Phase1;
                    // The auto flag in bit 4 is masked off, so 0x14 and 0x04 both read "4 phase".
                    sPhase = Convert.ToString(result & 0xf) + " phase";
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1) != "")
                            m_Phase2 = getPhase2();

                    }
                    result = m_Phase2;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE2) != "")
                            m_Phase3 = getPhase3();

                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE3) != "")
                            m_Phase4 = getPhase4();

                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE4) != "")
                            m_Phase5 = getPhase5();

                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE5) != "")
                                m_Phase6 = getPhase6();

                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;

                case (int)BitMapping.BIOS_TABLE.CON_SVID:
                    if (bHWAction)
                    {
                        switch (Phase)
                        {
                            case (int)BitMapping.BIOS_TABLE.CON_SVID:
                                if (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) != "" &&
                                    (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) == "CPU Phase"))
                                {
                                    int temp = result;
                                    switch (temp)
                                    {
                                        case 0:
                                            m_svid = 0;
                                            sPhase = "Auto";
                                            break;
                                        default:
                                            m_svid = 2;
                                            sPhase = "Disabled";
                                            break;
                                    };
                                }
                                break;
                            default:
                                break;
                        }

                    }
                    result = m_svid;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds the phase word. Bit 4 is set when the controller is not in auto mode, and the low
        /// part is 2 plus three GPIO bits, from 2 to 5. Example: auto mode with GPIO bits 1, 1 and
        /// 0 gives 4.
        /// </summary>
        private int getPhase1()
        {
            int result = 0, k;

            k = (checkCPUAutoPhase() ? 0 : 1) << 4;
            result += k;

            k = 2;
            int bit6 = Class_PELRAVELSuperIOService.hw_getGPIO(7, (byte)5);
            int bit7 = Class_PELRAVELSuperIOService.hw_getGPIO(7, (byte)6);
            int bit8 = Class_PELRAVELSuperIOService.hw_getGPIO(7, (byte)7);
            k = k + bit6 + bit7 + bit8;
            result += k;
            return result;
        }
        /// <summary>
        /// Reads bit 0 of I/O port 0x50C and inverts it, so bit 0 set returns 0 and bit 0 clear
        /// returns 1.
        /// </summary>
        private int getPhase2()
        {
            byte reg = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            reg &= 1;
            return reg == 1 ? 0 : 1;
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
        /// Sends each phase id to its own setter only when its label is non-empty; other ids are
        /// ignored.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.MS7820_PWR_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE1:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE2:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE2) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE3:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE3) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE4:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE4) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.MS7820_DRMOS_STATE5:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE5) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Sets the phase count through the phase controller, using the same address and config
        /// bytes as checkCPUAutoPhase.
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

        #region BIOS CMOS

        /// <summary>
        /// Reads option bits from CMOS bank 0x72, where BitArray index 0 is the least significant
        /// bit. Case 0 returns bit 5 of 0xEC and case 1 bit 4. Case 2 returns the low six bits of
        /// 0xED. Case 3 returns bits 7-6 of 0xD8 and names them in sFunc. Case 5 returns bit 7 of
        /// 0xEC and puts bit 1 in sFunc. Any other case returns 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0;
            switch (FuncType)
            {
                case 0:
                    int i = 5;
                    byte vl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray b = new System.Collections.BitArray(new byte[] { vl });
                    result = (byte)(b[i] ? 1 : 0);
                    break;
                case 1:
                    int j = 4;
                    vl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray b2 = new System.Collections.BitArray(new byte[] { vl });
                    bool[] bit = new bool[b2.Count];
                    b2.CopyTo(bit, 0);
                    byte[] numberResult = bit.Select(bit2 => bit2 == true ? (byte)1 : (byte)0).ToArray();
                    result = numberResult[j];
                    break;
                case 2:
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Masks with 0x3F, dropping the two top bits that setCMOSFunc case 2 always
                    // sets.
                    result &= (0x40 - 1);
                    {
                        string strCPUModleNO = "";
                        string strCPUModleName = "";
                        string strCPUAlias = "";
                        Class_MSICPUService.getCPUInfo_Name(ref strCPUModleNO, ref strCPUModleName, ref strCPUAlias);
                        // For this one CPU model name, values below 0x1B are raised to 0x1B.
                        if (strCPUModleName.ToUpper() == "2600K")
                        {
                            if (result <= 0x1B) result = 0x1B;
                        }
                    }
                    break;
                case 3:
                    int pllPos = 6;
                    sFunc = vt.PLLOverride[0];
                    vl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));

                    // Shifting a byte right by 6 leaves 0 to 3. Values 0 to 2 name a PLL choice,
                    // and 3 keeps the "Auto" text set above while still returning 3.
                    result = (byte)(vl >> pllPos);
                    if (result < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[result];
                    break;
                case 5:
                    int eiist = 7;
                    int ebiit2 = 1;
                    vl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray llb = new System.Collections.BitArray(new byte[] { vl });
                    bool ebit2 = llb[ebiit2];
                    sFunc = ebit2 ? "1" : "0";
                    result = llb[eiist] ? (byte)1 : (byte)0;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Writes option bits back to CMOS bank 0x72. Cases 1, 2, 4 and 5 follow their write with
        /// the same value to I/O port 0xB2, while cases 0 and 3 do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            switch (FuncType)
            {
                case 0:
                    {
                        // SystemInfor returns only one of two chipset strings built from sMB,
                        // neither equal to the one compared here, so xmpPos is 3 on this board.
                        int xmpPos = SystemInfor((int)SYSTEMINFOR.MS7820_BOARD2).ToUpper() == "P67" ? 1 : 3;
                        int xmpPos2 = 2;
                        byte currentByte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        System.Collections.BitArray b = new System.Collections.BitArray(new byte[] { currentByte });
                        bool[] bit = new bool[b.Count];
                        b.CopyTo(bit, 0);
                        byte[] numberResult = bit.Select(bit2 => bit2 == true ? (byte)1 : (byte)0).ToArray();

                        // Any nonzero ValueToSet sets the bit, because the rebuild below tests
                        // each entry for nonzero.
                        numberResult[xmpPos] = ValueToSet;
                        numberResult[xmpPos2] = (byte)1;

                        int convertedBackNumber = 0;
                        for (int k = 0; k < numberResult.Length; k++)
                            convertedBackNumber |= (numberResult[k] != 0 ? 1 : 0) << k;

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, convertedBackNumber);
                    }
                    break;
                case 1:
                    {
                        int ocPos = 4;
                        int ocPos2 = 5;
                        byte currentByte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        System.Collections.BitArray b = new System.Collections.BitArray(new byte[] { currentByte });
                        bool[] bit = new bool[b.Count];
                        b.CopyTo(bit, 0);
                        byte[] numberResult = bit.Select(bit2 => bit2 == true ? (byte)1 : (byte)0).ToArray();

                        numberResult[ocPos] = ValueToSet;
                        numberResult[ocPos2] = (byte)1;

                        int convertedBackNumber = 0;
                        for (int k = 0; k < numberResult.Length; k++)
                            convertedBackNumber |= (numberResult[k] != 0 ? 1 : 0) << k;

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, convertedBackNumber);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case 2:
                    {
                        int bitPos = 7;
                        int value = (int)Convert.ToDouble(ValueToSet);
                        // Bits 7 and 6 are always set on top of the value, so 0x20 is written as
                        // 0xE0; getCMOSFunc case 2 masks them off again.
                        value |= 1 << bitPos;
                        int bitPos2 = 6;
                        value |= 1 << bitPos2;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, value);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case 3:
                    {
                        int pllPos = 6;
                        byte currentByte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                        currentByte &= 0x3F;
                        int value = (int)Convert.ToDouble(ValueToSet);
                        // The value goes into bits 7-6 over the kept low six bits, and bit 0 is
                        // then forced on. Example: current 0x12 with value 2 gives 0x80 | 0x12 | 1
                        // = 0x93.
                        value = value << pllPos | currentByte;
                        value |= 1;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, value);
                    }
                    break;
                case 4:
                    {
                        int bitPos = 4;
                        byte currentByte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        System.Collections.BitArray b = new System.Collections.BitArray(new byte[] { currentByte });
                        b[bitPos] = true;
                        int[] data = new int[1];
                        // BitArray.CopyTo an int array packs the bits into one int with index 0 as
                        // bit 0, giving the updated byte.
                        b.CopyTo(data, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, data[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
                case 5:
                    {
                        byte currentByte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        System.Collections.BitArray b = new System.Collections.BitArray(new byte[] { currentByte });
                        // Bits 0 and 6 are cleared and bits 2 and 4 set, while bits 1 and 5 follow
                        // ValueToSet > 0; bits 3 and 7 keep their old state. Example: 0x00 with
                        // value 1 becomes 0x36.
                        b[0] = false;
                        b[1] = ValueToSet > 0;
                        b[2] = true;
                        b[4] = true;
                        b[5] = ValueToSet > 0;
                        b[6] = false;
                        int[] data = new int[1];
                        b.CopyTo(data, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, data[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Applies the step at table position pos to an item, usually only when its label is
        /// non-empty. Mailbox rails take the step value, SMBus rails take the step's code, and
        /// offsets take the offset value. pos must be inside the item's table or the indexing
        /// throws.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.MS7820_RING_RATIO://4:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_RING_RATIO) != "")
                    {
                        // The ring ratio is set from the table value at pos, so the -1 "Auto" step
                        // passes -1 to the CPU service.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_VCCIN://7:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VCCIN) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_VCORE://8:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VCORE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_VccSA://9:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VccSA) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_VccIO://10:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VccIO) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_105V://11:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PCH_105V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_15VB://12:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PCH_15VB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF://14:
                    // This GPIO is enabled before the DDR reference write even when the rail's
                    // label is empty and no write follows.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DDRREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQAB://15:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VDDQAB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQCD://16:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VDDQCD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQEF://17:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VDDQEF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_DDRREF5://18:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_DDRREF5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_VDDQGH://19:
                    // VDDQGH writes through the VOL1 pair with the shared DDR reference codes.
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_VDDQGH) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_SA_OC_PEAK://24:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_SA_OC_PEAK) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_AVn_OC_PEAK://25:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_AVn_OC_PEAK) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_I_O://26:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_I_O) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_ICCMAX://27:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_ICCMAX) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_DOWN_BIN://28:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_RING_DOWN_BIN) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.MS7820_PLL_OC://29:
                    if (SystemInfor((int)SYSTEMINFOR.MS7820_PLL_OC) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts table units to the mailbox value, the inverse of getVCoreOffset, and writes it
        /// to voltage index 0. A negative step such as "Auto" writes 0. Example: 120000 × 1024 /
        /// 10000 = 12288, then (12288 + 5) / 10 = 1229, which getVCoreOffset turns back into
        /// 120000.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData((int)MAILBOX.SET_VOLTAGE, 0, (pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Same conversion into the SET_VOLTAGE_OFFSET mailbox; 304000 becomes 3113.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)MAILBOX.SET_VOLTAGE_OFFSET, 0, (Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Same conversion into voltage index 2, which getRingOffset reads.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)MAILBOX.SET_VOLTAGE, 2, (Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Same conversion into voltage index 1, which getGTOffset reads.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)MAILBOX.SET_VOLTAGE, 1, (Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Zero is written as 0. Other offsets use the same integer conversion, so 500 gives 512000
        /// / 10000 = 51, then (51 + 5) / 10 = 5.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10));
        }

        /// <summary>
        /// Returns the label or attribute string for an item id. Across the class an empty string
        /// means the board lacks the item: table builds, reads and writes all check for it. For LED
        /// ids, index picks which attribute string is returned. Ids with no case return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            switch (info)
            {
                #region Title

                case (int)SYSTEMINFOR.MS7820_BOARD:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MS7820_BOARD2:
                    result = sMB.IndexOf("H81")!=-1 ? "H81" : "B85";
                    break;
                case (int)SYSTEMINFOR.MS7820_PLATFRM:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MS7820_PLATFRM2:
                    result = sMB.IndexOf("H81") != -1 ? "H81" : "B85";
                    break;
                case (int)SYSTEMINFOR.MS7820_SIO:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.MS7820_SIO2:
                    result = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_RATIO:
                    // While the CPU object reports its mailbox locked, the ratio and CPU-voltage
                    // items return "" and so disappear from tables, reads and writes.
                    result = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.MS7820_MULTPLIER:
                    result = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.MS7820_IGPU_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_TAB1:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_BCLK:
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.MS7820_VOLTAGE:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_VOLTAGE_OFFSET:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_VCCIN:
                    result = CPU.LockMailBox() ? "" : "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_VCORE:
                    result = CPU.LockMailBox() ? "" : "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_VccIO:
                    result = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_105V:
                    result = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_PCH_15VB:
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_REF_VOLTAGE:
                    result = "DDR VREF";
                    break;
                #endregion
                #region Vol1
                case (int)SYSTEMINFOR.MS7820_VOL1_HW:
                    result = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL2_HW:
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL3_HW:
                    result = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.MS7820_VOL5_HW:
                    result = "VCCIN Voltage";
                    break;

                #endregion
                #region MonitoringSensors
                case (int)SYSTEMINFOR.MS7820_CPU_FAN:
                    result = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_FAN2:
                    result = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS_FAN1:
                    result = "System Fan 1";
                    break;

                case (int)SYSTEMINFOR.FUll_PHASE_LED:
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
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    switch (index)
                    {
                        default:
                            // For unlisted indexes the CPU phase LED's text is the power-mode
                            // label plus " LED", or "" when that label is empty.
                            result = SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE, index)==""?"":SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.MS7820_PWR_MODE, index) != "")
                                result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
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
                case (int)SYSTEMINFOR.DRMOS1_LED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1, index) != "")
                                result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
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
                        case 17:
                        case 18:
                            result = "1";
                            break;
                        case 9:
                            result = "537";
                            break;
                        case 10:
                            result = "15";
                            break;
                        default:
                            // For unlisted indexes the first DrMOS LED's text is the first DrMOS
                            // state label plus " LED", or "" when that label is empty.
                            result = SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.MS7820_DRMOS_STATE1, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_DIMM4_LED:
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
                case (int)SYSTEMINFOR.MS7820_CPU_LED:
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
                case (int)SYSTEMINFOR.MS7820_DIMM2_LED:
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
                case (int)SYSTEMINFOR.MS7820_DIMM3_LED:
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
                case (int)SYSTEMINFOR.MS7820_DIMM1_LED:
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
                #endregion

                case (int)SYSTEMINFOR.MS7820_GREEN_TAB:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_OCGENIE_TAB:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_RING_ENABLE:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_CPU_TEMP:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.MS7820_SYS_TEMP:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.MS7820_SATA:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.MS7820_COMPATIBILITY_TAB:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MS7820_COMPATIBILITY_TAB2:
                    {
                        // Shows the tab only when bit 7 of the flag byte is set.
                        byte flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        result = flag >> 7 == 1 ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.MS7820_COMPATIBILITY_TAB3:
                    {
                        // Shows the tab only when bit 6 of the flag byte is set.
                        byte flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        flag &= 0x40;
                        result = flag >> 6 == 1 ? "1" : "";
                    }
                    break;
            }
            return result;
        }


        /// <summary>
        /// Passes slTemp by reference, so it carries the service's state from one call to the next.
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
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName,string Write="")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number ="",string Write="")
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
        /// <summary>
        /// The four id enums at the end start at 13000000, 13100000, 13200000 and 13300000, so
        /// values from different enums never coincide.
        /// </summary>
        public static class MSDATABASE
        {
            public enum MEMORY
            {
                CAS = 13300000,
                CW
            }
        }
        /// <summary>
        /// Ids passed to the CPU service's mailbox calls. The SET_ ids are written by setVol1,
        /// setSVIDVol, setRingVol and setGTVol, and VOLTAGE and VOLTAGE_OFFSET are read by the
        /// offset getters.
        /// </summary>
        public enum MAILBOX
        {
            SET_VOLTAGE = 13200000,
            SET_VOLTAGE_OFFSET,
            VOLTAGE,
            VOLTAGE_OFFSET
        }
        public static class BitMapping
        {
            public enum BIOS_TABLE
            {
                CON_SVID = 13100000
            }
        }
        public static class HasChartSyntheticControlView
        {
            public enum VOLTAGE_TYPE
            {
                FSB = 13000000,
                Vol1,
                Vol2,
                Vol3,
                Vol4,
                Vol5,
                Vol6,
                Ven1,
                Ven2,
                Ven3,
                Ven4,
                Ven5,
                Ven6,
                OC_PEAK1,
                AVN_OC_PEAK,
                IO,
                ICCMax,
                RING_DOWN_BIN,
                PLL_OC_MAX
            }
        }
    }

}
