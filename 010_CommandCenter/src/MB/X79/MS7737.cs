/*
 * Implements the Mainboard contract for one X79 board by passing each request to a service object.
 * The SMB service reads and writes the voltage register codes, the Super I/O service handles fans,
 * temperatures and GPIO, and the comm service handles CMOS bytes, I/O ports and PCI configuration
 * reads. The uP1618 helper handles the core and system agent rails. Each selectable voltage is a
 * pair of parallel lists filled by buildTable: a value list in units of 1e-5 V and a register-code
 * list. getVolCount formats the values, getVol maps a code read back to a position, and setVol
 * writes the code at a chosen position. SystemInfor is the capability table, and most hardware
 * reads and writes are skipped when it returns an empty label for a DynamicTable id. Getters keep
 * their last reading in a field and only touch hardware when bHWAction is true, so the constructor
 * must finish before any other member is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace CommandCenter.MB.X79
{
    /// <summary>
    /// Board object for one X79 mainboard. Each override either returns a cached reading or reaches
    /// hardware through the service objects created in the constructor. No member below is meant to
    /// run before construction completes.
    /// </summary>
    class MS7737 : Mainboard
    {

        /// <summary>
        /// Device addresses and register indexes for the board's devices. Several names share a
        /// value (VOL1_SLV, VOL2_SLV and CPU_PHASE are all 0x8A), so casting a number back to a
        /// name gives no single answer. getVol and setVol repeat the VOL3 to VOL6 and REFVOL1 to
        /// REFVOL10 pairs as literals, for example 0x28 with 0x03 for the DDR CH_A/B rail. Any
        /// change here must be made in both places.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,	//210     
            VOL1_SLV = 0x8A,	//138    
            VOL1_PORT = 0xFF,	//255  
            VOL2_SLV = 0x8A,	//138    
            VOL2_PORT = 0xFF,	//255 
            VOL3_SLV = 0x28,	//40    
            VOL3_PORT = 0x03,	//3  
            VOL4_SLV = 0x20,	//32     
            VOL4_PORT = 0x03,	//3 
            VOL5_SLV = 0x26,	//38     
            VOL5_PORT = 0x03,	//3  
            VOL6_SLV = 0x22,	//34     
            VOL6_PORT = 0x03,	//3 
            REFVOL1_SLV = 0x26,	//38     
            REFVOL1_PORT = 0x01,	//1 
            REFVOL2_SLV = 0x26,	//38     
            REFVOL2_PORT = 0x02,	//2 
            REFVOL3_SLV = 0x20,	//32     
            REFVOL3_PORT = 0x01,	//1 
            REFVOL4_SLV = 0x20,	//32     
            REFVOL4_PORT = 0x02,	//2 
            REFVOL5_SLV = 0x28,	//40     
            REFVOL5_PORT = 0x01,	//1 
            REFVOL6_SLV = 0x28,	//40     
            REFVOL6_PORT = 0x02,	//2 
            REFVOL7_SLV = 0x2A,	//42     
            REFVOL7_PORT = 0x01,	//1 
            REFVOL8_SLV = 0x2A,	//42     
            REFVOL8_PORT = 0x02,	//2 
            REFVOL9_SLV = 0x24,	//36     
            REFVOL9_PORT = 0x01,	//1 
            REFVOL10_SLV = 0x24,	//36     
            REFVOL10_PORT = 0x02,	//2
            /// <summary>
            /// 0x8A is also the literal address passed in every uP1618 call in this class: the core
            /// offset read, the system agent read and write, the auto-phase check and the phase
            /// setter.
            /// </summary>
            CPU_PHASE = 0x8A,	//138
            POWER_METER = 0x5C,	//92
            LED = 0x32,	//50     
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 are the members handed to code by name; the constructor
            /// casts them to bytes for the comm service.
            /// </summary>
            HW_MONITOR2 = 0x5C,	//92       
            HW_MONITOR3 = 0x5A,	//90     
            POWERGEN = 0x00,	//0     
            GENIE4155 = 0x1C,	//28     
        }

        /// <summary>
        /// Ten consecutive codes, from 0x11 for DrMOS1 up to 0x1A for DrMOS10, one per sensor in
        /// order.
        /// </summary>
        private enum DRMOSTEMP : int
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
        }

        /// <summary>
        /// Channel ids passed to getPowerCardValue. The amp and watt formulas apply a different
        /// gain and offset to V1, V2 and V3, so the ids must stay matched to those formulas.
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Warning limits in the same units as the voltage lists, 1e-5 V, so 145000 is 1.45 V. The
        /// FSB limits are compared directly with FSB list entries. All voltage lower limits are 0,
        /// so for the main rails only the upper limit can raise a warning.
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
            /// <summary>
            /// The single Vref limit pair covers all eight CA and DQ Vref ids in IsWarningLevel and
            /// getWarningLevel.
            /// </summary>
            RefVol_Upper = 80000,
            RefVol_Lower = 0,
        }

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Cached rail values in 1e-5 V. getVol writes them only when called with bHWAction true
        /// and a labelled id; otherwise it returns them unchanged. They start at 0.
        /// </summary>
        private Int64 m_Vol1;
        private Int64 m_Vol2;
        private Int64 m_Vol3;
        private Int64 m_Vol4;
        private Int64 m_Vol5;
        private Int64 m_Vol6;
        /// <summary>
        /// Cached Vref and PCH values, taken from the value list at the position of the register
        /// code read back. Units are 1e-5 V, like the rails above.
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
        /// Stored already multiplied by 100000, so the shared divide at the end of getVol returns
        /// the plain product.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw Super I/O readings, doubled for the DRAM and CPU PLL inputs. getVol multiplies them
        /// by 100 and then divides by 100000, a net divide by 1000.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;

        /// <summary>
        /// LED caches for getPhaseLED. A true flag makes getPhaseLED report false, so these hold
        /// the inverse of what the caller sees.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        #region API
        /// <summary>
        /// Settings file used to record which of fans 3 to 5 were set to temperature control.
        /// setFanTempControl writes the DefaultFanMode entries and GetDefaultFanMode reads them
        /// back.
        /// </summary>
        private CommandCenter.Class.Class_INI read_INI = null;
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Helper built on the SMB and Super I/O services. It fills the core and system agent
        /// voltage tables and performs the reads and writes that use address 0x8A.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;
        #endregion

        #region HW Monitor
        /// <summary>
        /// Sensor caches refreshed only when the matching getter runs with bHWAction true;
        /// otherwise the last reading is returned, or 0 before the first one.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper: whichever last ran with bHWAction true
        /// decides what both return. getCPUCoreFreq reads it without refreshing it.
        /// </summary>
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Core count used by the per-core ratio, temperature and turbo calls. It stays 0 until
        /// getCPUCoreAndThreadNumber runs, and those calls pass on whatever value it holds.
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

        /// <summary>
        /// Power meter values, read by the getters below and clamped at 0 on the way out.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// m_Phase1 packs the auto flag into bit 4 and the phase count into the low nibble, as
        /// built by getPhase1. The others hold 0 or 1 from getPhase2 to getPhase6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        #endregion

        #region Mode and System List
        /// <summary>
        /// 0 is Optimum, 1 Performance and 2 Power Saving, as handled by runGPMode. setGPMode
        /// stores any value without a check, and runGPMode ignores values it has no case for.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// Option lists filled by buildTable and copied out by getVolCount. csFanThreshold holds
        /// "100 rpm" to "5000 rpm", csFanCtl holds the duty labels 100, 75, 50 and 25, and csPhase1
        /// and csPhase2To6 hold Auto and Disable.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists built once by the constructor. apsconfig is passed unchanged to the uP1618
        /// auto-phase check and phase setter.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit adds five entries of 1000 rpm. getFanLimit and setFanLimit
        /// index it directly with ids 0 to 4.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by the Super I/O service in the constructor. Index 0 is the default fan-mode
        /// byte, 1 to 12 hold start duty, full duty, low temperature and high temperature for the
        /// first three fans, and 13 to 15 hold their default control positions.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// hw1 defaults. Positions 0 and 1 are read by getDefaultFanControl for system fans 3 and
        /// 4.
        /// </summary>
        private List<int> hw1DefaultValue = new List<int>();
        private List<int> hw3DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the core ratio and frequency fallbacks clear and then refill from a
        /// fresh turbo-limit read.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to the BIOS data service from both GetBIOS and GetBIOSB, so whatever
        /// the service leaves in it carries over between calls.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        private string sCPUID = "";
        private string sMarketName = "";
        private string sCPUName = "";
        /// <summary>
        /// Set in the constructor from the CPU name and read by buildVolTable5. When true, every
        /// CPU I/O table value is 5000 lower, which is 0.05 V.
        /// </summary>
        private bool bIvyBridge_E = false;
        #endregion

        /// <summary>
        /// vtt holds the table position read back for the rail whose label contains VTT, and vttVol
        /// holds that rail's id. -1 in either means none was found, and runGPMode then leaves the
        /// rail alone.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        /// <summary>
        /// Builds everything in dependency order. The comm service comes first because the CPU
        /// object and DDR timing take it. The CPU name is read before bIvyBridge_E is computed, and
        /// bIvyBridge_E is set before buildTable, whose CPU I/O table reads it. The VTT position is
        /// read only after the tables exist.
        /// </summary>
        public MS7737(string _sMB)
        {
            sMB = _sMB;

            // The two hardware monitor addresses from DEVICE_SLAVE_ADDRESS are passed in here as
            // bytes, together with fixed platform arguments.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "X79", 1, 1, 0, 0, 0,
                (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 8);

            // Fixed settings path. Every IniWriteValue and IniReadValue for the DefaultFanMode
            // section goes to this file.
            read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("IDT9FGL1216", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            // The CPU object supplies the GPU ratio, CPU ratio and FSB table builders that
            // buildTable calls, so it must exist before the table loop below.
            this.CPU = new CommandCenter.CPU.Intel.SandyBridgeCPU_EP.SandyBridgeCPU_EP(Class_PELRAVELCommService, Class_MSICPUService);
            // DDR timing gets the same comm, SMB, Super I/O and BIOS services, so timing reads and
            // writes share this board's hardware access. Its range building is left to
            // DelayLoading.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(129, 0), 8, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // Fills sCPUID, sMarketName and sCPUName through ref arguments. Only the third is
            // tested, on the next line.
            Class_MSICPUService.getCPUInfo_Name(ref sCPUID, ref sMarketName, ref sCPUName);
            // IndexOf returns -1 when the text is absent, so any name that contains the Ivy
            // Bridge-E string sets the flag.
            bIvyBridge_E = sCPUName.IndexOf("Intel Ivy Bridge-E") != (-1);
            // Calls buildTable once for each integer from 0 to 60 on the thread pool, in no fixed
            // order. Parallel.For returns only after every call has finished, so the lists are
            // complete before the code below reads them.
            System.Threading.Tasks.Parallel.For(0, 61, (i) => { this.buildTable(i); });

            //Save vtt voltage index,type,value
            for(int i =7;i<=12;i++)
            {
                // Looks for a rail whose label contains VTT, ignoring case. If several match, the
                // later one overwrites vtt and vttVol, so the last match wins.
                if (SystemInfor(i,0).ToUpper().IndexOf("VTT")>-1)
                {
                    // getVol with bHWAction true reads the rail and writes its table position into
                    // vtt through pos1. runGPMode later writes that position back.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // The phase byte lists must exist before checkCPUAutoPhase or setPhase1 pass apsconfig
            // on.
            buildPhaseLimit();
            buildPhaseConfig();
            // Default fan values are read once here. getDefaultFanControl,
            // getDefaultFanTempControl and GetDefaultFanMode index these lists by fixed position
            // and assume they are long enough.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
            sCPU = "X79";
        }

        /// <summary>
        /// Runs the DDR timing range build that the constructor leaves out, on whatever schedule
        /// the caller chooses.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// The board version defaults to 1 when only the id is given. Both values are only stored
        /// here and returned by the two getters below.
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
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Three configuration bytes, passed in this order to the uP1618 calls for auto-phase and
        /// phase setting.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends rather than resets, so each call adds another five entries of 1000 rpm.
        /// getFanLimit and setFanLimit need at least one call first, or indexing throws
        /// ArgumentOutOfRangeException.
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
        /// fanid is a zero-based list index from 0 to 4, not a DynamicTable id.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites an existing entry only. An index past the entries added by initFanLimit
        /// throws rather than growing the list.
        /// </summary>
        public override void setFanLimit(int fanid,int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Pure pass-through: DDR timing fills the caller's item and DIMM lists by reference.
        /// </summary>
        public override void GetTimingRange(int Timing ,ref List<string> csItem, ref List<byte> bDIMM)
        {
            ddrtiming.GetRange(Timing, ref csItem , ref bDIMM);
        }

        /// <summary>
        /// Uses the X79-specific getter of DDR timing. The channel defaults to 0 when not given.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sValue = "";
            sValue = ddrtiming.GetValueX79(Timing, Channel);
            return sValue;
        }

        /// <summary>
        /// Selects the channel inside DDR timing. Later timing calls depend on this state, not on
        /// anything kept here.
        /// </summary>
        public override void SetChannel(Int32 iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(Int32 Timing, String value, Int32 Channel = 0)
        {
            ddrtiming.SetValueX79(Timing, value, Channel);
        }

        /// <summary>
        /// Returns the DDR timing record for the given address without looking at it.
        /// </summary>
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads a six-bit ratio field through PCI configuration space and turns it into MHz using
        /// the given base clock. ratio receives the raw field.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio,double blck)
        {
            int fpo = 0;
            while (true)
            {
                // Writing a dword to port 0xCF8 and reading 0xCFC is the standard PCI
                // configuration address and data mechanism. The address written selects the
                // register whose value comes back on the data port.
                Class_PELRAVELCommService.writeIOPortByDWORD(0x0CF8, 0x80FF5198);
                fpo = Class_PELRAVELCommService.readIOPort(0x0CFC);
                // Only the low six bits are kept. The value 0x3F is treated as not ready, and the
                // loop waits and asks again with no retry limit, so the call blocks until a
                // smaller value appears.
                fpo &= 0x3f;
                if (fpo < 0x3f)
                {
                    break;
                }
                // Joining the current thread with a timeout simply blocks it for 100 ms, the same
                // as a sleep.
                System.Threading.Thread.CurrentThread.Join(100);
            }
            // ratio gets the raw field before any scaling, so callers see the multiplier rather
            // than the frequency.
            ratio = fpo;
            // Worked example: field 12 at blck 100 gives (12*13333+5)*100/10000 = 1600.01,
            // truncated to 1600. Field 6 gives 800.03, truncated to 800.
            fpo = (int)Convert.ToDouble((fpo * 13333 + 5) * blck / 10000);
            //MHz
            if (fpo == 799) fpo = 800;
            if (fpo == 1599) fpo = 1600;
            if (fpo == 2399) fpo = 2400;
            return fpo;
        }

        /// <summary>
        /// Truncates the base clock and the cached multiplier to int before multiplying, so 100.4
        /// MHz and 33.0 give 3300. The multiplier is not re-read here.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int nCPUCoreFrequency = (int)this.getCPUClock() * (int)this.getCPUMutilper(false);
            return nCPUCoreFrequency;
        }

        /// <summary>
        /// Returns the shared cache. Only a call with bHWAction true replaces it with the current
        /// multiplier from the CPU service.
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
        /// Converts the configuration value read by readPCICFG straight to int, with no masking.
        /// </summary>
        public override int getCPUBIOSsetMutilper()
        {
            int CPUBIOSMutiler = (int)Convert.ToDouble(Class_PELRAVELCommService.readPCICFG(0xFF, 0x0A, 0, 0xD8));
            return CPUBIOSMutiler;
        }

        /// <summary>
        /// Looks up the service's stored default under the key GetCPUsetMutilper. The local starts
        /// at 0, so 0 comes back if the service leaves it untouched.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float CPUDefaultMutiler = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref CPUDefaultMutiler);
            return CPUDefaultMutiler;
        }

        /// <summary>
        /// Writes into the same cache as getCPUMutilper, so after a hardware call here
        /// getCPUMutilper returns the set value, not the current one.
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
        /// The service fills the caller's list for the given core count. Nothing is cached here.
        /// </summary>
        public override void getCPUCoreSetMutilper(int iCoreNo, ref List<int> CPUCorSetMutilper)
        {
            Class_MSICPUService.GetCoreRatioMutilper(iCoreNo, ref CPUCorSetMutilper);
        }

        /// <summary>
        /// Refreshes the core count, then asks for one default per core under keys numbered from 1,
        /// so core index 0 uses Core1Raiolimit. Each value is appended to the caller's list, which
        /// is not cleared first.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float dValue = 0;
            // These locals hide the fields of the same name, but getCPUCoreAndThreadNumber still
            // updates the fields as a side effect.
            int m_CoreNo, m_ThreadNo;
            m_CoreNo = m_ThreadNo = 0;
            this.getCPUCoreAndThreadNumber(ref m_CoreNo, ref m_ThreadNo, false);
            // If the service reports 0 cores, no keys are requested and the list is left as passed
            // in.
            for (int idx = 0; idx < m_CoreNo; idx++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", idx+1), ref dValue);
                value.Add(dValue);
            }
        }

        /// <summary>
        /// Ignores bHWAction and asks the service every time. It then stores the counts in the
        /// fields used by the per-core methods.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached core count, so the list size follows the last getCPUCoreAndThreadNumber
        /// call.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return this.Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// The service fills TurboRatioLimit per core and reports the non-turbo ratio through a ref
        /// int. That ratio is returned cast to uint. bHWAction is passed on to decide whether
        /// hardware is read.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true , bool bHWAction = false)
        {
            int nLongNoTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref nLongNoTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)nLongNoTurboRatio;
        }

        /// <summary>
        /// Default turbo ratios for the cached core count, filled into the caller's list.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        /// <summary>
        /// Both clock getters pass straight through to the clock service created for the
        /// IDT9FGL1216 generator.
        /// </summary>
        public override double GetCurrentBaseClock()
        {
            return (Class_PELRAVELClockService.GetCurrentBaseClock());
        }

        public override double GetCurrentFrequency()
        {
            return (Class_PELRAVELClockService.GetCurrentFrequency());
        }

        /// <summary>
        /// Prefers the clock service's live per-core ratios. When it returns an empty list or a
        /// negative first entry, the method rebuilds the list from the turbo ratio limits, read
        /// fresh from hardware.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> dCurrentCoreRatio = new List<double>();
            dCurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // A negative first entry is treated the same as an empty list: both trigger the
            // turbo-limit fallback.
            if (dCurrentCoreRatio.Count == 0 || dCurrentCoreRatio[0] < 0)
            {
                dCurrentCoreRatio.Clear();
                TurboRatio.Clear();
                // bHWAction true forces a hardware read of the turbo limits into the shared
                // TurboRatio list, which is cleared first.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) dCurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) dCurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) dCurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) dCurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) dCurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) dCurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) dCurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) dCurrentCoreRatio.Add(TurboRatio[7]);
                if (iCoreNo > 8) dCurrentCoreRatio.Add(TurboRatio[8]);
                if (iCoreNo > 9) dCurrentCoreRatio.Add(TurboRatio[9]);
                if (iCoreNo > 10) dCurrentCoreRatio.Add(TurboRatio[10]);
                if (iCoreNo > 11) dCurrentCoreRatio.Add(TurboRatio[11]);
                if (TurboRatio.Count > 12) dCurrentCoreRatio.Add(TurboRatio[12]);
                if (iCoreNo > 13) dCurrentCoreRatio.Add(TurboRatio[13]);
                if (iCoreNo > 14) dCurrentCoreRatio.Add(TurboRatio[14]);
                if (iCoreNo > 15) dCurrentCoreRatio.Add(TurboRatio[15]);
            }
            return dCurrentCoreRatio;
        }
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each limit is multiplied by the base clock:
        /// ratio 35 at 100 MHz gives 3500.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> dCurrentCoreFrequency = new List<double>();
            dCurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            // An empty list or a negative first entry switches to the turbo-limit path below.
            if (dCurrentCoreFrequency.Count == 0 || dCurrentCoreFrequency[0] < 0)
            {
                dCurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // getCPUClock reads the clock service on every call whatever its flag, so each
                // product here uses a fresh clock reading.
                if (iCoreNo > 0) dCurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) dCurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) dCurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) dCurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) dCurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) dCurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) dCurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) dCurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock(false));
                if (iCoreNo > 8) dCurrentCoreFrequency.Add(TurboRatio[8] * getCPUClock(false));
                if (iCoreNo > 9) dCurrentCoreFrequency.Add(TurboRatio[9] * getCPUClock(false));
                if (iCoreNo > 10) dCurrentCoreFrequency.Add(TurboRatio[10] * getCPUClock(false));
                if (iCoreNo > 11) dCurrentCoreFrequency.Add(TurboRatio[11] * getCPUClock(false));
                if (iCoreNo > 12) dCurrentCoreFrequency.Add(TurboRatio[12] * getCPUClock(false));
                if (iCoreNo > 13) dCurrentCoreFrequency.Add(TurboRatio[13] * getCPUClock(false));
                if (iCoreNo > 14) dCurrentCoreFrequency.Add(TurboRatio[14] * getCPUClock(false));
                if (iCoreNo > 15) dCurrentCoreFrequency.Add(TurboRatio[15] * getCPUClock(false));
            }
            return dCurrentCoreFrequency;
        }

        /// <summary>
        /// Always 0 on this board, so setVol1 subtracts nothing for this term.
        /// </summary>
        public override Int64 checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Always 0 here, so getVol reports the core voltage as the uP1618 offset alone, and
        /// setVol1 sends the table value unchanged.
        /// </summary>
        public override Int64 getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads the core offset at 0x8A, register argument 0x00, through the uP1618 helper.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            return uP1618.getVCoreOffset(0x8A, 0x00);
        }

        /// <summary>
        /// Always 0 on this board.
        /// </summary>
        public override Int64 checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns a cached temperature for the id. With bHWAction true it first refreshes the
        /// cache, but only when SystemInfor gives the id a label. Ids with no case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iret = 0;

            switch (Temp)
            {
                case (int)DynamicTable._nCPU_Tempereature:
                    // The CPU reading is getCPUCoreTempTjmax minus getCPUCoreTemp, for example 100
                    // - 62 = 38.
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nCPU_Tempereature, 0) != "")
                            m_CPUTemp = this.Class_MSICPUService.getCPUCoreTempTjmax() - this.Class_MSICPUService.getCPUCoreTemp();

                    iret = m_CPUTemp;
                    break;

                case (int)DynamicTable._nSystem_Tempereature:
                    // The system reading comes from hw_GetTemperature with 0x76, the same byte
                    // setAutoFan passes twice.
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nSystem_Tempereature, 0) != "")
                            m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    iret = m_SYSTemp;
                    break;

                // No sensor is read for this id; it always returns 0.
                case (int)DynamicTable._nNB_Temperature:
                    iret = 0;
                    break;

                // Both fan-adjust cases skip the cache and the label check and query the CPU
                // service on every call.
                case (int)DynamicTable.CPUCoreTemp:           //for Adjust Fan
                    iret = Class_MSICPUService.getCPUCoreTemp();
                    break;

                case (int)DynamicTable.DigitalCPUTemp:		//for Adjust Fan
                    iret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case (int)DynamicTable._nMosTemp1:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp1, 0) != "")
                            m_MOSTemp1 = 20;
                    iret = m_MOSTemp1;
                    break;

                case (int)DynamicTable._nMosTemp2:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp2, 0) != "")
                            m_MOSTemp2 = 25;
                    iret = m_MOSTemp2;
                    break;

                case (int)DynamicTable._nMosTemp3:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp3, 0) != "")
                            m_MOSTemp3 = 30;
                    iret = m_MOSTemp3;
                    break;

                case (int)DynamicTable._nMosTemp4:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp4, 0) != "")
                            m_MOSTemp4 = 35;
                    iret = m_MOSTemp4;
                    break;

                case (int)DynamicTable._nMosTemp5:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp5, 0) != "")
                            m_MOSTemp5 = 40;
                    iret = m_MOSTemp5;
                    break;

                case (int)DynamicTable._nMosTemp6:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp6, 0) != "")
                            m_MOSTemp6 = 45;
                    iret = m_MOSTemp6;
                    break;

                case (int)DynamicTable._nMosTemp7:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp7, 0) != "")
                            m_MOSTemp7 = 50;
                    iret = m_MOSTemp7;
                    break;

                case (int)DynamicTable._nMosTemp8:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp8, 0) != "")
                            m_MOSTemp8 = 55;
                    iret = m_MOSTemp8;
                    break;

                case (int)DynamicTable._nMosTemp9:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp9, 0) != "")
                            m_MOSTemp9 = 60;
                    iret = m_MOSTemp9;
                    break;

                case (int)DynamicTable._nMosTemp10:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nMosTemp10, 0) != "")
                            m_MOSTemp10 = 65;
                    iret = m_MOSTemp10;
                    break;
            }
            return iret;
        }

        /// <summary>
        /// Fills csItem with display strings for the id's option list and returns the count for the
        /// numeric lists. csItem is cleared first, so the caller's old contents are lost.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clearing here means every case fills an empty list, and an unknown id returns an
            // empty list with 0.
            csItem.Clear();
            int iRet = 0, iIdx;
            string sVol;
            switch (Vol)
            {
                case (int)DynamicTable._nGPU_Clock:
                    // GPU ratios are shown with one decimal, for example 22 becomes "22.0".
                    iRet = (int)vt.GPURatio.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0}", vt.GPURatio[iIdx]);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;
                // iRet stays 0 for this case and for the fan and phase cases below, so for them
                // the caller must take the size from csItem.Count.
                case (int)DynamicTable._num_PLL_Voltage:
                    for (iIdx = 0; iIdx < vt.PLLOverride.Count(); iIdx++)
                    {
                        csItem.Insert(iIdx, vt.PLLOverride[iIdx]);
                    }
                    break;
                case (int)DynamicTable._nMultiplier:
                    iRet = (int)vt.Multiplier.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0}", vt.Multiplier[iIdx]);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;
                case (int)DynamicTable._nFSB:
                    iRet = (int)vt.FSB.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0}", vt.FSB[iIdx]);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;
                case ((int)DynamicTable._num_CPU_Core_Voltage):
                    iRet = (int)vt.Vol1.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        // -1 marks the Auto entry. The format string "Auto" ignores its argument.
                        // Other values are in 1e-5 V, so 105000 is shown as "1.0500".
                        if (vt.Vol1[iIdx] == -1)
                            sVol = String.Format("Auto", vt.Vol1[iIdx] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol1[iIdx] / 100000.0);
                        // Inserting at the current end of a list that was just cleared works the
                        // same as Add.
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_System_Agent_Voltage):
                    iRet = (int)vt.Vol2.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        if (vt.Vol2[iIdx] == -1)
                            sVol = String.Format("Auto", vt.Vol2[iIdx] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol2[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHA_CHB_Voltage):
                    iRet = (int)vt.Vol3.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        if (vt.Vol3[iIdx] == -1)
                            sVol = String.Format("Auto", vt.Vol3[iIdx] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol3[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHC_CHD_Voltage):
                    iRet = (int)vt.Vol4.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        if (vt.Vol4[iIdx] == -1)
                            sVol = String.Format("Auto", vt.Vol4[iIdx] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol4[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_CPU_IO_Voltage):
                    iRet = (int)vt.Vol5.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        if (vt.Vol5[iIdx] == -1)
                            sVol = String.Format("Auto", vt.Vol5[iIdx] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol5[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_CPU_PLL_Voltage):
                    iRet = (int)vt.Vol6.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        if (vt.Vol6[iIdx] == -1)
                            sVol = String.Format("Auto", vt.Vol6[iIdx] / 100000.0);
                        else
                            sVol = String.Format("{0:0.0000}", vt.Vol6[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHA_CAVref_Voltage):
                    iRet = (int)vt.DDRRef.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        // Vref values get the same four-decimal volt format, for example 43500
                        // becomes "0.4350". These lists hold no Auto entry, so there is no -1
                        // check.
                        sVol = String.Format("{0:0.0000}", vt.DDRRef[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHB_CAVref_Voltage):
                    iRet = (int)vt.DDRRef2.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef2[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHC_CAVref_Voltage):
                    iRet = (int)vt.DDRRef3.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef3[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHD_CAVref_Voltage):
                    iRet = (int)vt.DDRRef4.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef4[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHA_DQVref_Voltage):
                    iRet = (int)vt.DDRRef5.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef5[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHB_DQVref_Voltage):
                    iRet = (int)vt.DDRRef6.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef6[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHC_DQVref_Voltage):
                    iRet = (int)vt.DDRRef7.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef7[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._num_DDR_CHD_DQVref_Voltage):
                    iRet = (int)vt.DDRRef8.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef8[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._nPCH_11_Voltage):
                    iRet = (int)vt.DDRRef9.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef9[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                case ((int)DynamicTable._nPCH_15_Voltage):
                    iRet = (int)vt.DDRRef10.Count();
                    for (iIdx = 0; iIdx < iRet; iIdx++)
                    {
                        sVol = String.Format("{0:0.0000}", vt.DDRRef10[iIdx] / 100000.0);
                        csItem.Insert(iIdx, sVol);
                    }
                    break;

                // Copies the 50 threshold labels, from "100 rpm" up to "5000 rpm".
                case (int)DynamicTable._nCPU_FAN_Control:
                    for (iIdx = 0; iIdx < csFanThreshold.Count(); iIdx++)
                        csItem.Insert(iIdx, csFanThreshold[iIdx]);
                    break;

                case (int)DynamicTable._num_Phase1_Mode_Type:
                    for (iIdx = 0; iIdx < csPhase1.Count(); iIdx++)
                        csItem.Insert(iIdx, csPhase1[iIdx]);
                    break;

                // All five phase ids share one list, which buildTable fills only for the Phase2
                // id.
                case (int)DynamicTable._num_Phase2_Mode_Type:
                case (int)DynamicTable._num_Phase3_Mode_Type:
                case (int)DynamicTable._num_Phase4_Mode_Type:
                case (int)DynamicTable._num_Phase5_Mode_Type:
                case (int)DynamicTable._num_Phase6_Mode_Type:
                    for (iIdx = 0; iIdx < csPhase2To6.Count(); iIdx++)
                        csItem.Insert(iIdx, csPhase2To6[iIdx]);
                    break;
                    
                // All fan speed ids share the four duty labels, in the same order that
                // FanControlPosToValue turns a position into a percentage.
                case (int)DynamicTable._nCPUFAN_Speed:      
                case (int)DynamicTable._nSYSTFAN1_Speed:    
                case (int)DynamicTable._nSYSTFAN2_Speed:    
                case (int)DynamicTable._nSYSTFAN3_Speed:    
                case (int)DynamicTable._nSYSTFAN4_Speed:    
                    for (iIdx = 0; iIdx < csFanCtl.Count(); iIdx++)
                        csItem.Insert(iIdx, csFanCtl[iIdx]);
                    break;
            }
            // Falls out of the switch for any id without a case, returning 0 with csItem empty.
            return iRet;
        }

        /// <summary>
        /// Ignores bHWAction and reads the clock service every time, returning its value unchanged.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double dCPUClock = 0;
            dCPUClock = Class_PELRAVELClockService.GetClockValue();
            return dCPUClock;
        }

        /// <summary>
        /// Changes the base clock either through the BIOS item or directly on the clock generator.
        /// It returns true when the BIOS route was taken.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            bool bChange = false;
            bool bCtrlByOS = false;
            double dCPUClock = Class_PELRAVELClockService.GetClockValue();
            // The Direct OC Button BIOS item forces the BIOS route whenever it reads "Enabled".
            string sMode = GetBIOS("Direct OC Button", ref bChange);
            if (sMode == "Enabled")
                bCtrlByOS = true;
            else if ((int)Convert.ToDouble(fsb) == 100 && dCPUClock != 100 || (int)Convert.ToDouble(fsb) != 100 && (int)Convert.ToDouble(dCPUClock) == 100)
                bCtrlByOS = true;
            else if ((int)Convert.ToDouble(dCPUClock) < 110 && (int)Convert.ToDouble(fsb) < 110)
                bCtrlByOS = false;
            else if ((int)Convert.ToDouble(dCPUClock) < 140 && (int)Convert.ToDouble(fsb) < 140)
                bCtrlByOS = false;
            else if ((int)Convert.ToDouble(dCPUClock) >= 140 && (int)Convert.ToDouble(fsb) >= 140)
                bCtrlByOS = false;

            // Only the first two conditions can select the BIOS route; the later branches all
            // leave it false. For example, current 100 and target 105 cross 100, so "CPU Base
            // Clock (MHz)" is set to "105.0". Current 105 and target 110 go straight to the
            // generator as 110.
            if (bCtrlByOS)
            {
                SetBIOS("CPU Base Clock (MHz)", fsb.ToString("0.0"));
            }
            else
                Class_PELRAVELClockService.SetClockValue((int)Convert.ToDouble(fsb));

            // True means the new clock was only handed to the BIOS data service; false means the
            // generator was programmed directly.
            return bCtrlByOS;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value ,SetByBios);
        }

        /// <summary>
        /// Uses the cached core count, so getCPUCoreAndThreadNumber should have run first.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Forwards the per-core ratio limits with the cached core count.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// 0xA0 selects the CPU fan in hw_GetFanSpeed; system fans 1 and 2 use 0xB0 and 0xC0.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)DynamicTable._nCPUFAN_Speed, 0) != "")
                    m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);
            // A raw 65535 is reported as 0. Any other cached reading is returned unchanged.
            return m_CPUFan == 65535 ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)DynamicTable._nSYSTFAN1_Speed, 0) != "")
                    m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 65535 ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)DynamicTable._nSYSTFAN2_Speed, 0) != "")
                    m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 65535 ? 0 : m_SYSFan2;
        }

        /// <summary>
        /// Fans 3 and 4 go through the hw1 calls with a hardware index, and fan 5 through hw3.
        /// SystemInfor gives fan 5 an empty label, so getSYSFan5 never refreshes its cache.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)DynamicTable._nSYSTFAN3_Speed, 0) != "")
                    m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((int)ExtensionMethods.MyExtensions.HardwareIndex.fan3_index);
            return m_SYSFan3 == 65535 ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)DynamicTable._nSYSTFAN4_Speed, 0) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((int)ExtensionMethods.MyExtensions.HardwareIndex.fan4_index);
            return m_SYSFan4 == 65535 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Same 65535 to 0 mapping as the other fans, applied to the cached value.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)DynamicTable._nSYSTFAN5_Speed, 0) != "")
                    m_SYSFan5 = Class_PELRAVELSuperIOService.hw3_GetFanSpeed((int)ExtensionMethods.MyExtensions.HardwareIndex.fan3_index);
            return m_SYSFan5 == 65535 ? 0 : m_SYSFan5;
        }

        /// <summary>
        /// Returns volts. Every case leaves fRet in 1e-5 V and the shared divide at the end
        /// converts it. pos1 gets the matching table position, -1 when the value or code is not in
        /// the table, and 0 when no hardware read happens.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset to 0 on entry, so callers cannot tell "no read happened" from
            // "position 0" without checking bHWAction themselves.
            pos1 = 0;
            float fRet = 0;
            byte bReg = 0;
            switch (Vol)
            {
                // GPU frequency, from a memory-mapped value and the base clock.
                case (int)DynamicTable._num_GPU_Frequency:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_GPU_Frequency, 0) != "")
                        {
                            int fpo = 0;
                            // The value read from memory address 0xFED15949 is multiplied by half
                            // the base clock. For example, 22 at 100 MHz is stored as 110000000
                            // and returned as 1100 after the final divide.
                            fpo = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // A zero clock reading falls back to 100. Otherwise the clock service
                            // is read a second time for the value used.
                            double ncpuclk = getCPUClock(true) == 0 ? 100 : getCPUClock();
                            m_GPUFrequency = fpo * (float)(ncpuclk / 2) * 100000;
                        }
                    fRet = m_GPUFrequency;
                    break;

                case ((int)DynamicTable._num_CPU_Core_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_CPU_Core_Voltage, 0) != "")
                        {
                            // The core voltage is the VID plus the uP1618 offset. The VID is 0
                            // here, so this is the offset alone.
                            m_Vol1 = getVCoreVID() + getVCoreOffset();
                            // IndexOf returns -1 when the offset is not one of the table's values.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                    fRet = m_Vol1; 
                    break;

                case ((int)DynamicTable._num_System_Agent_Voltage):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)DynamicTable._num_System_Agent_Voltage, 0) != "")
                        {
                            // The system agent value comes from the uP1618 helper at 0x8A and is
                            // looked up in the Vol2 list.
                            m_Vol2 = uP1618.getGPUVoltage(0x8A);
                            pos1 = vt.Vol2.IndexOf(m_Vol2);
                        }
                    }
                    fRet = m_Vol2;
                    break;

                case ((int)DynamicTable._num_DDR_CHA_CHB_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHA_CHB_Voltage, 0) != "")
                        {
                            // Reads the VOL3_SLV and VOL3_PORT pair, 0x28 and 0x03, the same pair
                            // setVol writes.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            // A read of 0x40 is treated as code 0. The tables have codes 65 to 70
                            // and 0 to 63, so code 64 has no entry of its own.
                            if (bReg == 0x40)
                                bReg = 0;
                            // Finds where the code sits in the code list. Code 0 is at position 6,
                            // after codes 70 down to 65, and Vol3[6] is 150000, returned as 1.5.
                            pos1 = vt.Vol3ToSMBVal.IndexOf((int)bReg);
                            // An unknown code gives -1. m_Vol3 keeps its previous value while pos1
                            // reports -1.
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    fRet = m_Vol3;
                    break;

                case ((int)DynamicTable._num_DDR_CHC_CHD_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHC_CHD_Voltage, 0) != "")
                        {
                            // The VOL4 pair, 0x20 and 0x03. The table has the same codes and
                            // values as Vol3, so code 0 is again position 6 at 1.5 V.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    fRet = m_Vol4;
                    break;

                case ((int)DynamicTable._num_CPU_IO_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_CPU_IO_Voltage, 0) != "")
                        {
                            // The VOL5 pair, 0x26 and 0x03. Here code 0 is at position 2, after
                            // codes 66 and 65, with value 105000, or 100000 on Ivy Bridge-E.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (bReg == 0x40)
                                bReg = 0;
                            // The value is taken only when the code list and value list agree in
                            // range. They are built together, so they have the same length.
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    fRet = m_Vol5;
                    break;

                case ((int)DynamicTable._num_CPU_PLL_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_CPU_PLL_Voltage, 0) != "")
                        {
                            // The VOL6 pair, 0x22 and 0x03. Code 0 is at position 4, after codes
                            // 68 to 65, with value 180000, which is 1.8 V.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x03));
                            if (bReg == 0x40)
                                bReg = 0;
                            // An unknown code leaves m_Vol6 at its last value.
                            pos1 = vt.Vol6ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    fRet = m_Vol6;
                    break;

                case ((int)DynamicTable._num_DDR_CHA_CAVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHA_CAVref_Voltage, 0) != "")
                        {
                            // REFVOL1 pair, 0x26 and 0x01. Vref codes run 63 down to 0 and then 65
                            // to 80, so code 0 sits at position 63 with 75000, or 0.75 V.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (bReg == 0x40)
                                bReg = 0;
                            // Each Vref case has its own code list, even though all eight are
                            // built with the same codes.
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    fRet = m_RefVol1;
                    break;

                case ((int)DynamicTable._num_DDR_CHB_CAVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHB_CAVref_Voltage, 0) != "")
                        {
                            // REFVOL2 pair, 0x26 and 0x02. Same code layout and values as the CH_A
                            // CA table.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    fRet = m_RefVol2;
                    break;

                case ((int)DynamicTable._num_DDR_CHC_CAVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHC_CAVref_Voltage, 0) != "")
                        {
                            // REFVOL3 pair, 0x20 and 0x01.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.DDRRef3ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                                m_RefVol3 = vt.DDRRef3[pos1];
                        }
                    fRet = m_RefVol3;
                    break;

                case ((int)DynamicTable._num_DDR_CHD_CAVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHD_CAVref_Voltage, 0) != "")
                        {
                            // REFVOL4 pair, 0x20 and 0x02.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    fRet = m_RefVol4;
                    break;

                case ((int)DynamicTable._num_DDR_CHA_DQVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHA_DQVref_Voltage, 0) != "")
                        {
                            // REFVOL5 pair, 0x28 and 0x01, on the same device as the DDR CH_A/B
                            // rail but a different register.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.DDRRef5ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    fRet = m_RefVol5;
                    break;

                case ((int)DynamicTable._num_DDR_CHB_DQVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHB_DQVref_Voltage, 0) != "")
                        {
                            // REFVOL6 pair, 0x28 and 0x02.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    fRet = m_RefVol6;
                    break;

                case ((int)DynamicTable._num_DDR_CHC_DQVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHC_DQVref_Voltage, 0) != "")
                        {
                            // REFVOL7 pair, 0x2A and 0x01.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    fRet = m_RefVol7;
                    break;

                case ((int)DynamicTable._num_DDR_CHD_DQVref_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_DDR_CHD_DQVref_Voltage, 0) != "")
                        {
                            // REFVOL8 pair, 0x2A and 0x02.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                            if (bReg == 0x40)
                                bReg = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    fRet = m_RefVol8;
                    break;

                case ((int)DynamicTable._nPCH_11_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nPCH_11_Voltage, 0) != "")
                        {
                            // REFVOL9 pair, 0x24 and 0x01. In this table code 0 is position 2,
                            // after codes 66 and 65, with 110000, or 1.1 V.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                            if (bReg == 0x40)
                                bReg = 0;
                            // The PCH 1.1 list has its own code layout, so the same code maps to a
                            // different position than in the Vref tables.
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    fRet = m_RefVol9;
                    break;

                case ((int)DynamicTable._nPCH_15_Voltage):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nPCH_15_Voltage, 0) != "")
                        {
                            // REFVOL10 pair, 0x24 and 0x02. Code 0 is position 3, after codes 67
                            // to 65, with 150000, or 1.5 V.
                            bReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                            if (bReg == 0x40)
                                bReg = 0;
                            // An unknown code leaves m_RefVol10 unchanged and reports -1.
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)bReg);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    fRet = m_RefVol10;
                    break;
                // Live Super I/O readings. The multiply by 100 here and the final divide by 100000
                // together divide the reading by 1000, so 1050 comes back as 1.05.
                case ((int)DynamicTable.System_Agent_Voltage_Real):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.System_Agent_Voltage_Real, 0) != "")
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.in14_index);
                    // pos1 stays 0 for all the live-reading cases, because they have no table.
                    fRet = m_HWVol1 * 100f;
                    break;
                case ((int)DynamicTable.DRAM_Voltage_Real):
                    // The DRAM inputs are doubled first: a reading of 750 becomes 1500 and is
                    // returned as 1.5.
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.DRAM_Voltage_Real, 0) != "")
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.in13_index) * 2;
                    fRet = m_HWVol2 * 100f;
                    break;
                case ((int)DynamicTable.DRAM_Voltage_Real2):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.DRAM_Voltage_Real2, 0) != "")
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.in10_index) * 2;
                    fRet = m_HWVol3 * 100f;
                    break;
                case ((int)DynamicTable._nPCH_11_Voltage_Real):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._nPCH_11_Voltage_Real, 0) != "")
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(((int)ExtensionMethods.MyExtensions.HardwareIndex.voltdiff0_index));
                    fRet = m_HWVol4 * 100f;
                    break;
                case ((int)DynamicTable.CPU_IO_Voltage_Real):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.CPU_IO_Voltage_Real, 0) != "")
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(((int)ExtensionMethods.MyExtensions.HardwareIndex.voltdiff1_index));
                    fRet = m_HWVol5 * 100f;
                    break;
                case ((int)DynamicTable.CPU_PLL_Voltage_Real):
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.CPU_PLL_Voltage_Real, 0) != "")
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(((int)ExtensionMethods.MyExtensions.HardwareIndex.voltdiff2_index)) * 2;
                    fRet = m_HWVol6 * 100f;
                    break;
            }
            // Ids without a case leave fRet at 0, so they return 0 with pos1 0.
            return fRet / 100000.0f;
        }

        /// <summary>
        /// Returns a table position, not a value, as a double. It returns -1 when the id has no
        /// case or the wanted entry is missing.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dRet = -1;
            switch (Vol)
            {
                case (int)DynamicTable._nMultiplier:
                    {
                        int _iMMin, _iMMax;
                        _iMMin = _iMMax = 0;
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref _iMMin, ref _iMMax);
                        // The default multiplier is the position of the CPU's minimum non-turbo
                        // ratio in the Multiplier list.
                        dRet = vt.Multiplier.IndexOf(_iMMin);
                    }
                    break;
                case ((int)DynamicTable._num_CPU_Core_Voltage):
                    int i;
                    // 120000 is 1.2 V. When the first entry is negative, the table begins with
                    // Auto, and the default is the position of -1, which is 0 if that first entry
                    // is -1.
                    Int64 dm = 120000;
                    if (vt.Vol1[0] < 0)
                        dm = -1;
                    i = vt.Vol1.IndexOf(dm);
                    dRet = (double)i;
                    break;
                case ((int)DynamicTable._num_System_Agent_Voltage):
                    // IndexOf of the first element always gives 0 for a non-empty list. An empty
                    // list throws on Vol2[0].
                    dRet = vt.Vol2.IndexOf(vt.Vol2[0]);
                    break;
                case ((int)DynamicTable._num_DDR_CHA_CHB_Voltage):
                    // The default is the position of register code 0, which a read of 0x40 also
                    // maps to. That is 6 for Vol3 and Vol4, 2 for Vol5 and 4 for Vol6.
                    dRet = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHC_CHD_Voltage):
                    dRet = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_CPU_IO_Voltage):
                    // For CPU I/O the default position 2 is 1.05 V, or 1.00 V on Ivy Bridge-E.
                    dRet = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_CPU_PLL_Voltage):
                    // For CPU PLL the default position 4 is 1.8 V.
                    dRet = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHA_CAVref_Voltage):
                    // For every Vref table the default is position 63, because codes 63 down to 0
                    // fill positions 0 to 63. Its value is 0.75 V.
                    dRet = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHB_CAVref_Voltage):
                    dRet = vt.DDRRef2ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHC_CAVref_Voltage):
                    dRet = vt.DDRRef3ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHD_CAVref_Voltage):
                    dRet = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHA_DQVref_Voltage):
                    dRet = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHB_DQVref_Voltage):
                    dRet = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHC_DQVref_Voltage):
                    dRet = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._num_DDR_CHD_DQVref_Voltage):
                    dRet = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._nPCH_11_Voltage):
                    // For PCH 1.1 the default is position 2, which is 1.1 V.
                    dRet = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case ((int)DynamicTable._nPCH_15_Voltage):
                    // For PCH 1.5 the default is position 3, which is 1.5 V.
                    dRet = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
            }
            return dRet;
        }

        /// <summary>
        /// pos indexes the value list that getVolCount displays. A value above the upper limit is a
        /// warning: Vol3 position 22 holds 174000, over 173500. Auto entries (-1) never warn,
        /// because the lower test also requires a positive value.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarningLevel = false;
            switch (Vtype)
            {
                case (int)DynamicTable._nFSB:
                    break;

                case ((int)DynamicTable._num_CPU_Core_Voltage):
                    // With a lower limit of 0, the second test (below 0 and above 0) can never
                    // pass. Only the upper limit decides.
                    if (vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper || (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        bWarningLevel = true;
                    break;
                case ((int)DynamicTable._num_System_Agent_Voltage):
                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper || (vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Lower && vt.Vol2[pos] > 0))
                        bWarningLevel = true;
                    break;
                case ((int)DynamicTable._num_DDR_CHA_CHB_Voltage):
                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper || (vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Lower && vt.Vol3[pos] > 0))
                        bWarningLevel = true;
                    break;
                case ((int)DynamicTable._num_DDR_CHC_CHD_Voltage):
                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper || (vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Lower && vt.Vol4[pos] > 0))
                        bWarningLevel = true;
                    break;
                case ((int)DynamicTable._num_CPU_IO_Voltage):
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper || (vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Lower && vt.Vol5[pos] > 0))
                        bWarningLevel = true;
                    break;
                case ((int)DynamicTable._num_CPU_PLL_Voltage):
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper || (vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Lower && vt.Vol6[pos] > 0))
                        bWarningLevel = true;
                    break;
                case ((int)DynamicTable._num_DDR_CHA_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHB_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHC_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHD_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHA_DQVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHB_DQVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHC_DQVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHD_DQVref_Voltage):
                    // All eight Vref ids read the DDRRef list, whose values are the same as the
                    // other seven. Above 80000 warns: code 66 at 80000 does not, code 67 at 82500
                    // does.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper || vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Lower)
                        bWarningLevel = true;
                    break;

            }
            return bWarningLevel;
        }

        /// <summary>
        /// Returns a position range for each id's list. minIndex is the start and maxIndex is the
        /// entry nearest the upper limit, or the FSB positions of the two limits.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int iIdx = 0;
            switch (Vtype)
            {
                case (int)DynamicTable._nFSB:

                    // Uses the position of 95 in the FSB list, or 0 when 95 is absent.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    // Uses the position of 110, or the last position when 110 is absent.
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count() - 1);
                    break;

                case ((int)DynamicTable._num_CPU_Core_Voltage):
                    Int32 _dMinVol = (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                    // Orders entries by distance from the upper limit and takes the nearest. LINQ
                    // OrderBy is stable, so on a tie the earlier entry wins. maxIndex is that
                    // entry's position, or 0 if it cannot be found again, and minIndex is always
                    // 0.
                    iIdx = (Int32)vt.Vol1.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = (vt.Vol1.IndexOf(iIdx) > -1) ? vt.Vol1.IndexOf(iIdx) : 0;
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                    minIndex = 0;
                    break;

                case ((int)DynamicTable._num_System_Agent_Voltage):
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol2_Upper;
                    iIdx = (Int32)vt.Vol2.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = (vt.Vol2.IndexOf(iIdx) > -1) ? vt.Vol2.IndexOf(iIdx) : 0;
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol2_Lower;
                    minIndex = 0;
                    break;

                case ((int)DynamicTable._num_DDR_CHA_CHB_Voltage):
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol3_Upper;
                    // Worked example: the entry nearest 173500 is 174000 at distance 500 (172500
                    // is 1000 away), so maxIndex is position 22.
                    iIdx = (Int32)vt.Vol3.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = (vt.Vol3.IndexOf(iIdx) > -1) ? vt.Vol3.IndexOf(iIdx) : 0;
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol3_Lower;
                    minIndex = 0;
                    break;

                case ((int)DynamicTable._num_DDR_CHC_CHD_Voltage):
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol4_Upper;
                    iIdx = (Int32)vt.Vol4.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = (vt.Vol4.IndexOf(iIdx) > -1) ? vt.Vol4.IndexOf(iIdx) : 0;
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol4_Lower;
                    minIndex = 0;
                    break;

                case ((int)DynamicTable._num_CPU_IO_Voltage):
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol5_Upper;
                    // Without Ivy Bridge-E, 135000 is an exact entry at position 17. On Ivy
                    // Bridge-E, 134000 and 136000 are both 1000 away, and the earlier one,
                    // position 19, wins.
                    iIdx = (Int32)vt.Vol5.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = (vt.Vol5.IndexOf(iIdx) > -1) ? vt.Vol5.IndexOf(iIdx) : 0;
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol5_Lower;
                    minIndex = 0;
                    break;

                case ((int)DynamicTable._num_CPU_PLL_Voltage):
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol6_Upper;
                    // 210000 is an exact entry, code 15 of the second segment, so maxIndex is
                    // position 19.
                    iIdx = (Int32)vt.Vol6.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = (vt.Vol6.IndexOf(iIdx) > -1) ? vt.Vol6.IndexOf(iIdx) : 0;
                    _dMinVol = (int)VOLTAGE_THRESHOLD.Vol6_Lower;
                    minIndex = 0;
                    break;
                case ((int)DynamicTable._num_DDR_CHA_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHB_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHC_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHD_CAVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHA_DQVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHB_DQVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHC_DQVref_Voltage):
                case ((int)DynamicTable._num_DDR_CHD_DQVref_Voltage):
                    _dMinVol = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
                    // 80000 is code 66, which sits at position 65 after the 64 codes from 63 to 0
                    // and code 65. That position is used for all eight Vref ids.
                    iIdx = (Int32)vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = (vt.DDRRef.IndexOf(iIdx) > -1) ? vt.DDRRef.IndexOf(iIdx) : 0;
                    _dMinVol = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of the two values after casting each to int. Squaring and taking the
        /// root gives the same result, for example 145000 and 150000 give 5000.
        /// </summary>
        private int GetVoltageDiscount(Int64 a, Int64 b)
        {
            int distance = (int)a - (int)b;
            double square = Math.Pow(distance, 2);
            double sqrt = Math.Sqrt(square);
            return (int)sqrt;
        }

        /// <summary>
        /// Divides the reading by 1000, so 1200 gives 1.2.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.hw4in13_index) / 1000.0f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.hw4in10_index) / 1000.0f;
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Halves the scale back by doubling: 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.hw4in17_index) / 1000.0f * 2;
            return m_33SensorVolt;
        }

        /// <summary>
        /// Scales by 247/47, about 5.255: 950 gives roughly 4.99.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.hw4in14_index) / 1000.0f * 247 / 47;
            return m_5SensorVolt;
        }

        /// <summary>
        /// Scales by 220/20, which is 11: 1090 gives 11.99.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)ExtensionMethods.MyExtensions.HardwareIndex.hw4in15_index) / 1000.0f * 220 / 20;
            return m_12SensorVolt;
        }

        /// <summary>
        /// The uP1618 helper fills the Vol1 list directly by reference. Its values and any Auto
        /// entry come from that helper.
        /// </summary>
        private void buildVolTable1()
        {
            uP1618.BuildVcoreTable(ref vt.Vol1);
        }

        /// <summary>
        /// The uP1618 helper fills the Vol2 list. getVol and setVol for this rail also go through
        /// the helper rather than a code list.
        /// </summary>
        private void buildVolTable2()
        {
            uP1618.BuildGPUVoltageTable(ref vt.Vol2);
        }

        /// <summary>
        /// Builds parallel lists for DDR CH_A/B: codes 70 down to 65, then 0 to 63, with a value
        /// for each. A code's position in one list is the position of its voltage in the other.
        /// </summary>
        private void buildVolTable3()
        {
            for (Int32 i = 70; i >= 65; i--)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                // Codes 70 down to 65 map to 105000 up to 142500 in steps of 7500:
                // (69-70)*37500/(65-70) = 7500, so code 69 is 112500.
                vt.Vol3.Add(105000 + Math.Abs((int)(i - 70) * 37500 / (int)(65 - 70)));
            }
            for (Int32 i = 0; i <= 63; i++)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                // Code i maps to 150000 + 1500*i, so code 0 is 1.5 V and code 63 is 2.445 V. The
                // whole list rises steadily over its 70 positions.
                vt.Vol3.Add(150000 + Math.Abs((int)(i - 0) * 94500 / (int)(63 - 0)));
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable3, for the CH_C/D lists.
        /// </summary>
        private void buildVolTable4()
        {
            for (Int32 i = 70; i >= 65; i--)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + Math.Abs((int)(i - 70) * 37500 / (int)(65 - 70)));
            }
            for (Int32 i = 0; i <= 63; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(150000 + Math.Abs((int)(i - 0) * 94500 / (int)(63 - 0)));
            }
        }

        /// <summary>
        /// CPU I/O table, two codes then 33. Every value is 5000 lower on Ivy Bridge-E.
        /// </summary>
        private void buildVolTable5()
        {
            // The four anchors are the segment endpoints. The trailing comments give the same
            // values in volts.
            Int64 _0 = (bIvyBridge_E) ? 80000 : 85000; //0.80v : 0.85v
            Int64 _1 = (bIvyBridge_E) ? 90000 : 95000; //0.90v : 0.95v
            Int64 _2 = (bIvyBridge_E) ? 100000 : 105000; //1.00v : 1.05v
            Int64 _3 = (bIvyBridge_E) ? 164000 : 169000; //1.64v : 1.69v
            for (Int32 i = 66; i >= 65; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // Codes 66 and 65 give 0.85 V and 0.95 V, or 0.80 V and 0.90 V on Ivy Bridge-E.
                vt.Vol5.Add(_0 + Math.Abs((i - 66) * (_1 - _0) / (65 - 66)));
            }
            for (Int32 i = 0; i <= 32; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // Codes 0 to 32 step by (_3-_2)/32 = 2000, so code 32 is 1.69 V, or 1.64 V on Ivy
                // Bridge-E.
                vt.Vol5.Add(_2 + Math.Abs((i - 0) * (_3 - _2) / (32 - 0)));
            }
        }

        /// <summary>
        /// CPU PLL table: codes 68 down to 65, then 0 to 35.
        /// </summary>
        private void buildVolTable6()
        {
            for (Int32 i = 68; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                // Codes 68 to 65 give 1.40, 1.50, 1.60 and 1.70 V, in steps of 10000.
                vt.Vol6.Add(140000 + Math.Abs((int)(i - 68) * 30000 / (int)(65 - 68)));
            }
            for (Int32 i = 0; i <= 35; i++)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                // Code i gives 180000 + 2000*i, so 0 is 1.8 V and 35 is 2.5 V.
                vt.Vol6.Add(180000 + Math.Abs((int)(i - 0) * 70000 / (int)(35 - 0)));
            }
        }

        /// <summary>
        /// Fills the option list for one id. The voltage tables are built only when SystemInfor
        /// gives the id a label, so an unlabelled rail keeps empty lists and getVolCount returns 0
        /// for it. Ids with no case do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)DynamicTable._nGPU_Clock:
                    // The CPU object fills the GPU ratio list by reference.
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)DynamicTable._num_PLL_Voltage:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;

                case (int)DynamicTable._nMultiplier:
                    // The CPU ratio builder gets a flag that is true only when the label for id
                    // 129 is Z68, ignoring case.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(129, 0).ToUpper() == "Z68");
                    break;

                case (int)DynamicTable._nFSB:
                    // The FSB list built here is what getWarningLevel searches for 95 and 110.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                // Vol1 is only built when the core voltage is labelled, and the same label check
                // gates every getVol and setVol for it.
                case (int)DynamicTable._num_CPU_Core_Voltage:
                    if (SystemInfor((int)DynamicTable._num_CPU_Core_Voltage, 0) != "")
                        this.buildVolTable1();
                    break;

                case (int)DynamicTable._num_System_Agent_Voltage:
                    if (SystemInfor((int)DynamicTable._num_System_Agent_Voltage, 0) != "")
                        this.buildVolTable2();
                    break;

                case (int)DynamicTable._num_DDR_CHA_CHB_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHA_CHB_Voltage, 0) != "")
                        this.buildVolTable3();
                    break;

                case (int)DynamicTable._num_DDR_CHC_CHD_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHC_CHD_Voltage, 0) != "")
                        this.buildVolTable4();
                    break;

                case (int)DynamicTable._num_CPU_IO_Voltage:
                    if (SystemInfor((int)DynamicTable._num_CPU_IO_Voltage, 0) != "")
                        this.buildVolTable5();
                    break;

                case (int)DynamicTable._num_CPU_PLL_Voltage:
                    if (SystemInfor((int)DynamicTable._num_CPU_PLL_Voltage, 0) != "")
                        this.buildVolTable6();
                    break;

                case (int)DynamicTable._num_DDR_CHA_CAVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHA_CAVref_Voltage, 0) != "")
                        this.buildRefVolTable1();
                    break;

                case (int)DynamicTable._num_DDR_CHB_CAVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHB_CAVref_Voltage, 0) != "")
                        this.buildRefVolTable2();
                    break;

                case (int)DynamicTable._num_DDR_CHC_CAVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHC_CAVref_Voltage, 0) != "")
                        this.buildRefVolTable3();
                    break;

                case (int)DynamicTable._num_DDR_CHD_CAVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHD_CAVref_Voltage, 0) != "")
                        this.buildRefVolTable4();
                    break;

                case (int)DynamicTable._num_DDR_CHA_DQVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHA_DQVref_Voltage, 0) != "")
                        this.buildRefVolTable5();
                    break;

                case (int)DynamicTable._num_DDR_CHB_DQVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHB_DQVref_Voltage, 0) != "")
                        this.buildRefVolTable6();
                    break;

                case (int)DynamicTable._num_DDR_CHC_DQVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHC_DQVref_Voltage, 0) != "")
                        this.buildRefVolTable7();
                    break;

                case (int)DynamicTable._num_DDR_CHD_DQVref_Voltage:
                    if (SystemInfor((int)DynamicTable._num_DDR_CHD_DQVref_Voltage, 0) != "")
                        this.buildRefVolTable8();
                    break;

                case (int)DynamicTable._nPCH_11_Voltage:
                    if (SystemInfor((int)DynamicTable._nPCH_11_Voltage, 0) != "")
                        this.buildRefVolTable9();
                    break;

                case (int)DynamicTable._nPCH_15_Voltage:
                    if (SystemInfor((int)DynamicTable._nPCH_15_Voltage, 0) != "")
                        this.buildRefVolTable10();
                    break;

                case (int)DynamicTable._num_Phase1_Mode_Type:
                    // Only the Phase1 and Phase2 ids fill phase lists. Phases 3 to 6 also read
                    // csPhase2To6, so the Phase2 id must have been built before their labels are
                    // shown.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;

                // Same two labels as csPhase1, shared by phase ids 2 to 6.
                case (int)DynamicTable._num_Phase2_Mode_Type:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;

                // Fifty labels, from "100 rpm" to "5000 rpm" in steps of 100.
                case (int)DynamicTable._nCPU_FAN_Control:
                    string sFanThreshold;
                    for (int iSpeed = 1; iSpeed <= 50; iSpeed++)
                    {
                        sFanThreshold = iSpeed * 100 + " rpm";
                        csFanThreshold.Add(sFanThreshold);
                    }
                    break;
                // Position 0 is "100", matching FanControlPosToValue, which maps position 0 to 100
                // %.
                case (int)DynamicTable._nCPUFAN_Speed:      //MIN. FAN SPEED
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }

        }

        /// <summary>
        /// Vref table: codes 63 down to 0 give 0.435 V up to 0.75 V in steps of 0.005 V, then codes
        /// 65 to 80 give 0.775 V up to 1.15 V in steps of 0.025 V. Code 64 has no entry.
        /// </summary>
        private void buildRefVolTable1()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // (i-63)*31500/(0-63) is (63-i)*500, so code 62 is 44000 and code 0 is 75000.
                vt.DDRRef.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Code i gives 77500 + 2500*(i-65), so code 70 is 90000 and code 80 is 115000.
                vt.DDRRef.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable1, for the CH_B CA Vref lists.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRef2ToSMBVal.Add((byte)i);
                vt.DDRRef2.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// Same table for the CH_C CA Vref lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// Same table for the CH_D CA Vref lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// Same table for the CH_A DQ Vref lists.
        /// </summary>
        private void buildRefVolTable5()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRef5ToSMBVal.Add((byte)i);
                vt.DDRRef5.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// Same table for the CH_B DQ Vref lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRef6ToSMBVal.Add((byte)i);
                vt.DDRRef6.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// Same table for the CH_C DQ Vref lists.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRef7ToSMBVal.Add((byte)i);
                vt.DDRRef7.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// Same table for the CH_D DQ Vref lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (Int32 i = 63; i >= 0; i--)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(43500 + Math.Abs((int)(i - 63) * 31500 / (int)(0 - 63)));
            }
            for (Int32 i = 65; i <= 80; i++)
            {
                vt.DDRRef8ToSMBVal.Add((byte)i);
                vt.DDRRef8.Add(77500 + Math.Abs((int)(i - 65) * 37500 / (int)(80 - 65)));
            }
        }

        /// <summary>
        /// PCH 1.1 table: codes 66 and 65, then 0 to 40.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (Int32 i = 66; i >= 65; i--)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                // Code 66 gives 0.90 V and code 65 gives 1.00 V.
                vt.DDRRef9.Add(90000 + Math.Abs((int)(i - 66) * 10000 / (int)(65 - 66)));//0.90V
            }
            for (Int32 i = 0; i <= 40; i++)
            {
                vt.DDRRef9ToSMBVal.Add((byte)i);
                // Code i gives 110000 + 2000*i, so code 0 is 1.1 V and code 40 is 1.9 V.
                vt.DDRRef9.Add(110000 + Math.Abs((int)(i - 0) * 80000 / (int)(40 - 0)));//1.1V
            }
        }

        /// <summary>
        /// PCH 1.5 table: codes 67 to 65, then 0 to 20.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (Int32 i = 67; i >= 65; i--)
            {
                vt.DDRRef10ToSMBVal.Add((byte)i);
                // Codes 67, 66 and 65 give 1.20, 1.30 and 1.40 V.
                vt.DDRRef10.Add(120000 + Math.Abs((int)(i - 67) * 20000 / (int)(65 - 67)));//1.20V
            }
            for (Int32 i = 0; i <= 20; i++)
            {
                vt.DDRRef10ToSMBVal.Add((byte)i);
                // Code i gives 150000 + 2000*i, so code 20 is 1.9 V.
                vt.DDRRef10.Add(150000 + Math.Abs((int)(i - 0) * 40000 / (int)(20 - 0)));//1.50V
            }
        }

        /// <summary>
        /// Always 0 on this board, whatever type or result byte is given.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Returns the service's result for one fan and passes its speed back through the ref
        /// argument. Ids without a case return 0 and leave CPUFanSpeed as it was.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int FanControl = 0;
            
            switch(Fan)
            {
                case (int)DynamicTable._nCPUFAN_Speed:      
                    // 0xA3, 0xB3 and 0xC3 select the CPU fan and system fans 1 and 2 on the first
                    // Super I/O interface. The same bytes are used by getAutoFan, setFanControl
                    // and setFanTempControl.
                    FanControl = Class_PELRAVELSuperIOService.hw_getFanControl(0xA3, ref CPUFanSpeed); //CPU
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:    
                    FanControl = Class_PELRAVELSuperIOService.hw_getFanControl(0xB3, ref CPUFanSpeed); //SYSTEM1   
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:    
                    FanControl = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed); //SYSTEM2
                    break;
                case (int)DynamicTable._nSYSTFAN3_Speed:    
                    // Fans 3 and 4 use selectors 0x75 and 0x85 on the hw1 interface.
                    FanControl = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed); //SYSTEM3
                    break;
                case (int)DynamicTable._nSYSTFAN4_Speed:    
                    FanControl = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed);   //SYSTEM4
                    break;
                case (int)DynamicTable._nSYSTFAN5_Speed:    
                    // Fan 5 reuses 0x75, but on the hw3 interface.
                    FanControl = Class_PELRAVELSuperIOService.hw3_getFanControl(0x75, ref CPUFanSpeed);   //SYSTEM5
                    break;
            }
            return FanControl;
        }

        /// <summary>
        /// Reads the automatic minimum and maximum speed for one fan into the ref arguments.
        /// Unknown ids leave them untouched.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)DynamicTable._nCPUFAN_Speed:      
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xA3, ref MinSpeed, ref MaxSpeed); //CPU
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:    
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xB3, ref MinSpeed, ref MaxSpeed); //SYSTEM1   
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:    
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed);//SYSTEM2
                    break;
                case (int)DynamicTable._nSYSTFAN3_Speed:    
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed); //SYSTEM3
                    break;
                case (int)DynamicTable._nSYSTFAN4_Speed:    
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed);   //SYSTEM4
                    break;
                case (int)DynamicTable._nSYSTFAN5_Speed:    
                    // Fan 5 is the only call that passes the extra true argument.
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);   //SYSTEM5
                    break;
            }
        }

        /// <summary>
        /// Default control position from the lists the constructor filled.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int FanControl = 0;

            switch (Fan)
            {
                case (int)DynamicTable._nCPUFAN_Speed:
                    // Positions 13, 14 and 15 of DefaultValue belong to the CPU fan and system
                    // fans 1 and 2.
                    FanControl = DefaultValue[13]; //CPU
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:
                    FanControl = DefaultValue[14]; //SYSTEM1   
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:
                    FanControl = DefaultValue[15]; //SYSTEM2
                    break;
                case (int)DynamicTable._nSYSTFAN3_Speed:
                    // Fans 3 and 4 take positions 0 and 1 of the hw1 defaults.
                    FanControl = hw1DefaultValue[0]; //SYSTEM3
                    break;
                case (int)DynamicTable._nSYSTFAN4_Speed:
                    FanControl = hw1DefaultValue[1];   //SYSTEM4
                    break;
                // Fan 5 has no stored default, so it returns 0.
                case (int)DynamicTable._nSYSTFAN5_Speed:
                    break;
            }
            return FanControl;
        }

        /// <summary>
        /// Read-modify-write of the mode byte at 0x96. Each of the first three fans owns two bits
        /// (CPU bits 1..0, system fan 1 bits 3..2, system fan 2 bits 5..4). This method sets the
        /// fan's pair to 11 before writing its position. Reading first keeps the other fans' bits.
        /// </summary>
        public override void setFanControl(int Fan,int pos)
        {
            byte bValue = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96); 
            switch (Fan)
            {
                case (int)DynamicTable._nCPUFAN_Speed:     //cpu
                    // Example: 0x96 holding 0x15 becomes 0x14 after the mask and 0x17 after the
                    // OR.
                    bValue &= 0xFC; bValue |= (0x03);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xA3, pos); 
                    break;

                case (int)DynamicTable._nSYSTFAN1_Speed:    //sys1
                    // Clears and then sets bits 3..2 for system fan 1.
                    bValue &= 0xF3; bValue |= (0x0C);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xB3, pos); 
                    break;

                case (int)DynamicTable._nSYSTFAN2_Speed:    //sys2
                    // Clears and then sets bits 5..4 for system fan 2.
                    bValue &= 0xCF;
                    bValue |= (0x30);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, bValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos); 
                    break;

                // Fans 3 to 5 have no field in 0x96 and write their position directly.
                case (int)DynamicTable._nSYSTFAN3_Speed:    //sys3
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x75, pos); 
                    break;

                case (int)DynamicTable._nSYSTFAN4_Speed:    //sys4
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x85, pos); 
                    break;

                case (int)DynamicTable._nSYSTFAN5_Speed:    //sys5
                    Class_PELRAVELSuperIOService.hw3_setFanControl(0x75, pos);
                    break;
            }
        }

        /// <summary>
        /// Builds the label shown for a duty position from the existing 25 % steps.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string FanControl = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int value = 100 - pos * 25;
            // The result reads as a number, a space and a percent sign, for example "75 %".
            FanControl =string.Format("{0}",value);
            FanControl += " %";
            return FanControl;
        }

        /// <summary>
        /// For the first three fans, the start and full duty bytes are scaled from 0..255 to a
        /// whole percent, and the low and high temperature bytes are returned raw. Fans 3 to 5 get
        /// their values from the chip calls and are scaled the same way.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp , bool HW2 = false)
        {
            int nCritical = 0, fOffset = 0, nCount =0, nSamplePeriod = 0;
            int TempSource = 0;
            byte Data;

            switch (FanControl)
            {
                case (int)DynamicTable._nCPUFAN_Speed:      
                    Data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);//startFan 
                    // Rounding example: byte 128 gives 128/255*1000 = 501.96, then +5 and /10
                    // gives 50.7, truncated to 50. Byte 255 gives 100.
                    MinSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    Data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);//fullFan
                    MaxSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:    
                    Data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);//startFan 
                    MinSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    Data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);//fullFan
                    MaxSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:    
                    Data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);//startFan
                    MinSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    Data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);//fullFan
                    MaxSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    break;
                case (int)DynamicTable._nSYSTFAN3_Speed:    
                    // hw1_getFanTempControl fills HighTemp, TempSource, fOffset and LowTemp in
                    // that order. Only HighTemp and LowTemp leave the method.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref TempSource, ref fOffset, ref LowTemp); ;
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref nCritical, ref nCount, ref nSamplePeriod, ref MinSpeed);
                    // The speed call returns the maximum first and the minimum last. Both are then
                    // scaled to percent.
                    MinSpeed = (int)(((float)MinSpeed / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)MaxSpeed / 255 * 1000 + 5) / 10);
                    break;
                case (int)DynamicTable._nSYSTFAN4_Speed:    
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref TempSource, ref fOffset, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref nCritical, ref nCount, ref nSamplePeriod, ref MinSpeed);
                    MinSpeed = (int)(((float)MinSpeed / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)MaxSpeed / 255 * 1000 + 5) / 10);
                    break;
                case (int)DynamicTable._nSYSTFAN5_Speed:   
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref TempSource, ref fOffset, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref nCritical, ref nCount, ref nSamplePeriod, ref MinSpeed);
                    MinSpeed = (int)(((float)MinSpeed / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)MaxSpeed / 255 * 1000 + 5) / 10);
                    break;
            }
        }

        /// <summary>
        /// Default curve for one fan. The first three fans read the constructor's defaults, and
        /// fans 3 to 5 query the chip.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int nCritical = 0, fOffset = 0, nCount = 0, nSamplePeriod = 0;
            int TempSource = 0;
            byte Data;

            switch (FanControl)
            {
                case (int)DynamicTable._nCPUFAN_Speed:      
                    // DefaultValue 1 to 4 belong to the CPU fan, as start duty, full duty, low
                    // temperature and high temperature. The duties use the same rounding as
                    // getFanTempControl.
                    Data = (byte)DefaultValue[1];                      //startFan 
                    MinSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    Data = (byte)DefaultValue[2];                    //fullFan
                    MaxSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:    
                    // DefaultValue 5 to 8 belong to system fan 1, in the same order.
                    Data = (byte)DefaultValue[5];                                  //startFan 
                    MinSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    Data = (byte)DefaultValue[6];                               //fullFan
                    MaxSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:    
                    // DefaultValue 9 to 12 belong to system fan 2, in the same order.
                    Data = (byte)DefaultValue[9];                                //startFan
                    MinSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    Data = (byte)DefaultValue[10];                            //fullFan
                    MaxSpeed = (int)(((float)Data / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                // Fans 3 to 5 read their current chip settings, using the same calls as
                // getFanTempControl.
                case (int)DynamicTable._nSYSTFAN3_Speed:    
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref TempSource, ref fOffset, ref LowTemp); ;
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref nCritical, ref nCount, ref nSamplePeriod, ref MinSpeed);
                    break;
                case (int)DynamicTable._nSYSTFAN4_Speed:    
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref TempSource, ref fOffset, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref nCritical, ref nCount, ref nSamplePeriod, ref MinSpeed);
                    break;
                case (int)DynamicTable._nSYSTFAN5_Speed:    
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref TempSource, ref fOffset, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref nCritical, ref nCount, ref nSamplePeriod, ref MinSpeed);
                break;
            }
        }

        /// <summary>
        /// Switches one fan to temperature-driven control and programs its curve. For the first
        /// three fans the fan's two bits in 0x96 are set to 01, the pattern GetFanMode reports as
        /// true.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // The mode byte is read before the switch, so the write below keeps the other fans'
            // bits.
            byte Data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96); 
            byte Data1 = (byte)Class_PELRAVELSuperIOService.hw1_getFanMode(0x60);
            switch (FanControl)
            {
                case (int)DynamicTable._nCPUFAN_Speed:      
                    // Example: 0x17 becomes 0x14 after the mask and 0x15 after the OR, putting the
                    // CPU fan's field at 01.
                    Data &= 0xFC; Data |= (0x01);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, Data);
                    // LowTemp is passed twice, and 0x7e, the same byte setAutoFan passes first, is
                    // passed last.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xA3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x7e);
                    
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:    
                    // Sets system fan 1's bits 3..2 to 01.
                    Data &= 0xF3; Data |= (0x04);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, Data);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xB3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x7e);
                    
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:    
                    // Sets system fan 2's bits 5..4 to 01.
                    Data &= 0xCF; Data |= (0x10);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, Data);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x7e);
                    
                    break;
                case (int)DynamicTable._nSYSTFAN3_Speed:    
                    // Sets the temperature thresholds first and the duty limits second. The
                    // smart-speed call then receives a fresh system temperature.
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    // getTemp with bHWAction true reads the system sensor again right here, rather
                    // than using the cached value.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed,LowTemp,HighTemp, getTemp((int)DynamicTable._nSystem_Tempereature, true));
                    // Records FAN3=1 so that GetDefaultFanMode reports this fan as
                    // temperature-controlled. Fans 4 and 5 record FAN4 and FAN5.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");

                    break;
                case (int)DynamicTable._nSYSTFAN4_Speed:    
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)DynamicTable._nSystem_Tempereature, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");

                    break;
                case (int)DynamicTable._nSYSTFAN5_Speed:    
                    Class_PELRAVELSuperIOService.hw3_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw3_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw3_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)DynamicTable._nSystem_Tempereature, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN5", "1");

                    break;
            }
        }

        /// <summary>
        /// Passes 0x7E, 0x76 and 0x76 to the Super I/O automatic fan setup. 0x76 is also the byte
        /// getTemp uses for the system temperature.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x7E, 0x76, 0x76);
        }

        /// <summary>
        /// Returns whatever the service reports on finishing the automatic fan setup.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// True when the fan's two-bit field in 0x96 is 01, the pattern setFanTempControl writes.
        /// The 11 pattern written by setFanControl reads as false. Any other id, including fans 3
        /// to 5, returns true without a read.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int nFanMode = 0;
            // A live read, unlike GetDefaultFanMode, which uses the stored default byte.
            nFanMode = Class_PELRAVELSuperIOService.hw_getFanMode(0x96); 
            switch(Fan)
            {
                case (int)DynamicTable._nCPUFAN_Speed:     
                    // The mask and shift pull out the two-bit field. 0x15 gives 01 for every fan,
                    // and 0x17 gives 11 for the CPU fan.
                    if ((nFanMode & 0x03) == 0x01)
                        return true;
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:    
                    if ((nFanMode & 0x0C) >> 2 == 0x01)
                        return true;
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:     
                    if ((nFanMode & 0x30) >> 4 == 0x01)
                        return true;
                    break;
                // Unlisted fans are reported as temperature-controlled without a check.
                default:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same two-bit test as GetFanMode, applied to the default mode byte in DefaultValue[0] for
        /// the first three fans. Fans 3 to 5 are true only when the settings file holds "1" for
        /// them.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            //hardware
            string sValue = "";
            // DefaultValue must hold at least one entry by now, or reading position 0 throws.
            int defaultFanMode = 0;
            //acpi
            
                defaultFanMode = DefaultValue[0];
            switch (Fan)
            {
                case (int)DynamicTable._nCPUFAN_Speed:      //cpu
                    if ((defaultFanMode & 0x03) == 0x01)
                        return true;
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed:    //sys1
                    if ((defaultFanMode & 0x0C) >> 2 == 0x01)
                        return true;
                    break;
                case (int)DynamicTable._nSYSTFAN2_Speed:    //sys2
                    if ((defaultFanMode & 0x30) >> 4 == 0x01)
                        return true;
                    break;
                case (int)DynamicTable._nSYSTFAN3_Speed:    //sys3
                    // A missing entry or any text other than "1" counts as not
                    // temperature-controlled.
                    sValue = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (sValue == "1")
                        return true;
                    break;
                case (int)DynamicTable._nSYSTFAN4_Speed:    //sys4
                    sValue = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (sValue == "1")
                        return true;
                    break;
                case (int)DynamicTable._nSYSTFAN5_Speed:    //sys5
                    sValue = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (sValue == "1")
                        return true;
                    break;
            }
            return false;
        }

        //////////////////////for HW Monitor////////////////////////
        public override double getPowerCardValue(int pw)
        {
            bool bRet = false;

            // Reports 0 for every channel, so the volt, amp and watt strings below are built from
            // that value.
            return 0;
        }

        /// <summary>
        /// Scales the channel reading by 8 and shows four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string sValue = "";
            double dValue = getPowerCardValue(pw);
            // A reading of 0.5 would show as "4.0000".
            sValue = (dValue * 8.0).ToString("#0.0000");
            return sValue;
        }

        /// <summary>
        /// Sums the three channel currents after each channel's own gain and offset, formatted as
        /// two-digit amps.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double dValue1 = 0, dValue2 = 0, dValue3 = 0, dValue4 = 0;
            dValue1 = getPowerCardValue((int)POWERCARD.V1);
            dValue2 = getPowerCardValue((int)POWERCARD.V2);
            dValue3 = getPowerCardValue((int)POWERCARD.V3);

            // V1 divides by 54.214 and adds 1. V2 divides by 52.56959. V3 subtracts 80.832,
            // divides by 88.9467 and adds 1. Each reading is multiplied by 8 first.
            dValue1 = dValue1 * 8.0 / 54.214 + 1;
            dValue2 = dValue2 * 8.0 / 52.56959;
            // Changing any constant here must be matched in both watt methods, which repeat the
            // same expressions.
            dValue3 = (dValue3 * 8.0 - 80.832) / 88.9467 + 1;
            dValue4 = dValue1 + dValue2 + dValue3;

            string sValue = String.Format("{0:00.00} A", dValue4);
            return sValue;
        }

        /// <summary>
        /// Same per-channel current formulas as getPowerCardAmpValue, each multiplied by 3.3, 5 and
        /// 12 respectively before the sum.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double dValue1 = 0, dValue2 = 0, dValue3 = 0, dValue4 = 0;
            dValue1 = getPowerCardValue((int)POWERCARD.V1);
            dValue2 = getPowerCardValue((int)POWERCARD.V2);
            dValue3 = getPowerCardValue((int)POWERCARD.V3);

            // The multipliers 3.3, 5 and 12 pair with V1, V2 and V3 in that order.
            dValue1 = (dValue1 * 8.0 / 54.214 + 1) * 3.3;
            dValue2 = dValue2 * 8.0 / 52.56959 * 5;
            dValue3 = ((dValue3 * 8.0 - 80.832) / 88.9467 + 1) * 12;
            dValue4 = dValue1 + dValue2 + dValue3;

            string sValue = String.Format("{0:00.00} W", dValue4);
            return sValue;
        }

        /// <summary>
        /// Watts for one channel. A reading of 0 or less is shown as "00.00 W".
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double dValue = 0;

            dValue = getPowerCardValue(pw);
            // A positive reading for an id other than V1 to V3 passes through unscaled.
            if (dValue > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        dValue = (dValue * 8.0 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        dValue = dValue * 8.0 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        dValue = ((dValue * 8.0 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                dValue = 0;
            string sValue = String.Format("{0:00.00} W", dValue);
            return sValue;
        }

        /// <summary>
        /// Returns the last value given to setGPMode, 0 before any call.
        /// </summary>
        public override int getGPMode()
        {
            return GPMode;
        }

        /// <summary>
        /// Only stores the mode. Nothing changes on the board until runGPMode is called.
        /// </summary>
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Applies the stored mode. Every phase step is gated by its SystemInfor label, and the VTT
        /// step is gated by the saved position.
        /// </summary>
        public override void runGPMode()
        {
            // Values other than 0, 1 and 2 fall through and change nothing.
            switch (GPMode)
            {
                case 0: // Optimum
                    if (SystemInfor((int)DynamicTable.CPU_Phase_Mode, 0) != "")
                        setPhase((int)DynamicTable.CPU_Phase_Mode, (int)Convert.ToDouble(SystemInfor((int)DynamicTable.Phase_Number_Display, 8)));
                    if (SystemInfor((int)DynamicTable.CPU_IO_Phase, 0) != "")
                        setPhase((int)DynamicTable.CPU_IO_Phase, 1); //auto ,dRet == 0
                    if (SystemInfor((int)DynamicTable.DDR_CHA_CHB_Phase, 0) != "")
                        setPhase((int)DynamicTable.DDR_CHA_CHB_Phase, 1); //auto
                    if (SystemInfor((int)DynamicTable.DDR_CHC_CHD_Phase, 0) != "")
                        setPhase((int)DynamicTable.DDR_CHC_CHD_Phase, 1); //auto
                    if (SystemInfor((int)DynamicTable.Reserved_, 0) != "")
                        setPhase((int)DynamicTable.Reserved_, 1); //auto
                    if (SystemInfor((int)DynamicTable.DrMOS, 0) != "")
                        setPhase((int)DynamicTable.DrMOS, 1); //auto
                    // Optimum and Performance write back the VTT position saved by the
                    // constructor, so both return the rail to its start-up setting.
                    if (vttVol >= 0 && vtt >=0)
                        setVol(vttVol, vtt);
                    break;
                case 1: // Performance
                    if (SystemInfor((int)DynamicTable.CPU_Phase_Mode, 0) != "")
                        setPhase((int)DynamicTable.CPU_Phase_Mode, 0); // 0
                    if (SystemInfor((int)DynamicTable.CPU_IO_Phase, 0) != "")
                        setPhase((int)DynamicTable.CPU_IO_Phase, 0); //0
                    if (SystemInfor((int)DynamicTable.DDR_CHA_CHB_Phase, 0) != "")
                        setPhase((int)DynamicTable.DDR_CHA_CHB_Phase, 0); //0
                    if (SystemInfor((int)DynamicTable.DDR_CHC_CHD_Phase, 0) != "")
                        setPhase((int)DynamicTable.DDR_CHC_CHD_Phase, 0); //0
                    if (SystemInfor((int)DynamicTable.Reserved_, 0) != "")
                        setPhase((int)DynamicTable.Reserved_, 0); //0
                    if (SystemInfor((int)DynamicTable.DrMOS, 0) != "")
                        setPhase((int)DynamicTable.DrMOS, 0); //0
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2: // Power Saving
                    if (SystemInfor((int)DynamicTable.CPU_Phase_Mode, 0) != "")
                        setPhase((int)DynamicTable.CPU_Phase_Mode, 0); //0
                    if (SystemInfor((int)DynamicTable.CPU_IO_Phase, 0) != "")
                        setPhase((int)DynamicTable.CPU_IO_Phase, 0); //0
                    if (SystemInfor((int)DynamicTable.DDR_CHA_CHB_Phase, 0) != "")
                        setPhase((int)DynamicTable.DDR_CHA_CHB_Phase, 0); //0
                    if (SystemInfor((int)DynamicTable.DDR_CHC_CHD_Phase, 0) != "")
                        setPhase((int)DynamicTable.DDR_CHC_CHD_Phase, 0); //0
                    if (SystemInfor((int)DynamicTable.Reserved_, 0) != "")
                        setPhase((int)DynamicTable.Reserved_, 0); //0
                    if (SystemInfor((int)DynamicTable.DrMOS, 0) != "")
                        setPhase((int)DynamicTable.DrMOS, 0); //0
                    // Power Saving writes one position lower in the VTT table, which requires vtt
                    // to be at least 1.
                    if (vttVol >= 0 && vtt >=1)
                        setVol(vttVol, vtt-1);
                    break;
            }
        }


        /*
         * X79 function
         */
        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)this.getIout(bHWAction);
            if (Iout > 100) Iout = 90;
            // The value reported is getEfficiency's percentage, with bHWAction passed on to the
            // power meter getters.
            double PS = (double)getEfficiency(bHWAction);
            Random rnd = new Random();
            int p = rnd.Next(1, 10);//1~9
            if (PS < 0) PS = 2 / p;
            return PS;
        }

        /// <summary>
        /// Formats with one decimal and a percent sign, for example "85.0 %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string sPS = "";
            sPS = String.Format("{0:00.0} %", getPowerSaving());
            return sPS;
        }

        /// <summary>
        /// Stores the OC mode only. getOCMode returns it and nothing else here reads it.
        /// </summary>
        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// Only a call with bHWAction true reads anything. Otherwise it returns false, not the
        /// cached m_OCGenie.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;
            if (bHWAction)
            {
                // hw_getGPIO(0x06, 0x01) returning 1 gives false, and any other value gives true.
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(0x06, 0x01);
                bRet = (m_OCGenie == 1 ? false : true);
            }
            return bRet;
        }

        /*
         * CPU Phase LED / DrMOS LED
         */
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Each case returns the inverse of its cached flag. For the CPU phase LED the flag is
            // the GPIO output level, so a low output, which setPhaseLED writes for ON, reads back
            // as true.
            bool bRet = false;
            switch (LED)
            {
                // For the cases that only set a flag, a hardware call leaves the flag true, so the
                // method then returns false.
                case (int)DynamicTable.CPU_ONLY_LABEL:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.CPU_ONLY_LABEL, 0) != "")
                        {
                            m_Led1 = true;
                        }
                    bRet = (m_Led1==true?false:true);
                    break;
                case (int)DynamicTable.CPU_Phase_LED:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.CPU_Phase_LED, 0) != "")
                        {
                            // The GPIO is enabled before its output level is read back.
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                            // Convert.ToBoolean turns any nonzero output value into true.
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                        }
                    bRet = (m_Led2 == true ? false : true);
                    break;
                case (int)DynamicTable.CPU_IO_Phase_LED:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.CPU_IO_Phase_LED, 0) != "")
                        {
                            m_Led3 = true;
                        }
                    bRet = (m_Led3 == true ? false : true);
                    break;
                case (int)DynamicTable.DDR_CHA_B_Phase_LED:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.DDR_CHA_B_Phase_LED, 0) != "")
                        {
                            m_Led4 = true;
                        }
                    bRet = (m_Led4 == true ? false : true);
                    break;
                case (int)DynamicTable.DDR_CHC_D_Phase_LED:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.DDR_CHC_D_Phase_LED, 0) != "")
                        {
                            m_Led5 = true;
                        }
                    bRet = (m_Led5 == true ? false : true);
                    break;
                case (int)DynamicTable.Reserved_LED:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.Reserved_LED, 0) != "")
                        {
                            m_Led6 = true;
                        }
                    bRet = (m_Led6 == true ? false : true);
                    break;
                case (int)DynamicTable.DrMOSLED:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.DrMOSLED, 0) != "")
                        {
                            m_Led7 = true;
                        }
                    bRet = (m_Led7 == true ? false : true);
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Only the CPU phase LED reaches hardware, and only when it is labelled.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)DynamicTable.CPU_ONLY_LABEL:
                    if (SystemInfor((int)DynamicTable.CPU_ONLY_LABEL, 0) != "")
                    {
                    }
                    break;
                case (int)DynamicTable.CPU_Phase_LED:
                    // ON writes 0 and OFF writes 1 to output (0x05, 0x01), so the LED is driven by
                    // a low level.
                    if (SystemInfor((int)DynamicTable.CPU_Phase_LED, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, (ON ? 0x00 : 0x01));
                    break;
                case (int)DynamicTable.CPU_IO_Phase_LED:
                    if (SystemInfor((int)DynamicTable.CPU_IO_Phase_LED, 0) != "")
                    {
                    }
                    break;
                case (int)DynamicTable.DDR_CHA_B_Phase_LED:                //DDR Phase LED control
                    if (SystemInfor((int)DynamicTable.DDR_CHA_B_Phase_LED, 0) != "")
                    {
                    }
                    break;
                case (int)DynamicTable.DDR_CHC_D_Phase_LED:                //DDR Phase LED control
                    if (SystemInfor((int)DynamicTable.DDR_CHC_D_Phase_LED, 0) != "")
                    {
                    }
                    break;
                case (int)DynamicTable.Reserved_LED:
                    if (SystemInfor((int)DynamicTable.Reserved_LED, 0) != "")
                    {
                    }
                    break;
                case (int)DynamicTable.DrMOSLED:
                    if (SystemInfor((int)DynamicTable.DrMOSLED, 0) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw sensor byte to degrees with two quadratic curves split at 128. 100 gives
        /// -13 + 88.32 + 60.623 = 135.9, truncated to 135. 150 gives 28.27, truncated to 28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;
            // The byte is promoted to int before squaring, so 255 squared (65025) does not
            // overflow.
            if (MOSTemp < 128)
                temp = ((-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623);
            else
                temp = ((-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63);
            return (int)temp;
        }

        //Power Meter
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            // Math.Max clamps a negative stored value to 0.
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
        /// Input power is voltage times current, each read through its clamped getter.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        /// <summary>
        /// Output power is current times voltage, with the same clamping.
        /// </summary>
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Output over input power as a percentage: 85 W out of 100 W gives 85. Anything above 100
        /// is reported as 90, and negative results as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double eff = 0.0f;
            double p_in = getPin(bHWAction);
            double p_out = getPout(bHWAction);
            eff = p_out / p_in * (double)100;
            // The cap replaces any result above 100 with a fixed 90 rather than 100.
            if (eff > 100) eff = 90;
            return Math.Max(eff, 0);
        }

        /// <summary>
        /// Three decimals and a W suffix, for example "85.000 W".
        /// </summary>
        public override string getPoutValue()
        {
            string sValue = "";
            sValue = String.Format("{0:00.000} W", getPout());
            return sValue;
        }

        /// <summary>
        /// One decimal and a percent sign, using the same efficiency as getPowerSaving.
        /// </summary>
        public override string getEfficiencyValue()
        {
            string sValue = "";
            sValue = String.Format("{0:00.0} %", getEfficiency());
            return sValue;
        }

        /*
         * 6 Phase Section
         */

        // ADD for Ivy Bridge-E
        public override bool checkCPUAutoPhase()
        {
            // Passes the phase configuration bytes to the uP1618 check at 0x8A. The result becomes
            // bit 4 of the phase 1 value in getPhase1.
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// Returns the cached phase value for the id and puts a display label into sPhase. A
        /// hardware read happens only with bHWAction true and a labelled id.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iRet = 0;
            // Ids without a case return 0 and leave sPhase unchanged.
            switch (Phase)
            {
                case (int)DynamicTable._num_Phase1_Mode_Type:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_Phase1_Mode_Type, 0) != "")
                            m_Phase1 = getPhase1();
                    iRet = m_Phase1;
                    // The label uses only the low nibble, so 0x15 shows as "5 phase" and the auto
                    // flag in bit 4 is dropped.
                    sPhase = Convert.ToString(iRet & 0x0F) + " phase";
                    break;
                case (int)DynamicTable._num_Phase2_Mode_Type:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_Phase2_Mode_Type, 0) != "")
                            m_Phase2 = getPhase2();
                    iRet = m_Phase2;
                    // The index is the value shifted right by four, so only values of 16 or more
                    // select beyond the first label. csPhase2To6 must already be filled, or
                    // indexing throws.
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case (int)DynamicTable._num_Phase3_Mode_Type:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_Phase3_Mode_Type, 0) != "")
                            m_Phase3 = getPhase3();
                    iRet = m_Phase3;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case (int)DynamicTable._num_Phase4_Mode_Type:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_Phase4_Mode_Type, 0) != "")
                            m_Phase4 = getPhase4();
                    iRet = m_Phase4;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case (int)DynamicTable._num_Phase5_Mode_Type:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_Phase5_Mode_Type, 0) != "")
                            m_Phase5 = getPhase5();
                    iRet = m_Phase5;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                case (int)DynamicTable._num_Phase6_Mode_Type:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable._num_Phase6_Mode_Type, 0) != "")
                            m_Phase6 = getPhase6();
                    iRet = m_Phase6;
                    sPhase = csPhase2To6[iRet >> 4];
                    break;
                // This case is gated on the Phase_Number_ label rather than on its own id.
                case (int)DynamicTable.vdd1p5_cpu_svid:
                    if (bHWAction)
                        if (SystemInfor((int)DynamicTable.Phase_Number_, 0) == "CPU Phase Mode" || SystemInfor((int)DynamicTable.Phase_Number_, 0) == "CPU Phase")
                        {
                            switch (iRet)
                            {
                                case 0:
                                    m_svid = 0;
                                    sPhase = "Auto";
                                    break;
                                case 1:
                                default:
                                    m_svid = 2;
                                    sPhase = "Disabled";
                                    break;
                            }
                        }
                    iRet = m_svid;
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// Builds the phase 1 value: bit 4 is 0 when auto-phase is on and 1 when off, and the low
        /// nibble is 2 plus three GPIO bits.
        /// </summary>
        private int getPhase1()
        {
            int iRet;
            // The auto flag is shifted into bit 4, giving 0x00 or 0x10.
            int result = (checkCPUAutoPhase() ? 0x00 : 0x01) << 4;
            int pos = 0x02;

            int b3 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);    //X_PHASEC
            int b2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);    //X_PHASEB
            int b1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);    //X_PHASEA
            // Each GPIO bit adds 0 or 1 to the base of 2, so the count ranges from 2 to 5. Bits 1,
            // 1 and 0 give 4.
            pos = pos + b3 + b2 + b1;

            // Example: auto-phase off with all three bits set gives 0x10 + 5 = 0x15.
            iRet = result + pos;

            return iRet;
        }

        /// <summary>
        /// Reads I/O port 0x50C. Bit 0 set gives 0, and bit 0 clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte bValue;
            bValue = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            bValue &= 0x01;
            // Only bit 0 is kept, so the other bits of the port value have no effect.
            return (bValue == 0x01) ? 0x00 : 0x01;
        }

        private int getPhase3()
        {
            return 0x01;
        }

        private int getPhase4()
        {
            return 0x01;
        }

        private int getPhase5()
        {
            return 0x01;
        }

        private int getPhase6()
        {
            return 0x01;
        }

        /// <summary>
        /// Sends the phase setting to the matching helper only when the id is labelled. Ids without
        /// a case do nothing.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)DynamicTable._num_Phase1_Mode_Type:
                    if (SystemInfor((int)DynamicTable._num_Phase1_Mode_Type, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)DynamicTable._num_Phase2_Mode_Type:
                    if (SystemInfor((int)DynamicTable._num_Phase2_Mode_Type, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)DynamicTable._num_Phase3_Mode_Type:
                    if (SystemInfor((int)DynamicTable._num_Phase3_Mode_Type, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)DynamicTable._num_Phase4_Mode_Type:
                    if (SystemInfor((int)DynamicTable._num_Phase4_Mode_Type, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)DynamicTable._num_Phase5_Mode_Type:
                    if (SystemInfor((int)DynamicTable._num_Phase5_Mode_Type, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)DynamicTable._num_Phase6_Mode_Type:
                    if (SystemInfor((int)DynamicTable._num_Phase6_Mode_Type, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        

        /// <summary>
        /// The phase count goes to the uP1618 helper at 0x8A together with the configuration bytes.
        /// </summary>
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
        /// Reads a flag or small field from a CMOS byte and returns it. Some cases also fill sFunc
        /// with a label or a bit as text.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte bRet = 0;
            byte bFlag;
            int pos;
            switch (FuncType)
            {
                case (int)DynamicTable._iBeep_SPK:	//VDDQ : P67=1,Others=3
                    // MB is always X79 here, so the bit is 3 when LoselessPatch reports "1" and
                    // bit 1 when it is empty.
                    pos = ((SystemInfor((int)DynamicTable.MB, 0) == "P67") || SystemInfor((int)DynamicTable.LoselessPatch, 0) == "") ? 0x01 : 0x03;
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    // A BitArray built from one byte puts bit 0, the lowest bit, at index 0.
                    BitArray bits = new BitArray(new byte[] { bFlag });
                    
                    bool[] result = new bool[bits.Length];
                    bits.CopyTo(result, 0);
                    int tmp = result[pos] ? 1 : 0;
                    // The chosen bit is returned as 0 or 1.
                    bRet = result[pos] ? (byte)0x01 : (byte)0x00;

                    break;
                case (int)DynamicTable._iCPU_Freq: //0x1D
                    pos = 4;
                    // Reads bit 4 of CMOS byte 0xEC, the same bit that setCMOSFunc writes for this
                    // id.
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bits1 = new BitArray(new byte[] { bFlag });
                    int[] buf = new int[1];
                    bits1.CopyTo(buf, 0);
                    // Returns bit 4 as 0 or 1.
                    bRet = bits1[pos] ? (byte)0x01 : (byte)0x00;

                    break;
                case (int)DynamicTable._nOCGenie:
                    // Keeps the low six bits of CMOS byte 0xED. The setter puts flags in bits 7
                    // and 6, so they are removed here.
                    bRet = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    bRet &= 0x3F;

                    string sCPUNAME = "";
                    string sMarketName = "";
                    string platform = "";
                    // The second out argument is the market name. It is compared after ToUpper, so
                    // case does not matter.
                    Class_MSICPUService.getCPUInfo_Name(ref sCPUNAME, ref sMarketName, ref platform);
                    if (sMarketName.ToUpper() == "2600K")
                        if ((int)bRet <= 27) bRet = 27;
                    break;
                case (int)DynamicTable.PLL_Voltage_Override:
                    int _b2 = 0x06, _b1 = 0x07;
                    sFunc = vt.PLLOverride[0];
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // Shifting right by 6 leaves bits 7..6 as 0 to 3. Values 0 to 2 select Auto,
                    // Disabled or Enabled, and 3 keeps the Auto label while bRet still returns 3.
                    bRet = (byte)(bFlag >> _b2);
                    // The bounds check keeps index 3 from reading past the three labels.
                    if (bRet < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[bRet];
                    break;
                case (int)DynamicTable.USB30_Control:
                    int _i7 = 0x07, _iA = 0x01;
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bits10 = new BitArray(new byte[] { bFlag });
                    bool[] bit10 = new bool[bits10.Length];
                    bits10.CopyTo(bit10, 0);
                    // sFunc reports bit 1 of 0xEC as "1" or "0".
                    sFunc = bit10[_iA] ? "1" : "0";
                    // The return value is bit 7 of the same byte, a different bit from the one in
                    // sFunc.
                    bRet = bits10[_i7] ? (byte)0x01 : (byte)0x00;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Each case reads a CMOS byte, changes named bits and writes it back, so bits it does not
        /// name survive. Several cases then write 0x86 to port 0xB2, the chipset's software SMI
        /// command port, after the CMOS write.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte bReg;
            int pos, _2;
            BitArray bits;
            int[] tmpBuf;
            int _no27, _0B, _BC1, _BC3, _BC4;
            byte[] arrByte;
            switch (FuncType)
            {
                case (int)DynamicTable._iBeep_SPK:
                    // MB is always X79 here, so the beep bit is 3. Bit 2 is set on every write.
                    pos = (SystemInfor((int)DynamicTable.MB, 0).ToUpper() == "P67") ? 0x01 : 0x03;
                    _2 = 2;
                    //0x1E7  change beep_speak        aux out
                    bReg = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    // The byte is wrapped in a one-element array so BitArray can address its eight
                    // bits.
                    arrByte = new byte[] { bReg };
                    bits = new BitArray(arrByte);
                    bits[pos] = (ValueToSet > 0 ? true : false);
                    // Bit 2 is forced on whatever ValueToSet is.
                    bits[_2] = true;
                    tmpBuf = new int[1];
                    bits.CopyTo(tmpBuf, 0);
                    // Copying an eight-bit BitArray into an int gives the byte value 0..255 back
                    // for the write.
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, tmpBuf[0]);
                    break;
                case (int)DynamicTable._iCPU_Freq:
                    _no27 = 4;
                    _0B = 5;
                    bReg = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    arrByte = new byte[] { bReg };
                    bits = new BitArray(arrByte);
                    // Any value above 0 sets bit 4 and 0 clears it. Bit 5 is always set.
                    bits[_no27] = (ValueToSet > 0 ? true : false);
                    bits[_0B] = true;
                    tmpBuf = new int[1];
                    bits.CopyTo(tmpBuf, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, tmpBuf[0]);
                    // The SMI command follows the CMOS write, so the new byte is already stored
                    // when it is issued.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)DynamicTable._nOCGenie:
                    _0B = 7;
                    // Writes the value with bits 7 and 6 set: 35 becomes 0xE3, or 227. getCMOSFunc
                    // masks those two bits off again.
                    int dRet = (int)Convert.ToDouble(ValueToSet);
                    dRet |= 1 << _0B;
                    _no27 = 6;
                    dRet |= 1 << _no27;
                    // No read comes first, so the whole byte is replaced.
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, dRet);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)DynamicTable.PLL_Voltage_Override:
                    _BC1 = 0x06;
                    _BC3 = 0x07;
                    bReg = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits of 0xD8, puts the value in bits 7..6 and sets bit 0.
                    bReg &= 0x3F;
                    dRet = (int)Convert.ToDouble(ValueToSet);
                    // Example: value 2 over a stored 0x14 gives 0x80 | 0x14 = 0x94.
                    dRet = (dRet << _BC1) | bReg;
                    // Bit 0 is set on every write, so 0x94 goes out as 0x95.
                    dRet |= 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, dRet);
                    break;
                case (int)DynamicTable.USB30_Control:
                    _BC4 = 0x07;
                    bReg = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    arrByte = new byte[] { bReg };
                    bits = new BitArray(arrByte);
                    // Sets bit 7 of CMOS byte 0xE5. The other bits are kept.
                    bits[_BC4] = true;
                    tmpBuf = new int[1];
                    bits.CopyTo(tmpBuf, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, tmpBuf[0]);
                    break;
                case (int)DynamicTable._nOV60_Ctrl:
                    int _BC1_pos = 0x00, _BC2_pos = 0x01, _BC3_pos = 0x02, _BC8_pos = 0x06;
                    // On byte 0xEC, bit 0 is cleared, bit 1 takes the value, bit 2 is set and bit
                    // 6 is cleared before the SMI command.
                    bReg = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    arrByte = new byte[] { bReg };
                    bits = new BitArray(arrByte);
                    // Bit 1 is the only bit that follows ValueToSet here.
                    bits[_BC1_pos] = false;
                    bits[_BC2_pos] = (ValueToSet > 0 ? true : false);
                    bits[_BC3_pos] = true;
                    bits[_BC8_pos] = false;
                    tmpBuf = new int[1];
                    bits.CopyTo(tmpBuf, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, tmpBuf[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        //Voltage
        public override void setVol(int Vol, int pos)
        {
            // pos is a position in the same lists getVolCount shows and getVol reports. The code
            // at that position is written to the register getVol reads, so a getVol then setVol
            // round trip keeps the setting. A pos out of range throws.
            switch (Vol)
            {
                case ((int)DynamicTable._num_CPU_Core_Voltage):
                    if (SystemInfor((int)DynamicTable._num_CPU_Core_Voltage, 0) != "")
                        setVol1(pos);
                    break;

                case ((int)DynamicTable._num_System_Agent_Voltage):
                    if (SystemInfor((int)DynamicTable._num_System_Agent_Voltage, 0) != "")
                        uP1618.setGPUVoltage(0x8A, vt.Vol2[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHA_CHB_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHA_CHB_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.Vol3ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHC_CHD_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHC_CHD_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_CPU_IO_Voltage):
                    if (SystemInfor((int)DynamicTable._num_CPU_IO_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_CPU_PLL_Voltage):
                    if (SystemInfor((int)DynamicTable._num_CPU_PLL_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x03, vt.Vol6ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHA_CAVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHA_CAVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHB_CAVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHB_CAVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef2ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHC_CAVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHC_CAVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef3ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHD_CAVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHD_CAVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef4ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHA_DQVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHA_DQVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef5ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHB_DQVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHB_DQVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef6ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHC_DQVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHC_DQVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef7ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._num_DDR_CHD_DQVref_Voltage):
                    if (SystemInfor((int)DynamicTable._num_DDR_CHD_DQVref_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.DDRRef8ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._nPCH_11_Voltage):
                    if (SystemInfor((int)DynamicTable._nPCH_11_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRef9ToSMBVal[pos]);
                    break;

                case ((int)DynamicTable._nPCH_15_Voltage):
                    if (SystemInfor((int)DynamicTable._nPCH_15_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRef10ToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Sends the table value minus the VID and OV-switch terms. Both are 0 on this board, so
        /// 125000 goes out as 125000.
        /// </summary>
        private void setVol1(int pos)
        {
            // The two subtractions mirror getVol, which adds the VID to the offset it reads.
            Int64 CPUVol = vt.Vol1[pos] - this.getVCoreVID() - checkOVSwitch();
            uP1618.setVCore(0x8A, CPUVol, 0x00, 0x00);
        }

        /// <summary>
        /// Label and capability lookup by DynamicTable id. An empty string means the item is not
        /// supported, and the hardware methods above skip any id that comes back empty. Some ids
        /// take an index that selects among several values.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sValue = "";
            byte bFlag;
            int pos;
            // Ids without a case return the empty string, and callers treat that as unsupported.
            switch (info)
            {
                case (int)DynamicTable.CPU:
                    sValue = "Intel";
                    break;
                case (int)DynamicTable.MB:
                    sValue = "X79";
                    break;
                case (int)DynamicTable.CPU_Class:
                    sValue = "Intel";
                    break;
                case (int)DynamicTable.MB_Class:
                    sValue = "X79";
                    break;
                case (int)DynamicTable.Super_IO:
                    sValue = "Fintek";
                    break;
                case (int)DynamicTable.Chip:
                    sValue = "F71889AD";
                    break;
                case (int)DynamicTable._num_PLL_Voltage:
                {
                    // Calls itself for the MB label, which is always "X79" here, so this label is
                    // empty.
                    sValue = SystemInfor((int)DynamicTable.MB, 0) == "P67" ? "PLL Voltage Override" : "";
                    break;
                }
                case (int)DynamicTable._nMultiplier:
                    sValue = "CPU Ratio";
                    break;
                
                case (int)DynamicTable._nBCLK:
                case (int)DynamicTable._iPLL_Voltage:
                case (int)DynamicTable._iVDDQ:
                    break;
                // The CPU power estimate is returned as the text "100".
                case (int)DynamicTable._iPowerForCPU:            //Estimate CPU Power
                     sValue = "100";
                     break;
                
                case (int)DynamicTable._nFSB:
                    sValue = "Base Clock (MHz)";
                    break;
                
                // "1" marks core ratio control as supported.
                case (int)DynamicTable._nCPU_Core_Ratio:	       //support CONTROL ADJUST
                    sValue = "1";
                    break;	
                // An empty label turns the cores-enabled item off.
                case (int)DynamicTable._nCPU_Cores_Enabled:
                    sValue = "";
                    break;
                
                case (int)DynamicTable._num_CPU_Core_Voltage:
                    sValue = "CPU Core Voltage";
                    break;
                
                case (int)DynamicTable._num_System_Agent_Voltage:
                    sValue = "System Agent Voltage";
                    break;
                
                case (int)DynamicTable._num_DDR_CHA_CHB_Voltage:
                    sValue = "DDR CH_A/B Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHC_CHD_Voltage:
                    sValue = "DDR CH_C/D Voltage";
                    break;

                case (int)DynamicTable._num_CPU_IO_Voltage:
                    sValue = "CPU I/O Voltage";
                    break;

                case (int)DynamicTable._num_CPU_PLL_Voltage:
                    sValue = "CPU PLL Voltage";
                    break;
                
                case (int)DynamicTable._num_DDR_VREF:
                    sValue = "DDR VREF";
                    break;
                
                case (int)DynamicTable._num_DDR_CHA_CAVref_Voltage:
                    sValue = "DDR CH_A CA Vref Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHB_CAVref_Voltage:
                    sValue = "DDR CH_B CA Vref Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHC_CAVref_Voltage:
                    sValue = "DDR CH_C CA Vref Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHD_CAVref_Voltage:
                    sValue = "DDR CH_D CA Vref Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHA_DQVref_Voltage:
                    sValue = "DDR CH_A DQ Vref Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHB_DQVref_Voltage:
                    sValue = "DDR CH_B DQ Vref Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHC_DQVref_Voltage:
                    sValue = "DDR CH_C DQ Vref Voltage";
                    break;

                case (int)DynamicTable._num_DDR_CHD_DQVref_Voltage:
                    sValue = "DDR CH_D DQ Vref Voltage";
                    break;

                case (int)DynamicTable._nPCH_11_Voltage:       
                    sValue = "PCH 1.1 Voltage";
                    break;

                case (int)DynamicTable._nPCH_15_Voltage:
                    sValue = "PCH 1.5 Voltage";
                    break;

                case (int)DynamicTable._num_GPU_Frequency:
                    sValue = "";
                    break;
                case (int)DynamicTable.System_Agent_Voltage_Real:
                    sValue = "System Agent Voltage";
                    break;               
                case (int)DynamicTable.DRAM_Voltage_Real:
                    sValue = "DDR CH_A/B Voltage";
                    break;
                case (int)DynamicTable.DRAM_Voltage_Real2:
                    sValue = "DDR CH_C/D Voltage";
                    break;
                case (int)DynamicTable._nPCH_11_Voltage_Real:
                    sValue = "PCH 1.1 Voltage";
                    break;
                case (int)DynamicTable.CPU_IO_Voltage_Real:
                    sValue = "CPU I/O Voltage";
                    break;
                case (int)DynamicTable.CPU_PLL_Voltage_Real:
                    sValue = "CPU PLL Voltage";
                    break;
                case (int)DynamicTable._nCPU_Temperature:
                    sValue = "";
                    break;
                case (int)DynamicTable._nCPUFAN_Speed://"CPU FAN SPEED REFERENCE";
                    sValue = "CPU Fan";
                    break;
                case (int)DynamicTable._nSYSTFAN1_Speed://"SYSTEM1 FAN SPEED REFERENCE";
                    sValue = "System Fan 1";
                    break;

                case (int)DynamicTable._nSYSTFAN2_Speed://"SYSTEM2 FAN SPEED REFERENCE";
                    sValue = "System Fan 2";
                    break;
                case (int)DynamicTable._nSYSTFAN3_Speed:
                    sValue = "System Fan 3";
                    break;

                case (int)DynamicTable._nSYSTFAN4_Speed:
                    sValue = "System Fan 4";
                    break;

                case (int)DynamicTable._nSYSTFAN5_Speed:
                    sValue = "";
                    break;
                case (int)DynamicTable.Phase_Number_:
                    sValue = "CPU Phase Mode";
                    break;
                case (int)DynamicTable.CPU_IO_Phase:
                    sValue = "CPU I/O Phase";
                    break;
                case (int)DynamicTable.DDR_CHA_CHB_Phase:
                    sValue = "DDR CH_A/B Phase";
                    break;
                case (int)DynamicTable.DDR_CHC_CHD_Phase:
                    sValue = "DDR CH_C/D Phase";
                    break;

                case (int)DynamicTable.Reserved_:
                    sValue = "";
                    break;

                case (int)DynamicTable.DrMOS:
                    sValue = "DrMOS";
                    break;

                            
                // Indexes 2 to 5 return image paths. Index 15 and unmatched indexes return empty.
                case (int)DynamicTable.CPU_ONLY_LABEL:
                    switch (index)
                    {
                        // The image paths are relative and use backslashes.
                        case 2:
                            sValue = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            int tmp = 0;
                            if (SystemInfor((int)DynamicTable.CPU_Phase_Mode, index) != "") tmp +=1;
                            if (SystemInfor((int)DynamicTable.CPU_IO_Phase, index) != "") tmp +=1;
                            if (SystemInfor((int)DynamicTable.DDR_CHA_CHB_Phase, index) != "") tmp +=1;
                            if (SystemInfor((int)DynamicTable.DDR_CHC_CHD_Phase, index) != "") tmp +=1;
                            if (SystemInfor((int)DynamicTable.Reserved_, index) != "") tmp +=1;
                            if (SystemInfor((int)DynamicTable.DrMOS, index) != "") tmp +=1;
                            break;
                    }
                    break;
                case (int)DynamicTable.CPU_Phase_LED:
                    switch (index)
                    {
                        case 2:
                            // For index 2 the default image is returned only when the CPU phase
                            // mode is labelled.
                            if(SystemInfor((int)DynamicTable.CPU_Phase_Mode, index) != "") sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        // Indexes 6 to 10 return numbers as text, for the caller to parse.
                        case 6:
                            sValue = "630";
                            break;
                        case 7:
                            sValue = "14";
                            break;
                        case 8:
                            sValue = "8";
                            break;
                        case 9:
                            sValue = "557";
                            break;
                        case 10:
                            sValue = "15";
                            break;
                        default:
                            // Other indexes build a label from the CPU phase mode text plus "
                            // LED", or return empty when that text is empty.
                            sValue = SystemInfor((int)DynamicTable.CPU_Phase_Mode, index) == "" ? "" : SystemInfor((int)DynamicTable.CPU_Phase_Mode, index) + " LED";
                            break;
                    }
                    break;
                case (int)DynamicTable.CPU_IO_Phase_LED:
                    switch (index)
                    {
                        case 2:
                            if(SystemInfor((int)DynamicTable.CPU_IO_Phase, index) != "") sValue = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            sValue = "458";
                            break;
                        case 7:
                            sValue = "14";
                            break;
                        case 8:
                            sValue = "1";
                            break;
                        case 9:
                            sValue = "537";
                            break;
                        case 10:
                            sValue = "15";
                            break;
                        case 17:
                            sValue = "1";
                            break;
                        case 18:
                            sValue = "1";
                            break;
                        default:
                            sValue = SystemInfor((int)DynamicTable.CPU_IO_Phase, index) == "" ? "" : SystemInfor((int)DynamicTable.CPU_IO_Phase, index) + " LED";
                            break;
                    }
                    break;


                // Index 6 and 7 return numbers, and any other index returns "1".
                case (int)DynamicTable.Phase_LED:
                    switch (index)
                    {
                        case 6:
                            sValue = "686";
                            break;
                        case 7:
                            sValue = "48";
                            break;
                        default:
                            sValue = "1";
                            break;
                    }
                    break;
                case (int)DynamicTable.CHC_DCHD_Phase_LED:
                    switch (index)
                    {
                        case 6:
                            sValue = "589";
                            break;
                        case 7:
                            sValue = "36";
                            break;
                        default:
                            sValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)DynamicTable.CHA_DCHB_Phase_LED:
                    switch (index)
                    {
                        case 6:
                            sValue = "630";
                            break;
                        case 7:
                            sValue = "36";
                            break;
                        default:
                            sValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)DynamicTable.IO_Phase_LED:
                    switch (index)
                    {
                        case 6:
                            sValue = "686";
                            break;
                        case 7:
                            sValue = "93";
                            break;
                        default:
                            sValue = "1";
                            break;
                    }
                    break;
                // Empty, so every Reserved LED call in getPhaseLED and setPhaseLED skips its
                // hardware step.
                case (int)DynamicTable.Reserved_LED:
                    sValue = "";
                    break;
                case (int)DynamicTable.DrMOSLED:
                    sValue = "";
                    break;
                // "1" marks phase mode as supported.
                case (int)DynamicTable._iPhaseMode:
                    sValue = "1";
                    break;
                case (int)DynamicTable._iPillSaving:
                    sValue = "";
                    break;
                case (int)DynamicTable._iFANControl:
                    sValue = "1";
                    break;

                        
                case (int)DynamicTable.MOS_Temp1:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp2:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp3:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp4:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp5:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp6:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp7:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp8:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp9:
                    sValue = "";
                    break;
                case (int)DynamicTable.MOS_Temp10:
                    sValue = "";
                    break;
                case (int)DynamicTable._nCPU_Tempereature:
                    sValue = "CPU";
                    break;
                case (int)DynamicTable._nSystem_Tempereature:
                    sValue = "System";
                    break;
                case (int)DynamicTable._nNB_Temperature:
                    sValue = "";
                    break;
                case (int)DynamicTable.Chip2:
                    sValue = "Intel";
                    break;
                case (int)DynamicTable.PhaseCheck:
                    sValue = "1";
                    break;
                // "1" when bit 7 of the comm service's new-BIOS value is set, otherwise empty.
                case (int)DynamicTable.LoselessPatch:
                    // Convert.ToByte keeps this to one byte, so bit 7 is the top bit.
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sValue = ((bFlag >> 7) == 1) ? "1" : "";
                    break;

                case (int)DynamicTable._iUSB30_Support:
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 of the new flag, so the shift leaves 1 exactly when that
                    // bit is set.
                    bFlag &= 0x40;
                    sValue = ((bFlag >> 6) == 1) ? "1" : "";
                    break;
            }
            return sValue;
        }//End SystemInfor

        /// <summary>
        /// Passes the shared slTemp list by reference, so the BIOS service can keep state across
        /// lookups. HasItem comes back through the ref argument.
        /// </summary>
        public override string GetBIOS(string ItemName, ref Boolean HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName,ref HasItem);
        }

        /// <summary>
        /// Same as GetBIOS, with the extra strbefore argument to narrow the lookup.
        /// </summary>
        public override string GetBIOSB(string ItemName, string strbefore, ref Boolean HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// Uses the caller's list rather than slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing,string ItemName, string Title, ref Boolean HasItem, string number = "" ,string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        /// <summary>
        /// Returns the BIOS service's result for storing one item.
        /// </summary>
        public override bool SetBIOS(string ItemName, String DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, String DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(string ItemName, String DataStr, string Title, string number = "", string Write = "")
        {
             Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title ,number ,Write);
        }

        /// <summary>
        /// Writes out whatever the BIOS service has collected, including a base clock set by
        /// setCPUClock.
        /// </summary>
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        /// <summary>
        /// Returns the BIOS data service's SetValue result unchanged.
        /// </summary>
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// Ids start at 17200000 and each later member is one higher, so _num_CPU_Core_Voltage is
        /// 17200003. Inserting or reordering members renumbers everything after them, including any
        /// value stored or passed by number.
        /// </summary>
        public enum DynamicTable
        {
            /// <summary>
            /// The only explicit value. Every other id is counted from this one.
            /// </summary>
            _nSYSTFAN4_Speed = 17200000,
            _nSYSTFAN5_Speed,
            _num_GPU_Frequency,
            _num_CPU_Core_Voltage,
            _num_System_Agent_Voltage,
            _num_DDR_CHA_CHB_Voltage,
            _num_DDR_CHC_CHD_Voltage,
            _num_CPU_IO_Voltage,
            _num_CPU_PLL_Voltage,
            _num_DDR_CHA_CAVref_Voltage,
            _num_DDR_CHB_CAVref_Voltage,
            _num_DDR_CHC_CAVref_Voltage,
            _num_DDR_CHD_CAVref_Voltage,
            _num_DDR_CHA_DQVref_Voltage,
            _num_DDR_CHB_DQVref_Voltage,
            _num_DDR_CHC_DQVref_Voltage,
            _num_DDR_CHD_DQVref_Voltage,
            _nPCH_11_Voltage,
            _nPCH_15_Voltage,
            System_Agent_Voltage_Real,
            DRAM_Voltage_Real,
            DRAM_Voltage_Real2,
            _nPCH_11_Voltage_Real,
            CPU_IO_Voltage_Real,
            CPU_PLL_Voltage_Real,
            _nMultiplier,
            _nFSB,
            _nGPU_Clock,
            _num_PLL_Voltage,
            _num_Phase1_Mode_Type,
            _num_Phase2_Mode_Type,
            _nCPU_FAN_Control,
            _nCPUFAN_Speed,
            _nSYSTFAN1_Speed,
            _nSYSTFAN2_Speed,
            _nSYSTFAN3_Speed,
            _nSystem_Tempereature,
            CPU_Phase_Mode,
            Phase_Number_Display,
            CPU_IO_Phase,
            DDR_CHA_CHB_Phase,
            DDR_CHC_CHD_Phase,
            Reserved_,
            DrMOS,
            CPU_ONLY_LABEL,
            CPU_Phase_LED,
            CPU_IO_Phase_LED,
            DDR_CHA_B_Phase_LED,
            DDR_CHC_D_Phase_LED,
            Reserved_LED,
            DrMOSLED,
            _num_Phase3_Mode_Type,
            _num_Phase4_Mode_Type,
            _num_Phase5_Mode_Type,
            _num_Phase6_Mode_Type,
            vdd1p5_cpu_svid,
            Phase_Number_,
            _iBeep_SPK,
            MB,
            LoselessPatch,
            _iCPU_Freq,
            _nOCGenie,
            PLL_Voltage_Override,
            USB30_Control,
            _nOV60_Ctrl,
            CPU,
            CPU_Class,
            MB_Class,
            Super_IO,
            Chip,
            _nBCLK,
            _iPLL_Voltage,
            _iVDDQ,
            _iPowerForCPU,
            _nCPU_Core_Ratio,
            _nCPU_Cores_Enabled,
            _num_DDR_VREF,
            _nCPU_Temperature,
            Phase_LED,
            CHC_DCHD_Phase_LED,
            CHA_DCHB_Phase_LED,
            IO_Phase_LED,
            _iPhaseMode,
            _iPillSaving,
            _iFANControl,
            MOS_Temp1,
            MOS_Temp2,
            MOS_Temp3,
            MOS_Temp4,
            MOS_Temp5,
            MOS_Temp6,
            MOS_Temp7,
            MOS_Temp8,
            MOS_Temp9,
            MOS_Temp10,
            _nCPU_Tempereature,
            _nNB_Temperature,
            Chip2,
            PhaseCheck,
            _iUSB30_Support,
            CPUCoreTemp,
            DigitalCPUTemp,
            _nMosTemp1,
            _nMosTemp2,
            _nMosTemp3,
            _nMosTemp4,
            _nMosTemp5,
            _nMosTemp6,
            _nMosTemp7,
            _nMosTemp8,
            _nMosTemp9,
            /// <summary>
            /// The last id, _nMosTemp10. It equals 17200000 plus the number of members before it.
            /// </summary>
            _nMosTemp10
        }
    }
}
