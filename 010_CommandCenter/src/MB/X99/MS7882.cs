/*
 * Reads and sets CPU ratios, voltages, fan curves, phase and CMOS options through service objects
 * that the constructor creates and shares with the CPU, DDR timing and regulator helpers. Once the
 * lookup lists are built, many getters read and convert hardware only when bHWAction is true and
 * otherwise return a cached m_ field. Voltages are positions in ordered lists scaled by VOLT_UNIT,
 * paired with raw byte lists at matching positions, so getVolCount, getVol, getVolDefault and
 * setVol share one list per item. An empty SystemInfor label switches an item off, and
 * getCPUCoreAndThreadNumber must precede calls using the cached core count.
 */
using CommandCenter.CPU;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.DDR.Timing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ExtensionMethods;
using CommandCenter.Class;
using CommandCenter.UPI;

namespace CommandCenter.MB.X99
{
    class MS7882 : Mainboard
    {
        /// <summary>
        /// Device addresses and register numbers for the voltage rails, used with
        /// Class_MSISMBService, plus a few other addresses. Members with equal values, such as
        /// VOL1_SLV and CPU_PHASE at 0x8A or REFVOL1_SLV and REFVOL3_SLV at 0x24, are legal in a C#
        /// enum and compare equal. Apart from VOL4_SLV in getVol, the reads and writes below use
        /// the same numbers as literals, for example 0x24 with register 0x01 for the first
        /// reference rail, so changing a value here does not move those calls and both places have
        /// to be edited together.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            //Clock Gen
            CLOCK_GEN = 0xD2,

            //VOL 1
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xDA,

	        //VOL 2
	        VOL2_SLV = 0xFF,
	        VOL2_PORT = 0xFF,

	        //VOL 3
	        VOL3_SLV = 0xFF,
	        VOL3_PORT = 0xFF,

            //VOL 4
            VOL4_SLV = 0x2A,
	        VOL4_PORT = 0x03,

	        //VOL 5
	        VOL5_SLV = 0x42,
	        VOL5_PORT = 0x01,

	        //VOL 6
	        VOL6_SLV = 0x44,
	        VOL6_PORT = 0x01,

	        //REFVOL 1
	        REFVOL1_SLV = 0x24,
	        REFVOL1_PORT = 0x01,

	        //REFVOL 2
	        REFVOL2_SLV = 0x20,
	        REFVOL2_PORT = 0x01,

	        //REFVOL 3
	        REFVOL3_SLV = 0x24,
	        REFVOL3_PORT = 0x02,

	        //REFVOL 4
	        REFVOL4_SLV = 0x20,
	        REFVOL4_PORT = 0x02,

	        //REFVOL 5
	        REFVOL5_SLV = 0xFF,
	        REFVOL5_PORT = 0xFF,

	        //REFVOL 6
	        REFVOL6_SLV = 0x2A,
	        REFVOL6_PORT = 0x01,

            //REFVOL 7
            REFVOL7_SLV = 0x2A,
	        REFVOL7_PORT = 0x02,

            //CPU PHASE
            CPU_PHASE = 0x8A,
	        POWER_METER = 0xB4,

            //POWER GEN
            POWERGEN = 0x00,

	        HW_MONITOR2 = 0x5C,
	        HW_MONITOR3 = 0x5A,
        };

        enum DRMOSTEMP
        {
	        DRMOS1=17, DRMOS2, DRMOS3, DRMOS4, DRMOS5, DRMOS6, DRMOS7, DRMOS8, DRMOS9, DRMOS10
        };

        /// <summary>
        /// Selectors for the power card methods: V1, V2 and V3 are 32, 33 and 34, and
        /// getPowerCardWattValue(int) picks its calibration and rail multiplier by comparing pw
        /// with these values.
        /// </summary>
        enum POWERCARD
        {
	        V1=32,V2,V3
        };

        /// <summary>
        /// Warning limits read by IsWarningLevel and getWarningLevel. The FSB pair is compared
        /// directly with the vt.FSB entries, so 97 to 103 stays quiet. Voltage and offset bounds
        /// use the same 1/100000 scale as the value lists, so Vol1_Upper of 230000 is the entry
        /// displayed as 2.3000. For voltages and offsets only the _Upper member decides: an entry
        /// at or above it is flagged, and the _Lower members of zero are not compared.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 230000,
            Vol1_Lower = 000,

            Vol2_Upper = 130000,
            Vol2_Lower = 000,

            Vol3_Upper = 120000,
            Vol3_Lower = 000,

            Vol4_Upper = 130000,
            Vol4_Lower = 000,

            Vol5_Upper = 180000,
            Vol5_Lower = 000,

            Vol6_Upper = 180000,
            Vol6_Lower = 000,

            RefVol_Upper = 280000,
            RefVol_Lower = 000,

            RefVol2_Upper = 280000,
            RefVol2_Lower = 000,

            RefVol3_Upper = 65000,
            RefVol3_Lower = 000,

            RefVol4_Upper = 65000,
            RefVol4_Lower = 000,

            RefVol5_Upper = 120000,
            RefVol5_Lower = 000,

            RefVol6_Upper = 130000,
            RefVol6_Lower = 000,

