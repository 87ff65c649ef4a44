/*
 * Implements one mainboard model's reads and writes for clocks, CPU ratios, voltages,
 * temperatures, fans, phase LEDs, CMOS flags and BIOS items by forwarding to SMBus, Super I/O,
 * clock, CPU, DDR, BIOS and WMI service objects created in the constructor. Many getters take
 * bHWAction: when it is true and SystemInfor returns a non-empty label for the item, they read
 * hardware and cache the result in an m_ field, otherwise they return the cache, so a value reads
 * as 0 until its first refresh. Voltages are handled by position: each table builder appends a raw
 * register code and a value (in 1/100000 volt) at the same index, getVol maps a code read back to
 * its index and value, and setVol writes the code stored at a chosen index. SystemInfor doubles as
 * a feature table, since an empty label makes the builders, getters and setters skip that item.
 * The constructor must finish first, and getCPUCoreAndThreadNumber and initFanLimit must run
 * before the per-core and fan-limit methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System.Management;
using System.IO.Ports;
using ExtensionMethods;
using CommandCenter.DDR.Timing;
using CommandCenter.CPU;
using System.Threading.Tasks;

namespace CommandCenter.MB.AMD.AM3
{
#region Class_PELRAVEL.AMD.AM3.MS7974.cs

    internal class MS7974 : Mainboard
    {
        /// <summary>
        /// Returned as the long 0 by checkOVSwitch and checkCPUOVSwitch.
        /// </summary>
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor shared by getVol and getVolCount: table entries are stored in units of 1/100000
        /// volt, so 61600 displays as 0.6160 and an entry of -4000 as -0.0400.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        #region Voltage Threshhold Default
        /// <summary>
        /// Bounds in the voltage tables' units (FSB bounds in FSB table units). IsWarningLevel
        /// flags a table entry above an *_Upper value, and getWarningLevel turns the Vol6 and
        /// reference bounds into the index of the nearest table entry; Vol6_Upper 180000 is 1.8
        /// after division by VOLT_UNIT.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 220,
            FSB_Lower = 0,

            Vol1_Upper = 999999,
            Vol1_Lower = 000000,

            Vol2_Upper = 999999,
            Vol2_Lower = 000000,

            Vol3_Upper = 999999,
            Vol3_Lower = 000000,

            Vol4_Upper = 999999,
            Vol4_Lower = 000000,

            Vol5_Upper = 999999,
            Vol5_Lower = 000000,

            Vol6_Upper = 180000,
            Vol6_Lower = 000000,

            RefVol_Upper = 990000,
            RefVol_Lower = 010000,

            IGD_Upper = 9999,
            IGD_Lower = 99,
        }
        #endregion

        #region DeviceAddressr Enum
        /// <summary>
        /// Slave and register pairs for SMBus ByteRead and ByteWrite, plus the two hardware monitor
        /// addresses handed to the comm service in the constructor. Several members share a value
        /// (VOL1_SLV and VOL2_SLV are both 32); C# allows this, and the code only casts members to
        /// int, so only the numbers matter.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 32,
            VOL1_PORT = 0x01,

            VOL2_SLV = 32,
            VOL2_PORT = 0x02,

            VOL3_SLV = 64,
            VOL3_PORT = 0x02,

            VOL4_SLV = 64,
            VOL4_PORT = 0x01,

            VOL5_SLV = 64,
            VOL5_PORT = 0x03,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            REFVOL1_SLV = 34,
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 34,
            REFVOL2_PORT = 0x03,

            REFVOL3_SLV = 36,
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 36,
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 32,
            REFVOL5_PORT = 0x03,

            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            
            CPU_PHASE = 0x8a,   //138

            POWER_METER = 0xb4, 

            POWERGEN = 0x00,

            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,

        }
        #endregion

        #region DrMOS Temprature
        /// <summary>
        /// Members after DRMOS1 count up by one, so DRMOS10 equals 26.
        /// </summary>
        private enum DRMOSTEMP
        {
            DRMOS1 = 17,
            DRMOS2,
            DRMOS3,
            DRMOS4,
            DRMOS5,
            DRMOS6,
            DRMOS7,
            DRMOS8,
            DRMOS9,
            DRMOS10,
        }
        #endregion

        #region PowerCard
        /// <summary>
        /// Channel numbers for getPowerCardValue; the amp and watt methods read all three, and
        /// getPowerCardWattValue(int) picks the rail formula by these values.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }
        #endregion

        /// <summary>
        /// Cached voltage-table values, not indexes, set by getVol when a hardware read finds the
        /// raw code in the matching code list; when the code is not found they keep their previous
        /// value.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;

        /// <summary>
        /// Caches for the DDR reference items; getVol stores DDRRef table values here, converting
        /// the long table entries to float.
        /// </summary>
        private float m_RefVol1;
        private float m_RefVol2;
        private float m_RefVol3;
        private float m_RefVol4;
        private float m_RefVol5;
        private float m_RefVol6;

        private float m_GPUFrequency;

        /// <summary>
        /// Raw sensor readings; getVol multiplies them by 100 and then divides by VOLT_UNIT, a net
        /// division by 1000.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;

        /// <summary>
        /// Cached LED output states; getPhaseLED reports the negation, so true here makes the LED
        /// report false.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        /// <summary>
        /// Config file holding the DefaultFanMode section: setFanTempControl writes FAN4 = "1", and
        /// GetDefaultFanMode reads FAN4 and FAN5.
        /// </summary>
        private Class_INI read_INI = null;

        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Used once, in the constructor, to read the board product string into mb.
        /// </summary>
        private Class_MSIWMIService Cass_MSIWMIService = null;

        private DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;

        /// <summary>
        /// Caches for the get*SensorVolt methods; each is refreshed only on a hardware read, except
        /// the CPU value, which also refreshes while it is still 0.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper, so a hardware read through either one
        /// changes what the other returns afterwards.
        /// </summary>
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber; getCoreTemperature, the turbo-ratio methods and
        /// the per-core setters pass m_CoreNo along, so until that call they all work with 0 cores.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Temperature caches returned by getTemp; each changes only on a hardware read whose
        /// SystemInfor label is non-empty.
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
        /// Fan speed caches; the getters report a stored 0xFFFF as 0 but keep 0xFFFF in the field.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Regulator readings used by the current, voltage, power and efficiency getters; those
        /// getters clamp negative values to 0 with Math.Max.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Phase caches for getPhase; m_svid is the value getPhase reports for CPU_Phase2.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// GPMode selects the branch of runGPMode (0, 1 or 2); OCMode is only stored and returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// vttVol is the Command id of a voltage item whose label contains "VTT", and vtt its table
        /// position read at construction; -1 in either means none was found, and runGPMode then
        /// skips the VTT write.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        string mb = "";
        #region CommonLists
        /// <summary>
        /// Fan threshold labels, filled by buildTable case 30 with "100 rpm" through "5000 rpm" and
        /// served by getVolCount case 30.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        /// <summary>
        /// Manual fan duty labels "100", "75", "50", "25"; a position in this list is the pos that
        /// setFanControl and FanControlPosToValue receive.
        /// </summary>
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        /// <summary>
        /// Labels for phases 2 to 6; getPhase indexes it with value &gt;&gt; 4, so it must hold at
        /// least one entry before getPhase runs for those phases.
        /// </summary>
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed bytes appended by buildPhaseLimit and buildPhaseConfig during construction.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan rpm limits; empty until initFanLimit adds five entries, so getFanLimit and
        /// setFanLimit throw ArgumentOutOfRangeException before that call or for a fanid outside 0
        /// to 4.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Register defaults captured at construction; the default fan methods use index 0 for the
        /// mode bits, 1 to 12 for temperature-control settings and 13 to 15 for manual duty, while
        /// hw1DefaultValue index 1 serves fan 4.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by the fallbacks in GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to every GetBIOS and GetBIOSB call, so whatever the BIOS service
        /// leaves in it carries over to the next call.
        /// </summary>
        List<string> slTemp = new List<string>();
        #endregion

        private int MBID = 0;
        private int MBVER = 0;

        private string sMB = "";
        private string GPUEngine = "";

        /// <summary>
        /// Builds the services, the CPU helper and the DDR timing helper, then fills option lists,
        /// scans for a VTT item and reads fan defaults. Order matters: the comm service must exist
        /// before the CPU and DDRTIMING constructors receive it, and the lists must be built before
        /// the VTT scan calls getVol.
        /// </summary>
        public MS7974(string _sMB)
        {
            sMB = _sMB;

            Cass_MSIWMIService = new Class_MSIWMIService();
            mb = Cass_MSIWMIService.get_MotherBoardProduct();

            #region Class init
            // Assigned first because the CPU helper and DDRTIMING below both take it; the two
            // HW_MONITOR addresses are among its arguments.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("AMD", "AMD",1,0,0,0,0,(int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3,4);
            read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("RTM880N793", "AMD AM3");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            CPU = new CommandCenter.CPU.AMD.AM3.AM3CPU.AM3CPU(Class_PELRAVELCommService, Class_MSICPUService, "7974", "1", "AMD");
            // SystemInfor can already be called here, since the manufacturer case returns a
            // constant and touches no service.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)Command.Q_X_Manufacturer, 0), 4, false );
            #endregion
            #region Module init
            sCPU = "AM3";

            // Runs buildTable for each index 0 through 60 on thread-pool threads in no fixed
            // order; Parallel.For returns only after every call finishes, so the code after it
            // sees the finished lists. Any case added to buildTable should write only to its own
            // lists.
            System.Threading.Tasks.Parallel.For(0, 61, i =>
            {
                buildTable(i);
            }
            );

            // The Command enum makes Vol_ExtraQuestion6 one above Vol_ExtraQuestion1, so this
            // checks two items. Any whose label contains "VTT" in any letter case has its current
            // position read into vtt; with more than one match the last one wins.
            for (int i = (int)Command.Vol_ExtraQuestion1; i <= (int)Command.Vol_ExtraQuestion6; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT")>-1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // Called once here; each call appends again, so a second call would double the lists.
            buildPhaseLimit();
            buildPhaseConfig();
            // Snapshots the Super I/O fan registers into DefaultValue and hw1DefaultValue; the
            // getDefault* fan methods read these snapshots instead of live hardware.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
            #endregion
        }
		/// <summary>
		/// Keeps the DDR timing range build out of the constructor; callers run it once the object
		/// exists.
		/// </summary>
		public override void DelayLoading()
		{
		    ddrtiming.BuildTimingRange();
		}
        /// <summary>
        /// Stores the id pair returned by getMBID and getMBVER; mbver defaults to 1.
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
        /// Appends five fixed bytes in order, the trailing comments giving their decimal values;
        /// the list is not cleared first.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);	//79
            apslimit.Add(0x38);	//56
            apslimit.Add(0x1F);	//31
            apslimit.Add(0x8);		//8
            apslimit.Add(0x4);		//4
        }
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);	//69
            apsconfig.Add(0x23);	//35
            apsconfig.Add(0x01);	//1
        }
        /// <summary>
        /// Must run before getFanLimit or setFanLimit; it appends five 1000 rpm limits, one per fan
        /// id 0 to 4, without clearing, so a second call leaves ten entries.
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
        /// DRAM_Tcl and V_Q_NoDefine go to the DDRTIMING helper; every other timing id goes to the
        /// DDR service. Both fill csItem and bDIMM through their ref parameters.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)Command.DRAM_Tcl || Timing == (int)Command.V_Q_NoDefine)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// Reads through ddrtiming for every Timing id, whereas GetTimingRange splits ids between
        /// two helpers.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string strReturn = "";
                strReturn = ddrtiming.GetValue(Timing, Channel);
            return strReturn;
        }
        /// <summary>
        /// Selects the channel inside ddrtiming, which keeps it for later timing calls.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// Writes through ddrtiming for every Timing id and channel.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        /// <summary>
        /// Returns the SPD-style data block ddrtiming reports for the given address.
        /// </summary>
        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        /// <summary>
        /// Derives the DRAM frequency from blck and a ratio picked by the low five bits of a second
        /// config read. Codes using ratio*10000 give ratio*blck; codes using ratio*13333+5 give
        /// about ratio*1.3333*blck. For 0x0A and blck 200: (4.0*13333+5)*200/10000 = 1066.74,
        /// truncated to 1066. For 0x12 and blck 200: 8*200 = 1600. The chosen ratio goes back
        /// through the ref parameter.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint readvalue = Class_PELRAVELCommService.readPCICFG(0, 0x01, 0x18, 0x10c);
            // Keeps bits 3 to 7 of the first register and clears the rest; that masked value is
            // written back before the second read.
            readvalue = readvalue & 0xF8u;
            Class_PELRAVELCommService.writePCICFG(0, 0x01, 0x18, 0x10c, readvalue);
            uint readvalue11 = 0;
            readvalue11 = Class_PELRAVELCommService.readPCICFG(0, 0x02, 0x18, 0x94);
            // Only the low five bits select a case; codes without a case leave ratio as passed in
            // and return 0.
            readvalue11 = readvalue11 & 0x1F;

            int frequency = 0;
            try{
                switch (readvalue11)
                {
                    case 0x02:
                        { ratio = 1.0; frequency = (int)(Convert.ToDouble((ratio * 10000 * blck) / 10000)); break; }
                    case 0x04:
                        { ratio = 2.5; frequency = (int)(Convert.ToDouble(((ratio * 13333 + 5) * blck) / 10000)); break; }
                    case 0x06:
                        { ratio = 4.0; frequency = (int)(Convert.ToDouble((ratio * 10000 * blck) / 10000)); break; }
                    case 0x0A:
                        { ratio = 4.0; frequency = (int)(Convert.ToDouble(((ratio * 13333 + 5) * blck) / 10000)); break; }
                    case 0x0E:
                        { ratio = 5.0; frequency = (int)(Convert.ToDouble(((ratio * 13333 + 5) * blck) / 10000)); break; }
                    case 0x12:
                        { ratio = 8.0; frequency = (int)(Convert.ToDouble((ratio * 10000 * blck) / 10000)); break; }
                    case 0x16:
                        { ratio = 7.0; frequency = (int)(Convert.ToDouble(((ratio * 13333 + 5) * blck) / 10000)); break; }
                    case 0x19:
                        { ratio = 10.5; frequency = (int)(Convert.ToDouble((ratio * 10000 * blck) / 10000)); break; }
                    case 0x1A:
                        { ratio = 8.0; frequency = (int)(Convert.ToDouble(((ratio * 13333 + 5) * blck) / 10000)); break; }
                    // Sets ratio 12.0 but leaves frequency at 0.
                    case 0x1F:
                        { ratio = 12.0; break; }
                }
            }
            catch(Exception)
            {
                // Any exception in the conversions yields 0, with ratio possibly already updated
                // by the case that threw.
                frequency = 0;
            }
            return frequency;
        }
        /// <summary>
        /// Reads an MSR and returns true when its six-bit field at bits 17 to 22 is non-zero; an
        /// MSR value of 0x40000 gives a field of 2, so true. The readMSR return code is not
        /// checked, so the result rests on uiMSRValue alone.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint uiRetVal = 0;
            uint uiMSRValue = 0;
            uiRetVal = Class_PELRAVELCommService.readMSR(0xC0010071, ref uiMSRValue);

            int msrInt = (int)uiMSRValue;
            int fidStart = (msrInt >> 17) & 0x3f;

            return fidStart > 0;
        }
        /// <summary>
        /// Both factors are truncated to int before multiplying: a clock of 200.9 with a cached
        /// multiplier of 17.5 gives 200*17 = 3400. The multiplier is the cached one, so this
        /// returns 0 until a hardware read has filled it.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int freq = (int)getCPUClock() * (int)getCPUMutilper();
            return freq;
        }
        /// <summary>
        /// With bHWAction false this returns the shared cache, which starts at 0.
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
        /// The local m_CPUMutilper hides the field, so this default lookup leaves the cached
        /// multiplier unchanged.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float m_CPUMutilper = 0;

            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref m_CPUMutilper);
            return m_CPUMutilper;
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
        /// Appends one default limit per core, looked up by the keys "Core1Raiolimit",
        /// "Core2Raiolimit" and so on; the list is not cleared. It also refreshes m_CoreNo through
        /// getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float _ratio = 0;
            int  CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo,ref ThreadNo);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref _ratio);
                value.Add(_ratio);

            }
        }
        /// <summary>
        /// bHWAction is ignored: the CPU service is asked every time, and the counts are cached for
        /// the per-core methods.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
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
        /// bIsP67 is not used; m_CoreNo and bHWAction go to the CPU service, which fills
        /// TurboRatioLimit. A negative ratio would wrap around in the uint cast.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)MaxTurboRatio;
        }
        /// <summary>
        /// Fills the list with m_CoreNo copies of the default CPU ratio, found by index through
        /// getVolDefault; if the default is missing from vt.Multiplier the index is -1 and the
        /// indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault((int)Command.Vol_CPURatio)]);

            }
        }
        public override double GetCurrentBaseClock()
        {
        return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            double dReturn = Class_PELRAVELClockService.GetCurrentFrequency();
            return dReturn;
        }

        /// <summary>
        /// Uses the clock service's per-core ratios; when it returns nothing or a negative first
        /// entry, it falls back to the turbo ratio limits read fresh from the CPU service. The
        /// fallback adds entries in TurboRatio order, up to eight, and each index used must exist
        /// in TurboRatio or the indexer throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> dReturn = new List<double>();
            dReturn = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (dReturn.Count == 0 || dReturn[0] < 0)
            {
                dReturn.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) dReturn.Add(TurboRatio[0]);
                if (iCoreNo > 1) dReturn.Add(TurboRatio[1]);
                if (iCoreNo > 2) dReturn.Add(TurboRatio[2]);
                if (iCoreNo > 3) dReturn.Add(TurboRatio[3]);
                if (iCoreNo > 4) dReturn.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) dReturn.Add(TurboRatio[5]);
                if (iCoreNo > 6) dReturn.Add(TurboRatio[6]);
                if (iCoreNo > 7) dReturn.Add(TurboRatio[7]);
            }
            return dReturn;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, scaled by the base clock: a turbo ratio of 17 with
        /// a clock of 200 gives 3400. getCPUClock queries the clock service on every call, whatever
        /// flag it is given.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> dReturn = new List<double>();
            dReturn = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (dReturn.Count == 0 || dReturn[0] < 0)
            {
                dReturn.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) dReturn.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) dReturn.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) dReturn.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) dReturn.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) dReturn.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) dReturn.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) dReturn.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) dReturn.Add(TurboRatio[7] * getCPUClock());
            }
            return dReturn;
        }

        /// <summary>
        /// These four report fixed zeros and read no hardware.
        /// </summary>
        public override long checkOVSwitch() { return (long)VOLTAGE; }
        public override long getVCoreVID() { return 0; }
        public override long getVCoreOffset() { return 0; }
        public override long checkCPUOVSwitch() { return (long)VOLTAGE; }
        /// <summary>
        /// CPU and system temperatures come from the Super I/O registers shown and are cached; the
        /// core and Tjmax readings go to the CPU service on each call; NB and unknown ids give 0.
        /// Cases 91 to 100 store the fixed values 20, 25 and so on up to 65 on refresh, each only
        /// when SystemInfor labels that id.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)Command.Temp_CPU:
                    if (bHWAction && SystemInfor((int)Command.Temp_CPU) != "") m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(114);
                    result = (m_CPUTemp);
                    break;
                case (int)Command.Temp_SYS:
                    if (bHWAction && SystemInfor((int)Command.Temp_SYS) != "") m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(118);
                        result = (m_SYSTemp);
                    break;
                case (int)Command.Temp_NB:
                    result = 0;
                    break;
                case (int)Command.Temp_Vcore:
                    result = (Class_MSICPUService.getCPUCoreTemp());
                    break;
                case (int)Command.Temp_VcoreTjmax:
                    result = (Class_MSICPUService.getCPUCoreTempTjmax());
                    break;
                case 91:
                    if (bHWAction && SystemInfor(91) != "") m_MOSTemp1 = (20);
                    result = m_MOSTemp1;
                    break;
                case 92:
                    if (bHWAction && SystemInfor(92) != "") m_MOSTemp2 = (25);
                    result = m_MOSTemp2;
                    break;
                case 93:
                    if (bHWAction && SystemInfor(93) != "") m_MOSTemp3 = (30);
                    result = m_MOSTemp3;
                    break;
                case 94:
                    if (bHWAction && SystemInfor(94) != "") m_MOSTemp4 = (35);
                    result = m_MOSTemp4;
                    break;
                case 95:
                    if (bHWAction && SystemInfor(95) != "") m_MOSTemp5 = (40);
                    result = m_MOSTemp5;
                    break;
                case 96:
                    if (bHWAction && SystemInfor(96) != "") m_MOSTemp6 = (45);
                    result = m_MOSTemp6;
                    break;
                case 97:
                    if (bHWAction && SystemInfor(97) != "") m_MOSTemp7 = ( 50);
                    result = m_MOSTemp7;
                    break;
                case 98:
                    if (bHWAction && SystemInfor(98) != "") m_MOSTemp8 = (55);
                    result = m_MOSTemp8;
                    break;
                case 99:
                    if (bHWAction && SystemInfor(99) != "") m_MOSTemp9 = (60);
                    result = m_MOSTemp9;
                    break;
                case 100:
                    if (bHWAction && SystemInfor(100) != "") m_MOSTemp10 = (65);
                    result = m_MOSTemp10;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Clears csItem and fills it with display strings for the item's choices. The return value
        /// is set only by the numeric-table cases; the string-list cases (PLL override, 30, 60,
        /// phases and fan control) fill csItem but return 0, so callers of those should use
        /// csItem.Count.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int lRefCnt = 0; 
            string cbString;
            switch (Vol)
            {
                case (int)Command.V_GPURatio:
                    lRefCnt = vt.GPURatio.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        // One decimal place: a ratio of 17.5 becomes "17.5".
                        cbString = (String.Format("{0:0.0}", vt.GPURatio[i]));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.V_Q_PLLRef:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)Command.Vol_CPURatio:
                    lRefCnt = vt.Multiplier.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        cbString = (String.Format("{0:0.0}", vt.Multiplier[i]));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.Vol_CPUFSB:
                    lRefCnt = vt.FSB.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        cbString = (String.Format("{0:0.0}", vt.FSB[i]));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.Vol_VCCIO:
                    lRefCnt = vt.Vol1.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        // An entry of -1 shows as "Auto", the extra format argument being ignored
                        // by "{0}". Other entries are divided by VOLT_UNIT, so -32000 shows as
                        // "-0.3200".
                        if (vt.Vol1[i] == -1)
                            cbString = (String.Format("{0}", "Auto", vt.Vol1[i] / (double)VOLT_UNIT));
                        else
                            cbString = (String.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.Vol_VCCSA:
                    lRefCnt = vt.Vol2.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            cbString = (String.Format("{0}", "Auto", vt.Vol2[i] / (double)VOLT_UNIT));
                        else
                            cbString = (String.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.Vol_VCC:
                    lRefCnt = vt.Vol3.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        // No "Auto" test here: every entry is scaled, so 61600 shows as "0.6160".
                        cbString = (String.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.Vol_Vram:
                    lRefCnt = vt.Vol4.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        cbString = (String.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.Vol_IGD:
                    lRefCnt = vt.Vol5.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        cbString = (String.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.Vol_Vccst:
                    lRefCnt = vt.Vol6.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        cbString = (String.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                // The four DDR items and the DRAM VDD fine item share one table, so their choice
                // lists and positions line up with each other.
                case (int)Command.DDR_VREF:
                case (int)Command.DDR_VREFB:
                case (int)Command.DDR_VDDA:
                case (int)Command.DDR_VDDB:
                case (int)Command.V_Q_DRAMVDD1OVFiner:
                    lRefCnt = vt.DDRRef.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        cbString = (String.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                case (int)Command.V_Q_CPUVCCSOV:
                    lRefCnt = vt.DDRRef5.Count();
                    for (int i = 0; i < lRefCnt; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            cbString = (String.Format("{0}", "Auto", vt.DDRRef5[i] / (double)VOLT_UNIT));
                        else
                            cbString = (String.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, cbString);
                    }
                    break;
                // Literal ids: 30 serves the fan threshold labels built by buildTable case 30, and
                // 60 serves the phase-1 labels.
                case 30:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case 60:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Command.V_Q_CPUPhase2:
                case (int)Command.V_Q_CPUPhase3:
                case (int)Command.V_Q_CPUPhase4:
                case (int)Command.V_Q_CPUPhase5:
                case (int)Command.V_Q_CPUPhase6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)Command.State_Q_CPUFan_Ctl:
                case (int)Command.State_Q_SysFan_Ctl1:
                case (int)Command.State_Q_SysFan_Ctl2:
                case (int)Command.State_Q_SysFan_Ctl3:
                case (int)Command.State_Q_SysFan_Ctl4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return lRefCnt;
        }
        /// <summary>
        /// bHWAction is ignored; the clock service is queried on every call.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double fsb = 0;

            fsb = Class_PELRAVELClockService.GetClockValue();
            return fsb;
        }
        /// <summary>
        /// The blck argument is not forwarded, and the result is false whatever the clock service
        /// does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb,"");
            return false;
        }
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio) 
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);

        }
        #region Fan
        /// <summary>
        /// Each fan getter reads its Super I/O register only when refreshing and when SystemInfor
        /// labels the fan; a 0xFFFF reading stays in the cache but is reported as 0.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Command.Fan_CPU) != "") m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(160);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Command.Fan_SYS) != "") m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(192);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Command.Fan_SYS2) != "") m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(192);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Command.Fan_SYS3) != "") m_SYSFan3 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(176);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            // Fan 4 is read from the second hardware monitor through the hw1_ call.
            if (bHWAction && SystemInfor((int)Command.Fan_SYS4) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(24);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            // Resets the cache and returns 0 without reading hardware.
            return m_SYSFan5 = 0;
        }
        #endregion

        #region Voltage
        /// <summary>
        /// Returns volts (or MHz for the GPU item) by dividing the cached value by VOLT_UNIT. For
        /// table voltages a raw code is read, located in the code list (*ToSMBVal), and the value
        /// at the same index is cached; pos1 returns that index, or -1 when the code is absent, in
        /// which case the cache keeps its old value, and other cases leave pos1 at 0. Example: VCC
        /// code 109 is index 0 of Vol3ToSMBVal, so 61600 is cached and 0.616 returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float volt = 0;
            byte HValue = 0;
            string GLValue;
            switch (Vol)
            {
                // The GPU frequency is stored multiplied by VOLT_UNIT so that the shared final
                // division returns plain MHz.
                case (int)Command.Vol_GPUFreq:
                    if (bHWAction && SystemInfor((int)Command.Vol_GPUFreq) != "")
                    {
                        try
                        {
                            GLValue = "";
                            // CMOS multiplier byte, already masked to its low seven bits; 0 and
                            // 0x7F skip the SMU path and fall through to the string or service
                            // paths.
                            int GTemp = getCMOSFunc((int)Command.CMOS_Q_IGPUMulFlag, ref GLValue);
                            GLValue = GPUEngine;
                            if (GTemp != 0x7F && GTemp > 0)
                            {
                                UInt32[] cpuinfo = new UInt32[4];
                                Class_MSICPUService.CPUID(ref cpuinfo, 1);
                                int sType = 0;
                                UInt32 faminfo = 0;

                                if (cpuinfo != null)
                                {
                                    // Masks CPUID leaf 1 EAX to the fields compared below; the
                                    // four signatures pick sType 1 to 4, and anything else leaves
                                    // 0, which keeps the 0xF0000000 base.
                                    faminfo = cpuinfo[0] & 0xFF0FF0;
                                }

                                if (faminfo == 0x610F20)
                                    sType = 1;
                                else if (faminfo == 0x610F50)
                                    sType = 2;
                                else if (faminfo == 0x630F00 || faminfo == 0x630F80)
                                    sType = 3;
                                else if (faminfo == 0x700F00)
                                    sType = 4;

                                UInt32 offset = 0xF0000000;
                                if (sType == 3 || sType == 4)
                                    offset = 0xC0010000;

                                // Bits 1 to 6 of an SMU register, at the base chosen by sType,
                                // give the step count; f = (temp1 + 16) * base clock.
                                UInt32 temp1 = (Class_MSICPUService.READ_SMU(offset + 0x200) >> 1) & 0x3F;

                                float f = (temp1 + 0x10) * (float)getCPUClock(true);

                                UInt32 read_gpupll = 0;

                                if (sType == 1 || sType == 2)
                                    read_gpupll = ((Class_MSICPUService.READ_SMU(0xDFC700E0)) & 0x3F800000) >> 23;
                                else if (sType == 3)
                                    read_gpupll = Class_MSICPUService.READ_SMU(0xC00700EC) & 0x7F;
                                else if (sType == 4)
                                {
                                    UInt32 cpuidfreq = Class_MSICPUService.READ_SMU(0xC0070034) >> 24 & 0xFF; 
                                    cpuidfreq |=(Class_MSICPUService.READ_SMU(0xC0070038) << 8 & 0xFFFFFF00);

                                    read_gpupll = (cpuidfreq & 0x3F80) >> 7;
                                }

                                // f * 10000 / (GTemp * 25) is the result in hundredths, then
                                // rounded half up: temp1 16, clock 200 and GTemp 16 give f = 6400,
                                // then 6400*10000/400 = 160000, remainder 0, so 1600 MHz.
                                int _gpufreq = (int)f * 10000 / (GTemp * 25);
                                if ((_gpufreq % 100) >= 50)
                                    _gpufreq += 100;
                                _gpufreq = _gpufreq / 100;
                                m_GPUFrequency = _gpufreq * VOLT_UNIT;
                            }
                            else if (GLValue != "Auto" && !string.IsNullOrEmpty( GLValue))
                            {
                                // Reached when the CMOS multiplier is 0 or 0x7F and GLValue,
                                // copied from GPUEngine, is neither empty nor "Auto": "MHz" is
                                // stripped, the rest parsed, and the result scaled by 100000 to
                                // match VOLT_UNIT. Otherwise the CPU service's IGD frequency is
                                // used with the same scale.
                                GLValue = GLValue.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(GLValue) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch (Exception)
                        {
                            // Any failure in the reads, the parse or the arithmetic reports 0 MHz.
                            m_GPUFrequency = 0;
                        }
                    }
                    volt = m_GPUFrequency;
                    break;
                case (int)Command.Vol_VCCIO:
                    if (bHWAction && SystemInfor((int)Command.Vol_VCCIO) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                        pos1 = vt.Vol1ToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];
                    }
                    volt = m_Vol1;
                    break;
                case (int)Command.Vol_VCCSA:
                    if (bHWAction && SystemInfor((int)Command.Vol_VCCSA) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        pos1 = vt.Vol2ToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    volt = m_Vol2;
                    break;
                case (int)Command.Vol_VCC:
                    if (bHWAction && SystemInfor((int)Command.Vol_VCC) != "")
                    {
                        // hw_getVSYS is retried while it returns 0, up to seven calls in all, and
                        // the last reading is then looked up like any other code. pos1 holds the
                        // raw reading until IndexOf turns it into an index.
                        pos1 = 0;
                        int StartCount = 0;
                        while (pos1 == 0)
                        {
                            pos1 = Class_PELRAVELSuperIOService.hw_getVSYS();
                            if (StartCount > 5)
                                break;
                            StartCount++;
                        }
                        pos1 = vt.Vol3ToSMBVal.IndexOf(pos1);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())    m_Vol3 = vt.Vol3[pos1];
                    }
                    volt = m_Vol3;
                    break;
                case (int)Command.Vol_Vram:
                    if (bHWAction && SystemInfor((int)Command.Vol_Vram) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Code 0x80 is read as 0, since buildVolTable4 has no entry for 128: code
                        // 0 is index 31, value 150000, so 1.5 is returned.
                        if (HValue == 0x80)
                            HValue = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    volt = m_Vol4;
                    break;
                case (int)Command.Vol_IGD:
                    if (bHWAction && SystemInfor((int)Command.Vol_IGD) != "")
                    {
                        // Same bounded retry as the VCC case, reading hw_getVTT; the Vccst case
                        // below does the same with hw_getVRAM.
                        pos1 = 0;
                        int StartCount = 0;
                        while (pos1 == 0)
                        {
                            pos1 = Class_PELRAVELSuperIOService.hw_getVTT();
                            if (StartCount > 5)
                                break;
                            StartCount++;
                        }
                        pos1 = vt.Vol5ToSMBVal.IndexOf(pos1);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    volt = m_Vol5;
                    break;
                case (int)Command.Vol_Vccst:
                    if (bHWAction && SystemInfor((int)Command.Vol_Vccst) != "")
                    {
                        pos1 = 0;
                        int StartCount = 0;
                        while (pos1 == 0)
                        {
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (StartCount > 5)
                                break;
                            StartCount++;
                        }
                        pos1 = vt.Vol6ToSMBVal.IndexOf(pos1);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    volt = m_Vol6;
                    break;
                case (int)Command.DDR_VREF:
                    if (bHWAction && SystemInfor((int)Command.DDR_VREF) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // 0x40 is read as 0, since buildRefVolTable has no code 64: code 0 is
                        // index 63, value 75000, so 0.75 is returned. The other DDR reference
                        // cases below apply the same rule.
                        if (HValue == 0x40)
                            HValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol1;
                    break;
                case (int)Command.DDR_VREFB:
                    if (bHWAction && SystemInfor((int)Command.DDR_VREFB) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (HValue == 0x40)
                            HValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol2;
                    break;
                case (int)Command.DDR_VDDA:
                    if (bHWAction && SystemInfor((int)Command.DDR_VDDA) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (HValue == 0x40)
                            HValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol3;
                    break;
                case (int)Command.DDR_VDDB:
                    if (bHWAction && SystemInfor((int)Command.DDR_VDDB) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (HValue == 0x40)
                            HValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol4;
                    break;
                case (int)Command.V_Q_CPUVCCSOV:
                    if (bHWAction && SystemInfor((int)Command.V_Q_CPUVCCSOV) != "")
                    {
                       
                    }
                    volt = m_RefVol5;
                    break;
                case (int)Command.V_Q_DRAMVDD1OVFiner:
                    if (bHWAction && SystemInfor((int)Command.V_Q_DRAMVDD1OVFiner) != "")
                    {
                        HValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (HValue == 0x40)
                            HValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(HValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol6;
                    break;
                case (int)Command.Vol_CPUSensorVolt:
                    if (bHWAction && SystemInfor((int)Command.Vol_CPUSensorVolt) != "")
                    {
                        // The sensor cases cache the raw reading; the shared ×100 and ÷VOLT_UNIT
                        // divide it by 1000, so a reading of 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(37);
                    }
                    volt = m_HWVol1 * 100;
                    break;
                case (int)Command.Vol_DDRSensorVolt:
                    if (bHWAction && SystemInfor((int)Command.Vol_DDRSensorVolt) != "")
                    {
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(34);
                    }
                   
                    volt = m_HWVol2 * 100;
                    break;
                case (int)Command.Vol_ChipsetSensorVolt:
                    if (bHWAction && SystemInfor((int)Command.Vol_ChipsetSensorVolt) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(38);
                    }
                    
                    volt = m_HWVol3 * 100;
                    break;
                case (int)Command.Vol_IGDSensorVolt:
                    if (bHWAction && SystemInfor((int)Command.Vol_IGDSensorVolt) != "")
                    {
                        // Scaled by 995/1000 before the shared step, so a reading of 1000 returns
                        // 0.995.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(17) / 1000 * 995F;
                    }

                    volt = m_HWVol4 * 100;
                    break;
            }
            return volt / VOLT_UNIT;
        }
        /// <summary>
        /// Returns the table index of the item's default, or -1 when the default is absent or the
        /// id has no case. Voltage defaults are the index of a fixed raw code: 0 for VCCIO, VCCSA,
        /// Vram and the DDR references, 200 for VCC, IGD and Vccst; Vccst code 200 is index 54,
        /// value 149950.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val = -1;
            switch (Vol)
            {
                case (int)Command.Vol_CPURatio:
                    {

                        string _Value = "";
                        // getCMOSFunc returns the low six CMOS bits plus 16, so halving maps 16 to
                        // 79 onto 8 to 39.5; a stored 18 becomes 34 and then ratio 17.0, which is
                        // located by exact match in vt.Multiplier.
                        float _value = getCMOSFunc((int)Command.CMOS_Q_CPUMul, ref _Value);
                        _value = _value / 2;
                        if( _value > 60 )
                            val = vt.Multiplier.IndexOf(getCPUMutilper());
                        else
                            val = vt.Multiplier.IndexOf(_value);
                        break;
                    }
                case (int)Command.Vol_VCCIO:    //Vol1
                    // VCCIO code 0 is index 22 of Vol1ToSMBVal, after 14 coarse and 8 fine
                    // negative entries, with value 0.
                    val = vt.Vol1ToSMBVal.IndexOf(0);
                    break;
                case (int)Command.Vol_VCCSA:    //Vol2
                    val = vt.Vol2ToSMBVal.IndexOf(0);
                    break;
                case (int)Command.Vol_VCC: //vol3
                        // VCC code 200 is index 91, value 61600 + 91*84000/158 = 109979.
                        val = vt.Vol3ToSMBVal.IndexOf(200);
                    break;
                case (int)Command.Vol_Vram: //vol4
                    val = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)Command.Vol_IGD:  //vol5
                    val = vt.Vol5ToSMBVal.IndexOf(200);
                    break;
                case (int)Command.Vol_Vccst: // vol6
                    val = vt.Vol6ToSMBVal.IndexOf(200);
                    break;
                case (int)Command.DDR_VREF:  //Ref1
                case (int)Command.DDR_VREFB: //Ref2
                case (int)Command.DDR_VDDA:  //Ref3
                case (int)Command.DDR_VDDB:  //Ref4
                case (int)Command.V_Q_DRAMVDD1OVFiner: //Ref6
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Command.V_Q_CPUVCCSOV: //Ref5
                    val = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return val;
        }

        /// <summary>
        /// pos indexes the value list directly, so it must be a valid position for that item. Most
        /// items warn only above their *_Upper bound; DRAMVDD1OVFiner never warns, and unknown ids
        /// return false. Example: a Vccst entry of 180400 exceeds 180000 and warns, 179675 does
        /// not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarningLevel = false;
            switch (Vtype)
            {
                case (int)Command.Vol_CPUFSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarningLevel = true;
                    break;
                case (int)Command.Vol_VCCIO:
                    if (vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper || (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        bWarningLevel = true;
                    break;
                case (int)Command.Vol_VCCSA:
                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarningLevel = true;
                    break;
                case (int)Command.Vol_VCC:
                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarningLevel = true;
                    break;
                case (int)Command.Vol_Vram:
                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarningLevel = true;
                    break;
                case (int)Command.Vol_IGD:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarningLevel = true;
                    break;
                case (int)Command.Vol_Vccst:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarningLevel = true;
                    break;
                case (int)Command.DDR_VREF:
                case (int)Command.DDR_VREFB:
                case (int)Command.DDR_VDDA:
                case (int)Command.DDR_VDDB:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarningLevel = true;
                    break;
                case (int)Command.V_Q_CPUVCCSOV: 
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarningLevel = true;
                    break;
                case (int)Command.V_Q_DRAMVDD1OVFiner:
                    bWarningLevel = false;
                    break;
            }

            return bWarningLevel;
        }

        /// <summary>
        /// Returns an index range for the item: FSB uses the positions of the exact bounds 0 and
        /// 220, falling back to 0 and the last index; VCCIO through IGD get 0 and 0; the rest use
        /// the entry nearest a threshold. Vccst: nearest to 180000 is index 95 (179675), so
        /// maxIndex is 95. DDR references: nearest to 10000 is index 0 (43500) and nearest to
        /// 990000 is the top entry, index 78 (112500).
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Command.Vol_CPUFSB:
                    
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)Command.Vol_VCCIO:    //Vol1
                case (int)Command.Vol_VCCSA:    //Vol2
                case (int)Command.Vol_VCC: //vol3
                case (int)Command.Vol_Vram: //vol4
                case (int)Command.Vol_IGD:  //vol5
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Command.Vol_Vccst: // vol6
                    // OrderBy is stable, so on equal distances the earlier entry wins; First
                    // throws InvalidOperationException on an empty list. The sort runs twice
                    // because the expression is repeated in the condition and the result.
                    maxIndex = vt.Vol6.IndexOf((int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First()) > -1 ? (int)vt.Vol6.IndexOf((int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First()) : 0;
                    minIndex = 0;
                    break;
                case (int)Command.DDR_VREF:  //Ref1
                case (int)Command.DDR_VREFB: //Ref2
                case (int)Command.DDR_VDDA:  //Ref3
                case (int)Command.DDR_VDDB:  //Ref4
                    maxIndex = vt.DDRRef.IndexOf((int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First()) > -1 ? (int)vt.DDRRef.IndexOf((int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First()) : 0;
                    minIndex = vt.DDRRef.IndexOf((int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, (int)p)).First()) > -1 ? (int)vt.DDRRef.IndexOf((int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, (int)p)).First()) : 0;
                    break;
                case (int)Command.V_Q_CPUVCCSOV: //ref5
                    maxIndex = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First()) > -1 ? (int)vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First()) : 0;
                    minIndex = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First()) > -1 ? (int)vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First()) : 0;
                    break;
            
            }
        }

        /// <summary>
        /// Absolute difference through squaring and a square root, truncated to int, with both
        /// arguments cast to int first; 180000 and 179675 give 325.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int poor = (int)a - (int)b;
            double SqPoor = Math.Pow(poor, 2);
            double SqrtPoor = Math.Sqrt(SqPoor);
            return (int)SqrtPoor;
        }
        #region Voltage Sensor
        /// <summary>
        /// Each sensor value is the reading divided by 1000 and, for the supply rails, multiplied
        /// by a divider factor: 2 for 3.3 V, 284/50 for 5 V and 199/20 for 12 V.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false) 
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(34) / 1000;
            return m_GPUSensorVolt; 
        }
        /// <summary>
        /// Also refreshes while the cache is 0, so the first call reads hardware even without the
        /// flag.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction || m_CPUSensorVolt == 0)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(33) / 1000;
            return m_CPUSensorVolt;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(39) / 1000 * 2;
            return m_33SensorVolt;

        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(35) / 1000 * 284 / 50;
            return m_5SensorVolt;

        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(37) / 1000 * 199 / 20;
            return m_12SensorVolt;
        }
        #endregion
        /// <summary>
        /// Fills parallel lists: each raw code goes into Vol1ToSMBVal and its value into Vol1, so
        /// equal indexes pair up. Each segment interpolates as start + |(code - startCode) *
        /// (endVal - startVal) / (endCode - startCode)| with truncating long division. Codes 208
        /// down to 195 give -32000 to -6000 in steps of 2000; even codes 80 down to 66 give -4000
        /// to -500 in steps of 500; codes 0 to 60 by tens give 0 to 3000 in steps of 500; codes 132
        /// to 191 give 4000 to 63000 in steps of 1000; 89 entries in all.
        /// </summary>
        private void buildVolTable1()
        {
            long VOLT1_MAX_IND = 208;
            long VOLT1_LIM_IND = 195;

            long VOLT1_MAX_VAL = -32000;
            long VOLT1_LIM_VAL = -6000;

            long VOLT1_FINE_MAX_IND = 80;
            long VOLT1_FINE_LIM_IND = 66;

            long VOLT1_FINE_MAX_VAL = -4000; // -40mV
            long VOLT1_FINE_LIM_VAL = -500;	 // -5mV

            long VOLT1_UP_MAX_IND = 00;
            long VOLT1_UP_LIM_IND = 60;

            long VOLT1_UP_MAX_VAL = 0;
            long VOLT1_UP_LIM_VAL = 3000; // 30mV

            long VOLT1_UP_MAX_IND2 = 132;
            long VOLT1_UP_LIM_IND2 = 191;

            long VOLT1_UP_MAX_VAL2 = 4000;	// 40mV
            long VOLT1_UP_LIM_VAL2 = 63000;	// 630mV

            // Code 207 gives -32000 + |(-1)*26000/(-13)| = -30000.
            for (int pos = (int)VOLT1_MAX_IND; pos >= VOLT1_LIM_IND; pos--)
            {
                vt.Vol1ToSMBVal.Add((int)pos);
                vt.Vol1.Add((int)VOLT1_MAX_VAL + Math.Abs((((pos - VOLT1_MAX_IND) * (VOLT1_LIM_VAL - VOLT1_MAX_VAL)) / (VOLT1_LIM_IND - VOLT1_MAX_IND))));
            }

            for (int pos = (int)VOLT1_FINE_MAX_IND; pos >= VOLT1_FINE_LIM_IND; pos -= 2)
            {
                vt.Vol1ToSMBVal.Add((int)pos);
                vt.Vol1.Add((int)VOLT1_FINE_MAX_VAL + Math.Abs((((pos - VOLT1_FINE_MAX_IND) * (VOLT1_FINE_LIM_VAL - VOLT1_FINE_MAX_VAL)) / (VOLT1_FINE_LIM_IND - VOLT1_FINE_MAX_IND))));
            }

            for (int pos = (int)VOLT1_UP_MAX_IND; pos <= VOLT1_UP_LIM_IND; pos += 10)
            {
                vt.Vol1ToSMBVal.Add((int)pos);
                vt.Vol1.Add((int)VOLT1_UP_MAX_VAL + Math.Abs((((pos - VOLT1_UP_MAX_IND) * (VOLT1_UP_LIM_VAL - VOLT1_UP_MAX_VAL)) / (VOLT1_UP_LIM_IND - VOLT1_UP_MAX_IND))));
            }

            for (int pos = (int)VOLT1_UP_MAX_IND2; pos <= VOLT1_UP_LIM_IND2; pos++)
            {
                vt.Vol1ToSMBVal.Add((int)pos);
                vt.Vol1.Add((int)VOLT1_UP_MAX_VAL2 + Math.Abs((((pos - VOLT1_UP_MAX_IND2) * (VOLT1_UP_LIM_VAL2 - VOLT1_UP_MAX_VAL2)) / (VOLT1_UP_LIM_IND2 - VOLT1_UP_MAX_IND2))));
            }
        }
        /// <summary>
        /// Same segments and values as buildVolTable1, filling Vol2ToSMBVal and Vol2.
        /// </summary>
        private void buildVolTable2()
        {
            long VOLT2_MAX_IND = 208;
            long VOLT2_LIM_IND = 195;

            long VOLT2_MAX_VAL = -32000;
            long VOLT2_LIM_VAL = -6000;

            long VOLT2_FINE_MAX_IND = 80;
            long VOLT2_FINE_LIM_IND = 66;

            long VOLT2_FINE_MAX_VAL = -4000; // -40mV
            long VOLT2_FINE_LIM_VAL = -500;	 // -5mV

            long VOLT2_UP_MAX_IND = 00;
            long VOLT2_UP_LIM_IND = 60;

            long VOLT2_UP_MAX_VAL = 0;
            long VOLT2_UP_LIM_VAL = 3000; // 30mV

            long VOLT2_UP_MAX_IND2 = 132;
            long VOLT2_UP_LIM_IND2 = 191;

            long VOLT2_UP_MAX_VAL2 = 4000;	// 40mV
            long VOLT2_UP_LIM_VAL2 = 63000;	// 630mV

            for (int pos = (int)VOLT2_MAX_IND; pos >= VOLT2_LIM_IND; pos--)
            {
                vt.Vol2ToSMBVal.Add((int)pos);
                vt.Vol2.Add((int)VOLT2_MAX_VAL + Math.Abs((((pos - VOLT2_MAX_IND) * (VOLT2_LIM_VAL - VOLT2_MAX_VAL)) / (VOLT2_LIM_IND - VOLT2_MAX_IND))));
            }

            for (int pos = (int)VOLT2_FINE_MAX_IND; pos >= VOLT2_FINE_LIM_IND; pos -= 2)
            {
                vt.Vol2ToSMBVal.Add((int)pos);
                vt.Vol2.Add((int)VOLT2_FINE_MAX_VAL + Math.Abs((((pos - VOLT2_FINE_MAX_IND) * (VOLT2_FINE_LIM_VAL - VOLT2_FINE_MAX_VAL)) / (VOLT2_FINE_LIM_IND - VOLT2_FINE_MAX_IND))));
            }

            for (int pos = (int)VOLT2_UP_MAX_IND; pos <= VOLT2_UP_LIM_IND; pos += 10)
            {
                vt.Vol2ToSMBVal.Add((int)pos);
                vt.Vol2.Add((int)VOLT2_UP_MAX_VAL + Math.Abs((((pos - VOLT2_UP_MAX_IND) * (VOLT2_UP_LIM_VAL - VOLT2_UP_MAX_VAL)) / (VOLT2_UP_LIM_IND - VOLT2_UP_MAX_IND))));
            }

            for (int pos = (int)VOLT2_UP_MAX_IND2; pos <= VOLT2_UP_LIM_IND2; pos++)
            {
                vt.Vol2ToSMBVal.Add((int)pos);
                vt.Vol2.Add((int)VOLT2_UP_MAX_VAL2 + Math.Abs((((pos - VOLT2_UP_MAX_IND2) * (VOLT2_UP_LIM_VAL2 - VOLT2_UP_MAX_VAL2)) / (VOLT2_UP_LIM_IND2 - VOLT2_UP_MAX_IND2))));
            }
        }
        /// <summary>
        /// Codes 109 to 267 map to 61600 to 145600, 159 entries; the step 84000/158 is truncated
        /// per entry, so code 110 gives 62131 and code 267 gives exactly 145600.
        /// </summary>
        private void buildVolTable3()
        {
            long VOLT3_MAX_IND = 109;
            long VOLT3_LIM_IND = 267;

            long VOLT3_MAX_VAL = 61600;
            long VOLT3_LIM_VAL = 145600;


            for (int pos = (int)VOLT3_MAX_IND; pos <= VOLT3_LIM_IND; pos++)
            {
                vt.Vol3ToSMBVal.Add((int)pos);
                vt.Vol3.Add((int)VOLT3_MAX_VAL + Math.Abs((((pos - VOLT3_MAX_IND) * (VOLT3_LIM_VAL - VOLT3_MAX_VAL)) / (VOLT3_LIM_IND - VOLT3_MAX_IND))));
            }
        }
        /// <summary>
        /// Two segments of 1000 per code: 159 down to 129 give 119000 to 149000, then 0 to 127 give
        /// 150000 to 277000. Code 128 (0x80) has no entry, which is why getVol reads it as 0; the
        /// byte casts leave these codes unchanged.
        /// </summary>
        private void buildVolTable4()
        {
            long VOLT4_MAX_IND1 = 159;
            long VOLT4_LIM_IND1 = 129;
            long VOLT4_MAX_IND2 = 0;
            long VOLT4_LIM_IND2 = 127;

            long VOLT4_MAX_VAL1 = 119000;
            long VOLT4_LIM_VAL1 = 149000;
            long VOLT4_MAX_VAL2 = 150000;
            long VOLT4_LIM_VAL2 = 277000;


            for (int pos = (int)VOLT4_MAX_IND1; pos >= VOLT4_LIM_IND1; pos--)
            {
                 byte value = (byte)pos;
                vt.Vol4ToSMBVal.Add((int)value);
                vt.Vol4.Add((long)VOLT4_MAX_VAL1 + Math.Abs((((pos - VOLT4_MAX_IND1) * (VOLT4_LIM_VAL1 - VOLT4_MAX_VAL1)) / (VOLT4_LIM_IND1 - VOLT4_MAX_IND1))));
            }
            
            for (int pos = (int)VOLT4_MAX_IND2; pos <= VOLT4_LIM_IND2; pos++)
            {
                byte value = (byte)pos;
                vt.Vol4ToSMBVal.Add((int)value);
                vt.Vol4.Add((long)VOLT4_MAX_VAL2 + Math.Abs((((pos - VOLT4_MAX_IND2) * (VOLT4_LIM_VAL2 - VOLT4_MAX_VAL2)) / (VOLT4_LIM_IND2 - VOLT4_MAX_IND2))));
            }
        }
        /// <summary>
        /// Codes 139 to 297 map to 77500 to 161500 with the same truncated 84000/158 step; default
        /// code 200 is index 61, value 109930. Codes above 255 are kept as ints, matching the int
        /// pos1 that getVol looks up.
        /// </summary>
        private void buildVolTable5()
        {
            long VOLT5_MAX_IND = 139;
            long VOLT5_LIM_IND = 297;

            long VOLT5_MAX_VAL = 77500;
            long VOLT5_LIM_VAL = 161500;


            for (int pos = (int)VOLT5_MAX_IND; pos <= VOLT5_LIM_IND; pos++)
            {
                vt.Vol5ToSMBVal.Add((int)pos);
                vt.Vol5.Add((int)VOLT5_MAX_VAL + Math.Abs((((pos - VOLT5_MAX_IND) * (VOLT5_LIM_VAL - VOLT5_MAX_VAL)) / (VOLT5_LIM_IND - VOLT5_MAX_IND))));
            }
        }
        /// <summary>
        /// Codes 146 to 334 map to 110800 to 247100 with step 136300/188, truncated; index 95 is
        /// 179675 and index 96 is 180400, the pair getWarningLevel chooses between for the 180000
        /// bound.
        /// </summary>
        private void buildVolTable6()
        {
            long VOLT6_MAX_IND = 146;
            long VOLT6_LIM_IND = 334;

            long VOLT6_MAX_VAL = 110800;
            long VOLT6_LIM_VAL = 247100;


            for (int pos = (int)VOLT6_MAX_IND; pos <= VOLT6_LIM_IND; pos++)
            {
                vt.Vol6ToSMBVal.Add((int)pos);
                vt.Vol6.Add((int)VOLT6_MAX_VAL + Math.Abs((((pos - VOLT6_MAX_IND) * (VOLT6_LIM_VAL - VOLT6_MAX_VAL)) / (VOLT6_LIM_IND - VOLT6_MAX_IND))));
            }
        }
        /// <summary>
        /// Fills the lists for one item id; the constructor calls it through Parallel.For with ids
        /// 0 through 60. Voltage tables are built only when SystemInfor labels the item, so an
        /// unlabelled item keeps empty lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch(Vol)
            {
                // The CPU helper fills vt.GPURatio by reference.
                case (int)Command.V_GPURatio:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Command.V_Q_PLLRef:
                    // Order matters: getCMOSFunc maps the two-bit PLL field 0, 1, 2 to these three
                    // labels by index.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)Command.Vol_CPURatio:
                    // The second argument is true only when the uppercased Q_X_Product label
                    // equals the literal compared here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)Command.Q_X_Product, 0).ToUpper() == "Z68") ? true : false);
                    break;
                case (int)Command.Vol_CPUFSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Command.Vol_VCCIO:
                    if (SystemInfor((int)Command.Vol_VCCIO) != "")
                         buildVolTable1();
                    break;
                case (int)Command.Vol_VCCSA:
                    if (SystemInfor((int)Command.Vol_VCCSA) != "")
                         buildVolTable2();
                    break;
                case (int)Command.Vol_VCC:
                    if (SystemInfor((int)Command.Vol_VCC) != "")
                        buildVolTable3();
                    break;
                case (int)Command.Vol_Vram:
                    if (SystemInfor((int)Command.Vol_Vram) != "")
                        buildVolTable4();
                    break;
                case (int)Command.Vol_IGD:
                    if (SystemInfor((int)Command.Vol_IGD) != "")
                        buildVolTable5();
                    break;
                case (int)Command.Vol_Vccst:
                    if (SystemInfor((int)Command.Vol_Vccst) != "")
                        buildVolTable6();
                    break;
                case (int)Command.DDR_VREF:
                    if (SystemInfor((int)Command.DDR_VREF) != "")
                        buildRefVolTable();
                    break;
                case (int)Command.V_Q_CPUVCCSOV:
                    if (SystemInfor((int)Command.V_Q_CPUVCCSOV) != "")
                        buildRefVolTable5();
                    break;
                case 30:
                    int j;
                    // j runs from 1 to 50, giving "100 rpm" up to "5000 rpm".
                    for (j = 1; j < 51; j++)
                    {
                        string fansetting = j * 100 + " rpm";
                        csFanThreshold.Add(fansetting);
                    }
                    break;
                case (int)Command.V_Q_CPUPhase:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)Command.V_Q_CPUPhase2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Labels in falling order; list positions 0 to 3 match FanControlPosToValue's 100
                // - pos*25.
                case (int)Command.State_Q_CPUFan_Ctl:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 63 down to 0 give 43500 up to 75000 in steps of 500 (code 62 is 44000); codes 65
        /// to 79 give 77500 to 112500 in steps of 2500. Code 64 (0x40) has no entry, so getVol
        /// reads it as 0, the 75000 entry. 79 entries, with codes and values at equal indexes in
        /// DDRRefToSMBVal and DDRRef.
        /// </summary>
        private void buildRefVolTable()
        {
            long VOLREF_MAX_IND = 63;
            long VOLREF_LIM_IND = 0;

            long VOLREF_MAX_VAL = 43500;
            long VOLREF_LIM_VAL = 75000;


            for (int pos = (int) VOLREF_MAX_IND; pos >= VOLREF_LIM_IND; pos--)
            {
                byte value = (byte)pos;
                vt.DDRRefToSMBVal.Add((int)value);
                vt.DDRRef.Add((long)VOLREF_MAX_VAL + Math.Abs((((pos - VOLREF_MAX_IND) * (VOLREF_LIM_VAL - VOLREF_MAX_VAL)) / (VOLREF_LIM_IND - VOLREF_MAX_IND))));
            }
            long VOLREF_MAX_IND2 = 65;
            long VOLREF_LIM_IND2 = 79;

            long VOLREF_MAX_VAL2 = 77500;
            long VOLREF_LIM_VAL2 = 112500;

            for (int pos = (int) VOLREF_MAX_IND2; pos <= VOLREF_LIM_IND2; pos++)
            {
                byte value = (byte)pos;
                vt.DDRRefToSMBVal.Add((int)value);
                vt.DDRRef.Add((long)VOLREF_MAX_VAL2 + Math.Abs((((pos - VOLREF_MAX_IND2) * (VOLREF_LIM_VAL2 - VOLREF_MAX_VAL2)) / (VOLREF_LIM_IND2 - VOLREF_MAX_IND2))));
            }
        }
        private void buildRefVolTable5()
        {

        }
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        /// <summary>
        /// Reads the manual duty of a fan from its Super I/O register: system fans 1 and 2 share
        /// 0xC3, fan 4 is on the second monitor, and fan 5 returns 0 and leaves CPUFanSpeed
        /// unchanged.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int reValue = 0;
            switch (Fan)
            {
                case (int)Command.State_Q_CPUFan_Ctl: reValue = Class_PELRAVELSuperIOService.hw_getFanControl(0xA3, ref CPUFanSpeed); break;
                case (int)Command.State_Q_SysFan_Ctl1: reValue = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed); break;
                case (int)Command.State_Q_SysFan_Ctl2: reValue = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed); break;
                case (int)Command.State_Q_SysFan_Ctl3: reValue = Class_PELRAVELSuperIOService.hw_getFanControl(0xB3, ref CPUFanSpeed); break;
                case (int)Command.State_Q_SysFan_Ctl4: reValue = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed); break;
                case (int)Command.State_Q_SysFan_Ctl5: break;
            }
            return reValue;
        }
        /// <summary>
        /// Same register map as getFanControl; only fan 5 passes true as the last argument, with
        /// its own register.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)Command.State_Q_CPUFan_Ctl: Class_PELRAVELSuperIOService.hw_getAutoFan(0xA3, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)Command.State_Q_SysFan_Ctl1: Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)Command.State_Q_SysFan_Ctl2: Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)Command.State_Q_SysFan_Ctl3: Class_PELRAVELSuperIOService.hw_getAutoFan(0xB3, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)Command.State_Q_SysFan_Ctl4: Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)Command.State_Q_SysFan_Ctl5: Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true); break;
            }
        }
        /// <summary>
        /// Returns manual duty defaults captured at construction rather than live values:
        /// DefaultValue index 13 for the CPU fan, 15 for system fans 1 and 2, 14 for fan 3 and
        /// hw1DefaultValue index 1 for fan 4; fan 5 and unknown ids give 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int reValue = 0;
            switch (Fan)
            {
                case (int)Command.State_Q_CPUFan_Ctl: reValue = DefaultValue[13]; break;
                case (int)Command.State_Q_SysFan_Ctl1: reValue = DefaultValue[15]; break;
                case (int)Command.State_Q_SysFan_Ctl2: reValue = DefaultValue[15]; break;
                case (int)Command.State_Q_SysFan_Ctl3: reValue = DefaultValue[14]; break;
                case (int)Command.State_Q_SysFan_Ctl4: reValue = hw1DefaultValue[1]; break;
                case (int)Command.State_Q_SysFan_Ctl5: break;
            }
            return reValue;
        }
        /// <summary>
        /// Passes the same value for all three arguments that setFanTempControl passes as its last
        /// one.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x72, 0x72, 0x72);
        }
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }
        /// <summary>
        /// Reads the fan mode register 0x96, sets the fan's two-bit field to 11 (manual), writes it
        /// back, then writes pos to the fan's duty register. Fields: CPU bits 0-1, fan 3 bits 2-3,
        /// system fans 1 and 2 share bits 4-5. Example: 0x15 for the CPU fan becomes 0x14, then
        /// 0x17. Fan 4 and unknown ids write nothing, though the register is still read.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte SetValue = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)Command.State_Q_CPUFan_Ctl:
                    SetValue &= 0xFC;
                    SetValue |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xA3, pos);
                    break;
                case (int)Command.State_Q_SysFan_Ctl1:
                    SetValue &= 0xCF;
                    SetValue |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos);
                    break;
                case (int)Command.State_Q_SysFan_Ctl2:
                    SetValue &= 0xCF;
                    SetValue |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos);
                    break;
                case (int)Command.State_Q_SysFan_Ctl3:
                    SetValue &= 0xF3;
                    SetValue |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xB3, pos);
                    break;
                case (int)Command.State_Q_SysFan_Ctl4:
                    break;
            }
        }
        /// <summary>
        /// Positions outside 0 to 3 still format: pos 4 gives "0 %" and pos -1 gives "125 %".
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string reStr = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int re = 100 - (pos * 25);
            reStr = string.Format("{0}", re);
            reStr += " %";
            return reStr;
        }
        /// <summary>
        /// Reads a fan's temperature-control settings from its registers. Speed bytes are scaled
        /// from 0-255 to a rounded percent, value/255*1000 + 5, divided by 10 and truncated, so 128
        /// gives 50 and 255 gives 100; temperatures are returned as raw bytes. Fan 4 uses the
        /// second monitor's helpers, whose offset outputs are discarded, and other ids leave the
        /// ref values untouched.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int OffSet = 0; 
            int OffSetLowSpeed = 0;
            int OffSetLowTemp = 0;
            int OffSetHighTemp = 0;
            int AccLimitSpeed = 0;
            byte value;
            switch (FanControl)
            {
                case (int)Command.State_Q_CPUFan_Ctl:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    LowTemp = (int)value;
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl1:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    LowTemp = (int)value;
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl2:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    LowTemp = (int)value;
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl3:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    LowTemp = (int)value;
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref OffSet, ref OffSetLowSpeed, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref OffSetLowTemp, ref OffSetHighTemp, ref AccLimitSpeed, ref MinSpeed);
                    break;
            }
        }
        /// <summary>
        /// Same conversion as getFanTempControl but from the DefaultValue snapshot: indexes 1 to 4
        /// for the CPU fan, 9 to 12 for system fans 1 and 2, 5 to 8 for fan 3. Fan 4 has no
        /// snapshot here and reads the live registers.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int OffSet = 0;
            int OffSetLowSpeed = 0;
            int OffSetLowTemp = 0;
            int OffSetHighTemp = 0;
            int AccLimitSpeed = 0;
            byte value;
            switch (FanControl)
            {
                case (int)Command.State_Q_CPUFan_Ctl:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[2];
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[3];
                    LowTemp = (int)value;
                    value = (byte)DefaultValue[4];
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl1:
                    value = (byte)DefaultValue[9];
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[10];
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[11];
                    LowTemp = (int)value;
                    value = (byte)DefaultValue[12];
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl2:
                    value = (byte)DefaultValue[9];
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[10];
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[11];
                    LowTemp = (int)value;
                    value = (byte)DefaultValue[12];
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl3:
                    value = (byte)DefaultValue[5];
                    MinSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[6];
                    MaxSpeed = (int)(((((float)value / (float)255) * 1000) + 5) / 10);
                    value = (byte)DefaultValue[7];
                    LowTemp = (int)value;
                    value = (byte)DefaultValue[8];
                    HighTemp = (int)value;
                    break;
                case (int)Command.State_Q_SysFan_Ctl4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref OffSet, ref OffSetLowSpeed, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref OffSetLowTemp, ref OffSetHighTemp, ref AccLimitSpeed, ref MinSpeed);
                    break;
            }
        
        }
        /// <summary>
        /// Sets the fan's field in register 0x96 to 01, the value GetFanMode reports as true, then
        /// writes its curve, passing LowTemp for two consecutive parameters; 0x17 for the CPU fan
        /// becomes 0x14, then 0x15. Fan 4 writes temperatures, then speeds, then a smart-speed
        /// update using a fresh system temperature read, and records FAN4 = "1" in the config so
        /// GetDefaultFanMode reports it.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte SetValue = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (FanControl)
            {
                case (int)Command.State_Q_CPUFan_Ctl:
                    SetValue &= 0xFC;
                    SetValue |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xA3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Command.State_Q_SysFan_Ctl1:
                    SetValue &= 0xCF;
                    SetValue |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Command.State_Q_SysFan_Ctl2:
                    SetValue &= 0xCF;
                    SetValue |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Command.State_Q_SysFan_Ctl3:
                    SetValue &= 0xF3;
                    SetValue |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, SetValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xB3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Command.State_Q_SysFan_Ctl4:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Command.Temp_SYS, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }
        /// <summary>
        /// True when the fan's field in register 0x96 equals 01, as set by setFanTempControl; the
        /// 11 written by setFanControl reads as false. Ids without a case, including fans 4 and 5,
        /// return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int value = 0;
            value = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)Command.State_Q_CPUFan_Ctl: if ((value & 0x03) == 0x01) return true; break;
                case (int)Command.State_Q_SysFan_Ctl1: if ((value & 0x30) >> 4 == 0x01) return true; break;
                case (int)Command.State_Q_SysFan_Ctl2: if ((value & 0x30) >> 4 == 0x01) return true; break;
                case (int)Command.State_Q_SysFan_Ctl3: if ((value & 0x0C) >> 2 == 0x01) return true; break;
                default: return true;
            }
            return false;
        }
        /// <summary>
        /// Same field test against the DefaultValue[0] snapshot; fans 4 and 5 read "1" from the
        /// config file instead. Unlike GetFanMode, ids without a case return false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string value = "";
            int value1 = 0;
            value1 = DefaultValue[0];
            switch (Fan)
            {
                case (int)Command.State_Q_CPUFan_Ctl: if ((value1 & 0x03) == 0x01) return true; break;
                case (int)Command.State_Q_SysFan_Ctl1: if ((value1 & 0x30) >> 4 == 0x01) return true; break;
                case (int)Command.State_Q_SysFan_Ctl2: if ((value1 & 0x30) >> 4 == 0x01) return true; break;
                case (int)Command.State_Q_SysFan_Ctl3: if ((value1 & 0x0C) >> 2 == 0x01) return true; break;
                case (int)Command.State_Q_SysFan_Ctl4:
                    value = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (value == "1")
                        return true;
                    break;
                case (int)Command.State_Q_SysFan_Ctl5:
                    value = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (value == "1")
                        return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Returns 0 for every channel, so the power card methods below compute from zeros.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            string returnValue = "";
            double retV = getPowerCardValue(pw);
            // Scales the reading by 8 and formats four decimals; with the 0 above this gives
            // "0.0000".
            returnValue = (retV * 8).ToString("#0.0000");
            return returnValue;
        }
        /// <summary>
        /// Sums per-rail currents from three readings with fixed slopes and offsets. With all
        /// readings 0: v1 = 1, v2 = 0, v3 = (0 - 80.832)/88.9467 + 1 ≈ 0.0912, so the total shows
        /// as "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double watt = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            v1 = v1 * 8 / 54.214 + 1;
            v2 = v2 * 8 / 52.56959;
            v3 = (v3 * 8 - 80.832) / 88.9467 + 1;
            watt = v1 + v2 + v3;
            string returnStr = string.Format("{0:00.00} A", watt);
            return returnStr;
        }
        /// <summary>
        /// Multiplies each rail's current by 3.3, 5 and 12; with zero readings 3.3 + 0 + 0.0912*12
        /// ≈ 4.39, shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double watt = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            v1 = (v1 * 8 / 54.214 + 1) * 3.3;
            v2 = v2 * 8 / 52.56959 * 5;
            v3 = ((v3 * 8 - 80.832) / 88.9467 + 1) * 12;
            watt = v1 + v2 + v3;
            string returnStr = string.Format("{0:00.00} W", watt);
            return returnStr;
        }
        /// <summary>
        /// A reading of 0 or less gives "00.00 W" without applying a formula; a positive reading
        /// with a pw outside V1 to V3 is formatted unconverted.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double v = 0;
            v = getPowerCardValue(pw);
            if (v > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1: v = (v * 8 / 54.214 + 1) * 3.3; break;
                    case (int)POWERCARD.V2: v = v * 8 / 52.56959 * 5; break;
                    case (int)POWERCARD.V3: v = ((v * 8 - 80.832) / 88.9467 + 1) * 12; break;
                }
            else
                v = 0;
            string returnStr = string.Format("{0:00.00} W", v);
            return returnStr;
        }
        #endregion

        #region OTP MODE
        public override int getGPMode()
        {
            return GPMode;
        }
        public override void setGPMode(int _mode)
        {
            GPMode =  _mode;
        }
        /// <summary>
        /// Mode 0 sets phase 1 to the number from SystemInfor(V_Q_LED2Phase, POSZI), which is "8",
        /// and phases 2 to 6 to 1; mode 1 sets every phase to 0; mode 2 does the same and writes
        /// VTT one position below the one read at construction. Modes 0 and 1 write the
        /// constructor's VTT position back. Each phase is set only when SystemInfor labels it;
        /// other modes do nothing.
        /// </summary>
        public override void runGPMode()
        {
           switch (GPMode)
            {
                case 0:         // Full phase
                    if(SystemInfor((int)Command.V_Q_CPUPhase)!="") setPhase((int)Command.V_Q_CPUPhase, (int)Convert.ToDouble( SystemInfor((int)Command.V_Q_LED2Phase, (int)GALAXY.POSZI)));
                    //phase2,3,4,5,6 no work
                    if (SystemInfor((int)Command.V_Q_CPUPhase2) != "") setPhase((int)Command.V_Q_CPUPhase2, 1);
                    if (SystemInfor((int)Command.V_Q_CPUPhase3) != "") setPhase((int)Command.V_Q_CPUPhase3, 1);
                    if (SystemInfor((int)Command.V_Q_CPUPhase4) != "") setPhase((int)Command.V_Q_CPUPhase4, 1);
                    if (SystemInfor((int)Command.V_Q_CPUPhase5) != "") setPhase((int)Command.V_Q_CPUPhase5, 1);
                    if (SystemInfor((int)Command.V_Q_CPUPhase6) != "") setPhase((int)Command.V_Q_CPUPhase6, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:         // Single Phase
                    if (SystemInfor((int)Command.V_Q_CPUPhase) != "") setPhase((int)Command.V_Q_CPUPhase, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase2) != "") setPhase((int)Command.V_Q_CPUPhase2, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase3) != "") setPhase((int)Command.V_Q_CPUPhase3, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase4) != "") setPhase((int)Command.V_Q_CPUPhase4, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase5) != "") setPhase((int)Command.V_Q_CPUPhase5, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase6) != "") setPhase((int)Command.V_Q_CPUPhase6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:         // Beep & Shut Down
                    if (SystemInfor((int)Command.V_Q_CPUPhase) != "") setPhase((int)Command.V_Q_CPUPhase, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase2) != "") setPhase((int)Command.V_Q_CPUPhase2, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase3) != "") setPhase((int)Command.V_Q_CPUPhase3, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase4) != "") setPhase((int)Command.V_Q_CPUPhase4, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase5) != "") setPhase((int)Command.V_Q_CPUPhase5, 0);
                    if (SystemInfor((int)Command.V_Q_CPUPhase6) != "") setPhase((int)Command.V_Q_CPUPhase6, 0);
                    // Requires vtt of at least 1 so that vtt - 1 is still a valid position.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;

            }
        }
        #endregion

        #region POWER Saving
        /// <summary>
        /// Returns getEfficiency for the same flag. The fallback replaces a negative result with
        /// the integer quotient 2 / i for a random i from 1 to 9, that is 2, 1 or 0.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOUT = (int)getIout(bHWAction);
            if (iOUT > 100)
                iOUT = 90;
            double result = getEfficiency(bHWAction);
            System.Random rnd = new System.Random();
            int i = rnd.Next(1, 10);
            if (result < 0)
                result = 2 / i;
            return result;
        }
        public override string getPowerSavingValue()
        {
            string returnValue = "";
            returnValue = string.Format("{0:00.0} %", getPowerSaving());
            return returnValue;
        }
        #endregion

        #region Q_OC Genie               
        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }
        public override int getOCMode()
        {
            return OCMode;
        }
        /// <summary>
        /// Reads GPIO (6,1) only when refreshing: a value of 1 gives false, anything else true.
        /// Without the flag it returns false and does not consult m_OCGenie.
        /// </summary>
        public override Boolean checkOCGenie( bool bHWAction = false)
        {
            Boolean value = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6,1);
                value = (m_OCGenie == 1 ? false : true);
            }
            return value;
        }
        #endregion

        #region Phase LED
        #region GET Phase LED
        /// <summary>
        /// Returns the negation of the cached state. Only LED 2 reads hardware; the other LEDs set
        /// their cache to true on refresh, so they then report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)Command.V_Q_LED1Phase:
                    if (bHWAction && SystemInfor((int)Command.V_Q_LED1Phase) != "")
                    {
                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)Command.V_Q_LED2Phase:
                    if (bHWAction && SystemInfor((int)Command.V_Q_LED2Phase) != "")
                    {
                        // Enables GPIO (5,1) before reading its output level into the cache.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5,1));
                    }
                    result = !m_Led2;
                    break;
                case (int)Command.V_Q_LED3Phase:
                    if (bHWAction && SystemInfor((int)Command.V_Q_LED3Phase) != "")
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case (int)Command.V_Q_LED4Phase:
                    if (bHWAction && SystemInfor((int)Command.V_Q_LED4Phase) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)Command.V_Q_LED5Phase:
                    if (bHWAction && SystemInfor((int)Command.V_Q_LED5Phase) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)Command.V_Q_LED6Phase:
                    if (bHWAction && SystemInfor((int)Command.V_Q_LED6Phase) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)Command.V_Q_LED7Phase:
                    if (bHWAction && SystemInfor((int)Command.V_Q_LED7Phase) != "")
                    {
                        m_Led7 = true;
                    }
                    result = !m_Led7;
                    break;
            }
            return result;
        }
        #endregion GET Phase LED
        #region SET Phase LED
        /// <summary>
        /// Only LED 2 drives hardware: ON writes 0 and off writes 1 to GPIO (5,1), matching
        /// getPhaseLED, which caches the 0 as false and reports true.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)Command.V_Q_LED1Phase:
                    if (SystemInfor((int)Command.V_Q_LED1Phase) != "")
                    {
                       
                    }
                    break;
                case (int)Command.V_Q_LED2Phase:
                    if (SystemInfor((int)Command.V_Q_LED2Phase) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1);
                    break;
                case (int)Command.V_Q_LED3Phase:
                    if (SystemInfor((int)Command.V_Q_LED3Phase) != "")
                    {
                        
                    }
                    break;
                case (int)Command.V_Q_LED4Phase:
                    if (SystemInfor((int)Command.V_Q_LED4Phase) != "")
                    {
                       
                    }
                    break;
                case (int)Command.V_Q_LED5Phase:
                    if (SystemInfor((int)Command.V_Q_LED5Phase) != "")
                    {
                        
                    }
                    break;
                case (int)Command.V_Q_LED6Phase:
                    if (SystemInfor((int)Command.V_Q_LED6Phase) != "")
                    {
                       
                    }
                    break;
                case (int)Command.V_Q_LED7Phase:
                    if (SystemInfor((int)Command.V_Q_LED7Phase) != "")
                    {
                        
                    }
                    break;
            }
        }
        #endregion SET Phase LED
        #endregion

        #region LoadLine and Phases
        /// <summary>
        /// Converts a raw byte to degrees with one of two quadratics split at 128, truncated toward
        /// zero: 100 gives -13 + 88.32 + 60.623 = 135.943, so 135; 200 gives -116 - 24.14 + 111.63
        /// = -28.51, so -28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double _Sensor;
            if (MOSTemp < 128)
                _Sensor = -0.0013 * ((double)MOSTemp * (double)MOSTemp) + 0.8832 * (double)MOSTemp + 60.623;
            else
                _Sensor = -0.0029 * ((double)MOSTemp * (double)MOSTemp) - 0.1207 * (double)MOSTemp + 111.63;
            return (int)_Sensor;
        }
        /// <summary>
        /// These four getters return their stored field clamped at 0 with Math.Max, so a negative
        /// value shows as 0.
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
        /// Product of the clamped voltage and current getters, each called with the same flag.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return (getVin(bHWAction) * getIin(bHWAction));

        }
        public override double getPout(bool bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction));
        }
        /// <summary>
        /// Computes Pout / Pin * 100 in double: 45 W out of 50 W gives 90. Results above 100,
        /// including +Infinity when Pin is 0 and Pout is positive, become 90; with both 0 the
        /// quotient is NaN, which Math.Max passes through.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double EfficiencyValue = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            EfficiencyValue = Pout / Pin * 100;
            if (EfficiencyValue > 100)
                EfficiencyValue = 90;
            return Math.Max(EfficiencyValue, 0);
        }
        /// <summary>
        /// Both string methods run getPout and getEfficiency with bHWAction false, so they format
        /// the stored values.
        /// </summary>
        public override string getPoutValue()
        {
            string returnValue = "";
            returnValue = string.Format("{0:00.000} W", getPout());
            return returnValue;
        }
        public override string getEfficiencyValue()
        {
            string returnValue = "";
            returnValue = string.Format("{0:00.0} %", getEfficiency());
            return returnValue;
        }
        public override bool checkCPUAutoPhase()
        {
            return false;
        }
        #region GetPhase
        /// <summary>
        /// Returns the cached phase value and a label. For phase 1 the label is the low four bits
        /// plus " phase". getPhase2 to getPhase6 give 0 or 1, so value &gt;&gt; 4 is 0 and the
        /// label is csPhase2To6[0]. CPU_Phase2 reports m_svid.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            switch (Phase)
            {
                case (int)Command.V_Q_CPUPhase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Command.V_Q_CPUPhase) != "") m_Phase1 = getPhase1();
                    }
                    value = m_Phase1;
                    sPhase = Convert.ToString(value & 0x0F) + " phase";
                    break;
                case (int)Command.V_Q_CPUPhase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Command.V_Q_CPUPhase2) != "") m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)Command.V_Q_CPUPhase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Command.V_Q_CPUPhase3) != "") m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)Command.V_Q_CPUPhase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Command.V_Q_CPUPhase4) != "") m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)Command.V_Q_CPUPhase5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Command.V_Q_CPUPhase5) != "") m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)Command.V_Q_CPUPhase6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Command.V_Q_CPUPhase6) != "") m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;

                case (int)Command.CPU_Phase2:
                    if (bHWAction && (SystemInfor((int)Command.V_Q_CPUPhase) == "CPU Phase Mode" || SystemInfor((int)Command.V_Q_CPUPhase) == "CPU Phase"))
                    {
                        // value is still 0 here, so a refresh always takes case 0, storing m_svid
                        // 0 and the label "Auto".
                        switch (value)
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
                    value = m_svid;
                    break;
            }
            return value;
        }
        /// <summary>
        /// Bit 4 is set when checkCPUAutoPhase returns false, which it does; the low bits are 2
        /// plus three GPIO reads. GPIO readings 1, 0 and 1 give 0x10 + 4 = 20, which getPhase shows
        /// as "4 phase".
        /// </summary>
        private int getPhase1()
        {
            int value = ((!checkCPUAutoPhase()) ? 1 : 0) << 4;
            int base1 = 2;
            int Phase1_GPIO15 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int Phase1_GPIO16 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int Phase1_GPIO17 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            base1 += Phase1_GPIO15 + Phase1_GPIO16 + Phase1_GPIO17;
            return (value + base1);
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C, inverted: set gives 0, clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte HByte = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            HByte &= 0x01;
            HByte = (HByte == 0x01) ? (byte)0 : (byte)1;
            return HByte;
        }
        private int getPhase3() { return 1; }
        private int getPhase4() { return 1; }
        private int getPhase5() { return 1; }
        private int getPhase6() { return 1; }
        #endregion
        #region SetPhase
        /// <summary>
        /// Dispatches only when SystemInfor labels the phase.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)Command.V_Q_CPUPhase:
                    if (SystemInfor((int)Command.V_Q_CPUPhase) != "") setPhase1(PhaseNum);
                    break;
                case (int)Command.V_Q_CPUPhase2:
                    if (SystemInfor((int)Command.V_Q_CPUPhase2) != "") setPhase2(PhaseNum);
                    break;
                case (int)Command.V_Q_CPUPhase3:
                    if (SystemInfor((int)Command.V_Q_CPUPhase3) != "") setPhase3(PhaseNum);
                    break;
                case (int)Command.V_Q_CPUPhase4:
                    if (SystemInfor((int)Command.V_Q_CPUPhase4) != "") setPhase4(PhaseNum);
                    break;
                case (int)Command.V_Q_CPUPhase5:
                    if (SystemInfor((int)Command.V_Q_CPUPhase5) != "") setPhase5(PhaseNum);
                    break;
                case (int)Command.V_Q_CPUPhase6:
                    if (SystemInfor((int)Command.V_Q_CPUPhase6) != "") setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {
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
        
        #endregion

        #region GetCMOS Function
        /// <summary>
        /// Reads CMOS bytes through the comm service; each case takes a bit field from one byte. A
        /// BitArray built from a byte numbers bits from the least significant, so index 1 has value
        /// 2.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte val = 0;
            int offSetOCMode;
            switch (FuncType)
            {
                case (int)Command.CMOS_Q_OC:
                    // Bit 1 or bit 3 of byte 0xE7, chosen by the two SystemInfor checks.
                    offSetOCMode = (SystemInfor(129, 0) == "P67" || SystemInfor(140, 0) == "") ? 1 : 3;
                
                    var CMOSMemoryValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    var bitArray = new System.Collections.BitArray(new byte[1] { CMOSMemoryValue });
                    val = (bitArray[offSetOCMode] == true) ? (byte)1 : (byte)0;
                    break;
                case (int)Command.CMOS_Q_CPUMul:
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    // Low six bits plus 16 gives 16 to 79; 0x12 becomes 34.
                    val &= 0x3F;
                    val += 16;
                    break;
                case (int)Command.CMOS_Q_IGPUMulFlag:
                    val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));

                    val &= 0x7F;
                    break;
                case (int)Command.CMOS_Q_CPUPLLRef:
                    int offSet = 6;
                    sFunc = vt.PLLOverride[0];
                    var CMOSValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits give 0 to 3; 0, 1 and 2 name an entry of PLLOverride (three
                    // labels from buildTable), and 3 keeps the label of entry 0. vt.PLLOverride
                    // must hold at least one entry.
                    val = (byte)(CMOSValue >> offSet);
                    if (val < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[val];
                    break;
                case (int)Command.CMOS_Q_BeepFlag:
                    int offSetBeepFlag = 7;
                    int offSetPowerOffFlag = 1;

                    var CMOSMemoryValue1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var CMOSArray = new System.Collections.BitArray(new byte[1] { CMOSMemoryValue1 });
                    // sFunc returns bit 1 as "1" or "0" and the result is bit 7, both from byte
                    // 0xEC, the byte that setCMOSFunc's BeepFlag case writes.
                    bool bflag = CMOSArray[offSetPowerOffFlag];
                    sFunc = (bflag) ? "1" : "0";

                    val = (CMOSArray[offSetBeepFlag] == true) ? (byte)1 : (byte)0;
                    break;
            }
            return val;
        }
        #endregion GetCMOS Function

        #region SetCMOS Function
        /// <summary>
        /// Each case reads a CMOS byte, changes some bits through a BitArray and writes the byte
        /// back; CopyTo packs the eight bits into the low bits of the int array element passed to
        /// writeCMOS.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte val;
            switch (FuncType)
            {
                case (int)Command.CMOS_Q_OC:
                    var position1 = 4;
                    var position2 = 5;
                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    var CMOSArray = new System.Collections.BitArray(new byte[1] { val });  //get the state now
                    // If bit 4 or bit 5 of byte 0xE5 is already set, the call returns without
                    // writing; otherwise bit 4 is set for a positive value and bit 5 for 0. From
                    // 0x00 with ValueToSet 1 the byte written is 0x10.
                    if (CMOSArray[position1] || CMOSArray[position2]) return;
                    CMOSArray[position1] = (ValueToSet > 0);
                    CMOSArray[position2] = (ValueToSet == 0);

                    int[] returnValue = new int[1];
                    CMOSArray.CopyTo(returnValue, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, returnValue[0]);
                    break;
                case (int)Command.CMOS_Q_CPUMul:
                    var position_EXW1 = 4;
                    var position_EXW2 = 5;
                    val = (byte)Class_PELRAVELCommService.readCMOS( 0x72, 0xEC);
                    var CMOSArray_EXW = new System.Collections.BitArray(new byte[1] { val });  //get the state now
                    // Only whether ValueToSet is positive is stored, in bit 4 of byte 0xEC; bit 5
                    // is always set.
                    CMOSArray_EXW[position_EXW1] = (ValueToSet > 0) ? true : false;
                    CMOSArray_EXW[position_EXW2] = true;

                    int[] returnValue_EXW = new int[1];
                    CMOSArray_EXW.CopyTo(returnValue_EXW, 0);
                    Class_PELRAVELCommService.writeCMOS( 0x72, 0xEC, returnValue_EXW[0]);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);	//swith ACPI, then the new BIOS function will be activated.
                    break;
                case (int)Command.CMOS_Q_IGPUMulFlag:
                    var position3 = 7;
                    var position4 = 6;
                    int _GPUValue = (int)Convert.ToDouble(ValueToSet);
                    // Bits 7 and 6 are set on top of ValueToSet before byte 0xED is written: 20
                    // becomes 0xD4.
                    _GPUValue |= 1 << position3;
                    _GPUValue |= 1 << position4;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, _GPUValue);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);	//swith ACPI, then the new BIOS function will be activated.
                    break;
                case (int)Command.CMOS_Q_CPUPLLRef:
                    var position = 6;
                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    val &= 0x3F;
                    int _ValueToSet = (int)Convert.ToDouble(ValueToSet);

                    // Keeps the low six bits of byte 0xD8, places ValueToSet from bit 6 upward and
                    // sets bit 0: from 0x8A with ValueToSet 2, 0x0A | 0x80 | 1 = 0x8B. Values
                    // above 3 set bits above 7 in the int passed to writeCMOS.
                    _ValueToSet = _ValueToSet << position | val;
                    _ValueToSet |= 1;
                    
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, _ValueToSet);
                    break;
                case (int)Command.CMOS_Q_OCMode:
                    var position6 = 7;
                    var position7 = 6;
                    val = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);

                    var CMOSArray1 = new System.Collections.BitArray(new byte[1] { val });  //get the state now
                    // Returns without writing if bit 6 of byte 0xE5 is set; otherwise only bit 7
                    // changes.
                    if (CMOSArray1[position7]) return;
                    CMOSArray1[position6] = (ValueToSet > 0);
                    int[] returnValue1 = new int[1];
                    CMOSArray1.CopyTo(returnValue1, 0);
                    Class_PELRAVELCommService.writeCMOS( 0x72, 0xE5, returnValue1[0]);
                    break;
                case (int)Command.CMOS_Q_BeepFlag:
                    var position10 = 0;
                    var position11 = 1;
                    var position12 = 2;
                    var position13 = 6;
                    val = (byte)Class_PELRAVELCommService.readCMOS( 0x72, 0xEC);

                    var CMOSArray2 = new System.Collections.BitArray(new byte[1] { val });  //get the state now
                    // Clears bits 0 and 6, sets bit 2 and stores whether ValueToSet is positive in
                    // bit 1, keeping the other bits: 0x41 with ValueToSet 1 becomes 0x06.
                    CMOSArray2[position10] = false;
                    CMOSArray2[position11] = (ValueToSet > 0) ? true : false;
                    CMOSArray2[position12] = true;
                    CMOSArray2[position13] = false;

                    int[] returnValue2 = new int[1];
                    CMOSArray2.CopyTo(returnValue2, 0);
                    Class_PELRAVELCommService.writeCMOS( 0x72, 0xEC, returnValue2[0]);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);	//swith ACPI, then the new BIOS function will be activated.
                    break;
            }
        }
        #endregion SetCMOS Function

        #region SetVol
        /// <summary>
        /// Writes the raw code stored at index pos of the item's code list, the same index
        /// getVolCount and getVolDefault use; a pos outside the list throws
        /// ArgumentOutOfRangeException. VCC, IGD and Vccst go through Super I/O setters, the others
        /// through SMBus byte writes, and nothing is written when SystemInfor has no label for the
        /// item.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Command.Vol_VCCIO:
                    if (SystemInfor((int)Command.Vol_VCCIO) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)Command.Vol_VCCSA:
                    if (SystemInfor((int)Command.Vol_VCCSA) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)Command.Vol_VCC:
                    if (SystemInfor((int)Command.Vol_VCC) != "")
                    {
							Class_PELRAVELSuperIOService.hw_setVSYS( vt.Vol3ToSMBVal[pos] );
                    }
                    break;
                case (int)Command.Vol_Vram:
						if (SystemInfor((int)Command.Vol_Vram) != "")
						{
							Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);

						}
                    break;
                case (int)Command.Vol_IGD:
                    if (SystemInfor((int)Command.Vol_IGD) != "")
                    {
							Class_PELRAVELSuperIOService.hw_setVTT( vt.Vol5ToSMBVal[pos] );
                    }
                    break;
                case (int)Command.Vol_Vccst:
                    if (SystemInfor((int)Command.Vol_Vccst) != "")
                    {
							Class_PELRAVELSuperIOService.hw_setVRAM( vt.Vol6ToSMBVal[pos] );
                    }
                    break;
                case (int)Command.DDR_VREF:
                    if (SystemInfor((int)Command.DDR_VREF) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Command.DDR_VREFB:
                    if (SystemInfor((int)Command.DDR_VREFB) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Command.DDR_VDDA:
                    if (SystemInfor((int)Command.DDR_VDDA) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Command.DDR_VDDB:
                    if (SystemInfor((int)Command.DDR_VDDB) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Command.V_Q_CPUVCCSOV:
                    break;
                case (int)Command.V_Q_DRAMVDD1OVFiner:
                    if (SystemInfor((int)Command.V_Q_DRAMVDD1OVFiner) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        private void setVol1(int pos)
        {

        }

        #endregion

        #region SystemInformation
        /// <summary>
        /// Acts as both label source and feature switch: an empty string, returned for any id
        /// without a case, makes the getters, setters and table builders skip that item. Three
        /// labels are empty when the CPU service reports a TDP above 200. For the LED and layout
        /// ids, index (a GALAXY member) selects the string, either a bitmap path or a number.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string returnStr = "";
            switch (info)
            {
                case (int)Command.Q_X_Manufacturer: returnStr = "AMD"; break;
                case (int)Command.Q_X_Product: returnStr = "AMD 970"; break;
                case (int)Command.Q_X_Series: returnStr = "AMD"; break;
                case (int)Command.Q_X_Chipset: returnStr = "AMD SB950"; break;
                case (int)Command.Q_R_CPUChipID: returnStr = "Fintek"; break;
                case (int)Command.Q_R_IO3Type: returnStr = "F71889ED"; break;
                case (int)Command.V_Q_PLLRef: returnStr = (SystemInfor(129,0) == "P67") ? "PLL Voltage Override" : ""; break;
                case (int)Command.Vol_CPURatio: returnStr = Class_MSICPUService.getTDP() > 200 ? "" : "CPU Ratio"; break;
                case (int)Command.V_Q_Reserved1: returnStr = "200"; break;
                case (int)Command.Vol_CPUFSB: returnStr = "Base Clock (MHz)"; break;
                case (int)Command.Temp_CPU: returnStr = "CPU"; break;
                case (int)Command.Temp_SYS: returnStr = "System"; break;
                case (int)Command.Vol_VCCIO: returnStr = Class_MSICPUService.getTDP() > 200 ? "" : "CPU Voltage"; break;
                case (int)Command.Vol_VCCSA: returnStr = Class_MSICPUService.getTDP() > 200 ? "" : "CPU NB Voltage"; break;
                case (int)Command.Vol_VCC: returnStr = "SB Voltage"; break;
                case (int)Command.Vol_IGD: returnStr = "NB Voltage"; break;
                case (int)Command.Vol_Vccst: returnStr = "DRAM Voltage"; break;
                case 13: returnStr = "DDR VREF"; break;
                case (int)Command.Fan_CPU: returnStr = "CPU Fan"; break;
                case (int)Command.Fan_SYS: returnStr = "System Fan 1"; break;
                case (int)Command.Fan_SYS3: returnStr = "System Fan 3"; break;
                case (int)Command.V_Q_LED1Phase:
                    switch (index)
                    {
                        case (int)GALAXY.DEFAULT: returnStr = "image2\\LED\\AllD\\All_Default.bmp"; break;
                        case (int)GALAXY.DOWN: returnStr = "image2\\LED\\All\\All_Down.bmp"; break;
                        case (int)GALAXY.OVER: returnStr = "image2\\LED\\All\\All_Over.bmp"; break;
                        case (int)GALAXY.DISABLE: returnStr = "image2\\LED\\All\\All_Disable.bmp"; break;
                    } break;
                case (int)Command.V_Q_LED2Phase:            //phase 1
                    switch (index)
                    {
                        // The default branch, taken for index 0 and any index without a case,
                        // builds the LED label from the phase-1 label.
                        default: returnStr = (SystemInfor((int)Command.V_Q_CPUPhase) != "") ? SystemInfor((int)Command.V_Q_CPUPhase)+" LED" : ""; break;
                        case (int)GALAXY.DEFAULT: if (SystemInfor((int)Command.V_Q_CPUPhase) != "") returnStr = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp"; break;
                        case (int)GALAXY.DOWN: returnStr = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp"; break;
                        case (int)GALAXY.OVER: returnStr = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp"; break;
                        case (int)GALAXY.DISABLE: returnStr = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp"; break;
                        case (int)GALAXY.POSX: returnStr = "630"; break;
                        case (int)GALAXY.POSY: returnStr = "14"; break;
                        // runGPMode converts this string to the phase-1 setting for mode 0.
                        case (int)GALAXY.POSZI: returnStr = "8"; break;
                        case (int)GALAXY.STRX: returnStr = "557"; break;
                        case (int)GALAXY.STRY: returnStr = "15"; break;
                    } break;
                case (int)Command.V_Q_LED3Phase:        //phase 2
                    switch (index)
                    {
                        default: returnStr = (SystemInfor((int)Command.V_Q_CPUPhase2) != "") ? SystemInfor((int)Command.V_Q_CPUPhase2)+" LED" : ""; break;
                        case (int)GALAXY.DEFAULT: if (SystemInfor((int)Command.V_Q_CPUPhase2) != "") returnStr = "image2\\LED\\drmos\\DrMOS LED_(default).bmp"; break;
                        case (int)GALAXY.DOWN: returnStr = "image2\\LED\\drmos\\DrMOS LED_(down).bmp"; break;
                        case (int)GALAXY.OVER: returnStr = "image2\\LED\\drmos\\DrMOS LED_(over).bmp"; break;
                        case (int)GALAXY.DISABLE: returnStr = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp"; break;
                        case (int)GALAXY.POSX: returnStr = "458"; break;
                        case (int)GALAXY.POSY: returnStr = "14"; break;
                        case (int)GALAXY.POSZI: returnStr = "1"; break;
                        case (int)GALAXY.STRX: returnStr = "537"; break;
                        case (int)GALAXY.STRY: returnStr = "15"; break;
                        case 17: returnStr = "1"; break;
                        case 18: returnStr = "1"; break;
                    } break;
                case (int)Command.V_Q_OCGenie:
                    switch (index)
                    {
                        case (int)GALAXY.POSX: returnStr = "686"; break;
                        case (int)GALAXY.POSY: returnStr = "48"; break;
                        default: returnStr = "1"; break;
                    } break;
                case (int)Command.V_Q_CPU:
                    switch (index)
                    {
                        case (int)GALAXY.POSX: returnStr = "430"; break;
                        case (int)GALAXY.POSY: returnStr = "68"; break;

                        default: returnStr = "image2\\LED\\N_CPU_Intel.bmp"; break;
                    } break;
                case (int)Command.V_Q_DDRA1:
                    switch (index)
                    {
                        case (int)GALAXY.POSX: returnStr = "589"; break;
                        case (int)GALAXY.POSY: returnStr = "36"; break;
                        default: returnStr = "image2\\LED\\N_DDR2.bmp"; break;
                    } break;
                case (int)Command.V_Q_DDRA2:
                    switch (index)
                    {
                        case (int)GALAXY.POSX: returnStr = "630"; break;
                        case (int)GALAXY.POSY: returnStr = "36"; break;
                        default: returnStr = "image2\\LED\\N_DDR2.bmp"; break;
                    } break;
                case (int)Command.V_Q_DDRB1:
                    switch (index)
                    {
                        case (int)GALAXY.POSX: returnStr = "686"; break;
                        case (int)GALAXY.POSY: returnStr = "93"; break;

                        default: returnStr = "1"; break;
                    } break;
                case (int)Command.V_Q_LED: returnStr = "1"; break;
                case (int)Command.V_Q_LEDTitle: returnStr = "1"; break;
                case (int)Command.V_Q_LEDV2: returnStr = "1"; break;
                case (int)Command.F_A_Audiotype: returnStr = "Realtek"; break;
                case (int)Command.V_Q_VGA: returnStr = "1"; break;
            }
            return returnStr;
        }
        #endregion

        #region BIOS
        /// <summary>
        /// slTemp is passed by reference on every GetBIOS and GetBIOSB call, so its contents carry
        /// across calls; the other BIOS methods forward their arguments unchanged.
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
        public override Boolean SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        public override Boolean SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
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
        public override Boolean SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        /// <summary>
        /// Index selectors for SystemInfor; values start at 5500000, so they cannot collide with
        /// the small literal indexes 17 and 18 or with Command values.
        /// </summary>
        public enum GALAXY
        {
            POSZI = 5500000,
            DEFAULT,
            DOWN,
            OVER,
            DISABLE,
            POSX,
            POSY,
            STRX,
            STRY
        }
        /// <summary>
        /// Item ids used across the class; values rise by one from 5400000, so they never equal the
        /// literal ids 13, 30, 60 or 91 to 100 used in the switches, nor any GALAXY value.
        /// Vol_ExtraQuestion6 is only one above Vol_ExtraQuestion1, which sets the size of the
        /// constructor's VTT scan.
        /// </summary>
        public enum Command
        {
            Vol_ExtraQuestion1 = 5400000,
            Vol_ExtraQuestion6,
            Vol_Vram,
            Vol_IGD,
            Vol_Vccst,
            DDR_VREF,
            DDR_VREFB,
            DDR_VDDA,
            DDR_VDDB,
            V_Q_CPUVCCSOV,
            V_Q_DRAMVDD1OVFiner,
            Vol_CPUSensorVolt,
            Vol_DDRSensorVolt,
            Vol_ChipsetSensorVolt,
            Vol_IGDSensorVolt,
            Vol_CPURatio,
            CMOS_Q_CPUMul,
            Vol_VCCIO,
            Vol_VCCSA,
            Vol_VCC,
            Vol_CPUFSB,
            V_GPURatio,
            V_Q_PLLRef,
            Q_X_Product,
            V_Q_CPUPhase,
            V_Q_CPUPhase2,
            State_Q_CPUFan_Ctl,
            State_Q_SysFan_Ctl1,
            State_Q_SysFan_Ctl2,
            State_Q_SysFan_Ctl3,
            State_Q_SysFan_Ctl4,
            State_Q_SysFan_Ctl5,
            Temp_SYS,
            V_Q_LED2Phase,
            V_Q_CPUPhase3,
            V_Q_CPUPhase4,
            V_Q_CPUPhase5,
            V_Q_CPUPhase6,
            V_Q_LED1Phase,
            V_Q_LED3Phase,
            V_Q_LED4Phase,
            V_Q_LED5Phase,
            V_Q_LED6Phase,
            V_Q_LED7Phase,
            CPU_Phase2,
            CMOS_Q_OC,
            CMOS_Q_IGPUMulFlag,
            CMOS_Q_CPUPLLRef,
            CMOS_Q_BeepFlag,
            CMOS_Q_OCMode,
            Q_X_Manufacturer,
            Q_X_Series,
            Q_X_Chipset,
            Q_R_CPUChipID,
            Q_R_IO3Type,
            V_Q_Reserved1,
            Temp_CPU,
            Fan_CPU,
            Fan_SYS,
            Fan_SYS3,
            V_Q_OCGenie,
            V_Q_CPU,
            V_Q_DDRA1,
            V_Q_DDRA2,
            V_Q_DDRB1,
            V_Q_LED,
            V_Q_LEDTitle,
            V_Q_LEDV2,
            F_A_Audiotype,
            V_Q_VGA,
            DRAM_Tcl,
            V_Q_NoDefine,
            Temp_NB,
            Temp_Vcore,
            Temp_VcoreTjmax,
            Fan_SYS2,
            Fan_SYS4,
            Vol_GPUFreq
        }
    }
#endregion Class_PELRAVEL.AMD.AM3.MS7974.cs
}
