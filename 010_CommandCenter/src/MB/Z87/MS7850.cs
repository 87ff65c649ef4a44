/*
 * Drives one mainboard model through the inherited Mainboard interface by translating between UI
 * list positions, scaled values and raw hardware codes. The constructor wires up the service
 * objects, builds the shared vt lookup tables in parallel, and then records VTT and phase
 * settings. After that, getVol/setVol, getVolCount, getVolDefault, getWarningLevel and
 * IsWarningLevel all index those same tables, where voltages are stored multiplied by 100000. A
 * read either snaps a mailbox-derived value to the nearest table entry, or finds a raw SMB byte in
 * a ...ToSMBVal list whose position matches the value list. SystemInfor labels act as feature
 * switches, and bsetFanControl makes fan readers wait while a fan write is in progress.
 */
namespace CommandCenter.MB.Z87
{
    using CommandCenter.Class;
    using ExtensionMethods;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// All state is per instance, and the lookup tables live in the inherited vt object. The
    /// constructor must finish before any getter runs, because the getters index those tables
    /// directly and throw when one is empty.
    /// </summary>
    internal class MS7850 : Mainboard
    {
        /// <summary>
        /// The constructor creates each service object once and never replaces it. The CPU helper,
        /// ddrtiming and uP1618 objects receive these same instances, so hardware access goes
        /// through one object per service.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;
        /// <summary>
        /// VOLT_UNIT, 0x186a0, equals 100000. That is the factor by which the voltage tables scale
        /// their entries, and the factor by which getVol and getVolCount divide to get displayed
        /// values.
        /// </summary>
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 0x186a0;
        private const int VOLT_STEP = 8;
        /// <summary>
        /// Each reading method refreshes its m_ field only when called with bHWAction true, and for
        /// most ids only when that id's SystemInfor label is non-empty. Otherwise it returns the
        /// last cached value, which is 0 before the first read.
        /// </summary>
        private float m_CPUSensorVolt = 0f;
        private float m_33SensorVolt = 0f;
        private float m_5SensorVolt = 0f;
        private float m_12SensorVolt = 0f;
        private float m_GPUSensorVolt = 0f;
        /// <summary>
        /// Holds the last value read for voltage ids 7 to 12, in table units. A hardware read
        /// replaces it with the matching table entry, and getVol divides it by 100000 on return.
        /// </summary>
        private long m_Vol1 = 0L;
        private long m_Vol2 = 0L;
        private long m_Vol3 = 0L;
        private long m_Vol4 = 0L;
        private long m_Vol5 = 0L;
        private long m_Vol6 = 0L;
        /// <summary>
        /// m_RefVol1 to m_RefVol4 and m_RefVol6 hold entries of the DDRRef table. m_RefVol5 holds a
        /// DDRRef5 entry that comes from the GT mailbox path in getVol case 18.
        /// </summary>
        private long m_RefVol1 = 0L;
        private long m_RefVol2 = 0L;
        private long m_RefVol3 = 0L;
        private long m_RefVol4 = 0L;
        private long m_RefVol5 = 0L;
        private long m_RefVol6 = 0L;
        /// <summary>
        /// Offsets in table units, taken from the mailbox through getVolOffset. They only map to a
        /// list position when they land exactly on the 500-step grid of the VolOffset tables.
        /// </summary>
        private long m_VolOffset1 = 0L;
        private long m_VolOffset2 = 0L;
        private long m_VolOffset3 = 0L;
        private long m_VolOffset4 = 0L;
        private long m_VolOffset5 = 0L;
        private long m_VolOffset6 = 0L;
        private float m_GPUFrequency = 0f;
        private float m_GTMutilper = 0f;
        private float m_RingMutilper = 0f;
        private float m_CPUMutilper = 0f;
        private int m_OCGenie = 0;
        /// <summary>
        /// Only getCPUCoreAndThreadNumber sets m_CoreNo. The turbo-ratio, core-temperature and
        /// per-core ratio calls all pass it on, so they see 0 cores until that method has run once.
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
        /// <summary>
        /// Cached SuperIO voltage readings for ids 39 to 45. getVol multiplies them by 100 before
        /// its common division by 100000, so the net result is the reading divided by 1000.
        /// </summary>
        private float m_HWVol1 = 0f;
        private float m_HWVol2 = 0f;
        private float m_HWVol3 = 0f;
        private float m_HWVol4 = 0f;
        private float m_HWVol5 = 0f;
        private float m_HWVol6 = 0f;
        private float m_HWVol7 = 0f;
        /// <summary>
        /// Cached fan speeds. A fresh reading of 0x4474 or more is dropped and the previous value
        /// kept, except in getSYSFan4, which stores every reading and masks large values to 0 only
        /// when it returns.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        private double m_Iin = 0.0;
        private double m_Iout = 0.0;
        private double m_Vin = 0.0;
        private double m_Vout = 0.0;
        /// <summary>
        /// m_Phase1 packs an auto-phase flag into bit 4 and a phase count into the low nibble.
        /// m_Phase2 to m_Phase6 hold 0 or 1, and getPhase shifts them right by 4 to index
        /// csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        /// <summary>
        /// Cached LED states. getPhaseLED returns the negation of each one, so an LED whose flag is
        /// set to true reads back as false.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        /// <summary>
        /// setGPMode and setOCMode store these values as given. runGPMode switches on GPMode, and
        /// getOCMode only returns OCMode.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// -1 means no VTT voltage was found. The constructor stores a table position in vtt and
        /// the voltage id in vttVol when a label for ids 7 to 12 contains VTT, and runGPMode
        /// restores that position only while both are non-negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string bios = "";
        /// <summary>
        /// These string lists back getVolCount for the fan, phase and ratio ids. buildTable fills
        /// them once during construction, and they are never cleared afterwards.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// These byte lists are filled after the parallel table build and handed to the uP1618
        /// field unchanged. checkCPUAutoPhase and setPhase1 both need apsconfig filled, and the
        /// constructor guarantees that.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// FanLimit is empty until initFanLimit runs. getFanLimit and setFanLimit index it
        /// directly, so calling either one earlier throws.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// The SuperIO service fills DefaultValue at the end of the constructor. The default-fan
        /// methods read fixed positions in it, up to index 0x31, so the list must be at least that
        /// long.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list for the core-frequency and core-ratio fallbacks. It is cleared and refilled
        /// on each fallback.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// This list is passed by reference into every GetBIOS and GetBIOSB call, so whatever the
        /// BIOS data service leaves in it carries over between calls.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        /// <summary>
        /// The board string from the constructor. Which substring it contains decides the chipset
        /// tag given to the comm service, the tag returned by SystemInfor ids 0x81 and 0x83, and
        /// whether id 6 gets a label.
        /// </summary>
        private string sMB = "";
        /// <summary>
        /// Set for the duration of setFanControl and setFanTempControl. Fan readers skip hardware
        /// reads while it is set, and getFanControl and getFanTempControl sleep in 50 ms steps
        /// until it clears.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Order matters here. sMB must be stored before anything calls SystemInfor. The services
        /// must exist before the CPU, ddrtiming and uP1618 helpers that take them. The tables must
        /// be built before the VTT lookup that reads them.
        /// </summary>
        public MS7850(string _sMB)
        {
            this.sMB = _sMB;
            // The tag passed to the comm service depends on which of two substrings sMB contains,
            // with a third tag as the fallback. SystemInfor ids 0x81 and 0x83 repeat exactly the
            // same test, so the two always agree.
            base.Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", (this.sMB.IndexOf("H87") != -1) ? "H87" : ((this.sMB.IndexOf("B85") != -1) ? "B85" : "Z87"), 0, 0, 1, 0, 0, 0x5c, 90, 4);
            this.Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            this.Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            this.Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            this.Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            this.Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            this.Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            // The CPU helper takes the comm service and the CPU service. The ratio and FSB tables
            // that buildTable fills come from this object.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(base.Class_PELRAVELCommService, this.Class_MSICPUService);
            // SystemInfor(0x81) is evaluated here, which is only correct because sMB was assigned
            // above. The same service instances are shared with the timing object.
            this.ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(base.Class_PELRAVELCommService, this.Class_MSISMBService, this.Class_PELRAVELSuperIOService, this.Class_MSIBIOSDataService, this.SystemInfor(0x81, 0), 4, false);
            this.uP1618 = new CommandCenter.UPI.uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);
            // The upper bound is exclusive, so one is added to 0x3d, the highest buildTable case,
            // and ids 0 through 0x3d are built here. Each id fills a different list, except 0x35
            // and 0x36, which share csFanCtl and fill it once under a lock.
            Parallel.For(0, 0x3d + 1, j =>
            {
                // Enum.ToObject with an id that has no named member still converts, and ToString
                // then prints the number, so every id logs something.
                Class_LogMessage.WriteLog("Motherboard-" + Enum.ToObject(typeof(Mainboard.SYSTEMINFOR), j).ToString(), false);
                // buildTable runs on pool threads. Each id writes to its own list, apart from the
                // shared csFanCtl, which is guarded by a lock.
                this.buildTable(j);
            });
            // Only ids 7 to 12 are checked, and if several labels contain VTT the last one wins,
            // because each match overwrites vtt and vttVol.
            for (int i = 7; i <= 12; i++)
            {
                if (this.SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    // A hardware read through getVol puts the current table position into vtt.
                    // runGPMode writes that same position back later.
                    this.getVol(i, ref this.vtt, true);
                    this.vttVol = i;
                }
            }
            // Both lists are only appended to, so constructing the object is the one place they
            // are filled. Calling these methods again would double their contents.
            this.buildPhaseLimit();
            this.buildPhaseConfig();
            this.Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref this.DefaultValue);
        }

        public override long checkOVSwitch() => 
            0L;

        public override long checkCPUOVSwitch() =>
            0L;

        /// <summary>
        /// 0x8a is the address the uP1618 calls use here; the enum's CPU_PHASE holds the same
        /// value. Fresh auto-phase state comes back from the helper on every call.
        /// </summary>
        public override bool checkCPUAutoPhase() =>
            this.uP1618.checkCPUAutoPhase(0x8a, this.apsconfig);

        /// <summary>
        /// With bHWAction false the method returns false at once. Otherwise m_OCGenie is cleared,
        /// and because the cached value is then 0, the expression that follows evaluates to true.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool flag = false;
            if (!bHWAction)
            {
                return flag;
            }
            this.m_OCGenie = 0;
            return (((this.m_OCGenie == 1) ? 0 : 1) != 0);
        }

        /// <summary>
        /// Three bytes are appended in a fixed order, and the uP1618 field receives the list as it
        /// is.
        /// </summary>
        private void buildPhaseConfig()
        {
            this.apsconfig.Add(0x45);
            this.apsconfig.Add(0x23);
            this.apsconfig.Add(1);
        }

        /// <summary>
        /// Five bytes are appended in a fixed order. This method runs once, from the constructor.
        /// </summary>
        private void buildPhaseLimit()
        {
            this.apslimit.Add(0x4f);
            this.apslimit.Add(0x38);
            this.apslimit.Add(0x1f);
            this.apslimit.Add(8);
            this.apslimit.Add(4);
        }

        /// <summary>
        /// Builds 80 pairs of SMB code and value. The first segment runs codes 63 down to 0, giving
        /// 43500 up to 75000 in steps of 500; the second runs codes 65 to 80, giving 77500 up to
        /// 115000 in steps of 2500. Code 64 is absent, which is why getVol maps a raw 0x40 reading
        /// to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            // Counting down makes the values rise with list position, even though the codes fall.
            int i = 0x3f;
            while (i >= 0L)
            {
                this.vt.DDRRefToSMBVal.Add((int) ((byte) i));
                // (i - 63) * 31500 / -63 reduces to (63 - i) * 500. For i = 62 that gives 43500 +
                // 500 = 44000, and for i = 0 it gives 75000 at position 63.
                this.vt.DDRRef.Add(43500L + ((long) Math.Abs(((i - 0x3fL) * 0x7b0cL) / -63L)));
                i--;
            }
            for (int j = 0x41; j <= 80L; j++)
            {
                this.vt.DDRRefToSMBVal.Add((int) ((byte) j));
                // (j - 65) * 37500 / 15 is (j - 65) * 2500. So j = 66 sits at position 65 with the
                // value 80000.
                this.vt.DDRRef.Add(77500L + ((long) Math.Abs(((j - 0x41L) * 0x927cL) / 15L)));
            }
        }

        /// <summary>
        /// Position 0 is an Auto entry, with -1 as both its value and its code. Codes 0 to 0x514
        /// (1300) follow, mapping linearly from 0x13880 (80000) to 0x33450 (210000) in steps of
        /// 100, so list position is code plus one.
        /// </summary>
        private void buildRefVolTable5()
        {
            long lastCode = 0x514L;
            long maxVoltage = 0x33450L;
            // The -1 entry lets getVolCount show Auto. It also lets getVolDefault pick index 0,
            // because it checks DDRRef5[0] < 0.
            this.vt.DDRRef5.Add(-1L);
            this.vt.DDRRef5ToSMBVal.Add(-1);
            for (int code = 0; code <= lastCode; code++)
            {
                this.vt.DDRRef5ToSMBVal.Add(code);
                // Example: code 400 gives 80000 + 400 * 130000 / 1300 = 120000, stored at position
                // 401.
                this.vt.DDRRef5.Add(0x13880L + Math.Abs((code * (maxVoltage - 0x13880L)) / lastCode));
            }
        }

        /// <summary>
        /// Fills the vt table or local list that belongs to one id. Voltage ids build only when
        /// SystemInfor gives their id a non-empty label, so ids without a label leave their tables
        /// empty, and later reads of those tables throw on First or on indexing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // Filling only when the list is empty keeps a second build from appending
                    // duplicates to the shared vt table.
                    if (this.vt.GPURatio.Count == 0)
                    {
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    }
                    break;

                case 3:
                    this.vt.PLLOverride.Add("Auto");
                    this.vt.PLLOverride.Add("Disabled");
                    this.vt.PLLOverride.Add("Enabled");
                    break;

                case 4:
                    if (this.vt.RingRatio.Count == 0)
                    {
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    }
                    break;

                case 5:
                    if (this.vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    }
                    break;

                // Unlike the ratio tables, FSB has no empty check, so calling this again appends
                // to the table a second time.
                case 6:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;

                case 7:
                    // The label check at each voltage case is what decides whether getVol, setVol
                    // and getWarningLevel have a table to index for that id.
                    if (this.SystemInfor(7, 0) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;

                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;

                case 12:
                    if (this.SystemInfor(12, 0) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;

                case 14:
                    if (this.SystemInfor(14, 0) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;

                case 18:
                    if (this.SystemInfor(0x12, 0) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;

                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;

                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;

                case 0x1a:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;

                case 0x1b:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;

                case 0x1c:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;

                case 0x1d:
                    if (this.SystemInfor(0x1d, 0) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;

                // These lists back getVolCount and getPhase. csPhase2To6 must keep "Auto" at index
                // 0, because getPhase indexes it with the phase value shifted right by 4.
                case 60:
                    this.csPhase1.Add("Auto");
                    this.csPhase1.Add("Disable");
                    break;

                case 0x3d:
                    this.csPhase2To6.Add("Auto");
                    this.csPhase2To6.Add("Disable");
                    break;

                // Produces 50 entries, "100 rpm" through "5000 rpm" in steps of 100.
                case 30:
                    for (int i = 1; i <= 50; i++)
                    {
                        string item = (i * 100) + " rpm";
                        this.csFanThreshold.Add(item);
                    }
                    break;

                case 0x35:
                case 0x36:
                    lock (this.csFanCtl)
                    {
                        if (this.csFanCtl.Count == 0)
                        {
                            this.csFanCtl.Add("100");
                            this.csFanCtl.Add("75");
                            this.csFanCtl.Add("50");
                            this.csFanCtl.Add("25");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Holds 1841 entries, where code i is also the list position. The value is 120000 + 100 *
        /// i, so position 600 is 180000 and position 1840 is 304000.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840L; i++)
            {
                this.vt.Vol1ToSMBVal.Add(i);
                this.vt.Vol1.Add(120000L + Math.Abs((long) ((i * 184000L) / 1840L)));
            }
        }

        /// <summary>
        /// Holds 1302 entries, with Auto (-1) first and then codes 0 to 1300 for values 80000 to
        /// 210000 in steps of 100. For example, code 500 sits at position 501 with the value
        /// 130000.
        /// </summary>
        private void buildVolTable2()
        {
            long lastCode = 1300L;
            long maxVoltage = 210000L;
            this.vt.Vol2.Add(-1L);
            this.vt.Vol2ToSMBVal.Add(-1);
            for (int code = 0; code <= lastCode; code++)
            {
                this.vt.Vol2ToSMBVal.Add(code);
                this.vt.Vol2.Add(80000L + Math.Abs((code * (maxVoltage - 80000L)) / lastCode));
            }
        }

        /// <summary>
        /// Uses the same layout and grid as Vol2, so code 400 sits at position 401 with the value
        /// 120000.
        /// </summary>
        private void buildVolTable3()
        {
            long lastCode = 1300L;
            long maxVoltage = 210000L;
            this.vt.Vol3.Add(-1L);
            this.vt.Vol3ToSMBVal.Add(-1);
            for (int code = 0; code <= lastCode; code++)
            {
                this.vt.Vol3ToSMBVal.Add(code);
                this.vt.Vol3.Add(80000L + Math.Abs((code * (maxVoltage - 80000L)) / lastCode));
            }
        }

        /// <summary>
        /// Holds 64 entries, where the code equals the position. The value is 105000 + 1000 * code,
        /// so code 25 is 130000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0; i <= 63L; i++)
            {
                this.vt.Vol4ToSMBVal.Add((int) ((byte) i));
                this.vt.Vol4.Add(105000L + (1000L * i));
            }
        }

        /// <summary>
        /// Holds 64 entries, where the code equals the position. The value is 150000 + 1000 * code,
        /// from 150000 up to 213000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0; i <= 63L; i++)
            {
                this.vt.Vol5ToSMBVal.Add((int) ((byte) i));
                this.vt.Vol5.Add(150000L + (1000L * i));
            }
        }

        /// <summary>
        /// Holds 80 entries in two segments. Positions 0 to 15 carry codes 80 down to 65, and
        /// positions 16 to 79 carry codes 0 to 63, so code 0 sits at position 16.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 80;
            while (i >= 65L)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                // (i - 80) * 112500 / -15 is (80 - i) * 7500. So code 80 gives 30000 and code 65
                // gives 142500.
                this.vt.Vol6.Add(30000L + Math.Abs((long) (((i - 80L) * 112500L) / -15L)));
                i--;
            }
            for (int j = 0; j <= 63L; j++)
            {
                this.vt.Vol6ToSMBVal.Add(j);
                // j * 94500 / 63 is 1500 * j. So code 0 gives 150000 and code 20, at position 36,
                // gives 180000.
                this.vt.Vol6.Add(150000L + Math.Abs((long) ((j * 94500L) / 63L)));
            }
        }

        /// <summary>
        /// Holds 991 entries, with the value 500 * i and the code equal to the position. Position
        /// 10 is 5000, position 40 is 20000, and the last entry is 495000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990L; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add(i * 500L);
            }
        }

        /// <summary>
        /// Uses the same 0 to 495000 grid as VolOffset1. Each offset id has its own table, but
        /// every one of them has identical contents.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990L; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add(i * 500L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990L; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add(i * 500L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990L; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add(i * 500L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990L; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add(i * 500L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990L; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add(i * 500L);
            }
        }

        /// <summary>
        /// The timing ranges are built here instead of in the constructor, so GetTimingRange's
        /// ddrtiming path only sees them after this has been called.
        /// </summary>
        public override void DelayLoading()
        {
            this.ddrtiming.BuildTimingRange();
        }

        public override string FanControlPosToValue(int pos)
        {
            string str = "";
            // pos 0 gives 100, pos 1 gives 75, pos 2 gives 50 and pos 3 gives 25, matching
            // csFanCtl and setFanControl. A pos of 4 would give "0 %".
            int percent = 100 - (pos * 25);
            str = string.Format("{0}", percent);
            return (str + " %");
        }

        /// <summary>
        /// Each function reads one CMOS byte from bank 0x72 and decodes part of it. Functions 0, 1
        /// and 5 test bits of 0xec, function 2 masks 0xed, and function 3 takes the top two bits of
        /// 0xd8. Unknown function types return 0 and leave sFunc untouched.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte num = 0;
            switch (FuncType)
            {
                case 0:
                {
                    int index = 5;
                    // A BitArray built from one byte puts the least significant bit at index 0, so
                    // index 5 tests the 0x20 mask.
                    byte cmosByte = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray bits = new BitArray(new byte[] { cmosByte });
                    int bitValue = bits[index] ? 1 : 0;
                    num = bits[index] ? ((byte) 1) : ((byte) 0);
                    break;
                }
                case 1:
                {
                    int index = 4;
                    byte cmosByte = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray array = new BitArray(new byte[] { cmosByte });
                    bool[] values = new bool[array.Count];
                    array.CopyTo(values, 0);
                    // The bits are expanded into a byte array, one entry per bit, lowest bit
                    // first. Index 4 then gives the 0x10 bit as 0 or 1.
                    byte[] bitBytes = (from bit in values select bit ? ((byte) 1) : ((byte) 0)).ToArray<byte>();
                    num = bitBytes[index];
                    break;
                }
                case 2:
                {
                    // Keeps bits 0 to 5, giving values from 0 to 0x3f.
                    num = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    num = (byte) (num & 0x3f);
                    string cpuId = "";
                    string marketName = "";
                    string cpuName = "";
                    this.Class_MSICPUService.getCPUInfo_Name(ref cpuId, ref marketName, ref cpuName);
                    // For one CPU market name, any value up to 0x1b is raised to 0x1b.
                    if ((marketName.ToUpper() == "2600K") && (num <= 0x1b))
                    {
                        num = 0x1b;
                    }
                    break;
                }
                case 3:
                {
                    sFunc = this.vt.PLLOverride[0];
                    byte cmosByte = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    // Shifting right by 6 leaves 0 to 3. Values 0 to 2 select Auto, Disabled or
                    // Enabled, while 3 is past the list, so sFunc keeps the Auto default.
                    num = (byte) (cmosByte >> 6);
                    if (num < this.vt.PLLOverride.Count<string>())
                    {
                        sFunc = this.vt.PLLOverride[num];
                    }
                    break;
                }
                case 5:
                {
                    int index = 7;
                    byte cmosByte = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray bits = new BitArray(new byte[] { cmosByte });
                    // sFunc reports bit 1 as "1" or "0", while the return value reports bit 7.
                    // setCMOSFunc case 5 writes bit 1 from ValueToSet.
                    sFunc = bits[1] ? "1" : "0";
                    num = bits[index] ? ((byte) 1) : ((byte) 0);
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// fanid must be below FanLimit.Count, which is 5 after initFanLimit.
        /// </summary>
        public override int getFanLimit(int fanid) => 
            this.FanLimit[fanid];

        /// <summary>
        /// Converts a raw byte to a temperature using one of two quadratics, chosen by whether the
        /// byte is below 0x80. The result is truncated toward zero, not rounded.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temperature;
            // Example: 0 gives 60.623, which truncates to 60. 0x80 takes the second branch, where
            // -47.51 - 15.45 + 111.63 gives 48.
            if (MOSTemp < 0x80)
            {
                temperature = ((-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp)) + 60.623;
            }
            else
            {
                temperature = ((-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp)) + 111.63;
            }
            return (int) temperature;
        }

        /// <summary>
        /// For each voltage type, maxIndex becomes the position of the table entry closest to that
        /// type's warning threshold, and minIndex becomes 0. The thresholds repeat the values in
        /// VOLTAGE_THRESHOLD. An empty table makes First throw.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 6:
                    // If 97 or 103 is missing from FSB, the range falls back to the whole table.
                    minIndex = (this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0;
                    maxIndex = (this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1);
                    break;

                case 7:
                {
                    // Sorting by absolute distance to 230000 puts the closest entry first. In Vol1
                    // that is 230000 itself, found at position 1100.
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(230000L, p);
                    // OrderBy is a stable sort, so when two entries are equally close, the one
                    // earlier in the list wins.
                    int nearest = (int) this.vt.Vol1.OrderBy<long, int>(keySelector).First<long>();
                    // The entry comes from the list itself, so IndexOf finds it. The else branch
                    // only applies if that value changed when cast to int.
                    if (this.vt.Vol1.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.Vol1.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 8:
                {
                    // Because Vol2 has Auto at index 0, the 130000 entry is at position 501, not
                    // 500.
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(130000L, p);
                    int nearest = (int) this.vt.Vol2.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.Vol2.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.Vol2.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 9:
                {
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(120000L, p);
                    int nearest = (int) this.vt.Vol3.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.Vol3.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.Vol3.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 10:
                {
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(130000L, p);
                    int nearest = (int) this.vt.Vol4.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.Vol4.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.Vol4.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 11:
                {
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(180000L, p);
                    int nearest = (int) this.vt.Vol5.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.Vol5.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.Vol5.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 12:
                {
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(180000L, p);
                    int nearest = (int) this.vt.Vol6.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.Vol6.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.Vol6.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 14:
                case 15:
                case 16:
                case 17:
                {
                    // All four DDR reference ids share one table. The 80000 entry, at the start of
                    // the 2500-step segment, is at position 65.
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(80000L, p);
                    int nearest = (int) this.vt.DDRRef.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.DDRRef.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.DDRRef.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 18:
                {
                    // 120000 lands exactly on code 400, which is position 401 once the Auto entry
                    // is counted.
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(120000L, p);
                    int nearest = (int) this.vt.DDRRef5.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.DDRRef5.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.DDRRef5.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                }
                case 24:
                case 25:
                {
                    // Ids 24 and 25 search VolOffset1 for 5000, which is at position 10. Id 26
                    // finds 10000 at position 20, and ids 27 to 29 find 20000 at position 40.
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(5000L, p);
                    int nearest = (int) this.vt.VolOffset1.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.VolOffset1.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.VolOffset1.IndexOf(nearest);
                    }
                    else
                    {
                        // In the offset cases, a missing match falls back to the last index,
                        // unlike the voltage cases above, which fall back to 0.
                        maxIndex = this.vt.VolOffset1.Count - 1;
                    }
                    minIndex = 0;
                    break;
                }
                case 26:
                {
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(10000L, p);
                    int nearest = (int) this.vt.VolOffset3.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.VolOffset3.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.VolOffset3.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset3.Count - 1;
                    }
                    minIndex = 0;
                    break;
                }
                case 27:
                case 28:
                case 29:
                {
                    Func<long, int> keySelector = p => this.GetVoltageDiscount(20000L, p);
                    int nearest = (int) this.vt.VolOffset4.OrderBy<long, int>(keySelector).First<long>();
                    if (this.vt.VolOffset4.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.VolOffset4.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset4.Count - 1;
                    }
                    minIndex = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Checks the value at pos against the same thresholds getWarningLevel searches for,
        /// inclusive at the upper bound. pos is used as a direct index, so a position outside the
        /// table throws. Id 19 and unknown ids are never a warning.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarning = false;
            switch (Vtype)
            {
                case 6:
                    // FSB is the only type with a lower bound. Values outside 97 to 103 count as a
                    // warning.
                    if ((this.vt.FSB[pos] > 103f) || (this.vt.FSB[pos] < 97f))
                    {
                        isWarning = true;
                    }
                    break;

                case 7:
                    if (this.vt.Vol1[pos] >= 230000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 8:
                    if (this.vt.Vol2[pos] >= 130000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 9:
                    if (this.vt.Vol3[pos] >= 120000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 10:
                    if (this.vt.Vol4[pos] >= 130000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 11:
                    if (this.vt.Vol5[pos] >= 180000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 12:
                    if (this.vt.Vol6[pos] >= 180000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 14:
                case 15:
                case 16:
                case 17:
                    if (this.vt.DDRRef[pos] >= 80000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 18:
                    if (this.vt.DDRRef5[pos] >= 120000L)
                    {
                        isWarning = true;
                    }
                    break;

                case 19:
                    isWarning = false;
                    break;

                case 24:
                case 25:
                    // 0x1388 is 5000, 0x2710 is 10000 and 0x4e20 is 20000, the same limits
                    // getWarningLevel uses for these ids.
                    if (this.vt.VolOffset2[pos] >= 0x1388L)
                    {
                        isWarning = true;
                    }
                    break;

                case 26:
                    if (this.vt.VolOffset3[pos] >= 0x2710L)
                    {
                        isWarning = true;
                    }
                    break;

                case 27:
                case 28:
                case 29:
                    if (this.vt.VolOffset4[pos] >= 0x4e20L)
                    {
                        isWarning = true;
                    }
                    break;
            }
            return isWarning;
        }

        /// <summary>
        /// Ids 60 and 0x3d to 0x41 refresh their cached phase value only when asked to read
        /// hardware and their label is non-empty. The cached value is returned and sPhase set from
        /// it. Id 0x87 sets the SVID state. Other ids return 0 without touching sPhase.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int phaseValue = 0;
            switch (Phase)
            {
                case 60:
                    if (bHWAction && (this.SystemInfor(60, 0) != ""))
                    {
                        this.m_Phase1 = this.getPhase1();
                    }
                    phaseValue = this.m_Phase1;
                    // Only the low nibble is the phase count. Example: a cached value of 0x14
                    // shows "4 phase", but 0x14 is what gets returned.
                    sPhase = Convert.ToString(phaseValue & 15) + " phase";
                    return phaseValue;

                case 0x3d:
                    if (bHWAction && (this.SystemInfor(0x3d, 0) != ""))
                    {
                        this.m_Phase2 = this.getPhase2();
                    }
                    phaseValue = this.m_Phase2;
                    // The phase getters for these ids return 0 or 1, and either shifted right by 4
                    // is 0, so sPhase is csPhase2To6[0].
                    sPhase = this.csPhase2To6[phaseValue >> 4];
                    return phaseValue;

                case 0x3e:
                    if (bHWAction && (this.SystemInfor(0x3e, 0) != ""))
                    {
                        this.m_Phase3 = this.getPhase3();
                    }
                    phaseValue = this.m_Phase3;
                    sPhase = this.csPhase2To6[phaseValue >> 4];
                    return phaseValue;

                case 0x3f:
                    if (bHWAction && (this.SystemInfor(0x3f, 0) != ""))
                    {
                        this.m_Phase4 = this.getPhase4();
                    }
                    phaseValue = this.m_Phase4;
                    sPhase = this.csPhase2To6[phaseValue >> 4];
                    return phaseValue;

                case 0x40:
                    if (bHWAction && (this.SystemInfor(0x40, 0) != ""))
                    {
                        this.m_Phase5 = this.getPhase5();
                    }
                    phaseValue = this.m_Phase5;
                    sPhase = this.csPhase2To6[phaseValue >> 4];
                    return phaseValue;

                case 0x41:
                    if (bHWAction && (this.SystemInfor(0x41, 0) != ""))
                    {
                        this.m_Phase6 = this.getPhase6();
                    }
                    phaseValue = this.m_Phase6;
                    sPhase = this.csPhase2To6[phaseValue >> 4];
                    return phaseValue;

                case 0x87:
                    // Only the first phase label enables this query. phaseValue is 0 here, so a hardware
                    // query always yields m_svid 0 and "Auto".
                    if (!bHWAction || !((this.SystemInfor(60, 0) == "CPU Phase Mode") || (this.SystemInfor(60, 0) == "CPU Phase")))
                    {
                        break;
                    }
                    switch (phaseValue)
                    {
                        case 0:
                            this.m_svid = 0;
                            sPhase = "Auto";
                            break;

                        default:
                            this.m_svid = 2;
                            sPhase = "Disabled";
                            break;
                    }
                    break;

                default:
                    return 0;
            }
            return this.m_svid;
        }

        /// <summary>
        /// Most LEDs just set their cached flag on a hardware read. LED 0x44 reads a real GPIO
        /// output. The return value is the negation of the cached flag, and unknown LEDs return
        /// false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool flag = false;
            switch (LED)
            {
                case 0x43:
                    if (bHWAction && (this.SystemInfor(0x43, 0) != ""))
                    {
                        this.m_Led1 = true;
                    }
                    return !this.m_Led1;

                case 0x44:
                    if (bHWAction && (this.SystemInfor(0x44, 0) != ""))
                    {
                        // GPIO 5,1 is enabled before its output is read. The reading is negated on
                        // return, so an output of 0 reports true. That matches setPhaseLED, which
                        // writes 0 for ON.
                        this.Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        this.m_Led2 = Convert.ToBoolean(this.Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    return !this.m_Led2;

                case 0x45:
                    if (bHWAction && (this.SystemInfor(0x45, 0) != ""))
                    {
                        this.m_Led3 = true;
                    }
                    return !this.m_Led3;

                case 70:
                    if (bHWAction && (this.SystemInfor(70, 0) != ""))
                    {
                        this.m_Led4 = true;
                    }
                    return !this.m_Led4;

                case 0x47:
                    if (bHWAction && (this.SystemInfor(0x47, 0) != ""))
                    {
                        this.m_Led5 = true;
                    }
                    return !this.m_Led5;

                case 0x48:
                    if (bHWAction && (this.SystemInfor(0x48, 0) != ""))
                    {
                        this.m_Led6 = true;
                    }
                    return !this.m_Led6;

                case 0x49:
                    if (bHWAction && (this.SystemInfor(0x49, 0) != ""))
                    {
                        this.m_Led7 = true;
                    }
                    return !this.m_Led7;
            }
            return flag;
        }

        /// <summary>
        /// The result packs bit 4 set when auto phase is off, plus a count of 2 plus the three GPIO
        /// levels. Example: auto phase on with GPIOs 1, 0, 1 gives 4; with auto phase off the same
        /// GPIOs give 0x14.
        /// </summary>
        private int getPhase1()
        {
            // The & 0xff has no effect on 0 or 0x10; the value stays a single flag bit.
            int autoOffBit = ((this.checkCPUAutoPhase() ? 0 : 1) << 4) & 0xff;
            int phaseCount = 2;
            int gpio75 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int gpio76 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int gpio77 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phaseCount += ((gpio75 + gpio76) + gpio77);
            return (autoOffBit + phaseCount);
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50c is inverted, so a 1 there becomes 0 and a 0 becomes 1.
        /// </summary>
        private int getPhase2() => 
            (this.Class_PELRAVELCommService.readIOPort(0x50c) & 1) == 1 ? 0 : 1;

        private int getPhase3() =>
            1;

        private int getPhase4() =>
            1;

        private int getPhase5() =>
            1;

        private int getPhase6() =>
            1;

        public override double getPowerCardValue(int pw) => 
            0.0;

        /// <summary>
        /// The raw card value is multiplied by 8 and shown with four decimals. With
        /// getPowerCardValue returning 0, the text is "0.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            double num = this.getPowerCardValue(pw);
            return (num * 8.0).ToString("#0.0000");
        }

        /// <summary>
        /// Output current is clamped to 90 when it exceeds 100, but only efficiency feeds the
        /// result. Integer division 2 / randomValue gives 2 for randomValue = 1, 1 for 2, and 0 otherwise.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int outputCurrent = (int) this.getIout(bHWAction);
            if (outputCurrent > 100)
            {
                outputCurrent = 90;
            }
            double efficiency = this.getEfficiency(bHWAction);
            Random random = new Random();
            int randomValue = random.Next(1, 10);
            if (efficiency < 0.0)
            {
                efficiency = 2 / randomValue;
            }
            return efficiency;
        }

        public override string getPowerSavingValue()
        {
            return string.Format("{0:00.0} %", this.getPowerSaving(false));
        }

        /// <summary>
        /// The square root of the squared difference is the absolute difference, truncated to int.
        /// Both inputs are cast to int first, so values must stay within int range. Example: 230000
        /// and 229900 give 100.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int difference = ((int) a) - ((int) b);
            double squared = Math.Pow(difference, 2.0);
            double distance = Math.Sqrt(squared);
            return (int) distance;
        }

        /// <summary>
        /// Returns the value for one id divided by 100000. pos1 receives the table position that
        /// matches the value read. Without bHWAction, or when the id's label is empty, the cached
        /// value is returned and pos1 stays 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float num = 0f;
            byte smbValue = 0;
            // Resetting pos1 first means ids that perform no lookup, and unknown ids, always
            // report position 0.
            pos1 = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && (this.SystemInfor(1, 0) != ""))
                    {
                        int gpuRatio = 0;
                        // The GPU ratio comes from a fixed memory address through the comm
                        // service. Case 0 reads the same address.
                        gpuRatio = this.Class_PELRAVELCommService.readMemory(4275132745u);
                        // A base clock of 0 is replaced by 100, so the frequency still scales with
                        // the ratio.
                        double cpuClock = (this.getCPUClock(true) == 0.0) ? 100.0 : this.getCPUClock(false);
                        // Example: ratio 23 with clock 100 gives 23 * 50 * 100000. The final
                        // division by 100000 then leaves 1150.
                        this.m_GPUFrequency = gpuRatio * ((float) (cpuClock / 2.0)) * 100000f;
                    }
                    num = this.m_GPUFrequency;
                    break;

                case 0:
                    if (bHWAction && (this.SystemInfor(1, 0) != ""))
                    {
                        int gpuRatio = 0;
                        gpuRatio = this.Class_PELRAVELCommService.readMemory(4275132745u);
                        pos1 = this.vt.GPURatio.IndexOf(gpuRatio);
                    }
                    // pos1 is returned through the common division, so the float result is pos1 /
                    // 100000, while pos1 itself holds the true index.
                    num = pos1;
                    break;

                case 4:
                    if (bHWAction && (this.SystemInfor(4, 0) != ""))
                    {
                        float currentRatio = this.getRingsetMutilper(true);
                        // A set ratio of 0 or 80 is looked up as -1, the ring table entry that
                        // getVolCount shows as Auto.
                        float ringRatio = ((currentRatio == 0f) || (currentRatio == 80f)) ? -1f : currentRatio;
                        pos1 = this.vt.RingRatio.IndexOf(ringRatio);
                    }
                    num = pos1;
                    break;

                case 7:
                    if (bHWAction && (this.SystemInfor(7, 0) != ""))
                    {
                        // The mailbox value is snapped to the nearest Vol1 entry. m_Vol1 then
                        // takes that entry, so the cached value always lies on the 100-step grid.
                        this.m_Vol1 = this.getSVIDOffset();
                        // First throws when Vol1 is empty, so this case depends on buildTable(7)
                        // having run because label 7 was non-empty.
                        pos1 = this.vt.Vol1.IndexOf((long) ((int) this.vt.Vol1.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_Vol1, p)).First<long>()));
                        // The nearest entry is taken from the list itself, so pos1 is always a
                        // valid index here. The range check only guards the assignment.
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol1.Count))
                        {
                            this.m_Vol1 = this.vt.Vol1[pos1];
                        }
                    }
                    num = this.m_Vol1;
                    break;

                case 8:
                    if (bHWAction && (this.SystemInfor(8, 0) != ""))
                    {
                        // getVCoreVID returns 0, so the sum is just the offset. An Auto offset of
                        // -1 snaps to the -1 entry at position 0.
                        this.m_Vol2 = this.getVCoreVID() + this.getVCoreOffset();
                        pos1 = this.vt.Vol2.IndexOf((long) ((int) this.vt.Vol2.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_Vol2, p)).First<long>()));
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol2.Count))
                        {
                            this.m_Vol2 = this.vt.Vol2[pos1];
                        }
                    }
                    num = this.m_Vol2;
                    break;

                case 9:
                    if (bHWAction && (this.SystemInfor(9, 0) != ""))
                    {
                        this.m_Vol3 = this.getRingOffset();
                        pos1 = this.vt.Vol3.IndexOf((long) ((int) this.vt.Vol3.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_Vol3, p)).First<long>()));
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol3.Count))
                        {
                            this.m_Vol3 = this.vt.Vol3[pos1];
                        }
                    }
                    num = this.m_Vol3;
                    break;

                case 10:
                    if (bHWAction && (this.SystemInfor(10, 0) != ""))
                    {
                        // The SMB slave and port pairs used here match the entries of
                        // DEVICE_SLAVE_ADDRESS. For example, 0x20 with port 1 is VOL4.
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, 1));
                        // 0x40 has no entry in any of the SMB code tables, so it is read as code
                        // 0.
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        // For Vol4 and Vol5 the code equals the position. Example: byte 5 gives
                        // position 5 and the value 110000, so getVol returns 1.1. A byte that is
                        // not in the table leaves pos1 at -1 and the cached value unchanged.
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol4.Count<long>()))
                        {
                            this.m_Vol4 = this.vt.Vol4[pos1];
                        }
                    }
                    num = this.m_Vol4;
                    break;

                case 11:
                    if (bHWAction && (this.SystemInfor(11, 0) != ""))
                    {
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, 2));
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol5.Count<long>()))
                        {
                            this.m_Vol5 = this.vt.Vol5[pos1];
                        }
                    }
                    num = this.m_Vol5;
                    break;

                case 12:
                    if (bHWAction && (this.SystemInfor(12, 0) != ""))
                    {
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, 1));
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        // In Vol6 the codes start at 80 and count down, so code 0 is at position
                        // 16, not 0.
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol6.Count<long>()))
                        {
                            this.m_Vol6 = this.vt.Vol6[pos1];
                        }
                    }
                    num = this.m_Vol6;
                    break;

                case 14:
                    if (bHWAction && (this.SystemInfor(14, 0) != ""))
                    {
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, 2));
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        // In DDRRef, code 0 is at position 63 (75000), and code 65 is at position
                        // 64 (77500).
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                        }
                    }
                    num = this.m_RefVol1;
                    break;

                case 15:
                    if (bHWAction && (this.SystemInfor(15, 0) != ""))
                    {
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, 3));
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol2 = this.vt.DDRRef[pos1];
                        }
                    }
                    num = this.m_RefVol2;
                    break;

                case 16:
                    if (bHWAction && (this.SystemInfor(0x10, 0) != ""))
                    {
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(40, 1));
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol3 = this.vt.DDRRef[pos1];
                        }
                    }
                    num = this.m_RefVol3;
                    break;

                case 17:
                    if (bHWAction && (this.SystemInfor(0x11, 0) != ""))
                    {
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(40, 2));
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol4 = this.vt.DDRRef[pos1];
                        }
                    }
                    num = this.m_RefVol4;
                    break;

                case 18:
                    if (bHWAction && (this.SystemInfor(0x12, 0) != ""))
                    {
                        // The GT mailbox value is snapped to the DDRRef5 grid. An Auto value of -1
                        // snaps to position 0.
                        this.m_RefVol5 = this.getGTOffset();
                        pos1 = this.vt.DDRRef5.IndexOf((long) ((int) this.vt.DDRRef5.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_RefVol5, p)).First<long>()));
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef5.Count))
                        {
                            this.m_RefVol5 = this.vt.DDRRef5[pos1];
                        }
                    }
                    num = this.m_RefVol5;
                    break;

                case 19:
                    if (bHWAction && (this.SystemInfor(0x13, 0) != ""))
                    {
                        // Address 0xff with port 0xff is the REFVOL6 pair in DEVICE_SLAVE_ADDRESS.
                        smbValue = Convert.ToByte(this.Class_MSISMBService.ByteRead(0xff, 0xff));
                        if (smbValue == 0x40)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol6 = this.vt.DDRRef[pos1];
                        }
                    }
                    num = this.m_RefVol6;
                    break;

                case 24:
                    if (bHWAction && (this.SystemInfor(0x18, 0) != ""))
                    {
                        // The offset ids use an exact IndexOf rather than a nearest match, so a
                        // value off the 500 grid leaves pos1 at -1. Ids 25 and 26 use mailbox
                        // indexes 2 and 1, and setVol uses the same mapping.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((long) ((int) this.m_VolOffset1));
                    }
                    num = this.m_VolOffset1;
                    break;

                case 25:
                    if (bHWAction && (this.SystemInfor(0x19, 0) != ""))
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((long) ((int) this.m_VolOffset2));
                    }
                    num = this.m_VolOffset2;
                    break;

                case 26:
                    if (bHWAction && (this.SystemInfor(0x1a, 0) != ""))
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((long) ((int) this.m_VolOffset3));
                    }
                    num = this.m_VolOffset3;
                    break;

                case 27:
                    if (bHWAction && (this.SystemInfor(0x1b, 0) != ""))
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((long) ((int) this.m_VolOffset4));
                    }
                    num = this.m_VolOffset4;
                    break;

                case 28:
                    if (bHWAction && (this.SystemInfor(0x1c, 0) != ""))
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((long) ((int) this.m_VolOffset5));
                    }
                    num = this.m_VolOffset5;
                    break;

                case 29:
                    if (bHWAction && (this.SystemInfor(0x1d, 0) != ""))
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((long) ((int) this.m_VolOffset6));
                    }
                    num = this.m_VolOffset6;
                    break;

                case 39:
                    if (bHWAction && (this.SystemInfor(0x27, 0) != ""))
                    {
                        // Read once without retry. Multiplying by 100 and dividing by 100000 at
                        // the end returns the reading divided by 1000.
                        this.m_HWVol1 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    num = this.m_HWVol1 * 100f;
                    break;

                case 40:
                    if (bHWAction && (this.SystemInfor(40, 0) != ""))
                    {
                        // The do-while reads until the value is positive, but breaks after the
                        // seventh read. If the value is still not positive, that non-positive
                        // value is what gets cached and returned.
                        int retries = 0;
                        do
                        {
                            // Readings from 0x8d and 0x80 are doubled before caching. The other
                            // sensor ids are stored as read.
                            this.m_HWVol2 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol2 <= 0f);
                    }
                    num = this.m_HWVol2 * 100f;
                    break;

                case 41:
                    if (bHWAction && (this.SystemInfor(0x29, 0) != ""))
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol3 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol3 <= 0f);
                    }
                    num = this.m_HWVol3 * 100f;
                    break;

                case 42:
                    if (bHWAction && (this.SystemInfor(0x2a, 0) != ""))
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol4 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol4 <= 0f);
                    }
                    num = this.m_HWVol4 * 100f;
                    break;

                case 43:
                    if (bHWAction && (this.SystemInfor(0x2b, 0) != ""))
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol5 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2f;
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol5 <= 0f);
                    }
                    num = this.m_HWVol5 * 100f;
                    break;

                case 44:
                    if (bHWAction && (this.SystemInfor(0x2c, 0) != ""))
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol6 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8e);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol6 <= 0f);
                    }
                    num = this.m_HWVol6 * 100f;
                    break;

                case 45:
                    if (bHWAction && (this.SystemInfor(0x2d, 0) != ""))
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol7 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol7 <= 0f);
                    }
                    num = this.m_HWVol7 * 100f;
                    break;
            }
            // Every voltage and position path ends in this one division. Table values of 180000
            // come out as 1.8.
            return (num / 100000f);
        }

        /// <summary>
        /// Returns the table position of each id's default, or -1 when IndexOf finds no match.
        /// Unknown ids also return -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double selectedIndex = -1.0;
            switch (Vol)
            {
                case 4:
                {
                    float ringRatio = this.getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 maps to index 0. Other ratios are truncated
                    // to whole numbers before the lookup.
                    if ((((int) ringRatio) == 0) || (((int) ringRatio) == 80))
                    {
                        selectedIndex = 0.0;
                    }
                    else
                    {
                        selectedIndex = this.vt.RingRatio.IndexOf((float) ((int) ringRatio));
                    }
                    break;
                }
                case 5:
                {
                    int maxRatio = 0;
                    int minRatio = 0;
                    // Only the maximum non-turbo ratio is used; minRatio is read but ignored.
                    this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    selectedIndex = this.vt.Multiplier.IndexOf((float) maxRatio);
                    break;
                }
                case 0:
                    if (this.SystemInfor(1, 0) != "")
                    {
                        int gpuRatio = 0;
                        // This reads a different fixed address from the one getVol uses for the
                        // current GPU ratio.
                        gpuRatio = this.Class_PELRAVELCommService.readMemory(4275132824u);
                        selectedIndex = Convert.ToDouble(this.vt.GPURatio.IndexOf(gpuRatio));
                    }
                    break;

                case 7:
                {
                    // Vol1[0] is 120000, so the default stays 180000, which is found at position
                    // 600.
                    long defaultVoltage = 180000L;
                    if (this.vt.Vol1[0] < 0L)
                    {
                        defaultVoltage = -1L;
                    }
                    selectedIndex = this.vt.Vol1.IndexOf(defaultVoltage);
                    break;
                }
                case 8:
                {
                    // Vol2[0] is the -1 Auto entry, so the default becomes -1 and the result is
                    // index 0. The 120000 literal only applies to a table that has no Auto entry.
                    long defaultVoltage = 120000L;
                    if (this.vt.Vol2[0] < 0L)
                    {
                        defaultVoltage = -1L;
                    }
                    selectedIndex = this.vt.Vol2.IndexOf(defaultVoltage);
                    break;
                }
                case 9:
                {
                    long defaultVoltage = 120000L;
                    if (this.vt.Vol3[0] < 0L)
                    {
                        defaultVoltage = -1L;
                    }
                    selectedIndex = this.vt.Vol3.IndexOf(defaultVoltage);
                    break;
                }
                case 10:
                    // Default code 0 sits at position 0 in Vol4 and Vol5. In Vol6 it sits at
                    // position 16.
                    selectedIndex = this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case 11:
                    selectedIndex = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case 12:
                    selectedIndex = this.vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                    // Code 0 is at position 63 of the DDRRef table, with the value 75000.
                    selectedIndex = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case 18:
                {
                    long defaultVoltage = 100000L;
                    if (this.vt.DDRRef5[0] < 0L)
                    {
                        defaultVoltage = -1L;
                    }
                    selectedIndex = this.vt.DDRRef5.IndexOf(defaultVoltage);
                    break;
                }
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // Every offset id takes its default from VolOffset2, where 0 sits at position
                    // 0.
                    selectedIndex = this.vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return selectedIndex;
        }

        /// <summary>
        /// Negative readings are clamped to 0, so getPout never goes negative through this factor.
        /// </summary>
        public override double getVout(bool bHWAction = false) => 
            Math.Max(this.m_Vout, 0.0);

        /// <summary>
        /// Clears csItem and rebuilds it with one display string per table entry. Insert at an
        /// index equal to the current count behaves like Add. The count is returned for the numeric
        /// tables.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            int count = 0;
            // Clearing first means a caller can reuse one list across ids without collecting stale
            // items.
            csItem.Clear();
            switch (Vol)
            {
                case 0:
                {
                    count = this.vt.GPURatio.Count<int>();
                    for (int i = 0; i < count; i++)
                    {
                        string item = string.Format("{0:0.0}", this.vt.GPURatio[i]);
                        // Ratios are shown with one decimal, so 23 becomes "23.0".
                        csItem.Insert(i, item);
                    }
                    return count;
                }
                case 3:
                {
                    // count stays 0 for the string-list ids, so for these ids only csItem carries
                    // the items.
                    int pllIndex = 0;
                    while (pllIndex < this.vt.PLLOverride.Count<string>())
                    {
                        csItem.Insert(pllIndex, this.vt.PLLOverride[pllIndex]);
                        pllIndex++;
                    }
                    return count;
                }
                case 4:
                {
                    count = this.vt.RingRatio.Count<float>();
                    for (int j = 0; j < count; j++)
                    {
                        string ringText;
                        if (this.vt.RingRatio[j] == -1f)
                        {
                            ringText = "Auto";
                        }
                        else
                        {
                            ringText = string.Format("{0:0.0}", this.vt.RingRatio[j]);
                        }
                        csItem.Insert(j, ringText);
                    }
                    return count;
                }
                case 5:
                {
                    count = this.vt.Multiplier.Count<float>();
                    for (int k = 0; k < count; k++)
                    {
                        string multiplierText = string.Format("{0:0.0}", this.vt.Multiplier[k]);
                        csItem.Insert(k, multiplierText);
                    }
                    return count;
                }
                case 6:
                {
                    count = this.vt.FSB.Count<float>();
                    for (int m = 0; m < count; m++)
                    {
                        string fsbText = string.Format("{0:0.0}", this.vt.FSB[m]);
                        csItem.Insert(m, fsbText);
                    }
                    return count;
                }
                case 7:
                {
                    count = this.vt.Vol1.Count<long>();
                    for (int n = 0; n < count; n++)
                    {
                        string vol1Text;
                        if (this.vt.Vol1[n] == -1L)
                        {
                            // The "Auto" format string has no placeholder, so the argument is
                            // ignored and the text is exactly "Auto".
                            vol1Text = string.Format("Auto", ((double) this.vt.Vol1[n]) / 100000.0);
                        }
                        else
                        {
                            // Example: 180000 / 100000 formats as "1.8000".
                            vol1Text = string.Format("{0:0.0000}", ((double) this.vt.Vol1[n]) / 100000.0);
                        }
                        csItem.Insert(n, vol1Text);
                    }
                    return count;
                }
                case 8:
                {
                    count = this.vt.Vol2.Count<long>();
                    for (int vol2Index = 0; vol2Index < count; vol2Index++)
                    {
                        string vol2Text;
                        if (this.vt.Vol2[vol2Index] == -1L)
                        {
                            vol2Text = string.Format("Auto", ((double) this.vt.Vol2[vol2Index]) / 100000.0);
                        }
                        else
                        {
                            vol2Text = string.Format("{0:0.0000}", ((double) this.vt.Vol2[vol2Index]) / 100000.0);
                        }
                        csItem.Insert(vol2Index, vol2Text);
                    }
                    return count;
                }
                case 9:
                {
                    count = this.vt.Vol3.Count<long>();
                    for (int vol3Index = 0; vol3Index < count; vol3Index++)
                    {
                        string vol3Text;
                        if (this.vt.Vol3[vol3Index] == -1L)
                        {
                            vol3Text = string.Format("Auto", ((double) this.vt.Vol3[vol3Index]) / 100000.0);
                        }
                        else
                        {
                            vol3Text = string.Format("{0:0.0000}", ((double) this.vt.Vol3[vol3Index]) / 100000.0);
                        }
                        csItem.Insert(vol3Index, vol3Text);
                    }
                    return count;
                }
                case 10:
                {
                    count = this.vt.Vol4.Count<long>();
                    for (int vol4Index = 0; vol4Index < count; vol4Index++)
                    {
                        // Vol4 and Vol5 have no Auto entry; code 0 of Vol4 shows "1.0500".
                        string vol4Text = string.Format("{0:0.0000}", ((double) this.vt.Vol4[vol4Index]) / 100000.0);
                        csItem.Insert(vol4Index, vol4Text);
                    }
                    return count;
                }
                case 11:
                {
                    count = this.vt.Vol5.Count<long>();
                    for (int vol5Index = 0; vol5Index < count; vol5Index++)
                    {
                        string vol5Text = string.Format("{0:0.0000}", ((double) this.vt.Vol5[vol5Index]) / 100000.0);
                        csItem.Insert(vol5Index, vol5Text);
                    }
                    return count;
                }
                case 12:
                {
                    count = this.vt.Vol6.Count<long>();
                    for (int vol6Index = 0; vol6Index < count; vol6Index++)
                    {
                        // The first Vol6 entry, 30000, shows as "0.3000". Position 16 shows
                        // "1.5000".
                        string vol6Text = string.Format("{0:0.0000}", ((double) this.vt.Vol6[vol6Index]) / 100000.0);
                        csItem.Insert(vol6Index, vol6Text);
                    }
                    return count;
                }
                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                {
                    count = this.vt.DDRRef.Count<long>();
                    for (int ddrRefIndex = 0; ddrRefIndex < count; ddrRefIndex++)
                    {
                        string ddrRefText = string.Format("{0:0.0000}", ((double) this.vt.DDRRef[ddrRefIndex]) / 100000.0);
                        csItem.Insert(ddrRefIndex, ddrRefText);
                    }
                    return count;
                }
                case 18:
                {
                    count = this.vt.DDRRef5.Count<long>();
                    for (int ddrRef5Index = 0; ddrRef5Index < count; ddrRef5Index++)
                    {
                        string ddrRef5Text;
                        if (this.vt.DDRRef5[ddrRef5Index] == -1L)
                        {
                            ddrRef5Text = "Auto";
                        }
                        else
                        {
                            ddrRef5Text = string.Format("{0:0.0000}", ((double) this.vt.DDRRef5[ddrRef5Index]) / 100000.0);
                        }
                        csItem.Insert(ddrRef5Index, ddrRef5Text);
                    }
                    return count;
                }
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                {
                    // Every offset id lists the VolOffset1 labels. All six offset tables hold the
                    // same values, so the labels match whichever table setVol indexes.
                    count = this.vt.VolOffset1.Count<long>();
                    for (int offsetIndex = 0; offsetIndex < count; offsetIndex++)
                    {
                        string offsetText = string.Format("{0:0.0000}", ((double) this.vt.VolOffset1[offsetIndex]) / 100000.0);
                        csItem.Insert(offsetIndex, offsetText);
                    }
                    return count;
                }
                case 30:
                {
                    int thresholdIndex = 0;
                    while (thresholdIndex < this.csFanThreshold.Count<string>())
                    {
                        csItem.Insert(thresholdIndex, this.csFanThreshold[thresholdIndex]);
                        thresholdIndex++;
                    }
                    return count;
                }
                case 60:
                {
                    int phase1Index = 0;
                    while (phase1Index < this.csPhase1.Count<string>())
                    {
                        csItem.Insert(phase1Index, this.csPhase1[phase1Index]);
                        phase1Index++;
                    }
                    return count;
                }
                case 0x3d:
                case 0x3e:
                case 0x3f:
                case 0x40:
                case 0x41:
                {
                    int phaseIndex = 0;
                    while (phaseIndex < this.csPhase2To6.Count<string>())
                    {
                        csItem.Insert(phaseIndex, this.csPhase2To6[phaseIndex]);
                        phaseIndex++;
                    }
                    return count;
                }
                case 0x35:
                case 0x36:
                case 0x37:
                case 0x38:
                case 0x39:
                case 0x3a:
                {
                    int fanCtlIndex = 0;
                    while (fanCtlIndex < this.csFanCtl.Count<string>())
                    {
                        csItem.Insert(fanCtlIndex, this.csFanCtl[fanCtlIndex]);
                        fanCtlIndex++;
                    }
                    return count;
                }
            }
            return count;
        }

        /// <summary>
        /// slTemp is passed by reference, so this call and GetBIOSB work through the same cached
        /// list.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem) => 
            this.Class_MSIBIOSDataService.GetBIOS(ref this.slTemp, ItemName, ref HasItem);

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem) => 
            this.Class_MSIBIOSDataService.GetBIOSB(ref this.slTemp, ItemName, strbefore, ref HasItem);

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "") => 
            this.Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);

        public override double GetCurrentBaseClock() => 
            this.Class_PELRAVELClockService.GetCurrentBaseClock();

        /// <summary>
        /// Uses the clock service's per-core frequencies. If that list is empty or its first entry
        /// is negative, it rebuilds the list from the turbo ratio limits, multiplying each by the
        /// current base clock.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> coreFrequencies = new List<double>();
            coreFrequencies = this.Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            // A negative first entry is treated as a failed read in the same way as an empty list.
            if ((coreFrequencies.Count == 0) || (coreFrequencies[0] < 0.0))
            {
                coreFrequencies.Clear();
                this.TurboRatio.Clear();
                // Refills TurboRatio through the CPU service with a hardware read, using m_CoreNo,
                // so getCPUCoreAndThreadNumber must have run first.
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0)
                {
                    // TurboRatio must have at least as many entries as the indexes read. Example:
                    // ratio 39 with clock 100 gives 3900.
                    coreFrequencies.Add(this.TurboRatio[0] * this.getCPUClock(true));
                }
                if (iCoreNo > 1)
                {
                    coreFrequencies.Add(this.TurboRatio[1] * this.getCPUClock(false));
                }
                if (iCoreNo > 2)
                {
                    coreFrequencies.Add(this.TurboRatio[2] * this.getCPUClock(false));
                }
                if (iCoreNo > 3)
                {
                    coreFrequencies.Add(this.TurboRatio[3] * this.getCPUClock(false));
                }
                if (iCoreNo > 4)
                {
                    coreFrequencies.Add(this.TurboRatio[4] * this.getCPUClock(false));
                }
                if (this.TurboRatio.Count > 5)
                {
                    coreFrequencies.Add(this.TurboRatio[5] * this.getCPUClock(false));
                }
                if (iCoreNo > 6)
                {
                    coreFrequencies.Add(this.TurboRatio[6] * this.getCPUClock(false));
                }
                if (iCoreNo > 7)
                {
                    coreFrequencies.Add(this.TurboRatio[7] * this.getCPUClock(false));
                }
            }
            return coreFrequencies;
        }

        /// <summary>
        /// Uses the same fallback as GetCurrentCoreFrequency, but returns the raw turbo ratios
        /// without multiplying by the clock.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> coreRatios = new List<double>();
            coreRatios = this.Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if ((coreRatios.Count == 0) || (coreRatios[0] < 0.0))
            {
                coreRatios.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0)
                {
                    coreRatios.Add(this.TurboRatio[0]);
                }
                if (iCoreNo > 1)
                {
                    coreRatios.Add(this.TurboRatio[1]);
                }
                if (iCoreNo > 2)
                {
                    coreRatios.Add(this.TurboRatio[2]);
                }
                if (iCoreNo > 3)
                {
                    coreRatios.Add(this.TurboRatio[3]);
                }
                if (iCoreNo > 4)
                {
                    coreRatios.Add(this.TurboRatio[4]);
                }
                if (this.TurboRatio.Count > 5)
                {
                    coreRatios.Add(this.TurboRatio[5]);
                }
                if (iCoreNo > 6)
                {
                    coreRatios.Add(this.TurboRatio[6]);
                }
                if (iCoreNo > 7)
                {
                    coreRatios.Add(this.TurboRatio[7]);
                }
            }
            return coreRatios;
        }

        public override double GetCurrentFrequency() => 
            this.Class_PELRAVELClockService.GetCurrentFrequency();

        /// <summary>
        /// The low four bits of a fixed memory word are the ratio, and bit 4 selects between two
        /// scale factors. The result is truncated to an integer.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int num = 0;
            num = this.Class_PELRAVELCommService.readMemory(4275133952u);
            int referenceBit = (num & 0x10) >> 4;
            num &= 15;
            // ratio receives the 4-bit value before any scaling.
            ratio = num;
            if (referenceBit == 0)
            {
                // Example: ratio 8 at a blck of 100 gives (213328 + 5) * 100 / 10000, which is
                // 2133.
                num = (int) Convert.ToDouble(((((num * 2) * 13333) + 5) * blck) / 10000.0);
            }
            else
            {
                // With bit 4 set, the frequency is simply ratio * 2 * blck. Ratio 8 at 100 gives
                // 1600.
                num = (int) Convert.ToDouble((((num * 2) * 10000) * blck) / 10000.0);
            }
            return num;
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr) => 
            this.ddrtiming.GetDDRData(addr);

        /// <summary>
        /// Returns the default DefaultValue entry for each fan id. 0x39 shares its position with
        /// 0x37, and 0x3a shares with 0x36. Unknown ids return 0, and CPUFanSpeed is not touched.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            switch (Fan)
            {
                case 0x35:
                    return this.DefaultValue[0x2e];

                case 0x36:
                    return this.DefaultValue[0x2d];

                case 0x37:
                    return this.DefaultValue[0x2f];

                case 0x38:
                    return this.DefaultValue[0x31];

                case 0x39:
                    return this.DefaultValue[0x2f];

                case 0x3a:
                    return this.DefaultValue[0x2d];
            }
            return 0;
        }

        /// <summary>
        /// Decodes default duty bytes into percentages and default temperatures from fixed
        /// DefaultValue positions. 0x39 and 0x3a reuse the positions of 0x37 and 0x36. Unknown ids
        /// leave every output unchanged.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte dutyByte = 0;
            switch (FanControl)
            {
                case 0x35:
                    dutyByte = (byte) this.DefaultValue[10];
                    // Duty is scaled to percent with rounding. 0x7f gives (498.04 + 5) / 10, which
                    // truncates to 50; 0xff gives 100.
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.DefaultValue[13];
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[15];
                    HighTemp = (byte) this.DefaultValue[0x11];
                    return;

                case 0x36:
                    dutyByte = (byte) this.DefaultValue[1];
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.DefaultValue[4];
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[6];
                    HighTemp = (byte) this.DefaultValue[8];
                    return;

                case 0x37:
                    dutyByte = (byte) this.DefaultValue[0x13];
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.DefaultValue[0x16];
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[0x18];
                    HighTemp = (byte) this.DefaultValue[0x1a];
                    return;

                case 0x38:
                    dutyByte = (byte) this.DefaultValue[0x25];
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.DefaultValue[40];
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[0x2a];
                    HighTemp = (byte) this.DefaultValue[0x2c];
                    return;

                case 0x39:
                    dutyByte = (byte) this.DefaultValue[0x13];
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.DefaultValue[0x16];
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[0x18];
                    HighTemp = (byte) this.DefaultValue[0x1a];
                    return;

                case 0x3a:
                    dutyByte = (byte) this.DefaultValue[1];
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.DefaultValue[4];
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[6];
                    HighTemp = (byte) this.DefaultValue[8];
                    return;
            }
        }

        /// <summary>
        /// Converts three card channels to amperes using fixed slopes and offsets and sums them.
        /// With every raw value at 0, the terms are 1, 0 and about 0.0912, giving "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double current3V3 = 0.0;
            double current5V = 0.0;
            double current12V = 0.0;
            double totalCurrent = 0.0;
            current3V3 = this.getPowerCardValue(0x20);
            current5V = this.getPowerCardValue(0x21);
            current12V = this.getPowerCardValue(0x22);
            // The +1 terms apply even when the raw value is 0, which is why a zero reading still
            // gives a non-zero total.
            current3V3 = (current3V3 * 8.0) / 54.214 + 1.0;
            current5V = (current5V * 8.0) / 52.56959;
            current12V = ((current12V * 8.0) - 80.832) / 88.9467 + 1.0;
            totalCurrent = (current3V3 + current5V) + current12V;
            return string.Format("{0:00.00} A", totalCurrent);
        }

        /// <summary>
        /// Uses the same per-channel currents as getPowerCardAmpValue, multiplied by 3.3, 5 and 12.
        /// With zero readings this gives 3.3 + 0 + 1.09, shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double power3V3 = 0.0;
            double power5V = 0.0;
            double power12V = 0.0;
            double totalPower = 0.0;
            power3V3 = this.getPowerCardValue(0x20);
            power5V = this.getPowerCardValue(0x21);
            power12V = this.getPowerCardValue(0x22);
            power3V3 = ((power3V3 * 8.0) / 54.214 + 1.0) * 3.3;
            power5V = (power5V * 8.0) / 52.56959 * 5.0;
            power12V = (((power12V * 8.0) - 80.832) / 88.9467 + 1.0) * 12.0;
            totalPower = (power3V3 + power5V) + power12V;
            return string.Format("{0:00.00} W", totalPower);
        }

        public override string getPowerCardWattValue(int pw)
        {
            double power = 0.0;
            power = this.getPowerCardValue(pw);
            // Unlike the combined total, a channel that reads 0 or less gives "00.00 W", because
            // the offsets are skipped.
            if (power > 0.0)
            {
                switch (pw)
                {
                    case 0x20:
                        power = ((power * 8.0) / 54.214 + 1.0) * 3.3;
                        break;

                    case 0x21:
                        power = (power * 8.0) / 52.56959 * 5.0;
                        break;

                    case 0x22:
                        power = (((power * 8.0) - 80.832) / 88.9467 + 1.0) * 12.0;
                        break;
                }
            }
            else
            {
                power = 0.0;
            }
            return string.Format("{0:00.00} W", power);
        }

        /// <summary>
        /// Maps fan ids to SuperIO channels: 0x35 to 2, 0x36 and 0x3a to 1, 0x37 and 0x39 to 3, and
        /// 0x38 to 9. These match the channels GetFanMode and setFanControl use.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 0x35:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;

                case 0x36:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;

                case 0x37:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;

                case 0x38:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;

                case 0x39:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;

                case 0x3a:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Passes m_CoreNo, so this returns data for zero cores until getCPUCoreAndThreadNumber has
        /// run.
        /// </summary>
        public override List<int> getCoreTemperature() => 
            this.Class_MSICPUService.getCoreTemperature(this.m_CoreNo);

        /// <summary>
        /// Skips the hardware read while a fan write is in progress, and returns the cached speed
        /// instead.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int fanSpeed = 0;
            if (!this.bsetFanControl && (bHWAction && (this.SystemInfor(0x35, 0) != "")))
            {
                fanSpeed = (int) this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                // Readings of 0x4474 or more are discarded, so the previous valid speed remains
                // cached.
                if (fanSpeed < 0x4474)
                {
                    this.m_CPUFan = fanSpeed;
                }
            }
            return this.m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int fanSpeed = 0;
            if (!this.bsetFanControl && (bHWAction && (this.SystemInfor(0x36, 0) != "")))
            {
                fanSpeed = (int) this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                if (fanSpeed < 0x4474)
                {
                    this.m_CPUFan2 = fanSpeed;
                }
            }
            return this.m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int fanSpeed = 0;
            if (!this.bsetFanControl && (bHWAction && (this.SystemInfor(0x37, 0) != "")))
            {
                fanSpeed = (int) this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                if (fanSpeed < 0x4474)
                {
                    this.m_SYSFan1 = fanSpeed;
                }
            }
            return this.m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int fanSpeed = 0;
            if (!this.bsetFanControl && (bHWAction && (this.SystemInfor(0x38, 0) != "")))
            {
                fanSpeed = (int) this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                if (fanSpeed < 0x4474)
                {
                    this.m_SYSFan2 = fanSpeed;
                }
            }
            return this.m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int fanSpeed = 0;
            if (!this.bsetFanControl && (bHWAction && (this.SystemInfor(0x39, 0) != "")))
            {
                fanSpeed = (int) this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                if (fanSpeed < 0x4474)
                {
                    this.m_SYSFan3 = fanSpeed;
                }
            }
            return this.m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other fan readers, this one does not wait on bsetFanControl. It caches every
        /// reading and returns 0 for values above 0x4474.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (this.SystemInfor(0x3a, 0) != ""))
            {
                this.m_SYSFan4 = (int) this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            }
            return (this.m_SYSFan4 > 0x4474) ? 0 : this.m_SYSFan4;
        }

        /// <summary>
        /// The assignment expression always yields 0, so the field and the return value are both 0.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false) =>
            (this.m_SYSFan5 = 0);

        /// <summary>
        /// getCPUMutilper and getCPUsetMutilper share m_CPUMutilper, so a cached read returns
        /// whichever of the two last read hardware.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_CPUMutilper = this.Class_MSICPUService.getCPUMutilper();
            }
            return this.m_CPUMutilper;
        }

        /// <summary>
        /// The CPU service fills TurboRatioLimit for m_CoreNo cores. The maximum ratio is returned
        /// as uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int maxTurboRatio = 0;
            this.Class_MSICPUService.getCPUMaxTurboRatio(this.m_CoreNo, ref maxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint) maxTurboRatio;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_CPUMutilper = this.Class_MSICPUService.GetCPUsetMutilper();
            }
            return this.m_CPUMutilper;
        }

        /// <summary>
        /// The clock service is queried on every call, whatever bHWAction is.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double clock = 0.0;
            clock = this.Class_PELRAVELClockService.GetClockValue();
            return clock;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated before they are multiplied. A clock of 99.8 with a ratio
            // of 39 gives 99 * 39 = 3861.
            int coreFreq = ((int) this.getCPUClock(false)) * ((int) this.getCPUMutilper(false));
            return coreFreq;
        }

        /// <summary>
        /// Appends one default ratio limit per core to value without clearing it first. It also
        /// refreshes m_CoreNo through getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float ratioLimit = 0f;
            int coreCount = 0;
            int threadCount = 0;
            this.getCPUCoreAndThreadNumber(ref coreCount, ref threadCount, false);
            for (int i = 0; i < coreCount; i++)
            {
                // Keys run from Core1 to CoreN, and the spelling of the key has to match what the
                // CPU service looks up.
                this.Class_MSICPUService.GetDefaultValue($"Core{(i + 1)}Raiolimit", ref ratioLimit);
                value.Add(ratioLimit);
            }
        }

        public override float getDefaultCPUMutilper()
        {
            float ratio = 0f;
            this.Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ratio);
            return ratio;
        }

        /// <summary>
        /// This is the only place m_CoreNo and m_ThreadNo are set. Other per-core calls depend on
        /// it having run.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            this.Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            this.Class_MSICPUService.getDefaultCPUTurboRatio(this.m_CoreNo, ref TurboRatioLimit);
        }

        public override float getDefaultRingMutilper()
        {
            float ratio = 0f;
            this.Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref ratio);
            return ratio;
        }

        public override float getDMailboxCPUMutilper()
        {
            float ratio = 0f;
            this.Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref ratio);
            return ratio;
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0.0;
            double inputPower = this.getPin(bHWAction);
            double outputPower = this.getPout(bHWAction);
            efficiency = (outputPower / inputPower) * 100.0;
            // A ratio above 100 is reported as 90. Math.Max then clamps negative results to 0.
            if (efficiency > 100.0)
            {
                efficiency = 90.0;
            }
            return Math.Max(efficiency, 0.0);
        }

        public override string getEfficiencyValue()
        {
            return string.Format("{0:00.0} %", this.getEfficiency(false));
        }

        /// <summary>
        /// Waits until no fan write is active, then reads the control value from the SuperIO
        /// service. Ids 0x39 and 0x3a reuse the arguments of 0x37 and 0x36, and unknown ids return
        /// 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (this.bsetFanControl)
            {
                // Join with a timeout on the current thread returns after 50 ms, so this is a
                // polling sleep.
                Thread.CurrentThread.Join(50);
            }
            int num = 0;
            switch (Fan)
            {
                case 0x35:
                    num = this.Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;

                case 0x36:
                    num = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;

                case 0x37:
                    num = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;

                case 0x38:
                    num = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;

                case 0x39:
                    num = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;

                case 0x3a:
                    num = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return num;
        }

        /// <summary>
        /// Checks the defaults for automatic mode, using the same rule as GetFanMode: the mode
        /// byte's upper nibble must be non-zero and the high temperature must be at least 0x28.
        /// Unknown ids return true.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int modeByte = 0;
            int highTemp = 0;
            switch (Fan)
            {
                case 0x35:
                    modeByte = this.DefaultValue[9];
                    highTemp = this.DefaultValue[0x11];
                    // Example: a mode byte of 0x40 with a high temperature of 0x30 passes, while
                    // 0x0f fails whatever the temperature is.
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x36:
                    modeByte = this.DefaultValue[0];
                    highTemp = this.DefaultValue[8];
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x37:
                    modeByte = this.DefaultValue[0x12];
                    highTemp = this.DefaultValue[0x1a];
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x38:
                    modeByte = this.DefaultValue[0x24];
                    highTemp = this.DefaultValue[0x2c];
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x39:
                    modeByte = this.DefaultValue[0x12];
                    highTemp = this.DefaultValue[0x1a];
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x3a:
                    modeByte = this.DefaultValue[0];
                    highTemp = this.DefaultValue[8];
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Reads the live mode register 2 and temperature register 0x24 of the fan's channel, and
        /// applies the same rule as GetDefaultFanMode.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int modeByte = 0;
            int highTemp = 0;
            switch (Fan)
            {
                case 0x35:
                    modeByte = this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
                    highTemp = this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x36:
                    modeByte = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    highTemp = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x37:
                    modeByte = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    highTemp = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x38:
                    modeByte = this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 2);
                    highTemp = this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x39:
                    modeByte = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    highTemp = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;

                case 0x3a:
                    modeByte = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    highTemp = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((modeByte & 0xf0) == 0) || (highTemp < 0x28))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Waits for any fan write to finish. It then reads the minimum and maximum duty from
        /// registers 0x27 and 0x2a, converted to percent, and the low and high temperatures from
        /// 0x22 and 0x24.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (this.bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte dutyByte = 0;
            switch (FanControl)
            {
                case 0x35:
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    return;

                case 0x36:
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    return;

                case 0x37:
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    return;

                case 0x38:
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2a);
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    return;

                case 0x39:
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    return;

                case 0x3a:
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    dutyByte = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    MaxSpeed = (int) ((((dutyByte / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    return;
            }
        }

        public override int getGPMode() => 
            this.GPMode;

        /// <summary>
        /// Writes a request to MSR 0x150 and then reads the same MSR. The low byte of the returned
        /// low dword becomes the cached GT ratio. The write has to come first for the read to
        /// reflect it.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint highDword = 0;
                this.Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                uint ratioReply = this.Class_PELRAVELCommService.readMSR(0x150, ref highDword);
                this.m_GTMutilper = (float) (ratioReply & 0xff);
            }
            return this.m_GTMutilper;
        }

        public override int getOCMode() => 
            this.OCMode;

        public override double getPout(bool bHWAction = false) => 
            (this.getIout(bHWAction) * this.getVout(bHWAction));

        /// <summary>
        /// getRingMutilper and getRingsetMutilper share m_RingMutilper, so a cached read returns
        /// whichever of the two last read hardware. getVol case 4 refreshes it through
        /// getRingsetMutilper.
        /// </summary>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_RingMutilper = this.Class_MSICPUService.getRingMutilper();
            }
            return this.m_RingMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_RingMutilper = this.Class_MSICPUService.GetRingsetMutilper();
            }
            return this.m_RingMutilper;
        }

        /// <summary>
        /// Returns the same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol() => 
            this.getSVIDOffset();

        /// <summary>
        /// Clamps mailbox data and converts it to table units. Example: 1843 / 1024 = 1.7998, and
        /// (17998.05 + 5) / 10 truncates to 1800, giving 180000. That is Vol1 position 600, and
        /// setSVIDVol(180000) writes 1843 back.
        /// </summary>
        public override long getSVIDOffset()
        {
            long num = 0L;
            int mailBoxData = 0;
            this.Class_MSICPUService.getMailBoxData(0x12, 0, ref mailBoxData);
            // Data below 1229 becomes 1843, and data above 3112 becomes 3112. 3112 converts to
            // 303900.
            if (mailBoxData < 1229)
            {
                num = 1843L;
            }
            else if (mailBoxData > 3112)
            {
                num = 3112L;
            }
            else
            {
                num = mailBoxData;
            }
            double volts = Convert.ToDouble((double) num) / 1024.0;
            // Dividing by 1024 gives volts. Scaling by 10000, adding 5 and dividing by 10 rounds
            // to thousandths, and the final * 100 gives table units.
            num = (int) (((volts * 10000.0) + 5.0) / 10.0);
            return (num * 100L);
        }

        public override long getVCoreVID() =>
            0L;

        /// <summary>
        /// Mailbox data 0 means Auto and returns -1. Otherwise it is clamped to 819 to 1843, giving
        /// 80000 to 180000. Example: 1229 gives 120000, and setVol1(120000) writes 1229 back.
        /// </summary>
        public override long getVCoreOffset()
        {
            long num = 0L;
            int mailBoxData = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 0, ref mailBoxData);
            // Clamping to 819 keeps the result at 80000 or more, the first numeric entry of Vol2.
            num = (mailBoxData == 0) ? -1 : ((mailBoxData < 819) ? 819 : ((mailBoxData > 1843) ? 1843 : mailBoxData));
            if (num >= 0L)
            {
                double volts = Convert.ToDouble((double) num) / 1024.0;
                num = (int) (((volts * 10000.0) + 5.0) / 10.0);
            }
            // -1 passes through unscaled, so it matches the -1 Auto entry of the table.
            return (num >= 0L) ? (num * 100L) : num;
        }

        public override long getRingOffset()
        {
            long num = 0L;
            int mailBoxData = 0;
            // Sub-index 2 pairs with setRingVol, and getGTOffset's sub-index 1 pairs with
            // setGTVol. Both read and write the same slots through this index.
            this.Class_MSICPUService.getMailBoxData(0x10, 2, ref mailBoxData);
            num = (mailBoxData == 0) ? -1 : ((mailBoxData < 819) ? 819 : ((mailBoxData > 1843) ? 1843 : mailBoxData));
            if (num >= 0L)
            {
                double volts = Convert.ToDouble((double) num) / 1024.0;
                num = (int) (((volts * 10000.0) + 5.0) / 10.0);
            }
            return (num >= 0L) ? (num * 100L) : num;
        }

        public override long getGTOffset()
        {
            long num = 0L;
            int mailBoxData = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 1, ref mailBoxData);
            num = (mailBoxData == 0) ? -1 : ((mailBoxData < 819) ? 819 : ((mailBoxData > 1843) ? 1843 : mailBoxData));
            if (num >= 0L)
            {
                double volts = Convert.ToDouble((double) num) / 1024.0;
                num = (int) (((volts * 10000.0) + 5.0) / 10.0);
            }
            return (num >= 0L) ? (num * 100L) : num;
        }

        /// <summary>
        /// Converts mailbox offset data to table units without clamping. Example: 5 gives 5 / 1024
        /// * 10000 = 48.8, then (48.8 + 5) / 10 truncates to 5, giving 500. setVolOffset(500)
        /// writes 5 back.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long num = 0L;
            int mailBoxData = 0;
            this.Class_MSICPUService.getMailBoxOffsetData(Vol, ref mailBoxData);
            num = mailBoxData;
            // A negative value skips the rounding step but is still multiplied by 100 on return.
            if (num >= 0L)
            {
                double volts = Convert.ToDouble((double) num) / 1024.0;
                num = (int) (((volts * 10000.0) + 5.0) / 10.0);
            }
            return (num * 100L);
        }

        /// <summary>
        /// Returns a temperature for one sensor id. CPU and system temperatures come from the
        /// SuperIO service with fallbacks. Core readings go straight to the CPU service. The MOS
        /// ids report fixed values once a hardware read is requested, and unknown ids return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int tempValue = 0;
            switch (Temp)
            {
                case 0x79:
                    if (bHWAction && (this.SystemInfor(0x79, 0) != ""))
                    {
                        // A SuperIO reading of 0 or 0xff counts as invalid, and the difference
                        // between the CPU service's two core temperature calls is used instead.
                        this.m_CPUTemp = this.Class_PELRAVELSuperIOService.hw_GetnVolt(240);
                        if ((this.m_CPUTemp == 0) || (this.m_CPUTemp == 0xff))
                        {
                            this.m_CPUTemp = this.Class_MSICPUService.getCPUCoreTempTjmax() - this.Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    tempValue = this.m_CPUTemp;
                    break;

                case 0x7a:
                    if (bHWAction && (this.SystemInfor(0x7a, 0) != ""))
                    {
                        tempValue = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // Readings of 0xff or more keep the previous system temperature.
                        this.m_SYSTemp = (tempValue < 0xff) ? tempValue : this.m_SYSTemp;
                    }
                    tempValue = this.m_SYSTemp;
                    break;

                case 0x7b:
                    tempValue = 0;
                    break;

                case 0x7c:
                    tempValue = this.Class_MSICPUService.getCPUCoreTemp();
                    break;

                case 0x7d:
                    tempValue = this.Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case 0x5b:
                    if (bHWAction && (this.SystemInfor(0x5b, 0) != ""))
                    {
                        // The ten MOS ids report fixed values from 20 to 65 in steps of 5,
                        // starting with 20 for 0x5b. No hardware is read.
                        this.m_MOSTemp1 = 20;
                    }
                    tempValue = this.m_MOSTemp1;
                    break;

                case 0x5c:
                    if (bHWAction && (this.SystemInfor(0x5c, 0) != ""))
                    {
                        this.m_MOSTemp2 = 25;
                    }
                    tempValue = this.m_MOSTemp2;
                    break;

                case 0x5d:
                    if (bHWAction && (this.SystemInfor(0x5d, 0) != ""))
                    {
                        this.m_MOSTemp3 = 30;
                    }
                    tempValue = this.m_MOSTemp3;
                    break;

                case 0x5e:
                    if (bHWAction && (this.SystemInfor(0x5e, 0) != ""))
                    {
                        this.m_MOSTemp4 = 35;
                    }
                    tempValue = this.m_MOSTemp4;
                    break;

                case 0x5f:
                    if (bHWAction && (this.SystemInfor(0x5f, 0) != ""))
                    {
                        this.m_MOSTemp5 = 40;
                    }
                    tempValue = this.m_MOSTemp5;
                    break;

                case 0x60:
                    if (bHWAction && (this.SystemInfor(0x60, 0) != ""))
                    {
                        this.m_MOSTemp6 = 45;
                    }
                    tempValue = this.m_MOSTemp6;
                    break;

                case 0x61:
                    if (bHWAction && (this.SystemInfor(0x61, 0) != ""))
                    {
                        this.m_MOSTemp7 = 50;
                    }
                    tempValue = this.m_MOSTemp7;
                    break;

                case 0x62:
                    if (bHWAction && (this.SystemInfor(0x62, 0) != ""))
                    {
                        this.m_MOSTemp8 = 55;
                    }
                    tempValue = this.m_MOSTemp8;
                    break;

                case 0x63:
                    if (bHWAction && (this.SystemInfor(0x63, 0) != ""))
                    {
                        this.m_MOSTemp9 = 60;
                    }
                    tempValue = this.m_MOSTemp9;
                    break;

                case 100:
                    if (bHWAction && (this.SystemInfor(100, 0) != ""))
                    {
                        this.m_MOSTemp10 = 65;
                    }
                    tempValue = this.m_MOSTemp10;
                    break;
            }
            return tempValue;
        }

        public override double getIin(bool bHWAction = false) =>
            Math.Max(this.m_Vin, 0.0);

        public override double getIout(bool bHWAction = false) =>
            Math.Max(this.m_Iout, 0.0);

        public override double getVin(bool bHWAction = false) =>
            Math.Max(this.m_Vin, 0.0);

        /// <summary>
        /// Input power is the product of the two input getters. Both are clamped at 0, so the
        /// product is never negative.
        /// </summary>
        public override double getPin(bool bHWAction = false) =>
            (this.getVin(bHWAction) * this.getIin(bHWAction));

        public override string getPoutValue()
        {
            return string.Format("{0:00.000} W", this.getPout(false));
        }

        public override int getIndexFromMBTable(int Type, byte result) =>
            0;

        public override int getMBID() =>
            this.MBID;

        public override int getMBVER() =>
            this.MBVER;

        /// <summary>
        /// Timing ids 0x51 and 0 take their ranges from ddrtiming, which needs DelayLoading to have
        /// run. Every other id goes to the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if ((Timing == 0x51) || (Timing == 0))
            {
                this.ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            }
            else
            {
                this.Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
            }
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string str = "";
            // The value for the given channel is read through ddrtiming and converted to a string.
            str = this.ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return str;
        }

        /// <summary>
        /// A single read without retry, divided by 1000.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_GPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b) / 1000f;
            }
            return this.m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retries = 0;
                do
                {
                    // Retries up to seven reads while the value is not positive, as in getVol. The
                    // value is divided by 1000.
                    this.m_CPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a) / 1000f;
                    if (retries > 5)
                    {
                        break;
                    }
                    retries++;
                }
                while (this.m_CPUSensorVolt <= 0f);
            }
            return this.m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retries = 0;
                do
                {
                    // The reading is divided by 1000 and then multiplied by 2. The 5 V and 12 V
                    // getters below multiply by 5 and 11 instead.
                    this.m_33SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f) * 2f;
                    if (retries > 5)
                    {
                        break;
                    }
                    retries++;
                }
                while (this.m_33SensorVolt <= 0f);
            }
            return this.m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retries = 0;
                do
                {
                    this.m_5SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f) * 5f;
                    if (retries > 5)
                    {
                        break;
                    }
                    retries++;
                }
                while (this.m_5SensorVolt <= 0f);
            }
            return this.m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int retries = 0;
                do
                {
                    this.m_12SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f) * 11f;
                    if (retries > 5)
                    {
                        break;
                    }
                    retries++;
                }
                while (this.m_12SensorVolt <= 0f);
            }
            return this.m_12SensorVolt;
        }

        /// <summary>
        /// Appends five limits of 1000. Every call appends again, so calling it twice leaves ten
        /// entries, with the first five still used by ids 0 to 4.
        /// </summary>
        public override void initFanLimit()
        {
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
        }

        public override void setMBID(int mbid, int mbver = 1)
        {
            this.MBID = mbid;
            this.MBVER = mbver;
        }

        /// <summary>
        /// Overwrites an existing entry. fanid must already be within the list, so initFanLimit has
        /// to run first.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            this.FanLimit[fanid] = fanrpm;
        }

        public override void SetChannel(int iChannel)
        {
            this.ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            this.ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override bool setCPUClock(double fsb, string blck = "")
        {
            this.Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            this.Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            this.Class_MSICPUService.setRingMutilper(value);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            this.Class_MSICPUService.setCoreCPUMutilper(this.m_CoreNo, ratio);
        }

        /// <summary>
        /// Writes a request to MSR 0x150 and reads the reply. The low byte is then cleared, and the
        /// value is written back with a second request code.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint mailboxValue = 0;
            uint highDword = 0;
            this.Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            mailboxValue = this.Class_PELRAVELCommService.readMSR(0x150, ref highDword);
            mailboxValue &= Convert.ToUInt32(0xffffff00);
            this.Class_PELRAVELCommService.writeMSR(0x150, mailboxValue, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            this.Class_MSICPUService.setCoreCPURatiolimit(this.m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Sets bsetFanControl for the whole write. It then maps pos to a percentage and a duty
        /// byte, and programs a fixed duty on the fan's SuperIO channel. The channel mapping is the
        /// same as in getAutoFan.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            this.bsetFanControl = true;
            int speedPercent = 0;
            int dutyByte = 0;
            // pos 0 to 3 give 100, 75, 50 and 25 percent, with duty bytes 0xff, 0xbf, 0x7f and
            // 0x3f. These match FanControlPosToValue and csFanCtl.
            switch (pos)
            {
                case 0:
                    speedPercent = 100;
                    dutyByte = 0xff;
                    break;

                case 1:
                    speedPercent = 75;
                    dutyByte = 0xbf;
                    break;

                case 2:
                    speedPercent = 50;
                    dutyByte = 0x7f;
                    break;

                case 3:
                    speedPercent = 25;
                    dutyByte = 0x3f;
                    break;

                // Any other pos, including negative values, falls back to 50 percent.
                default:
                    speedPercent = 50;
                    dutyByte = 0x7f;
                    break;
            }
            switch (Fan)
            {
                case 0x35:
                    // The order is: mode byte 0x42 for the CPU fans or 0x40 for the others, then
                    // register 0x35 cleared, 0x36 set to 1, the duty byte in 0x37, and finally the
                    // temperature curve with equal minimum and maximum.
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, dutyByte);
                    // Passing the same percentage as both minimum and maximum gives a flat curve
                    // at one speed.
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(2, speedPercent, speedPercent, 0x20, 0x20, 0x20, 0x79);
                    break;

                case 0x36:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, dutyByte);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(1, speedPercent, speedPercent, 0x20, 0x20, 0x20, 0x79);
                    break;

                case 0x37:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, dutyByte);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(3, speedPercent, speedPercent, 0x20, 0x20, 0x20, 0x77);
                    break;

                case 0x38:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, dutyByte);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(9, speedPercent, speedPercent, 0x20, 0x20, 0x20, 0x77);
                    break;

                case 0x39:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, dutyByte);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(3, speedPercent, speedPercent, 0x20, 0x20, 0x20, 0x77);
                    break;

                case 0x3a:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, dutyByte);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(1, speedPercent, speedPercent, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            // Clearing the flag lets the waiting readers in getFanControl and getFanTempControl
            // continue.
            this.bsetFanControl = false;
        }

        /// <summary>
        /// Sets bsetFanControl while it programs the fan's channel with a temperature curve. It
        /// then writes register 0x35, pauses, and clears register 0x36. Unknown ids change nothing
        /// except toggling the flag.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            this.bsetFanControl = true;
            switch (FanControl)
            {
                case 0x35:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    // LowTemp is passed twice, so two of the temperature points are set to the
                    // same value.
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    // The current thread is paused for 150 ms between the register 0x35 and 0x36
                    // writes.
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;

                case 0x36:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;

                case 0x37:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;

                case 0x38:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
                    break;

                case 0x39:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;

                case 0x3a:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;
            }
            this.bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            this.Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd() =>
            this.Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();

        public override void setGPMode(int _mode)
        {
            this.GPMode = _mode;
        }

        /// <summary>
        /// GPMode 0 sets phase 60 to the count from SystemInfor(0x44, 8), and the other phases to
        /// 1. Modes 1 and 2 set every phase to 0. Mode 2 also restores VTT one table position
        /// lower, and other modes do nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (this.GPMode)
            {
                case 0:
                    if (this.SystemInfor(60, 0) != "")
                    {
                        // SystemInfor(0x44, 8) returns "8", so the first phase is set to 8.
                        this.setPhase(60, (int) Convert.ToDouble(this.SystemInfor(0x44, 8)));
                    }
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase(0x3d, 1);
                    }
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase(0x3e, 1);
                    }
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase(0x3f, 1);
                    }
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase(0x40, 1);
                    }
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase(0x41, 1);
                    }
                    // vtt holds the table position recorded at construction, so this writes that
                    // setting back.
                    if ((this.vttVol >= 0) && (this.vtt >= 0))
                    {
                        this.setVol(this.vttVol, this.vtt);
                    }
                    break;

                case 1:
                    if (this.SystemInfor(60, 0) != "")
                    {
                        this.setPhase(60, 0);
                    }
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase(0x3d, 0);
                    }
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase(0x3e, 0);
                    }
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase(0x3f, 0);
                    }
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase(0x40, 0);
                    }
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase(0x41, 0);
                    }
                    if ((this.vttVol >= 0) && (this.vtt >= 0))
                    {
                        this.setVol(this.vttVol, this.vtt);
                    }
                    break;

                case 2:
                    if (this.SystemInfor(60, 0) != "")
                    {
                        this.setPhase(60, 0);
                    }
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase(0x3d, 0);
                    }
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase(0x3e, 0);
                    }
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase(0x3f, 0);
                    }
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase(0x40, 0);
                    }
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase(0x41, 0);
                    }
                    // Requiring vtt of at least 1 keeps vtt - 1 a valid table index.
                    if ((this.vttVol >= 0) && (this.vtt >= 1))
                    {
                        this.setVol(this.vttVol, this.vtt - 1);
                    }
                    break;
            }
        }

        public override void setOCMode(int _mode)
        {
            this.OCMode = _mode;
        }

        /// <summary>
        /// Only LED 0x44 has a hardware output. ON writes 0 to GPIO 5,1 and OFF writes 1, which
        /// getPhaseLED reads back negated.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case 0x44:
                    if (this.SystemInfor(0x44, 0) != "")
                    {
                        this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each phase id is applied only when its label is non-empty. Only phase 60 reaches
        /// hardware, through the uP1618 field at address 0x8a with apsconfig.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case 60:
                    if (this.SystemInfor(60, 0) != "")
                    {
                        this.setPhase1(PhaseNum);
                    }
                    break;

                case 0x3d:
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase2(PhaseNum);
                    }
                    break;

                case 0x3e:
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase3(PhaseNum);
                    }
                    break;

                case 0x3f:
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase4(PhaseNum);
                    }
                    break;

                case 0x40:
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase5(PhaseNum);
                    }
                    break;

                case 0x41:
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase6(PhaseNum);
                    }
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            this.uP1618.setPhase(0x8a, PhaseNum, this.apsconfig);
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
        /// Changes bits of one CMOS byte in bank 0x72 with a read-modify-write. Functions 1, 2, 4
        /// and 5 then write 0x86 to I/O port 0xb2, while functions 0 and 3 write only the CMOS
        /// byte. Unknown function types write nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            switch (FuncType)
            {
                case 0:
                {
                    // The target bit is 1 for "P67" and 3 otherwise, and bit 2 is always set. Bits
                    // are expanded one per byte, reversed on little-endian machines, and packed
                    // back into one byte value.
                    int index = (this.SystemInfor(0x81, 0).ToUpper() == "P67") ? 1 : 3;
                    byte cmosByte = (byte) this.Class_PELRAVELCommService.readCMOS(0x72, 0xe7);
                    BitArray array = new BitArray(new byte[] { cmosByte });
                    bool[] values = new bool[array.Count];
                    array.CopyTo(values, 0);
                    byte[] bytes = (from bit in values select bit ? ((byte) 1) : ((byte) 0)).ToArray<byte>();
                    bytes[index] = ValueToSet;
                    bytes[2] = 1;
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(bytes);
                    }
                    int newValue = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, newValue);
                    break;
                }
                case 1:
                {
                    // Example: a byte of 0x00 with ValueToSet 1 sets bits 4 and 5 and writes 0x30.
                    // ValueToSet is ORed into the fold as the bit, so only 0 or 1 leaves the
                    // neighbouring bits intact.
                    int index = 4;
                    byte cmosByte = (byte) this.Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    BitArray array = new BitArray(new byte[] { cmosByte });
                    bool[] values = new bool[array.Count];
                    array.CopyTo(values, 0);
                    byte[] bytes = (from bit in values select bit ? ((byte) 1) : ((byte) 0)).ToArray<byte>();
                    bytes[index] = ValueToSet;
                    // Bit 5 is forced to 1, which is the bit getCMOSFunc function 0 reports.
                    bytes[5] = 1;
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(bytes);
                    }
                    int newValue = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xec, newValue);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                }
                case 2:
                {
                    // The top two bits are always set, and the low six bits come from ValueToSet.
                    // Example: 0x1b becomes 0xdb, and getCMOSFunc function 2 masks it back to
                    // 0x1b.
                    int newValue = (int) Convert.ToDouble(ValueToSet);
                    newValue |= 1 << 7;
                    newValue |= 1 << 6;
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xed, newValue);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                }
                case 3:
                {
                    // Bits 0 to 5 are kept, ValueToSet goes into bits 6 and 7, and bit 0 is then
                    // forced on. Example: 0x12 with value 2 becomes 0x93, which function 3 reads
                    // back as Enabled.
                    byte keptBits = (byte) this.Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    keptBits = (byte) (keptBits & 0x3f);
                    int newValue = (int) Convert.ToDouble(ValueToSet);
                    newValue = (newValue << 6) | keptBits;
                    newValue |= 1;
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, newValue);
                    break;
                }
                case 4:
                {
                    int index = 4;
                    byte cmosByte = (byte) this.Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    BitArray cmosBits = new BitArray(new byte[] { cmosByte });
                    cmosBits[index] = true;
                    int[] packed = new int[1];
                    // A BitArray copied into an int[] packs index 0 as the least significant bit,
                    // so the original byte is rebuilt with bit 4 set and no reversal is needed.
                    cmosBits.CopyTo(packed, 0);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xec, packed[0]);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                }
                case 5:
                {
                    // Bits 0 and 6 are cleared, bits 2 and 4 are set, and bits 1 and 5 follow
                    // ValueToSet > 0. Bits 3 and 7 are kept. Example: 0xff becomes 0xbe with a
                    // value above 0, and 0x9c with 0.
                    byte cmosByte = (byte) this.Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    BitArray cmosBits = new BitArray(new byte[] { cmosByte });
                    cmosBits[0] = false;
                    cmosBits[1] = ValueToSet > 0;
                    cmosBits[2] = true;
                    cmosBits[4] = true;
                    cmosBits[5] = ValueToSet > 0;
                    cmosBits[6] = false;
                    int[] packed = new int[1];
                    cmosBits.CopyTo(packed, 0);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xec, packed[0]);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                }
            }
        }

        /// <summary>
        /// pos is a table position, as returned by getVol or chosen from the getVolCount list. It
        /// indexes the table directly, so a position past the end throws. Mailbox ids write a
        /// converted value, and SMB ids write the code stored at the same position.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 4:
                    if (this.SystemInfor(4, 0) != "")
                    {
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    }
                    break;

                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        // The table value, not the position, is what reaches the mailbox. Position
                        // 600 sends 180000, which setSVIDVol turns into 1843.
                        this.setSVIDVol((int) this.vt.Vol1[pos]);
                    }
                    break;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        this.setVol1((int) this.vt.Vol2[pos]);
                    }
                    break;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.setRingVol((int) this.vt.Vol3[pos]);
                    }
                    break;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        // The byte written is the code at pos, so for Vol6 and DDRRef the written
                        // code differs from the position.
                        this.Class_MSISMBService.ByteWrite(0x20, 1, this.vt.Vol4ToSMBVal[pos]);
                    }
                    break;

                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x20, 2, this.vt.Vol5ToSMBVal[pos]);
                    }
                    break;

                case 12:
                    if (this.SystemInfor(12, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x26, 1, this.vt.Vol6ToSMBVal[pos]);
                    }
                    break;

                case 14:
                    // The GPIO is driven before the label check, so it changes even when the id
                    // has no label.
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (this.SystemInfor(14, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x26, 2, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 15:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (this.SystemInfor(15, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x26, 3, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 16:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (this.SystemInfor(0x10, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(40, 1, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 17:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (this.SystemInfor(0x11, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(40, 2, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 18:
                    if (this.SystemInfor(0x12, 0) != "")
                    {
                        // Position 0 of DDRRef5 is -1, which setGTVol sends as 0. getGTOffset
                        // later reads 0 back as -1.
                        this.setGTVol((int) this.vt.DDRRef5[pos]);
                    }
                    break;

                case 19:
                    if (this.SystemInfor(0x13, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0xff, 0xff, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 24:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        this.setVolOffset(0, (int) this.vt.VolOffset1[pos]);
                    }
                    break;

                case 25:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        // Id 25 writes mailbox index 2 and id 26 writes index 1, mirroring getVol.
                        this.setVolOffset(2, (int) this.vt.VolOffset2[pos]);
                    }
                    break;

                case 26:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        this.setVolOffset(1, (int) this.vt.VolOffset3[pos]);
                    }
                    break;

                case 27:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.setVolOffset(3, (int) this.vt.VolOffset4[pos]);
                    }
                    break;

                case 28:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.setVolOffset(4, (int) this.vt.VolOffset5[pos]);
                    }
                    break;

                case 29:
                    if (this.SystemInfor(0x1d, 0) != "")
                    {
                        this.setVolOffset(5, (int) this.vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // A negative Auto value is sent as 0. Otherwise the value is multiplied by 1024,
            // divided by 10000, and rounded to the nearest unit by adding 5 and dividing by 10.
            // Example: 120000 gives 12288, then 1229.
            this.Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0) ? 0 : ((((pos * 0x400) / 10000) + 5) / 10), false);
        }

        private void setSVIDVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0) ? 0 : ((((Vol * 0x400) / 10000) + 5) / 10), false);
        }

        private void setRingVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : ((((Vol * 0x400) / 10000) + 5) / 10), false);
        }

        private void setGTVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : ((((Vol * 0x400) / 10000) + 5) / 10), false);
        }

        /// <summary>
        /// 0 is sent unchanged. Other offsets use the same rounding as the voltage setters, so 500
        /// gives 51, then 5, and 1000 gives 10.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            this.Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : ((((Offset * 0x400) / 10000) + 5) / 10));
        }

        /// <summary>
        /// Maps an info id to a label, flag, coordinate or image path. The index argument picks the
        /// variant for the LED and image ids. An empty string means the feature is absent, and many
        /// callers skip an id whose label is empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            switch (info)
            {
                case 0x80:
                    return "Intel";

                case 0x81:
                    // Repeats the constructor's substring test, so the tag always matches what the
                    // comm service was built with.
                    return ((this.sMB.IndexOf("H87") != -1) ? "H87" : ((this.sMB.IndexOf("B85") != -1) ? "B85" : "Z87"));

                case 130:
                    return "Intel";

                case 0x83:
                    return ((this.sMB.IndexOf("H87") != -1) ? "H87" : ((this.sMB.IndexOf("B85") != -1) ? "B85" : "Z87"));

                case 0x84:
                    return "Nuvoton";

                case 0x85:
                    return "NCT6779D";

                case 4:
                    // The label depends on the last RingRatio entry being 80, so buildTable(4)
                    // must have filled that table. An empty table throws here.
                    if (this.vt.RingRatio[this.vt.RingRatio.Count - 1] != 80f)
                    {
                        return "";
                    }
                    return "Ring Ratio";

                case 5:
                    return "CPU Ratio";

                case 1:
                    return "1";

                case 2:
                    return "1";

                case 0x86:
                    return "100";

                case 6:
                    // Only a board string containing the substring that names the fallback tag of
                    // case 0x81 gets a base-clock label. Otherwise id 6 is treated as absent.
                    if (this.sMB.IndexOf("Z87") == -1)
                    {
                        return "";
                    }
                    return "Base Clock (MHz)";

                case 0x21:
                    return "1";

                case 0x24:
                    return "1";

                case 7:
                    return "VCCIN Voltage";

                case 8:
                    return "CPU Core Voltage";

                case 12:
                    return "DRAM Voltage";

                case 13:
                    return "DDR VREF";

                case 0x27:
                    return "GT Voltage";

                case 40:
                    return "DRAM Voltage";

                case 0x29:
                    return "CPU IO Voltage";

                case 0x2b:
                    return "VCCIN Voltage";

                case 0x35:
                    return "CPU Fan 1";

                case 0x36:
                    return "CPU Fan 2";

                case 0x37:
                    return "System Fan 1";

                // Indexes 2 to 5 return image paths, and any other index returns an empty string.
                case 0x43:
                    switch (index)
                    {
                        case 2:
                            return "image2\\LED\\AllD\\All_Default.bmp";

                        case 3:
                            return "image2\\LED\\All\\All_Down.bmp";

                        case 4:
                            return "image2\\LED\\All\\All_Over.bmp";

                        case 5:
                            return "image2\\LED\\All\\All_Disable.bmp";
                    }
                    return str;

                case 0x44:
                    switch (index)
                    {
                        // The default image is only returned when the phase 60 label exists,
                        // because that label is what the LED names.
                        case 2:
                            if (this.SystemInfor(60, index) != "")
                            {
                                return "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            }
                            return str;

                        case 3:
                            return "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";

                        case 4:
                            return "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";

                        case 5:
                            return "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";

                        case 6:
                            return "630";

                        case 7:
                            return "14";

                        case 8:
                            return "8";

                        case 9:
                            return "557";

                        case 10:
                            return "15";
                    }
                    // Other indexes build the LED name from the phase 60 label, or return empty
                    // when that label is empty.
                    return (this.SystemInfor(60, index) == "") ? "" : (this.SystemInfor(60, index) + " LED");

                case 0x45:
                    switch (index)
                    {
                        case 2:
                            if (this.SystemInfor(0x3d, index) != "")
                            {
                                return "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            }
                            return str;

                        case 3:
                            return "image2\\LED\\drmos\\DrMOS LED_(down).bmp";

                        case 4:
                            return "image2\\LED\\drmos\\DrMOS LED_(over).bmp";

                        case 5:
                            return "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";

                        case 6:
                            return "458";

                        case 7:
                            return "14";

                        case 8:
                            return "1";

                        case 9:
                            return "537";

                        case 10:
                            return "15";

                        case 17:
                            return "1";

                        case 18:
                            return "1";
                    }
                    return (this.SystemInfor(0x3d, index) == "") ? "" : (this.SystemInfor(0x3d, index) + " LED");

                // Index 6 and 7 return coordinates, and every other index returns "1".
                case 0x66:
                    switch (index)
                    {
                        case 6:
                            return "686";

                        case 7:
                            return "48";

                        default:
                            return "1";
                    }

                case 0x65:
                    switch (index)
                    {
                        case 6:
                            return "430";

                        case 7:
                            return "68";
                    }
                    return "image2\\LED\\N_CPU_Intel.bmp";

                case 0x68:
                    switch (index)
                    {
                        case 6:
                            return "589";

                        case 7:
                            return "36";
                    }
                    return "image2\\LED\\N_DDR2.bmp";

                case 0x69:
                    switch (index)
                    {
                        case 6:
                            return "630";

                        case 7:
                            return "36";
                    }
                    return "image2\\LED\\N_DDR2.bmp";

                case 0x6d:
                    switch (index)
                    {
                        case 6:
                            return "686";

                        case 7:
                            return "93";
                    }
                    return "1";

                case 0x72:
                    return "1";

                case 0x73:
                    return "1";

                case 0x76:
                    return "1";

                case 0x79:
                    return "CPU";

                case 0x7a:
                    return "System";

                case 0x7e:
                    return "Realtek";

                case 0x8a:
                    return "1";

                case 140:
                    // The flag is "1" only when bit 7 of the comm service's byte is set.
                    return ((Convert.ToByte(this.Class_PELRAVELCommService.get_NewBios()) >> 7) == 1) ? "1" : "";

                case 0x8b:
                    // The flag is "1" only when bit 6 of the comm service's flag byte is set.
                    return (((Convert.ToByte(this.Class_PELRAVELCommService.get_NewFlag()) & 0x40) >> 6) != 1) ? "" : "1";

                default:
                    return str;
            }
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "") =>
            this.Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "") =>
            this.Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);

        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            this.Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }

        public override void WriteBIOS()
        {
            this.Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue() =>
            this.Class_MSIBIOSDataService.SetValue();

        /// <summary>
        /// The VOL and REFVOL pairs match the slave and port arguments getVol and setVol pass to
        /// the SMB service. HW_MONITOR2 and HW_MONITOR3 match the last two arguments given to the
        /// comm service in the constructor.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_PORT = 0xff,
            VOL1_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL2_SLV = 0xff,
            VOL3_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL4_PORT = 1,
            VOL4_SLV = 0x20,
            VOL5_PORT = 2,
            VOL5_SLV = 0x20,
            VOL6_PORT = 1,
            VOL6_SLV = 0x26,
            REFVOL1_PORT = 2,
            REFVOL1_SLV = 0x26,
            REFVOL2_PORT = 3,
            REFVOL2_SLV = 0x26,
            REFVOL3_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL4_PORT = 2,
            REFVOL4_SLV = 40,
            REFVOL5_PORT = 0xff,
            REFVOL5_SLV = 0x8a,
            REFVOL6_PORT = 0xff,
            REFVOL6_SLV = 0xff,
            CPU_PHASE = 0x8a,
            POWER_METER = 180,
            POWERGEN = 0,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 90
        }

        private enum DRMOSTEMP
        {
            DRMOS1 = 0x11,
            DRMOS2 = 0x12,
            DRMOS3 = 0x13,
            DRMOS4 = 20,
            DRMOS5 = 0x15,
            DRMOS6 = 0x16,
            DRMOS7 = 0x17,
            DRMOS8 = 0x18,
            DRMOS9 = 0x19,
            DRMOS10 = 0x1a
        }

        /// <summary>
        /// These ids match the three channels 0x20 to 0x22 that the power card methods pass to
        /// getPowerCardValue.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        /// <summary>
        /// These bounds repeat the literal thresholds used in getWarningLevel and IsWarningLevel,
        /// in the same table units as the voltage tables.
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
            VolOffset6_Lower = 0
        }
    }
}
