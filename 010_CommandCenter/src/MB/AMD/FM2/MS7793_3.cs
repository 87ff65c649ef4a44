/*
 * Controls one mainboard model. It reads and sets CPU clock and ratios, regulator voltages over
 * SMBus, a GPIO-switched DRAM voltage, super I/O fan speeds and fan curves, temperatures, CMOS
 * option bits and BIOS setup items, mostly by handing work to service objects built in the
 * constructor. The constructor fills the voltage, ratio and choice tables in parallel through
 * buildTable. After that, getVolCount, getVol, getVolDefault, IsWarningLevel, getWarningLevel and
 * setVol all work in positions into those same tables, mapping a position to a displayed value and
 * to the raw byte sent to the device. SystemInfor returns a label per item code, and an empty
 * label makes most getters and setters skip the hardware for that item. Most getters with a
 * bHWAction flag read hardware and refresh an m_ cache field only when it is true; otherwise they
 * return the last cached value, which starts at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using CommandCenter;

namespace CommandCenter.MB.AMD.FM2
{
    internal class MS7793_3 : Mainboard
    {
        /// <summary>
        /// Each rail has a slave address (_SLV) and register (_PORT) pair, which getVol and setVol
        /// cast to numbers for SMBus byte reads and writes. C# enum members may share a value, as
        /// VOL1_SLV and VOL2_SLV do, so only these numeric casts are meaningful; turning such a
        /// value back into a name would be ambiguous. HW_MONITOR2 and HW_MONITOR3 equal the 0x5c
        /// and 0x5a passed to the comm service in the constructor.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,

            VOL1_SLV = 0x20,
            VOL1_PORT = 0x01,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x02,

            VOL3_SLV = 0x50,
            VOL3_PORT = 0x03,

            VOL4_SLV = 0x50,
            VOL4_PORT = 0x01,

            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,

            VOL6_SLV = 0xff,
            VOL6_PORT = 0xff,

            REFVOL1_SLV = 0x22,
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 0x03,

            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,

            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,

            CPU_PHASE = 0x8a,

            POWER_METER = 0xB4,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5A
        };

        private const int VOLTAGE = 0x0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Voltage table entries are stored as integers, and dividing by VOLT_UNIT gives the figure
        /// shown with four decimals, so 150000 shows as 1.5000. getVol divides by 100 * 1000, the
        /// same number, so its results are on the same scale.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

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
            DRMOS10 = 0x1A
        };

        /// <summary>
        /// The three values equal the pw codes 0x20, 0x21 and 0x22 that the power card methods pass
        /// as literals.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        /// <summary>
        /// Voltage bounds use the same integer scale as the voltage tables, so Vol1_Upper 203650
        /// matches a displayed 2.0365. IsWarningLevel compares table entries against these bounds,
        /// and getWarningLevel looks up the entries closest to them. FSB_Lower and FSB_Upper are
        /// instead searched for as exact values in the FSB list.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,

            Vol1_Upper = 203650,
            Vol1_Lower = 103900,

            Vol2_Upper = 179510,
            Vol2_Lower = 74600,

            Vol3_Upper = 180700,
            Vol3_Lower = 81000,

            Vol4_Upper = 999999,
            Vol4_Lower = 0,

            Vol5_Upper = 180700,
            Vol5_Lower = 81000,

            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            RefVol_Upper = 990000,
            RefVol_Lower = 10000,

            IGD_Upper = 9999,
            IGD_Lower = 99
        }

        /// <summary>
        /// Last table value read for each rail by getVol. Each starts at 0 and changes only when
        /// getVol runs with bHWAction true, the rail's label is non-empty and the byte read is
        /// found in the rail's SMB value list.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;
        private float m_RefVol1 = 0;
        private float m_RefVol2 = 0;
        private float m_RefVol3 = 0;
        private float m_RefVol4 = 0;
        private float m_RefVol5 = 0;
        private float m_RefVol6 = 0;
        /// <summary>
        /// Kept in MHz multiplied by 100000, so that getVol's shared final division by 100 * 1000
        /// returns MHz; 800 MHz is stored as 80000000.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw super I/O readings for getVol codes 39 to 42. getVol multiplies them by 100 before
        /// its final division, so the caller gets the reading divided by 1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;

        //LED
        private Boolean m_Led1 = false;
        /// <summary>
        /// Together with m_Led1 these hold cached states for phase LED codes 67 to 73; getPhaseLED
        /// reports the inverse of each.
        /// </summary>
        private Boolean m_Led2 = false;
        private Boolean m_Led3 = false;
        private Boolean m_Led4 = false;
        private Boolean m_Led5 = false;
        private Boolean m_Led6 = false;
        private Boolean m_Led7 = false;

        /// <summary>
        /// Settings file used as a small store. setFanTempControl writes "1" to key FAN3 or FAN4 in
        /// section DefaultFanMode, and GetDefaultFanMode reads FAN3, FAN4 and FAN5 back.
        /// </summary>
        private CommandCenter.Class.Class_INI read_INI = null;
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
       
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;

        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU object built in the constructor; buildTable asks it for the GPU ratio, CPU ratio and
        /// FSB lists.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Regulator helper built on the SMB and super I/O services. It answers the VCore offset
        /// and auto phase queries, sets the phase count, and builds and sets the DDRRef5 list,
        /// using addresses 0x20 and 0x8A.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;
        
        /// <summary>
        /// Sensor voltages, each a super I/O reading divided by 1000 and scaled per rail by its
        /// get...SensorVolt method, cached between refreshes.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper. Whichever of the two was last called
        /// with bHWAction true decides what both return afterwards.
        /// </summary>
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. Until that runs it stays 0, so the core
        /// temperature, turbo ratio and per-core ratio calls pass a core count of 0, and
        /// getDefaultCPUTurboRatio returns an empty list.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;

        /// <summary>
        /// One cached temperature per MOS code 0x5b to 0x64, returned by getTemp.
        /// </summary>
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
        /// Fan tachometer readings. A cached 0xffff is reported as 0 by the fan getters, but the
        /// field itself keeps 0xffff.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Power stage readings; the power getters return them clamped at 0 from below.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Phase values in the format getPhase decodes. For code 60 the low nibble is the phase
        /// count; for codes 61 to 65 the value shifted right by four indexes csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// GPMode picks the branch of runGPMode (0, 1 or 2). OCMode is only stored and returned,
        /// and it is separate from the local OCMode variables that GetDRAMFrequency and getVol
        /// derive from CPUID.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vttVol is the voltage code whose label contains VTT, and vtt is that rail's table
        /// position read at start-up. Both stay -1 when no label matches, and runGPMode checks them
        /// before writing.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        /// <summary>
        /// Product string read through the WMI service in the constructor; the chipset label is
        /// chosen from substrings of it.
        /// </summary>
        private string mb = "";
        /// <summary>
        /// Choice lists that buildTable fills and getVolCount copies into csItem. Each filled list
        /// is written by a single buildTable case, which keeps the parallel build free of shared
        /// writes.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled once in the constructor by buildPhaseLimit and buildPhaseConfig;
        /// apsconfig is passed to uP1618 for reading and setting the auto phase state.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// FanLimit holds per-fan limits indexed from 0 after initFanLimit. DefaultValue and
        /// hw1DefaultValue are snapshots of the two monitors' fan registers, taken at the end of
        /// the constructor and read later by the getDefault fan methods.
        /// </summary>
        List<int> FanLimit = new List<int>();
        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the core ratio and frequency fallbacks refill each time they run.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Scratch list passed by ref to every GetBIOS and GetBIOSB call, including the
        /// constructor's GPU engine lookup, so all those calls share it.
        /// </summary>
        List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id and version, stored by setMBID and returned unchanged by the two getters.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        /// <summary>
        /// GPUEngine holds the BIOS setting text read in the constructor; getVol code 1 treats
        /// "Auto" and empty text as unset and otherwise parses it as a number with an optional MHz
        /// suffix.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// The order of steps matters. The WMI product string is read first, because the chipset
        /// label used by the comm service, the CPU object and SystemInfor comes from it. The
        /// services, CPU, ddrtiming and uP1618 must exist before buildTable runs. The tables must
        /// be complete before getVol is used to find the VTT position. The fan default snapshots
        /// are taken last.
        /// </summary>
        public MS7793_3(string _sMB)
        {
            sMB = _sMB;

            Cass_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();
            mb = Cass_MSIWMIService.get_MotherBoardProduct();

            // The chipset label is chosen by testing the product string for four substrings in a
            // fixed order: the first match wins, and a string with none of them gives the last
            // label. The same chain is repeated for the CPU object and in SystemInfor codes 129
            // and 131, and all copies must stay in step. The arguments 0x5c and 0x5a equal
            // HW_MONITOR2 and HW_MONITOR3.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("AMD", mb.IndexOf("A88") != -1 ? "A88X" : (mb.IndexOf("A85") != -1 ? "A85X" : (mb.IndexOf("A78") != -1 ? "A78" : (mb.IndexOf("A75") != -1 ? "A75" : "A55"))), 1, 0, 0, 0, 0, 0x5c, 0x5a, 2);
            read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            Cass_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();
            CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7793", "3",
                mb.IndexOf("A88") != -1 ? "A88X" : (mb.IndexOf("A85") != -1 ? "A85X" : (mb.IndexOf("A78") != -1 ? "A78" : (mb.IndexOf("A75") != -1 ? "A75" : "A55"))));
            // The extra string argument is SystemInfor(0x80), the vendor label of code 128.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(0x80), 2, false);

            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // GetBIOS sets HasItem through ref; the loop below keeps asking while it is false or
            // the text is empty.
            bool HasItem = false;
            int i = 0;

            // The counter is checked after each call and wait, so there are at most seven calls (i
            // from 0 to 6) and about 700 ms of waiting. If all of them fail, GPUEngine keeps
            // whatever the last call returned, which may be empty.
            while (!HasItem || GPUEngine == "")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref HasItem);
                // A timed Join on the current thread cannot end early, so it works as a 100 ms
                // sleep.
                Thread.CurrentThread.Join(100);
                if (i > 5)
                {
                    break;
                }

                i++;
            }

            // Tables 0..0x3D are built in parallel. Each case fills its own list, so two cases
            // must never write to the same list.
            Parallel.For(0, 0x3e, delegate(int n)
            {
                // buildTable cases 0, 5 and 6 use CPU and case 18 uses uP1618, so both must be
                // assigned before this loop. Parallel.For returns only after every index has run,
                // so the tables are complete for the code below.
                buildTable(n);
            });


            // Codes 7 to 12 are the voltage rails. For each one whose upper-cased label contains
            // VTT, getVol with bHWAction true reads the current hardware position into vtt, and
            // the code is kept in vttVol; if several match, the last one wins. runGPMode later
            // writes this position, or one step lower, back.
            for (int iModule = 0x07; iModule <= 0x0C; iModule++)
            {
                if ((SystemInfor(iModule).ToUpper()).IndexOf("VTT") > -1)
                {
                    getVol(iModule, ref vtt, true);
                    vttVol = iModule;
                }
            }

            // Both builders append to their lists, so they are called once here.
            buildPhaseLimit();
            buildPhaseConfig();

            // Snapshots the fan registers of both monitors. getDefaultFanControl,
            // getDefaultFanTempControl and GetDefaultFanMode read these lists, so they give the
            // values current at start-up, not live ones.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }
        /// <summary>
        /// Builds the DDR timing ranges after construction rather than inside the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when the caller omits it.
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
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        /// <summary>
        /// apsconfig's three bytes, in this order, are passed to uP1618 by checkCPUAutoPhase and
        /// setPhase1.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        /// <summary>
        /// Appends five entries of 1000 for fan ids 0 to 4. It does not clear the list, so a second
        /// call adds five more and leaves the first five, which getFanLimit and setFanLimit use,
        /// unchanged.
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
        /// fanid indexes FanLimit directly. Before initFanLimit, or for ids outside the filled
        /// range, the List indexer throws ArgumentOutOfRangeException; setFanLimit behaves the same
        /// way.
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
        /// Timing codes 0x51 and 0x00 come from the DDR timing object; every other code is answered
        /// by the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            value = ddrtiming.GetValue(Timing, Channel);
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
        /// Returns the memory data rate for base clock blck and passes the chosen ratio out through
        /// ratio. It reads the CPU signature to pick a mode, then reads a 5-bit field from PCI
        /// configuration register 0x94. If that field is 0 it retries with a different selector in
        /// register 0x10c, then maps the field through the switch. Codes that are not listed give 0
        /// and leave ratio unchanged.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint[] value = new uint[4];
            Class_MSICPUService.CPUID(ref value, 0x01);

            int OCMode = 0;
            uint uiValue = 0;

            // CPUID leaf 1 EAX, masked with 0xff0ff0, is compared with four known values to set
            // the local OCMode to 1 through 4; any other value leaves 0. This local hides the
            // OCMode field.
            if (value != null) uiValue = value[0] & 0xff0ff0;

            if (uiValue == 0x610F00) OCMode = 1;
            else if (uiValue == 0x610F30) OCMode = 2;
            else if (uiValue == 0x630F00 || uiValue == 0x630F80) OCMode = 3;
            else if (uiValue == 0x700F00) OCMode = 4;

            // Reads the selector register, clears its low three bits and writes it back before the
            // 0x94 read, so that read sees the selector with those bits at 0.
            uint uiStatus = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10c);
            uiStatus &= 0xf8;
            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, uiStatus);

            uint valueTemp = 0;
            valueTemp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);

            valueTemp &= 0x1f;

            // A field of 0 triggers one retry. Mode 2 sets bit 0 of the selector and reads
            // register 0x194; every other mode sets bits 0 and 1 and reads 0x94 again. The retry
            // result is also masked to five bits and is not retried again.
            if (valueTemp == 0)
            {
                if (OCMode == 2)
                {
                    uiStatus |= 0x01;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, uiStatus);
                    valueTemp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                }
                else
                {
                    uiStatus |= 0x03;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, uiStatus);
                    valueTemp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                }
                valueTemp &= 0x1f;
            }

            int iResult = 0;
            try
            {
                // Two formulas are used. Codes 2, 6, 18 and 25 give ratio * 2 * blck, so code 6
                // (ratio 4.0) at blck 100 gives 800. Codes 4, 10, 14, 22 and 26 use (ratio * 2 *
                // 13333 + 5) * blck / 10000, so code 10 (ratio 4.0) at blck 100 gives 106669 * 100
                // / 10000 = 1066.69, truncated to 1066.
                switch (valueTemp)
                {
                    case 2:
                        ratio = 1.0;
                        iResult = (Int32)(Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0));
                        break;
                    case 4:
                        ratio = 2.5;
                        // With ratio 2.5 and blck 100: (66665 + 5) * 100 / 10000 = 666.7,
                        // truncated by the Int32 cast to 666.
                        iResult = (Int32)(Convert.ToDouble(((2.5 * 2.0 * 13333.0) + 5.0) * blck / 10000.0));
                        break;
                    case 6:
                        ratio = 4.0;
                        iResult = (Int32)(Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0));
                        break;
                    case 10:
                        ratio = 4.0;
                        iResult = (Int32)(Convert.ToDouble(((ratio * 2.0 * 13333.0) + 5.0) * blck / 10000.0));
                        break;
                    case 14:
                        ratio = 5.0;
                        iResult = (Int32)(Convert.ToDouble(((5.0 * 2.0 * 13333.0) + 5.0) * blck / 10000.0));
                        break;
                    case 18:
                        ratio = 8.0;
                        iResult = (Int32)(Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0));
                        break;
                    case 22:
                        ratio = 7.0;
                        iResult = (Int32)(Convert.ToDouble(((7.0 * 2.0 * 13333.0) + 5.0) * blck / 10000.0));
                        break;
                    case 25:
                        ratio = 10.5;
                        iResult = (Int32)(Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0));
                        break;
                    case 26:
                        ratio = 8.0;
                        iResult = (Int32)(Convert.ToDouble(((ratio * 2.0 * 13333.0) + 5.0) * blck / 10000.0));
                        break;
                    case 31:
                        ratio = 12.0;
                        break;
                }
            }
            catch (Exception ex) { iResult = 0; }

            return iResult;
        }
        /// <summary>
        /// Reads MSR 0xc0010071 and returns true when bits 17 to 22 of its high 32 bits, taken as a
        /// 6-bit field, are non-zero. For example, a high word of 0x00240000 gives a field of 0x12
        /// and true.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint uiAddress = 0xc0010071;
            uint valueH = 0;
            uint valueL = 0;

            valueL = Class_PELRAVELCommService.readMSR(uiAddress, ref valueH);

            int PstI = (int)valueH;

            int MaxCpuCoreFreq = ((PstI >> 17) & 0x3f);

            return (MaxCpuCoreFreq > 0);
        }
        /// <summary>
        /// Both factors are cast to Int32 before multiplying, so each loses its fraction
        /// separately: a clock of 100.4 and a multiplier of 38.5 give 100 * 38 = 3800. The
        /// multiplier is the cached value and is not re-read.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            Int32 clk = (Int32)(this.getCPUClock(false)) * (Int32)this.getCPUMutilper();
            return clk;
        }
        /// <summary>
        /// Reads the multiplier only when bHWAction is true. getCPUsetMutilper also overwrites the
        /// shared cache, so the return value reflects whichever method refreshed it last.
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
        /// fCPUMutilper starts at 0 and is filled through ref by the CPU service under the key
        /// GetCPUsetMutilper.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float fCPUMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref fCPUMutilper);
            return fCPUMutilper;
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
        /// Appends one default ratio limit per core, read under the keys Core1Raiolimit,
        /// Core2Raiolimit and so on, to the caller's list without clearing it. Counting the cores
        /// also refreshes m_CoreNo and m_ThreadNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float fValue = 0;
            int nCoreNo = 0;
            int iThreadNo = 0;
            getCPUCoreAndThreadNumber(ref nCoreNo, ref iThreadNo);
            for (int i = 0; i < nCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", (i + 1)), ref fValue);
                value.Add(fValue);
            }
        }
        /// <summary>
        /// Must run before the per-core methods. It stores the counts in m_CoreNo and m_ThreadNo,
        /// which getCoreTemperature, getCPUMaxTurboRatio_CoreRatioLimit, getDefaultCPUTurboRatio,
        /// setCoreCPUMutilper and setCPUlimit read. bHWAction is ignored, and the service is asked
        /// on every call.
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
        /// Fills TurboRatioLimit through the CPU service for the cached core count and returns the
        /// max turbo ratio cast to unsigned.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int iResult = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iResult, ref TurboRatioLimit, bHWAction);
            return (uint)iResult;
        }
        /// <summary>
        /// Clears the list, then adds the same multiplier once per cached core: the Multiplier
        /// entry at the default CPU ratio position from getVolDefault(5). With m_CoreNo 4 and an
        /// entry of 28, the list becomes 28, 28, 28, 28.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault(5)]);
            }
        }
        public override double GetCurrentBaseClock()
        {
            return this.getCPUClock(true);
        }
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        /// <summary>
        /// Uses the clock service's per-core ratios. An empty list or a negative first entry is
        /// treated as no reading: the list is cleared and refilled from the turbo ratio limits,
        /// which are re-read from hardware into TurboRatio.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> ratio = new List<double>();
            ratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (ratio.Count == 0 || ratio[0] < 0)
            {
                ratio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) ratio.Add(TurboRatio[0]);
                if (iCoreNo > 1) ratio.Add(TurboRatio[1]);
                if (iCoreNo > 2) ratio.Add(TurboRatio[2]);
                if (iCoreNo > 3) ratio.Add(TurboRatio[3]);
                if (iCoreNo > 4) ratio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) ratio.Add(TurboRatio[5]);
                if (iCoreNo > 6) ratio.Add(TurboRatio[6]);
                if (iCoreNo > 7) ratio.Add(TurboRatio[7]);
            }
            return ratio;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> freq = new List<double>();
            freq = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (freq.Count == 0 || freq[0] < 0)
            {
                freq.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Each fallback frequency is the turbo ratio times the core clock. getCPUClock
                // ignores its flag and queries the CPU service on every call, so each core entry
                // triggers a fresh clock read.
                if (iCoreNo > 0) freq.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) freq.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) freq.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) freq.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) freq.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) freq.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) freq.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) freq.Add(TurboRatio[7] * getCPUClock(false));
            }
            return freq;
        }

        public override Int64 checkOVSwitch()
        {
            return 0;
        }
        public override Int64 getVCoreVID()
        {
            return 0;
        }
        /// <summary>
        /// Asks uP1618 for the VCore offset at address 0x20 and widens it to Int64.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            return (Int64)(uP1618.getVCoreOffset(0x20, 0));
        }
        public override Int64 checkCPUOVSwitch()
        {
            return 0;
        }
        /// <summary>
        /// Codes 0x79 and 0x7a read super I/O sensors 0x72 and 0x76, but only when bHWAction is
        /// true and the code's label is non-empty (SystemInfor gives CPU for 0x79 and System for
        /// 0x7a); otherwise they return the cache. Codes 0x7c and 0x7d ask the CPU service on every
        /// call and are not cached. Unknown codes return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iResult = 0;
            switch (Temp)
            {
                case 0x79:       // CPU Temperature
                    // Sensor 0x72 is also the sensor handed to setAutoFan and to the temperature
                    // curves of fans 0x35, 0x37 and 0x38, so the CPU reading and those curves
                    // follow the same input.
                    if (bHWAction && SystemInfor(0x79) != "") m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x72);
                    iResult = m_CPUTemp;
                    break;
                case 0x7a:       // System Temperature
                    if (bHWAction && SystemInfor(0x7a) != "") m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    iResult = m_SYSTemp;
                    break;
                case 0x7b:       // NB Temperature
                    iResult = 0;
                    break;
                case 0x7c:       // CPU Tdie Temperature
                    iResult = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 0x7d:       // CPU Tjmax Temperature
                    iResult = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                // Each MOS code caches in its own field and is gated by SystemInfor of the same
                // code, like the CPU and system cases.
                case 0x5b:           // MOS Temperature 1
                    if (bHWAction && SystemInfor(0x5b) != "") m_MOSTemp1 = 20;
                    iResult = m_MOSTemp1;
                    break;
                case 0x5c:           // MOS Temperature 2
                    if (bHWAction && SystemInfor(0x5c) != "") m_MOSTemp2 = 25;
                    iResult = m_MOSTemp2;
                    break;
                case 0x5d:           // MOS Temperature 3
                    if (bHWAction && SystemInfor(0x5d) != "") m_MOSTemp3 = 30;
                    iResult = m_MOSTemp3;
                    break;
                case 0x5e:           // MOS Temperature 4
                    if (bHWAction && SystemInfor(0x5e) != "") m_MOSTemp4 = 35;
                    iResult = m_MOSTemp4;
                    break;
                case 0x5f:           // MOS Temperature 5
                    if (bHWAction && SystemInfor(0x5f) != "") m_MOSTemp5 = 40;
                    iResult = m_MOSTemp5;
                    break;
                case 0x60:           // MOS Temperature 6
                    if (bHWAction && SystemInfor(0x60) != "") m_MOSTemp6 = 45;
                    iResult = m_MOSTemp6;
                    break;
                case 0x61:           // MOS Temperature 7
                    if (bHWAction && SystemInfor(0x61) != "") m_MOSTemp7 = 50;
                    iResult = m_MOSTemp7;
                    break;
                case 0x62:           // MOS Temperature 8
                    if (bHWAction && SystemInfor(0x62) != "") m_MOSTemp8 = 55;
                    iResult = m_MOSTemp8;
                    break;
                case 0x63:           // MOS Temperature 9
                    if (bHWAction && SystemInfor(0x63) != "") m_MOSTemp9 = 60;
                    iResult = m_MOSTemp9;
                    break;
                case 0x64:           // MOS Temperature 10
                    if (bHWAction && SystemInfor(0x64) != "") m_MOSTemp10 = 65;
                    iResult = m_MOSTemp10;
                    break;
            }

            return iResult;
        }

        /// <summary>
        /// Clears csItem, then copies the choices for the item code into it. The return value is
        /// the count only for the numeric lists (codes 0, 5 to 12 and 14 to 19). For code 3 and the
        /// fan and phase lists it returns 0 even though csItem is filled, so callers should use
        /// csItem.Count there. Unknown codes leave csItem empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iResult = 0;
            switch (Vol)
            {
                case 0:
                    iResult = vt.GPURatio.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szGPURatio = string.Format("{0:0.0}", vt.GPURatio[n]);
                        // Inserting at n right after Clear appends in order, so csItem keeps the
                        // source list's order and a position picked from it is also a valid
                        // position in that list.
                        csItem.Insert(n, szGPURatio);
                    }
                    break;
                case 3:
                    for (int n = 0; n < vt.PLLOverride.Count(); n++)
                    {
                        csItem.Insert(n, vt.PLLOverride[n]);
                    }
                    break;
                case 5:
                    iResult = vt.Multiplier.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szMulti = string.Format("{0:0.0}", vt.Multiplier[n]);
                        csItem.Insert(n, szMulti);
                    }
                    break;
                case 6:
                    iResult = vt.FSB.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szFSB = string.Format("{0:0.0}", vt.FSB[n]);
                        csItem.Insert(n, szFSB);
                    }
                    break;
                case 7:
                    iResult = vt.Vol1.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = "";

                        // An entry of -1 is shown as Auto; every other entry is divided by
                        // VOLT_UNIT, so 121250 shows as 1.2125.
                        if (vt.Vol1[n] == (-1))
                            szVol = string.Format("Auto", vt.Vol1[n] / (VOLT_UNIT * 1.0));
                        else
                            szVol = string.Format("{0:0.0000}", vt.Vol1[n] / (VOLT_UNIT * 1.0));

                        csItem.Insert(n, szVol);
                    }
                    break;
                case 8:
                    iResult = vt.Vol2.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = string.Format("{0:0.0000}", vt.Vol2[n] / (VOLT_UNIT * 1.0));
                        csItem.Insert(n, szVol);
                    }
                    break;
                case 9:
                    iResult = vt.Vol3.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = string.Format("{0:0.0000}", vt.Vol3[n] / (VOLT_UNIT * 1.0));
                        csItem.Insert(n, szVol);
                    }
                    break;
                case 10:
                    iResult = vt.Vol4.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = string.Format("{0:0.0000}", vt.Vol4[n] / (VOLT_UNIT * 1.0));
                        csItem.Insert(n, szVol);
                    }
                    break;
                case 11:
                    iResult = vt.Vol5.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = string.Format("{0:0.0000}", vt.Vol5[n] / (VOLT_UNIT * 1.0));
                        csItem.Insert(n, szVol);
                    }
                    break;
                case 12:
                    iResult = vt.Vol6.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = string.Format("{0:0.0000}", vt.Vol6[n] / (VOLT_UNIT * 1.0));
                        csItem.Insert(n, szVol);
                    }
                    break;
                // Codes 14 to 17 and 19 share the DDRRef list, which only buildTable case 14
                // builds; code 18 has its own DDRRef5 list.
                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                    iResult = vt.DDRRef.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = string.Format("{0:0.0000}", vt.DDRRef[n] / (VOLT_UNIT * 1.0));
                        csItem.Insert(n, szVol);
                    }
                    break;
                case 18:
                    iResult = vt.DDRRef5.Count();
                    for (int n = 0; n < iResult; n++)
                    {
                        string szVol = "";

                        if (vt.DDRRef5[n] == (-1))
                            szVol = string.Format("Auto", vt.DDRRef5[n] / (VOLT_UNIT * 1.0));
                        else
                            szVol = string.Format("{0:0.0000}", vt.DDRRef5[n] / (VOLT_UNIT * 1.0));

                        csItem.Insert(n, szVol);
                    }
                    break;
                // Fan threshold, fan duty and phase choices are copied as text. Codes 61 to 65
                // share csPhase2To6, and codes 53 and 55 to 58 share csFanCtl.
                case 30:
                    for (int n = 0; n < csFanThreshold.Count(); n++)
                        csItem.Insert(n, csFanThreshold[n]);
                    break;
                case 60:
                    for (int n = 0; n < csPhase1.Count(); n++)
                        csItem.Insert(n, csPhase1[n]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (int n = 0; n < csPhase2To6.Count(); n++)
                        csItem.Insert(n, csPhase2To6[n]);
                    break;
                case 53:
                case 55:
                case 56:
                case 57:
                case 58:
                    for (int n = 0; n < csFanCtl.Count(); n++)
                        csItem.Insert(n, csFanCtl[n]);
                    break;
            }
            return iResult;
        }

        /// <summary>
        /// bHWAction is ignored; each call asks the CPU service for the current core clock.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double iFSB = 0;
            iFSB = Class_MSICPUService.getCoreClock();

            return iFSB;
        }

        /// <summary>
        /// fsb is truncated to int before it is sent, so 100.9 becomes 100. The method returns
        /// false whatever the service does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_MSICPUService.setCPUClock((int)(Convert.ToDouble(fsb)));
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        /// <summary>
        /// Per-core ratios and ratio limits are sent with the cached core count from
        /// getCPUCoreAndThreadNumber.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Refreshes from super I/O register 0xa0 only when bHWAction is true and code 0x35 (CPU
        /// Fan) has a non-empty label. A raw 0xffff is returned as 0, while the cache keeps 0xffff.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(0x35) != "") m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xa0);
            return (m_CPUFan == 0xffff ? 0 : m_CPUFan);
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(0x37) != "") m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xb0);
            return (m_SYSFan1 == 0xffff ? 0 : m_SYSFan1);
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(0x38) != "") m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xc0);
            return (m_SYSFan2 == 0xffff ? 0 : m_SYSFan2);
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            // Fans 3 and 4 are read through the second monitor, the hw1_ calls, with their own
            // register numbers.
            if (bHWAction && SystemInfor(0x39) != "") m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return (m_SYSFan3 == 0xffff ? 0 : m_SYSFan3);
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(0x3a) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return (m_SYSFan4 == 0xffff ? 0 : m_SYSFan4);
        }
        /// <summary>
        /// Assigns 0 to the cache and returns it, with no hardware read.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
        /// <summary>
        /// Returns the current value of item Vol and, for items with a table, its table position
        /// through pos1. Every path ends in one division by 100 * 1000: table values become the
        /// displayed voltage, the GPU cache becomes MHz, and sensor readings are divided by 1000.
        /// For SMB rails the position is found by searching the rail's SMB value list for the byte
        /// read, so the list order built by buildVolTable* is what ties a byte to a value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first, so paths that never look up a table report position 0; a failed
            // search leaves pos1 at -1.
            pos1 = 0;
            float fResult = 0;
            byte btVol = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            String szTemp = "";
                            int iValue = getCMOSFunc(2, ref szTemp);
                            szTemp = GPUEngine;

                            // A CMOS value from 1 to 0x7e takes the path computed from the SMU. 0
                            // and 0x7f fall through to the BIOS text in GPUEngine, and then to the
                            // CPU service.
                            if (iValue != 0x7f && iValue > 0)
                            {
                                uint[] value = new uint[4];
                                Class_MSICPUService.CPUID(ref value, 0x01);

                                int OCMode = 0;

                                uint uiValue = 0;

                                if (value != null)
                                {
                                    uiValue = value[0] & 0xff0ff0;
                                }

                                // Same CPUID mapping as in GetDRAMFrequency; modes 3 and 4 read M
                                // from SMU address 0xC0500000 instead of 0xFF000000.
                                if (uiValue == 0x610F00) OCMode = 1;
                                else if (uiValue == 0x610F30) OCMode = 2;
                                else if (uiValue == 0x630F00 || uiValue == 0x630F80) OCMode = 3;
                                else if (uiValue == 0x700F00) OCMode = 4;

                                uint regaddr = 0xFF000000;
                                if (OCMode == 3 || OCMode == 4)
                                    regaddr = 0xC0500000;

                                // M is bits 1 to 6 of the SMU register plus 0x10, so a field of
                                // 0x10 gives M = 32. fM is M times the current core clock.
                                uint M = ((Class_MSICPUService.READ_SMU(regaddr) >> 1) & 0x3F) + 0x10;
                                float fM = M * (float)getCPUClock(true);

                                uint N2 = 0;
                                if (OCMode == 1 || OCMode == 2)
                                    N2 = ((Class_MSICPUService.READ_SMU(0xE0107060) & 0x3f800000) >> 23);
                                else if (OCMode == 3)
                                    N2 = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7f;
                                else if (OCMode == 4)
                                {
                                    UInt32 value2 = (Class_MSICPUService.READ_SMU(0xC0107064) >> 24) & 0xFF;
                                    value2 |= (Class_MSICPUService.READ_SMU(0xC0107064 + 4) << 8) & 0xFFFFFF00;
                                    N2 = (value2 & 0x3F80) >> 7;
                                }

                                // iVol is fM * 10000 / (iValue * 25). It is then rounded to the
                                // nearest whole unit by adding 100 when the last two digits are 50
                                // or more and dividing by 100. With M 32, clock 100 and iValue 7:
                                // 3200 * 10000 / 175 = 182857; the remainder 57 rounds it up to
                                // 182957, giving 1829, which is stored as 1829 * 100000 so getVol
                                // returns 1829.
                                int iVol = (Int32)fM * 10000 / (iValue * 25);
                                if ((iVol % 100) >= 50) iVol += 100;
                                iVol = iVol / 100;
                                m_GPUFrequency = iVol * (100 * 1000);
                            }
                            else if (szTemp != "Auto" && !string.IsNullOrEmpty(szTemp))
                            {
                                // With text such as 800MHz, the unit is stripped and 800 is stored
                                // as 80000000. float.Parse uses the current culture, and a parse
                                // failure lands in the catch below.
                                szTemp = szTemp.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(szTemp) * (100.0f * 1000);
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * (100.0f * 1000);
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the CMOS, SMU or parse steps sets the GPU
                            // frequency to 0 instead of keeping the previous value.
                            m_GPUFrequency = 0;
                        }
                    }


                    fResult = m_GPUFrequency;
                    break;
                case 7:

                    // Reads the byte from the VOL1 slave and register. A byte of 0 is looked up as
                    // 0x80, the first entry of Vol1ToSMBVal, so it reports the table's lowest
                    // value. If the byte is not in the list, pos1 becomes -1 and the cache keeps
                    // its old value.
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((UInt32)(DEVICE_SLAVE_ADDRESS.VOL1_SLV), (UInt32)(DEVICE_SLAVE_ADDRESS.VOL1_PORT)));
                        if (btVol == 0) btVol = 0x80;

                        pos1 = vt.Vol1ToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];

                    }
                    fResult = m_Vol1;

                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((UInt32)(DEVICE_SLAVE_ADDRESS.VOL2_SLV), (UInt32)(DEVICE_SLAVE_ADDRESS.VOL2_PORT)));
                        if (btVol == 0) btVol = 0x80;

                        pos1 = vt.Vol2ToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    fResult = m_Vol2;

                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((UInt32)(DEVICE_SLAVE_ADDRESS.VOL3_SLV), (UInt32)(DEVICE_SLAVE_ADDRESS.VOL3_PORT)));
                        // For rail 3, the byte 0x80 is absent from Vol3ToSMBVal, so it is looked
                        // up as 0x00, which is position 31 (value 110000).
                        if (btVol == 0x80) btVol = 0x00;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    fResult = m_Vol3;

                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Two GPIO output pins encode the position as first pin + 2 * second pin:
                        // both low gives 0 (135000), only the first gives 1 (150000), only the
                        // second gives 2 (165000), and both high give 3 (180000). setVol code 10
                        // writes the matching pattern.
                        bool i0 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 1));
                        bool i1 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 2));
                        if (!i0 && !i1)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }
                        if (i0 && !i1)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }
                        if (!i0 && i1)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (i0 && i1)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }
                    }
                    fResult = m_Vol4;

                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(DEVICE_SLAVE_ADDRESS.VOL5_SLV), (byte)(DEVICE_SLAVE_ADDRESS.VOL5_PORT)));
                        if (btVol == 0x80) btVol = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    fResult = m_Vol5;
                    break;
                case 12:
                    if (bHWAction && SystemInfor(12) != "")
                    {
                        btVol = 0;
                        // The super I/O returns the position itself; it is used only if it falls
                        // inside the Vol6 list.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    fResult = m_Vol6;
                    break;
                case 14:
                    if (bHWAction && SystemInfor(14) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL1_PORT)));
                        // 0x40 is absent from DDRRefToSMBVal, so it is looked up as 0x00, position
                        // 63, value 75000. Codes 14 to 17 and 19 all decode through this one
                        // shared list.
                        if (btVol == 0x40) btVol = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];

                    }
                    fResult = m_RefVol1;

                    break;
                case 15:
                    if (bHWAction && SystemInfor(15) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL2_PORT)));
                        if (btVol == 0x40) btVol = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];

                    }
                    fResult = m_RefVol2;

                    break;
                case 16:
                    if (bHWAction && SystemInfor(16) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_PORT)));
                        if (btVol == 0x40) btVol = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                    }
                    fResult = m_RefVol3;

                    break;
                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL4_PORT)));
                        if (btVol == 0x40) btVol = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    fResult = m_RefVol4;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                    }
                    // Code 18 reads no hardware; it returns the cached m_RefVol5.
                    fResult = m_RefVol5;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        btVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL6_PORT)));
                        if (btVol == 0x40) btVol = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(btVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                    }
                    fResult = m_RefVol6;

                    break;

                case 39:
                    if (bHWAction && SystemInfor(39) != "")
                    {
                        // Code 39 reads super I/O voltage 0x22, the same input that
                        // getGPUSensorVolt reads.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22);//Vcore
                    }
                    fResult = m_HWVol1 * 100;

                    break;
                case 40:
                    if (bHWAction && SystemInfor(40) != "")
                    {
                        // The reading of 0x25 is doubled before caching, so a reading of 600
                        // returns 1.2.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25) * 2;
                    }
                    fResult = m_HWVol2 * 100;

                    break;
                case 41:
                    if (bHWAction && SystemInfor(41) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    fResult = m_HWVol3 * 100;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // The second monitor's reading from 0x11 is divided by 1000 and multiplied
                        // by 995 before caching. After the shared division, a reading of 12000
                        // returns 11.94.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11) / 1000.0f * 995f;//VIN
                    }
                    fResult = m_HWVol4 * 100;
                    break;
            }

            return fResult / (100 * 1000.0f);
        }
        /// <summary>
        /// Returns the default table position for item Vol, or -1 for codes that are not listed.
        /// The position is found by searching a list for the byte or value used as the default, so
        /// the result is -1 if that entry is missing or the table was not built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double iResult = -1;
            byte btDefaultVol = 0;
            switch (Vol)
            {
                case 5:     // CPU Ratio
                    String oc = "";
                    // The default ratio is CMOS byte 0xaa masked to six bits plus 16 (getCMOSFunc
                    // case 1), a range of 16 to 79. Values up to 60 are searched for in
                    // Multiplier; above 60 the current cached multiplier is searched for instead.
                    // A stored 0x0C gives 28 and the position of 28.
                    btDefaultVol = getCMOSFunc(1, ref oc);
                    if (btDefaultVol > 60)
                        iResult = vt.Multiplier.IndexOf(this.getCPUMutilper());
                    else
                        iResult = vt.Multiplier.IndexOf(btDefaultVol);
                    break;
                case 7:
                    // 0x80 is the first SMB value added by buildVolTable1 and buildVolTable2, so
                    // the default is position 0, the lowest value.
                    iResult = vt.Vol1ToSMBVal.IndexOf(0x80);
                    break;
                case 8:
                    iResult = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    // 0x00 comes right after the 31 entries from 0x9F down to 0x81, so the default
                    // is position 31: 110000 for Vol3 and 120000 for Vol5.
                    iResult = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case 10:
                    // 150000 is the second of the four Vol4 entries (position 1). In Vol6 it is
                    // entry 200, since ((200 - 200) * 400 + 90000) * 5 / 3 = 150000.
                    iResult = vt.Vol4.IndexOf(150000);
                    break;
                case 11:
                    iResult = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 12:
                    iResult = vt.Vol6.IndexOf(150000);
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                    // 0x00 is the last of the 64 descending entries: position 63, value 75000.
                    iResult = vt.DDRRefToSMBVal.IndexOf(0x0);
                    break;
                case 18:
                    iResult = vt.DDRRef5ToSMBVal.IndexOf(0x0);
                    break;
            }

            return iResult;
        }

        /// <summary>
        /// Returns true when the table entry at pos lies above the item's upper bound. Vol1 also
        /// warns below its lower bound, but only for positive values, so a -1 Auto entry does not
        /// warn. For example, a Vol1 entry of 210000 exceeds 203650 and warns. pos must be a valid
        /// index into the list; codes that are not listed return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case 6:     // FSB
                    break;
                case 7:
                    if (vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper ||
                        (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        ret = true;
                    break;
                case 8:
                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper) ret = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper) ret = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper) ret = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) ret = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) ret = true;
                    break;

                case 14:
                case 15:
                case 16:
                case 17:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) ret = true;
                    break;
                case 18:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) ret = true;
                    break;
                case 19:
                    ret = false;
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Returns, for item Vtype, the table positions closest to its lower and upper bounds. For
        /// voltage lists, each bound is matched by ordering all entries by absolute distance and
        /// taking the first, so an empty list makes First throw InvalidOperationException. Code 10
        /// returns 0 for both positions; codes that are not listed leave minIndex and maxIndex
        /// unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int min10mv, max10mv;
            bool isrecview = true;
            switch (Vtype)
            {
                case 6:     // FSB
                    // FSB bounds must match an entry exactly; a missing bound falls back to the
                    // first or last position.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0);
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1));
                    break;
                case 7:
                    isrecview = true;
                    // OrderBy is stable, so on a tie the earlier entry wins. The value found is
                    // searched for again to get its position, which exists because it came from
                    // the same list.
                    max10mv = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (int)p)).First();
                    maxIndex = (vt.Vol1.IndexOf(max10mv) > -1) ? vt.Vol1.IndexOf(max10mv) : 0;

                    isrecview = true;
                    min10mv = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Lower, (int)p)).First();
                    minIndex = (vt.Vol1.IndexOf(min10mv) > -1) ? vt.Vol1.IndexOf(min10mv) : 0;
                    break;
                case 8:
                    isrecview = true;
                    max10mv = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, (int)p)).First();
                    maxIndex = (vt.Vol2.IndexOf(max10mv) > -1) ? vt.Vol2.IndexOf(max10mv) : 0;

                    isrecview = true;
                    min10mv = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(74600, (int)p)).First();
                    minIndex = (vt.Vol2.IndexOf(min10mv) > -1) ? vt.Vol2.IndexOf(min10mv) : 0;
                    break;
                case 9:
                    isrecview = true;
                    // Worked example for the Vol3 upper bound of 180700. After position 31 the
                    // entries are 110000 + i * 116400 / 127; i = 77 gives 180573 (distance 127)
                    // and i = 78 gives 181489 (distance 789), so maxIndex is 31 + 77 = 108.
                    max10mv = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (int)p)).First();
                    maxIndex = (vt.Vol3.IndexOf(max10mv) > -1) ? vt.Vol3.IndexOf(max10mv) : 0;

                    isrecview = true;
                    min10mv = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(81000, (int)p)).First();
                    minIndex = (vt.Vol3.IndexOf(min10mv) > -1) ? vt.Vol3.IndexOf(min10mv) : 0;
                    break;
                case 10:
                    isrecview = false;
                    maxIndex = 0;

                    isrecview = false;
                    minIndex = 0;
                    break;
                case 11:
                    isrecview = true;
                    max10mv = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (int)p)).First();
                    maxIndex = (vt.Vol5.IndexOf(max10mv) > -1) ? vt.Vol5.IndexOf(max10mv) : 0;

                    isrecview = true;
                    min10mv = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(81000, (int)p)).First();
                    minIndex = (vt.Vol5.IndexOf(min10mv) > -1) ? vt.Vol5.IndexOf(min10mv) : 0;
                    break;
                case 12:
                    isrecview = true;
                    max10mv = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First();
                    maxIndex = (vt.Vol6.IndexOf(max10mv) > -1) ? vt.Vol6.IndexOf(max10mv) : 0;

                    isrecview = true;
                    min10mv = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, (int)p)).First();
                    minIndex = (vt.Vol6.IndexOf(min10mv) > -1) ? vt.Vol6.IndexOf(min10mv) : 0;
                    break;

                case 14:
                case 15:
                case 16:
                case 17:
                    isrecview = true;
                    max10mv = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    maxIndex = (vt.DDRRef.IndexOf(max10mv) > -1) ? vt.DDRRef.IndexOf(max10mv) : 0;

                    isrecview = true;
                    min10mv = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000, (int)p)).First();
                    minIndex = (vt.DDRRef.IndexOf(min10mv) > -1) ? vt.DDRRef.IndexOf(min10mv) : 0;
                    break;
                case 18:
                    isrecview = true;
                    max10mv = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    maxIndex = (vt.DDRRef5.IndexOf(max10mv) > -1) ? vt.DDRRef5.IndexOf(max10mv) : 0;

                    isrecview = true;
                    min10mv = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    minIndex = (vt.DDRRef5.IndexOf(min10mv) > -1) ? vt.DDRRef5.IndexOf(min10mv) : 0;
                    break;
            }
        }
        /// <summary>
        /// Squares the difference and takes the square root, which gives |a - b| as an int; a =
        /// 180700 and b = 181489 give 789. Both arguments are cast to int first.
        /// </summary>
        private int GetVoltageDiscount(Int64 a, Int64 b)
        {
            int c = (int)a - (int)b;
            double pow = Math.Pow(c, 2);
            double sqrt = Math.Sqrt(pow);
            return (int)sqrt;
        }
        /// <summary>
        /// Each sensor getter reads only when bHWAction is true and divides the super I/O value by
        /// 1000 before any rail scaling.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000.0f;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000.0f;
            return m_CPUSensorVolt;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Doubled after the division, so a reading of 1650 gives 3.3.
            if (bHWAction) m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000.0f * 2.0f;
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Scaled by (47 + 200) / 47, about 5.255, so a reading of 950 gives about 4.99.
            if (bHWAction) m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000.0f * (47.0f + 200.0f) / 47.0f;
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Scaled by (20 + 200) / 20 = 11, so a reading of 1090 gives 11.99.
            if (bHWAction) m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000.0f * (20.0f + 200.0f) / 20.0f;
            return m_12SensorVolt;
        }

        #region private functions

        // build voltage /////////////////////////////////////////////////////////////
        private void buildVolTable1()
        {
            // Builds the Vol1 table from a CPU delta value. The delta comes from CMOS byte 0xBC,
            // or from an MSR when that byte reads 0xFF. Each SMB byte from 0x80 to 0xBB is paired
            // with a value, so the two lists line up by position.
            int CPU_VID_delta = Class_PELRAVELCommService.readCMOS(0x72, 0xBC);
            if (CPU_VID_delta == 0xFF)
            {
                UInt32 Address = 0xC0010064;
                UInt32[] value = new UInt32[4];
                Class_MSICPUService.CPUID(ref value, 0x80000007);

                // CPUID 0x80000007 EDX bit 9 switches the MSR read from 0xC0010064 to 0xC0010065.
                if (((value[3] & 0x200) >> 9) != 0) Address = 0xC0010065;
                UInt32 valueL = 0;
                UInt32 valueH = 0;
                valueL = Class_PELRAVELCommService.readMSR(Address, ref valueH);
                int PstI = (int)valueL;
                // The delta is bits 9 to 15 of the low word, a value from 0 to 127.
                CPU_VID_delta = (int)((PstI & 0xFE00) >> 9);
            }

            // The lowest value is 155000 - 1250 * delta + 6250 (0x04E2 is 1250); a delta of 32
            // gives 121250.
            long dMin10mv = ((long)(Convert.ToInt32(155000) - (0x04E2 * CPU_VID_delta) + 6250));
            long dStart = 0x80;
            long dEnd = 0xBB;
            long dOffset = dMin10mv;
            long dFactor = 18880;

            // There are 60 entries (0x80 to 0xBB), and the step is 18880 / 59 = 320 exactly, so
            // with a delta of 32 the table runs 121250, 121570, and so on up to 140130.
            for (int i = (int)dStart; i <= dEnd; i++)
            {
                vt.Vol1ToSMBVal.Add((int)(Byte)i);
                vt.Vol1.Add((dOffset + (Math.Abs(i - dStart) * (dFactor) / (dEnd - dStart))));
            }
        }
        private void buildVolTable2()
        {
            // Builds the Vol2 table from bits 25 and up of the low word of MSR 0xc0010071, pairing
            // SMB bytes 0x80 to 0xA0 with values.
            UInt32 Address = 0xc0010071;
            UInt32 valueL = 0;
            UInt32 valueH = 0;
            valueL = Class_PELRAVELCommService.readMSR(Address, ref valueH);
            int PstI = (int)valueL;
            int CPU_VID_delta = PstI >> 25;
            // The lowest value is 155000 - 1250 * delta - 6000; a delta of 40 gives 99000.
            long dMin10mv = ((long)(Convert.ToInt32(155000 - (0x04E2 * CPU_VID_delta) - 6000)));
            long dStart = 0x80;
            long dEnd = 0xA0;
            long dOffset = dMin10mv;
            long dFactor = 18880;

            // There are 33 entries with a step of 18880 / 32 = 590, so a delta of 40 runs from
            // 99000 up to 117880.
            for (int i = (int)dStart; i <= dEnd; i++)
            {
                vt.Vol2ToSMBVal.Add((int)(Byte)i);
                vt.Vol2.Add((Int64)(dOffset + (Math.Abs(i - dStart) * (dFactor) / (dEnd - dStart))));
            }
        }
        private void buildVolTable3()          // DDR Voltage, VDIMM
        {
            int i = 0x9F;

            // Bytes 0x9F down to 0x81 come first, then 0x00 up to 0x7F; getVol and setVol rely on
            // this order. 0x80 is not in the list, which is why getVol maps it to 0x00.
            while (i >= 0x81)
            {
                vt.Vol3ToSMBVal.Add((int)(Byte)i);
                // Integer arithmetic: 81500 + |(i - 0x9F) * 27500 / -30|. i = 0x9F gives 81500,
                // 0x9E gives 81500 + 916 = 82416 (916.67 truncated), and 0x81 gives 109000.
                vt.Vol3.Add((Int64)(815 * 100 + (Math.Abs((i - 0x9f) * 275 * 100 / (0x81 - 0x9f)))));
                i--;
            }

            i = 0x00;
            while (i <= 0x7F)
            {
                vt.Vol3ToSMBVal.Add((int)(Byte)i);
                // 110000 + i * 116400 / 127: i = 0 gives 110000 and i = 0x7F gives 226400, for 159
                // entries in all.
                vt.Vol3.Add((Int64)(1100 * 100 + (Math.Abs(i * 1164 * 100 / 0x7F))));
                i++;
            }
        }

        /// <summary>
        /// Four fixed values; positions 0 to 3 match the GPIO patterns in getVol and setVol code
        /// 10.
        /// </summary>
        private void buildVolTable4()
        {
            vt.Vol4.Add((Int64)1350 * 100);
            vt.Vol4.Add((Int64)1500 * 100);
            vt.Vol4.Add((Int64)1650 * 100);
            vt.Vol4.Add((Int64)1800 * 100);
        }
        private void buildVolTable5()
        {
            int i = 0x9F;
            while (i >= 0x81)
            {
                vt.Vol5ToSMBVal.Add((int)(Byte)i);
                // Same byte order as buildVolTable3. The first run gives 78600 + |(i - 0x9F) *
                // 40000 / -30|: 78600 at 0x9F up to 118600 at 0x81.
                vt.Vol5.Add((Int64)(786 * 100 + (Math.Abs((i - 0x9f) * 400 * 100 / (0x81 - 0x9f)))));
                i--;
            }

            i = 0x00;
            while (i <= 0x7F)
            {
                vt.Vol5ToSMBVal.Add((int)(Byte)i);
                // 120000 + i * 169300 / 127: 120000 at i = 0 up to 289300 at 0x7F.
                vt.Vol5.Add((Int64)(1200 * 100 + (Math.Abs(i * 1693 * 100 / 0x7F))));
                i++;
            }
        }
        /// <summary>
        /// 508 values with no SMB byte list; getVol reads the position directly from the super I/O.
        /// </summary>
        private void buildVolTable6()
        {
            Int64 value = 0;
            for (int i = 0; i < 508; i++)
            {
                // Computed in int before widening. i = 0 gives 10000 * 5 / 3 = 16666, i = 200
                // gives 150000, and i = 507 gives 212800 * 5 / 3 = 354666. Truncation makes the
                // steps 666 or 667.
                value = (((i - 200) * 400 + 90000) * 5 / 3);
                vt.Vol6.Add(value);
            }

        }
        // build voltage /////////////////////////////////////////////////////////////


        // build fsb table definition
        private void buildTable(int Vol)
        {
            // Fills one table per Vol code and is run in parallel for codes 0 to 0x3D by the
            // constructor, so each case must write only its own list. Codes without a case, and
            // the empty cases, do nothing. The voltage builders run only when SystemInfor gives a
            // non-empty label for the code.
            String szfan;
            switch (Vol)
            {
                case 0:
                    // The CPU object fills GPURatio, Multiplier and FSB through ref in cases 0, 5
                    // and 6.
                    this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;
                case 1:
                case 2:
                    break;
                case 3:

                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 4:
                    break;
                case 5:
                    // The flag is true only when the upper-cased label of code 0x81 equals the
                    // literal compared here.
                    this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, this.SystemInfor(0x81).ToUpper() == "Z68");
                    break;
                case 6:
                    //FSB
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;

                case 7:
                    if (SystemInfor(7) != "") buildVolTable1();
                    break;
                case 8:
                    if (SystemInfor(8) != "") buildVolTable2();
                    break;
                case 9:
                    if (SystemInfor(9) != "") buildVolTable3();
                    break;
                case 10:
                    if (SystemInfor(10) != "") buildVolTable4();
                    break;
                case 11:
                    if (SystemInfor(11) != "") buildVolTable5();
                    break;
                case 12:
                    if (SystemInfor(12) != "") buildVolTable6();
                    break;
                case 13:
                    break;
                case 14:
                    if (SystemInfor(14) != "") buildRefVolTable();
                    break;
                case 15:
                case 16:
                case 17:
                    break;
                case 18:
                    if (SystemInfor(18) != "") buildRefVolTable5();
                    break;
                case 30:
                    // Thresholds from 100 rpm to 5000 rpm in steps of 100, as text.
                    for (int i = 1; i <= 50; i++)
                    {
                        szfan = (i * 100) + " rpm";
                        csFanThreshold.Add(szfan);
                    }
                    break;

                // Codes 60 and 61 each fill their own list with the same two choices. Codes 62 to
                // 65 need no case, since getVolCount reads csPhase2To6 for them.
                case 60:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case 61:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // The order 100, 75, 50, 25 matches FanControlPosToValue, so a position in this
                // list gives the same percentage there.
                case 53:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Pairs SMB bytes with DDR reference values: bytes 0x3F down to 0x00 first, then 0x41 to
        /// 0x4F. 0x40 is skipped, which is why getVol maps it to 0x00.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 0x3F;
            while (i >= 0x00)
            {
                vt.DDRRefToSMBVal.Add((int)(Byte)i);
                // 43500 + |(i - 63) * 31500 / -63|, a step of exactly 500: byte 0x3F gives 43500
                // and byte 0x00 gives 75000.
                vt.DDRRef.Add((Int64)435 * 100 + (Math.Abs((i - 0x3F) * 315 * 100 / (0x00 - 0x3F))));
                i--;
            }

            i = 0x41;
            while (i <= 0x4F)
            {
                vt.DDRRefToSMBVal.Add((int)(Byte)i);
                // 77500 + (i - 0x41) * 35000 / 14, a step of 2500: 0x41 gives 77500 and 0x4F gives
                // 112500, for 79 entries in all.
                vt.DDRRef.Add((Int64)775 * 100 + (Math.Abs((i - 0x41) * 350 * 100 / 0x0E)));
                i++;
            }
        }


        /// <summary>
        /// uP1618 fills DDRRef5 with arguments 152000 and VOLT_UNIT. There is no SMB byte list for
        /// it, and setVol code 18 sends the value itself.
        /// </summary>
        private void buildRefVolTable5()
        {
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, VOLT_UNIT);
        }
        #endregion

        public override int getIndexFromMBTable(int Type, Byte result)
        {
            return 0;
        }
        /// <summary>
        /// Maps fan codes to register bases: 0xa3, 0xb3 and 0xc3 on the first monitor, and 0x75 and
        /// 0x85 on the second. The service fills CPUFanSpeed through ref; unknown codes return 0
        /// and leave it untouched.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int FanControl = 0;
            switch (Fan)
            {
                case 0x35:
                    FanControl = (int)Class_PELRAVELSuperIOService.hw_getFanControl(0xa3, ref CPUFanSpeed);
                    break;
                case 0x37:
                    FanControl = (int)Class_PELRAVELSuperIOService.hw_getFanControl(0xb3, ref CPUFanSpeed);
                    break;
                case 0x38:
                    FanControl = (int)Class_PELRAVELSuperIOService.hw_getFanControl(0xc3, ref CPUFanSpeed);
                    break;
                case 0x39:
                    FanControl = (int)Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed);
                    break;
                case 0x3a:
                    FanControl = (int)Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed);
                    break;
            }

            return FanControl;
        }
        /// <summary>
        /// Codes 0x39 and 0x3a also go through hw_getAutoFan, with bases 0x75 and 0x85, and 0x3b
        /// reuses base 0x75 with the last flag set to true.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 0x35:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xa3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 0x37:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xb3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 0x38:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xc3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 0x39:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 0x3a:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case 0x3b:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }
        /// <summary>
        /// Returns the start-up control value for a fan from the snapshots, not from live
        /// registers; unknown codes return 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int FanControl = 0;
            switch (Fan)
            {
                case 0x35:
                    // DefaultValue is filled by hw_getDefaultValue in the constructor. Indexes
                    // 0x0..0xF must exist. hw1DefaultValue, filled there too, holds fans 0x39 and
                    // 0x3A.
                    FanControl = DefaultValue[0xD];
                    break;
                case 0x37:
                    FanControl = DefaultValue[0xE];
                    break;
                case 0x38:
                    FanControl = DefaultValue[0xF];
                    break;
                case 0x39:
                    FanControl = hw1DefaultValue[0];
                    break;
                case 0x3a:
                    FanControl = hw1DefaultValue[1];
                    break;
            }

            return FanControl;
        }
        /// <summary>
        /// Hands the service sensors 0x72 and 0x76, the same ones getTemp reads for CPU and system
        /// temperature.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x72, 0x76, 0x76);
        }
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }
        /// <summary>
        /// Register 0x96 holds a two-bit mode field per fan: bits 0-1 for 0x35, 2-3 for 0x37 and
        /// 4-5 for 0x38. This method sets the fan's field to 3, writes the register back, and then
        /// writes pos to the fan's duty register. Fans 0x39 and 0x3a are left unchanged.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case 0x35:
                    // Clearing the field before the OR keeps the other fans' bits intact.
                    sf &= unchecked((byte)~(0x03));
                    sf |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, sf);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xa3, pos);
                    break;
                case 0x37:
                    sf &= unchecked((byte)~(0x0C));
                    sf |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, sf);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xb3, pos);
                    break;
                case 0x38:
                    sf &= unchecked((byte)~(0x30));
                    sf |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, sf);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xc3, pos);
                    break;
                case 0x39:
                    break;
                case 0x3a:
                    break;
            }
        }
        /// <summary>
        /// The same arithmetic continues past 3, so pos 4 gives 0 % and pos 5 gives -25 %.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string sz = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int iVolue = (100 - pos * 25);
            sz = string.Format("{0}", iVolue);
            sz += " %";
            return sz;
        }
        /// <summary>
        /// Reads the live fan curve. For fans 0x35 to 0x38 the speed bytes are converted to percent
        /// with rounding and the temperature bytes are returned raw. Fans 0x39 and 0x3a use the
        /// second monitor's getters, whose extra outputs go into locals and are dropped. Unknown
        /// codes leave all outputs unchanged.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int AllowOffFanMinTemp = 0;
            int OffHyst = 0;
            int StepUpT2 = 0;
            int StepDownT1 = 0;
            int StopTemp = 0;
            byte sf = 0;
            switch (FanControl)
            {
                case 0x35:
                    sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xae);
                    // (sf / 255 * 1000 + 5) / 10 rounds to a whole percent: 128 gives 50.69,
                    // truncated to 50; 191 gives 75; 255 gives 100; 0 gives 0.
                    MinSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xaa);
                    MaxSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xa9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xa6);
                    break;
                case 0x37:
                    sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xbe);
                    MinSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xbb);
                    MaxSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xb9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xb6);
                    break;
                case 0x38:
                    sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xce);
                    MinSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xcb);
                    MaxSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xc9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xc6);
                    break;
                case 0x39:
                    if (HW2)
                        Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref AllowOffFanMinTemp, ref OffHyst, ref LowTemp);
                    else
                        Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref AllowOffFanMinTemp, ref OffHyst, ref LowTemp);

                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref StepUpT2, ref StepDownT1, ref StopTemp, ref MinSpeed);
                    break;
                case 0x3a:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref AllowOffFanMinTemp, ref OffHyst, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref StepUpT2, ref StepDownT1, ref StopTemp, ref MinSpeed);
                    break;
            }
        }
        /// <summary>
        /// Gives the same outputs as getFanTempControl, but fans 0x35 to 0x38 take their bytes from
        /// the DefaultValue snapshot (indexes 1 to 12, four per fan) instead of live registers.
        /// Fans 0x39 and 0x3a still read the second monitor live.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int AllowOffFanMinTemp = 0;
            int OffHyst = 0;
            int StepUpT2 = 0;
            int StepDownT1 = 0;
            int StopTemp = 0;
            byte sf = 0;
            switch (FanControl)
            {
                case 0x35:
                    sf = (byte)DefaultValue[0x01];
                    MinSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    sf = (byte)DefaultValue[0x02];
                    MaxSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[0x03];
                    HighTemp = (byte)DefaultValue[0x04];
                    break;
                case 0x37:
                    sf = (byte)DefaultValue[0x05];
                    MinSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    sf = (byte)DefaultValue[0x06];
                    MaxSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[0x07];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
                case 0x38:
                    sf = (byte)DefaultValue[0x09];
                    MinSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    sf = (byte)DefaultValue[0x0A];
                    MaxSpeed = (int)(((sf / 255.0f) * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[0x0B];
                    HighTemp = (byte)DefaultValue[0x0C];
                    break;
                case 0x39:
                    if (HW2)
                        Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref AllowOffFanMinTemp, ref OffHyst, ref LowTemp);
                    else
                        Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref AllowOffFanMinTemp, ref OffHyst, ref LowTemp);
                    
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref StepUpT2, ref StepDownT1, ref StopTemp, ref MinSpeed);
                    break;
                case 0x3a:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref AllowOffFanMinTemp, ref OffHyst, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref StepUpT2, ref StepDownT1, ref StopTemp, ref MinSpeed);
                    break;
            }
        }
        /// <summary>
        /// Switches a fan to its temperature curve and writes the curve. For 0x35 to 0x38 the fan's
        /// field in register 0x96 becomes 1, the value GetFanMode tests for, and the curve follows
        /// sensor 0x72. For 0x39 and 0x3a the second monitor gets the temperature and speed limits,
        /// then a speed computed from a fresh system temperature, and "1" is saved under FAN3 or
        /// FAN4, so GetDefaultFanMode later reports these fans as on a curve.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte sf = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            byte anystupid = (byte)Class_PELRAVELSuperIOService.hw1_getFanMode(0x60);
            switch (FanControl)
            {
                case 0x35:
                    sf &= unchecked((byte)~(0x03));
                    sf |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, sf);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xa3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case 0x37:
                    sf &= unchecked((byte)~(0x0C));
                    sf |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, sf);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xb3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case 0x38:
                    sf &= unchecked((byte)~(0x30));
                    sf |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, sf);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xc3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case 0x39:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);                    
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp(0x7a, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case 0x3a:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp(0x7a, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }
        /// <summary>
        /// True when the fan's two-bit field in register 0x96 equals 1, the value setFanTempControl
        /// writes; the 3 that setFanControl writes, or any other value, gives false. Codes other
        /// than these three return true without a check.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int iResult = 0;
            iResult = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case 0x35:         //CPU FAN
                    if ((iResult & 0x03) == 0x01) return true;
                    break;
                case 0x37:         //SYSTEM FAN1
                    if (((iResult & 0xC) >> 2) == 0x01) return true;
                    break;
                case 0x38:         //SYSTEM FAN2
                    if (((iResult & 0x30) >> 4) == 0x01) return true;
                    break;
                default:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the same bit test as GetFanMode, but on the start-up snapshot DefaultValue[0]. Fans
        /// 0x39, 0x3a and 0x3b are read from the settings file, where only the text 1 counts as
        /// true.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string item = "";
            int i;
            i = DefaultValue[0x00];
            switch (Fan)
            {
                case 0x35:         //CPU FAN
                    if ((i & 0x03) == 0x01) return true;
                    break;
                case 0x37:         //SYSTEM FAN1
                    if (((i & 0xC) >> 2) == 0x01) return true;
                    break;
                case 0x38:         //SYSTEM FAN2
                    if (((i & 0x30) >> 4) == 0x01) return true;
                    break;
                case 0x39:
                    item = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (item == "1") return true;
                    break;
                case 0x3a:
                    item = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (item == "1") return true;
                    break;
                case 0x3b:
                    item = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (item == "1") return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Returns 0 for every pw, so the power card strings below show the results for a raw value
        /// of 0.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            bool bNull = false;
            return 0;
        }

        /// <summary>
        /// Raw value times 8, shown with four decimals; a raw 0 gives 0.0000.
        /// </summary>
        public override String getPowerCardVoltValue(int pw)
        {
            string sz = "";
            double fTemp = getPowerCardValue(pw);
            sz = (fTemp * 8f).ToString("#0.0000");
            return sz;
        }
        /// <summary>
        /// Converts the three raw values to currents, each with its own linear formula, and sums
        /// them. With raw values of 0: v1 = 1, v2 = 0 and v3 = -80.832 / 88.9467 + 1 ≈ 0.0912, so
        /// the text is 01.09 A.
        /// </summary>
        public override String getPowerCardAmpValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double total;

            v1 = getPowerCardValue(0x20);
            v2 = getPowerCardValue(0x21);
            v3 = getPowerCardValue(0x22);

            v1 = (v1 * 8) / (54.214) + 1;
            v2 = (v2 * 8) / (52.56959);
            v3 = ((v3 * 8) - 80.832) / (88.9467) + 1;

            total = v1 + v2 + v3;

            string sz = string.Format("{0:00.00} A", total);

            return sz;
        }
        /// <summary>
        /// The same currents multiplied by 3.3, 5 and 12 and summed; raw values of 0 give 3.3 + 0 +
        /// 0.0912 * 12 ≈ 4.39, shown as 04.39 W.
        /// </summary>
        public override String getPowerCardWattValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double total;


            v1 = getPowerCardValue(0x20);
            v2 = getPowerCardValue(0x21);
            v3 = getPowerCardValue(0x22);

            v1 = ((v1 * 8) / (54.214) + 1) * 3.3;
            v2 = ((v2 * 8) / (52.56959)) * 5;
            v3 = (((v3 * 8) - 80.832) / (88.9467) + 1) * 12;

            total = v1 + v2 + v3;

            string sz = string.Format("{0:00.00} W", total);

            return sz;
        }

        /// <summary>
        /// Converts one channel. A raw value of 0 or less gives 0 W instead of the formula's
        /// offset, and an unknown pw with a positive raw value is shown unconverted.
        /// </summary>
        public override String getPowerCardWattValue(int pw)
        {
            double szValue = 0;
            szValue = getPowerCardValue(pw);
            if (szValue > 0)
            {
                switch (pw)
                {
                    case 0x20:
                        szValue = ((szValue * 8) / (54.214) + 1) * 3.3;
                        break;
                    case 0x21:
                        szValue = ((szValue * 8) / (52.56959)) * 5;
                        break;
                    case 0x22:
                        szValue = (((szValue * 8) - 80.832) / (88.9467) + 1) * 12;
                        break;
                }
            }
            else
                szValue = 0;

            string sz = string.Format("{0:00.00} W", szValue);

            return sz;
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
        /// Applies the selected mode. Mode 0 sets the Vcore region to the phase count from
        /// SystemInfor(68, 8), which is 8, and the other regions to 1; modes 1 and 2 set every
        /// region to 0. Each region is skipped when its label is empty. The VTT rail found in the
        /// constructor is restored to its start-up position, or one position lower in mode 2, which
        /// needs vtt to be at least 1.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor(60) != "") setPhase(60, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61) != "") setPhase(61, 1);
                    if (SystemInfor(62) != "") setPhase(62, 1);
                    if (SystemInfor(63) != "") setPhase(63, 1);
                    if (SystemInfor(64) != "") setPhase(64, 1);
                    if (SystemInfor(65) != "") setPhase(65, 1);
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }

                    break;
                case 1:
                    if (SystemInfor(60) != "") setPhase(60, 0);
                    if (SystemInfor(61) != "") setPhase(61, 0);
                    if (SystemInfor(62) != "") setPhase(62, 0);
                    if (SystemInfor(63) != "") setPhase(63, 0);
                    if (SystemInfor(64) != "") setPhase(64, 0);
                    if (SystemInfor(65) != "") setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case 2:
                    if (SystemInfor(60) != "") setPhase(60, 0);
                    if (SystemInfor(61) != "") setPhase(61, 0);
                    if (SystemInfor(62) != "") setPhase(62, 0);
                    if (SystemInfor(63) != "") setPhase(63, 0);
                    if (SystemInfor(64) != "") setPhase(64, 0);
                    if (SystemInfor(65) != "") setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 1)
                    {
                        setVol(vttVol, vtt - 1);
                    }
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);
            if (Iout > 100)
                Iout = 90;

            double powerSaving = getEfficiency(bHWAction);
            System.Random rndNum = new Random();
            int iRand = rndNum.Next(1, 10);
            if (powerSaving < 0) powerSaving = 2 / iRand;

            return powerSaving;
        }
        public override String getPowerSavingValue()
        {
            string sz = "";
            // Formats with one decimal and zero padding to two integer digits, so 5.24 becomes
            // 05.2 %.
            sz = string.Format("{0:00.0} %", getPowerSaving());
            return sz;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }
        public override int getOCMode()
        {
            return OCMode;
        }
        /// <summary>
        /// Reads GPIO 6.1 only when bHWAction is true: a pin value of 1 gives false, and anything
        /// else gives true. Without bHWAction it returns false and ignores the cached m_OCGenie.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bSwitch = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                bSwitch = ((m_OCGenie == 0x01) ? false : true);
            }
            return bSwitch;
        }

        /// <summary>
        /// Returns the inverse of each cached LED state. Only code 68 reads a pin; the other codes
        /// set their cache to true when refreshed, so they report false afterwards.
        /// </summary>
        public override Boolean getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bLED = false;
            switch (LED)
            {
                case 67:
                    if (bHWAction && SystemInfor(67) != "")
                    {
                        m_Led1 = true;
                    }
                    bLED = !m_Led1;
                    break;
                case 68:
                    if (bHWAction && SystemInfor(68) != "")
                    {
                        // The pin is enabled before its output state is read.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    bLED = !m_Led2;
                    break;
                case 69:
                    if (bHWAction && SystemInfor(69) != "")
                    {
                        m_Led3 = true;
                    }
                    bLED = !m_Led3;
                    break;
                case 70:
                    if (bHWAction && SystemInfor(70) != "")
                    {
                        m_Led4 = true;
                    }
                    bLED = !m_Led4;
                    break;
                case 71:
                    if (bHWAction && SystemInfor(71) != "")
                    {
                        m_Led5 = true;
                    }
                    bLED = !m_Led5;
                    break;
                case 72:
                    if (bHWAction && SystemInfor(72) != "")
                    {
                        m_Led6 = true;
                    }
                    bLED = !m_Led6;
                    break;
                case 73:
                    if (bHWAction && SystemInfor(73) != "")
                    {
                        m_Led7 = true;
                    }
                    bLED = !m_Led7;
                    break;
            }
            return bLED;
        }
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case 67:            // Vcore
                    if (SystemInfor(67) != "")
                    {
                    }
                    break;
                case 68:            // iGPU
                    // Writes 0 to turn the LED on and 1 to turn it off. Since getPhaseLED returns
                    // the inverse of the pin, a written 0 reads back as true.
                    if (SystemInfor(68) != "") Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case 69:            // NB
                    if (SystemInfor(69) != "")
                    {
                    }
                    break;
                case 70:            // DRAM
                    if (SystemInfor(70) != "")
                    {
                    }
                    break;
                case 71:            // VIN   
                    if (SystemInfor(71) != "")
                    {
                    }
                    break;
                case 72:            // VCore+VCC Input  
                    if (SystemInfor(72) != "")
                    {
                    }
                    break;
                case 73:            // CPU+NB Thermal 
                    if (SystemInfor(73) != "")
                    {
                    }
                    break;
            }
        }
        /// <summary>
        /// Converts a raw byte to degrees with one quadratic below 128 and another from 128 up,
        /// then truncates toward zero. A raw 100 gives -13 + 88.32 + 60.623 = 135.94, returned as
        /// 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double t;
            if (MOSTemp < 128)
            {
                t = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * (double)MOSTemp + 60.623;
            }
            else
            {
                t = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * (double)MOSTemp + 111.63;
            }
            return (int)t;
        }

        /// <summary>
        /// Each power getter returns its cache clamped at 0 from below.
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
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }
        /// <summary>
        /// Output power over input power as a percent. A result above 100 is replaced by 90 and a
        /// negative one by 0; with Pin 0 and Pout positive the quotient is infinity, which also
        /// becomes 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double result = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            result = ((Pout / Pin) * 100);

            if (result > 100)
                result = 90;

            return Math.Max(result, 0);
        }
        public override String getPoutValue()
        {
            string sz = "";
            sz = string.Format("{0:00.000} W", getPout());
            return sz;
        }
        public override String getEfficiencyValue()
        {
            string sz = "";
            sz = string.Format("{0:00.0} %", getEfficiency());
            return sz;
        }

        /// <summary>
        /// Asks uP1618 at address 0x8A, passing apsconfig, whether auto phase is on.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return (uP1618.checkCPUAutoPhase(0x8A, apsconfig));
        }
        /// <summary>
        /// Returns the cached phase value and sets its display text. Code 60 shows the low nibble
        /// as a count, so 0x04 gives 4 phase. Codes 61 to 65 index csPhase2To6 by the value shifted
        /// right four bits, so values 0 to 15 give Auto and 16 to 31 give Disable, and csPhase2To6
        /// must already be built. Each refresh needs bHWAction and a non-empty label.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int phase = 0;
            switch (Phase)
            {
                case 60:        // Vcore Region
                    if (bHWAction)
                    {
                        if (SystemInfor(60) != "") m_Phase1 = getPhase1();
                    }
                    phase = m_Phase1;
                    sPhase = Convert.ToString((phase & 0x0F)) + " phase";
                    break;
                case 61:                // NB
                    if (bHWAction)
                    {
                        if (SystemInfor(61) != "") m_Phase2 = getPhase2();
                    }
                    phase = m_Phase2;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 62:                // IGP
                    if (bHWAction)
                    {
                        if (SystemInfor(62) != "") m_Phase3 = getPhase3();
                    }
                    phase = m_Phase3;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 63:                // DRAM
                    if (bHWAction)
                    {
                        if (SystemInfor(63) != "") m_Phase4 = getPhase4();
                    }
                    phase = m_Phase4;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 64:                // VCCSA
                    if (bHWAction)
                    {
                        if (SystemInfor(64) != "") m_Phase5 = getPhase5();
                    }
                    phase = m_Phase5;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case 65:                // VIN
                    if (bHWAction)
                    {
                        if (SystemInfor(65) != "") m_Phase6 = getPhase6();
                    }
                    phase = m_Phase6;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                // Code 135 refreshes only when code 60's label is one of the two names compared
                // here; either way the result comes from m_svid.
                case 135:       // SVID Support
                    if (bHWAction)
                    {
                        if (SystemInfor(60) == "CPU Phase Mode" || SystemInfor(60) == "CPU Phase")
                        {
                            int iTemp = phase;

                            switch (iTemp)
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
                    phase = m_svid;
                    break;
            }
            return phase;
        }
        /// <summary>
        /// Returns (auto phase ? 0 : 1) &lt;&lt; 4, plus 2, plus the three GPIO pins 7.5 to 7.7.
        /// With auto phase on and two of those pins high: 0 + 2 + 2 = 0x04; with auto phase off and
        /// none high: 0x10 + 2 = 0x12.
        /// </summary>
        private int getPhase1()
        {
            int phase = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int phaseLED = 2;
            int drmos1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int drmos2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int drmos3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phaseLED += drmos1 + drmos2 + drmos3;
            return phase + phaseLED;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50c: set gives 0, clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte value = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            value &= (byte)1;
            int currphase = (value == 0x01) ? 0 : 1;
            return currphase;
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
        /// Forwards to a region setter only when that region's label is non-empty; only region 60
        /// writes hardware, through uP1618.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case 60:
                    if (SystemInfor(60) != "") setPhase1(PhaseNum);
                    break;
                case 61:
                    if (SystemInfor(61) != "") setPhase2(PhaseNum);
                    break;
                case 62:
                    if (SystemInfor(62) != "") setPhase3(PhaseNum);
                    break;
                case 63:
                    if (SystemInfor(63) != "") setPhase4(PhaseNum);
                    break;
                case 64:
                    if (SystemInfor(64) != "") setPhase5(PhaseNum);
                    break;
                case 65:
                    if (SystemInfor(65) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Sets the phase count through uP1618 at address 0x8A, passing the apsconfig bytes.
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
        /// Reads option values from CMOS bytes through the comm service, always with the first
        /// argument 0x72. FuncType selects the byte and the bits; sFunc is written only by cases 3
        /// and 5, and unknown types return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte rtValue = 0;
            switch (FuncType)
            {
                case 0:     // Auto Phase control
                    // Uses bit 1 when the chipset label equals the literal compared here or code
                    // 0x8C's label is empty, and bit 3 otherwise. Code 0x8C (140) is 1 only when
                    // bit 7 of the new-BIOS byte is set.
                    int posValue = (SystemInfor(0x81) == "P67" || SystemInfor(0x8C) == "") ? 1 : 3;

                    byte memValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xe7));
                    var bArray = new byte[1];
                    bArray[0] = memValue;
                    // A BitArray built from one byte numbers its bits from the least significant,
                    // so bits[n] is (byte >> n) & 1.
                    var bits = new System.Collections.BitArray(bArray);
                    int value = ((bits[posValue]) ? 1 : 0);
                    rtValue = ((bits[posValue]) ? (byte)1 : (byte)0);
                    break;
                case 1:     // CPU Ratio
                    // Six bits plus 16: a stored 0x0C gives 28, and the range is 16 to 79.
                    rtValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xaa));
                    rtValue &= 0x3f;
                    rtValue += 16;
                    break;
                case 2:     // CPU Voltage : 0.4 ~ 1.52, 0x00 ~ (VOL_STEP - 1)
                    // Seven bits, 0 to 0x7f; getVol code 1 uses only 1 to 0x7e for its computed
                    // path.
                    rtValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xaf));
                    rtValue &= 0x7f;
                    break;
                case 3:     // PLL Override
                    int FQPos = 6;  // Frequence
                    int ECPos = 7;  // Enable Control

                    // The top two bits of byte 0xd8 select a PLLOverride entry: 0 to 2 pick Auto,
                    // Disabled or Enabled, and 3 leaves the Auto default. sFunc is set before the
                    // read, so a value out of range still has text.
                    sFunc = vt.PLLOverride[0];

                    byte tempValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    rtValue = (byte)(tempValue >> (FQPos));
                    if (rtValue < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[rtValue];
                    break;
                case 5:     // CPU Ratio Select
                    int iFSBMulti = 7;
                    int iXMP = 1;

                    // Byte 0xec: bit 1 is returned in sFunc as 1 or 0, and bit 7 is the return
                    // value.
                    byte btMemValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    var bATemp = new byte[1];
                    bATemp[0] = btMemValue;
                    var bTemp = new System.Collections.BitArray(bATemp);

                    bool bTemp1 = bTemp[iXMP];
                    sFunc = ((bTemp1 == true) ? "1" : "0");

                    rtValue = ((bTemp[iFSBMulti]) ? (byte)1 : (byte)0);
                    break;
            }
            return rtValue;
        }
        /// <summary>
        /// Writes option values back to CMOS. Most cases read the byte, change some bits through a
        /// BitArray and write it back, so the other bits keep their values. Cases 1, 2 and 5 then
        /// write 0x86 to I/O port 0xb2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte memValue;
            int posValue;
            int XMPPosValue;
            System.Collections.BitArray bits;
            int[] result;

            switch (FuncType)
            {
                case 0:     // Auto Phase control
                    // Uses bit 1 when the chipset label equals the literal compared here and bit 3
                    // otherwise; bit 2 is also set on every write.
                    posValue = (SystemInfor(0x81).ToUpper() == "P67") ? 1 : 3;
                    XMPPosValue = 2;

                    memValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe7);
                    var bArray = new byte[1];
                    bArray[0] = memValue;

                    bits = new System.Collections.BitArray(bArray);
                    bits[posValue] = (ValueToSet > 0) ? true : false;
                    bits[XMPPosValue] = true;
                    result = new int[1];
                    // CopyTo into an int[] puts the eight bits into the low byte of result[0],
                    // which is the value written.
                    bits.CopyTo(result, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, result[0]);
                    break;
                case 1:     // CPU Ratio
                    int FQPos = 4;  // Frequence
                    int ECPos = 5;  // Enable Control

                    memValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    var bTemp = new byte[1];
                    bTemp[0] = memValue;

                    bits = new System.Collections.BitArray(bTemp);
                    // Bit 4 takes ValueToSet > 0 and bit 5 is set, in byte 0xec, the same byte
                    // getCMOSFunc case 5 reads.
                    bits[FQPos] = (ValueToSet > 0) ? true : false;
                    bits[ECPos] = true;
                    result = new int[1];
                    bits.CopyTo(result, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, result[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);   // function call
                    break;
                case 2:     // CPU Voltage
                    int CEPos = 7; // Enable Control

                    // Writes ValueToSet with bits 7 and 6 set to byte 0xed, so 0x10 becomes 0xD0.
                    int rtValue = (int)Convert.ToDouble(ValueToSet);

                    rtValue |= (1 << CEPos);
                    int XMPNEPos = 6;
                    rtValue |= (1 << XMPNEPos);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xed, rtValue);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);   // function call
                    break;
                case 3:     // PLL Override
                    int FQPos2 = 6;  // Frequence
                    int ECPos2 = 7;  // Enable Control

                    // Keeps the low six bits of 0xd8, puts ValueToSet into bits 6 and up, and sets
                    // bit 0. With ValueToSet 2 and an old byte of 0xC4: (2 << 6) | 0x04 | 1 =
                    // 0x85.
                    int oldValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    oldValue &= 0x3f;

                    rtValue = (int)Convert.ToDouble(ValueToSet);
                    rtValue <<= FQPos2;
                    rtValue |= oldValue;
                    rtValue |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, rtValue);
                    break;
                case 4:     // XMP Auto
                    int XMPAPos = 7;
                    int XMPNEPos1 = 6;

                    memValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe5);
                    var bitsvalue = new byte[1];
                    bitsvalue[0] = memValue;

                    bits = new System.Collections.BitArray(bitsvalue);
                    // If bit 6 of 0xe5 is set, nothing is written; otherwise bit 7 takes
                    // ValueToSet > 0.
                    if (bits[XMPNEPos1])
                    {
                        return;
                    }

                    bits[XMPAPos] = (ValueToSet > 0);
                    result = new int[1];
                    bits.CopyTo(result, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe5, result[0]);
                    break;
                case 5:     // CPU Ratio Select
                    int iFSBMulti = 1;
                    int iFSBNE = 2;
                    int iXMPOff = 0;
                    int iXMP = 6;

                    memValue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);

                    var bitt = new byte[1];
                    bitt[0] = memValue;

                    // In byte 0xec, clears bits 0 and 6, sets bit 2, and sets bit 1 from
                    // ValueToSet > 0.
                    bits = new System.Collections.BitArray(bitt);
                    bits[iXMPOff] = false;
                    bits[iFSBMulti] = (ValueToSet > 0) ? true : false;
                    bits[iFSBNE] = true;
                    bits[iXMP] = false;
                    result = new int[1];
                    bits.CopyTo(result, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, result[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);   // function call
                    break;
            }
        }
        /// <summary>
        /// Writes position pos of item Vol to hardware, gated on the item's label. For SMB rails,
        /// the byte at pos in the item's SMB value list is written to its slave and register, so
        /// pos must come from the same table that getVol and getVolCount use. For list-backed
        /// codes, a position out of range throws ArgumentOutOfRangeException from the list indexer.
        /// Code 12 and codes that are not listed write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 7:
                    if (SystemInfor(7) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.VOL1_SLV), (byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT), vt.Vol1ToSMBVal[pos]);
                    break;
                case 8:
                    if (SystemInfor(8) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.VOL2_SLV), (byte)(DEVICE_SLAVE_ADDRESS.VOL2_PORT), vt.Vol2ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.VOL3_SLV), (byte)(DEVICE_SLAVE_ADDRESS.VOL3_PORT), vt.Vol3ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                    {
                        // Sets the first pin to pos & 1 and the second to pos >> 1, matching the
                        // decoding in getVol code 10; positions outside 0 to 3 write nothing.
                        switch (pos)
                        {
                            case 0:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 0, 0, 2, 0);
                                break;
                            case 1:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 1, 0, 2, 0);
                                break;
                            case 2:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 0, 0, 2, 1);
                                break;
                            case 3:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 1, 0, 2, 1);
                                break;
                        }
                    }
                    break;
                case 11:
                    if (SystemInfor(11) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.VOL5_SLV), (byte)(DEVICE_SLAVE_ADDRESS.VOL5_PORT), vt.Vol5ToSMBVal[pos]);
                    break;
                case 12:
                    break;

                case 14:
                    if (SystemInfor(14) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL1_PORT), vt.DDRRefToSMBVal[pos]);
                    break;
                case 15:
                    if (SystemInfor(15) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL2_PORT), vt.DDRRefToSMBVal[pos]);
                    break;
                case 16:
                    if (SystemInfor(16) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_PORT), vt.DDRRefToSMBVal[pos]);
                    break;
                case 17:
                    if (SystemInfor(17) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL4_PORT), vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    // Code 18 sends the DDRRef5 value itself to uP1618 at address 0x20, not an SMB
                    // byte.
                    if (SystemInfor(18) != "") uP1618.setGPUVoltage(0x20, vt.DDRRef5[pos]);
                    break;
                case 19:
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite((byte)(DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), (byte)(DEVICE_SLAVE_ADDRESS.REFVOL6_PORT), vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        private void setVol1(int pos)
        {
            // The value sent is the Vol1 entry at pos minus getVCoreVID and checkOVSwitch; both
            // return 0 in this class, so the entry is sent as it is.
            Int64 vid = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore(0x20, vid, 0, 0);
        }
        /// <summary>
        /// Returns the label or setting text for item code info; for some LED codes, index chooses
        /// among sub-values. An empty string marks an item as absent, and most getters and setters
        /// test for it before touching hardware, so changing a label here turns that hardware
        /// access on or off. Unknown codes return an empty string.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String sz = "";
            byte value;
            int i;
            switch (info)
            {
                case 128:        //vendor 
                    sz = "AMD";
                    break;
                case 129:
                    // Codes 129 and 131 repeat the constructor's substring chain; keep every copy
                    // in the same order.
                    sz = (mb.IndexOf("A88") != -1) ? "A88X" : (mb.IndexOf("A85") != -1) ? "A85X" : (mb.IndexOf("A78") != -1) ? "A78" : (mb.IndexOf("A75") != -1) ? "A75" : "A55";
                    break;
                case 130:
                    sz = "AMD";
                    break;
                case 131:
                    sz = (mb.IndexOf("A88") != -1) ? "A88X" : (mb.IndexOf("A85") != -1) ? "A85X" : (mb.IndexOf("A78") != -1) ? "A78" : (mb.IndexOf("A75") != -1) ? "A75" : "A55";
                    break;
                case 132:
                    sz = "Fintek";
                    break;
                case 133:
                    sz = "F71878AD";
                    break;
                case 3:         // PLL Override
                    sz = (SystemInfor(129) == "P67") ? "PLL Voltage Override" : "";
                    break;
                case 5:         // CPU Ratio
                    // The CPU Ratio label is empty when the OS text from the WMI service contains
                    // 10 anywhere.
                    sz = Cass_MSIWMIService.get_OS().Contains("10") ? "" : "CPU Ratio";
                    break;
                case 1:
                    sz = "1";
                    break;
                case 2:
                    sz = "";
                    break;
                case 134:
                    sz = "100";
                    break;
                case 6:
                    sz = "Base Clock (MHz)";
                    break;
                case 33:
                    sz = "";
                    break;
                case 36:
                    sz = "";
                    break;
                case 7:
                    sz = "";
                    break;
                case 8:
                    sz = "";
                    break;
                case 9:
                    sz = "";
                    break;
                case 10:
                    sz = "DRAM Voltage";
                    break;
                case 11:
                    sz = "";
                    break;
                case 12:
                    sz = "";
                    break;
                case 13:
                    sz = "DDR VREF";
                    break;
                case 14:
                    sz = "";
                    break;
                case 15:
                    sz = "";
                    break;
                case 16:
                    sz = "";
                    break;
                case 17:
                    sz = "";
                    break;
                case 18:
                    sz = "";
                    break;
                case 19:
                    sz = "";
                    break;
                case 39:
                    sz = "";
                    break;
                case 40:
                    sz = "";
                    break;
                case 41:
                    sz = "";
                    break;
                case 42:
                    sz = "";
                    break;
                case 30:
                    sz = "";
                    break;
                case 53:
                    sz = "CPU Fan";
                    break;
                case 55:
                    sz = "System Fan 1";
                    break;
                case 56:
                    sz = "System Fan 2";
                    break;
                case 57:
                    sz = "";
                    break;
                case 58:
                    sz = "";
                    break;
                case 60:
                    sz = "";
                    break;
                case 61:
                    sz = "";
                    break;
                case 62:
                    sz = "";
                    break;
                case 63:
                    sz = "";
                    break;
                case 64:
                    sz = "";
                    break;
                case 65:
                    sz = "";
                    break;
                case 67:        // CPU Vcore Phase
                    // Indexes 2 to 5 give image paths; every other index returns an empty string.
                    switch (index)
                    {
                        case 2:
                            sz = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            sz = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            sz = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            sz = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            i = 0;
                            if (SystemInfor(60, index) != "") i++;
                            if (SystemInfor(61, index) != "") i++;
                            if (SystemInfor(62, index) != "") i++;
                            if (SystemInfor(63, index) != "") i++;
                            if (SystemInfor(64, index) != "") i++;
                            if (SystemInfor(65, index) != "") i++;
                            break;
                    }
                    break;
                case 68:        // CPU iGPU Phase
                    // For code 68, indexes 2 to 5 give image paths, indexes 6 to 10 give fixed
                    // numbers as text, and the rest build a label from code 60. runGPMode reads
                    // index 8 as the Vcore phase count.
                    switch (index)
                    {
                        case 2:
                            sz += (SystemInfor(60, index) != "") ? "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp" : "";
                            break;
                        case 3:
                            sz = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            sz = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            sz = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            sz = "630";
                            break;
                        case 7:
                            sz = "14";
                            break;
                        case 8:
                            sz = "8";
                            break;
                        case 9:
                            sz = "557";
                            break;
                        case 10:
                            sz = "15";
                            break;
                        default:
                            sz = (SystemInfor(60, index) != "") ? (SystemInfor(60, index) + " LED") : "";
                            break;
                    }
                    break;
                case 69:        // NB Phase
                    switch (index)
                    {
                        case 2:
                            sz = (SystemInfor(61, index) != "") ? "image2\\LED\\drmos\\DrMOS LED_(default).bmp" : "";
                            break;
                        case 3:
                            sz = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            sz = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            sz = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            sz = "458";
                            break;
                        case 7:
                            sz = "14";
                            break;
                        case 8:
                            sz = "1";
                            break;
                        case 9:
                            sz = "537";
                            break;
                        case 10:
                            sz = "15";
                            break;
                        case 17:
                            sz = "1";
                            break;
                        case 18:
                            sz = "1";
                            break;
                        default:
                            sz = (SystemInfor(61, index) != "") ? (SystemInfor(61, index) + " LED") : "";
                            break;
                    }
                    break;
                case 102:        // MEM Phase
                    switch (index)
                    {
                        case 6:
                            sz = "686";
                            break;
                        case 7:
                            sz = "48";
                            break;
                        default:
                            sz = "1";
                            break;
                    }
                    break;

                case 101:       // SOC Phase
                    switch (index)
                    {
                        case 6:
                            sz = "430";
                            break;
                        case 7:
                            sz = "68";
                            break;
                        default:
                            sz = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case 104:       // DDR2 Phase
                    switch (index)
                    {
                        case 6:
                            sz = "589";
                            break;
                        case 7:
                            sz = "36";
                            break;
                        default:
                            sz = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 105:       // DDR3 Phase
                    switch (index)
                    {
                        case 6:
                            sz = "630";
                            break;
                        case 7:
                            sz = "36";
                            break;
                        default:
                            sz = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 109:        // VCCIO
                    switch (index)
                    {
                        case 6:
                            sz = "686";
                            break;
                        case 7:
                            sz = "93";
                            break;
                        default:
                            sz = "1";
                            break;
                    }
                    break;
                case 110:      // VCCSA
                    break;
                case 112:      // VTT Phase
                    break;
                case 113:      // VCCSA Phase
                    break;
                case 114:       // VCCIO Phase
                    sz = "1";
                    break;
                case 115:       // DDR2 Phase
                    sz = "1";
                    break;
                case 117:       // ODT Phase
                    break;
                case 118:       // Vcore Adjust (mV)
                    sz = "1";
                    break;
                case 119:       // "DRAM Voltage"
                    break;
                case 121:       // CPU Temperature
                    sz = "CPU";
                    break;
                case 122:       // System Temperature
                    sz = "System";
                    break;
                case 123:       // NB Temperature
                    sz = "";
                    break;
                case 126:
                    sz = "Realtek";
                    break;
                case 138:
                    sz = "1";
                    break;
                case 140:
                    // Code 140 is 1 when bit 7 of the comm service's new-BIOS value is set, and
                    // empty otherwise.
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sz = (value >> 7 == 1) ? "1" : "";
                    break;
                case 139:
                    // Code 139 is 1 when bit 6 of the new-flag value is set.
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    value &= 0x40;
                    sz = (value >> 6 == 1) ? "1" : "";
                    break;
            }
            return sz;
        }
        #region BIOSDataFound
        /// <summary>
        /// GetBIOS and GetBIOSB pass the shared slTemp list to the BIOS data service, the same list
        /// the constructor used for the GPU engine lookup.
        /// </summary>
        public override String GetBIOS(String ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        public override String GetBIOSB(String ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        /// <summary>
        /// GetBIOSC uses the caller's list instead of slTemp.
        /// </summary>
        public override String GetBIOSC(ref List<string> timing, String ItemName, String Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        public override bool SetBIOS(String ItemName, String DataStr, String Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        public override bool SetBIOSB(String ItemName, String DataStr, String BeforeName, String Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        public override void SetBIOSC(String ItemName, String DataStr, String Title, string number = "", String Write = "")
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
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
    }      
}
