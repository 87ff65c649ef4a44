/*
 * Adapts the shared Mainboard interface to one board family, answering numbered SYSTEMINFOR rows
 * from constant tables, cached fields or hardware service objects. The constructor creates the
 * services, fills the voltage, ratio, phase and fan lists through buildTable, notes any VOL row
 * labeled VTT, and loads fan defaults into DefaultValue, which later members rely on. Getters with
 * bHWAction refresh their m_ field from hardware only when it is true and otherwise return the
 * cached value. Voltages move between a UI list index, a vt table value scaled by VOLT_UNIT
 * (120000 shows as 1.2000) and the raw code setVol writes. SystemInfor labels gate hardware
 * access: an empty label usually skips it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

using System.Windows;

using System.Threading;
using System.Management;
using CommandCenter.Class;
using CommandCenter.DDR.Timing;
using System.ServiceProcess;

using CommandCenter.CPU;
using CommandCenter.UPI;

using ExtensionMethods;

namespace CommandCenter.MB.Z87
{
    class MS7816_2 : Mainboard
    {
        /// <summary>
        /// Slave and port numbers for devices reached through the SMB service. Several members
        /// share a value such as 0xFF, which C# enums allow, so converting a number back to a
        /// member name is ambiguous and only the forward cast is meaningful.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            #region Voltage Page
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            /// <summary>
            /// VOL4 through REFVOL4 hold the same slave/port pairs that getVol and setVol pass as
            /// literal numbers. For example, 0x20/0x01 is the 32, 1 pair used for VOLTAGE_VOL4, and
            /// 0x28/0x02 is the 40, 2 pair used for VOLTAGE_DDR2. Changing an entry here does not
            /// change those literals.
            /// </summary>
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
            REFVOL5_SLV = 0x8a,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            /// <summary>
            /// CPU_PHASE is the member this class casts and hands to the uP1618 field, as the slave
            /// address in checkCPUAutoPhase and setPhase1.
            /// </summary>
            CPU_PHASE = 0x8A,

            POWER_METER = 0xB4,
            POWERGEN = 0x0,
            #endregion

            /// <summary>
            /// These carry the same numbers as the 0x5C and 0x5A literals given to the comm service
            /// constructor.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Ten consecutive codes, 0x11 to 0x1A, one for each DRMOS position, in the same numbering
        /// as the PHASE_DRMOS1..10 temperature cases of getTemp.
        /// </summary>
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
        }

        /// <summary>
        /// Rail selectors passed to getPowerCardValue. getPowerCardWattValue(int) switches on the
        /// same three values to choose each rail's scale and its 3.3, 5 or 12 multiplier.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Warning limits used by IsWarningLevel and getWarningLevel. Each _Upper value is compared
        /// with an entry of the matching vt list, so it must be in the same units as that list.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB bounds are compared directly with vt.FSB entries, unlike the voltage limits
            /// below, which use the VOLT_UNIT scale.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// Voltage limits use the vt scale: 230000 divided by VOLT_UNIT is 2.3000, and 80000 is
            /// 0.8000.
            /// </summary>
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

            /// <summary>
            /// Offset limits are multiples of the 500 step of the offset tables: 5000 is entry 10,
            /// 10000 is entry 20 and 20000 is entry 40.
            /// </summary>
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

        #region Voltage Set Value
        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns the scaled integers of the vt lists and m_Vol fields into display
        /// values. getVolCount formats the vt.Vol4 entry 105000 as 1.0500, and getVol divides its
        /// result by the same constant.
        /// </summary>
        const int VOLT_UNIT = 100000;

        /// <summary>
        /// Multiplier applied to every raw power-card reading before the per-rail linear
        /// conversions in the power card methods.
        /// </summary>
        const int VOLT_STEP = 8;
        #endregion

        #region Voltage And Temperature And Fan
        /// <summary>
        /// Last known setting of each voltage row, in vt table units. getVol overwrites one of
        /// these when bHWAction is true. A call without the flag returns whatever the previous
        /// refresh left, which is 0 before the first refresh.
        /// </summary>
        private long
            m_Vol1 = 0,
            m_Vol2 = 0,
            m_Vol3 = 0,
            m_Vol4 = 0,
            m_Vol5 = 0,
            m_Vol6 = 0,
            m_RefVol1 = 0,
            m_RefVol2 = 0,
            m_RefVol3 = 0,
            m_RefVol4 = 0,
            m_RefVol5 = 0,
            m_RefVol6 = 0,
            m_VolOffset1 = 0,
            m_VolOffset2 = 0,
            m_VolOffset3 = 0,
            m_VolOffset4 = 0,
            m_VolOffset5 = 0,
            m_VolOffset6 = 0;
        #endregion

        #region Voltage And Temperature And Fan
        /// <summary>
        /// m_GPUFrequency holds the product built in getVol's VOLTAGE_GPU case. m_HWVol1..7 hold
        /// raw SuperIO sensor readings, which getVol multiplies by 100 before its final division by
        /// VOLT_UNIT.
        /// </summary>
        private float
            m_GPUFrequency = 0,
            m_HWVol1 = 0,
            m_HWVol2 = 0,
            m_HWVol3 = 0,
            m_HWVol4 = 0,
            m_HWVol5 = 0,
            m_HWVol6 = 0,
            m_HWVol7 = 0;
        #endregion

        #region Phase Led
        /// <summary>
        /// Cached LED states for getPhaseLED, which returns the negation of the field for the
        /// requested LED.
        /// </summary>
        private bool
            m_Led1 = false,
            m_Led2 = false,
            m_Led3 = false,
            m_Led4 = false,
            m_Led5 = false,
            m_Led6 = false,
            m_Led7 = false;
        #endregion

        #region MainboardClass
        /// <summary>
        /// Service objects created once in the constructor and used by every hardware-facing
        /// member. DDRTIMING, the CPU object and the uP1618 field are given these same instances,
        /// not copies made for them.
        /// </summary>
        Class_PELRAVELSuperIOService     Class_PELRAVELSuperIOService = null;
        Class_MSISMBService         Class_MSISMBService = null;
        Class_PELRAVELClockService       Class_PELRAVELClockService = null;
        Class_MSIBIOSDataService    Class_MSIBIOSDataService = null;
        Class_MSICPUService         Class_MSICPUService = null;
        Class_MSIWMIService         Cass_MSIWMIService = null;
        Class_MSIDDRService         Class_MSIDDRService = null;
        #endregion

        #region CommandCenterEntityClass
        /// <summary>
        /// Serves the DDR_V1/V2 timing ranges and every timing get and set call. Its range table is
        /// built by DelayLoading, not by the constructor.
        /// </summary>
        DDRTIMING                   ddrtiming = null;
        #endregion

        #region CPUPackage
        /// <summary>
        /// Builds the GPU ratio, ring ratio, CPU ratio and FSB tables when buildTable runs for
        /// those rows.
        /// </summary>
        CommandCenter.CPU.CPU CPU = null;
        #endregion

        #region uPIPackage
        /// <summary>
        /// Receives the CPU_PHASE address and the apsconfig bytes for every phase check and phase
        /// write.
        /// </summary>
        uP1618 uP1618 = null;
        #endregion

        #region Voltage And Temperature And Fan
        private float   m_CPUSensorVolt =   0.0f;
        private float   m_33SensorVolt =    0.0f;
        private float   m_5SensorVolt =     0.0f;
        private float   m_12SensorVolt =    0.0f;
        private float   m_GPUSensorVolt =   0.0f;
        /// <summary>
        /// Written only by getGTSetMutilper when its bHWAction flag is true.
        /// </summary>
        private float   m_GTMutilper =      0.0f;
        /// <summary>
        /// Shared by getRingsetMutilper and getRingMutilper. Whichever method refreshed last
        /// decides what a later call without bHWAction returns.
        /// </summary>
        private float   m_RingMutilper =    0.0f;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper, and read by getCPUCoreFreq. The last
        /// hardware refresh by either getter wins.
        /// </summary>
        private float   m_CPUMutilper =     0.0f;
        /// <summary>
        /// Set to 0 by checkOCGenie on each hardware refresh.
        /// </summary>
        private int     m_OCGenie =         0;
        /// <summary>
        /// Assigned only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio methods,
        /// setCoreCPUMutilper and setCPUlimit pass it on, so they see 0 cores until that method has
        /// run once.
        /// </summary>
        private int     m_CoreNo =          0;
        private int     m_ThreadNo =        0;
        /// <summary>
        /// Cached CPU temperature from getTemp. It stays 0 until a refresh runs with bHWAction true
        /// and a non-empty TEMP_CPU label.
        /// </summary>
        private int     m_CPUTemp =         0;
        private int     m_SYSTemp =         0;
        private int     m_NBTemp =          0;
        /// <summary>
        /// Cached by getTemp's PHASE_DRMOS cases; each holds the number stored on the last refresh
        /// of its position.
        /// </summary>
        private int     m_MOSTemp1 =        0;
        private int     m_MOSTemp2 =        0;
        private int     m_MOSTemp3 =        0;
        private int     m_MOSTemp4 =        0;
        private int     m_MOSTemp5 =        0;
        private int     m_MOSTemp6 =        0;
        private int     m_MOSTemp7 =        0;
        private int     m_MOSTemp8 =        0;
        private int     m_MOSTemp9 =        0;
        private int     m_MOSTemp10 =       0;
        /// <summary>
        /// Last accepted fan speeds. Each fan getter keeps the old value when a reading is 0x4444
        /// or higher.
        /// </summary>
        private int     m_CPUFan =          0;
        private int     m_CPUFan2 =         0;
        private int     m_SYSFan1 =         0;
        private int     m_SYSFan2 =         0;
        private int     m_SYSFan3 =         0;
        private int     m_SYSFan4 =         0;
        private int     m_SYSFan5 =         0;
        /// <summary>
        /// Returned by the VRM utility getters after Math.Max clamps them at zero.
        /// </summary>
        private double  m_Iin =             0.0;
        private double  m_Iout =            0.0;
        private double  m_Vin =             0.0;
        private double  m_Vout =            0.0;
        private int     m_Phase1 =          0;
        private int     m_Phase2 =          0;
        private int     m_Phase3 =          0;
        private int     m_Phase4 =          0;
        private int     m_Phase5 =          0;
        private int     m_Phase6 =          0;
        /// <summary>
        /// Set to 0 or 2 by getPhase's PHASE_SVIDADDRESS case and returned by later calls of that
        /// case.
        /// </summary>
        private int     m_svid =            0;
        /// <summary>
        /// Chooses the branch runGPMode applies. Values 0, 1 and 2 have branches; any other value
        /// makes runGPMode do nothing.
        /// </summary>
        private int     GPMode =            0;
        private int     OCMode =            0;
        /// <summary>
        /// Table index captured by the constructor for the VOL row whose label contains VTT. It
        /// stays -1 when no label matches, and runGPMode then skips its setVol call.
        /// </summary>
        private int     vtt =               -1;
        /// <summary>
        /// SYSTEMINFOR code of that row, or -1 when none was found; runGPMode passes it directly as
        /// setVol's row argument.
        /// </summary>
        private int     vttVol =            -1;
        private string  bios =              "";
        #endregion

        #region Voltage And Temperature And Fan
        /// <summary>
        /// Display lists filled once by buildTable and copied into the caller's list by
        /// getVolCount.
        /// </summary>
        private List<string>    csFanThreshold =    new List<string>();
        private List<string>    csFanCtl =          new List<string>();
        private List<string>    csPhase1 =          new List<string>();
        private List<string>    csPhase2To6 =       new List<string>();
        private List<string>    csRatio =           new List<string>();
        /// <summary>
        /// Five bytes appended by buildPhaseLimit during construction.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Three bytes from buildPhaseConfig. They are passed to the uP1618 field on each phase
        /// check and write, so they must be filled before checkCPUAutoPhase or setPhase1 runs.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// FanLimit is empty until initFanLimit appends five entries, so indexing it earlier throws
        /// ArgumentOutOfRangeException. DefaultValue is filled in the constructor. TurboRatio is a
        /// scratch list refilled by the core ratio fallbacks.
        /// </summary>
        private List<int>
            FanLimit =      new List<int>(),
            DefaultValue =  new List<int>(),
            TurboRatio =    new List<int>();
        #endregion

        #region Voltage And Temperature And Fan
        /// <summary>
        /// Passed by reference to the BIOS data service on every GetBIOS and GetBIOSB call, so both
        /// methods share whatever that service leaves in it.
        /// </summary>
        private List<string>    slTemp = new List<string>();
        #endregion
        private int     MBID = 0;
        private int     MBVER = 0;
        /// <summary>
        /// Board name from the constructor. Substring tests on it choose the chipset name in both
        /// the constructor and SystemInfor.
        /// </summary>
        private string  sMB = "";
        /// <summary>
        /// Set true for the whole write sequence of setFanControl and setFanTempControl. The fan
        /// speed getters skip hardware while it is set, and getFanControl and getFanTempControl
        /// wait in 50 ms steps until it clears.
        /// </summary>
        private bool bsetFanControl = false;

        #region Construct
        /// <summary>
        /// Construction order matters. The services must exist before DDRTIMING, the CPU object and
        /// the uP1618 field receive them. buildTable needs the CPU object for the ratio tables, and
        /// the VTT search reads hardware through getVol, which needs the finished tables.
        /// </summary>
        public MS7816_2(string _sMB)
        {
            // Stored first, because SystemInfor, called below for MB_NAME and for the table gates,
            // derives its chipset answers from sMB. A name containing B85 wins over H87, and
            // anything else becomes Z87.
            sMB = _sMB;

            /* Method Of CLass Part */
            #region MethodOfClassPart
            Class_PELRAVELCommService    = new Class_PELRAVELCommService( "INTEL",
                                                                (sMB.IndexOf("B85") != -1 ? "B85" : (sMB.IndexOf("H87") != -1 ? "H87" : "Z87")),
                                                                0, 0, 1, 0, 0, 0x5C, 0x5A, 4);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService     = new Class_MSISMBService();

            Class_PELRAVELClockService   = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService     = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();

            Class_MSIDDRService = new Class_MSIDDRService();
            // The CPU object is given the same comm and CPU service instances that this class uses
            // directly.
            CPU                     = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            #endregion

            /* ListBind Part -> Simple Member:List<string>*/
            #region ListBindPart
            ddrtiming   = new DDRTIMING((Class_PELRAVELCommService)Class_PELRAVELCommService, 
                                        (Class_MSISMBService)Class_MSISMBService, 
                                        (Class_PELRAVELSuperIOService)Class_PELRAVELSuperIOService, 
                                        (Class_MSIBIOSDataService)Class_MSIBIOSDataService,
                                        SystemInfor((int)SYSTEMINFOR.MB_NAME), 4, false);
            // The uP1618 field uses the SMB and SuperIO services created just above.
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            #endregion

            /* VOLTAGE_TABLE Part*/
            #region VOLTAGE_TABLE
            Parallel.For(0, 61, i =>
            {
                // Parallel.For runs this body for every code from 0 to 60 on pool threads, in no
                // fixed order. Each iteration logs the code's SYSTEMINFOR name, then builds its
                // table. Parallel.For returns only after all iterations finish, so the VTT search
                // below sees complete tables.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}",((SYSTEMINFOR) i).ToString()), false);
                buildTable(i);
            });

            int voltageFlag;
            // Checks VOL1..VOL6 in code order. If several labels contained VTT, the last match
            // would win, because each match overwrites both vtt and vttVol.
            for (voltageFlag = (int)SYSTEMINFOR.VOLTAGE_VOL1; voltageFlag <= (int)SYSTEMINFOR.VOLTAGE_VOL6; voltageFlag++)
            {
                if (SystemInfor(voltageFlag).ToUpper().IndexOf("VTT") > -1)
                {
                    // Calls getVol with bHWAction true, which reads the current hardware setting
                    // and writes its table index into vtt through the ref parameter. The returned
                    // voltage is discarded.
                    getVol(voltageFlag, ref vtt, true);
                    // Keeps the SYSTEMINFOR code so runGPMode can pass it straight back to setVol.
                    vttVol = voltageFlag;
                }
            }
            #endregion

            #region PhaseConfig and PhaseLimit

            // Each call appends to its list. Constructing once yields five limit bytes and three
            // config bytes.
            buildPhaseLimit();
            buildPhaseConfig();

            #endregion

            #region DefaultValue Part
            // Fills DefaultValue from the SuperIO service. The default fan methods read fixed
            // positions up to 49, so they need at least 50 entries here.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);             
            #endregion
        }
        #endregion

        #region DelayLoading
        /// <summary>
        /// Kept separate from the constructor, so the DDR timing range build runs only when a
        /// caller asks for it.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        #endregion

        #region Function Of Motherboard ID
        /// <summary>
        /// Stores the ID pair that getMBID and getMBVER return; no other member of this class reads
        /// these fields.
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
        #endregion

        #region Build Table
        /// <summary>
        /// Appends five fixed bytes to apslimit. Calling it again appends five more, because the
        /// list is never cleared.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Appends the three bytes that checkCPUAutoPhase and setPhase1 hand to the uP1618 field.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        #endregion

        #region Function Of FAN
        /// <summary>
        /// Appends five limits of 1000 rpm. A second call appends five more instead of resetting,
        /// so ids 0..4 keep their current values.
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
        /// fanid is a zero-based list position, not a SYSTEMINFOR code. Ids outside 0..4 throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites an existing entry in place; it never grows the list, so initFanLimit must run
        /// first.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region Function Of Timing
        
        /// <summary>
        /// Sends the two DDR voltage timing codes to ddrtiming and every other timing code to the
        /// DDR service. Both fill csItem and bDIMM through the ref parameters.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)SYSTEMINFOR.DDR_V1_TIMING || Timing == (int)SYSTEMINFOR.DDR_V2_TIMING)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        
        /// <summary>
        /// Returns the ddrtiming value as its ToString text for the requested channel.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string strValue = "";
            strValue = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return strValue;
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
        /// Reads one value through the comm service. Bit 4 chooses the formula, and bits 0..3 are
        /// the ratio returned through the ratio parameter. With bit 4 clear, ratio 8 and blck 100
        /// give (213328+5)*100/10000 = 2133.33, truncated to 2133. With bit 4 set the result is
        /// ratio*2*blck, so 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int tmp = 0;
            int strap = 0;
            tmp = Class_PELRAVELCommService.readMemory(0xFED15E00);
            // Masking with 16 keeps only bit 4, and the shift turns it into 0 or 1.
            strap = (tmp & 16) >> 4;
            // The low nibble is the ratio, so it ranges from 0 to 15.
            tmp &= 15;
            ratio = tmp;
            if (strap == 0)
                tmp = (int)(System.Convert.ToDouble(((tmp * 2 * 13333) + 5) * blck / 10000));
            else
                tmp = (int)(System.Convert.ToDouble(tmp * 2 * 10000 * blck / 10000));
            return (float)tmp;
        }
        #endregion

        #region Function Of CPU
        /// <summary>
        /// Multiplies the clock-service value by the cached CPU multiplier, truncating each to int
        /// first: 100.3 and 42.0 give 100*42 = 4200. The multiplier is read without a refresh, so
        /// the result is 0 until some call has filled m_CPUMutilper.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int freq = (int)getCPUClock() * (int)getCPUMutilper();
            return freq;
        }

        /// <summary>
        /// With bHWAction false this returns the value cached by this method or by
        /// getCPUsetMutilper, since both write m_CPUMutilper.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Dump from intel video group
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }


        /// <summary>
        /// Refreshes the same m_RingMutilper field as getRingMutilper, but through a different CPU
        /// service call.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // 0x194[15-8] + 0x1ad[1:0]*256                     OK/HaswellRatio 
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }


        public override float getRingMutilper(bool bHWAction = false)
        {
            // Dump from intel video group                      OK/HaswellRatio
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Writes 0x80000110 as the last argument of writeMSR on 0x150, then reads 0x150 back and
        /// keeps bits 0..7 of the returned value as the ratio. The second half of the read goes
        /// into ret1 and is not used.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 ret1 = 0;
                Class_PELRAVELCommService.writeMSR(0x150U, 0, 0x80000110U);
                UInt32 ret = Class_PELRAVELCommService.readMSR(0x150U, ref ret1);
                m_GTMutilper = (float)(ret & 0xff);
            }
            return m_GTMutilper;
        } 



        /// <summary>
        /// Looks up a named default in the CPU service. The same lookup with other key names serves
        /// the ring, mailbox and per-core defaults below.
        /// </summary>
        public override float getDefaultCPUMutilper() // 12
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper() // 13
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        } 

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            // 0x194[15-8] + 0x1ad[1:0]*256                     OK/HaswellRatio
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper() // D
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }


        /// <summary>
        /// Refreshes the core count first, then appends one default per core using the keys
        /// Core1Raiolimit, Core2Raiolimit and so on. The caller's list is appended to, not cleared,
        /// so a reused list accumulates entries.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value) // 2
        {
            float limitvalue = 0;
            int CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref limitvalue);
                value.Add(limitvalue);    
            }
        } 


        /// <summary>
        /// The bHWAction argument is ignored, and the CPU service is queried on every call. Storing
        /// the counts here is what makes m_CoreNo valid for the other per-core methods.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // MSR_CORE_THREAD_COUNT                        OK
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached core count, which is 0 until getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int>    getCoreTemperature()    // 2
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Returns the maximum turbo ratio as unsigned and fills TurboRatioLimit through the ref.
        /// bIsP67 is accepted but not passed on.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false) // 2
        {
            // MSR_TURBO_RATIO_LIMIT                        OK
            // 0 Ring ,1 Core1 , 2 Core2 , 3 Core3 , 4 Core4
            int iMaxTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iMaxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (UInt32)iMaxTurboRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // MailBoxData_CoreRatioLimits                  OK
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
        /// When the clock service returns an empty list or a negative first entry, it falls back to
        /// the turbo ratio limits read fresh from the CPU. Entries are copied by position under the
        /// guards that follow.
        /// </summary>
        public override List<double>    GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> value = new List<double>();
            value = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // Most of Intel chipset no support "HWMonitorSpecVersion_v13.pdf" MIP. Therefor driver still return invalid number.
            // In this version , use CPU ratio to sub itself.
            if (value.Count == 0 || value[0] < 0) // invalid number
            {
                // Drops the invalid driver entries, so only fallback values are returned.
                value.Clear();
                // TurboRatio is shared with GetCurrentCoreFrequency, so it is emptied before each
                // refill.
                TurboRatio.Clear();
                // bHWAction true makes the CPU service read the limits again rather than reuse
                // earlier data.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // Each guard copies one more position. A requested position beyond the length of
                // TurboRatio throws ArgumentOutOfRangeException.
                if (iCoreNo > 0)
                    value.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    value.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    value.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    value.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    value.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    value.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    value.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    value.Add(TurboRatio[7]);
            }
            return value;
        } 

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each ratio is multiplied by getCPUClock. A
        /// ratio of 39 with a clock of 100.0 gives 3900.
        /// </summary>
        public override List<double>    GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> value = new List<double>();
            value = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (value.Count == 0 || value[0] < 0)
            {
                value.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // getCPUClock ignores its flag, so every entry makes its own clock-service call,
                // whatever true or false is passed.
                if (iCoreNo > 0)
                    value.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    value.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    value.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    value.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    value.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    value.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    value.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    value.Add(TurboRatio[7] * getCPUClock(false));
            }
            return value;
        }
        /// <summary>
        /// Reports 0 on every call.
        /// </summary>
        public override Int64 checkOVSwitch()
        {
            return 0x0;
        }

        /// <summary>
        /// Always 0, so the VOL2 case of getVol is driven by getVCoreOffset alone.
        /// </summary>
        public override Int64 getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Decodes mailbox item 0x10/0x00 into vt table units: divide by 1024, round to
        /// thousandths, then multiply by 100. For example 1229 gives 1.2002, then (12001.95+5)/10 =
        /// 1200.7, truncated to 1200, then 120000, which getVolCount shows as 1.2000. setVol1
        /// encodes 120000 back to 1229.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            Int64 iOffset = 0;
            int value = 0;

            // value starts at 0, and it stays 0 if the service leaves it unwritten, which maps to
            // -1 below.
            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref value);           
            
            // 0 becomes the -1 marker. Anything below 819 becomes 819 and anything above 1843
            // becomes 1843. So 500 becomes 819, which decodes to 80000, the lowest non-Auto entry
            // of vt.Vol2.
            iOffset = (value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value)));

            if (iOffset >= 0)
            {
                double dVol = (double)(Convert.ToDouble(iOffset) / 1024);
                // Adding 5 before dividing by 10 rounds to the nearest unit. With 1843, 1.7998
                // gives (17998.05+5)/10 = 1800.3, which becomes 1800.
                iOffset = (int)((((dVol * 10000) + 5) / 10));                
            }

            // -1 passes through unscaled. getVol's nearest-entry search then lands exactly on the
            // -1 Auto entry at index 0 of vt.Vol2.
            return (iOffset >= 0 ? iOffset * 100 : iOffset);
        } // 12

        /// <summary>
        /// Returns the same value as getSVIDOffset.
        /// </summary>
        public override Int64 getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Decodes mailbox item 0x12/0x00 and always yields a positive value. Readings below 1229,
        /// zero included, are replaced by 1843 (giving 180000), and readings above 3112 are clamped
        /// to 3112. 3112 gives 3.0391, then 3039, then 303900, close to the 304000 top of vt.Vol1.
        /// </summary>
        public override Int64 getSVIDOffset()
        {
            Int64 iOffset = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref value);

            iOffset = (value < 1229 ? 1843 : (value > 3112 ? 3112 : value));

            double dVol = (double)(Convert.ToDouble(iOffset) / 1024);
            iOffset = (int)((((dVol * 10000) + 5) / 10));
            return (iOffset * 100);
        }

        /// <summary>
        /// Same decoding and clamping as getVCoreOffset, applied to mailbox item 0x10/0x02. 0 gives
        /// -1, which getVol maps to the Auto entry of vt.Vol3.
        /// </summary>
        public override Int64 getRingOffset()
        {
            Int64 iOffset = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref value);

            iOffset = (value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value)));

            if (iOffset >= 0)
            {
                double dVol = (double)(Convert.ToDouble(iOffset) / 1024);
                iOffset = (int)((((dVol * 10000) + 5) / 10));
            }

            return (iOffset >= 0 ? iOffset * 100 : iOffset);
        }

        /// <summary>
        /// Same decoding for mailbox item 0x10/0x01. getVol matches the result against vt.DDRRef5,
        /// whose index 0 is the -1 Auto entry.
        /// </summary>
        public override Int64 getGTOffset()
        {
            Int64 iOffset = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref value);

            iOffset = (value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value)));

            if (iOffset >= 0)
            {
                double dVol = (double)(Convert.ToDouble(iOffset) / 1024);
                iOffset = (int)((((dVol * 10000) + 5) / 10));
            }

            return (iOffset >= 0 ? iOffset * 100 : iOffset);
        }

        /// <summary>
        /// Vol is the rail number used by getVol and setVol: 0 CPU, 1 GT, 2 ring, 3 SA, 4 IO
        /// analog, 5 IO digital. There is no clamping. For example 512 gives 0.5, then 500, then
        /// 50000, which is entry 100 of the 500-step offset tables.
        /// </summary>
        public override Int64 getVolOffset(int Vol)
        {
            Int64 iOffset = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);  // Core : 0x26 // Ring : 0x28 // Graphic : 0x20 // Uncore : 0x22/0x0024/o/w 

            iOffset = value;

            if (iOffset >= 0)
            {
                double dVol = (double)(Convert.ToDouble(iOffset) / 1024);
                iOffset = (int)((((dVol * 10000) + 5) / 10));
            }

            // Negative raw values skip the conversion and are multiplied by 100 directly, so -1
            // comes back as -100.
            return (iOffset * 100);
        } // 12 , 

        public override Int64 checkCPUOVSwitch()
        {
            return 0x0;
        }

        #endregion

        #region Function Of Temperature
        /// <summary>
        /// Only TEMP_CPU and TEMP_SYSTEM read board sensors, and only with bHWAction true and a
        /// non-empty label. TEMP_CPUINTEL and TEMP_CPUTJMAX query the CPU service on every call.
        /// Unknown codes return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ret = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.TEMP_CPU:
                    if (bHWAction)
                    {

                        if (SystemInfor((int)SYSTEMINFOR.TEMP_CPU) != "")
                        {
                            // Reads SuperIO channel 0xF0 through the voltage reader.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                            // A reading of 0 or 255 is replaced by Tjmax minus the CPU service's
                            // core value; Tjmax 100 and a core value of 62 give 38.
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                        
                    }
                    ret = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.TEMP_SYSTEM:
                    if (bHWAction)
                    {
                        // SCReal_Z87Plus.pdf                   OK              
                        if (SystemInfor((int)SYSTEMINFOR.TEMP_SYSTEM) != "")
                        {
                            // Reads channel 0x90 into ret first, so an out-of-range reading can be
                            // rejected before it reaches the cache.
                            ret = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            // Readings of 255 or more are dropped, and the previous m_SYSTemp is
                            // kept.
                            m_SYSTemp = (ret < 255 ? ret : m_SYSTemp);
                        }
                    }
                    ret = m_SYSTemp;
                    break; 
                case (int)SYSTEMINFOR.TEMP_NB:
                    if (bHWAction)
                    {
                        ret = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.TEMP_CPUINTEL:
                    // This case and the next query the CPU service on every call; bHWAction makes
                    // no difference to them.
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.TEMP_CPUTJMAX:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS1_TEMP:
                    // On refresh each DRMOS position stores a fixed number, 20 for position 1
                    // rising by 5 to 65 for position 10, and otherwise returns its cached field.
                    if (bHWAction && SystemInfor(91) != "")
                        m_MOSTemp1 = 20;
                    ret = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS2_TEMP:
                    if (bHWAction && SystemInfor(92) != "")
                        m_MOSTemp2 = 25;
                    ret = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS3_TEMP:
                    if (bHWAction && SystemInfor(93) != "")
                        m_MOSTemp3 = 30;
                    ret = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS4_TEMP:
                    if (bHWAction && SystemInfor(94) != "")
                        m_MOSTemp4 = 35;
                    ret = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS5_TEMP:
                    if (bHWAction && SystemInfor(95) != "")
                        m_MOSTemp5 = 40;
                    ret = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS6_TEMP:
                    if (bHWAction && SystemInfor(96) != "")
                        m_MOSTemp6 = 45;
                    ret = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS7_TEMP:
                    if (bHWAction && SystemInfor(97) != "")
                        m_MOSTemp7 = 50;
                    ret = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS8_TEMP:
                    if (bHWAction && SystemInfor(98) != "")
                        m_MOSTemp8 = 55;
                    ret = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS9_TEMP:
                    if (bHWAction && SystemInfor(99) != "")
                        m_MOSTemp9 = 60;
                    ret = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.PHASE_DRMOS10_TEMP:
                    if (bHWAction && SystemInfor(100) != "")
                        m_MOSTemp10 = 65;
                    ret = m_MOSTemp10;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds csItem as display strings for one row and returns the count. Table rows divide
        /// each entry by VOLT_UNIT and print four decimals (105000 becomes 1.0500). The list-only
        /// rows (PLL override, fan threshold, phase modes, fan duty) fill csItem but return 0, so
        /// their callers must use csItem.Count.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            int iCount = 0;
            string sItem;
            // Cleared first, so repeated calls with the same list do not accumulate entries.
            csItem.Clear();
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOLTAGE_GPURATIO:
                    iCount = (vt.GPURatio.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        // Ratio tables print one decimal, so a ratio of 8 shows as 8.0.
                        sItem = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_PLLOVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RING:
                    iCount = (vt.RingRatio.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        // -1 is the table's Auto marker; every other ratio prints with one
                        // decimal.
                        if (vt.RingRatio[i] == -1) // -1
                            sItem = "Auto";
                        else
                            sItem = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MULTIPLIER:
                    iCount = (vt.Multiplier.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_FSB:
                    iCount = (vt.FSB.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    iCount = (vt.Vol1.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        // A format string without placeholders ignores its argument, so this
                        // produces the text Auto for the -1 entry.
                        if (vt.Vol1[i] == -1) // -1
                            sItem = string.Format("Auto", vt.Vol1[i] / (float)VOLT_UNIT);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol1[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    iCount = (vt.Vol2.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1) // -1
                            sItem = string.Format("Auto", vt.Vol2[i] / (float)VOLT_UNIT);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol2[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    iCount = (vt.Vol3.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1) // -1
                            sItem = string.Format("Auto", vt.Vol3[i] / (float)VOLT_UNIT);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol3[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    iCount = (vt.Vol4.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        // The vt.Vol4, vt.Vol5 and vt.Vol6 tables have no -1 entry, so no Auto
                        // test is needed here.
                        sItem = string.Format("{0:0.0000}", vt.Vol4[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    iCount = (vt.Vol5.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol5[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    iCount = (vt.Vol6.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol6[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // Five rows share vt.DDRRef for their list, so they all show the same choices,
                // from 0.4350 to 1.1500.
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                case (int)SYSTEMINFOR.VOLTAGE_QPI_PLL:
                case (int)SYSTEMINFOR.VOLTAGE_DDR1:
                case (int)SYSTEMINFOR.VOLTAGE_DDR2:
                case (int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref:
                    iCount = (vt.DDRRef.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    iCount = (vt.DDRRef5.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1) // -1
                            sItem = string.Format("Auto", vt.DDRRef5[i] / (float)VOLT_UNIT);
                        else
                            sItem = string.Format("{0:0.0000}", vt.DDRRef5[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // All six offset rows list vt.VolOffset1: 991 entries from 0.0000 to 4.9500 in
                // steps of 0.0050.
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    iCount = (vt.VolOffset1.Count());
                    for (int i = 0; i < iCount; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / (float)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // List-only rows copy strings prepared by buildTable and leave iCount at 0.
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE1_MODE:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_MODE:
                case (int)SYSTEMINFOR.PHASE_PHASE3_MODE:
                case (int)SYSTEMINFOR.PHASE_PHASE4_MODE:
                case (int)SYSTEMINFOR.PHASE_PHASE5_MODE:
                case (int)SYSTEMINFOR.PHASE_PHASE6_MODE:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_DUTY:
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2_DUTY:
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1_DUTY:
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2_DUTY:
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3_DUTY:
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4_DUTY:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return iCount;
        } // 50 

        #endregion

        #region Function Of Clock
        /// <summary>
        /// bHWAction is ignored; every call asks the clock service.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0.0f;
            value = Class_PELRAVELClockService.GetClockValue();
            return value;
        }

        /// <summary>
        /// blck is ignored, and the method returns false whatever the clock service does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb);
            return false;
        }
        #endregion

        #region Function Of Action Setting

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            //MSR_Power_CTL ,turbo - boost【0:14】 , 10秒連續呼叫 藍屏                  OK/HaswellRatio
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            //mcps                                                                      OK/HaswellRatio
            Class_MSICPUService.setRingMutilper(value);
        }
        
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            //0x194給所有core 此function給每個core
            //MailBoxData_RingRatio                                 //OK/HaswellRatio
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Writes 0x80000010 as the last argument of writeMSR on 0x150 and reads the value back. It
        /// clears bits 0..7 of that value and writes it with last argument 0x80000011.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint low = 0;
            uint dummyUint = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            low = Class_PELRAVELCommService.readMSR(0x150, ref dummyUint);
            // Masking with 0xFFFFFF00 keeps bits 8..31 and zeroes the low byte before the second
            // write.
            low &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, low, 0x80000011);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio) // 2
        {
            /*0x1AE 0x1AF 0x1B0 0x1B1 */
            // MailBoxData_CoreRatioLimits                          // OK/HaswellRatio                  
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio); 
        }

        /// <summary>
        /// Skips hardware while bsetFanControl is set, so no reading is taken in the middle of a
        /// fan write. Otherwise, with bHWAction true and a label present, it reads speed register
        /// 0xC2. Values below 0x4444 replace m_CPUFan; larger ones leave the previous value.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int ret = 0;
            if (!bsetFanControl)
            {
                //硬改FM6治具,當FM6失去作用時還是要讀取CPU 此處的loading會稍低一點，視為可接受的tradeoff
                if (bHWAction)
                {
  
                    if (SystemInfor((int)SYSTEMINFOR.FANCONTROL_CPUFAN) != "")
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        if (ret < 0x4444)
                            m_CPUFan = ret;
                    }
                }
            }
            return m_CPUFan;
        } // 0 // Get<--Set
        /// <summary>
        /// Same pattern as getCPUFan, using register 0xC0 and m_CPUFan2.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int ret = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
   
                    if (SystemInfor((int)SYSTEMINFOR.FANCONTROL_CPUFAN_2) != "")
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                        if (ret < 0x4444)
                            m_CPUFan2 = ret;
                    }
                }
            }
            return m_CPUFan2;
        } // 0 // Get<--Set
        /// <summary>
        /// Same pattern as getCPUFan, using register 0xC6 and m_SYSFan1.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int ret = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    
                    if (SystemInfor((int)SYSTEMINFOR.FANCONTROL_SYSFAN1) != "")
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                        if (ret < 0x4444)
                            m_SYSFan1 = ret;
                    }
                }
            }
            return m_SYSFan1;
        } // 100 // Get<--Set
        /// <summary>
        /// Same pattern as getCPUFan, using register 0xC8 and m_SYSFan2.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int ret = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.FANCONTROL_SYSFAN2) != "")
                    {
                            ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                            if (ret < 0x4444)
                                m_SYSFan2 = ret;
                    }
                }
            }
            return m_SYSFan2;
        } // 0 // Get<--Set
        /// <summary>
        /// Same pattern as getCPUFan, using register 0xC4 and m_SYSFan3.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int ret = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
   
                    if (SystemInfor((int)SYSTEMINFOR.FANCONTROL_SYSFAN3) != "")
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        if (ret < 0x4444)
                            m_SYSFan3 = ret;
                    }
                }
            }
            return m_SYSFan3;
        } // 0 // Get<--Set
        /// <summary>
        /// Unlike the other fan getters, this ignores bsetFanControl and stores every reading. The
        /// filter is applied on return, where a cached value above 0x4444 is reported as 0.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (SystemInfor((int)SYSTEMINFOR.FANCONTROL_SYSFAN4) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);  
            }
            return m_SYSFan4 > 0x4444? 0: m_SYSFan4;
        }
        /// <summary>
        /// Resets m_SYSFan5 to 0 and returns 0 on every call.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0 ;
        }

        /// <summary>
        /// Returns the row's setting divided by VOLT_UNIT and, through pos1, its table index. CPU
        /// mailbox rows snap the decoded value to the nearest table entry. SMB rows read a byte and
        /// look it up in the matching ToSMBVal list. SENSOR rows return raw SuperIO readings times
        /// 100. With bHWAction false, each case returns its cache.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false) // 26
        {
            float pos = 0.0f;
            byte refvol = 0;
            // pos1 is reset, so rows that are not refreshed report index 0.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOLTAGE_GPU:
                   
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GPU) != "")
                        {
                            int tGPU = 0;

                            // Reads a value at a fixed physical address through the comm service.
                            // The following line replaces a clock of 0 with 100 before the product
                            // is formed.
                            tGPU = Class_PELRAVELCommService.readMemory(4275132745);
                            // getCPUClock is called twice, once for the zero test and once for the
                            // value.
                            double t = (getCPUClock(true) == 0) ? 100 : getCPUClock(false);                        
                            // With tGPU 24 and a clock of 100 this is 24*50*100000 = 120000000, so
                            // after the final division by VOLT_UNIT the method returns 1200, which
                            // is tGPU times half the clock.
                            m_GPUFrequency = (tGPU) * (float)((t / 2)) * 100000;
                        }
                    }
                    pos = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GPURATIO:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GPU) != "")
                        {
                            int tGPU = 0;

                            tGPU = Class_PELRAVELCommService.readMemory(4275132745);
                            // IndexOf returns -1 when the raw value is not in vt.GPURatio, and
                            // that -1 is what the caller receives.
                            pos1 = vt.GPURatio.IndexOf(tGPU);
                        }
                    }
                    pos = pos1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RING:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_RING) != "")
                        {
                            float v = getRingsetMutilper(true);
                            // Ring settings of 0 or 80 map to -1, which getVolCount shows as Auto.
                            v = v == 0 || v == 80 ? -1 : v;
                            // IndexOf on the float list needs an exact match. A ratio missing from
                            // vt.RingRatio gives pos1 -1.
                            pos1 = vt.RingRatio.IndexOf(v);
                        }
                    }
                    pos = (float)pos1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL1) != "")
                        {
                            // getSVIDOffset already returns vt.Vol1 units. The lookup below
                            // replaces the value with the nearest table entry and records that
                            // entry's index.
                            m_Vol1 = getSVIDOffset();
                            // OrderBy with GetVoltageDiscount sorts by absolute distance from
                            // m_Vol1, and First takes the closest. OrderBy is stable, so on a tie
                            // the earlier entry wins. vt.Vol1 steps by 100 from 120000, so 180000
                            // matches entry 600 exactly. First throws InvalidOperationException on
                            // an empty list.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy((p) => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    pos = (float)m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL2) != "")
                        {
                            // With getVCoreVID fixed at 0, this is the decoded offset alone. For
                            // example 120000 snaps to index 401 of vt.Vol2, because the -1 Auto
                            // entry occupies index 0.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy((p) => GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    pos = (float)m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL3) != "")
                        {
                            // Same nearest-entry snap as VOL1. The -1 from getRingOffset lands on
                            // the Auto entry at index 0 of vt.Vol3.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy((p) => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    pos = (float)m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL4) != "")
                        {
                            // Reads slave 32 port 1. A byte of 0x40 is treated as 0 before the
                            // reverse lookup. Index i of vt.Vol4ToSMBVal maps to 105000 + 1000*i,
                            // so byte 5 reads back as 110000, shown as 1.1000.
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(32, 1));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.Vol4ToSMBVal.IndexOf(refvol);
                            // When the byte is not in the code list, IndexOf gives -1, this test
                            // fails, and m_Vol4 keeps its previous value.
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    pos = (float)m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL5) != "")
                        {
                            // Reads slave 32 port 2. Index i of vt.Vol5 is 150000 + 1000*i, so
                            // byte 10 reads back as 160000.
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.Vol5ToSMBVal.IndexOf(refvol);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    pos = (float)m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL6) != "")
                        {
                            // Reads slave 38 port 1. vt.Vol6ToSMBVal starts with codes 0x50 down
                            // to 0x41, so byte 0 is index 16 (150000) and byte 0x50 is index 0
                            // (30000).
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.Vol6ToSMBVal.IndexOf(refvol);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    pos = (float)m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_MCHV) != "")
                        {
                            // MCHV, QPI_PLL, DDR1, DDR2 and CPUIO_Ref all decode through
                            // vt.DDRRef. They differ only in the slave/port pair and the field
                            // they cache.
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.DDRRefToSMBVal.IndexOf(refvol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    pos = (float)m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_QPI_PLL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_QPI_PLL) != "")
                        {
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.DDRRefToSMBVal.IndexOf(refvol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    pos = (float)m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_DDR1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_DDR1) != "")
                        {
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.DDRRefToSMBVal.IndexOf(refvol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    pos = (float)m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_DDR2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_DDR2) != "")
                        {
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.DDRRefToSMBVal.IndexOf(refvol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    pos = (float)m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GT) != "")
                        {
                            // Same nearest-entry snap as VOL1, against vt.DDRRef5. Its layout
                            // matches vt.Vol3, so 100000 is index 201 and -1 is index 0.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy((p) => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    pos = (float)m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref) != "")
                        {
                            // Slave 255 port 255 is the same pair setVol writes for this row.
                            refvol = System.Convert.ToByte(Class_MSISMBService.ByteRead(255, 255));
                            refvol = (byte)(refvol == 0x40 ? 0x00 : refvol);
                            pos1 = vt.DDRRefToSMBVal.IndexOf(refvol);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    pos = (float)m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset) != "")
                        {
                            // getVolOffset returns multiples of 100, but IndexOf needs an exact
                            // multiple of 500 from vt.VolOffset1. So 50000 is entry 100, while
                            // 50100 has no entry and pos1 becomes -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                        }
                    }
                    pos = (float)m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                        }
                    }
                    pos = (float)m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                        }
                    }
                    pos = (float)m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                        }
                    }
                    pos = (float)m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                        }
                    }
                    pos = (float)m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                        }
                    }
                    pos = (float)m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.SENSOR_GTVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_GTVOL) != "")
                        {
                            // Stored raw. Multiplying by 100 here and dividing by VOLT_UNIT at the
                            // end makes the return the reading divided by 1000, so 1050 returns
                            // 1.05.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    pos = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_DRAMVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_DRAMVOL) != "")
                        {
                            // Retries while the reading is 0 or negative. Because the limit test
                            // comes after each read, at most seven reads happen (retry 0..6), and
                            // the last reading is kept even if it is still not positive.
                            int retry = 0;
                            do
                            {
                                // Channel 0x8D is doubled, so a reading of 675 gives 1350,
                                // returned as 1.35.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (retry > 5)
                                {
                                    break;
                                }
                                retry++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    pos = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPUIOVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_CPUIOVOL) != "")
                        {
                            int retry = 0;
                            do
                            {
                                // Channel 0x8C is used as read, without doubling, in the same
                                // retry loop.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (retry > 5)
                                {
                                    break;
                                }
                                retry++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    pos = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPUCAVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_CPUCAVOL) != "")
                        {
                            int retry = 0;
                            do
                            {
                                // Channel 0x85, single scale, same retry loop.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (retry > 5)
                                {
                                    break;
                                }
                                retry++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    pos = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPUVCCVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_CPUVCCVOL) != "")
                        {
                            int retry = 0;
                            do
                            {
                                // Channel 0x80 is doubled like the DRAM channel, so 900 returns
                                // 1.8.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (retry > 5)
                                {
                                    break;
                                }
                                retry++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    pos = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_PCHVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_PCHVOL) != "")
                        {
                            int retry = 0;
                            do
                            {
                                // Channel 0x8E, single scale, same retry loop.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                                if (retry > 5)
                                {
                                    break;
                                }
                                retry++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    pos = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VTTVCCSAVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VTTVCCSAVOL) != "")
                        {
                            int retry = 0;
                            do
                            {
                                // Channel 0x86, single scale, same retry loop.
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (retry > 5)
                                {
                                    break;
                                }
                                retry++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    pos = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
            // Shared by all cases, so a scaled 120000 returns as 1.2 and a sensor reading of 1050
            // as 1.05.
            return pos / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table index to treat as default, or -1 when IndexOf finds nothing or the
        /// code has no case. Ratio rows ask the CPU service. Fixed-value rows search for a
        /// constant, or for -1 when the table starts with Auto. SMB rows use the index of byte 0.
        /// </summary>
        public override double getVolDefault(int Vol) // 13
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOLTAGE_RING:
                    float v = getDefaultRingMutilper();
                    // Ring defaults of 0 or 80 map to index 0, the first table entry. Other values
                    // are truncated to whole ratios before the lookup.
                    if ((int)v == 0 || (int)v == 80)
                    {
                        pos = 0;
                    }
                    else
                    {
                        // (float)(int)v drops any fraction before IndexOf, so 42.7 is looked up as
                        // 42.
                        pos = (double)vt.RingRatio.IndexOf((float)(int)v);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MULTIPLIER:
                    int rDefaultValue = 0;
                    int d = 0;
                    // Only the first ref result is used as the default ratio; d is discarded.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref rDefaultValue, ref d);
                    pos = (double)vt.Multiplier.IndexOf((float)rDefaultValue);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GPURATIO: 
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GPU) != "")
                    {
                        int tGPU = 0;

                        // Reads a different fixed address from the one getVol reads for the
                        // current GPU ratio.
                        tGPU = Class_PELRAVELCommService.readMemory(4275132824);
                        pos = System.Convert.ToDouble(vt.GPURatio.IndexOf(tGPU));
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    long defaultv700 = 180000;
                    // vt.Vol1 starts at 120000 with no Auto entry, so its default is entry 600,
                    // holding 180000. VOL2, VOL3 and GT start with -1 and default to index 0.
                    if (vt.Vol1[0] < 0)
                        defaultv700 = -1;
                    pos = (double)vt.Vol1.IndexOf(defaultv700);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    long defaultv701 = 120000;
                    if (vt.Vol2[0] < 0)
                        defaultv701 = -1;
                    pos = (double)vt.Vol2.IndexOf(defaultv701);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    long defaultv702 = 120000;
                    if (vt.Vol3[0] < 0)
                        defaultv702 = -1;
                    pos = (double)vt.Vol3.IndexOf(defaultv702);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    // Index of byte 0 in the code list. For VOL4 and VOL5 that is index 0 (105000
                    // and 150000).
                    pos = (double)vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    pos = (double)vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    // vt.Vol6 lists 16 codes before byte 0, so its default is index 16, holding
                    // 150000.
                    pos = (double)vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                case (int)SYSTEMINFOR.VOLTAGE_DDR1:
                case (int)SYSTEMINFOR.VOLTAGE_DDR2:
                case (int)SYSTEMINFOR.VOLTAGE_QPI_PLL:
                case (int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref:
                    // vt.DDRRefToSMBVal runs from 0x3F down to 0 first, so byte 0 is index 63,
                    // holding 75000.
                    pos = (double)vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    // The 100000 default applies only if the first entry is not negative; it would
                    // then be index 201. As built, index 0 holds -1, so the default is that Auto
                    // entry.
                    long defaultv703 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defaultv703 = -1;
                    pos = (double)vt.DDRRef5.IndexOf(defaultv703);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    // All six offset rows default to the index of 0 in vt.VolOffset2, which is
                    // index 0 because its first entry is 0*500.
                    pos = (double)vt.VolOffset2.IndexOf(0x00);
                    break;
                default:
                    break;
            }
            return pos;
        }
        /// <summary>
        /// pos is an index into the row's table. The entry at pos is compared with the row's _Upper
        /// limit. vt.Vol2 index 501 holds 130000 and warns, while index 500 holds 129900 and does
        /// not. A pos outside the table throws ArgumentOutOfRangeException.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype) // 14 //當現在的值 大於等於 這個type的某個設定值時 發出警告
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.VOLTAGE_FSB:
                    // FSB warns outside 97..103 on either side; every other row warns only at or
                    // above its upper limit.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    // vt.Vol4 reaches 130000 at index 25 (105000 + 1000*25), so indexes 25 and up
                    // warn.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                case (int)SYSTEMINFOR.VOLTAGE_QPI_PLL:
                case (int)SYSTEMINFOR.VOLTAGE_DDR1:
                case (int)SYSTEMINFOR.VOLTAGE_DDR2:
                    // vt.DDRRef reaches 80000 at index 65 (code 0x42), so 65 and up warn, while
                    // index 64 (77500) does not.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    // vt.DDRRef5 warns from index 401, which holds 120000.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref:
                    // CPUIO_Ref never warns, whatever pos is.
                    ret = false;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                    // CPU and ring offsets are checked against vt.VolOffset2 and warn from entry
                    // 10 (5000) upward.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                    // GT offsets warn from entry 20 (10000).
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    // SA and both IO offsets warn from entry 40 (20000).
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        } //有新增type 需注意

        /// <summary>
        /// Sets the index range of a row. minIndex is 0 for every voltage row, and maxIndex is the
        /// entry nearest the row's _Upper value, with ties going to the earlier entry. FSB uses
        /// exact matches instead. Unknown codes leave both ref arguments unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex) // 14 //在cdialog toggle被設定二高的項目 設定警告值
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.VOLTAGE_FSB:
                    // If vt.FSB lacks 97, minIndex falls back to 0; if it lacks 103, maxIndex
                    // falls back to the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper)) : (vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    {
                        bool Discount = true;
                        string MaxVal = vt.Vol1.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int PosMaxVal = (int)(Convert.ToDouble(MaxVal));
                        if (vt.Vol1.IndexOf(PosMaxVal) > -1)
                            maxIndex = vt.Vol1.IndexOf(PosMaxVal);
                        else
                            maxIndex = 0;
                           
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    {
                        bool Discount = true;
                        // The nearest entry to 130000 is that exact value at index 501 of vt.Vol2.
                        int MaxVal = (int)vt.Vol2.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(MaxVal) > -1)
                            maxIndex = vt.Vol2.IndexOf(MaxVal);
                        else
                            maxIndex = 0;
                        
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    {
                        bool Discount = true;
                        int MaxVal = (int)vt.Vol3.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(MaxVal) > -1)
                            maxIndex = vt.Vol3.IndexOf(MaxVal);
                        else
                            maxIndex = 0;
                       
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    {
                        bool Discount = true;
                        // 130000 is exactly entry 25 of vt.Vol4.
                        int MaxVal = (int)vt.Vol4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(MaxVal) > -1)
                            maxIndex = vt.Vol4.IndexOf(MaxVal);
                        else
                            maxIndex = 0;
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    {
                        bool Discount = true;
                        // 180000 is exactly index 30 of vt.Vol5.
                        int MaxVal = (int)vt.Vol5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(MaxVal) > -1)
                            maxIndex = vt.Vol5.IndexOf(MaxVal);
                        else
                            maxIndex = 0;
                       
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    {
                        bool Discount = true;
                        // 180000 falls in vt.Vol6's second segment at 150000 + 1500*20, which is
                        // index 36.
                        int MaxVal = (int)vt.Vol6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(MaxVal) > -1)
                            maxIndex = vt.Vol6.IndexOf(MaxVal);
                        else
                            maxIndex = 0;
                       
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                case (int)SYSTEMINFOR.VOLTAGE_QPI_PLL:
                case (int)SYSTEMINFOR.VOLTAGE_DDR1:
                case (int)SYSTEMINFOR.VOLTAGE_DDR2:
                    {
                        bool Discount = true;
                        // The nearest vt.DDRRef entry to 80000 is index 65.
                        int MaxVal = (int)vt.DDRRef.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(MaxVal) > -1)
                            maxIndex = vt.DDRRef.IndexOf(MaxVal);
                        else
                            maxIndex = 0;
                        
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    {
                        bool Discount = true;
                        // 120000 is index 401 of vt.DDRRef5.
                        int MaxVal = (int)vt.DDRRef5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(MaxVal) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(MaxVal);
                        else
                            maxIndex = 0;
                        
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                    {
                        bool Discount = true;
                        // For the CPU and ring offsets, 5000 is entry 10 of vt.VolOffset1. If no
                        // entry matched, the fallback would be the last index rather than 0.
                        int MaxVal = (int)vt.VolOffset1.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(MaxVal) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(MaxVal);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                    {
                        bool Discount = true;
                        // 10000 is entry 20 of vt.VolOffset3.
                        int MaxVal = (int)vt.VolOffset3.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(MaxVal) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(MaxVal);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        
                        Discount = false;
                        
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    {
                        bool Discount = true;
                        // 20000 is entry 40 of vt.VolOffset4.
                        int MaxVal = (int)vt.VolOffset4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(MaxVal) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(MaxVal);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                       
                        Discount = false;
                       
                        minIndex = 0;
                    }
                    break;
                default:
                    break;
            }
        } //有新增type 需注意
        /// <summary>
        /// Absolute difference between target and value, used as the OrderBy key in the
        /// nearest-entry searches. Both are cast to int, and squaring then taking the root leaves
        /// |diff|, so 120000 against 119900 gives 100.
        /// </summary>
        private int GetVoltageDiscount(long target, long value)
        {
            int diff = 0;
            double square, root;
            // The casts truncate both longs to int before subtracting; table values up to 304000
            // fit easily.
            diff = (int)target - (int)value;
            square = Math.Pow(diff, 2);
            root = Math.Sqrt(square);
            return (int)root;
        }

        #endregion

        #region Function Of Sensor Voltage
        /// <summary>
        /// Divides the channel 0x8b reading by 1000, so 1050 gives 1.05. This getter reads once,
        /// without the retry loop the getters below use.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if(bHWAction)
                m_GPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b) / 1000;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Reads channel 0x8A divided by 1000. It retries while the value is 0 or less, up to seven
        /// reads.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x8A) / (float)1000;
                    if (retry > 5)
                    {
                        break;
                    }
                    retry++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Channel 0x83 divided by 1000 and doubled, so a reading of 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x83) / (float)1000 * (float)2;
                    if (retry > 5)
                    {
                        break;
                    }
                    retry++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Channel 0x81 divided by 1000 and multiplied by 5, so 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x81) / (float)1000 * (float)5;
                    if (retry > 5)
                    {
                        break;
                    }
                    retry++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Channel 0x84 divided by 1000 and multiplied by 11, so 1091 gives 12.001.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retry = 0;
                do
                {
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / (float)1000 * (float)11;
                    if (retry > 5)
                    {
                        break;
                    }
                    retry++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion
        
        #region Function Of Voltage Table Setting
        #region Function of Vol Table , Call by constructor
        /// <summary>
        /// Builds 1841 entries for codes 0..0x730 (1840), with value 120000 + 100*i, running from
        /// 120000 to 304000. Division is exact because 184000/1840 is 100. The largest product,
        /// 1840*184000, stays below the int limit.
        /// </summary>
        private void buildVolTable1()
        {
            //Haswell
            for (int i = 0; i <= 0x730; i++)
            {
                vt.Vol1ToSMBVal.Add(i); vt.Vol1.Add(120000 + Math.Abs((int)((i * 184000) / 0x730)));
            }
        }

        /// <summary>
        /// Index 0 of both lists is the -1 Auto marker. Codes 0..0x514 (1300) follow with 80000 +
        /// 100*i, so value 120000 sits at index 401 and 210000 at index 1301.
        /// </summary>
        private void buildVolTable2()
        {
            //Haswell
            long max = 0x514;
            vt.Vol2.Add(-1); vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= (int)max; i++)
            {
                vt.Vol2ToSMBVal.Add(i); vt.Vol2.Add(80000 + Math.Abs((int)((i * (210000 - 80000)) / max)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2. getVol reads it through getRingOffset, and setVol writes
        /// through setRingVol.
        /// </summary>
        private void buildVolTable3()
        {
            //Haswell
            long max = 0x514;
            vt.Vol3.Add(-1); vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= (int)max; i++)
            {
                vt.Vol3ToSMBVal.Add(i); vt.Vol3.Add(80000 + Math.Abs((int)((i * (210000 - 80000)) / max)));
            }
        }

        /// <summary>
        /// 64 codes, 0..0x3F, mapped to 105000 + 1000*i, from 105000 to 168000. The code equals the
        /// index.
        /// </summary>
        private void buildVolTable4()
        {
            //Haswell
            for (int i = 0x0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((int)((byte)i)); vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        /// <summary>
        /// 64 codes mapped to 150000 + 1000*i, from 150000 to 213000.
        /// </summary>
        private void buildVolTable5()
        {
            //Haswell
            for (int i = 0x0; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((int)((byte)i)); vt.Vol5.Add(150000 + 1000 * i);
            }
        }

        /// <summary>
        /// Two segments. Codes 0x50 down to 0x41 give 30000 rising in steps of 7500 to 142500.
        /// Codes 0..0x3F then give 150000 + 1500*i, up to 244500. Code 0x40 is not in the list;
        /// getVol maps a read of 0x40 to 0 before its lookup.
        /// </summary>
        private void buildVolTable6()
        {
            //Haswell
            for (int i = 0x50; i >= 0x41; i--)
            {
                // (i - 0x50) is 0 or negative, and dividing by -15 makes the step positive: i =
                // 0x4F gives -112500/-15 = 7500.
                vt.Vol6ToSMBVal.Add(i); vt.Vol6.Add(30000 + Math.Abs((int)(((i - 0x50) * 112500) / (-15))));
            }
            for (int i = 0x0; i <= 0x3F; i++)
            {
                // 94500/63 is exactly 1500, so code 0x3F gives 244500.
                vt.Vol6ToSMBVal.Add(i); vt.Vol6.Add(150000 + Math.Abs((int)((i * 94500) / 63)));
            }
        }

        /// <summary>
        /// 991 entries for codes 0..0x3DE, with value i*500, from 0 to 495000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }

        /// <summary>
        /// Same 991-entry, 500-step layout as buildVolOffsetTable1. Tables 3 to 6 below repeat it
        /// for their own vt lists.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
            
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }

        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
     
        }
        
        
        #endregion

        /// <summary>
        /// Fills the table for one SYSTEMINFOR code; codes without a case do nothing. Ratio tables
        /// are filled by the CPU object only while empty. Voltage tables are built only when
        /// SystemInfor gives the row a label, so an unlabeled row keeps an empty list and
        /// getVolCount returns 0 for it.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                #region Haswell
                case (int)SYSTEMINFOR.VOLTAGE_GPURATIO:
                    // The emptiness check means a second call does not append another copy of the
                    // ratio table.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_PLLOVERRIDE:
                    // getCMOSFunc uses the top two bits of a CMOS byte as an index into this list,
                    // so the order Auto, Disabled, Enabled is part of that mapping.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RING:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;//-1, 0-80
                case (int)SYSTEMINFOR.VOLTAGE_MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_FSB:
                    // Unlike the ratio tables, the FSB table has no emptiness check before it is
                    // built.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL6) != "")
                        buildVolTable6();
                    break;
                // vt.DDRRef, shared by five rows, is built only through the MCHV code and its
                // label.
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_MCHV) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GT) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion

                // csPhase2To6 is filled only by the PHASE2 code but serves rows 2 to 6. getPhase
                // indexes it with the mode value shifted right by 4.
                case (int)SYSTEMINFOR.PHASE_PHASE1_MODE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_MODE:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string s;
                    // Fifty entries, from 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 1; i <= 50; i ++)
                    {
                        s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                // Percent labels in the same order as FAN_DUTY_0..3 in setFanControl and as
                // FanControlPosToValue prints them.
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_DUTY:
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2_DUTY:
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
        /// Codes 0x3F down to 0 give 43500 + 500*(63 - i): 43500 at 0x3F, rising to 75000 at code
        /// 0. Codes 0x41..0x50 then give 77500 + 2500*(i - 0x41), up to 115000. Code 0x40 is
        /// skipped, as in vt.Vol6.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0x0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)((byte)i)); 
                vt.DDRRef.Add(43500 + Math.Abs((int)(((i - 0x3F) * 31500) / (-63))));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((int)((byte)i)); 
                vt.DDRRef.Add(77500 + Math.Abs((int)(((i - 0x41) * 37500) / 15)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: -1 at index 0, then 80000 + 100*i for codes 0..1300.
        /// </summary>
        private void buildRefVolTable5()
        {
            long max = 0x514;
            vt.DDRRef5.Add(-1); vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= (int)max; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i); vt.DDRRef5.Add(80000 + Math.Abs((int)((i * (210000 - 80000)) / max)));
            }
        }


        /// <summary>
        /// Returns 0 for every type and byte.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        #endregion

        #region Function Of Fan Mode

        /// <summary>
        /// Waits while a fan write is in progress, then reads the control setting of the SuperIO
        /// fan channel mapped from the fan code (3, 1, 19, 21, 17, 1); the speed comes back through
        /// CPUFanSpeed. These channel numbers differ from the 2, 1, 8, 9, 3, 1 used by the mode
        /// calls. Unknown codes return 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Join with a timeout on the current thread returns after 50 ms, so this loop
                // polls the flag in 50 ms steps.
                Thread.CurrentThread.Join(50);
            }
            int Ans = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    Ans = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    Ans = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    Ans = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    Ans = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    Ans = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    Ans = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                default:
                    break;
            }
            return Ans;
        }

        /// <summary>
        /// Reads defaults captured in the constructor at fixed DefaultValue positions instead of
        /// the hardware. CPUFAN_2 and SYSFAN4 read the same position, 45.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int Ans = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    Ans = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    Ans = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    Ans = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    Ans = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    Ans = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    Ans = DefaultValue[45];
                    break;
                default:
                    break;
            }
            return Ans;
        }

        /// <summary>
        /// Maps pos to a percentage and a 0..255 duty byte, then programs the fan's SuperIO
        /// channel: mode register 2, registers 53 to 55, and finally the temperature curve with the
        /// same value for minimum and maximum speed. bsetFanControl stays raised for the whole
        /// sequence.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int FanSpeed = 0;
            int DutyCycleValue = 0;
            switch (pos)
            {
                // pos is a CB_FANDUTYVALUE value starting at 25000000. A plain 0..3 list index
                // falls to the default branch, which gives 50 % and 0x7F.
                case (int)CB_FANDUTYVALUE.FAN_DUTY_0:
                    FanSpeed = 100;
                    // 0xFF, 0xBF (191), 0x7F (127) and 0x3F (63) are about 100, 75, 50 and 25
                    // percent of 255.
                    DutyCycleValue = 0xFF;
                    break;
                case (int)CB_FANDUTYVALUE.FAN_DUTY_1:
                    FanSpeed = 75;
                    DutyCycleValue = 0xBF;
                    break;
                case (int)CB_FANDUTYVALUE.FAN_DUTY_2:
                    FanSpeed = 50;
                    DutyCycleValue = 0x7F;
                    break;
                case (int)CB_FANDUTYVALUE.FAN_DUTY_3:
                    FanSpeed = 25;
                    DutyCycleValue = 0x3F;
                    break;
                default:
                    FanSpeed = 50;
                    DutyCycleValue = 0x7F;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    // Channel numbers for the mode and curve calls: CPU fan 2, CPU fan 2nd 1,
                    // system fans 8, 9 and 3, and SYSFAN4 uses channel 1.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, DutyCycleValue);
                    // The CPU fan cases end with 0x79 as the last curve argument; the system fan
                    // cases use 0x77.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, DutyCycleValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, DutyCycleValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, DutyCycleValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, DutyCycleValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, DutyCycleValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, FanSpeed, FanSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                default:
                    break;
            }
            // Cleared only after the last write of the selected case. An unknown fan code simply
            // sets and clears the flag.
            bsetFanControl = false;
        } // 56

        public override string FanControlPosToValue(int pos)
        {
            string s = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int val = 100 - (pos * 25);
            // With pos 4 this prints 0 %, and a negative pos prints more than 100 %, because no
            // range check is made.
            s = string.Format("{0}", val);
            s += " %";
            return s;
        }

        /// <summary>
        /// Registers 39 and 42 hold 0..255 duty bytes, converted to a rounded percentage as
        /// (v/255*1000 + 5)/10: 0xBF gives (749.0 + 5)/10 = 75.4, so 75, and 0xFF gives 100.
        /// Registers 34 and 36 are returned as raw temperature bytes. HW2 is ignored.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Waits for any setFanControl or setFanTempControl in progress, so the registers are
            // not read halfway through a write.
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte Value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards to the SuperIO service for the fan's channel; unknown codes leave MinSpeed and
        /// MaxSpeed unchanged.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed) // AutoSpeed 
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same conversion as getFanTempControl, applied to DefaultValue blocks. The CPU fan uses
        /// positions 10, 13, 15 and 17; system fan 1 uses 28, 31, 33 and 35; and so on.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte Value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    Value = (byte)DefaultValue[10];
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    // CPUFAN_2 and SYSFAN4 read the same positions, 1, 4, 6 and 8.
                    Value = (byte)DefaultValue[1];
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    Value = (byte)DefaultValue[28];
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)DefaultValue[31];
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    Value = (byte)DefaultValue[37];
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    Value = (byte)DefaultValue[19];
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    Value = (byte)DefaultValue[1];
                    MinSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    Value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((Value / (float)255) * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Programs the channel's mode register, then the curve, passing LowTemp for both of the
        /// first two temperature arguments. It then writes 101 to register 53, waits 150 ms, and
        /// writes 0 to register 54. The flag blocks the waiting getters for the whole sequence.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    // The 150 ms pause after this write separates it from the register 54 write
                    // that follows.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0);
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }

        /// <summary>
        /// Forwards to the SuperIO service; setAutoFanEnd returns that service's result.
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
        /// Returns false when the upper nibble of mode register 2 is zero or high-temperature
        /// register 36 is below 40; otherwise returns true. The 0x42 and 0x40 values written by the
        /// setters pass the nibble test. Unknown fan codes return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int fanSpeedControl = 0;
            int temperatureHigh = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    fanSpeedControl = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
                    temperatureHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    fanSpeedControl = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    temperatureHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    fanSpeedControl = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 2);
                    temperatureHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    fanSpeedControl = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 2);
                    temperatureHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    fanSpeedControl = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    temperatureHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    fanSpeedControl = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    temperatureHigh = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Same test as GetFanMode, applied to the DefaultValue positions of each fan's mode and
        /// high-temperature bytes.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int fanSpeedControl = 0;
            int temperatureHigh = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    fanSpeedControl = DefaultValue[9];
                    temperatureHigh = DefaultValue[17];
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    fanSpeedControl = DefaultValue[0];
                    temperatureHigh = DefaultValue[8];
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    fanSpeedControl = DefaultValue[27];
                    temperatureHigh = DefaultValue[35];
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    fanSpeedControl = DefaultValue[36];
                    temperatureHigh = DefaultValue[44];
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    fanSpeedControl = DefaultValue[18];
                    temperatureHigh = DefaultValue[26];
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    fanSpeedControl = DefaultValue[0];
                    temperatureHigh = DefaultValue[8];
                    if ((fanSpeedControl & 0xf0) == 0 || temperatureHigh < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }
        #endregion

        #region  Function Of PowerCard
        public override double getPowerCardValue(int pw)
        {
            bool bHas = false;
            return 0;
        }

        /// <summary>
        /// Scales the reading by VOLT_STEP and formats it with four decimals, so 0.15 gives 1.2000.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string s = "";
            double invalue = getPowerCardValue(pw);
            s = (invalue * VOLT_STEP).ToString("#0.0000");
            return s;
        }

        /// <summary>
        /// Sums three linear conversions after VOLT_STEP scaling: V1 as x/54.214 + 1, V2 as
        /// x/52.56959, and V3 as (x - 80.832)/88.9467 + 1. With a reading of 0, the V3 term alone
        /// is about 0.0912.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v1, v2, v3, total;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            v1 = ((v1 * VOLT_STEP) / 54.214) + 1;
            v2 = ((v2 * VOLT_STEP)) / 52.56959;
            v3 = ((v3 * VOLT_STEP) - 80.832) / 88.9467 + 1;
            total = v1 + v2 + v3;
            string s = string.Format("{0:00.00} A", total);
            return s;
        }

        /// <summary>
        /// Same per-rail conversions as getPowerCardAmpValue, each multiplied by 3.3, 5 or 12
        /// before summing.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double v1, v2, v3, total;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            v1 = (((v1 * VOLT_STEP) / 54.214) + 1) * 3.3;
            v2 = ((v2 * VOLT_STEP)) / 52.56959 * 5;
            v3 = ((((v3 * VOLT_STEP) - 80.832) / 88.9467) + 1) * 12;
            total = v1 + v2 + v3;
            string s = string.Format("{0:00.00} W", total);
            return s;
        }

        /// <summary>
        /// Only positive readings are converted; zero or negative readings print 00.00 W. A
        /// positive reading for a rail code outside the switch prints unconverted.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double val;
            val = getPowerCardValue(pw);
            if (val > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        val = (((val * VOLT_STEP) / 54.214) + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        val = ((val * VOLT_STEP)) / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        val = ((((val * VOLT_STEP) - 80.832) / 88.9467) + 1) * 12;
                        break;
                }
            else
                val = 0;
            string s = string.Format("{0:00.00} W", val);
            return s;
        }
