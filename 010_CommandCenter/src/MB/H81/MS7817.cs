/*
 * Implements the board-specific Mainboard overrides for one board model. CPU ratios and core
 * voltages go through Class_MSICPUService mailbox calls and model-specific register 0x150. Board
 * voltages go through byte reads and writes on Class_MSISMBService, fans and sensors through
 * Class_PELRAVELSuperIOService, and BIOS options through CMOS bytes and Class_MSIBIOSDataService.
 * The constructor creates the services, fills the selection tables with buildTable in parallel and
 * loads fan defaults; later calls translate between a table position shown to the user and a raw
 * register code or mailbox value. Most getters take bHWAction: true reads the hardware and
 * refreshes a cached field, false returns the cache. SystemInfor acts as the capability table, and
 * an empty string there turns off both table building and hardware access for that item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;
using System.Threading;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.UPI;
using CommandCenter.DDR.Timing;

namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Keeps one cached field per reading, so a refresh with bHWAction false costs no hardware
    /// access. Its lookup tables, phase bytes and fan defaults are filled once in the constructor
    /// and only read afterwards, except FanLimit, which initFanLimit fills on request.
    /// </summary>
    class MS7817 : Mainboard
    {
        #region Class_PELRAVELSuperIOService
        /// <summary>
        /// Super I/O access for fan speeds, fan modes, hardware-monitor voltages, the system
        /// temperature and the GPIO lines read by getPhase1 and the LED methods. It is created in
        /// the constructor and also handed to DDRTIMING and uP1618, so all three share one
        /// instance.
        /// </summary>
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        #endregion

        #region Class_MSISMBService
        /// <summary>
        /// Byte read and write service for bus devices 0x20, 0x26 and 0x28, which hold the SA, IGP,
        /// VTT and DDR reference codes used by getVol and setVol. The same instance is shared with
        /// DDRTIMING and uP1618.
        /// </summary>
        Class_MSISMBService Class_MSISMBService = null;
        #endregion

        #region Class_PELRAVELClockService
        /// <summary>
        /// Created with the argument "ICCPROXY_9". It is the only source getCPUClock and
        /// setCPUClock use, and it also supplies the base clock, core ratios and core frequencies.
        /// </summary>
        Class_PELRAVELClockService Class_PELRAVELClockService = null;
        #endregion

        #region Class_MSIBIOSDataService
        /// <summary>
        /// Serves GetBIOS, SetBIOS and their B and C variants, WriteBIOS and SCEWinSetValue, and is
        /// passed into ddrtiming at construction.
        /// </summary>
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        #endregion

        #region Class_MSICPUService
        /// <summary>
        /// Answers ratio, core-count, temperature, turbo-limit and mailbox voltage requests; almost
        /// every CPU-related override in this class forwards to it.
        /// </summary>
        Class_MSICPUService Class_MSICPUService = null;
        #endregion

        #region Class_MSIWMIService
        Class_MSIWMIService Cass_MSIWMIService = null;
        #endregion

        #region Class_MSIDDRService
        /// <summary>
        /// Fallback range source for GetTimingRange: every timing number other than VDDQ and
        /// CKE_CTRL is answered here.
        /// </summary>
        Class_MSIDDRService Class_MSIDDRService = null;
        #endregion

        #region DdrTiming
        /// <summary>
        /// Receives the chipset string from SystemInfor(BIOS_CHIPSET_TYPE) together with the
        /// literals 2 and false. It serves all timing get and set calls and the VDDQ and CKE_CTRL
        /// ranges; DelayLoading builds its range table.
        /// </summary>
        DDRTIMING ddrtiming = null;
        #endregion

        #region CPU
        /// <summary>
        /// Built from the comm and CPU services. buildTable uses it to fill the GPU ratio, ring
        /// ratio, CPU ratio and FSB lists. SystemInfor asks its LockMailBox to decide whether the
        /// ring and CPU ratio items are offered at all.
        /// </summary>
        CommandCenter.CPU.CPU CPU = null;
        #endregion

        #region UPI
        /// <summary>
        /// checkCPUAutoPhase and setPhase1 call this object with address 0x8A and the apsconfig
        /// bytes.
        /// </summary>
        uP1618 uP1618 = null;
        #endregion

        #region Voltage Monitor
        /// <summary>
        /// Bus address and register pairs for the voltage items; the methods use the same numbers
        /// as literals. SA reads 0x20 register 0x01 (VOL4) and IGP reads 0x20/0x02 (VOL5). VTT
        /// reads 0x26/0x01 (VOL6). DDR_VREF_A to D read 0x26/0x02, 0x26/0x03, 0x28/0x01 and
        /// 0x28/0x02 (REFVOL1 to 4). CPU_PHASE 0x8A is the address given to uP1618, and
        /// HW_MONITOR2/3 equal two of the constructor's service arguments.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN   = 0xD2,
            VOL1_SLV    = 0xFF,
            VOL1_PORT   = 0xFF,
            VOL2_SLV    = 0xFF,
            VOL2_PORT   = 0xFF,
            VOL3_SLV    = 0xFF,
            VOL3_PORT   = 0xFF,
            VOL4_SLV    = 0x20,
            VOL4_PORT   = 0x1,
            VOL5_SLV    = 0x20,
            VOL5_PORT   = 0x2,
            VOL6_SLV    = 0x26,
            VOL6_PORT   = 0x1,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT= 0x2,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT= 0x3,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT= 0x1,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT= 0x2,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT= 0xFF,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT= 0xFF,
            CPU_PHASE   = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN    = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Consecutive item numbers 17 to 26, one per MOS temperature channel.
        /// </summary>
        enum DRMOSTEMP : int
        {
            DRMOS1  = 17,
            DRMOS2  = 18,
            DRMOS3  = 19,
            DRMOS4  = 20,
            DRMOS5  = 21,
            DRMOS6  = 22,
            DRMOS7  = 23,
            DRMOS8  = 24,
            DRMOS9  = 25,
            DRMOS10 = 26,
        };

        /// <summary>
        /// Channel numbers passed to getPowerCardValue. getPowerCardWattValue weights V1, V2 and V3
        /// by 3.3, 5.0 and 12 respectively after each has its own current scaling.
        /// </summary>
        enum POWERCARD : int
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        };

        /// <summary>
        /// Last value for each settable voltage, on the scale where 100000 is 1 V. After a hardware
        /// read getVol replaces each one with the nearest or matching table entry, so the cache
        /// always equals a selectable value.
        /// </summary>
        private long m_Vol1     = 0;
        private long m_Vol2     = 0;
        private long m_Vol3     = 0;
        private long m_Vol4     = 0;
        private long m_Vol5     = 0;
        private long m_Vol6     = 0;

        /// <summary>
        /// Same scale. 1 to 4 are the DDR reference items A to D, 5 is LPDDR_VREF_H and 6 is
        /// LPDDR_VREF_FB_DIMM_1.
        /// </summary>
        private long m_RefVol1  = 0;
        private long m_RefVol2  = 0;
        private long m_RefVol3  = 0;
        private long m_RefVol4  = 0;
        private long m_RefVol5  = 0;
        private long m_RefVol6  = 0;

        /// <summary>
        /// Offsets read by getVolOffset for the six LPDDR_VREF_BA items, on the 100000-per-volt
        /// scale. Unlike the voltages they are not snapped to a table entry; they are only located
        /// with IndexOf, so pos1 becomes -1 when a value is not one of the 500-step entries.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;

        /// <summary>
        /// Cached sensor results. The m_HWVol fields hold raw hardware-monitor readings, doubled
        /// for DIMM and AVCC, which getVol scales on return. The m_*SensorVolt fields already hold
        /// volts.
        /// </summary>
        private float m_GPUFrequency    = 0;
        private float m_CPUSensorVolt   = 0;
        private float m_33SensorVolt    = 0;
        private float m_5SensorVolt     = 0;
        private float m_12SensorVolt    = 0;
        private float m_HWVol1          = 0;
        private float m_HWVol2          = 0;
        private float m_HWVol3          = 0;
        private float m_HWVol4          = 0;
        private float m_HWVol5          = 0;
        private float m_HWVol6          = 0;
        private float m_HWVol7          = 0;

        /// <summary>
        /// Cached LED states. getPhaseLED returns the inverse of each, so a stored true is reported
        /// as false.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        const int VOLTAGE       = 0;
        const int OVERVOTAGE    = 20000;
        /// <summary>
        /// Divisor that turns table values into volts: 120000 / 100000 = 1.2 V. getVol divides its
        /// cached value by it before returning, and getVolCount formats each table entry divided by
        /// it.
        /// </summary>
        const int VOLT_UNIT     = 100000;
        const int VOLT_STEP     = 8;

        /// <summary>
        /// Volts from hardware-monitor input 0x8B, cached by getGPUSensorVolt.
        /// </summary>
        float m_GPUSensorVolt = 0;

        /// <summary>
        /// Ratios cached by the ratio getters. getRingMutilper and getRingsetMutilper share
        /// m_RingMutilper, and getCPUMutilper and getCPUsetMutilper share m_CPUMutilper, so
        /// whichever last ran with bHWAction true decides what the other one returns from cache.
        /// </summary>
        float m_GTMutilper = 0;
        float m_RingMutilper = 0;
        float m_CPUMutilper = 0;

        int m_OCGenie = 0;
        /// <summary>
        /// Core count stored by getCPUCoreAndThreadNumber. It stays 0 until that method runs.
        /// getCoreTemperature, both turbo-ratio methods, setCoreCPUMutilper and setCPUlimit pass it
        /// to the CPU service, so that call must come first.
        /// </summary>
        int m_CoreNo = 0;

        int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures returned by getTemp; the MOS entries hold the fixed values getTemp
        /// assigns on a hardware call.
        /// </summary>
        int m_CPUTemp = 0;
        int m_SYSTemp = 0;
        int m_NBTemp = 0;
        int m_MOSTemp1 = 0;
        int m_MOSTemp2 = 0;
        int m_MOSTemp3 = 0;
        int m_MOSTemp4 = 0;
        int m_MOSTemp5 = 0;
        int m_MOSTemp6 = 0;
        int m_MOSTemp7 = 0;
        int m_MOSTemp8 = 0;
        int m_MOSTemp9 = 0;
        int m_MOSTemp10 = 0;

        /// <summary>
        /// Last accepted fan speeds. The readers treat results of 0x4444 or more as invalid and
        /// leave these unchanged; getSYSFan4 is the exception and stores every reading.
        /// </summary>
        int m_CPUFan = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;

        /// <summary>
        /// Values read back, clamped at zero, by getIin, getIout, getVin and getVout, which feed
        /// getPin, getPout and getEfficiency.
        /// </summary>
        double m_Iin = 0;
        double m_Iout = 0;
        double m_Vin = 0;
        double m_Vout = 0;

        /// <summary>
        /// Phase settings cached by getPhase. m_Phase1 packs the auto-phase flag in its upper
        /// nibble and the phase count in its lower nibble.
        /// </summary>
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        int m_svid = 0;

        /// <summary>
        /// Warning limits for IsWarningLevel and getWarningLevel. Voltages are on the
        /// 100000-per-volt scale (Vol1_Upper 230000 is 2.3 V); the FSB pair is compared directly
        /// with vt.FSB entries. Both methods treat position 0 as the lower bound for voltages.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper       = 103,
            FSB_Lower       = 97,
            Vol1_Upper      = 230000,
            Vol1_Lower      = 0,
            Vol2_Upper      = 130000,
            Vol2_Lower      = 0,
            Vol3_Upper      = 120000,
            Vol3_Lower      = 0,
            Vol4_Upper      = 130000,
            Vol4_Lower      = 0,
            Vol5_Upper      = 180000,
            Vol5_Lower      = 0,
            Vol6_Upper      = 180000,
            Vol6_Lower      = 0,

            RefVol_Upper    = 80000,
            RefVol_Lower    = 0,
            RefVol5_Upper   = 120000,
            RefVol5_Lower   = 0,

            VolOffset1_Upper    = 5000,
            VolOffset1_Lower    = 0,
            VolOffset2_Upper    = 5000,
            VolOffset2_Lower    = 0,
            VolOffset3_Upper    = 10000,
            VolOffset3_Lower    = 0,
            VolOffset4_Upper    = 20000,
            VolOffset4_Lower    = 0,
            VolOffset5_Upper    = 20000,
            VolOffset5_Lower    = 0,
            VolOffset6_Upper    = 20000,
            VolOffset6_Lower    = 0,
        };

        #endregion

        #region Fan Control
        int m_iThreadFanCount   = 0;
        /// <summary>
        /// Raised while setFanControl or setFanTempControl writes fan registers. While it is set,
        /// the fan-speed getters other than getSYSFan4 return their caches, and getFanControl and
        /// getFanTempControl wait in 50 ms steps until it clears.
        /// </summary>
        bool bsetFanControl     = false;
        #endregion
        #region layout
        #region String CheckList
        /// <summary>
        /// Display lists filled by buildTable. csFanThreshold holds 50 entries from "100 rpm" to
        /// "5000 rpm". csFanCtl holds "100", "75", "50", "25", whose positions are the pos values
        /// setFanControl accepts. csPhase1 and csPhase2To6 each hold "Auto" and "Disable".
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl       = new List<string>();
        List<string> csPhase1       = new List<string>();
        List<string> csPhase2To6    = new List<string>();
        List<string> csRatio        = new List<string>();
        #endregion

        #region Integer CheckList
        /// <summary>
        /// apslimit receives five bytes from buildPhaseLimit. apsconfig receives three bytes from
        /// buildPhaseConfig and is passed to uP1618 for both the auto-phase check and setPhase1.
        /// </summary>
        List<byte> apslimit         = new List<byte>();
        List<byte> apsconfig        = new List<byte>();
        /// <summary>
        /// Per-fan limit values, empty until initFanLimit appends five entries of 1000. getFanLimit
        /// and setFanLimit index it directly, so a call before initFanLimit, or an index outside 0
        /// to 4, throws ArgumentOutOfRangeException.
        /// </summary>
        List<int> FanLimit          = new List<int>();
        /// <summary>
        /// Default fan register values loaded at the end of the constructor. getDefaultFanControl,
        /// getDefaultFanTempControl and GetDefaultFanMode read fixed positions up to 49, so the
        /// list must hold at least 50 entries for them.
        /// </summary>
        List<int> DefaultValue      = new List<int>();
        /// <summary>
        /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill from
        /// the turbo ratio limits in their fallback path.
        /// </summary>
        List<int> TurboRatio        = new List<int>();
        /// <summary>
        /// Board id and version stored by setMBID; both read 0 until it is called.
        /// </summary>
        int MBID                    = 0;
        int MBVER                   = 0;
        #endregion

        /// <summary>
        /// Board string given to the constructor. The constructor and SystemInfor derive the
        /// chipset name from it by substring search.
        /// </summary>
        string sMB  = "";

        /// <summary>
        /// GPMode selects the branch runGPMode takes (0, 1 or 2). OCMode is only stored and
        /// returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vtt is the table position of the item whose label contains "VTT", captured in the
        /// constructor, and vttVol is that item's number. Both stay -1 when no item from 7 to 12
        /// matches, and runGPMode then skips restoring the voltage.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        /// <summary>
        /// Working list passed by reference to GetBIOS and GetBIOSB on every call, so those calls
        /// share its contents.
        /// </summary>
        List<string> slTemp     = new List<string>();
        string bios             = "";
        #endregion

        /// <summary>
        /// The order of steps matters. Services come first because CPU, ddrtiming and uP1618 take
        /// them as arguments. The tables come next because they call CPU and SystemInfor. The VTT
        /// scan follows because getVol needs the tables, and the fan defaults come last.
        /// </summary>
        public MS7817(string _sMB) : base()
        {
            sMB = _sMB;
            // The chipset argument is picked by substring: a board string containing "H81" gives
            // "H81", else one containing "H87" gives "H87", and any other string gives "B85". The
            // arguments 0x5C and 0x5A equal HW_MONITOR2 and HW_MONITOR3 of DEVICE_SLAVE_ADDRESS.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", (sMB.IndexOf("H81") != -1 ? "H81" : (sMB.IndexOf("H87") != -1 ? "H87" : "B85")), 0x00, 0x00, 0x01, 0x00, 0x00, 0x5C, 0x5A, 0x02);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // SystemInfor can be called here because sMB was assigned at the top and the
            // BIOS_CHIPSET_TYPE branch only reads sMB.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.BIOS_CHIPSET_TYPE), 2, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // The tables are built concurrently. Each index fills its own lists, so no two
            // iterations add to the same list. The upper bound is exclusive, so one is added
            // to it so that VTT_DRV_PHASE_OUTER itself is built too.
            Parallel.For(0, (int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER + 1, (i) =>
            {
                // Iterations run in parallel, so these log lines may appear in any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });


            // Items 7 to 12 are scanned for a label containing "VTT" in any letter case. On a
            // match, getVol reads the hardware and leaves the table position in vtt, and vttVol
            // keeps the item number. If several items match, the last one wins. getVol resets its
            // pos1 argument to 0, so a match whose hardware branch is skipped leaves vtt at 0
            // rather than -1.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            buildPhaseLimit();
            buildPhaseConfig();
            // Loads the defaults that the getDefault* fan methods index, so they must not be
            // called on a half-built object.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Builds ddrtiming's timing range table in a separate call rather than in the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 0x01 when omitted; getMBID and getMBVER return the stored pair.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 0x01)
        {
            MBID = mbid;
            MBVER = mbver;
        }

        public override int getMBID()
        {
            return MBID; ;
        }

        public override int getMBVER()
        {
            return MBVER;
        }

        /// <summary>
        /// Appends the five limit bytes; it is called once from the constructor, and a second call
        /// would append five more.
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
        /// Appends the three bytes handed to uP1618 by checkCPUAutoPhase and setPhase1.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add((byte)0x45);
            apsconfig.Add((byte)0x23);
            apsconfig.Add((byte)0x01);
        }

        /// <summary>
        /// Appends rather than resets, so each call adds five more entries of 1000; getFanLimit and
        /// setFanLimit work on positions 0 to 4.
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
        /// Only VDDQ (15400000) and CKE_CTRL (15400001) from the nested TIMING enum go to
        /// ddrtiming; every other timing number is answered by Class_MSIDDRService. Both paths fill
        /// csItem and bDIMM by reference.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            switch (Timing)
            {
                case ((int)TIMING.VDDQ):
                case ((int)TIMING.CKE_CTRL): ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);              break;
                default: Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);   break;
            }
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            // The timing value comes from ddrtiming for the requested channel and is turned into
            // text with ToString.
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
	
		public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Derives the memory frequency from the register byte at physical address 0xFED15E00 and
        /// the base clock blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int DDRFreq = 0;
            int RefClk = 0;

            // Bits 0 to 3 of the value read are the ratio and bit 4 selects the formula. The raw
            // nibble goes out through ratio before DDRFreq is overwritten.
            DDRFreq = Class_PELRAVELCommService.readMemory(0xFED15E00);
            RefClk = (DDRFreq & 0x10) >> 4;
            DDRFreq = DDRFreq & 0xF;
            // With bit 4 clear the result is ((n*2*13333)+5)*blck/10000: n=8 and blck=100 give
            // 213333*100/10000 = 2133. With bit 4 set it is n*2*blck: 8*2*100 = 1600. The int cast
            // drops the fraction.
            ratio = DDRFreq;
            //20150707 For RefClk change to 133.33
            if (RefClk == 0) DDRFreq = (int)Convert.ToDouble(((DDRFreq * 2 * 13333) + 5) * blck / 10000);
            else DDRFreq = (int)Convert.ToDouble(DDRFreq * 2 * 10000 * blck / 10000);
            return DDRFreq;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying: clock 100.4 and a cached
            // multiplier of 39 give 100*39 = 3900. The multiplier comes from the cache, so the
            // result is 0 until a ratio getter has read the hardware.
            int iFreq = (int)getCPUClock() * (int)getCPUMutilper();
            return iFreq;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Only a hardware call refreshes m_CPUMutilper; otherwise the value last stored by
            // this method or by getCPUsetMutilper is returned.
            if (bHWAction == true)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // Writes m_RingMutilper, the same field getRingMutilper uses.
            if (bHWAction == true)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }


        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction == true)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Writes the request value 0x80000110 to MSR 0x150, then reads the same register and keeps
        /// bits 0 to 7 as the ratio in m_GTMutilper.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction == true)
            {
                UInt32 eax = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                UInt32 result = Class_PELRAVELCommService.readMSR(0x150, ref eax);
                m_GTMutilper = result & 0xFF;
            }
            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float cpurigmut = 0;
            // Looks up a stored default by the key "GetCPUsetMutilper". The result stays 0 if the
            // service leaves the ref value untouched.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref cpurigmut);
            return cpurigmut;
        }

        public override float getDefaultRingMutilper()
        {
            float ringmut = 0;
            // Same lookup with the key "GetRingsetMutilper"; getVolDefault treats a result of 0 or
            // 80 as Auto.
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref ringmut);
            return ringmut;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            // Shares m_CPUMutilper with getCPUMutilper but asks the CPU service for the set ratio
            // rather than the current one.
            if (bHWAction == true)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }

            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float fValue = 0;
            // Default value stored under "MailBoxData_CPURatio"; 0 if the lookup leaves it
            // untouched.
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref fValue);

            return fValue;
        }

        /// <summary>
        /// Appends one default per core under the keys "Core1Raiolimit", "Core2Raiolimit" and so
        /// on, without clearing value first. The core count comes from a fresh
        /// getCPUCoreAndThreadNumber call, which also refreshes m_CoreNo. fValue is reused across
        /// iterations, so a lookup that leaves it untouched repeats the previous core's value.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float fValue = 0;
            int iCoreNo = 0;
            int iThreadNo = 0;

            getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo);

            for (int i = 0; i < iCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref fValue);
                value.Add(fValue);
            }
        }

        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Queries the CPU service whatever bHWAction says and stores both counts; this is what
            // sets m_CoreNo for the other per-core methods.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        //Haswell Get CPU Temperature
        public override List<int> getCoreTemperature()
        {
            // Passes the cached m_CoreNo, so the result depends on getCPUCoreAndThreadNumber
            // having run.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit,
                                                bool bIsP67 = true, bool bHWAction = false)
        {
            int iCoreNo = 0;
            // Fills TurboRatioLimit through the CPU service using m_CoreNo and returns, as uint,
            // the count the service writes to iCoreNo; bHWAction is forwarded unchanged.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iCoreNo, ref TurboRatioLimit, bHWAction);

            return (uint)iCoreNo;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Fills the list with default turbo ratios for m_CoreNo cores.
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

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lfCoreRatio = new List<double>();
            // The clock service answer is used when it has entries and its first entry is not
            // negative.
            lfCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // An empty list or a negative first entry counts as a failed read. The turbo ratio
            // limits are then read from hardware into TurboRatio and copied per core: iCoreNo 4
            // copies TurboRatio[0] to [3]. TurboRatio must hold at least as many entries as are
            // copied, or indexing throws.
            if (lfCoreRatio.Count == 0 || lfCoreRatio[0] < 0)
            {
                lfCoreRatio.Clear();
                TurboRatio.Clear();

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) lfCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) lfCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) lfCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) lfCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) lfCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) lfCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) lfCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) lfCoreRatio.Add(TurboRatio[7]);
            }

            return lfCoreRatio;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lfCoreFrequency = new List<double>();
            lfCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            // Same fallback as GetCurrentCoreRatio, but each turbo ratio is multiplied by the
            // current clock: ratio 39 at clock 100 gives 3900. getCPUClock queries the clock
            // service on every call, so its true or false argument makes no difference.
            if (lfCoreFrequency.Count == 0 || lfCoreFrequency[0] < 0)
            {

                lfCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) lfCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) lfCoreFrequency.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) lfCoreFrequency.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) lfCoreFrequency.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) lfCoreFrequency.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) lfCoreFrequency.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) lfCoreFrequency.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) lfCoreFrequency.Add(TurboRatio[7] * getCPUClock(false));
            }

            return lfCoreFrequency;
        }

        public override long checkOVSwitch()
        {
            // Reports 0 on this board.
            return 0l;
        }

        public override long getVCoreVID()
        {
            // Reports 0, so the MC_VOLTAGE reading in getVol equals getVCoreOffset alone.
            return 0;
        }

        public override long getVCoreOffset()
        {
            long value = 0;
            int volt = 0;

            // Reads mailbox item 0x10 at index 0. A raw 0 means no value and becomes -1; any other
            // raw value is clamped to the range 819 to 1843.
            Class_MSICPUService.getMailBoxData(0x10, 0, ref volt);

            value = (volt == 0) ? -1 : ((volt < 819) ? 819 : ((volt > 1843) ? 1843 : volt));

            if (value >= 0)
            {
                // raw/1024 gives volts; adding 5 on the ×10000 scale and dividing by 10 rounds to
                // whole millivolts; the final ×100 moves to the 100000-per-volt scale. Example:
                // 1229/1024 = 1.2002, (12002.0+5)/10 = 1200.7, truncated to 1200, returned as
                // 120000 (1.2 V). The clamp limits 819 and 1843 come out as 80000 and 180000.
                double moverList = Convert.ToDouble(value) / 1024;
                value = (int)((moverList * 10000 + 5) / 10);
            }
            // -1 is returned unscaled, and getVol then matches it to the -1 Auto entry at position
            // 0 of the vt.Vol2 table.
            return (value >= 0) ? (value * 100) : value;
        }

        public override long getSVIDMaxVol()
        {
            // Returns the same value as getSVIDOffset.
            return getSVIDOffset();
        }
        public override long getSVIDOffset()
        {
            long value = 0;
            int data = 0;

            // Reads mailbox item 0x12 at index 0.
            Class_MSICPUService.getMailBoxData(0x12, 0, ref data);

            // A raw value below 1229 is replaced by 1843 and one above 3112 by 3112; there is no
            // -1 case. A raw 0 therefore gives 1843, which converts to 180000 (1.8 V), and the cap
            // 3112 converts to 3039 and 303900.
            value = (data < 1229) ? 1843 : ((data > 3112) ? 3112 : data);

            double moverList = Convert.ToDouble(value) / 1024;
            value = (int)((moverList * 10000 + 5) / 10);

            return value * 100;
        }
        public override long getRingOffset()
        {
            long value = 0;
            int volt = 0;

            // Same conversion as getVCoreOffset, read from mailbox item 0x10 at index 2;
            // setRingVol writes index 2 as well.
            Class_MSICPUService.getMailBoxData(0x10, 2, ref volt);

            value = (volt == 0) ? -1 : ((volt < 819) ? 819 : ((volt > 1843) ? 1843 : volt));

            if (value >= 0)
            {
                double moverList = Convert.ToDouble(value) / 1024;

                value = (int)((moverList * 10000 + 5) / 10);
            }
            return (value >= 0) ? (value * 100) : value;
        }

        public override long getGTOffset()
        {
            long value = 0;
            int volt = 0;

            // Same conversion from mailbox item 0x10 at index 1; setGTVol writes index 1.
            Class_MSICPUService.getMailBoxData(0x10, 1, ref volt);

            value = (volt == 0) ? -1 : ((volt < 819) ? 819 : ((volt > 1843) ? 1843 : volt));

            if (value >= 0)
            {
                double moverList = Convert.ToDouble(value) / 1024;

                value = (int)((moverList * 10000 + 5) / 10);
            }
            return (value >= 0) ? (value * 100) : value;
        }

        public override long getVolOffset(int Vol)
        {
            long value = 0;
            int data = 0;

            // Reads offset item Vol. Non-negative raw values convert like the others: raw 5 gives
            // 5/1024*10000 = 48.8, then (48.8+5)/10 = 5.38, truncated to 5, returned as 500.
            // Negative raw values skip the conversion but are still multiplied by 100, so -1 comes
            // back as -100.
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref data);

            value = data;

            if (value >= 0)
            {
                double moverList = Convert.ToDouble(value) / 1024;
                value = (int)((moverList * 10000 + 5) / 10);
            }
            return value * 100;
        }

        public override long checkCPUOVSwitch()
        {
            // Reports 0 on this board.
            return 0l;
        }

        /// <summary>
        /// With bHWAction false each branch returns its cache. With true, the hardware is read only
        /// when SystemInfor names the item. An unknown Temp returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int m_Temp = 0;

            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.CPU_TEMPERATURE) != "")
                    {
                        // Subtracts the core reading from the Tjmax value: Tjmax 100 and a reading
                        // of 35 give 65.
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    m_Temp = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYS_TEMPERATURE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYS_TEMPERATURE) != "")
                    {
                        // Hardware-monitor input 0x92. A reading of 0xFF or more is ignored and
                        // the previous value kept.
                        int iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x92);
                        m_SYSTemp = iTemp < 0xFF ? iTemp : m_SYSTemp;
                    }
                    m_Temp = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.NB_TEMPERATURE:
                    // No north-bridge sensor is read; the result is always 0.
                    m_Temp = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_FEATURED:
                    // The raw core reading, without the Tjmax subtraction used for
                    // CPU_TEMPERATURE.
                    m_Temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPU_TJMAX:
                    m_Temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                //MOS Temp
                //Nuvoton no longer assigns thermal diode but VR temperature by MB thermal table instead.
                //Just rolling 20,25,.....0x50 for detecting dump fan.
                case (int)SYSTEMINFOR.MOS_TEMPERATURE1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE1) != "")
                    {
                        m_MOSTemp1 = 20;
                    }
                    m_Temp = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE2) != "")
                    {
                        m_MOSTemp2 = 25;
                    }
                    m_Temp = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE3) != "")
                    {
                        m_MOSTemp3 = 30;
                    }
                    m_Temp = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE4) != "")
                    {
                        m_MOSTemp4 = 35;
                    }
                    m_Temp = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE5) != "")
                    {
                        m_MOSTemp5 = 40;
                    }
                    m_Temp = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE6) != "")
                    {
                        m_MOSTemp6 = 45;
                    }
                    m_Temp = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE7:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE7) != "")
                    {
                        m_MOSTemp7 = 50;
                    }
                    m_Temp = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE8:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE8) != "")
                    {
                        m_MOSTemp8 = 55;
                    }
                    m_Temp = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE9:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE9) != "")
                    {
                        m_MOSTemp9 = 60;
                    }
                    m_Temp = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMPERATURE10:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_TEMPERATURE10) != "")
                    {
                        m_MOSTemp10 = 65;
                    }
                    m_Temp = m_MOSTemp10;
                    break;
                default:
                    break;
            }

            return m_Temp;
        }

        /// <summary>
        /// Clears csItem and refills it with display strings for one item. The return value counts
        /// only the table-backed entries: PLL_OVERRIDE and the four string-list groups at the end
        /// fill csItem but leave iItem at 0, so for them the count is csItem.Count. An item whose
        /// table was never built gives an empty csItem and 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iItem = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    {
                        iItem = vt.GPURatio.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            // "{0:0.0}" shows a ratio of 22 as "22.0".
                            string result = string.Format("{0:0.0}", vt.GPURatio[i]);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    {

                        for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        {
                            csItem.Insert(i, vt.PLLOverride[i]);
                        }
                        break;


                    }
                case (int)SYSTEMINFOR.RING_RATIO:
                    {
                        iItem = vt.RingRatio.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result;
                            // A -1 entry is the Auto choice in vt.RingRatio.
                            if (vt.RingRatio[i] == -1)
                                result = "Auto";
                            else
                                result = string.Format("{0:0.0}", vt.RingRatio[i]);
                            csItem.Insert(i, result);
                        }
                        break;
                    }

                case (int)SYSTEMINFOR.CPU_RATIO:

                    {
                        iItem = vt.Multiplier.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result = string.Format("{0:0.0}", vt.Multiplier[i]);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.BCLK:
                    {

                        iItem = vt.FSB.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result = string.Format("{0:0.0}", vt.FSB[i]);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    {
                        iItem = vt.Vol1.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result;
                            // -1 entries show as "Auto"; that format string has no placeholder, so
                            // the argument is ignored. Other entries are divided by VOLT_UNIT and
                            // shown with four decimals: 120000 becomes "1.2000".
                            if (vt.Vol1[i] == -1)
                                result = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                            else
                                result = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.MC_VOLTAGE:
                    {
                        iItem = vt.Vol2.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result;
                            if (vt.Vol2[i] == -1)
                                result = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                            else
                                result = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.RING_VOLTAGE:

                    {
                        iItem = vt.Vol3.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result;
                            if (vt.Vol3[i] == -1)
                                result = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                            else
                                result = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.SA_VOLTAGE:

                    {
                        iItem = vt.Vol4.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            // This table has no Auto entry; 105000 shows as "1.0500".
                            string result = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.IGP_VOLTAGE:

                    {
                        iItem = vt.Vol5.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    {
                        iItem = vt.Vol6.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            // The first VTT entry, 30000, shows as "0.3000".
                            string result = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_VREF_A:
                case (int)SYSTEMINFOR.DDR_VREF_B:
                case (int)SYSTEMINFOR.DDR_VREF_C:
                case (int)SYSTEMINFOR.DDR_VREF_D:
                case (int)SYSTEMINFOR.LPDDR_VREF_FB_DIMM_1:
                    {
                        // The four DDR reference items and LPDDR_VREF_FB_DIMM_1 share the one
                        // vt.DDRRef list built by buildRefVolTable.
                        iItem = vt.DDRRef.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.LPDDR_VREF_H:
                    {
                        iItem = vt.DDRRef5.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result;
                            if (vt.DDRRef5[i] == -1)
                                result = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                            else
                                result = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.LPDDR_VREF_BA8:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA6:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA4:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA2:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA0:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA1:
                    {
                        // All six offset items are listed from vt.VolOffset1; an entry of 500
                        // shows as "0.0050".
                        iItem = vt.VolOffset1.Count();
                        for (int i = 0; i < iItem; i++)
                        {
                            string result = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, result);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_FAN_PWM_THRESHOLD1:
                    {
                        for (int i = 0; i < csFanThreshold.Count(); i++)
                            csItem.Insert(i, csFanThreshold[i]);
                        break;
                    }
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_INNER:
                    {
                        for (int i = 0; i < csPhase1.Count(); i++)
                            csItem.Insert(i, csPhase1[i]);
                        break;
                    }
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER:
                case (int)SYSTEMINFOR.VGAIN_VCCIO:
                case (int)SYSTEMINFOR.VGAIN_VCCSA:
                case (int)SYSTEMINFOR.VGAIN_VGTSUS:
                case (int)SYSTEMINFOR.VGAIN_VGT:
                    {
                        for (int i = 0; i < csPhase2To6.Count(); i++)
                            csItem.Insert(i, csPhase2To6[i]);
                        break;
                    }
                // All five fans offer the same four duty strings that buildTable puts in csFanCtl.
                case (int)SYSTEMINFOR.CPU_FAN_PWM://CPUFAN
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    {
                        for (int i = 0; i < csFanCtl.Count(); i++)
                            csItem.Insert(i, csFanCtl[i]);
                        break;
                    }
                default:
                    break;
            }

            return iItem;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double fFSB = 0;

            // Queries the clock service on every call, whatever bHWAction says.
            fFSB = Class_PELRAVELClockService.GetClockValue();

            return fFSB;
        }

        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Passes fsb with an empty second argument whatever blck holds, and returns false
            // whatever the outcome.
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
            // Uses the cached m_CoreNo, so the core count must already be known.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 eax = 0;
            UInt32 temp = 0;
            // Sends request 0x80000010 to MSR 0x150, reads the reply, clears its low byte and
            // writes it back with request 0x80000011. A reply of 0x00002A27 is written back as
            // 0x00002A00.
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150, ref temp);

            //Used to lock Mailbox Ratio on FF
            eax &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Passes the per-core ratio limits together with the cached m_CoreNo.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }


        public override int getCPUFan(bool bHWAction = false)
        {
            // While bsetFanControl is set the fan registers are left alone and the cached speed is
            // returned. Otherwise a hardware read at 0xC2 replaces the cache only when it is below
            // 0x4444.
            if (!bsetFanControl)
            {
                if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.CPU_FAN_PWM) != "")
                {
                    int iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((byte)0xC2);
                    if (iTemp < 0x4444) m_CPUFan = iTemp;
                }
            }
            return m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYS_FAN_PWM1) != "")
                {
                    // Same pattern as getCPUFan, reading register 0xC0.
                    int iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((byte)0xC0);
                    if (iTemp < 0x4444) m_SYSFan1 = iTemp;
                }
            }

            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYS_FAN_PWM2) != "")
                {
                    // Same pattern, reading register 0xC8.
                    int iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((byte)0xC8);
                    if (iTemp < 0x4444) m_SYSFan2 = iTemp;
                }
            }

            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYS_FAN_PWM3) != "")
                {
                    // Same pattern, reading register 0xC4.
                    int iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((byte)0xC4);
                    if (iTemp < 0x4444) m_SYSFan3 = iTemp;
                }
            }

            return m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            // Reads even while bsetFanControl is set and stores the reading unfiltered. The check
            // moves to the return, where a cached value above 0x4444 is reported as 0.
            if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYS_FAN_PWM4) != "")
            {
                //20150115 Haswell fix issue
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((byte)0xC0);
            }

            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Stores and returns 0 on every call.
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// pos1 is reset to 0 on entry and receives the table position found by a hardware read.
        /// The float returned is the cached value divided by VOLT_UNIT. For the ratio items the
        /// position itself is the value, so the return is pos1/100000 and callers use pos1. An
        /// unknown Vol returns 0 with pos1 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol_value = 0;
            pos1 = 0;
            byte redata = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int value = 0;
                        // The byte at 0xFED15949 is a ratio. It is multiplied by half the clock
                        // and by 100000, and the final division by VOLT_UNIT cancels the 100000:
                        // ratio 22 at clock 100 returns 22*50 = 1100. A clock of 0 is replaced by
                        // 100.
                        value = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double multi = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        m_GPUFrequency = value * (float)(multi / 2) * 100000;
                    }
                    {
                        vol_value = m_GPUFrequency;
                    }
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int value = 0;
                        value = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // Gated on the GPU_FREQUENCY label. A ratio missing from vt.GPURatio gives
                        // pos1 -1.
                        pos1 = vt.GPURatio.IndexOf(value);
                    }
                    vol_value = pos1;
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        // A ring multiplier of 0 or 80 is looked up as -1, the Auto entry; any
                        // other value must equal a vt.RingRatio entry, or pos1 becomes -1.
                        float mum = getRingsetMutilper(true);
                        //G3258 Patch
                        float target = ((mum == 0) || (mum == 80)) ? (-1) : mum;

                        pos1 = vt.RingRatio.IndexOf(target);
                    }

                    vol_value = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                    {
                        // The reading is snapped to the nearest vt.Vol1 entry, using
                        // GetVoltageDiscount as the sort key. OrderBy is stable, so on a tie the
                        // lower position wins. Example: 180000 matches position 600 exactly and is
                        // kept. First() would throw on an empty list, but buildTable fills this
                        // table under the same SystemInfor test that gates this branch.
                        m_Vol1 = getSVIDOffset();

                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }
                    vol_value = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.MC_VOLTAGE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MC_VOLTAGE) != "")
                    {
                        // getVCoreVID returns 0, so this is the core offset alone. Its -1 result
                        // matches the Auto entry at position 0 exactly.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();

                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                    }
                    vol_value = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                    {
                        // Ring reading snapped to the nearest vt.Vol3 entry, with -1 again landing
                        // on Auto.
                        m_Vol3 = getRingOffset();

                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                    }
                    vol_value = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                    {
                        // Reads the code at device 0x20, register 0x01. Convert.ToByte throws
                        // OverflowException if the read returns more than 255. The code is located
                        // in vt.Vol4ToSMBVal and the voltage taken from the same position in
                        // vt.Vol4: code 5 gives position 5 and 110000 (1.10 V). An unknown code
                        // gives pos1 -1 and keeps the old cache.
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        //20140827 For SA Voltage Fail
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.Vol4ToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    vol_value = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.IGP_VOLTAGE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.IGP_VOLTAGE) != "")
                    {
                        // Same lookup at device 0x20, register 0x02 against vt.Vol5: code 5 gives
                        // 155000 (1.55 V).
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        //20140827 For SA Voltage Fail
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.Vol5ToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    vol_value = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                    {
                        // Device 0x26, register 0x01 against vt.Vol6. Code 80 is position 0
                        // (30000), code 65 is position 15 (142500) and code 0 is position 16
                        // (150000). Code 64 has no entry and gives pos1 -1.
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                        //20140827 For SA Voltage Fail
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.Vol6ToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    vol_value = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_A:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR_VREF_A) != "")
                    {
                        // Device 0x26, register 0x02 against vt.DDRRef. Code 63 is position 0
                        // (43500), code 0 is position 63 (75000) and code 65 is position 64
                        // (77500).
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        //20140827 For SA Voltage Fail
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.DDRRefToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol_value = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_B:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR_VREF_B) != "")
                    {
                        // Same table for device 0x26, register 0x03.
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        //20140827 For SA Voltage Fail
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.DDRRefToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                    }
                    vol_value = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_C:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR_VREF_C) != "")
                    {
                        // Same table for device 0x28, register 0x01.
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        //20140827 For SA Voltage Fail
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.DDRRefToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                    }
                    vol_value = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_D:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR_VREF_D) != "")
                    {
                        // Same table for device 0x28, register 0x02.
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        //20140827 For SA Voltage Fail
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.DDRRefToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    vol_value = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_H:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_H) != "")
                    {
                        // Reads the mailbox value at index 1 through getGTOffset and snaps it to
                        // the nearest vt.DDRRef5 entry; a -1 result lands on the Auto entry at
                        // position 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    vol_value = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_FB_DIMM_1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_FB_DIMM_1) != "")
                    {
                        // Reads bus address 0xFF, register 0xFF, and decodes the code with the
                        // shared vt.DDRRef table.
                        redata = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (redata == 0x40) redata = 0;

                        pos1 = (vt.DDRRefToSMBVal.IndexOf(redata));
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                    }
                    vol_value = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA8:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA8) != "")
                    {
                        // Offset items use these mailbox offset indices: BA8 0, BA6 2, BA4 1, BA2
                        // 3, BA0 4, BA1 5; setVol writes them with the same indices. pos1 comes
                        // from an exact IndexOf: 500 is position 1 and 5000 is position 10.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = (vt.VolOffset1.IndexOf(m_VolOffset1));
                    }
                    vol_value = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA6) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = (vt.VolOffset2.IndexOf(m_VolOffset2));
                    }
                    vol_value = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA4) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = (vt.VolOffset3.IndexOf(m_VolOffset3));
                    }
                    vol_value = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA2) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = (vt.VolOffset4.IndexOf(m_VolOffset4));
                    }
                    vol_value = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA0:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = (vt.VolOffset5.IndexOf(m_VolOffset5));
                    }
                    vol_value = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA1) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = (vt.VolOffset6.IndexOf(m_VolOffset6));
                    }
                    vol_value = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_MON_VOLTAGE_CPUCORE:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_MON_VOLTAGE_CPUCORE) != "")
                    {
                        // Single read of input 0x8B. The ×100 here and the final ÷VOLT_UNIT
                        // together divide the reading by 1000, so 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }

                    vol_value = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_MON_VOLTAGE_DIMM:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_MON_VOLTAGE_DIMM) != "")
                    {
                        int itemp = 0;
                        // Up to seven reads are made until one is positive; the break fires after
                        // the read made with itemp 6. The reading is doubled before caching, so
                        // 680 becomes 1360 and is returned as 1.36.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0X8D) * 2;
                            if (itemp > 5) break;
                            itemp++;
                        } while (m_HWVol2 <= 0);
                    }
                    vol_value = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_MON_VOLTAGE_CPU:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_MON_VOLTAGE_CPU) != "")
                    {
                        int itemp = 0;
                        do
                        {
                            // Same retry on input 0x8C, without doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (itemp > 5) break;
                            itemp++;
                        } while (m_HWVol3 <= 0);
                    }
                    vol_value = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_MON_VOLTAGE_RAM_S1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_MON_VOLTAGE_RAM_S1) != "")
                    {
                        int itemp = 0;
                        do
                        {
                            // Same retry on input 0x85.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (itemp > 5) break;
                            itemp++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol_value = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_MON_VOLTAGE_AVCC:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_MON_VOLTAGE_AVCC) != "")
                    {
                        int itemp = 0;
                        do
                        {
                            // Same retry on input 0x80, doubled.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (itemp > 5) break;
                            itemp++;
                        } while (m_HWVol5 <= 0);
                    }
                    vol_value = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_MON_VOLTAGE_VTT:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_MON_VOLTAGE_VTT) != "")
                    {
                        int itemp = 0;
                        do
                        {
                            // Same retry on input 0x8E.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (itemp > 5) break;
                            itemp++;
                        } while (m_HWVol6 <= 0);
                    }
                    vol_value = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_MON_VOLTAGE_CPU_CHIP_SET:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_MON_VOLTAGE_CPU_CHIP_SET) != "")
                    {
                        int itemp = 0;
                        do
                        {
                            // Same retry on input 0x86.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (itemp > 5) break;
                            itemp++;
                        } while (m_HWVol7 <= 0);
                    }
                    vol_value = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }

            return vol_value / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table position to offer as the default. The result is -1 when the item has
        /// no default here, or when the default value is not in the table. Positions depend on the
        /// tables buildTable built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double vol_value = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:

                    float _ringmut = 0;
                    // A default ring multiplier of 0 or 80 maps to position 0, Auto; any other
                    // value maps to its position in vt.RingRatio.
                    _ringmut = getDefaultRingMutilper();
                    if (((int)_ringmut == 0) || ((int)_ringmut == 80))
                    {
                        vol_value = 0;//Auto
                    }
                    else
                    {
                        vol_value = vt.RingRatio.IndexOf((int)_ringmut);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    {
                        int max = 0;
                        int min = 0;
                        // The maximum non-turbo ratio is the default; its position in
                        // vt.Multiplier is returned.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                        vol_value = vt.Multiplier.IndexOf(max);
                        break;
                    }
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int value = 0;
                        // The default GPU ratio is read from 0xFED15998 and located in
                        // vt.GPURatio.
                        value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        vol_value = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    {
                        // vt.Vol1 has no Auto entry, so 180000 is searched; in buildVolTable1's
                        // 100-per-step list it sits at (180000-120000)/100 = 600. vt.Vol1[0]
                        // throws if the table was not built.
                        long vol = 180000;
                        if (vt.Vol1[0] < 0) vol = -1;
                        vol_value = vt.Vol1.IndexOf(vol);
                        break;
                    }
                case (int)SYSTEMINFOR.MC_VOLTAGE:
                    {
                        // buildVolTable2 puts -1 first, so the test switches to -1 and the default
                        // is position 0, Auto.
                        long vol = 120000;
                        if (vt.Vol2[0] < 0) vol = -1;
                        vol_value = vt.Vol2.IndexOf(vol);
                        break;
                    }
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    {
                        // Same as MC_VOLTAGE: vt.Vol3 starts with -1, so the default is position
                        // 0.
                        long vol = 120000;
                        if (vt.Vol3[0] < 0) vol = -1;
                        vol_value = vt.Vol3.IndexOf(vol);
                        break;
                    }
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    // Code 0 is position 0 of each table: 105000 for SA and 150000 for IGP.
                    vol_value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.IGP_VOLTAGE:
                    vol_value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    // Code 0 follows the 16 low-range entries, so the default is position 16,
                    // 150000.
                    vol_value = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_A:
                case (int)SYSTEMINFOR.DDR_VREF_B:
                case (int)SYSTEMINFOR.DDR_VREF_C:
                case (int)SYSTEMINFOR.DDR_VREF_D:
                case (int)SYSTEMINFOR.LPDDR_VREF_FB_DIMM_1:
                    // Code 0 is position 63 in vt.DDRRefToSMBVal, which is 75000.
                    vol_value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_H:
                    {
                        // vt.DDRRef5 starts with -1, so the default is position 0, Auto.
                        long vol = 100000;
                        if (vt.DDRRef5[0] < 0) vol = -1;
                        vol_value = vt.DDRRef5.IndexOf(vol);

                        break;
                    }
                case (int)SYSTEMINFOR.LPDDR_VREF_BA8:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA6:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA4:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA2:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA0:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA1:
                    // Every offset item defaults to the position of 0 in vt.VolOffset2, which is
                    // 0.
                    vol_value = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }

            return vol_value;
        }

        /// <summary>
        /// pos must be a valid position in the item's table. A value at or above the upper
        /// threshold warns: position 1100 of vt.Vol1 is 230000 and returns true. BCLK warns outside
        /// 97 to 103.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool tr = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) tr = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.MC_VOLTAGE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.IGP_VOLTAGE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_A:
                case (int)SYSTEMINFOR.DDR_VREF_B:
                case (int)SYSTEMINFOR.DDR_VREF_C:
                case (int)SYSTEMINFOR.DDR_VREF_D:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_H:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_FB_DIMM_1:
                    tr = false;
                    break;
                // BA8 and BA6 are tested against vt.VolOffset2 and 5000, so position 10 warns. BA4
                // warns from 10000 (position 20), and BA2, BA0 and BA1 from 20000 (position 40).
                case (int)SYSTEMINFOR.LPDDR_VREF_BA8:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA6:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA4:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        tr = true;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA2:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA0:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA1:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        tr = true;
                    break;
                default:
                    break;
            }

            return tr;
        }

        /// <summary>
        /// maxIndex becomes the table position nearest the upper threshold and minIndex is 0,
        /// except for BCLK. An unknown Vtype leaves both references untouched. First() throws if
        /// the item's table is empty.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int index1 = 0;
            int index2 = 0;
            int index3 = 0;
            int index4 = 0;
            int index5 = 0;
            int index6 = 0;
            int index7 = 0;
            int index8 = 0;
            int index9 = 0;
            int index10 = 0;
            int index11 = 0;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK:
                    // The positions of 97 and 103 in vt.FSB, or 0 and the last position when
                    // either is missing.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ?
                                vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ?
                                vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // 230000 sits at position (230000-120000)/100 = 1100 of vt.Vol1. The nearest
                    // entry is cast to int and found again with IndexOf, which succeeds for any
                    // built table.
                    index1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(index1) > -1) maxIndex = vt.Vol1.IndexOf(index1);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.MC_VOLTAGE:
                    // 130000 sits at position 501 of vt.Vol2: 500 steps of 100 from 80000, plus
                    // one for the Auto entry.
                    index2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(index2) > -1) maxIndex = vt.Vol2.IndexOf(index2);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    index3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(index3) > -1) maxIndex = vt.Vol3.IndexOf(index3);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    // 130000 = 105000 + 25*1000, so maxIndex is 25.
                    index4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(index4) > -1) maxIndex = vt.Vol4.IndexOf(index4);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.IGP_VOLTAGE:
                    // 180000 = 150000 + 30*1000, so maxIndex is 30.
                    index5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(index5) > -1) maxIndex = vt.Vol5.IndexOf(index5);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    // 180000 = 150000 + 20*1500 in the second run, after 16 low entries, so
                    // maxIndex is 36.
                    index6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(index6) > -1) maxIndex = vt.Vol6.IndexOf(index6);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_A:
                case (int)SYSTEMINFOR.DDR_VREF_B:
                case (int)SYSTEMINFOR.DDR_VREF_C:
                case (int)SYSTEMINFOR.DDR_VREF_D:
                    // 80000 is the second entry of the upper run (77500, 80000), after 64 low
                    // entries, so maxIndex is 65.
                    index7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(index7) > -1) maxIndex = vt.DDRRef.IndexOf(index7);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_H:
                    // 120000 sits at position 401 of vt.DDRRef5, counting its leading Auto entry.
                    index8 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index8) > -1) maxIndex = vt.DDRRef5.IndexOf(index8);
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA8:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA6:
                    // 5000 is 10 steps of 500, so maxIndex is 10; a missing entry falls back to
                    // the last position.
                    index9 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(index9) > -1) maxIndex = vt.VolOffset1.IndexOf(index9);
                    else maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA4:
                    // 10000 gives position 20.
                    index10 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(index10) > -1) maxIndex = vt.VolOffset3.IndexOf(index10);
                    else maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA2:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA0:
                case (int)SYSTEMINFOR.LPDDR_VREF_BA1:
                    // 20000 gives position 40.
                    index11 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(index11) > -1) maxIndex = vt.VolOffset4.IndexOf(index11);
                    else maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Computes |a - b| as the square root of the squared difference, after casting both to
        /// int: a=230000 and b=229900 give 100. Every use is an OrderBy key that finds the table
        /// entry nearest a target.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int temp = (int)a - (int)b;
            double temp1 = Math.Pow(temp, 2);
            double temp2 = Math.Sqrt(temp1);
            return (int)(temp2);
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Hardware-monitor input 0x8B divided by 1000: 1200 gives 1.2.
            if (bHWAction == true) m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;

            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Input 0x80 divided by 1000 and doubled, retried up to seven times until positive: 840
        /// gives 1.68.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction == true)
            {
                int itemp = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000f * 2;
                    if (itemp > 5) break;
                    itemp++;
                } while (m_CPUSensorVolt <= 0);
            }

            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Input 0x83 ×2/1000: 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction == true)
            {
                int itemp = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (itemp > 5) break;
                    itemp++;
                } while (m_33SensorVolt <= 0);
            }

            return m_33SensorVolt;
        }

        /// <summary>
        /// Input 0x8C ×5/1000: 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction == true)
            {
                int itemp = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) / 1000f * 5;
                    if (itemp > 5) break;
                    itemp++;
                } while (m_5SensorVolt <= 0);
            }

            return m_5SensorVolt;
        }

        /// <summary>
        /// Input 0x8D ×11/1000: 1100 gives 12.1.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction == true)
            {
                int itemp = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) / 1000f * 11;
                    if (itemp > 5) break;
                    itemp++;
                } while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt;
        }

        /// <summary>
        /// 1841 entries, 120000 + 100*i for i from 0 to 1840, so 1.20 V to 3.04 V in 0.001 V steps;
        /// the stored code equals the position, and there is no Auto entry. i*184000/1840 is
        /// exactly 100*i in integer arithmetic.
        /// </summary>
        private void buildVolTable1()
        {
            for (long i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);
                vt.Vol1.Add(120000l + (long)Math.Abs(i * 184000 / 1840));
            }
        }

        /// <summary>
        /// Position 0 is Auto, with value -1 and code -1. Then come 1301 entries 80000 + 100*i for
        /// i from 0 to 1300, covering 0.80 V to 2.10 V. A voltage v therefore sits at position
        /// (v-80000)/100 + 1.
        /// </summary>
        private void buildVolTable2()
        {
            long fEnd = 1300, fEndValue = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (long i = 0; i <= fEnd; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(80000l + (long)Math.Abs(i * (fEndValue - 80000) / fEnd));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: Auto first, then 0.80 V to 2.10 V in 0.001 V steps.
        /// </summary>
        private void buildVolTable3()
        {
            long fEnd = 1300, fEndValue = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (long i = 0; i <= fEnd; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(80000l + (long)Math.Abs(i * (fEndValue - 80000) / fEnd));
            }
        }

        /// <summary>
        /// 64 entries with codes 0 to 0x3F and values 105000 + 1000*i, so 1.05 V to 1.68 V in 0.01
        /// V steps; position and code coincide.
        /// </summary>
        private void buildVolTable4()
        {
            for (long i = 0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000l + 1000 * i);
            }
        }

        /// <summary>
        /// 64 entries with codes 0 to 0x3F and values 150000 + 1000*i, so 1.50 V to 2.13 V.
        /// </summary>
        private void buildVolTable5()
        {
            for (long i = 0; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000l + 1000 * i);
            }
        }

        /// <summary>
        /// Two runs in one table. Codes 80 down to 65 map to 30000 + 7500*(80-code), so code 80 is
        /// 30000 and code 65 is 142500. Codes 0 to 63 then map to 150000 + 1500*code, reaching
        /// 244500 at 63. That gives 80 entries, and code 64 is absent.
        /// </summary>
        private void buildVolTable6()
        {
            for (long i = 80; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(30000l + (long)Math.Abs((i - 80) * 112500 / -15));
            }
            for (long i = 0; i <= 63; i++)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(150000l + (long)Math.Abs(i * 94500 / 63));
            }

        }

        /// <summary>
        /// 991 entries from 0 to 495000 in steps of 500 (0.005 V), each code equal to its position.
        /// All six offset tables are built the same way.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add(i * 500l);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add(i * 500l);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add(i * 500l);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add(i * 500l);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add(i * 500l);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add(i * 500l);
            }
        }

        /// <summary>
        /// Runs once per item number inside the constructor's Parallel.For. The ratio cases fill a
        /// list only while it is empty, whereas BCLK appends unconditionally. Voltage tables are
        /// built only when SystemInfor names the item, which is the same test the getters and
        /// setters apply.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.MC_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.MC_VOLTAGE) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.IGP_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IGP_VOLTAGE) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_A:
                    // One build serves DDR_VREF_A to D and LPDDR_VREF_FB_DIMM_1, because all five
                    // read vt.DDRRef.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_A) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_H:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_H) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA8:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA8) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA6:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA6) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA4:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA4) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA2:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA2) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA0:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA0) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA1:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA1) != "") buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_INNER:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_PWM_THRESHOLD1:
                    // Produces "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        string sRpm = (i * 100) + " rpm";
                        csFanThreshold.Add(sRpm);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    // Built under CPU_FAN_PWM only, but getVolCount lists it for all five fans.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The first run maps codes 63 down to 0 onto 43500 + 500*(63-code), so code 63 is 43500
        /// (0.435 V) and code 0 is 75000. The second run maps codes 65 to 80 onto 77500 +
        /// 2500*(code-65), ending at 115000. That gives 80 entries, and code 64 is absent.
        /// </summary>
        private void buildRefVolTable()
        {
            for (long i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500l + (long)Math.Abs((i - 63) * 31500 / -63));
            }
            for (long i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500l + (long)Math.Abs((i - 65) * 37500 / 15));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: -1 Auto first, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long fEnd = 1300, fEndValue = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (long i = 0; i <= fEnd; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(80000l + (long)Math.Abs(i * (fEndValue - 80000) / fEnd));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            // Reports 0 for every type on this board.
            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while bsetFanControl is set. Join with a timeout on the current
            // thread returns only when the timeout expires, so it acts as a sleep.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            int iData = 0;

            // Fan items map to channels 3, 1, 0x15, 0x11 and 1, with SYS_FAN_PWM4 sharing channel
            // 1 with SYS_FAN_PWM1. An unknown Fan returns 0 and leaves CPUFanSpeed unchanged.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM://CPU Fan
                    iData = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    iData = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    iData = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    iData = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    iData = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }

            return iData;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int iData = 0;

            // Positions 46, 45, 49, 47 and 45 of DefaultValue hold the defaults for these fans.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM://CPU Fan
                    iData = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    iData = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    iData = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    iData = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    iData = DefaultValue[45];
                    break;
            }

            return iData;
        }


        public override void setFanControl(int Fan, int pos)
        {
            // Raising the flag first makes the fan readers hold off while the registers below are
            // written.
            bsetFanControl = true;
            int tempA = 0;
            int tempB = 0;
            // pos 0 to 3 give 100, 75, 50 and 25 percent, and any other pos gives 50. The duty
            // byte is percent of 256 minus one: 75% gives 192-1 = 0xBF.
            switch (pos)
            {
                case 0:
                    tempA = 100;
                    tempB = 0xff;
                    break;
                case 1:
                    tempA = 75;
                    tempB = 0xbf;
                    break;
                case 2:
                    tempA = 50;
                    tempB = 0x7f;
                    break;
                case 3:
                    tempA = 25;
                    tempB = 0x3f;
                    break;
                default:
                    tempA = 50;
                    tempB = 0x7f;
                    break;
            }

            // This write path numbers the channels 2, 1, 9, 3 and 1, not the numbering
            // getFanControl uses. The CPU fan writes 0x42 to register 2 and 0x79 as the last
            // temperature argument; the system fans write 0x40 and 0x77. Passing tempA as both
            // minimum and maximum gives a fixed duty.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM://CPU Fan
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, tempA, tempA, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string sValue = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int _value = 100 - (pos * 25);
            sValue = string.Format("{0}", _value);
            sValue += " %";
            return sValue;
        }

        /// <summary>
        /// Waits like getFanControl. Registers 0x27 and 0x2A become percentages by
        /// (byte/255*1000+5)/10: 127 gives 50 and 255 gives 100. Registers 0x22 and 0x24 are
        /// returned as the low and high temperatures unchanged.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            byte temp = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // Uses the same channel numbers as setFanControl: 2, 1, 9, 3 and 1.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte temp = 0;

            // Same percentage conversion, using the DefaultValue positions recorded for each fan:
            // for the CPU fan 10 and 13 for the speeds and 15 and 17 for the temperatures.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    temp = (byte)DefaultValue[10];
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)DefaultValue[13];
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    temp = (byte)DefaultValue[37];
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)DefaultValue[40];
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    temp = (byte)DefaultValue[19];
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)((temp / (float)255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Per fan: mode register 2, then the temperature curve with LowTemp passed twice, then
            // 0x65 into 0x35, a 150 ms pause, and 0 into 0x36. The flag is held for the whole
            // sequence.
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    //20150320 Add for better temperature and speed response
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);
                    break;

                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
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
        /// Returns false when the upper nibble of register 0x02 is 0, or when register 0x24 reads
        /// below 40. Mode 0x42 with 45 returns true; mode 0x02 returns false. An unknown Fan
        /// returns true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int m_Fanmode = 0;
            int m_Pwm_Low = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    m_Fanmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x02);
                    m_Pwm_Low = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x24);
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    m_Fanmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x02);
                    m_Pwm_Low = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x24);
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    m_Fanmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x02);
                    m_Pwm_Low = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x24);
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    m_Fanmode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x02);
                    m_Pwm_Low = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x24);
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    m_Fanmode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    m_Pwm_Low = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x24);
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;

                    break;
            }
            return true;
        }

        /// <summary>
        /// Same test applied to stored defaults: for example positions 9 and 17 for the CPU fan, 0
        /// and 8 for SYS_FAN_PWM1.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int m_Fanmode = 0;
            int m_Pwm_Low = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    m_Fanmode = DefaultValue[9];
                    m_Pwm_Low = DefaultValue[17];
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    m_Fanmode = DefaultValue[0];
                    m_Pwm_Low = DefaultValue[8];
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM2:
                    m_Fanmode = DefaultValue[36];
                    m_Pwm_Low = DefaultValue[44];
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM3:
                    m_Fanmode = DefaultValue[18];
                    m_Pwm_Low = DefaultValue[26];
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM4:
                    m_Fanmode = DefaultValue[0];
                    m_Pwm_Low = DefaultValue[8];
                    if ((m_Fanmode & 0xF0) == 0 || m_Pwm_Low < 40) return false;
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            // Reports 0 for every channel on this board.
            return 0;
        }

        //PowerCard Volt and Amp Fillter for outer feature, and check powercard state for OSD
        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";
            double temp = getPowerCardValue(pw);
            // The raw value ×8 with four decimals; a value of 0 shows "0.0000".
            result = (temp * 8.0).ToString("#0.0000");
            return result;
        }

        public override string getPowerCardAmpValue()
        {
            double pw1 = 0;
            double pw2 = 0;
            double pw3 = 0;
            double pw = 0;
            pw1 = getPowerCardValue((int)POWERCARD.V1);
            pw2 = getPowerCardValue((int)POWERCARD.V2);
            pw3 = getPowerCardValue((int)POWERCARD.V3);

            // Each channel has its own scale: V1 as p*8/54.214 + 1, V2 as p*8/52.56959, and V3 as
            // (p*8 - 80.832)/88.9467 + 1. With all three values 0 the sum is 1 + 0 + 0.0912, shown
            // as "01.09 A".
            pw1 = pw1 * 8 / 54.214 + 1;
            pw2 = pw2 * 8 / 52.56959;
            pw3 = (pw3 * 8 - 80.832) / 88.9467 + 1;

            pw = pw1 + pw2 + pw3;

            string result = string.Format("{0:00.00} A", pw);
            return result;
        }

        public override string getPowerCardWattValue()
        {
            double pw1 = 0;
            double pw2 = 0;
            double pw3 = 0;
            double pw = 0;
            pw1 = getPowerCardValue((int)POWERCARD.V1);
            pw2 = getPowerCardValue((int)POWERCARD.V2);
            pw3 = getPowerCardValue((int)POWERCARD.V3);

            // The same currents weighted by 3.3, 5.0 and 12: with all values 0 this is 3.3 + 0 +
            // 1.09, shown as "04.39 W".
            pw1 = (pw1 * 8 / 54.214 + 1) * 3.3;
            pw2 = (pw2 * 8 / 52.56959) * 5.0;
            pw3 = ((pw3 * 8 - 80.832) / 88.9467 + 1) * 12;

            pw = pw1 + pw2 + pw3;

            string result = string.Format("{0:00.00} W", pw);
            return result;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double power = 0;
            power = getPowerCardValue(pw);
            // Only positive readings are converted; anything else shows "00.00 W". A positive
            // reading on an unknown channel is shown unconverted.
            if (power > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        power = (power * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        power = (power * 8 / 52.56959) * 5.0;
                        break;
                    case (int)POWERCARD.V3:
                        power = ((power * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                power = 0;

            string result = string.Format("{0:00.00} W", power);
            return result;
        }

        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        public override void runGPMode()
        {
            //20141230 Change for Haswell
            switch (GPMode)
            {
                case 0://20150630 For OC auto should be set to Average like Normal
                    // The inner phase count comes from the PHASE_NUMBER entry of MOS_PHASE_LED,
                    // "8" here, parsed as a double and cast to 8. The other phase items are set to
                    // 1.
                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER) != "") setPhase((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.MOS_PHASE_LED, (int)SYSTEMINFOR.PHASE_NUMBER)));

                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER) != "") setPhase((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER, 1);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCIO) != "") setPhase((int)SYSTEMINFOR.VGAIN_VCCIO, 1);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCSA) != "") setPhase((int)SYSTEMINFOR.VGAIN_VCCSA, 1);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGTSUS) != "") setPhase((int)SYSTEMINFOR.VGAIN_VGTSUS, 1);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGT) != "") setPhase((int)SYSTEMINFOR.VGAIN_VGT, 1);

                    // Restores the VTT position captured in the constructor; it is skipped while
                    // either value is still -1.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    // Mode 1 turns every phase item to position 0 and restores the captured VTT
                    // position.
                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER) != "") setPhase((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER) != "") setPhase((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCIO) != "") setPhase((int)SYSTEMINFOR.VGAIN_VCCIO, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCSA) != "") setPhase((int)SYSTEMINFOR.VGAIN_VCCSA, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGTSUS) != "") setPhase((int)SYSTEMINFOR.VGAIN_VGTSUS, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGT) != "") setPhase((int)SYSTEMINFOR.VGAIN_VGT, 0);

                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER) != "") setPhase((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER) != "") setPhase((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCIO) != "") setPhase((int)SYSTEMINFOR.VGAIN_VCCIO, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCSA) != "") setPhase((int)SYSTEMINFOR.VGAIN_VCCSA, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGTSUS) != "") setPhase((int)SYSTEMINFOR.VGAIN_VGTSUS, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGT) != "") setPhase((int)SYSTEMINFOR.VGAIN_VGT, 0);

                    // Mode 2 also sets position 0, but writes VTT one position lower than
                    // captured: vtt 20 is written as 19. Any GPMode other than 0, 1 or 2 does
                    // nothing.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        //20150324 powerCard 3-phase and inside Vrm 2-phase Nuvoton Efficiency issue
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iIout = (int)getIout(bHWAction);
            if (iIout > 100) iIout = 90;

            double fEfficiency = getEfficiency(bHWAction);

            Random rndN = new Random();
            int iNumber = rndN.Next(1, 10);
            if (fEfficiency < 0) fEfficiency = 2 / iNumber;

            return fEfficiency;
        }

        public override string getPowerSavingValue()
        {
            string result = "";
            // One decimal with a leading zero: 5.3 shows as "05.3 %" and 87.24 as "87.2 %".
            result = string.Format("{0:00.0} %", getPowerSaving());
            return result;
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
            // A hardware call sets m_OCGenie to 0 and so returns true; without one the result is
            // false.
            bool bOCGenie = false;

            if (bHWAction == true)
            {
                m_OCGenie = 0;
                bOCGenie = m_OCGenie == 1 ? false : true;
            }

            return bOCGenie;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool enable = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    // For every LED except MOS, a hardware call stores true and so reports false;
                    // without one the inverse of the cache is returned, true before any hardware
                    // call.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    enable = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.MOS_PHASE_LED:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.MOS_PHASE_LED) != "")
                    {
                        // GPIO group 5, pin 1 is enabled before its output level is read into
                        // m_Led2.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        //20150224 Adjust for OEM Multiple SKU for H97 Project
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    enable = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.DDR_PHASE_LED:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR_PHASE_LED) != "")
                    {
                        m_Led3 = true;
                    }
                    enable = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PCIE7_PHASE_LED:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.PCIE7_PHASE_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    enable = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.USB_PHASE_LED:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.USB_PHASE_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    enable = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.ALL_PHASE_LED:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.ALL_PHASE_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    enable = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.HDD_PHASE_LED:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HDD_PHASE_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    enable = !m_Led7;
                    break;
            }

            return enable;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    break;
                case (int)SYSTEMINFOR.MOS_PHASE_LED:
                    //20150224 Adjust for OEM Multiple SKU for H97 Project
                    if (SystemInfor((int)SYSTEMINFOR.MOS_PHASE_LED) != "") Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1);
                    break;
                case (int)SYSTEMINFOR.DDR_PHASE_LED:
                case (int)SYSTEMINFOR.PCIE7_PHASE_LED:
                case (int)SYSTEMINFOR.USB_PHASE_LED:
                case (int)SYSTEMINFOR.ALL_PHASE_LED:
                case (int)SYSTEMINFOR.HDD_PHASE_LED:
                    break;
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double fValue = 0;

            // Two quadratics split at 128 turn the raw byte into degrees, truncated toward zero:
            // 64 gives 111 and 160 gives 18.
            if (MOSTemp < 128) 
                fValue = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * (MOSTemp) + 60.623;
            else
                fValue = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * (MOSTemp) + 111.63;

            return (int)fValue;

        }

        public override double getIin(bool bHWAction = false)
        {
            //20150224 For OEM Multi-type power design for H97
            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            //20150224 For OEM Multi-type power design for H97
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            //20150224 For OEM Multi-type power design for H97
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            //20150224 For OEM Multi-type power design for H97
            return Math.Max(m_Vout, 0);
        }

        public override double getPin(bool bHWAction = false)
        {
            // Multiplies the results of getVin and getIin, each already clamped at zero.
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            // Multiplies getIout by getVout, both clamped at zero.
            return getIout(bHWAction) * getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double fEf = 0;
            double fPin = getPin(bHWAction);
            double fPout = getPout(bHWAction);

            // Pout/Pin ×100: Pin 50 and Pout 45 give 90. A result above 100 is replaced by 90, and
            // a negative one by 0.
            fEf = fPout / fPin * 100d;

            //20150212 For Haswell outer power feature out of range display issue
            if (fEf > 100) fEf = 90;
            //20150224 For OEM Multi-type power design for H97
            return Math.Max(fEf, 0);
        }

        public override string getPoutValue()
        {
            string result = "";

            // Three decimals with a leading zero: 4.5 shows as "04.500 W".
            result = string.Format("{0:00.000} W", getPout());
            return result;
        }

        public override string getEfficiencyValue()
        {
            string result = "";
            result = string.Format("{0:00.0} %", getEfficiency());
            return result;
        }

        public override bool checkCPUAutoPhase()
        {
            // Asks uP1618 at address 0x8A with the apsconfig bytes; getPhase1 turns the answer
            // into the upper nibble of the phase value.
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int m_Phase = 0;

            switch (Phase)
            {
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_INNER:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER) != "")
                            m_Phase1 = getPhase1();
                    }
                    m_Phase = m_Phase1;
                    // The low nibble is the phase count: 0x14 shows "4 phase".
                    sPhase = Convert.ToString(m_Phase & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER) != "")
                            m_Phase2 = getPhase2();
                    }
                    m_Phase = m_Phase2;
                    // The upper nibble selects the csPhase2To6 entry, so values 0 to 15 show
                    // "Auto" and 16 to 31 "Disable".
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)SYSTEMINFOR.VGAIN_VCCIO:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCIO) != "")
                            m_Phase3 = getPhase3();
                    }
                    m_Phase = m_Phase3;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)SYSTEMINFOR.VGAIN_VCCSA:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCSA) != "")
                            m_Phase4 = getPhase4();
                    }
                    m_Phase = m_Phase4;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)SYSTEMINFOR.VGAIN_VGTSUS:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGTSUS) != "")
                            m_Phase5 = getPhase5();
                    }
                    m_Phase = m_Phase5;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)SYSTEMINFOR.VGAIN_VGT:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGT) != "")
                            m_Phase6 = getPhase6();
                    }
                    m_Phase = m_Phase6;
                    sPhase = csPhase2To6[m_Phase >> 4];
                    break;
                case (int)SYSTEMINFOR.SVID_SUPPORT:
                    //20150107 Change for Haswell
                    if (bHWAction == true && (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER) == "CPU Phase Mode" ||
                                                    SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER) == "CPU Phase"))
                    {
                        // m_Phase is still 0 on reaching this case, so a hardware call with either
                        // phase label stores m_svid 0 and "Auto". The method then returns m_svid.
                        m_Phase = (int)m_Phase;
                        switch (m_Phase)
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
                    m_Phase = m_svid;
                    break;
            }

            return m_Phase;
        }

        //2015.03.10 integrate Nuvoton AutoFunc Tool to phase table & Modified for Haswell
        private int getPhase1()
        {
            // The upper nibble is 0 when uP1618 reports auto phase and 1 otherwise. The lower
            // nibble is 2 plus GPIO 7 pins 5, 6 and 7. Auto phase with pins 1, 1 and 0 gives 0x04.
            int iPhaseMSB = (checkCPUAutoPhase() ? 0x00 : 0x01) << 4;
            int iPhaseLSB = 0x02;
            int iPowerGoodGPIO125 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int iPowerGoodGPIO126 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int iPowerGoodGPIO127 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            iPhaseLSB += iPowerGoodGPIO125 + iPowerGoodGPIO126 + iPowerGoodGPIO127;
            return iPhaseMSB + iPhaseLSB;
        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C is inverted: 1 gives 0 and 0 gives 1.
            byte data = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            data = (byte)(data & 0x01);
            return data == 1 ? 0 : 1;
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

        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each branch checks SystemInfor before dispatching; an unknown Phase value does
            // nothing.
            switch (Phase)
            {
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_INNER:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER) != "") setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER) != "") setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.VGAIN_VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCIO) != "") setPhase3(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.VGAIN_VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCSA) != "") setPhase4(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.VGAIN_VGTSUS:
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGTSUS) != "") setPhase5(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.VGAIN_VGT:
                    if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGT) != "") setPhase6(PhaseNum);
                    break;
                default:
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Writes the phase count through uP1618 at 0x8A with the apsconfig bytes.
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
        /// Each case reads a CMOS byte with readCMOS(0x72, offset) and extracts bits. A BitArray
        /// built from one byte puts bit 0, the least significant, at index 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte CMOSFunc = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.VTT_MVOLT_MODE:
                    const int VTT_MvolValidBit = 5;

                    // Bit 5 of byte 0xEC: 0x20 gives 1.
                    byte m_CMOS9A2C5 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray m_9A2C5CMOS = new BitArray(new byte[] { m_CMOS9A2C5 });
                    int iTemp = m_9A2C5CMOS.Get(VTT_MvolValidBit) ? 1 : 0;
                    CMOSFunc = m_9A2C5CMOS.Get(VTT_MvolValidBit) ? (byte)1 : (byte)0;
                    break;
                case (int)SYSTEMINFOR.VGAIN_VTT_POSITIVE:
                    const int VTTGIAN_FillterValidBit = 4;

                    // Bit 4 of byte 0xEC, extracted through a bool and byte array: 0x10 gives 1.
                    byte _vttgainfillter = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray _vttgainfillterCMOS = new BitArray(new byte[] { _vttgainfillter });
                    Func<bool, byte> _ConvertEveryElement = delegate(bool bit)
                    {
                        return (byte)(bit ? 1 : 0);
                    };
                    bool[] _vttgainfillterctrl = new bool[_vttgainfillterCMOS.Count];
                    _vttgainfillterCMOS.CopyTo(_vttgainfillterctrl, 0);
                    byte[] _bytefillterctrl = _vttgainfillterctrl.Select(_ConvertEveryElement).ToArray();
                    CMOSFunc = _bytefillterctrl[VTTGIAN_FillterValidBit];//fillter Vgain_VTT Positive Function

                    break;
                case (int)SYSTEMINFOR.OVERVOLTAGE_PROTECTION:
                    // Low six bits of byte 0xED: 0xDB gives 27. For one CPU step string, values of
                    // 27 or less are raised to 27.
                    CMOSFunc = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    CMOSFunc &= 0x3F;

                    string _CpuName = "";
                    string _CpuStep = "";
                    string _CpuChipName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref _CpuName, ref _CpuStep, ref _CpuChipName);

                    //20150312 for 2600K Unlock ovp item but ocp no change
                    if (_CpuStep.ToUpper() == "2600K") if (CMOSFunc <= 27) CMOSFunc = 27;
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    const int VolValidBit = 6;
                    const int FuncValidBit = 7;
                    // sFunc starts as "Auto". Bits 6 and 7 of byte 0xD8 give 0 to 3: 0x80 gives 2,
                    // "Enabled". A 3 returns 3 while sFunc stays "Auto".
                    sFunc = vt.PLLOverride[0];
                    byte m_CMOS9A2300 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    CMOSFunc = (byte)(m_CMOS9A2300 >> VolValidBit);//SVID=0x00 OV mode state 
                    if (CMOSFunc < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[CMOSFunc];
                    break;
                case (int)SYSTEMINFOR.VGAIN_VTT://SVID=0xFF  VDroop=0x54
                    const int VGainValidBit = 7;

                    const int VCCIN_CalibrationValidBit = 1;
                    // sFunc is bit 1 of byte 0xEC as "1" or "0", and the return is bit 7: 0x82
                    // gives "1" and 1.
                    byte _vtt = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray _9A2C5vtt = new BitArray(new byte[] { _vtt});
                    bool _9A2C5cpu = _9A2C5vtt[VCCIN_CalibrationValidBit];
                    sFunc = _9A2C5cpu ? "1" : "0";
                    CMOSFunc = _9A2C5vtt[VGainValidBit] ? (byte)1 : (byte)0;//Enable=0x80
                    break;
                default:
                    break;
            }

            return CMOSFunc;
        }

        /// <summary>
        /// Read-modify-write of single CMOS bytes. The VGAIN cases and OVERVOLTAGE_PROTECTION
        /// follow the CMOS write with 0x86 written to I/O port 0xB2; VTT_MVOLT_MODE and
        /// PLL_OVERRIDE do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte CMOSFunc;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.VTT_MVOLT_MODE:
                    // The bit is 1 when the chipset string is "P67" and 3 otherwise; SystemInfor
                    // here returns "H81", "H87" or "B85".
                    int VTTMvollValidBit = SystemInfor((int)SYSTEMINFOR.BIOS_CHIPSET_TYPE).ToUpper() == "P67" ? 1 : 3;
                    const int IccoVsAValidBit = 2;

                    CMOSFunc = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    BitArray m_CMOS9A2C0 = new BitArray(new byte[] { CMOSFunc });
                    Func<bool, byte> _ConvertEveryElement1 = delegate(bool bit)
                    {
                        return (byte)(bit ? 1 : 0);
                    };
                    bool[] _9A2C0bit = new bool[m_CMOS9A2C0.Count];
                    m_CMOS9A2C0.CopyTo(_9A2C0bit, 0);
                    byte[] _9A2C0setting = _9A2C0bit.Select(_ConvertEveryElement1).ToArray();

                    _9A2C0setting[VTTMvollValidBit] = ValueToSet;
                    _9A2C0setting[IccoVsAValidBit] = 0x01;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(_9A2C0setting);

                    // After CopyTo, index 0 holds bit 0. Reversing puts bit 7 first, so the fold
                    // (acc << 1) | b rebuilds the byte. With byte 0xE7 at 0x00 and ValueToSet 1,
                    // bits 3 and 2 are set and 0x0C is written. Each element is OR-ed in whole, so
                    // ValueToSet is expected to be 0 or 1.
                    int sum1 = _9A2C0setting.Aggregate(0, (acc, b) => (acc << 1) | b);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, sum1);
                    break;
                case (int)SYSTEMINFOR.VGAIN_VTT_POSITIVE:
                    const int VTTGAINValidBit = 4;

                    const int CPU_VsAValidBit = 5;

                    CMOSFunc = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray m_CMOS9A2C5 = new BitArray(new byte[] { CMOSFunc });
                    Func<bool, byte> _ConvertEveryElement = delegate(bool bit)
                    {
                        return (byte)(bit ? 1 : 0);
                    };
                    bool[] _9A2C5bit = new bool[m_CMOS9A2C5.Count];
                    m_CMOS9A2C5.CopyTo(_9A2C5bit, 0);
                    byte[] _9A2C5setting = _9A2C5bit.Select(_ConvertEveryElement).ToArray();

                    // Bit 4 takes ValueToSet and bit 5 is forced to 1: 0x00 with 1 is written as
                    // 0x30.
                    _9A2C5setting[VTTGAINValidBit] = ValueToSet;
                    _9A2C5setting[CPU_VsAValidBit] = 0x01;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(_9A2C5setting);

                    int sum = _9A2C5setting.Aggregate(0, (acc, b) => (acc << 1) | b);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, sum);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.OVERVOLTAGE_PROTECTION:
                    const int OVP_EnableValidBit = 7;
                    const int OVP_LimitValidBit = 6;

                    // The limit goes into the low bits with bits 7 and 6 set: 27 is written as
                    // 0xDB, and getCMOSFunc masks it back to 27.
                    int _CMOS9A2D1 = (int)(double)ValueToSet;
                    _CMOS9A2D1 |= (1 << OVP_EnableValidBit);
                    _CMOS9A2D1 |= (1 << OVP_LimitValidBit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, _CMOS9A2D1);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    const int _9A2300ValidBit = 6;
                    const int _9A2300FuncBit = 7;

                    // Bits 0 to 5 are kept, ValueToSet fills bits 6 and 7, and bit 0 is then set.
                    // A read of 0x12 with 2 writes 0x93, which getCMOSFunc reads back as 2,
                    // "Enabled".
                    CMOSFunc = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    CMOSFunc &= 0x3F;
                    int _9A2300 = (int)(double)ValueToSet;
                    _9A2300 = ((_9A2300 << _9A2300ValidBit) | CMOSFunc);
                    _9A2300 |= (1 << 0);//Enable PLL
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, _9A2300);
                    break;
                case (int)SYSTEMINFOR.VGAIN_VTT_ENABLE:
                    const int VTTGAINValidBit2 = 4;

                    // Only bit 4 of byte 0xEC changes. CopyTo into an int[] yields the byte in the
                    // low eight bits: 0x01 becomes 0x11.
                    CMOSFunc = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray m_CMOS9A2C5Gain = new BitArray(new byte[] { CMOSFunc });
                    m_CMOS9A2C5Gain[VTTGAINValidBit2] = true;

                    int[] _VttGainSetting = new int[1];
                    m_CMOS9A2C5Gain.CopyTo(_VttGainSetting, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, _VttGainSetting[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.VGAIN_VTT:
                    const int VTT_EnableValidBit = 0;
                    const int VCCIN_CalibrationValidBit1 = 1;
                    const int VTT_AutoValidBit = 2;
                    const int Loadline_VsAValidBit2 = 4;
                    const int CPU_VsAValidBit2 = 5;//SVID=0x00  OV mode=0x22><PLLOverride
                    const int VTT_VsAValidBit2 = 6;//SVID=0xFF  VDroop=0x54

                    // Bit 0 and bit 6 are cleared, and bits 2 and 4 are set. Bits 1 and 5 follow
                    // ValueToSet > 0, while bits 3 and 7 are kept. From 0xFF, ValueToSet 0 writes
                    // 0x9C and ValueToSet 1 writes 0xBE.
                    CMOSFunc = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray m_CMOS9A2C5Vtt = new BitArray(new byte[] { CMOSFunc });

                    m_CMOS9A2C5Vtt[VTT_EnableValidBit] = false;
                    m_CMOS9A2C5Vtt[VCCIN_CalibrationValidBit1] = ValueToSet > 0 ? true : false;
                    m_CMOS9A2C5Vtt[VTT_AutoValidBit] = true;
                    m_CMOS9A2C5Vtt[Loadline_VsAValidBit2] = true;
                    m_CMOS9A2C5Vtt[CPU_VsAValidBit2] = ValueToSet > 0 ? true : false;
                    m_CMOS9A2C5Vtt[VTT_VsAValidBit2] = false;

                    int[] _VttVolSetting = new int[1];
                    m_CMOS9A2C5Vtt.CopyTo(_VttVolSetting, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, _VttVolSetting[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// pos is a position in the item's table, as listed by getVolCount. The entry is sent
        /// either as a bus code or as a converted mailbox value, and a pos outside the table throws
        /// ArgumentOutOfRangeException. Each item writes only when SystemInfor names it.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Position 0 of a table with an Auto entry passes -1 as the ring ratio.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // The table value goes through setSVIDVol: 180000 becomes mailbox value 1843.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.MC_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.MC_VOLTAGE) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, (int)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.IGP_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IGP_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, (int)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, (int)vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_A:
                    // GPIO group 3, pin 5 is driven before the SystemInfor check, so it runs even
                    // when the item is not named.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_A) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, (int)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_B:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_B) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, (int)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_C:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_C) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, (int)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_D:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_D) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, (int)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_H:
                    // Written through setGTVol at mailbox index 1; the Auto entry -1 is sent as 0.
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_H) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_FB_DIMM_1:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_FB_DIMM_1) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, (int)vt.DDRRefToSMBVal[pos]);
                    break;
                // Offsets use mailbox indices 0, 2, 1, 3, 4 and 5 for BA8, BA6, BA4, BA2, BA0 and
                // BA1, matching the reads in getVol.
                case (int)SYSTEMINFOR.LPDDR_VREF_BA8:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA8) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA6:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA6) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA4:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA4) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA2:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA2) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA0:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.LPDDR_VREF_BA1:
                    if (SystemInfor((int)SYSTEMINFOR.LPDDR_VREF_BA1) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // Written as mailbox item 17, index 0; getVCoreOffset reads item 0x10 at the same
            // index. The value becomes ((v*1024/10000)+5)/10: 120000 gives (12288+5)/10 = 1229,
            // which reads back as 120000. A negative value, the Auto entry, is sent as 0.
            Class_MSICPUService.setMailBoxData(17, 0, pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10);
        }

        private void setSVIDVol(int Vol)
        {
            // Item 19, index 0, with the same conversion: 180000 gives (18432+5)/10 = 1843, which
            // getSVIDOffset (item 0x12) converts back to 180000.
            Class_MSICPUService.setMailBoxData(19, 0, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        private void setRingVol(int Vol)
        {
            // Item 17, index 2, the index getRingOffset reads.
            Class_MSICPUService.setMailBoxData(17, 2, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        private void setGTVol(int Vol)
        {
            // Item 17, index 1, the index getGTOffset reads.
            Class_MSICPUService.setMailBoxData(17, 1, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // 0 is sent unchanged. Other offsets convert like the voltages: 500 gives (51+5)/10 =
            // 5, and 5000 gives (512+5)/10 = 51, which getVolOffset reads back as 5000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Capability and label lookup: any item without a case returns "", which the rest of the
        /// class treats as unsupported. index picks a sub-value, such as an image path or a layout
        /// number, for the LED and image items.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CHIPSET_BRAND_TYPE:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.BIOS_CHIPSET_TYPE:
                    // The same substring rule as the constructor: "H81", then "H87", otherwise
                    // "B85".
                    result = (sMB.IndexOf("H81") != -1 ? "H81" : (sMB.IndexOf("H87") != -1 ? "H87" : "B85"));
                    break;
                case (int)SYSTEMINFOR.DDR_NB_BRAND_TYPE:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.DDR_NB_BIOS_CHIPSET_TYPE:
                    result = (sMB.IndexOf("H81") != -1 ? "H81" : (sMB.IndexOf("H87") != -1 ? "H87" : "B85"));
                    break;
                case (int)SYSTEMINFOR.IC_HW_MON_BRAND_TYPE:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.IC_HW_MON_BIOS_TYPE:
                    result = "NCT5533D";
                    break;
                case (int)SYSTEMINFOR.RING_RATIO://Haswell cpu go by ring ratio patch
                    // The ring and CPU ratio items are offered only when CPU.LockMailBox() returns
                    // false. An empty label disables their reads in getVol and their writes in
                    // setVol.
                    result = (CPU.LockMailBox()) ? "" : "Ring Ratio";//G3258 patch go by ring ratio.
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO://cpu go by core ratio patch
                    result = (CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MENU_Q_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK_X100://20150327 Set DRAM to 100 for Fix FSB=BCLK*100
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.PCI_Q_CONNECT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.PCIE_Q_CONNECT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    // This non-empty label enables the VTT table and the VTT branches of getVol
                    // and setVol.
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.BIOS_SMART_FAN:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_PWM:
                    result = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_PWM1:
                    result = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    switch(index)
                    {
                        case (int)SYSTEMINFOR.CPU_PHASE:
                            result = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_Down:
                            result = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_UP:
                            result = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_DISABLED:
                            result = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        default:
                            int iItem = 0;
                            if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER, index) != "") iItem++;
                            if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER, index) != "") iItem++;
                            if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCIO, index) != "") iItem++;
                            if (SystemInfor((int)SYSTEMINFOR.VGAIN_VCCSA, index) != "") iItem++;
                            if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGTSUS, index) != "") iItem++;
                            if (SystemInfor((int)SYSTEMINFOR.VGAIN_VGT, index) != "") iItem++;
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.MOS_PHASE_LED:
                    switch(index)
                    {
                        case (int)SYSTEMINFOR.CPU_PHASE:
                            if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER, index) != "") result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_Down:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_UP:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_DISABLED:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case (int)SYSTEMINFOR.WORD_COMBOBOX:
                            result = "630";
                            break;
                        case (int)SYSTEMINFOR.POWERGEN:
                            result = "14";
                            break;
                        case (int)SYSTEMINFOR.PHASE_NUMBER:
                            // runGPMode parses this "8" as the inner phase count for mode 0.
                            result = "8";
                            break;
                        case (int)SYSTEMINFOR.WORD_LABEL:
                            result = "557";
                            break;
                        case (int)SYSTEMINFOR.POWERGEN_LABEL:
                            result = "15";
                            break;
                        default:
                            // The label of the inner phase item with " LED" appended, or "" when
                            // that item is unnamed.
                            result = SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_INNER, index) + " LED";
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.DDR_PHASE_LED:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.CPU_PHASE:
                            if (SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER, index) != "") result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_Down:
                            result = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_UP:
                            result = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case (int)SYSTEMINFOR.CPU_PHASE_DISABLED:
                            result = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case (int)SYSTEMINFOR.WORD_COMBOBOX:
                            result = "458";
                            break;
                        case (int)SYSTEMINFOR.POWERGEN:
                            result = "14";
                            break;
                        case (int)SYSTEMINFOR.PHASE_NUMBER:
                            result = "1";
                            break;
                        case (int)SYSTEMINFOR.WORD_LABEL:
                            result = "537";
                            break;
                        case (int)SYSTEMINFOR.POWERGEN_LABEL:
                            result = "15";
                            break;
                        case (int)SYSTEMINFOR.PHASE_SHOW:
                            result = "1";
                            break;
                        case (int)SYSTEMINFOR.PHASE_ENABLE:
                            result = "1";
                            break;
                        default:
                            // The label of the outer phase item with " LED" appended, or "" when
                            // that item is unnamed.
                            result = SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.VTT_DRV_PHASE_OUTER, index) + " LED";
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.IMAGE_VCORE:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.WORD_COMBOBOX:
                            result = "686";//For V.Table IMG display Reset
                            break;
                        case (int)SYSTEMINFOR.POWERGEN:
                            result = "48";//For V.Table IMG display reset
                            break;
                        default:
                            result = "1";
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.IMAGE_DDR_VOL:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.WORD_COMBOBOX:
                            result = "430";
                            break;
                        case (int)SYSTEMINFOR.POWERGEN:
                            result = "68";
                            break;
                        default:
                            result = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.IMAGE_VDIMM:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.WORD_COMBOBOX:
                            result = "589";//For V.Table display reset
                            break;
                        case (int)SYSTEMINFOR.POWERGEN:
                            result = "36";//For V.Table display reset
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.IMAGE_VDD:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.WORD_COMBOBOX:
                            result = "630";
                            break;
                        case (int)SYSTEMINFOR.POWERGEN:
                            result = "36";
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.IMAGE_VTT:
                    switch (index)
                    {
                        case (int)SYSTEMINFOR.WORD_COMBOBOX:
                            result = "686";
                            break;
                        case (int)SYSTEMINFOR.POWERGEN:
                            result = "93";//Add for CSS Image Control
                            break;
                        default:
                            result = "1";
                            break;
                    }//switch(index)
                    break;
                case (int)SYSTEMINFOR.IMAGE_DDRREF:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.VTT_WEIGHT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.BIOS_TPU_FUNC:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYS_TEMPERATURE:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.IC_AUDIO_BRAND_TYPE:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Q_CONNECT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.DIGITALPWMFUNCTION:
                    byte val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // "1" when the top bit of the byte is set: 0x80 gives "1" and 0x7F gives "".
                    // Convert.ToByte throws OverflowException above 255.
                    result = (val >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NOWELL_ACPI:
                    byte flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    flag &= ((int)1 << 6);
                    // Only bit 6 is kept, so 0x40 gives "1" and 0x80 gives "".
                    result = (flag >> 6) == 1 ? "1" : "";
                    break;
            }

            return result;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Passes the shared slTemp list, so consecutive calls see the same working list.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Uses the caller's list instead of slTemp.
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            // SetBIOS, SetBIOSB and SetBIOSC pass their arguments unchanged to
            // Class_MSIBIOSDataService; WriteBIOS is a separate call.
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

        //After FI, implement Dr.Debug SCE-Win forced mode (OCE mode checking indicator)
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// VDDQ is 15400000 and CKE_CTRL, by implicit increment, 15400001; GetTimingRange sends
        /// exactly these two to ddrtiming.
        /// </summary>
        public enum TIMING
        {
            VDDQ = 15400000,
            CKE_CTRL
        }
    }
}