            RefVol7_Upper = 165000,
            RefVol7_Lower = 000,

            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000,
        };

	#region 硬體暫存器常數宣告

        private const int VOLTAGE = 0x0;
        private const int OVERVOTAGE = 0x4E20;
        /// <summary>
        /// Scale between list values and displayed volts: getVolCount and getVol divide by it, so a
        /// list value of 120000 is shown as 1.2000 and 304000 as 3.0400, and the thresholds above
        /// use the same scale.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        #endregion

        /// <summary>
        /// Service objects are created once in the constructor and then used by every hardware call
        /// in this class; the CPU, ddrtiming, uP1618 and pv3203 helpers receive these same
        /// instances, so all of them go through one set of access objects.
        /// </summary>
        CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Helpers built in the constructor on top of the shared services: ddrtiming answers the
        /// DDR timing and DRAM frequency ranges, CPU builds the ratio and FSB lists, uP1618 handles
        /// the CPU phase calls at address 0x8A, and pv3203 reads and writes the registers behind
        /// VOLTAGE5 and VOLTAGE6.
        /// </summary>
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        CommandCenter.CPU.CPU CPU = null;
        CommandCenter.UPI.uP1618 uP1618 = null;
        CommandCenter.UPI.PV3203 pv3203 = null;
        

        ///////////////////////////////////////////////////////////////////////////////////////
        private float m_CPUSensorVolt = 0.0f, m_33SensorVolt = 0.0f, m_5SensorVolt = 0.0f, m_12SensorVolt = 0.0f, m_GPUSensorVolt = 0.0f;
        /// <summary>
        /// Cached readings. Each getter stores the last hardware result here when called with
        /// bHWAction true and returns the stored value otherwise, so a call without bHWAction
        /// before any hardware read returns 0. getCPUMutilper and getCPUsetMutilper share
        /// m_CPUMutilper, and getRingMutilper and getRingsetMutilper share m_RingMutilper, so the
        /// value returned depends on which of each pair read last.
        /// </summary>
        private float m_GTMutilper = 0.0f,m_RingMutilper = 0.0f, m_CPUMutilper = 0.0f;
        private int m_OCGenie = 0;
        /// <summary>
        /// Filled by getCPUCoreAndThreadNumber and 0 until then. getCoreTemperature, the turbo
        /// ratio calls, setCoreCPUMutilper, setCPUlimit, getCPUSensorVolt and the INFOR_CPU_RATIO
        /// label all read m_CoreNo, so their results depend on that call having run first.
        /// </summary>
        private int m_CoreNo = 0, m_ThreadNo = 0;
        private int m_CPUTemp = 0, m_SYSTemp = 0, m_NBTemp = 0;
        private int m_MOSTemp1 = 0, m_MOSTemp2 = 0, m_MOSTemp3 = 0, m_MOSTemp4 = 0, m_MOSTemp5 = 0, m_MOSTemp6 = 0, m_MOSTemp7 = 0, m_MOSTemp8 = 0, m_MOSTemp9 = 0, m_MOSTemp10 = 0;
        /// <summary>
        /// Last accepted fan speeds. getCPUFan through getSYSFan3 replace a value only with a
        /// reading below 0x4444 and leave it unchanged while bsetFanControl is set, so a rejected
        /// reading returns the previous speed rather than the raw value.
        /// </summary>
        private int m_CPUFan = 0, m_CPUFan2 = 0, m_SYSFan1 = 0, m_SYSFan2 = 0, m_SYSFan3 = 0, m_SYSFan4 = 0, m_SYSFan5 = 0;
        private double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;
        private int m_Phase1 = 0, m_Phase2 = 0, m_Phase3 = 0, m_Phase4 = 0, m_Phase5 = 0, m_Phase6 = 0,m_svid = 0;
        /// <summary>
        /// Voltage caches in the 1/100000 list scale. Where getVol can, it snaps a fresh reading to
        /// the nearest list entry before storing it, so the cached value normally equals an entry
        /// and the pos1 it reports points at that entry.
        /// </summary>
        private long m_Vol1 = 0, m_Vol2 = 0, m_Vol3 = 0, m_Vol4 = 0, m_Vol5 = 0, m_Vol6 = 0;
        private long m_RefVol1 = 0, m_RefVol2 = 0, m_RefVol3 = 0, m_RefVol4 = 0, m_RefVol5 = 0, m_RefVol6 = 0, m_RefVol7 = 0;
        private long m_VolOffset1 = 0, m_VolOffset2 = 0, m_VolOffset3 = 0, m_VolOffset4 = 0, m_VolOffset5 = 0, m_VolOffset6 = 0;
        private float m_GPUFrequency = 0;
        /// <summary>
        /// setGPMode and setOCMode only record a value here; runGPMode is the step that acts on
        /// GPMode.
        /// </summary>
        private int GPMode = 0, OCMode = 0;
        private float m_HWVol1 = 0, m_HWVol2 = 0, m_HWVol3 = 0, m_HWVol4 = 0, m_HWVol5 = 0, m_HWVol6 = 0, m_HWVol7 = 0;
        private bool m_Led1 = false, m_Led2 = false, m_Led3 = false, m_Led4 = false, m_Led5 = false, m_Led6 = false, m_Led7 = false;
        /// <summary>
        /// -1 marks vttVol and vtt as unset. runGPMode calls setVol(vttVol, vtt) only once both are
        /// zero or above, and Speed mode needs vtt of at least 1 because it writes the position one
        /// below.
        /// </summary>
        private int vtt = -1,vttVol = -1;
        private string bios = "";

        /// <summary>
        /// Display strings built by buildTable and copied out by getVolCount: fan threshold steps,
        /// fan control percentages and phase choices. Their order is the position order that
        /// setFanControl and getPhase use.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// apslimit and apsconfig hold the bytes appended by buildPhaseLimit and buildPhaseConfig;
        /// apsconfig is handed to uP1618 in checkCPUAutoPhase and setPhase1.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// FanLimit holds per-fan RPM limits indexed by fan id and filled by initFanLimit.
        /// DefaultValue holds the fan defaults loaded by hw_getnDefaultValue in the constructor and
        /// is indexed by casting FanDefaultValue members to int.
        /// </summary>
        List<int> FanLimit = new List<int>();
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill
        /// whenever the clock service gives no usable ratios.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by ref to GetBIOS and GetBIOSB, so both calls read and change the
        /// same contents.
        /// </summary>
        List<string> slTemp = new List<string>();
        /// <summary>
        /// Built in the same loop as vt.Vol1 in buildVolTable1, one entry per Vol1 entry at the
        /// same position, so setVol can write VCCINToSMBVal[pos] for the position chosen in
        /// vt.Vol1.
        /// </summary>
        List<int> VCCINToSMBVal = new List<int>();
        int MBID =0,MBVER =0;
        string sMB = "";

        /// <summary>
        /// Raised by setFanControl and setFanTempControl2 for the length of their register writes.
        /// getFanControl and getFanTempControl2 wait in 50 ms steps while it is set, and getCPUFan
        /// through getSYSFan3 skip their hardware read and return the cached speed.
        /// </summary>
        bool bIOA=false, bIOD=false,bsetFanControl=false;

        private static Func<bool, byte> bus;
        private static Func<bool, byte> but;
        private static Func<bool, byte> buu;

        /// <summary>
        /// Creates the service objects before the helpers because CPU, ddrtiming, uP1618 and pv3203
        /// take them as constructor arguments and would otherwise receive null. The lookup lists
        /// are built next, then the fan defaults and CPU names are loaded. ddrtiming receives the
        /// INFOR_CPU label, which SystemInfor returns as a fixed string, so it can be called this
        /// early.
        /// </summary>
        public MS7882(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "X99", 0x00, 0x00, 0x01, 0x00, 0x00, 0x5C, 0x5A, 0x08);
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService,
                                                    Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.INFOR_CPU), 8, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            pv3203 = new UPI.PV3203(Class_MSISMBService);

            // Runs buildTable for each SYSTEMINFOR value from 0 up to but not including
            // INFOR_PHASE_2to6, since the upper bound of Parallel.For is exclusive. Iterations run
            // on pool threads in no fixed order, and Parallel.For returns only after all of them
            // finish, so the lists are complete before the next statement.
            Parallel.For(0, (int)SYSTEMINFOR.INFOR_PHASE_2to6, delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            });

             // Loads the fan defaults into DefaultValue; getDefaultFanControl,
             // getDefaultFanTempControl2 and GetDefaultFanMode read from it, so those calls depend
             // on this load having filled the entries they index.
             Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
                    

              // Fills m_CPU_ID, m_CPU_MARKET_NAME and m_CPUName; SystemInfor later searches
              // m_CPUName to decide whether the INFOR_VOLTAGE_OFFSET5 label is shown.
              Class_MSICPUService.getCPUInfo_Name( ref m_CPU_ID , ref m_CPU_MARKET_NAME,ref m_CPUName);
              sCPU = "X99";

        }

        /// <summary>
        /// Work kept out of the constructor: builds the DDR timing ranges, then makes two queries
        /// through MSR 0x150. Each query writes a command word with writeMSR and reads the reply
        /// with readMSR, so a write must come directly before its read. bIOA and bIOD become true
        /// only when the reply shifted right by 10 equals 1, meaning bit 10 is set and bits 11 to
        /// 31 are clear; 0x400 and 0x7FF both pass, 0xC00 does not.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();

            Class_PELRAVELCommService.writeMSR(0x150, 0,0x80000401);
            UInt32 ui = 0;
            UInt32 unuse = 0;
            ui = Class_PELRAVELCommService.readMSR(0x150, ref unuse);         // Read 0x150
            bIOA = ((ui >> 10) == 1);

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000501);
            ui = 0;
           
            ui = Class_PELRAVELCommService.readMSR(0x150, ref unuse);         // Read 0x150
            bIOD = ((ui >> 10) == 1);
        }

        /// <summary>
        /// Stores the board ID and version; mbver defaults to 1 when the caller leaves it out.
        /// getMBID and getMBVER return these fields without reading hardware.
        /// </summary>
        public override void setMBID(int mbid,int mbver = 1)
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
        /// Appends five bytes to apslimit; the list is never cleared here, so each further call
        /// adds another five.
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
        /// Appends the three bytes that checkCPUAutoPhase and setPhase1 pass to uP1618; a second
        /// call repeats them after the first three.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);            
        }

        /// <summary>
        /// Appends five limits of 1000 RPM for fan ids 0 to 4. getFanLimit and setFanLimit index
        /// FanLimit directly, so a call before this one, or with an id outside 0 to 4, throws
        /// ArgumentOutOfRangeException, and calling this twice gives ten entries.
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

        /// <summary>
        /// Replaces an existing entry and never grows the list, so the fan id must already exist.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #region DDR_TIMING

        /// <summary>
        /// DDR timing and DRAM frequency ranges come from ddrtiming, which follows the channel
        /// chosen with SetChannel; every other timing item is answered by Class_MSIDDRService. Both
        /// fill csItem and bDIMM through the refs.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
 	        if((Timing == (int)SYSTEMINFOR.INFOR_DDR_TIMING) || (Timing == (int)SYSTEMINFOR.INFOR_DRAM_FREQUENCY))
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Every item is read from Class_MSIDDRService with the channel passed in, so the channel
        /// set through SetChannel does not apply here.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
 	        string sItem = "";
            sItem = Class_MSIDDRService.GetValue(Timing, Channel);
            return sItem;
        }

        /// <summary>
        /// Changes the channel only inside ddrtiming, which GetTimingRange and GetDDRData use;
        /// Class_MSIDDRService receives its channel on each call instead.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
 	        ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, int value, int Channel = 0)
        {
            Class_MSIDDRService.SetValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(Byte addr)
        {
 	        return ddrtiming.GetDDRData(addr);
        }

        #endregion

        #region SYSTEM_INFO

        /// <summary>
        /// Reads one PCI configuration dword; bits 0 to 5 are the ratio, which ratio receives
        /// unchanged, and bits 8 to 11 choose the formula. With that field at 0 the result is
        /// ((ratio * 13333) + 5) * blck / 10000 rounded by Convert.ToUInt32: ratio 16 and blck 100
        /// give 2133.33 and then 2133. With any other value it is ratio * blck, so the same inputs
        /// give 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 val = 0;


            val = Class_PELRAVELCommService.readPCICFG(0xFF, 1, 0x1E, 0x98);

            // A register value of 0x110 gives a formula field of 1 and a ratio of 16, which takes
            // the second formula.
            UInt32 ManualPath = (val & 0x00000F00) >> 8;
            val &= 0x0000003F;
            ratio = val;
    
            if(ManualPath == 0)
                val = Convert.ToUInt32(((val * 13333) + 5) * blck / 10000);
            else
                 val = Convert.ToUInt32(val * 10000 * blck / 10000);

            return val;
        }

        /// <summary>
        /// Casts the clock and the cached multiplier to int before multiplying, so fractions are
        /// dropped first: 100.0 and 35 give 3500, while 99.8 and 35 give 99 * 35 = 3465. The
        /// multiplier is the cached one, so it stays 0 until getCPUMutilper or getCPUsetMutilper
        /// has run with true.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int w = (int)this.getCPUClock() * (int)this.getCPUMutilper();
            return w;
        }        

        /// <summary>
        /// Reads the live multiplier only when bHWAction is true and caches it; getCPUsetMutilper
        /// writes the same field, so a later call without bHWAction returns whichever of the two
        /// read last.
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
        /// Shares m_RingMutilper with getRingMutilper. getVol calls this one with true for
        /// INFOR_RING_RATIO, which overwrites any value getRingMutilper cached.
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

        /// <summary>
        /// Sends mailbox command 0x80000110 through MSR 0x150, then reads the reply and keeps its
        /// low byte, so the result lies in 0 to 255. The read must follow the write directly.
        /// Without bHWAction the cached value is returned, 0 until the first read.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (bHWAction)
                {
                    Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);    // Set Gtdsetmultiplier
                    UInt32 unuse = 0;
                    UInt32 noUse = Class_PELRAVELCommService.readMSR(0x150, ref unuse);         // Read 0x150
                    m_GTMutilper = (noUse & 0x000000FF);
                }   
            }

            return m_GTMutilper;
        }

        /// <summary>
        /// Asks Class_MSICPUService for a named default; value starts at 0, so 0 comes back when
        /// the service leaves it unset.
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

        /// <summary>
        /// Same lookup as getDefaultCPUMutilper, under the key MailBoxData_CPURatio.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one default ratio limit per core, under the keys Core1Raiolimit, Core2Raiolimit
        /// and so on, without clearing value first, so callers pass an empty list. It refreshes
        /// m_CoreNo through getCPUCoreAndThreadNumber on the way.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {      
            float temp = 0;
            int CoreNo=0, ThreadNo=0;
            this.getCPUCoreAndThreadNumber(ref CoreNo,ref ThreadNo);
            for(int i=0;i<CoreNo;i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i+1), ref temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Queries the service on every call whatever bHWAction says and caches both counts, which
        /// later calls in this class read from m_CoreNo and m_ThreadNo.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached core count, which is 0 until getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Lets the CPU service fill TurboRatioLimit for m_CoreNo cores, passing bHWAction through,
        /// and returns the maximum ratio it reports cast to uint.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaximumRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaximumRatio, ref TurboRatioLimit, bHWAction);
            return (uint)MaximumRatio;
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
        /// Takes the live per-core ratios from the clock service. When the service returns nothing
        /// usable, the result is rebuilt from the CPU's turbo ratio limits: TurboRatio is cleared,
        /// refilled with a hardware read, and copied over. With limits 40, 40, 39 and 38 the
        /// fallback returns those four values, and iCoreNo plays no part in it.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> listRatio = new List<double>();
            listRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // A negative first entry counts as no data, the same as an empty list.
            if ((listRatio.Count == 0)||(listRatio[0]<0))
            {
                listRatio.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Each guarded copy adds one entry only when the limit list reaches that index, so
                // a list of 6 limits yields 6 ratios and entries past index 31 are not copied.
                if (TurboRatio.Count > 0)
                    listRatio.Add(TurboRatio[0]);

                if (TurboRatio.Count > 1)
                    listRatio.Add(TurboRatio[1]);

                if (TurboRatio.Count > 2)
                    listRatio.Add(TurboRatio[2]);

                if (TurboRatio.Count > 3)
                    listRatio.Add(TurboRatio[3]);

                if (TurboRatio.Count > 4)
                    listRatio.Add(TurboRatio[4]);

                if (TurboRatio.Count > 5)
                    listRatio.Add(TurboRatio[5]);

                if (TurboRatio.Count > 6)
                    listRatio.Add(TurboRatio[6]);

                if (TurboRatio.Count > 7)
                    listRatio.Add(TurboRatio[7]);

                if (TurboRatio.Count > 8)
                    listRatio.Add(TurboRatio[8]);

                if (TurboRatio.Count > 9)
                    listRatio.Add(TurboRatio[9]);

                if (TurboRatio.Count > 10)
                    listRatio.Add(TurboRatio[10]);

                if (TurboRatio.Count > 11)
                    listRatio.Add(TurboRatio[11]);

                if (TurboRatio.Count > 12)
                    listRatio.Add(TurboRatio[12]);

                if (TurboRatio.Count > 13)
                    listRatio.Add(TurboRatio[13]);

                if (TurboRatio.Count > 14)
                    listRatio.Add(TurboRatio[14]);
                if (TurboRatio.Count > 15)
                    listRatio.Add(TurboRatio[15]);

                if (TurboRatio.Count > 16)
                    listRatio.Add(TurboRatio[16]);

                if (TurboRatio.Count > 17)
                    listRatio.Add(TurboRatio[17]);

                if (TurboRatio.Count > 18)
                    listRatio.Add(TurboRatio[18]);

                if (TurboRatio.Count > 19)
                    listRatio.Add(TurboRatio[19]);

                if (TurboRatio.Count > 20)
                    listRatio.Add(TurboRatio[20]);

                if (TurboRatio.Count > 21)
                    listRatio.Add(TurboRatio[21]);

                if (TurboRatio.Count > 22)
                    listRatio.Add(TurboRatio[22]);

                if (TurboRatio.Count > 23)
                    listRatio.Add(TurboRatio[23]);

                if (TurboRatio.Count > 24)
                    listRatio.Add(TurboRatio[24]);

                if (TurboRatio.Count > 25)
                    listRatio.Add(TurboRatio[25]);

                if (TurboRatio.Count > 26)
                    listRatio.Add(TurboRatio[26]);

                if (TurboRatio.Count > 27)
                    listRatio.Add(TurboRatio[27]);

                if (TurboRatio.Count > 28)
                    listRatio.Add(TurboRatio[28]);

                if (TurboRatio.Count > 29)
                    listRatio.Add(TurboRatio[29]);

                if (TurboRatio.Count > 30)
                    listRatio.Add(TurboRatio[30]);

                if (TurboRatio.Count > 31)
                    listRatio.Add(TurboRatio[31]);


               

            }
            return listRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, except each copied limit is multiplied by
        /// getCPUClock, which reads the clock service on every call: ratio 40 at 100.0 gives 4000.
        /// The true passed on the first call changes nothing, since getCPUClock does not look at
        /// its flag.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> listRatio = new List<double>();
            listRatio = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if ((listRatio.Count == 0)||(listRatio[0]<0))
            {
                listRatio.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (TurboRatio.Count > 0)
                    listRatio.Add(TurboRatio[0] * this.getCPUClock(true));

                if (TurboRatio.Count > 1)
                    listRatio.Add(TurboRatio[1] * this.getCPUClock());

                if (TurboRatio.Count > 2)
                    listRatio.Add(TurboRatio[2] * this.getCPUClock());

                if (TurboRatio.Count > 3)
                    listRatio.Add(TurboRatio[3] * this.getCPUClock());

                if (TurboRatio.Count > 4)
                    listRatio.Add(TurboRatio[4] * this.getCPUClock());

                if (TurboRatio.Count > 5)
                    listRatio.Add(TurboRatio[5] * this.getCPUClock());

                if (TurboRatio.Count > 6)
                    listRatio.Add(TurboRatio[6] * this.getCPUClock());

                if (TurboRatio.Count > 7)
                    listRatio.Add(TurboRatio[7] * this.getCPUClock());

                if (TurboRatio.Count > 8)
                    listRatio.Add(TurboRatio[8] * this.getCPUClock());

                if (TurboRatio.Count > 9)
                    listRatio.Add(TurboRatio[9] * this.getCPUClock());

                if (TurboRatio.Count > 10)
                    listRatio.Add(TurboRatio[10] * this.getCPUClock());

                if (TurboRatio.Count > 11)
                    listRatio.Add(TurboRatio[11] * this.getCPUClock());

                if (TurboRatio.Count > 12)
                    listRatio.Add(TurboRatio[12] * this.getCPUClock());

                if (TurboRatio.Count > 13)
                    listRatio.Add(TurboRatio[13] * this.getCPUClock());

                if (TurboRatio.Count > 14)
                    listRatio.Add(TurboRatio[14] * this.getCPUClock());
                if (TurboRatio.Count > 15)
                    listRatio.Add(TurboRatio[15] * this.getCPUClock());

                if (TurboRatio.Count > 16)
                    listRatio.Add(TurboRatio[16] * this.getCPUClock());

                if (TurboRatio.Count > 17)
                    listRatio.Add(TurboRatio[17] * this.getCPUClock());

                if (TurboRatio.Count > 18)
                    listRatio.Add(TurboRatio[18] * this.getCPUClock());

                if (TurboRatio.Count > 19)
                    listRatio.Add(TurboRatio[19] * this.getCPUClock());

                if (TurboRatio.Count > 20)
                    listRatio.Add(TurboRatio[20] * this.getCPUClock());

                if (TurboRatio.Count > 21)
                    listRatio.Add(TurboRatio[21] * this.getCPUClock());

                if (TurboRatio.Count > 22)
                    listRatio.Add(TurboRatio[22] * this.getCPUClock());

                if (TurboRatio.Count > 23)
                    listRatio.Add(TurboRatio[23] * this.getCPUClock());

                if (TurboRatio.Count > 24)
                    listRatio.Add(TurboRatio[24] * this.getCPUClock());

                if (TurboRatio.Count > 25)
                    listRatio.Add(TurboRatio[25] * this.getCPUClock());

                if (TurboRatio.Count > 26)
                    listRatio.Add(TurboRatio[26] * this.getCPUClock());

                if (TurboRatio.Count > 27)
                    listRatio.Add(TurboRatio[27] * this.getCPUClock());

                if (TurboRatio.Count > 28)
                    listRatio.Add(TurboRatio[28] * this.getCPUClock());

                if (TurboRatio.Count > 29)
                    listRatio.Add(TurboRatio[29] * this.getCPUClock());

                if (TurboRatio.Count > 30)
                    listRatio.Add(TurboRatio[30] * this.getCPUClock());

                if (TurboRatio.Count > 31)
                    listRatio.Add(TurboRatio[31] * this.getCPUClock());

            }
            return listRatio;
        }

        public override long checkOVSwitch()
        {
 	        return 0;
        }          

        /// <summary>
        /// Returns 0, so getVol's VOLTAGE2 reading reduces to getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;  
        }

        /// <summary>
        /// Reads mailbox item 0x10 for domain 0. A raw 0 becomes -1, the value of vt.Vol2's first
        /// entry; any other raw value is clamped to 819 to 1843 and converted from steps of 1/1024
        /// to the list scale. Raw 1229 gives 1.2002, then (12001.95 + 5) / 10 truncated to 1200,
        /// then 120000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long val = 0;
            int value = 0;
                
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);
            // The clamp bounds convert to 80000 for raw 819 and 180000 for raw 1843.
            val = (value == 0) ? -1 : (value < 819) ? 819 : (value > 1843) ? 1843 : value;


            if (val >= 0)
            {
                double vd = Convert.ToDouble(val) / 1024;
                val = (int)((vd * 10000 + 5) / 10);
            }

            // The -1 marker passes through unscaled, while every converted value is multiplied by
            // 100 to reach the list scale.
            return (val >= 0) ? val * 100 : val;  
        }

        /// <summary>
        /// Returns the same reading as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox item 0x12 for domain 0, limits the raw value to at most 3112 and converts
        /// it like getVCoreOffset, without a -1 case. Raw 3112 gives 3.0391, then 3039, then
        /// 303900, just under the last vt.Vol1 entry of 304000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long val = 0;
            int value = 0;
                
            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);
            val = (value < 1229) ? 1843 :
		            (value > 3112) ? 3112 :
		            value;


            double vd = Convert.ToDouble(val) / 1024;
            val = (int)((vd * 10000 + 5) / 10);
        

            return val * 100;  
        }

        /// <summary>
        /// Same steps as getVCoreOffset for domain 2, which setRingVol writes; getVol uses it for
        /// INFOR_VOLTAGE3, where -1 matches the first vt.Vol3 entry.
        /// </summary>
        public override long getRingOffset()
        {
            long val = 0;
            int value = 0;
                
            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);
            val = (value == 0) ? -1 : (value < 819) ? 819 :
		                 (value > 1843) ? 1843 :
		                 value;

            if (val >= 0 )
             {
                double vd = Convert.ToDouble(val) / 1024;
                val = (int)((vd * 10000 + 5) / 10);
            }

            return (val >= 0) ? val * 100 : val;  
        }

        /// <summary>
        /// Same steps for domain 1, which setGTVol writes; getVol uses it for
        /// INFOR_DDR_REFVOLTAGE5.
        /// </summary>
        public override long getGTOffset()
        {
            long val = 0;
            int value = 0;
            
            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);
            val = (value == 0) ? -1 :(value < 819) ? 819 :
		           (value > 1843) ? 1843 :
		           value;

            if (val >= 0)
            {
                double vd = Convert.ToDouble(val) / 1024;
                val = (int)((vd * 10000 + 5) / 10);
               
            }

            return (val >= 0) ? val * 100 : val; 
        }

        /// <summary>
        /// Reads offset slot Vol and converts a non-negative raw value from steps of 1/1024: raw 51
        /// gives 0.0498, then (498.05 + 5) / 10 truncated to 50, then 5000, the entry at position
        /// 50 of each offset list. getVol looks the result up exactly, so a value above 99000 gives
        /// position -1.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long val = 0;
            int value = 0;
                
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            val = value;


            if (val >= 0)
            {
                double vd = Convert.ToDouble(val) / 1024;
                val = (int)((vd * 10000 + 5) / 10);
              
            }

            return val * 100;  
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Hardware reads happen only with bHWAction and a non-empty label. A CPU reading is stored
        /// as returned, while a system reading of 255 or more is dropped and the previous value
        /// kept. NB yields 0, core temperature and TjMax are read from the CPU service on each call
        /// whatever bHWAction is, and an unknown Temp also yields 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int val = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.INFOR_TEMP_CPU:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_TEMP_CPU) != ""))
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                    val = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_SYSTEM:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_TEMP_SYSTEM) != ""))
                    {
                        val = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = (val<255) ? val : m_SYSTemp;
                    }
                    val = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_NB:
                    val = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_CORETEMP:
                    val = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_TJMAX:
                    val = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return val;
        }

        /// <summary>
        /// Clears csItem and fills it with one display string per list entry in list order, so a
        /// string's index is the position setVol expects. Voltages are divided by VOLT_UNIT and
        /// shown with four decimals, 120000 as 1.2000, and ratios with one. The return value counts
        /// the numeric lists only; PLL override, fan threshold, phase and fan control fill csItem
        /// but return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string sItem;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_GPU_RATIO:
                    iCount = vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sItem);
                    }

                    break;
                case (int)SYSTEMINFOR.INFOR_PLLOVERRIDETYPE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_RING_RATIO:
                    iCount = vt.RingRatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            sItem = "Auto";
                        else
                            sItem = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO:
                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_FSB:
                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    iCount = vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // The Auto format string has no placeholder, so string.Format ignores the
                        // extra argument and the text is exactly Auto.
                        if (vt.Vol1[i] == -1)
                            sItem = string.Format("Auto",vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sItem = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sItem = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    iCount = vt.DDRRef2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    iCount = vt.DDRRef3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    iCount = vt.DDRRef4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sItem = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                        
                        sItem = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    iCount = vt.DDRRef6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    iCount = vt.DDRRef7.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    // All six offset items list the VolOffset1 values; the six offset builders add
                    // identical 0 to 99000 steps, so the strings line up with each item's own
                    // list.
                    iCount = vt.VolOffset1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_FAN_THRESHOLD:
                    // The string lists are copied as built; Insert at i on a freshly cleared list
                    // appends.
                    for (int i = 0; i < csFanThreshold.Count(); i++) 
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_1:
                    for (int i = 0; i < csPhase1.Count(); i++) 
                        csItem.Insert(i, csPhase1[i]);
                    break;
                // PHASE_2to6 and PHASE_3 to PHASE_6 all show csPhase2To6, the same list getPhase
                // reads their text from.
                case (int)SYSTEMINFOR.INFOR_PHASE_2to6:
                case (int)SYSTEMINFOR.INFOR_PHASE_3:
                case (int)SYSTEMINFOR.INFOR_PHASE_4:
                case (int)SYSTEMINFOR.INFOR_PHASE_5:
                case (int)SYSTEMINFOR.INFOR_PHASE_6:
                    for (int i = 0; i < csPhase2To6.Count(); i++) 
                        csItem.Insert(i, csPhase2To6[i]);
                    break;

                // The six fan control items share csFanCtl, whose positions are those
                // setFanControl accepts.
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL:
                    for (int i = 0; i < csFanCtl.Count(); i++) 
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return iCount;
        }

        /// <summary>
        /// Reads the clock service on every call; bHWAction has no effect here.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false) 
        {
            double val = 0;
            
            val = Class_PELRAVELClockService.GetClockValue();

            return val; 
        }

        /// <summary>
        /// Passes fsb on with an empty second argument and returns false whatever the service did.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        /// <summary>
        /// The cached m_CPUMutilper is not updated here, so getCPUMutilper without a hardware read
        /// still returns the old value after a set.
        /// </summary>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        
        /// <summary>
        /// m_RingMutilper is not updated here, so reading the ring multiplier again needs bHWAction
        /// true to see the change.
        /// </summary>
        public override void setRingMutilper(float value)
        {
             Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Uses the cached core count, so getCPUCoreAndThreadNumber must have run first.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
             Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Reads the current value with mailbox command 0x80000010, clears its low byte and writes
        /// the result back with command 0x80000011; both commands go through MSR 0x150, so the read
        /// has to follow the first write directly.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        { 
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);    // Set Mutilper

            UInt32 unuse = 0;
            UInt32 noUse = Class_PELRAVELCommService.readMSR(0x150, ref unuse);         // Read 0x150
            noUse &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, noUse, 0x80000011);                 // Write EAX to 0x150
        }

        /// <summary>
        /// Uses the cached core count, so getCPUCoreAndThreadNumber must have run first.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        #endregion

        /// <summary>
        /// The outer if has no braces and guards only the inner if: while bsetFanControl is set no
        /// read happens and the cached speed is returned. A reading of 0x4444 or more is dropped
        /// and the previous speed kept. CPU fan 1 reads index 0xC2.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int val = 0;
            if(!bsetFanControl)
	        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL) != "")) {
                val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                if (val < 0x4444)
                    m_CPUFan = val;
            }

	        return m_CPUFan;
        }

        /// <summary>
        /// Same pattern as getCPUFan at index 0xC0.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL) != ""))
                {
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (val < 0x4444)
                        m_CPUFan2 = val;
                }

            return m_CPUFan2;
        }

        /// <summary>
        /// Same pattern as getCPUFan at index 0xC4.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL) != ""))
                {
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (val < 0x4444)
                        m_SYSFan1 = val;
                }

            return m_SYSFan1;
        }

        /// <summary>
        /// Same pattern as getCPUFan at index 0xC6.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL) != ""))
                {
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);

                    if (val < 0x4444)
                        m_SYSFan2 = val;

                }

            return m_SYSFan2;
        }

        /// <summary>
        /// Same pattern as getCPUFan at index 0xC8.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL) != ""))
                {
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (val < 0x4444)
                        m_SYSFan3 = val;
                }

            return m_SYSFan3;
        }

        /// <summary>
        /// Differs from the other fan getters: it reads index 0xC0, the one getCPUFan2 also reads,
        /// stores every reading, does not wait on bsetFanControl, and filters only on return,
        /// giving 0 for a stored value above 0x4444 while keeping that value cached. A reading of
        /// exactly 0x4444 is returned unchanged.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL) != ""))
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);

            return (m_SYSFan4>0x4444)?0: m_SYSFan4;
        }

        /// <summary>
        /// Stores 0 and returns it on every call.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Get Voltage
        /// </summary>
        /// <param name="Vol">Vol type</param>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Works in the 1/100000 list scale and divides by VOLT_UNIT only on return, so 120000
            // comes back as 1.2. pos1 is reset to 0, then set to the entry's position when a
            // hardware read runs, or -1 when the reading is not in the list; without bHWAction it
            // stays 0. For the GPU and ring ratio items the value is a position, so callers use
            // pos1 for those.
            int index = 0;
            float val = 0;
            byte b = 0;
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_GPU_FREQ:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_GPU_FREQ) != ""))
                    {
                        int ratio = 0;
                        ratio = Class_PELRAVELCommService.readMemory( 0xFED15949);
                        double dbCurrentClock = (this.getCPUClock(true) == 0 ? 100.0 : this.getCPUClock());
                        // ratio * clock / 2 is multiplied by VOLT_UNIT here and divided again on
                        // return, so ratio 22 at a clock of 100 returns 1100. A clock reading of 0
                        // is replaced by 100.
                        m_GPUFrequency = ratio * (float)(dbCurrentClock /2)  * VOLT_UNIT;
                    }

                    val = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.INFOR_GPU_RATIO:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_GPU_FREQ) != ""))
                    {
                        int ratio= 0;
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A ratio not found in vt.GPURatio gives pos1 -1.
                        pos1 = vt.GPURatio.IndexOf(ratio);
                    }
                    val = pos1;
                    break;
                case (int)SYSTEMINFOR.INFOR_RING_RATIO:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_RING_RATIO) != ""))
                    {
                        float mu = 0;
                        float value = 0;
                        mu = this.getRingsetMutilper(true);
                        // A ring multiplier of 0 or 80 is looked up as -1, the value getVolCount
                        // shows as Auto.
                        value = (mu == 0 || mu == 80) ? -1 : mu;
                        pos1 = vt.RingRatio.IndexOf(value);
                    }

                    val = pos1;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE1) != ""))
                    {
                        m_Vol1 = this.getSVIDOffset();
                        // Snaps the reading to the nearest vt.Vol1 entry: OrderBy on
                        // GetVoltageDiscount is a stable sort, so on a tie the earlier, lower
                        // entry wins, and IndexOf returns its position. 120050 ties 120000 and
                        // 120100 and lands on 120000. An empty list makes First throw, so the
                        // table must be built.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    val = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE2) != ""))
                    {
                        // With getVCoreVID at 0 this is the offset alone; its -1 marker matches
                        // vt.Vol2[0] at distance 0 and gives position 0, the Auto entry.
                        m_Vol2 = this.getVCoreVID() + this.getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count))
                            m_Vol2 = vt.Vol2[pos1];

                    }

                    val = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE3) != ""))
                    {
                        m_Vol3 = this.getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy<long, int>(p => GetVoltageDiscount(m_Vol3, p)).First());
                       
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                            m_Vol3 = vt.Vol3[pos1];
                       
                    }
                    val = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE4) != ""))
                    {
                        // Reads register 0x03 of VOL4_SLV and finds the byte in vt.Vol4ToSMBVal,
                        // whose positions line up with vt.Vol4. A byte not in that list leaves
                        // pos1 at -1 and m_Vol4 unchanged; byte 0 maps to position 35, shown as
                        // 1.0500.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03));

                        pos1 = vt.Vol4ToSMBVal.IndexOf(b);

                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    val = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE5) != ""))
                    {
                        // The register value is multiplied by 100 to reach the list scale, so 1205
                        // becomes 120500, then snaps to the nearest vt.Vol5 entry; 120000 and
                        // 121000 tie, the stable sort keeps the earlier 120000, and pos1 becomes
                        // 60.
                        m_Vol5 = pv3203.getVolReg(0x42) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    val = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE6) != ""))
                    {
                        // Same as VOLTAGE5 for the register at 0x44 and vt.Vol6.
                        m_Vol6 = pv3203.getVolReg(0x44) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    val = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE) != ""))
                    {
                        // The INFOR_DDR_REFVOLTAGE reading is a raw byte from device 0x24 register
                        // 0x01, translated through vt.DDRRefToSMBVal; byte 0 sits at position 126,
                        // shown as 2.5000. REFVOLTAGE2 reads device 0x20 the same way with the
                        // same positions.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));

                        pos1 = vt.DDRRefToSMBVal.IndexOf(b);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2) != ""))
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(b);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    val = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3) != ""))
                    {
                        // Device 0x24 register 0x02 feeds vt.DDRRef3ToSMBVal, where byte 0 sits at
                        // position 96, shown as 0.6000; REFVOLTAGE4 reads device 0x20 register
                        // 0x02 with the same layout.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));

                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(b);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef3.Count))
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    val = m_RefVol3; 
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4) != ""))
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(b);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count))
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    val = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5) != ""))
                    {
                        // Uses the domain 1 mailbox value and snaps it like VOLTAGE5; a -1 from
                        // getGTOffset matches the -1 first entry added by buildRefVolTable5.
                        m_RefVol5 = getGTOffset();
                        m_RefVol5 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First();
                       
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    val = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6) != ""))
                    {
                        // Device 0x2A register 0x01; byte 0 sits at position 35 of
                        // vt.DDRRef6ToSMBVal, shown as 1.0500.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(b);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count))
                            m_RefVol6 = vt.DDRRef6[pos1];

                    }
                    val = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7) != ""))
                    {
                        // Device 0x2A register 0x02; byte 0 sits at position 70 of
                        // vt.DDRRef7ToSMBVal, shown as 1.5000.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(b);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count))
                            m_RefVol7 = vt.DDRRef7[pos1];

                    }
                    val = m_RefVol7; 
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1) != ""))
                    {
                        // Offset items read mailbox slots that do not follow the item number:
                        // OFFSET1 reads slot 0, OFFSET2 slot 2, OFFSET3 slot 1 and OFFSET4 to 6
                        // slots 3 to 5. setVol writes the same slots, so a change here must be
                        // mirrored there. The lookup is exact, so a value above 99000 gives pos1
                        // -1.
                        m_VolOffset1 = this.getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }

                    val = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2) != ""))
                    {
                        m_VolOffset2 = this.getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }

                    val = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3) != ""))
                    {
                        m_VolOffset3 = this.getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }

                    val = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4) != ""))
                    {
                        m_VolOffset4 = this.getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);

                    }

                    val = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5) != ""))
                    {
                        m_VolOffset5 = this.getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }

                    val = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6) != ""))
                    {
                        m_VolOffset6 = this.getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    val = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL1:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_HW_VOL1) != ""))
                    {
                        // Readings for the items that multiply by 2 are doubled, scaled by 100
                        // here and divided by VOLT_UNIT on return, a net division by 1000: raw 900
                        // returns 1.8.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                    }

                    val = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL2:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_HW_VOL2) != ""))
                    {
                        int i = 0;
                        // Reads up to seven times while the reading is zero or below; the break
                        // fires on the seventh read, when i has reached 6, so a sensor that stays
                        // at 0 returns 0. This item has no doubling, so raw 1050 returns 1.05.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);

                    }
                    val = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL3:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_HW_VOL3) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    val = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL4:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_HW_VOL4) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    val = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL5:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_HW_VOL5) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) * 2;

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    val = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL6:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_HW_VOL6) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85) * 2;

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    val = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL7:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_HW_VOL7) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    // HW_VOL7 is multiplied by VOLT_UNIT instead of 100, so the division on return
                    // hands back the raw reading unscaled.
                    val = m_HWVol7 * VOLT_UNIT;
                    break;
                    
            }

            return val / VOLT_UNIT;
        }

       
        /// <summary>
        /// Returns the list position of each item's default as a double, or -1 when the default is
        /// not in the list or the item has no case. Defaults are fixed values, raw byte 0 in the
        /// ToSMBVal lists, or values read from the CPU. The cases that test element 0 first need
        /// their list built, or the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_RING_RATIO:
                    float mu = 0;
                    mu = this.getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 80 gives position 0; any other is
                    // truncated to int before the lookup.
                    if (((int)mu == 0) || ((int)mu == 80))
                    {
                        val = 0;
                    }
                    else
                    {
                        val = vt.RingRatio.IndexOf((int)mu);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO:
                    int maxRatio = 0, minRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio,ref minRatio);
                    val = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case (int)SYSTEMINFOR.INFOR_GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_GPU_FREQ) != "")
                    {
                        int ratio = 0;
                        ratio = Class_PELRAVELCommService.readMemory( 0xFED15998);
                        // The default GPU ratio is read from a second address and looked up in
                        // vt.GPURatio the same way getVol looks up the live one.
                        val = Convert.ToDouble(vt.GPURatio.IndexOf(ratio));
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    // vt.Vol1 has no -1 entry, so 180000 is looked up and found at position 600,
                    // since entries are 120000 + 100 * position.
                    long vol1 = 180000;
                    if (vt.Vol1[0] < 0) vol1 = -1;
                    val = vt.Vol1.IndexOf(vol1);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    // vt.Vol2 starts with -1, so the default becomes -1 and position 0, the Auto
                    // entry; VOLTAGE3 and DDR_REFVOLTAGE5 follow the same rule.
                    long vol2 = 120000;
                    if (vt.Vol2[0] < 0) vol2 = -1;
                    val = vt.Vol2.IndexOf(vol2);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    long vol3 = 120000;
                    if (vt.Vol3[0] < 0) vol3 = -1;
                    val = vt.Vol3.IndexOf(vol3);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    // Raw byte 0 sits at position 35 of vt.Vol4ToSMBVal, so the default is the
                    // entry shown as 1.0500.
                    val = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    // vt.Vol5 starts at 60000 in steps of 1000, so 120000 is position 60; vt.Vol6
                    // has the same layout.
                    long vol5 = 120000;
                    if (vt.Vol5[0] < 0) vol5 = -1;
                    val = vt.Vol5.IndexOf(vol5);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    long vol6 = 120000;
                    if (vt.Vol6[0] < 0) vol6 = -1;
                    val = vt.Vol6.IndexOf(vol6);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    // Positions of raw byte 0, following the order the buildRefVolTable methods
                    // add entries: 126 for DDRRef and DDRRef2, 96 for DDRRef3 and DDRRef4, 35 for
                    // DDRRef6 and 70 for DDRRef7.
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    val = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    val = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    val = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    long ddr1ref = 100000;
                    if (vt.DDRRef5[0] < 0) ddr1ref = -1;
                    val = vt.DDRRef5.IndexOf(ddr1ref);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    val = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    val = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    // All six offset items return the position of 0 in vt.VolOffset2, which is 0
                    // because the offset lists start at 0.
                    val = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return val;

        }

        /// <summary>
        /// pos indexes the item's list directly, so it must be a valid position or the indexer
        /// throws. FSB warns outside 97 to 103; voltage items warn at or above their upper bound,
        /// so vt.Vol1 position 1100 (230000) warns and 1099 does not. OFFSET1 and OFFSET2 check
        /// vt.VolOffset2, OFFSET4 to 6 check vt.VolOffset4, and items with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool status = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.INFOR_FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        status = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        status = true;
                    break;
            }
            
            return status;
        }

        /// <summary>
        /// Gives the safe span of positions: minIndex is 0 and maxIndex is the position of the
        /// entry nearest the item's upper bound, found with the same stable nearest-entry sort as
        /// getVol. vt.Vol1 gives 1100, vt.Vol5 gives 120 for 180000, and the offset lists give 50,
        /// 100 or 200 for 5000, 10000 or 20000. Items with no case leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string val;
            int w;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.INFOR_FSB:
                    // FSB looks for the exact bounds; when 97 or 103 is missing from vt.FSB,
                    // minIndex falls back to 0 and maxIndex to the last position.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    // The nearest entry is turned into a string and back into an int before
                    // IndexOf locates it; for vt.Vol1 and 230000 the result is position 1100.
                    val = vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.Vol1.IndexOf(w) > -1)
                        maxIndex = vt.Vol1.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    val = vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.Vol2.IndexOf(w) > -1)
                        maxIndex = vt.Vol2.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    val = vt.Vol3.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.Vol3.IndexOf(w) > -1)
                        maxIndex = vt.Vol3.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    val = vt.Vol4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.Vol4.IndexOf(w) > -1)
                        maxIndex = vt.Vol4.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    val = vt.Vol5.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.Vol5.IndexOf(w) > -1)
                        maxIndex = vt.Vol5.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    val = vt.Vol6.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.Vol6.IndexOf(w) > -1)
                        maxIndex = vt.Vol6.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0; ;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    val = vt.DDRRef.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.DDRRef.IndexOf(w) > -1)
                        maxIndex = vt.DDRRef.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    val = vt.DDRRef2.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.DDRRef2.IndexOf(w) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    val = vt.DDRRef3.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.DDRRef3.IndexOf(w) > -1)
                        maxIndex = vt.DDRRef3.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    val = vt.DDRRef4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.DDRRef4.IndexOf(w) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    val = vt.DDRRef5.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.DDRRef5.IndexOf(w) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    val = vt.DDRRef6.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.DDRRef6.IndexOf(w) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    val = vt.DDRRef7.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.DDRRef7.IndexOf(w) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(w);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                    val = vt.VolOffset1.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    // Offset items fall back to the last position instead of 0 when the nearest
                    // value is not located.
                    if (vt.VolOffset1.IndexOf(w) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(w);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                    val = vt.VolOffset3.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.VolOffset3.IndexOf(w) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(w);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    val = vt.VolOffset4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    w = Convert.ToInt32(val);
                    if (vt.VolOffset4.IndexOf(w) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(w);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }


        /// <summary>
        /// Returns the absolute difference of a and b, computed as the square root of its square:
        /// 120500 and 120000 give 500. Both are cast to int first, which holds the list values used
        /// here without loss.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int w = (int)a - (int)b;
            double d = Math.Pow(w, 2);
            double result = Math.Sqrt(d);
            return (int)result;
        }

        /// <summary>
        /// Sensor index 0x8B divided by 1000, so a reading of 1050 gives 1.05; stored only when
        /// bHWAction is true.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// With more than 7 cores cached, sensor 0x8A is read up to seven times while zero or
        /// below, and a result under 0.5 is replaced by the value that readMSR for 0x198 returns
        /// through its ref argument, divided by 8192. With 7 cores or fewer, including before
        /// getCPUCoreAndThreadNumber runs, the MSR path is used directly. A ref value of 9830 gives
        /// about 1.2.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (m_CoreNo > 7)
                {
                    int i = 0;
                    do
                    {
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000.0f;
                        if (i > 5)
                            break;
                        i++;
                    }
		            while (m_CPUSensorVolt <= 0);
                    if (m_CPUSensorVolt < 0.5f) 
                    {
                        UInt32 ui = 0;
                        UInt32 unuse = 0;
                        ui = Class_PELRAVELCommService.readMSR(0x198, ref unuse); //L1 VID
                        m_CPUSensorVolt = (float)unuse / (float)8192.0f;
                    }
                }
                else
                {
                    UInt32 ui = 0;
                    UInt32 unuse = 0;
                    ui = Class_PELRAVELCommService.readMSR(0x198, ref unuse); //L1 VID
                    m_CPUSensorVolt = (float)unuse / (float)8192.0f;
                }
              
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Sensor 0x83 over 1000, times 2, with the same seven-read retry, so a reading of 1650
        /// gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2;
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Sensor 0x81 over 1000, times 5, so a reading of 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f*5;
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_5SensorVolt <= 0);

                
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Sensor 0x84 over 1000, times 12, so a reading of 1000 gives 12.0.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f * 12;
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Adds 1841 entries for i from 0 to 1840: vt.Vol1 gets 120000 + 100 * i, since 184000 /
        /// 1840 divides exactly, covering 1.2000 to 3.0400; vt.Vol1ToSMBVal gets i; VCCINToSMBVal
        /// gets 71 + i / 10 with integer division, so positions 600 to 609 all give 131. setVol
        /// relies on the three lists sharing positions.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * (304000 - 120000) / 1840));
                VCCINToSMBVal.Add(71+i/10);
            }
        }

        /// <summary>
        /// Starts with the -1 Auto entry, paired with -1 in vt.Vol2ToSMBVal, then adds 80000 + 100
        /// * i for i from 0 to 1300, so position p above 0 holds 80000 + 100 * (p - 1): 120000 sits
        /// at 401 and 210000 at 1301. buildVolTable3 and buildRefVolTable5 build the same layout.
        /// </summary>
        private void buildVolTable2()
        {
            long dividBy = 1300;
            long Vol2ToMax = 210000;
             
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
        
            for (int i = 0; i <= dividBy; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (Vol2ToMax - 80000) / dividBy));
            }
       }

        private void buildVolTable3()
        {
            long dividBy = 1300;
           long Vol3ToMax = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = 0; i <= dividBy; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (Vol3ToMax - 80000) / dividBy));
            }
        }

        /// <summary>
        /// Builds two segments so vt.Vol4 rises through all 161 positions while the raw bytes do
        /// not: raw 163 down to 129 give 70000 up to 104000, then raw 0 to 125 give 105000 up to
        /// 230000, 1000 per step. setVol writes vt.Vol4ToSMBVal[pos] for the chosen position.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 163;
            do
            {
                vt.Vol4ToSMBVal.Add(i);
                // The numerator is zero or negative and the divisor is -34, so the quotient is
                // zero or positive and Math.Abs leaves it unchanged: raw 150 gives 70000 + (-13 *
                // 34000) / -34 = 83000.
                vt.Vol4.Add(70000 + Math.Abs((i - 163) * (104000 - 70000) / -34));
                i--;
            
            } while (i >= 129);


            i = 0;
            do
            {
                vt.Vol4ToSMBVal.Add(i);
                // Raw 0 gives 105000 and raw 125 gives 230000, since 125000 / 125 is 1000 per
                // step.
                vt.Vol4.Add(105000 + Math.Abs(i * (230000 - 105000) / 125));
                i++;

            } while (i <= 125);
        }

        /// <summary>
        /// Adds 60000, 61000 and so on up to 280000, 221 entries. The loop ends only when val
        /// equals 280000 exactly, so a start and step that do not land on it would never stop.
        /// </summary>
        private void buildVolTable5()
        {
            long defaultvalue = 60000;
            long val = defaultvalue;
            long add = 1000;
            int index = 0;

            do
            {
                val = defaultvalue + (add * index);
                vt.Vol5.Add(val);
                index++;
            } while (val != 280000);
        }

        /// <summary>
        /// Same list as buildVolTable5, for vt.Vol6.
        /// </summary>
        private void buildVolTable6()
        {
            long defaultvalue = 60000;
            long val = defaultvalue;
            long add = 1000;
            int index = 0;

            do
            {
                val = defaultvalue + (add * index);
                vt.Vol6.Add(val);
                index++;
            } while (val != 280000);
        }

        /// <summary>
        /// Adds 991 entries for i from 0 to 990: the value list gets i * 100, from 0 to 99000, so
        /// position p holds 100 * p, and the raw list holds p itself. The other five offset
        /// builders produce identical lists for their own items.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 1000 - 10; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 1000 - 10; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 1000 - 10; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 1000 - 10; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 1000 - 10; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 1000 - 10; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the list for one item; the constructor runs it from its parallel loop. Ratio lists
        /// are built only while empty, and voltage lists only when the item's label is non-empty,
        /// so an item SystemInfor leaves blank keeps an empty list. DDR_REFVOLTAGE2 to 4 are gated
        /// on the INFOR_DDR_REFVOLTAGE label rather than their own. Values with no case do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.INFOR_PLLOVERRIDETYPE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.INFOR_RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);    
                    break;
                case (int)SYSTEMINFOR.INFOR_FSB:
                    // The FSB list is built through CPU with no empty check, unlike the ratio
                    // lists above.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.INFOR_PHASE_1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_2to6:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.INFOR_FAN_THRESHOLD:
                    string value;
                    // Adds 50 strings, 100 rpm to 5000 rpm in steps of 100.
                    for (int i=1; i<=50; i++) {
                        value = (i*100) + " rpm";
                        csFanThreshold.Add(value);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                // Either fan control case appends the four percentages in the order setFanControl
                // reads positions: position 0 is 100 and position 3 is 25.
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds 254 entries rising by position: raw 254 down to 129 give 124000 up to 249000,
        /// then raw 0 to 127 give 250000 up to 377000. buildRefVolTable2 builds the same values for
        /// vt.DDRRef2.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                // Raw 254 gives 124000 and raw 129 gives 249000, 1000 more for each raw step down.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / -125));
                i--;
            } while (i >= 129);


            i = 0;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                // Raw 0 gives 250000 and raw 127 gives 377000, since 127000 / 127 is 1000 per
                // step.
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / 127));
                i++;

            } while (i <= 127);
        }

        private void buildRefVolTable2()
        {
            int i = 254;
            do
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / -125));
                i--;
            } while (i >= 129);


            i = 0;
            do
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * (377000 - 250000) / 127));
                i++;

            } while (i <= 127);
        }

        /// <summary>
        /// Builds 223 entries in steps of 500: raw 96 down to 0 give 12000 up to 60000, then raw
        /// 129 to 254 give 60500 up to 123000. Raw values are cast to Byte before they are stored.
        /// </summary>
        private void buildRefVolTable3()
        {
            int val = 500;
            int i = 96;
            do
            {
                vt.DDRRef3ToSMBVal.Add((Byte)i);
                // Raw 96 maps to 12000 and raw 0 to 12000 + 96 * 500 = 60000.
                vt.DDRRef3.Add(12000 + (96 - i) * val);
                i--;
            } while (i >= 0);

            i = 129;
            do
            {
                vt.DDRRef3ToSMBVal.Add((Byte)i);
                vt.DDRRef3.Add(60500 + (i - 129) * val);
                i++;
            } while (i <= 254);
        }

        /// <summary>
        /// Same values as buildRefVolTable3, for vt.DDRRef4.
        /// </summary>
        private void buildRefVolTable4()
        {
            int val = 500;
            int i = 96;
            do
            {
                vt.DDRRef4ToSMBVal.Add((Byte)i);
                vt.DDRRef4.Add(12000 + (96 - i) * val);
                i--;
            } while (i >= 0);

            i = 129;
            do
            {
                vt.DDRRef4ToSMBVal.Add((Byte)i);
                vt.DDRRef4.Add(60500 + (i - 129) * val);
                i++;
            } while (i <= 254);
        }

        /// <summary>
        /// Same layout as buildVolTable2: -1 first, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long dividBy = 1300;
            long Vol2ToMax = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= dividBy; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (Vol2ToMax - 80000) / dividBy));
            }
        }

        /// <summary>
        /// Raw 163 down to 129 give 70000 up to 104000, as in buildVolTable4, but the second
        /// segment runs raw 0 to 127 up to 232000, 163 entries in all.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 163;
            do
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(70000 + Math.Abs((i - 163) * (104000 - 70000) / -34));
                i--;
            } while (i >= 129);
            
            i = 0;
            do
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * (232000 - 105000) / 127));
                i++;
            } while (i <= 127);
        }

        /// <summary>
        /// Raw 198 down to 129 give 80000 up to 149000, then raw 0 to 80 give 150000 up to 230000,
        /// 1000 per step, 151 entries in all.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 198;
            do 
            {
		        vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(80000 + Math.Abs((i - 198) * (149000 - 80000) / -69));
                i--;
	        }while(i >= 129);
	
	        i=0;
	        do{
		        vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(150000 + Math.Abs(i * (230000 - 150000) / 80));
                i++;
	        }while(i<=80);
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            int val = 0;

            return val;
        }

        

        /// <summary>
        /// Waits while a fan write is in progress, then asks the super I/O service for one fan's
        /// control value. The indices here (3, 1, 17, 19, 21) are hw_getnFanControl's own and
        /// differ from the fan numbers 2, 1, 3, 8 and 9 that the mode and curve calls use for the
        /// same fans. SYSTEM_FAN4 reads the same index as CPU_FAN2, and unknown items return 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
 	        while(bsetFanControl)
            {
                // Join on the current thread with a timeout blocks for up to 50 ms, acting as a
                // sleep; the loop has no overall time limit.
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int val=0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed); // index to CPU Fan 1
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);// index to PUMP Fan 2
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);// index to PUMP Fan 2
                    break;
            }

            return val;
        }

        /// <summary>
        /// Reads the defaults loaded in the constructor; SYSTEM_FAN4 reuses the CPU fan 2 default.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int val =0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.Fan1Control];
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.Fan2Control];
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.SYSFan1Control];
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.SYSFan2Control];
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.SYSFan3Control];
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.Fan2Control]; // Fan 2 control
                    break;
                
            }
            return val;
        }

        /// <summary>
        /// Turns a position into a fixed duty: 0 is 100 percent with fanspeed 255, 1 is 75 with
        /// 191, 2 is 50 with 127, 3 is 25 with 63, and any other position falls back to 50 and 127.
        /// fanspeed is the percentage of 255 with the fraction dropped, as in 75 * 255 / 100 = 191.
        /// bsetFanControl stays raised for the whole write sequence.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int val = 0;
            int fanspeed = 0;
            switch (pos)
            {
                case 0:
                    val = 100;
                    fanspeed = 255;
                    break;
                case 1:
                    val = 75;
                    fanspeed = 191;
                    break;
                case 2:
                    val = 50;
                    fanspeed = 127;
                    break;
                case 3:
                    val = 25;
                    fanspeed = 63;
                    break;
                default:
                    val = 50;
                    fanspeed = 127;
                    break;
            }


            switch (Fan)
            {
                // Each fan gets the same four register writes followed by the curve call; the CPU
                // fans pass 0x79 and the system fans 0x77 as the last curve argument, and
                // SYSTEM_FAN4 writes 0x40 instead of 0x42 to register 0x2 of fan 1.
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:   //  CPU Fan
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x2, 0x42);       //FUNCTION_SELECT_REG// index to CPU Fan 1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x00);// WD_FN_TEMP_FAN_CTRL_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x01);// WD_FN_TEMP_START_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, fanspeed);// WD_FN_STOP_FAN_SPEED_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, val, val, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:   // PUMP Fan
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x42);//FUNCTION_SELECT_REG// index to CPU Fan 2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);// WD_FN_TEMP_FAN_CTRL_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);// WD_FN_TEMP_START_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, fanspeed);// WD_FN_STOP_FAN_SPEED_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, val, val, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:    // System Fan 1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x2, 0x42);//FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);// WD_FN_TEMP_FAN_CTRL_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);// WD_FN_TEMP_START_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, fanspeed);// WD_FN_STOP_FAN_SPEED_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, val, val, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:    // System Fan 2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x2, 0x42);//FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x00);// WD_FN_TEMP_FAN_CTRL_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0x01);// WD_FN_TEMP_START_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, fanspeed);// WD_FN_STOP_FAN_SPEED_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, val, val, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:    // System Fan 3
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x2, 0x42);//FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x00);// WD_FN_TEMP_FAN_CTRL_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x01);// WD_FN_TEMP_START_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, fanspeed);// WD_FN_STOP_FAN_SPEED_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, val, val, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL:    // System Fan 4
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x40);//FUNCTION_SELECT_REG// index to CPU Fan 2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);// WD_FN_TEMP_FAN_CTRL_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);// WD_FN_TEMP_START_REG
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, fanspeed);// WD_FN_STOP_FAN_SPEED_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, val, val, 0x20, 0x20, 0x20, 0x77);
                    break;
            }

            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string val="";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int index = 100 - (pos * 25);
            // Positions past 3 keep counting down, so position 4 gives 0 %.
            val = string.Format("{0}", index);
            val += " %";
            return val;
        }

        /// <summary>
        /// Waits for any fan write to end, then reads one fan's curve: four PWM bytes from
        /// registers 0x27 to 0x2A become rounded percentages, and four temperatures from 0x21 to
        /// 0x24 come back as raw bytes. The percentage is (val / 255 * 1000 + 5) / 10 truncated, so
        /// 191 gives 75 and 127 gives 50. SYSTEM_FAN4 and unknown items leave every ref as passed.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
 	        
            while(bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            Byte val = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27); // Low Fan PWM
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28); // minimum speed at hysteresis start temperature
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29); // full speed at low temperature limit
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A); // High Fan PWM
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21); //WD_FN_LOW_TEMP_REG
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22); // temperature limit of minimum speed 
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23); // temperature limit of full speed 
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24); //WD_FN_HIGH_TEMP_REG
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
            }
        }

        /// <summary>
        /// Forwards to hw_getnAutoFan with fan numbers 2, 1, 3, 8 and 9, the same numbering as
        /// getFanTempControl2; other items leave the refs as passed.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Applies getFanTempControl2's percentage rounding to the defaults loaded in the
        /// constructor, so a stored 255 gives 100. Temperatures come back cast to Byte, which keeps
        /// only the low 8 bits of the stored value.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            Byte val = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2Speed];
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2HyStart];
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2HyEnd];
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2FullSpeed];
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2Start];
                    sLowTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2Low];
                    sHighTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2High];
                    HighTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan1Temp2Full];
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2Speed];
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2HyStart];
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2HyEnd];
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    val = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2FullSpeed];
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);
                    LowTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2Start];
                    sLowTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2Low];
                    sHighTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2High];
                    HighTemp = (Byte)DefaultValue[(int)FanDefaultValue.Fan2Temp2Full];
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2Speed];
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2HyStart];
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2HyEnd];
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2FullSpeed];
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2Start];
                    sLowTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2Low];
                    sHighTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2High];
                    HighTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan1Temp2Full];
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2Speed];
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2HyStart];
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2HyEnd];
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2FullSpeed];
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2Start];
                    sLowTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2Low];
                    sHighTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2High];
                    HighTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan2Temp2Full];
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2Speed];
                    MinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2HyStart];
                    sMinSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2HyEnd];
                    sMaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    val = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2FullSpeed];
                    MaxSpeed = (int)((val / 255.0f * 1000.0f + 5.0f) / 10);  
                    LowTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2Start];
                    sLowTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2Low];
                    sHighTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2High];
                    HighTemp = (Byte)DefaultValue[(int)FanDefaultValue.SYSFan3Temp2Full];
                    break;
            }
        }

        /// <summary>
        /// Writes one fan's full curve in a fixed order: function select, the curve values, 0x65 to
        /// register 0x35, a 150 ms pause, then 0 to register 0x36. bsetFanControl keeps readers
        /// waiting throughout. SYSTEM_FAN4 has no case here, so it writes nothing.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x2, 0x42); //FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed,
                                                                    LowTemp, sLowTemp, sHighTemp, HighTemp,
                                                                    0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);// WD_FN_TEMP_FAN_CTRL_REG
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);// WD_FN_TEMP_START_REG
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x42);//FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed,
                                                                    LowTemp, sLowTemp, sHighTemp, HighTemp,
                                                                    0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);// WD_FN_TEMP_FAN_CTRL_REG
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);// WD_FN_TEMP_START_REG
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x2, 0x42);//FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed,
                                                                LowTemp, sLowTemp, sHighTemp, HighTemp,
                                                                0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);// WD_FN_TEMP_FAN_CTRL_REG
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);// WD_FN_TEMP_START_REG
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x2, 0x42);//FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed,
                                                                LowTemp, sLowTemp, sHighTemp, HighTemp,
                                                                0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x65);// WD_FN_TEMP_FAN_CTRL_REG
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0x00);// WD_FN_TEMP_START_REG
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x2, 0x42);//FUNCTION_SELECT_REG
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed,
                                                                LowTemp, sLowTemp, sHighTemp, HighTemp,
                                                                0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);// WD_FN_TEMP_FAN_CTRL_REG
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x00);// WD_FN_TEMP_START_REG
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
        /// Reads the four PWM points of a fan's curve and reports false when all four are equal, a
        /// flat curve; any difference counts as auto. SYSTEM_FAN4 is judged instead by the upper
        /// nibble of register 0x2 and register 0x24: a zero nibble or a value below 40 means not
        /// auto. Unknown items return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
 	        int val = 0, sval=0;
            int val1 = 0, sval1 = 0, mval1 = 0, xval1 = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    val1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27); // Low Fan PWM
                    sval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28); // minimum speed at hysteresis start temperature
                    mval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29); // full speed at low temperature limit
                    xval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A); // High Fan PWM
                    if ((val1 == sval1) && (sval1 == mval1) && (mval1 == xval1))
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    val1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27); // Low Fan PWM
                    sval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28); // minimum speed at hysteresis start temperature
                    mval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29); // full speed at low temperature limit
                    xval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A); // High Fan PWM
                    if ((val1 == sval1) && (sval1 == mval1) && (mval1 == xval1) )
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    val1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27); // Low Fan PWM
                    sval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28); // minimum speed at hysteresis start temperature
                    mval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29); // full speed at low temperature limit
                    xval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A); // High Fan PWM
                    if ((val1 == sval1) && (sval1 == mval1) && (mval1 == xval1))
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    val1 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27); // Low Fan PWM
                    sval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28); // minimum speed at hysteresis start temperature
                    mval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29); // full speed at low temperature limit
                    xval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A); // High Fan PWM
                    if ((val1 == sval1) && (sval1 == mval1) && (mval1 == xval1))
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    val1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27); // Low Fan PWM
                    sval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28); // minimum speed at hysteresis start temperature
                    mval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29); // full speed at low temperature limit
                    xval1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A); // High Fan PWM
                    if ((val1 == sval1) && (sval1 == mval1) && (mval1 == xval1) )
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL:
                    val = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2);
                    sval = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((val & 0xF0) == 0)||(sval < 40)) // not auto
                        return false;
                    break;
            }
            return true; // auto
        }

        /// <summary>
        /// Same test applied to the defaults loaded in the constructor; SYSTEM_FAN4 uses the
        /// Fan2Mode and Fan2Temp2Full defaults, the counterparts of the registers GetFanMode reads
        /// for it.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int val = 0, sval = 0, mval = 0, xval = 0;
            
            switch (Fan)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.Fan1Temp2Speed];
                    sval = DefaultValue[(int)FanDefaultValue.Fan1Temp2HyStart];
                    mval = DefaultValue[(int)FanDefaultValue.Fan1Temp2HyEnd];
                    xval = DefaultValue[(int)FanDefaultValue.Fan1Temp2FullSpeed];
                    if ((val == sval) && (sval == mval) && (mval == xval))
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                     val = DefaultValue[(int)FanDefaultValue.Fan2Temp2Speed];
                     sval = DefaultValue[(int)FanDefaultValue.Fan2Temp2HyStart];
                     mval = DefaultValue[(int)FanDefaultValue.Fan2Temp2HyEnd];
                     xval = DefaultValue[(int)FanDefaultValue.Fan2Temp2FullSpeed];
                     if ((val == sval) && (sval == mval) && (mval == xval))
                         return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.SYSFan1Temp2Speed];
                    sval = DefaultValue[(int)FanDefaultValue.SYSFan1Temp2HyStart];
                    mval = DefaultValue[(int)FanDefaultValue.SYSFan1Temp2HyEnd];
                    xval = DefaultValue[(int)FanDefaultValue.SYSFan1Temp2FullSpeed];
                    if ((val == sval) && (sval == mval) && (mval == xval))
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.SYSFan2Temp2Speed];
                    sval = DefaultValue[(int)FanDefaultValue.SYSFan2Temp2HyStart];
                    mval = DefaultValue[(int)FanDefaultValue.SYSFan2Temp2HyEnd];
                    xval = DefaultValue[(int)FanDefaultValue.SYSFan2Temp2FullSpeed];
                    if ((val == sval) && (sval == mval) && (mval == xval))
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.SYSFan3Temp2Speed];
                    sval = DefaultValue[(int)FanDefaultValue.SYSFan3Temp2HyStart];
                    mval = DefaultValue[(int)FanDefaultValue.SYSFan3Temp2HyEnd];
                    xval = DefaultValue[(int)FanDefaultValue.SYSFan3Temp2FullSpeed];
                    if ((val == sval) && (sval == mval) && (mval == xval))
                        return false;
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL:
                    val = DefaultValue[(int)FanDefaultValue.Fan2Mode];
                    sval = DefaultValue[(int)FanDefaultValue.Fan2Temp2Full];
                    if (((val & 0xF0) == 0) || (sval < 40)) // not auto
                        return false;
                    break;
                   
            }
            return true; // auto
        }

        public override double getPowerCardValue(int pw)
        {
            bool bStart = false;
            double dValue = 0;

            
	        return dValue;
        }

        /// <summary>
        /// Scales the value by 8 and formats it with four decimals, so 0.15 gives 1.2000.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string sValue = "";
            double d = getPowerCardValue(pw); 

		    sValue = (d*8.0).ToString("#0.0000");
		
	        return sValue;
        }

        /// <summary>
        /// Applies one linear calibration per input and adds the results: v1 * 8 / 54.214 + 1, v2 *
        /// 8 / 52.56959, and (v3 * 8 - 80.832) / 88.9467 + 1. An input of 10 gives a V1 term of 80
        /// / 54.214 + 1 = 2.48. The sum is formatted with two digits on each side of the point and
        /// an A suffix.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v1 = 0,v2 = 0,v3 = 0,amp=0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            // V3 subtracts 80.832 before scaling, so an input of 10.104 gives a V3 term of exactly
            // 1.
            v1 = (v1*8.0)/54.214+1.0;
            v2 = (v2*8.0)/52.56959;
            v3 = (v3*8.0-80.832)/88.9467+1.0;

            amp = v1 + v2 + v3;

            string value = string.Format("{0:00.00} A", amp);
                
            return value;
        }

        /// <summary>
        /// Uses the same three calibrations and multiplies the terms by 3.3, 5 and 12 before
        /// adding, so the V1 term for an input of 10 becomes 2.4756 * 3.3 = 8.17 W.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double v1=0,v2=0,v3=0,watt=0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            v1 = (v1*8.0)/54.214+1.0;
            v1 *= 3.3;
            v2 = (v2*8.0)/52.56959;
            v2 *= 5.0;
            v3 = (v3*8.0-80.832)/88.9467+1.0;
            v3 *= 12.0;

            watt = v1 + v2 + v3;

            string value = string.Format("{0:00.00} W", watt);
            return value;
        }
        /// <summary>
        /// Computes one term chosen by pw. A value of zero or less gives 0 W, and a positive value
        /// for a pw other than V1 to V3 is formatted unchanged.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double va = getPowerCardValue(pw);

            if (va > 0)
            {
                switch (pw)
                { 
                    case (int)POWERCARD.V1:
                        va = (va*8.0)/54.214+1.0;
                        va *= 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        va = (va*8.0)/52.56959;
                        va *= 5.0;
                        break;
                    case (int)POWERCARD.V3:
                        va = (va*8.0-80.832)/88.9467+1.0;
                        va *= 12.0;
                        break;
                }
            
            }
            else
            {
                va = 0;
            }
            string value = string.Format("{0:00.00} W", va);
            return value;
        }

        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            this.GPMode = _mode;
        }

        /// <summary>
        /// Applies the stored GPMode. ENHANCE sets phase 1 from a number parsed from the
        /// INFOR_PHASE_9 label and phases 2 to 6 to 1, LiteBalance and Speed set every phase to 0.
        /// Each phase call is gated on the item's label, and SystemInfor returns an empty label for
        /// INFOR_PHASE_1 to INFOR_PHASE_6, so with the labels as written only the setVol step can
        /// act.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            { 
                case (int)GPMODE.ENHANCE:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_1) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_1,(int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_9, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_2) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_3) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_4) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_5) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_6) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_6, 1);

                    

                    // vtt is a position in the list of item vttVol, so this rewrites the stored
                    // voltage position.
                    if ((vttVol >= 0) && (vtt>=0))
                        setVol(vttVol, vtt);
                    
                    break;
                case (int)GPMODE.LiteBalance:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_1) != "")
                    { 
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_1, 0x0);
                    }
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_2) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_3) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_4) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_5) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_6) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_6,0);

                    if ((vttVol >= 0) && (vtt >= 0))
                        setVol(vttVol, vtt);

                    break;
                case (int)GPMODE.Speed:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_1) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_2) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_3) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_4) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_5) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_6) != "")
                        setPhase((int)SYSTEMINFOR.INFOR_PHASE_6, 0);

                    // Speed writes the entry one position below vtt, which is why it requires vtt
                    // of at least 1.
                    if ((vttVol >= 0) && (vtt >= 1))
                        setVol(vttVol, vtt-1);
                    break;    
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int i = (int)getIout(bHWAction);
            if (i > 100) i = 90;
            double dPecent = getEfficiency(bHWAction);
            System.Random r = new Random();
            int w = r.Next(1, 10);
            if (dPecent < 0)
                dPecent = 2/w;
            return dPecent;
        }

        /// <summary>
        /// Formats getPowerSaving without a hardware read, with one decimal and a percent sign.
        /// </summary>
        public override string getPowerSavingValue()
        {
            string sPercent = "";
            sPercent = String.Format("{0:00.0} %", getPowerSaving());
            return sPercent;
        }

        public override void setOCMode(int _mode)
        {
            this.OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// m_OCGenie is forced to 0 before the test, so the result is true exactly when bHWAction
        /// is set and false otherwise.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bGenieStatus = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                bGenieStatus = (m_OCGenie == 1)?false:true;
            }
            return bGenieStatus;
        }

        /// <summary>
        /// Returns the inverse of the cached flag. The memory LED is the one read from hardware:
        /// GPIO 0x05, 1 is enabled and its output read, and a low output reports on, matching
        /// setPhaseLED writing 0 for on. The other LEDs set their flag to true on a hardware call,
        /// so they then report off.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bON = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.INFOR_LED_CPU:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_LED_CPU) != ""))
                    {
                        m_Led1 = true;
                    }

                    bON = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_MEMORY:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_LED_MEMORY) != ""))
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 1); 
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 1));
                    }

                    bON = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_VGA:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_LED_VGA) != ""))
                    {
                        m_Led3 = true;
                    }

                    bON = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_BOOT:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_LED_BOOT) != ""))
                    {
                        m_Led4 = true;
                    }

                    bON = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_CPU_POWER:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_LED_CPU_POWER) != ""))
                    {
                        m_Led5 = true;
                    }

                    bON = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_MEMORY_POWER:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_LED_MEMORY_POWER) != ""))
                    {
                        m_Led6 = true;
                    }

                    bON = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_VGA_POWER:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.INFOR_LED_VGA_POWER) != ""))
                    {
                        m_Led7 = true;
                    }

                    bON = !m_Led7;
                    break;
            }

            return bON;
        }

        /// <summary>
        /// The memory LED is the item here that writes hardware, driving GPIO 0x05, 1 low for on
        /// and high for off; the trailing -1 arguments are passed through as given.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.INFOR_LED_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_LED_CPU) != "")
                    { }
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_MEMORY:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_LED_MEMORY) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_VGA:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_LED_VGA) != "")
                    { }
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_BOOT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_LED_BOOT) != "")
                    { }
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_CPU_POWER:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_LED_CPU_POWER) != "")
                    { }
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_MEMORY_POWER:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_LED_MEMORY_POWER) != "")
                    { }
                    break;
                case (int)SYSTEMINFOR.INFOR_LED_VGA_POWER:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_LED_VGA_POWER) != "")
                    { }
                    break;
                    
            }
        }

        /// <summary>
        /// Turns a raw byte into a temperature with one quadratic below 128 and another from 128
        /// up, then truncates toward zero: 50 gives 101.53 and then 101, 200 gives -28.51 and then
        /// -28.
        /// </summary>
        public int getgetDrMOSTemp(Byte MOSTemp) 
        {
		    double temp;
		    if(MOSTemp < 128)
			    temp = ( -0.0013*(MOSTemp*MOSTemp) + 0.8832*MOSTemp + 60.623 );
		    else
			    temp = ( -0.0029*(MOSTemp*MOSTemp) - 0.1207*MOSTemp + 111.63 );
		    return (int)temp;
	    }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin,0);
        }

        /// <summary>
        /// Returns the stored current, never below 0; bHWAction does not start a read here, and
        /// getVin and getVout follow the same pattern.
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
            return getVin(bHWAction)*getIin(bHWAction);
        }

        /// <summary>
        /// Product of getIout and getVout, each clamped at 0, so the result is never negative.
        /// </summary>
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction)*getVout(bHWAction);
        }

        /// <summary>
        /// Output power over input power as a percent. Any ratio above 100, including the infinity
        /// from a zero Pin with a non-zero Pout, is reported as 90, and Math.Max stops the result
        /// from going below 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double percent = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);

            percent = (double)Pout / (double)Pin * 100;
            if (percent > 100)
                percent = 90;
            return Math.Max(percent,0);

        }

        public override string getPoutValue()
        {
            string sPout = "";
            sPout = String.Format("{0:00.000} W", getPout());
            return sPout;
        }

        public override string getEfficiencyValue()
        {
            string sPout = "";
            sPout = String.Format("{0:00.0} %", getEfficiency());
            return sPout;
        }

        /// <summary>
        /// Asks uP1618 at address 0x8A, the CPU_PHASE value above, using the bytes in apsconfig.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }


        /// <summary>
        /// PHASE_2 to PHASE_6 take their text from csPhase2To6 at index value &gt;&gt; 4; their
        /// readers return 0 or 1, which both give index 0, so csPhase2To6 needs at least one entry.
        /// SVID acts only when the PHASE_1 label matches one of two strings, and phase is still 0
        /// when its inner switch runs, so that branch takes case 0 and reports Auto.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int phase=0;

            switch (Phase)
            {
                case (int)SYSTEMINFOR.INFOR_PHASE_1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_1) != "")
                            m_Phase1 = getPhase1();
                    }
                    phase = m_Phase1;
                    // phase & 0xF keeps the count from getPhase1 and drops the flag in bit 4, so
                    // 0x14 shows as 4 phase.
                    sPhase = Convert.ToString(phase & 0xF) + " phase";
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_2) != "")
                            m_Phase2 = getPhase2();
                    }
                    phase = m_Phase2;
                    sPhase = csPhase2To6[phase>>4];
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_3) != "")
                            m_Phase3 = getPhase3();
                    }
                    phase = m_Phase3;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_4) != "")
                            m_Phase4 = getPhase4();
                    }
                    phase = m_Phase4;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_5) != "")
                            m_Phase5 = getPhase5();
                    }
                    phase = m_Phase5;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_6) != "")
                            m_Phase6 = getPhase6();
                    }
                    phase = m_Phase6;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_SVID:
                    if (bHWAction && ((SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_1) == "CPU Phase Mode") || (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_1) == "CPU Phase")))
                    {
                        switch (phase)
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
                    phase = m_svid;
                    break;
            }

            return phase;
        }

        /// <summary>
        /// Bit 4 is set when checkCPUAutoPhase returns false. The low nibble is 2 plus three GPIO
        /// values read from bank 0x07 entries 5, 6 and 7, so with each read giving 0 or 1 it runs
        /// from 2 to 5: auto phase off with GPIOs 1, 0 and 1 gives 0x10 + 4 = 0x14.
        /// </summary>
        private int getPhase1() 
        {
            int phase = (!checkCPUAutoPhase())?0x1:0x0;
            phase = phase << 4;
	       int b = 2;
	       int a = Class_PELRAVELSuperIOService.hw_getGPIO(0x07,0x05);
	       int c = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
	       int d = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
	       b = b + a +c + d;
            return phase + b;
        }

        /// <summary>
        /// Reads I/O port 0x50C and maps bit 0 set to 0 and bit 0 clear to 1.
        /// </summary>
        private int getPhase2() 
        {
             
            Byte val = (Byte)Class_PELRAVELCommService.readIOPort(0x50C);
            val &= 0x01;
            return (val == 0x01)?0:1; 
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
        /// Forwards to the matching setPhaseN only when the item's label is non-empty.
        /// </summary>
        public override void setPhase(int Phase,int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.INFOR_PHASE_1:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_1) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_2:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_2) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_3:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_4:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_4) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_5:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_6:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_PHASE_6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Sends the phase number to uP1618 at address 0x8A together with the apsconfig bytes.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase(0x8A,PhaseNum, apsconfig);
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
        /// Reads one option from a CMOS byte via readCMOS with 0x72 and returns it as a byte; sFunc
        /// is written only by PLLOV and Turbo_Core, and bHWAction is not consulted, so every call
        /// reads CMOS. A BitArray built from one byte holds the least significant bit at index 0,
        /// so BitVal[5] is the bit worth 0x20.
        /// </summary>
        public override byte getCMOSFunc(int FuncType,ref string sFunc,bool bHWAction = false)
        {
            byte val = 0;
            switch (FuncType)
            {
                
                // Turbo_Mode is bit 5 of byte 0xEC and HT_FUNC bit 4 of the same byte, so 0x30
                // gives 1 for both and 0x10 gives 0 and 1.
                case (int)CMOSFUNC.Turbo_Mode:
                    int pos = 5;
                    Byte val1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    
                    BitArray BitVal = new BitArray(new byte[]{val1});

                    val = (BitVal[pos]) ? (byte)0x1 : (byte)0x0;
                    break;
                case (int)CMOSFUNC.HT_FUNC:
                    int pos1 = 4;
                    Byte val2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    
                    BitArray BitVal1 = new BitArray(new byte[]{val2});
                    bool[] bits1 = new bool[BitVal1.Count];
                    BitVal1.CopyTo(bits1, 0);
                    Byte[] bytes1 = bits1.Select(bit => (Byte)(bit ? 1 : 0)).ToArray();
                    val = bytes1[pos1];
                    break;
                // Low six bits of byte 0xED; when the microarch string from the CPU service is
                // 2600K, values below 0x1B are raised to 0x1B.
                case (int)CMOSFUNC.CommVCore:
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    val &= 0x3F;
                    string cpuname = "", microarch = "", Architecture = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpuname, ref microarch, ref Architecture);
                    if ((microarch.ToUpper() == "2600K"))
                        if (val < 0x1B)
                            val = 0x1B;
                    break;
                // The top two bits of byte 0xD8 index vt.PLLOverride, so 0x80 gives 2 and Enabled;
                // sFunc starts as the first entry and changes only when the index falls inside the
                // list.
                case (int)CMOSFUNC.PLLOV:
                    int start = 6, end = 7;
                    sFunc = vt.PLLOverride[0];
                    val1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    val = (Byte)(val1>>start);
                    if (val < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[val];
                    break;
                // Returns bit 7 of byte 0xEC and reports bit 1 as the string 1 or 0 in sFunc, so
                // 0x82 gives 1 and "1".
                case (int)CMOSFUNC.Turbo_Core:
                    int start5 = 7, end5 = 1;
                    val1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray BitVal5 = new BitArray(new byte[] { val1 });
                    bool bValue = BitVal5[end5];
                    sFunc = (bValue) ? "1" : "0";

                    val = (BitVal5[start5]) ? (byte)0x1 : (byte)0x0;
                    break;
            }

            return val;
        }

        /// <summary>
        /// Each option is a read-modify-write of one CMOS byte: the byte is read, the option's bits
        /// are changed and the whole byte is written back, so bits the option does not touch keep
        /// their value. HT_FUNC, CommVCore, SuperStock and Turbo_Core follow the write with 0x86 to
        /// I/O port 0xB2; Turbo_Mode and PLLOV do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte val;
            
            switch (FuncType)
            {
                case (int)CMOSFUNC.Turbo_Mode:
                    // Bit 3 of byte 0xE7 is used because the INFOR_CPU label is not P67; bit 2 is
                    // forced to 1.
                    int pos = (SystemInfor((int)SYSTEMINFOR.INFOR_CPU).ToUpper() == "P67") ? 1 : 3;
                    int pos1 = 2;
                    val = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    Byte[] vals = new Byte[]{val};
                    BitArray BitVal = new BitArray(vals);
                    bool[] bits = new bool[BitVal.Count];
                    BitVal.CopyTo(bits, 0);
                    Byte[] bytes = bits.Select(bit => (Byte)(bit?1:0)).ToArray();

                    // Bits are expanded into one byte per bit, so bytes has 8 entries. They are
                    // reversed and packed back into the byte that reaches writeCMOS.
                    bytes[pos] = ValueToSet;
                    bytes[pos1] = 0x1;

                    if (BitConverter.IsLittleEndian) 
                        Array.Reverse(bytes);
                    // Byte 0x00 with ValueToSet 1 expands to 0,0,1,1,0,0,0,0 from bit 0 up;
                    // reversed, the fold (acc << 1) | bit takes bit 7 first and yields 0x0C.
                    // ValueToSet must be 0 or 1, since a larger value is ORed in across more than
                    // one bit.
                    int num = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
	                Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, num);
                    break;
                case (int)CMOSFUNC.HT_FUNC:
                    int pos2 = 4;
                    pos1 = 5;
                    val = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    vals = new Byte[] { val };
                    BitVal = new BitArray(vals);
                    bits = new bool[BitVal.Count];
                    BitVal.CopyTo(bits, 0);
                    bytes = bits.Select(bit => (Byte)(bit ? 1 : 0)).ToArray();

                    // HT_FUNC sets bit 4 of byte 0xEC to ValueToSet and forces bit 5 to 1, so 0x00
                    // with ValueToSet 1 becomes 0x30.
                    bytes[pos2] = ValueToSet;
                    bytes[pos1] = 0x1;
                    

                    if (BitConverter.IsLittleEndian) 
                        Array.Reverse(bytes);
                    num = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
	                Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, num);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNC.CommVCore:
                    // Writes ValueToSet with bits 7 and 6 forced on, so 0x20 becomes 0xE0; those
                    // are the two bits getCMOSFunc masks off when reading the option back.
                    int td = (int)Convert.ToDouble(ValueToSet);
                    td |= 1<<7;
                    td |= 1<<6;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, td);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNC.PLLOV:
                    // Keeps the low six bits of byte 0xD8, puts ValueToSet in bits 6 and 7 and
                    // sets bit 0: old 0x14 with ValueToSet 2 becomes 0x95. ValueToSet must stay
                    // within 0 to 3 for the result to fit in the byte.
                    int start = 6;
                    val = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    val &= 0x3F;
                    td = (int)Convert.ToDouble(ValueToSet);
                    td = (td << start) | val;
                    td |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, td);
                    break;
                case (int)CMOSFUNC.SuperStock:
                    // Sets bit 4 and keeps the rest; BitArray.CopyTo into an int packs index 0
                    // into the lowest bit, so 0x21 becomes 0x31.
                    val = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitVal = new BitArray(new Byte[] { val });
                    BitVal[4] = true;
                    int[] ints = new int[1];
                    BitVal.CopyTo(ints, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, ints[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNC.Turbo_Core:
                    // Clears bits 0 and 6, sets bits 2 and 4, copies ValueToSet > 0 into bits 1
                    // and 5 and keeps bits 3 and 7: 0x00 with ValueToSet 1 becomes 0x36, and 0xFF
                    // with 0 becomes 0x9C.
                    val = (Byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitVal = new BitArray(new Byte[] { val });
                    BitVal[0] = false;
                    BitVal[1] = ValueToSet > 0;
                    BitVal[2] = true;
                    BitVal[4] = true;
                    BitVal[5] = ValueToSet > 0;
                    BitVal[6] = false;
                    ints = new int[1];
                    BitVal.CopyTo(ints, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, ints[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }

            return;
        }

        /// <summary>
        /// Takes a list position, normally one picked from getVolCount's strings, and writes the
        /// matching value for item Vol. Mailbox voltages pass the list value to a converter such as
        /// setVol1 or setVolOffset, while device registers receive the raw byte from the ToSMBVal
        /// list at the same position. pos is not range checked, so an index outside the list throws
        /// before anything is written. Each case acts only when its label is non-empty.
        /// </summary>
        public override void setVol(int Vol,int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE1) != "")
                    {
                        // Sets the SVID value, then writes three registers of device 0x8A, the
                        // last being VCCINToSMBVal at the same position: position 600, value
                        // 180000, writes 131.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite(0x8A, 0xD4, 0x21);  // VCCIN LIMIT
                        Class_MSISMBService.ByteWrite(0x8A, 0xD6, 0x03);  // VCCIN VALUE
                        Class_MSISMBService.ByteWrite(0x8A, 0xDA, VCCINToSMBVal[pos]);  // VCCIN VALUE
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE3) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    // The raw byte comes from vt.Vol4ToSMBVal, so position 35 writes 0 and
                    // position 0 writes 163.
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE4) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.Vol4ToSMBVal[pos]);

                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE5) != "")
                    {
                        int pos1 = 0;
                        // Reads the current position, then walks toward pos in steps of at most
                        // five positions, writing at each stop: from 20 to 32 the writes are 25,
                        // 30 and 32, from 32 to 20 they are 27, 22 and 20. Each write sends the
                        // list value divided by 100, the reverse of getVol, so 120000 is sent as
                        // 1200. When pos equals the current position one write still happens.
                        getVol((int)SYSTEMINFOR.INFOR_VOLTAGE5, ref pos1,true);
                        if (pos >= pos1)
                        {
                            do
                            {
                                pos1 = (pos > (pos1 + 5)) ? (pos1 + 5) : pos; // Gradual change
                                pv3203.setVolReg(0x42, (int)vt.Vol5[pos1] / 100);
                            } while (pos != pos1);

                        }
                        else
                        {
                            do
                            {
                                pos1 = (pos < (pos1 - 5)) ? (pos1 - 5) : pos; // Gradual change
                                pv3203.setVolReg(0x42, (int)vt.Vol5[pos1] / 100);
                            } while (pos != pos1);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE6) != "")
                    {
                        int pos1 = 0;
                        // Same stepped walk as VOLTAGE5, for the register at 0x44 and vt.Vol6.
                        getVol((int)SYSTEMINFOR.INFOR_VOLTAGE6, ref pos1,true);
                        if (pos >= pos1)
                        {
                            do
                            {
                                pos1 = (pos > (pos1 + 5)) ? (pos1 + 5) : pos; // Gradual change
                                pv3203.setVolReg(0x44, (int)vt.Vol6[pos1] / 100);
                            } while (pos != pos1);

                        }
                        else
                        {
                            do
                            {
                                pos1 = (pos < (pos1 - 5)) ? (pos1 - 5) : pos; // Gradual change
                                pv3203.setVolReg(0x44, (int)vt.Vol6[pos1] / 100);
                            } while (pos != pos1);
                        }
                    }
                    break;
                // These reference voltage cases write the raw byte at pos to the same device and
                // register their getVol case reads, so writing the position getVol reported leaves
                // the byte unchanged.
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef4ToSMBVal[pos]);
                    break;
                // Goes through the domain 1 mailbox write, the counterpart of getGTOffset.
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    break;
                
                // Offset slots mirror getVol: OFFSET1 slot 0, OFFSET2 slot 2, OFFSET3 slot 1 and
                // OFFSET4 to 6 slots 3 to 5.
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts a list value to mailbox steps of 1/1024 with integer math: 120000 * 1024 /
        /// 10000 = 12288, plus 5, divided by 10 gives 1229, which getVCoreOffset turns back into
        /// 120000. A negative value, such as the -1 Auto entry, is sent as 0, which that getter
        /// reports as -1.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0)?0:((pos * 1024 / 10000) + 5) / 10,false);
        }

        /// <summary>
        /// Same conversion for mailbox item 0x13: 180000 gives 18432, then 1843, which
        /// getSVIDOffset converts back to 180000.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol<0)?0:((Vol * 1024 / 10000) + 5) / 10,false);
        }

        /// <summary>
        /// Same conversion into domain 2, the value getRingOffset reads back.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion into domain 1, the value getGTOffset reads back.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// An offset of 0 is sent as 0; any other goes through the same rounding, so 5000 becomes
        /// 51 (5000 * 1024 / 10000 = 512, plus 5, divided by 10), which getVolOffset reads back as
        /// 5000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Returns the display label or fixed value for an item. An empty string means the item is
        /// not offered, and buildTable, getVol, setVol and the other gated calls test for it before
        /// touching hardware. Items with no case also return the empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string val = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_VENDOR:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU:
                    val = "X99";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_PKG_VENDOR:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_PACKAGE:
                    val = "X99";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_VENDOR:
                    val = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR:
                    val = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.INFOR_PLLOVERRIDETYPE:
                    break;
                case (int)SYSTEMINFOR.INFOR_RING_RATIO:
                    // The ring ratio label depends on vt.RingRatio being built and ending in 80,
                    // and the indexer throws on an empty list; the CPU ratio label disappears when
                    // more than 8 cores are cached and CPU.BoolKsku returns false, so with
                    // m_CoreNo still 0 it shows.
                    val = (vt.RingRatio[vt.RingRatio.Count-1] == 80)?"Ring Ratio":"";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO:
                    val = (this.m_CoreNo > 8 && !CPU.BoolKsku()) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.INFOR_GPU_FREQ:
                    break;
                case (int)SYSTEMINFOR.INFOR_BASE_CLOCK:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_BCLOCK_VALUE:
                    val = "100";
                    break;
                case (int)SYSTEMINFOR.INFOR_FSB:
                    val = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO_OD:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_BASE_CLOCK_OD:
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE1:
                    val = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE2:
                    val = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE3:
                    val = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE4:
                    val = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE5:
                    val = "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE6:
                    val = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_VOLTAGE:
                    val = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE:
                    val = "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE2:
                    val = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE3:
                    val = "DRAM VREF CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE4:
                    val = "DRAM VREF CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE5:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE6:
                    val = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_REFVOLTAGE7:
                    val = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET1:
                    val = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET2:
                    val = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET3:
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET4:
                    val = "SA Voltage Offset";  
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET5:
                    // The OFFSET5 label appears only when m_CPUName contains the substring tested
                    // here, so getVol and setVol skip that item for other CPU names.
                    val = (m_CPUName.Contains("Broadwell"))?"IO Analog Voltage Offset":"";  
                    break;
                case (int)SYSTEMINFOR.INFOR_VOLTAGE_OFFSET6:
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL1:
                    val = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL2:
                    val = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL3:
                    val = "DRAM CH_A/B Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL4:
                    val = "DRAM CH_C/D Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL5:
                    val = "DRAM VPP CH_A/B Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL6:
                    val = "DRAM VPP CH_C/D Voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_HW_VOL7:
                    break;
                case (int)SYSTEMINFOR.INFOR_FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN1_CONTROL:
                    val = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN2_CONTROL:
                    val = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1_CONTROL:
                    val = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2_CONTROL:
                    val = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3_CONTROL:
                    val = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4_CONTROL:
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_1:
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_2:
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_3:
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_4:
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_5:
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_6:
                    break;
                case (int)SYSTEMINFOR.INFOR_FEATURE1:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_FEATURE2:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_FEATURE3:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_PHASE_MODE:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_CPU:
                    val =  "CPU";
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_SYSTEM:
                    val = "System";
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_NB:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.INFOR_TEMP_NIC:
                    val = "Killer";
                    break;
                case (int)SYSTEMINFOR.INFOR_FEATURE4:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_NEW_BIOS:
                        // NEW_BIOS is bit 7 of get_NewBios and LOW_BIOS bit 6 of get_NewFlag, each
                        // reported as "1" or the empty string: 0x80 and 0x40 respectively give
                        // "1".
                        byte a0 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        a0 >>= 7;
                        val = a0 == 1 ? "1":"";
                    break;
                case (int)SYSTEMINFOR.INFOR_LOW_BIOS:
                        byte a2 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        a2 &= 0x40;
                        a2 >>= 6;
                    val = a2 == 1 ? "1":"";
                    break;
            }

            return val;
        }

        /// <summary>
        /// Passes the shared slTemp list by ref, so GetBIOS and GetBIOSB see each other's changes
        /// to it.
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
        /// Works on the caller's timing list instead of slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem,string number="",string Question="")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number,Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write) ;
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
        /// <summary>
        /// Mode codes stored by setGPMode and matched in runGPMode; LiteBalance and Speed follow
        /// ENHANCE as 18400001 and 18400002.
        /// </summary>
        public enum GPMODE
        {
            ENHANCE = 18400000,
            LiteBalance,
            Speed
        }
        /// <summary>
        /// Keys for DefaultValue: each member is cast to int and used as the list index, and the
        /// members after Fan1Control count up by one from it.
        /// </summary>
        public enum FanDefaultValue
        {
            Fan1Control = 18300000,
            Fan2Control,
            SYSFan1Control,
            SYSFan2Control,
            SYSFan3Control,
            Fan1Temp2Speed,
            Fan1Temp2HyStart,
            Fan1Temp2HyEnd,
            Fan1Temp2FullSpeed,
            Fan1Temp2Start,
            Fan1Temp2Low,
            Fan1Temp2High,
            Fan1Temp2Full,
            Fan2Temp2Speed,
            Fan2Temp2HyStart,
            Fan2Temp2HyEnd,
            Fan2Temp2FullSpeed,
            Fan2Temp2Start,
            Fan2Temp2Low,
            Fan2Temp2High,
            Fan2Temp2Full,
            SYSFan1Temp2Speed,
            SYSFan1Temp2HyStart,
            SYSFan1Temp2HyEnd,
            SYSFan1Temp2FullSpeed,
            SYSFan1Temp2Start,
            SYSFan1Temp2Low,
            SYSFan1Temp2High,
            SYSFan1Temp2Full,
            SYSFan2Temp2Speed,
            SYSFan2Temp2HyStart,
            SYSFan2Temp2HyEnd,
            SYSFan2Temp2FullSpeed,
            SYSFan2Temp2Start,
            SYSFan2Temp2Low,
            SYSFan2Temp2High,
            SYSFan2Temp2Full,
            SYSFan3Temp2Speed,
            SYSFan3Temp2HyStart,
            SYSFan3Temp2HyEnd,
            SYSFan3Temp2FullSpeed,
            SYSFan3Temp2Start,
            SYSFan3Temp2Low,
            SYSFan3Temp2High,
            SYSFan3Temp2Full,
            Fan2Mode
        }
    }
}