#endregion

        #region Control GP Mode
        public override int getGPMode()
        {
            return GPMode;
        }
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }
        /// <summary>
        /// Applies GPMode to each phase row that has a label. Mode 0 sets phase 1 to the number
        /// parsed from SystemInfor(PHASE_PHASE2_LED, 8) and rows 2 to 6 to 1. Modes 1 and 2 set
        /// every row to 0. Modes 0 and 1 then restore the captured VTT index, while mode 2 writes
        /// one index lower.
        /// </summary>
        public override void runGPMode()
        {
            //0=dynamic
            //2=off
            //1=safe
            switch (GPMode)
            {
                case 0: //dynamic
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE1_MODE, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_LED, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE2_MODE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE3_MODE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE4_MODE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE5_MODE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE6_MODE, 1);
                    // Both values must have been captured by the constructor; with either at -1
                    // the voltage write is skipped.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1: //pwm
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE1_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE2_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE3_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE4_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE5_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE6_MODE, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2: //phase off
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE1_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE2_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE3_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE4_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE5_MODE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_MODE) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_PHASE6_MODE, 0);
                    // Mode 2 requires vtt to be at least 1, so vtt - 1 is still a valid index.
                    if (vttVol >= 0 && vtt >= 1) //1power phase
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        #endregion

        #region Function Of Power Measure Device

        /// <summary>
        /// The result comes from getEfficiency, which already clamps at zero. The random fallback
        /// divides integers, so 2 / randNum is 2 for 1, 1 for 2, and 0 for 3 to 9.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int val = (int)getIout(bHWAction);
            if (val > 100)
                val = 90;
            double retVal = getEfficiency(bHWAction);
            Random r1 = new Random();
            int randNum = r1.Next(1, 10);
            if (retVal < 0)
                retVal = (2 / randNum);
            return retVal;
        }

		/// <summary>
		/// Formats with one decimal and two integer digits, so 85.27 prints as 85.3 % and 5 prints
		/// as 05.0 %.
		/// </summary>
		public override string getPowerSavingValue()
		{
			string s = "";
			s = string.Format("{0:00.0} %", getPowerSaving());
			return s;
		}
		#endregion

		#region Function Of Devil's Key On/Off
		public override void setOCMode(int _mode)
		{
			OCMode = _mode;
		}
		public override int getOCMode()
		{
			return OCMode;
        }
        /// <summary>
        /// With bHWAction true it zeroes m_OCGenie and returns true; without it, it returns false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool ret = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                ret = (m_OCGenie == 1 ? false : true);
            }
            return ret;
        }
        #endregion

        #region Function Of Phase Led
        /// <summary>
        /// Returns the negation of the cached state. Only PHASE2_LED reads hardware, by enabling
        /// GPIO 5/1 and reading its output level. setPhaseLED writes 0 for ON, so the negation
        /// reports the ON value that was written. The other LEDs store true on refresh and so
        /// report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool ret = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_PHASE1_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_LED) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    ret = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_LED) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            // Convert.ToBoolean turns any non-zero level into true.
                            m_Led2 = System.Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    }
                    ret = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE3_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_LED) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    ret = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE4_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_LED) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    ret = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE5_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_LED) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    ret = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE6_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_LED) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    ret = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE7_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE7_LED) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    ret = !m_Led7;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Only PHASE2_LED reaches hardware: it writes 0 for ON and 1 for off to GPIO 5/1. The
        /// other cases check their label and do nothing else.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON) // 54
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_PHASE1_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE3_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE4_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE5_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE6_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE7_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE7_LED) != "")
                    {
                    }
                    break;
            } 
        }
        #endregion

        //temperature of DrMOS
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            // Converts a raw byte with one of two quadratics, truncated toward zero. Up to 127 it
            // is -0.0013x² + 0.8832x + 60.623, so 0 gives 60 and 100 gives 135.943, that is 135.
            // Above 127 it is -0.0029x² - 0.1207x + 111.63, so 200 gives -28.
            double MOSdegree;
            if (MOSTemp > 127)       //value is 128 ~ 255
                MOSdegree = (double)(0 - (0.0029 * (MOSTemp * MOSTemp))) - (0.1207 * MOSTemp) + 111.63;
            else                    //value is 0 ~ 127
                MOSdegree = (double)(0 - (0.0013 * (MOSTemp * MOSTemp))) + (0.8832 * MOSTemp) + 60.623;
            return (int)MOSdegree;
        }

        #region VRM Utility
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// The bHWAction block is empty, so this returns the cached field clamped at 0 by Math.Max;
        /// the same holds for getVin and getVout.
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

        /// <summary>
        /// Product of the two getters; with both cached at 0 it is 0.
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
        /// Computes pout/pin*100, replaces results above 100 with 90, and clamps negatives to 0.
        /// With pin 0, double division does not throw: a positive pout gives infinity, which
        /// becomes 90, while 0/0 gives NaN, and Math.Max(NaN, 0) returns NaN.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double ret = 0.0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            ret = pout / pin * 100;
            if (ret > 100)
                ret = 90;
            return Math.Max(ret, 0);
        }

		/// <summary>
		/// Prints three decimals with at least two integer digits, followed by W.
		/// </summary>
		public override string getPoutValue()
		{
			string s = "";
			s = string.Format("{0:00.000} W", getPout());
			return s;
		}
        public override string getEfficiencyValue()
        {
            string s = "";
            s = string.Format("{0:00.0} %", getEfficiency());
            return s;
        }
        #endregion

        #region Extension Motherboard First Phase Function
        /// <summary>
        /// The answer comes from the uP1618 field, using the CPU_PHASE address and the apsconfig
        /// bytes.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
           
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig); 
        }

        /// <summary>
        /// Phase 1 returns the packed value from getPhase1 and shows its low nibble as the phase
        /// count. Rows 2 to 6 show csPhase2To6[value &gt;&gt; 4], so 0x00..0x1F map to Auto or
        /// Disable and 0x20 or more throws ArgumentOutOfRangeException.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false) // 25
        {
            int ret = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE_PHASE1_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE) != "")
                            m_Phase1 = getPhase1();
                    }
                    // A packed 0x15 from getPhase1 is shown as "5 phase".
                    ret = m_Phase1; sPhase = Convert.ToString(ret & 0x0f) + " phase";
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE) != "")
                            m_Phase2 = getPhase2();
                    }
                    ret = m_Phase2;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE3_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_MODE) != "")
                            m_Phase3 = getPhase3();
                    }
                    ret = m_Phase3;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE4_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_MODE) != "")
                            m_Phase4 = getPhase4();
                    }
                    ret = m_Phase4;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE5_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_MODE) != "")
                            m_Phase5 = getPhase5();
                    }
                    ret = m_Phase5;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE6_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_MODE) != "")
                            m_Phase6 = getPhase6();
                    }
                    ret = m_Phase6;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_SVIDADDRESS:
                    if (bHWAction)
                    {
                        // This case compares the phase-1 label with two exact strings rather than
                        // testing for an empty label.
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE) == "CPU Phase Mode"
                            ||
                            SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE) == "CPU Phase")
                        {
                            switch (ret)
                            {
                                case 0:
                                    m_svid = 0; sPhase = "Auto";
                                    break;
                                default:
                                    m_svid = 2; sPhase = "Disabled";
                                    break;
                            }
                        }
                    }
                    ret = m_svid;
                    break;
                default:
                    break;
            }
            return ret;
        } 

        /// <summary>
        /// Packs two fields. Bit 4 is 0 when checkCPUAutoPhase reports true and 1 otherwise. The
        /// low bits are 2 plus the sum of GPIO reads 7/5, 7/6 and 7/7. With auto phase off and all
        /// three reads at 1, the result is 0x10 + 5 = 0x15.
        /// </summary>
        private int getPhase1()
        {
            //B85
            int ret = 0;
            int tmp = (checkCPUAutoPhase() == true ? 0 : 1) << 4;
            int tmp2 = 2;
            int tmp3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int tmp4 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int tmp5 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            tmp2 += tmp3 + tmp4 + tmp5;

            ret = tmp + tmp2;
            return ret;
        } 

        /// <summary>
        /// Bit 0 of I/O port 0x50C set gives 0 and clear gives 1. Both values shifted right by 4
        /// index csPhase2To6 entry 0.
        /// </summary>
        private int getPhase2()
        {
            byte tmp = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            tmp = (byte)(tmp & 0x01);
            return tmp == 1? 0: 1;
        } 

        /// <summary>
        /// Rows 3 to 6 report 1 without reading hardware.
        /// </summary>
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
        /// Dispatches by row after checking its label. setPhase1 is the branch that passes PhaseNum
        /// on to the uP1618 field.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum) // 26
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE_PHASE1_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE3_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_MODE) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE4_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_MODE) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE5_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_MODE) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE6_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_MODE) != "")
                        setPhase6(PhaseNum);
                    break;
                default:
                    break;
            }
        } 

        /// <summary>
        /// Sends PhaseNum with the CPU_PHASE address and apsconfig, so buildPhaseConfig must have
        /// run.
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
        #endregion

        #region Extension Motherboard Second Phase Function
        //由CMOS觀察此byte的OCBase(Override CPU Base Clock)
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            //此處命名與UI反向意指此CMOS顯示的意義不與實際此CMOS的寫法相同
            //回傳值是與UI相同的值
            //此處修改相較於其他MB不同
            byte ret = 0, bits = 0;
            // Each case reads a CMOS byte through readCMOS(0x72, offset) and extracts bits with
            // BitArray, whose index 0 is the least significant bit. Unknown FuncType values return
            // 0 and leave sFunc unchanged.
            int pos;
            BitArray bitArray;
            switch (FuncType)
            {
                case (int)CMOSFUNC.OCBase:
                    pos = 5; //依規格015p此處bit為B115[5]
                    bits = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    Byte[] Ar = new Byte[1] { bits };
                    bitArray = new BitArray(Ar);
                    // Bit 5 of byte 0xEC: 0x30 has bits 4 and 5 set, so it returns 1.
                    ret = bitArray[pos] == true ? (byte)1 : (byte)0;
                    break;
                case (int)CMOSFUNC.CoreAlphaMode:
                    pos = 4;
                    bits = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    Byte[] pAr = new Byte[1] { bits };
                    bitArray = new BitArray(pAr);
                    bool[] bit = new bool[bitArray.Count];
                    bitArray.CopyTo(bit, 0);
                    // Turns every bit into a 0 or 1 byte and picks position 4, which is the same
                    // as testing bit 4 directly.
                    byte[] bytes = bit.Select(bBit => (byte)(bBit ? 1 : 0)).ToArray();
                    ret = bytes[pos];
					break;

				case (int)CMOSFUNC.OCTimeSet:
					// Keeps the low six bits, 0 to 63.
					ret = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
					ret &= 0x3F;
					string sCPUName = "", sCPUModel = "", sCPUInfo = "";
					Class_MSICPUService.getCPUInfo_Name(ref sCPUName, ref sCPUModel, ref sCPUInfo);
					// When the CPU model string equals the literal tested here, values of 27 or
					// less are raised to 27.
					if (sCPUModel.ToUpper() == "2600K")
						if (ret <= 27)
							ret = 27;
					break;
				case (int)CMOSFUNC.PLLOverride:
					int pllpos = 6;
					int extpllpos = 7;
					// sFunc starts as entry 0. The top two bits of byte 0xD8 give an index from 0
					// to 3. A byte of 0xC0 gives 3, which is past the three entries, so sFunc
					// stays at entry 0 while ret is 3.
					sFunc = vt.PLLOverride[0]; //Auto
					bits = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
					ret = (byte)(bits >> pllpos);
					if (ret < vt.PLLOverride.Count())
						sFunc = vt.PLLOverride[ret];
					break;
				case (int)CMOSFUNC.CPUVDDQ:
					int extpllposa = 7;
					int extpllposb = 1;
					bits = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
					Byte[] pAr1 = new Byte[1] { bits };
					bitArray = new BitArray(pAr1);
					// Bit 1 of byte 0xEC is returned as "1" or "0" text in sFunc, and bit 7 as the
					// byte result.
					bool extpll = bitArray[extpllposb];
					sFunc = extpll ? "1" : "0";
					ret = bitArray[extpllposa] == true ? (byte)1 : (byte)0;
					break;

               default:
                    break;

			}	   
			return ret;
        }

        //根據所設定的Show_Func回傳此MBType的實際設定的Value
        public override void setCMOSFunc(int FuncType, byte ValueToSet) // 39
        {
            // Each case reads a CMOS byte, changes some of its bits, and writes the byte back.
            // Three of the cases then write 0x86 to I/O port 0xB2, always after the CMOS write.
            // Unknown FuncType values write nothing.
            byte bits;
            int pos, posCore;
            BitArray bitArray;
            switch (FuncType)
            {
                case (int)CMOSFUNC.OCBase:
                    // MB_NAME can return only the three chipset names tested on sMB, none of which
                    // equals this literal, so bit position 3 is used.
                    int tmp = SystemInfor((int)SYSTEMINFOR.MB_NAME).ToUpper() == "P67" ? 1 : 3;
                    int IRMS = 2;
                    bits = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    Byte[] Ar = new Byte[1] { bits };
                    bitArray = new BitArray(Ar);
                    bool[] ret = new bool[bitArray.Count];
                    bitArray.CopyTo(ret, 0);
                    // The bits become a 0/1 byte array, least significant bit first, and two
                    // positions are edited. Bits 0x05 with position 3 set to 1 and position 2
                    // forced to 1 give 0x0D.
                    byte[] bytes = ret.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bytes[tmp] = ValueToSet;
                    bytes[IRMS] = 1;
                    // Reversing puts the most significant bit first, which is the order Aggregate
                    // needs as it shifts left once per element.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);

                    int value = (int)bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    // value is the rebuilt byte; nothing is written to port 0xB2 in this case.
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, value);
                    break;
                case (int)CMOSFUNC.CoreAlphaMode:
                    pos = 4; posCore = 5;
                    bits = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    Byte[] pAr = new Byte[1] { bits };
                    bitArray = new BitArray(pAr);
                    bool[] Cpret = new bool[bitArray.Count];
                    bitArray.CopyTo(Cpret, 0);
                    byte[] Cpbytes = Cpret.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // ValueToSet should be 0 or 1. A 2 would also set the next higher bit, because
                    // Aggregate ORs each element after a one-bit shift.
                    Cpbytes[pos] = ValueToSet;
                    Cpbytes[posCore] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(Cpbytes);

                    int Cpvalue = Cpbytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, Cpvalue);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;

                case (int)CMOSFUNC.OCTimeSet:
                    // ValueToSet goes into the low bits with bits 7 and 6 forced on, so 30 (0x1E)
                    // is written as 0xDE. Values above 63 overlap those flag bits.
                    int shift = 7;
                    int OCTimeValue = (int)Convert.ToDouble(ValueToSet);
                    OCTimeValue |= 1 << shift;
                    int linkpos = 6;
                    OCTimeValue |= 1 << linkpos;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, OCTimeValue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

               #region PLL Override
			   case (int)CMOSFUNC.PLLOverride:
					int flagPll = 6;
					bits = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
					// Keeps bits 0 to 5, places ValueToSet in bits 6 and 7, and forces bit 0 on.
					// Old byte 0x2A with value 2 gives 0x80 | 0x2A | 1 = 0xAB. Values above 3
					// shift past bit 7.
					bits &= 63;
					int Value = (int)Convert.ToDouble(ValueToSet);
					Value = (Value << flagPll) | (int)bits;
					Value |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, (UInt32)0xD8, Value);
					break;
				case (int)CMOSFUNC.PLLOverrideExt:
					int bitpos = 4;

					bits = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
					Byte[] pAr3 = new Byte[1] { bits };
					bitArray = new BitArray(pAr3);
					// Only bit 4 is changed. BitArray.CopyTo into an int array packs bit 0 as the
					// least significant bit, so 0x21 becomes 0x31.
					bitArray[bitpos] = true;//set data9 bit4 to true		
					int[] ExtpllValue = new int[1];
					bitArray.CopyTo(ExtpllValue, 0);//conver bitarray to int
                    Class_PELRAVELCommService.writeCMOS(0x72, (UInt32)0xEC, ExtpllValue[0]);
					Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);// 0xB2 iostart port value ; 0x86 write RTC to DATA8 flag triger write to cmos
					break;
				#endregion
				case (int)CMOSFUNC.CPUVDDQ:
					int bitpos5 = 0;
					int bitpos6 = 1;
					int bitpos7 = 2;
					int bitpos9 = 4;
					int bitposa = 5;
					int bitposb = 6;

					bits = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
					Byte[] pAr6 = new Byte[1] { bits };
					bitArray = new BitArray(pAr6);

					// Clears bits 0 and 6, sets bits 2 and 4, sets bits 1 and 5 only when
					// ValueToSet is above 0, and keeps bits 3 and 7. From 0x00, a ValueToSet of 1
					// gives 0x36 and 0 gives 0x14.
					bitArray[bitpos5] = false;
					bitArray[bitpos6] = (ValueToSet > 0 ? true : false);
					bitArray[bitpos7] = true;
					bitArray[bitpos9] = true;
					bitArray[bitposa] = (ValueToSet > 0 ? true : false);
					bitArray[bitposb] = false;

					int[] CPUVDDQ1 = new int[1];
					bitArray.CopyTo(CPUVDDQ1, 0);//conver bitarray to int
					Class_PELRAVELCommService.writeCMOS(0x72, (UInt32)0xEC, CPUVDDQ1[0]);
					Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);// 0xB2 iostart port value ; 0x86 write RTC to DATA8 flag triger write to cmos
                    break;
               default:
                    break;
            }
		}   
        #endregion

        #region Extension Motherboard Common Function

        #region SET Voltage Case
        /// <summary>
        /// pos is the UI table index; the row's vt list turns it into a value or code before
        /// writing. A pos outside the list throws ArgumentOutOfRangeException. Unknown codes write
        /// nothing.
        /// </summary>
        public override void setVol(int Vol, int pos) // 13
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOLTAGE_RING:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_RING) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL1) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL3) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL4) != "")
                        Class_MSISMBService.ByteWrite(32, 1, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL5) != "")
                        Class_MSISMBService.ByteWrite(32, 2, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_VOL6) != "")
                        Class_MSISMBService.ByteWrite(38, 1, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                    // The GPIO enable on 3/5 runs before the label check, so it happens for these
                    // four rows even when the SMB write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_MCHV) != "")
                        Class_MSISMBService.ByteWrite(38, 2, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_QPI_PLL:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_QPI_PLL) != "")
                        Class_MSISMBService.ByteWrite(38, 3, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_DDR1:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_DDR1) != "")
                        Class_MSISMBService.ByteWrite(40, 1, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_DDR2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_DDR2) != "")
                        Class_MSISMBService.ByteWrite(40, 2, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GT) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref) != "")
                        Class_MSISMBService.ByteWrite(255, 255, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region SET VolOffset
        /// <summary>
        /// Encodes a vt value as a mailbox code with integer math, ((v*1024)/10000 + 5)/10, and
        /// sends -1 (Auto) as 0. 120000 gives (12288 + 5)/10 = 1229, which getVCoreOffset decodes
        /// back to 120000.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (((pos * 1024) / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// 180000 gives (18432 + 5)/10 = 1843, the code getSVIDOffset substitutes for readings
        /// below 1229.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (((Vol * 1024) / 10000) + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (((Vol * 1024) / 10000) + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (((Vol * 1024) / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// An offset of 0 is sent as 0; other offsets use the same rounding. 50000 gives (5120 +
        /// 5)/10 = 512, which getVolOffset turns back into 50000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (((Offset * 1024) / 10000) + 5) / 10);
        }
        #endregion
        //Information
        
        public override string SystemInfor(int info, int index = 0) // 100
        {
            // Maps a SYSTEMINFOR code, plus an index for LED rows, to display text. An empty
            // result means the row does not exist on this board, and most readers and writers test
            // for that before touching hardware. VOLTAGE_RING depends on vt.RingRatio, the
            // OC_GENIE rows read comm-service flags, and three rows depend on sMB. Codes without a
            // case return an empty string.
            string ret = "";
            byte tmp;
            switch (info)
            {
                case (int)SYSTEMINFOR.MB_VENDOR:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_NAME:
                    // Same substring rule as the constructor uses when it creates the comm
                    // service.
                    ret = sMB.IndexOf("B85") != -1 ? "B85" : (sMB.IndexOf("H87") != -1 ? "H87" : "Z87");
                    break;
                case (int)SYSTEMINFOR.CHIPSET_VENDOR:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_NAME:
                    ret = sMB.IndexOf("B85") != -1 ? "B85" : (sMB.IndexOf("H87") != -1 ? "H87" : "Z87");
                    break;
                case (int)SYSTEMINFOR.HARDWAREMONITOR_VENDOR:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HARDWAREMONITOR_NAME:
                    ret = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RING:
                    // The ring row gets a label only when the last ring table entry is 80. The
                    // table must already be filled, because Count - 1 on an empty list is -1 and
                    // throws.
                    ret = (vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : ""); // Maximum -1:Unlink , 0:Auto ,1~80
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MULTIPLIER:
                    ret = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.DDR_TIMINGCONFIGURATIONS:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.DDR_XMPFUNCTION:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.BIOSVER:
                    ret = "100";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_FSB:
                    // Only board names containing Z87 get the base clock row; others leave it
                    // empty.
                    ret = (sMB.IndexOf("Z87") != -1 ? "Base Clock (MHz)" : ""); // FSB or BCLK
                    break;
                case (int)SYSTEMINFOR.DDR_TWOTIMINGMODE:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.DDR_POWERDOWNMODE:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL1:
                    ret = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL2:
                    ret = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL3:
                    ret = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL4:
                    ret = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL5:
                    ret = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VOL6:
                    ret = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_VTT:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MCHV:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_QPI_PLL:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_DDR1:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_DDR2:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GT:
                    ret = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUIO_Ref:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CPUVoltageOffset:
                    ret = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_RingVoltageOffset:
                    ret = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_GTVoltageOffset:
                    ret = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_SAVoltageOffset:
                    ret = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IOAnalogVoltageOffset:
                    ret = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_IODigitalVoltageOffset:
                    ret = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SENSOR_GTVOL:
                    ret = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_DRAMVOL:
                    ret = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPUIOVOL:
                    ret = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPUCAVOL:
                    ret = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPUVCCVOL:
                    ret = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_PCHVOL:
                    ret = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VTTVCCSAVOL:
                    ret = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN:
                    ret = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_CPUFAN_2:
                    ret = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN1:
                    ret = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN2:
                    ret = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN3:
                    ret = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.FANCONTROL_SYSFAN4:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE1_MODE:
                    ret = "";//Read Real Mode
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_MODE:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE3_MODE:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE4_MODE:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE5_MODE:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE6_MODE:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE1_LED:
                    switch (index)
                    {
                        case 2:
                            ret = @"image2\LED\AllD\All_Default.bmp";
                            break;
                        case 3:
                            ret = @"image2\LED\All\All_Down.bmp";
                            break;
                        case 4:
                            ret = @"image2\LED\All\All_Over.bmp";
                            break;
                        case 5:
                            ret = @"image2\LED\All\All_Disable.bmp";
                            break;
                        case 0xF: //bit cover , key list verion add
                            ret = "";
                            break;
                        default:
                            int cpu_phasecount = 0;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE, index) != "")
                                cpu_phasecount += 1;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE, index) != "")
                                cpu_phasecount += 1;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE3_MODE, index) != "")
                                cpu_phasecount += 1;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE4_MODE, index) != "")
                                cpu_phasecount += 1;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE5_MODE, index) != "")
                                cpu_phasecount += 1;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE6_MODE, index) != "")
                                cpu_phasecount += 1;
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE2_LED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE, index) != "")
                                ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
                            break;  
                        case 3:
                            ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
                            break;
                        case 6://main show image start x point;
                            ret = "630";
                            break;
                        case 7://image size width
                            ret = "14";
                            break;
                        case 8://image size height
                            ret = "8";
                            break;
                        case 9://cdlg hardwaremonitor label show image x point
                            ret = "557";
                            break;
                        case 0xA://hardware label width size
                            ret = "15";
                            break;
                        default:
                            // Any other index reuses the phase-1 label with " LED" appended, or
                            // returns empty when phase 1 has no label.
                            ret = (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE, index) == "" ? "" : (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE1_MODE, index) + " LED"));
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_PHASE3_LED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE, index) != "")
                                ret = @"image2\LED\drmos\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            ret = @"image2\LED\drmos\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            ret = @"image2\LED\drmos\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            ret = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
                            break;
                        case 6://main show image start x point;
                            ret = "458";
                            break;
                        case 7://image size width
                            ret = "14";
                            break;
                        case 8://image size height
                            ret = "1";
                            break;
                        case 9://cdlg hardwaremonitor label show image x point one LED
                            ret = "537";
                            break;
                        case 0xA://hardware label width size one LED
                            ret = "15";
                            break;
                        case 0x11:
                            ret = "1";
                            break;
                        case 0x12:
                            ret = "1";
                            break;
                        default:
                            // Same fallback as PHASE2_LED, built on the phase-2 label.
                            ret = (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE, index) == "" ? "" : (SystemInfor((int)SYSTEMINFOR.PHASE_PHASE2_MODE, index) + " LED"));
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_G_LED_Y:
                    switch (index)
                    {
                        case 6://main show image start x point;
                            ret = "686";
                            break;
                        case 7://image size width
                            ret = "48";
                            break;
                        default:
                            ret = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_CPU_LED_Y:
                    switch (index)
                    {
                        case 6://main show image start x point;
                            ret = "430";
                            break;
                        case 7://image size width
                            ret = "68";
                            break;
                        default:
                            ret = @"image2\LED\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.NUMBERIC_DDR2_LED:
                    switch (index)
                    {
                        case 6://main show image start x point;
                            ret = "589";
                            break;
                        case 7://image size width
                            ret = "36";
                            break;
                        default:
                            ret = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.NUMBERIC_DDR1_LED:
                    switch (index)
                    {
                        case 6://main show image start x point;
                            ret = "630";
                            break;
                        case 7://image size width
                            ret = "36";
                            break;
                        default:
                            ret = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.NUMBERIC_BACKGROUN_LED:
                    switch (index)
                    {
                        case 6://main show image start x point;
                            ret = "686";
                            break;
                        case 7://image size width
                            ret = "93";
                            break;
                        default:
                            ret = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INPUT_CURRENT:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_OUTPUT_CURRENT_EACHVRM:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_OUTPUT_CURRENT_TOTALVRM:
                    break; 
                case (int)SYSTEMINFOR.SYSTEM_INPUT_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_OUTPUT_VOLTAGE_EACHVRM:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_OUTPUT_VOLTAGE_TOTALVRM:
                    break;
                case (int)SYSTEMINFOR.DEVIL_SWITCH:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.OC_GENIE:
                    // Bit 7 of the NewBios byte decides the OC_GENIE row: set gives "1", clear
                    // gives an empty label.
                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret =  tmp >> 7 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.OC_GENIE_2:
                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 isolates bit 6 of the NewFlag byte, so the shift yields 0
                    // or 1.
                    tmp &= 0x40;
                    ret = tmp >> 6 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.TEMP_CPU:
					ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMP_SYSTEM:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP_NB:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.TEMPERATURE_CPU_TSS:
                    ret = "1";
                    break;

                default:
                    break;
            }
            return ret;
        }

        
        /// <summary>
        /// slTemp is passed by reference, so the BIOS service works on the same list across GetBIOS
        /// and GetBIOSB calls.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem) // 50
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)//Character + N.A situation  // 51
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// Unlike GetBIOS, this uses the caller's timing list instead of slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        /// <summary>
        /// These setters forward to the BIOS data service; WriteBIOS and SCEWinSetValue below
        /// forward the same way.
        /// </summary>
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
		#endregion

		#region SCEWIN Function
		public override bool SCEWinSetValue()
		{
            return Class_MSIBIOSDataService.SetValue();
		}
		#endregion
        /// <summary>
        /// Fan duty positions for setFanControl, numbered from 25000000, so FAN_DUTY_1 to
        /// FAN_DUTY_3 are 25000001 to 25000003.
        /// </summary>
        public enum CB_FANDUTYVALUE
        {
            FAN_DUTY_0 = 25000000,
            FAN_DUTY_1,
            FAN_DUTY_2,
            FAN_DUTY_3
        }
    }
}
