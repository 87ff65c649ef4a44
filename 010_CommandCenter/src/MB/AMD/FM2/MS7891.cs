/*
 * Controls one mainboard model: it builds tables that pair hardware register codes with voltages,
 * ratios and fan settings, and reads and writes those settings through SMBus, super I/O, CMOS,
 * MSR, PCI config and BIOS-setting services. The constructor creates the services first, because
 * the CPU, DDR timing and uP1618 helpers take them as arguments. It then fills the lookup lists
 * through buildTable and saves a snapshot of the fan registers. Most getters take bHWAction: true
 * reads the device and refreshes an m_ field, and false returns that field as last stored.
 * SystemInfor acts as a capability table, and most hardware accesses are skipped when it returns
 * an empty label for the item. Voltages are integers in 1/100000 V (VOLT_UNIT), and the table
 * positions that getVol reports are the positions that setVol takes.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows;
using ExtensionMethods;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Management;
using System.ServiceProcess;
using System.Linq;
using CommandCenter.Class;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Windows.Controls;

namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// Mainboard subclass for this board; most overrides delegate to the services created in the
    /// constructor and keep their last results in the m_ fields below.
    /// </summary>
    internal class MS7891 : Mainboard
    {
        #region ENUMS

        /// <summary>
        /// SMBus slave addresses and register numbers for the board devices. Several members share
        /// a value (VOL1_SLV and VOL2_SLV are both 0x20), which an enum allows. getVol and setVol
        /// use the same address and register pairs as literal numbers, so changing a member here
        /// does not move those reads and writes.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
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
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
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
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            /// <summary>
            /// CPU_PHASE is the device address that checkCPUAutoPhase and setPhase1 hand to uP1618.
            /// </summary>
            CPU_PHASE = 0x8A,


            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 are the two addresses passed to the comm service in the
            /// constructor.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,

        };

        enum DRMOSTEMP
        {
            DRMOS1 = 17,
            DRMOS2 = 18,
            DRMOS3 = 19,
            DRMOS4 = 20,
            DRMOS5 = 21,
            DRMOS6 = 22,
            DRMOS7 = 23,
            DRMOS8 = 24,
            DRMOS9 = 25,
            DRMOS10 = 26,
        }

        /// <summary>
        /// Channel numbers passed to getPowerCardValue; the power-card text methods apply a
        /// separate conversion formula to each of V1, V2 and V3.
        /// </summary>
        enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        /// <summary>
        /// Warning limits per rail, in 1/100000 V for the voltages, so Vol1_Upper 203650 is 2.0365
        /// V. getWarningLevel reads only the FSB pair from this enum; the voltage limits are
        /// repeated as literals in IsWarningLevel and getWarningLevel, so a change here must be
        /// made there too.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB limits are in MHz and only count when the FSB table holds them as exact
            /// entries.
            /// </summary>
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
            IGD_Lower = 99,
        }
        #endregion

        #region CONSTANT

        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;

        //VOLTAGE UNIT
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        #endregion

        #region STORAGE
        /// <summary>
        /// Last value read for each adjustable rail, in 1/100000 V, taken from the Vol1 to Vol6
        /// tables when getVol runs with bHWAction; later calls without it return these unchanged.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;

        /// <summary>
        /// Reference voltages, stored the same way from the DDRRef tables.
        /// </summary>
        private float m_RefVol1;
        private float m_RefVol2;
        private float m_RefVol3;
        private float m_RefVol4;
        private float m_RefVol5;
        private float m_RefVol6;
        /// <summary>
        /// GPU engine frequency in MHz multiplied by VOLT_UNIT, so getVol's final division by
        /// 100000 returns MHz.
        /// </summary>
        private float m_GPUFrequency;
        #endregion

        #region HW
        /// <summary>
        /// Raw super I/O readings for the four sensor rails; getVol multiplies by 100 and divides
        /// by 100000, which divides the raw value by 1000.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        /// <summary>
        /// Sensor voltages in volts, refreshed by the get...SensorVolt methods only when bHWAction
        /// is true and returned as stored otherwise.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper, so it holds whichever of the two values
        /// was refreshed last.
        /// </summary>
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Core and thread counts saved by getCPUCoreAndThreadNumber; getCoreTemperature, the turbo
        /// ratio methods and the per-core setters pass m_CoreNo, which stays 0 until that call has
        /// been made.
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
        /// Fan speeds as read from the super I/O; the fan getters report the raw value 65535 as 0
        /// but keep 65535 here.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// LED flags as read; getPhaseLED returns their inverse, so true here is reported as off.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Power readings behind getPin, getPout and getEfficiency; the getters clamp negative
        /// values to 0 when returning them.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Values read by getPhase: m_Phase1 holds a phase count in its low nibble plus an auto
        /// flag at bit 4, and m_Phase2 to m_Phase6 hold 0 or 1.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;

        /// <summary>
        /// SVID value getPhase returns for Vol_PhaseSVID; 0 is shown as Auto and 2 as Disabled.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// setGPMode and setOCMode only store their mode here; the board changes only when
        /// runGPMode applies GPMode.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// vttVol is the VoltIndex item whose label contains VTT, and vtt is its table position at
        /// construction. -1 in either means no such item was found, and runGPMode then leaves that
        /// voltage alone.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string mb = "";

        /// <summary>
        /// Display strings filled by buildTable and copied into csItem by getVolCount and, for the
        /// phase lists, indexed by getPhase.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed bytes added by buildPhaseLimit and buildPhaseConfig; apsconfig goes to uP1618 for
        /// auto-phase checks and phase changes.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Five per-fan rpm limits, empty until initFanLimit runs.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Fan register snapshot from the constructor. DefaultValue[0] is tested like the fan mode
        /// byte, slots 1 to 12 hold four values per first-bank fan, and 13 to 15 hold control
        /// positions; hw1DefaultValue holds the two second-bank positions.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        private List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Working list refilled by GetCurrentCoreRatio and GetCurrentCoreFrequency when the clock
        /// service gives no data.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to the BIOS data service lookups.
        /// </summary>
        private List<string> slTemp = new List<string>();
        #endregion


        #region CLASS
        /// <summary>
        /// INI file that setFanTempControl writes the temperature-mode flag of the second-bank fans
        /// to and GetDefaultFanMode reads it back from.
        /// </summary>
        private CommandCenter.Class.Class_INI read_INI = null;
        //HardwareMonitor2
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        //SMBUS
        private Class.Class_MSISMBService Class_MSISMBService = null;
        //ClockService
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        //CPUService
        private Class.Class_MSICPUService Class_MSICPUService = null;
        //BIOSDataService
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        //DDRService
        private Class.Class_MSIDDRService Class_MSIDDRService = null;
        //WMIService
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;

        /// <summary>
        /// Helpers built in the constructor from the services; CPU fills the ratio and FSB tables,
        /// and uP1618 handles the phase controller, the VCore offset and the REFDRAM table.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Board id and version stored by setMBID, where the version defaults to 1.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        #endregion

        /// <summary>
        /// sMB is the vendor string found by getNBVender and is also returned as the chipset name;
        /// GPUEngine is the BIOS text for the GPU engine frequency, which getVol uses when the CMOS
        /// GPU multiplier is unset.
        /// </summary>
        private string sMB = "";
        private string GPUEngine = "";

        /// <summary>
        /// Order matters here: services first, then the helpers that take them, then the GPU engine
        /// lookup, tables, phase bytes and fan snapshot.
        /// </summary>
        public MS7891(string _sMB)
        {
            // An unmatched board string leaves sMB empty, and the chipset-name tests later in the
            // class then see an empty name.
            sMB = getNBVender(_sMB);

            // Created before the CPU and DDR timing helpers, which receive this service as an
            // argument.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("AMD", sMB, 1, 0, 0, 0, 0, (int)(DEVICE_SLAVE_ADDRESS.HW_MONITOR2), (int)(DEVICE_SLAVE_ADDRESS.HW_MONITOR3), 2);

            read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            Cass_MSIWMIService = new Class.Class_MSIWMIService();

            // The CPU helper builds the ratio, FSB and GPU ratio tables that buildTable asks for,
            // so it has to exist before the Parallel.For call.
            this.CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7721", "8", sMB);
            // SystemInfor is already usable here because the board_nb case returns a constant
            // string.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)VoltIndex.board_nb), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            {
                // Repeats the BIOS lookup until it both finds the item and returns text. i is
                // checked after each try and starts at 0, so at most seven tries happen, about 0.7
                // s in all, after which GPUEngine may still be empty.
                bool HasItem = false;
                int i = 0;
                while ((!HasItem) || GPUEngine == "")
                {
                    GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref HasItem);
                    // Joining the current thread with a timeout just blocks for that long, so this
                    // acts as a 100 ms pause between tries.
                    System.Threading.Thread.CurrentThread.Join(100);

                    if (i > 5) break;
                    i++;
                }
            }

            // Runs buildTable for every number from 0 to 60 on pool threads, so calls can overlap;
            // each buildTable case writes only its own lists and must keep doing so.
            System.Threading.Tasks.Parallel.For(0, 61, buildTable);

            // Vol_CPU is the first VoltIndex member and Vol_GPU the last, so this scans every
            // member's label for VTT; when several match, the last one wins.
            for (int i = (int)VoltIndex.Vol_CPU; i <= (int)VoltIndex.Vol_GPU; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // Reads the current position of that voltage into vtt so runGPMode can restore
                    // or lower it later.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // The phase bytes must exist before checkCPUAutoPhase or setPhase1 runs, because both
            // pass apsconfig.
            buildPhaseLimit();
            buildPhaseConfig();

            // Saves the fan registers as they are now; the getDefault... fan methods report from
            // this snapshot instead of reading hardware.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Returns the first of the 18 vendor descriptions (items 0 to 17) found anywhere inside
        /// MB, or an empty string when none is found; when one description is contained in another,
        /// enum order decides which one is returned.
        /// </summary>
        public override string getNBVender(string MB)
        {
            for (int i = 0; i <= 17; i++)
            {
                if (MB.IndexOf(sNBVender.GetEnumDescription((sNBVenderItem)i)) != -1)
                    return sNBVender.GetEnumDescription((sNBVenderItem)i);
            }

            return "";
        }

        /// <summary>
        /// Builds the DDR timing ranges, work that the constructor does not do.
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
        /// Appends five limit bytes in phase order, Phase1 first; calling it again would append
        /// five more.
        /// </summary>
        void buildPhaseLimit()
        {
            apslimit.Add(0x4F);//Phase1
            apslimit.Add(0x38);//Phase2
            apslimit.Add(0x1F);//Phase3
            apslimit.Add(0x08);//Phase4
            apslimit.Add(0x04);//Phase5
        }

        /// <summary>
        /// Appends the three configuration bytes that uP1618 receives in checkCPUAutoPhase and
        /// setPhase1; the constructor calls it once.
        /// </summary>
        void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five 1000 rpm limits, one for each fan id 0 to 4. getFanLimit and setFanLimit
        /// throw ArgumentOutOfRangeException until this has run, and a second call adds five more
        /// entries instead of resetting them.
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
        /// fanid is a zero-based list index, not a VoltIndex value.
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
        /// Timing ids 81 and 0 are answered by the DDR timing helper; every other id goes to the
        /// DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// The helper returns the value as text for the given channel.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string csValue = "";

            csValue = ddrtiming.GetValue(Timing, Channel);

            return csValue;
        }

        /// <summary>
        /// Selects the channel on the DDR timing helper for its later reads.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        #region CLOCK
        /// <summary>
        /// Finds the memory ratio from a revision code read through PCI config space, writes it to
        /// ratio, and returns a frequency scaled by blck. An unknown code leaves ratio as passed in
        /// and returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint[] CPUInfor = new uint[4];
            // CPUID leaf 1 returns the processor signature in EAX; the mask keeps the family and
            // model fields, extended ones included, and drops the stepping and the upper bits.
            Class_MSICPUService.CPUID(ref CPUInfor, 0x00000001);

            int iRevisions = 0;
            uint uiSignatureID = 0;
            if (CPUInfor != null)
            {
                uiSignatureID = CPUInfor[0] & 0x00FF0FF0;
            }

            // Maps the masked signature to group 1 to 4; any other signature stays 0 and takes the
            // else branch further down.
            if (uiSignatureID == 6360832)
                iRevisions = 1;
            else if (uiSignatureID == 6360880)
                iRevisions = 2;
            else if (uiSignatureID == 6491904 || uiSignatureID == 6492032)
                iRevisions = 3;
            else if (uiSignatureID == 7343872) //VISHERA
                iRevisions = 4;

            // Keeps only bits 3 to 7 of the 0x10C register and writes it back before the 0x94
            // read.
            uint SMUIndex = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C);
            SMUIndex &= 0xf8;
            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, SMUIndex);

            uint RevisionID = 0;
            RevisionID = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
            RevisionID &= 0x1F;
            // A zero code makes the method retry: the low bits of the 0x10C register are set to 1
            // for group 2, which then reads 0x194, or to 3 for any other group, which rereads
            // 0x94. The new code is masked to five bits again.
            if (RevisionID == 0)
            {
                if (iRevisions == 2)
                {
                    SMUIndex |= 1;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, SMUIndex);
                    RevisionID = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                }
                else
                {
                    SMUIndex |= 3;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, SMUIndex);
                    RevisionID = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                }
                RevisionID &= 0x1F;
            }

            // Each case fixes ratio and scales by blck. Cases using 10000 give ratio * 2 * blck,
            // so 0x12 with ratio 8 and blck 100 returns 1600. Cases using 13333 add 5 and divide
            // by 10000, so 0x0A with ratio 4 and blck 100 gives (106664 + 5) * 100 / 10000 =
            // 1066.69, truncated to 1066.
            int ddrfreq = 0;
            try
            {
                switch (RevisionID)
                {
                    case 0x02:
                        ratio = 1;
                        ddrfreq = (int)(Convert.ToDouble((ratio * 2 * 10000) * blck / 10000));
                        break;
                    case 0x04:
                        ratio = 2.5;
                        ddrfreq = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 0x06:
                        ratio = 4;
                        ddrfreq = (int)(Convert.ToDouble((ratio * 2 * 10000) * blck / 10000));
                        break;
                    case 0x0A:
                        ratio = 4;
                        ddrfreq = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 0x0E:
                        ratio = 5;
                        ddrfreq = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 0x12:
                        ratio = 8;
                        ddrfreq = (int)(Convert.ToDouble((ratio * 2 * 10000) * blck / 10000));
                        break;
                    case 0x16:
                        ratio = 7;
                        ddrfreq = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 0x19:
                        ratio = 10.5;
                        ddrfreq = (int)(Convert.ToDouble((ratio * 2 * 10000) * blck / 10000));
                        break;
                    case 0x1A:
                        ratio = 8;
                        ddrfreq = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    // 0x1F sets ratio to 12 but leaves ddrfreq at 0, so the method returns 0 for
                    // it.
                    case 0x1F:
                        ratio = 12;
                        break;
                }
            }
            catch (Exception) { ddrfreq = 0; }

            return ddrfreq;
        }

        /// <summary>
        /// Reads the MSR and returns true when the six-bit field at bits 17 to 22 of EDX is
        /// non-zero.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint eax = 0;
            uint edx = 0;
            eax = Class_PELRAVELCommService.readMSR(0xC0010071, ref edx);
            int high = (int)edx;
            int MaxCpuRatio = ((high >> 17) & 0x3F);

            return (MaxCpuRatio > 0);
        }
        #endregion

        #region CPU

        /// <summary>
        /// Both factors are truncated to int before multiplying, so a 99.8 MHz clock and ratio 17.5
        /// give 99 * 17 = 1683. getCPUMutilper runs without a hardware read and returns the stored
        /// multiplier, which is 0 until an earlier call refreshed it.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int core = (int)getCPUClock() * (int)getCPUMutilper();

            return core;
        }

        /// <summary>
        /// With bHWAction, the CPU service's current multiplier replaces the stored value; without
        /// it, the stored value is returned unchanged.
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
        /// Asks the CPU service for the default stored under the key GetCPUsetMutilper; ratio stays
        /// 0 if the service fills nothing in.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float ratio = 0;

            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ratio);

            return ratio;
        }

        /// <summary>
        /// Same stored value as getCPUMutilper, but refreshed from the CPU service's set
        /// multiplier.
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
        /// Appends one default ratio limit per core to value without clearing it first, using the
        /// keys Core1Raiolimit, Core2Raiolimit and so on. It also refreshes m_CoreNo and m_ThreadNo
        /// through getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float item = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref item);
                value.Add(item);
            }
        }

        /// <summary>
        /// bHWAction is not used: the CPU service is asked on every call and its counts are saved
        /// for the per-core methods.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            //save value
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses m_CoreNo, so it asks for zero cores until getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Fills TurboRatioLimit through the CPU service for m_CoreNo cores and returns the maximum
        /// turbo ratio the service reports; bIsP67 is not used.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int CPUMaxTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CPUMaxTurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)CPUMaxTurboRatio;
        }

        /// <summary>
        /// Clears the list and adds the default multiplier once per stored core. The default is the
        /// Multiplier entry at the position getVolDefault returns, so that position must exist;
        /// four cores and a default of 36 give 36, 36, 36, 36.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault((int)VoltIndex.Vol_CPUCurrentRatio)]);
            }
        }

        #endregion

        #region MORE_FEATURE

        /// <summary>
        /// Reads the core clock from the CPU service on every call.
        /// </summary>
        public override double GetCurrentBaseClock()
        {
            return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Returns the clock service's per-core ratios; when that list is empty or starts with a
        /// negative number, it falls back to the turbo ratio limits read again from the CPU
        /// service.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lsCoreRatio = new List<double>();

            lsCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (lsCoreRatio.Count == 0 || lsCoreRatio[0] < 0)
            {
                lsCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // Copies up to eight leading turbo ratios; each index used must exist in
                // TurboRatio, or the list indexer throws.
                if (iCoreNo > 0) lsCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) lsCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) lsCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) lsCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) lsCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) lsCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) lsCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) lsCoreRatio.Add(TurboRatio[7]);
            }

            return lsCoreRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each ratio is multiplied by the core clock, so
        /// ratio 40 at 100 MHz gives 4000.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lsCoreFrequency = new List<double>();

            lsCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (lsCoreFrequency.Count == 0 || lsCoreFrequency[0] < 0)
            {
                lsCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) lsCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) lsCoreFrequency.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) lsCoreFrequency.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) lsCoreFrequency.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) lsCoreFrequency.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) lsCoreFrequency.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) lsCoreFrequency.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) lsCoreFrequency.Add(TurboRatio[7] * getCPUClock());
            }

            return lsCoreFrequency;
        }

        #endregion

        #region CPU_VOLTAGE
        /// <summary>
        /// Returns 0 on this board; setVol1 subtracts it.
        /// </summary>
        public override long checkOVSwitch()
        {
            long DefaultSwitchVol = 0;

            return DefaultSwitchVol;
        }

        /// <summary>
        /// Returns 0; setVol1 subtracts it as well.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Asks uP1618 at address 0x20, the address setVol1 and the REFDRAM write also use.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset(0x20, 0);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion

        #region Temperature
        /// <summary>
        /// Returns one temperature chosen by Temp. CPU and system readings are stored and refreshed
        /// only with bHWAction and a non-empty label. The core temperature and its TjMax variant
        /// come from the CPU service on every call, and the north bridge and any other Temp give 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            switch (Temp)
            {
                case (int)VoltIndex.Temperature_CPU:
                    // Super I/O temperature register 114; setAutoFan passes the same number, and
                    // setFanTempControl passes it as 0x72.
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_CPU) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(114);
                    value = m_CPUTemp;
                    break;
                case (int)VoltIndex.Temperature_SYS:
                    // Register 118, which setAutoFan also passes.
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_SYS) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(118);
                    value = m_SYSTemp;
                    break;
                case (int)VoltIndex.Temperature_NB: //north bridge
                    value = 0;
                    break;
                case (int)VoltIndex.Temperature_CPUCore://cpu core
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)VoltIndex.Temperature_CPUCore_TjMax://cpu core
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)VoltIndex.Temperature_MOS1://mos1
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS1) != "")
                        m_MOSTemp1 = 20;
                    value = m_MOSTemp1;
                    break;
                case (int)VoltIndex.Temperature_MOS2://mos2
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS2) != "")
                        m_MOSTemp2 = 25;
                    value = m_MOSTemp2;
                    break;
                case (int)VoltIndex.Temperature_MOS3://mos3
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS3) != "")
                        m_MOSTemp3 = 30;
                    value = m_MOSTemp3;
                    break;
                case (int)VoltIndex.Temperature_MOS4://mos4
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS4) != "")
                        m_MOSTemp4 = 35;
                    value = m_MOSTemp4;
                    break;
                case (int)VoltIndex.Temperature_MOS5://mos5
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS5) != "")
                        m_MOSTemp5 = 40;
                    value = m_MOSTemp5;
                    break;
                case (int)VoltIndex.Temperature_MOS6://mos6
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS6) != "")
                        m_MOSTemp6 = 45;
                    value = m_MOSTemp6;
                    break;
                case (int)VoltIndex.Temperature_MOS7://mos7
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS7) != "")
                        m_MOSTemp7 = 50;
                    value = m_MOSTemp7;
                    break;
                case (int)VoltIndex.Temperature_MOS8://mos8
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS8) != "")
                        m_MOSTemp8 = 55;
                    value = m_MOSTemp8;
                    break;
                case (int)VoltIndex.Temperature_MOS9://mos9
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS9) != "")
                        m_MOSTemp9 = 60;
                    value = m_MOSTemp9;
                    break;
                case (int)VoltIndex.Temperature_MOS10://mos10
                    if (bHWAction && SystemInfor((int)VoltIndex.Temperature_MOS10) != "")
                        m_MOSTemp10 = 65;
                    value = m_MOSTemp10;
                    break;
            }

            return value;
        }
        #endregion

        #region Voltage
        /// <summary>
        /// Clears csItem and fills it with display text for one item, returning the table length.
        /// Voltage entries are divided by 100000 and printed with four decimals, so 111250 becomes
        /// 1.1125; ratio and FSB entries use one decimal.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string tmp;
            switch (Vol)
            {
                case (int)VoltIndex.Vol_GPURatio:
                    count = vt.GPURatio.Count(); // gpu core count
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_PLLOverride:
                    for (int i = 0; i < (vt.PLLOverride.Count()); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)VoltIndex.Vol_CPUCurrentRatio:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_CPUFrequency:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_CPU:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // -1 marks an Auto slot; the format string has no placeholder, so the
                        // extra argument is ignored and the text is just Auto.
                        if (vt.Vol1[i] == -1)
                            tmp = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            tmp = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_GT:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)VoltIndex.Vol_PCH:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_GPU:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                // All five reference items share the DDRRef table, so changing buildRefVolTable
                // changes what each of them offers.
                case (int)VoltIndex.Vol_REFCPU:
                case (int)VoltIndex.Vol_REFIGD:
                case (int)VoltIndex.Vol_REFGT:
                case (int)VoltIndex.Vol_REFPCH:
                case (int)VoltIndex.Vol_REFPCHVCCIO:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)VoltIndex.Vol_REFDRAM://refdram1
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            tmp = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            tmp = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                // For the string lists from here on, count is never assigned, so the method
                // returns 0 while csItem is still filled; callers need csItem.Count for these
                // items.
                case (int)VoltIndex.Vol_FanThreshold:
                    for (int i = 0; i < (csFanThreshold.Count()); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;

                case (int)VoltIndex.Vol_PhasePowerStage1:
                    for (int i = 0; i < (csPhase1.Count()); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage2:
                case (int)VoltIndex.Vol_PhasePowerStage3:
                case (int)VoltIndex.Vol_PhasePowerStage4:
                case (int)VoltIndex.Vol_PhasePowerStage5:
                case (int)VoltIndex.Vol_PhasePowerStage6:
                    for (int i = 0; i < (csPhase2To6.Count()); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)VoltIndex.Vol_CPUFanControl:
                case (int)VoltIndex.Vol_FAN2Control:
                case (int)VoltIndex.Vol_FAN3Control:
                case (int)VoltIndex.Vol_FAN4Control:
                case (int)VoltIndex.Vol_FAN5Control:
                    for (int i = 0; i < (csFanCtl.Count()); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;

            }

            return count;
        }

        /// <summary>
        /// bHWAction is not used; the CPU service is asked every time.
        /// </summary>
        public override double getCPUClock(bool bHWAction= false)
        {
            double clock = 0;
            clock = Class_MSICPUService.getCoreClock();

            return clock;
        }

        /// <summary>
        /// fsb is truncated to int before it reaches the CPU service, so 100.9 becomes 100; blck is
        /// not used, and the method returns false in every case.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_MSICPUService.setCPUClock((int)Convert.ToDouble(fsb));

            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary>
        /// Passes m_CoreNo with the list, which is 0 until getCPUCoreAndThreadNumber has run;
        /// setCPUlimit below does the same.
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
        /// Reads super I/O fan register 160 when bHWAction is set and the item has a label; a raw
        /// 65535 is returned as 0.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)VoltIndex.Fan_CPU) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(160);

            return (((m_CPUFan == 65535) ? 0 : m_CPUFan));
        }

        /// <summary>
        /// System fans 1 and 2 use first-bank registers 176 and 192, which with 160 are 16 apart,
        /// the same spacing as the control registers 163, 179 and 195.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)VoltIndex.Fan_SYS1) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(176);

            return (((m_SYSFan1 == 65535) ? 0 : m_SYSFan1));
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)VoltIndex.Fan_SYS2) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(192);

            return (((m_SYSFan2 == 65535) ? 0 : m_SYSFan2));
        }
        /// <summary>
        /// Fans 3 and 4 are on the second bank, read through hw1_GetFanSpeed with registers 0x16
        /// and 0x18.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)VoltIndex.Fan_SYS3) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);

            return (((m_SYSFan3 == 65535) ? 0 : m_SYSFan3));
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)VoltIndex.Fan_SYS4) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);

            return (((m_SYSFan4 == 65535) ? 0 : m_SYSFan4));
        }
        /// <summary>
        /// Stores 0 and returns it on every call.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the value for one item divided by 100000 and sets pos1 to its table position.
        /// Table rails come back in volts, Frequency_GPU in MHz, and sensor rails as the raw
        /// reading over 1000. pos1 stays 0 for reads without hardware access and for sensors, and
        /// becomes -1 when a register code is not in its table.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float value = 0;
            byte result = 0;

            switch (Vol)
            {
                case (int)VoltIndex.Frequency_GPU:
                    if (bHWAction && SystemInfor((int)VoltIndex.Frequency_GPU) != "")
                    {
                        try
                        {
                            String FRM = "";
                            // GPUMulti is the low seven bits of CMOS 0xAF; 0x7F and 0 both count
                            // as unset and fall through to the BIOS text or the CPU service.
                            int GPUMulti = getCMOSFunc((int)VoltIndex.FUNC_CPUMULTER_2, ref FRM);
                            // FRM is replaced by the BIOS text found at construction, so
                            // getCMOSFunc's string output is discarded here.
                            FRM = GPUEngine;
                            if (GPUMulti != 0x7F && GPUMulti > 0)
                            {
                                uint[] CPUInfor = new uint[4];
                                Class_MSICPUService.CPUID(ref CPUInfor, 0x00000001);

                                int iRevisions = 0;
                                uint uiSignatureID = 0;
                                if (CPUInfor != null)
                                {
                                    uiSignatureID = CPUInfor[0] & 0x00FF0FF0;
                                }

                                if (uiSignatureID == 6360832)
                                    iRevisions = 1;
                                else if (uiSignatureID == 6360880)
                                    iRevisions = 2;
                                else if (uiSignatureID == 6491904 || uiSignatureID == 6492032)
                                    iRevisions = 3;
                                else if (uiSignatureID == 7343872) //VISHERA
                                    iRevisions = 4;

                                // The SMU address depends on the revision group worked out just
                                // above: groups 3 and 4 read 0xC0500000, every other group
                                // 0xFF000000.
                                uint SMUGfxAddr = 0xFF000000;
                                if (iRevisions == 3 || iRevisions == 4)
                                {
                                    SMUGfxAddr = 0xC0500000;
                                }

                                uint GpuDpmHi = Class_MSICPUService.READ_SMU(SMUGfxAddr);
                                // Keeps bits 1 to 6 of the SMU word; adding 0x10 and multiplying
                                // by the core clock gives GPUFreq, so 24 at 100 MHz gives 40 * 100
                                // = 4000.
                                GpuDpmHi = (GpuDpmHi >> 1) & 0x3f;

                                float GPUFreq = (GpuDpmHi + 0x10) * (float)getCPUClock(true);

                                uint GfxDpmFid = 0;
                                if (iRevisions == 1 || iRevisions == 2)
                                    GfxDpmFid = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (iRevisions == 3)
                                    GfxDpmFid = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7f;
                                else if (iRevisions == 4)
                                {
                                    byte tmp1Byte;
                                    byte tmp2Byte;
                                    tmp1Byte = (byte)(Class_MSICPUService.READ_SMU(0xC0107064) >> 24);
                                    tmp2Byte = (byte)(Class_MSICPUService.READ_SMU(0xC0107068));
                                    uint tmp1Int = (uint)tmp1Byte;
                                    uint tmp2Int = (uint)tmp2Byte << 8;
                                    GfxDpmFid = (0x00003f80 & (tmp1Int + tmp2Int)) >> 7;
                                }

                                // Divides by GPUMulti * 25 with two extra decimal places, then
                                // rounds half up. 4000 * 10000 / (20 * 25) = 80000, remainder 0,
                                // gives 800; a result of 80060 would become 80160 / 100 = 801.
                                Int32 intCPUClock = (int)GPUFreq * 10000 / (GPUMulti * 25);
                                if (!(intCPUClock % 100 < 50))
                                    intCPUClock += 100;

                                intCPUClock /= 100;

                                // Multiplied by VOLT_UNIT so the shared division at the end of
                                // getVol returns MHz.
                                m_GPUFrequency = intCPUClock * VOLT_UNIT;
                            }
                            else if (FRM != "Auto" && !string.IsNullOrEmpty(FRM))
                            {
                                // Text such as 800MHz loses its unit and is parsed; text that does
                                // not parse throws, and the catch below stores 0.
                                FRM = FRM.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(FRM) * VOLT_UNIT;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * VOLT_UNIT;
                        }
                        catch (Exception)
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    value = m_GPUFrequency;
                    break;

                case (int)VoltIndex.Vol_CPU:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_CPU) != "")
                    {
                        // Reads register 0x01 of SMBus device 0x20. The Vol1 codes run from 128 to
                        // 187, so a raw 0 is read as 0x80, the first entry, the same code
                        // getVolDefault treats as the default.
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        if (result == 0) result = 0x80; //This is auto
                        // IndexOf returns -1 for a code outside the table; the bounds check then
                        // keeps m_Vol1 at its previous value while pos1 still reports -1. The
                        // other register-coded rails below work the same way.
                        pos1 = vt.Vol1ToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    break;
                case (int)VoltIndex.Vol_GT:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_GT) != "")
                    {
                        // Register 0x02 of the same device; the Vol2 codes run from 128 to 160.
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        if (result == 0) result = 0x80; //This is auto
                        pos1 = vt.Vol2ToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_DRAM) != "")
                    {
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x03));
                        // The Vol3 codes are 159 down to 129 followed by 0 to 127, so 0x80 is not
                        // in the table and is read as code 0, the first step of the upper range.
                        if (result == 0x80) result = 0x00; //This is auto
                        pos1 = vt.Vol3ToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_VCCSA) != "")
                    {
                        // Two GPIO outputs encode the position as b7 + 2 * b11: neither set gives
                        // 0 (1.35 V), only b7 gives 1, only b11 gives 2, and both give 3 (1.80 V).
                        // setVol drives the same two outputs.
                        bool b7 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 1));
                        bool b11 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 2));
                        if (!b7 && !b11)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }
                        if (b7 && !b11)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }
                        if (!b7 && b11)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (b7 && b11)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }
                    }
                    value = m_Vol4;
                    break;
                case (int)VoltIndex.Vol_PCH:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PCH) != "")
                    {
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));
                        // Vol5 has the same code layout as Vol3, so 0x80 is read as code 0 here as
                        // well.
                        if (result == 0x80) result = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    break;
                case (int)VoltIndex.Vol_GPU:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_GPU) != "")
                    {
                        // The super I/O value is used directly as an index into the 508-entry Vol6
                        // table; a value outside it keeps the stored voltage.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    break;
                case (int)VoltIndex.Vol_REFCPU:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_REFCPU) != "")
                    {
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x02));
                        // The reference codes are 63 down to 0 and then 65 to 79; 0x40 (64) is not
                        // among them and is read as 0, the default entry.
                        if (result == 0x40) result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;

                case (int)VoltIndex.Vol_REFGT:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_REFGT) != "")
                    {
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x03));
                        if (result == 0x40) result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case (int)VoltIndex.Vol_REFIGD:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_REFIGD) != "")
                    {
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        if (result == 0x40) result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case (int)VoltIndex.Vol_REFPCH:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_REFPCH) != "")
                    {
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        if (result == 0x40) result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case (int)VoltIndex.Vol_REFDRAM:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_REFDRAM) != "")
                    {
                    }
                    value = m_RefVol5;
                    break;
                case (int)VoltIndex.Vol_REFPCHVCCIO:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_REFPCHVCCIO) != "")
                    {
                        result = System.Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (result == 0x40) result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case (int)VoltIndex.Vol_CPUSensor:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_CPUSensor) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(37);
                    }
                    // Sensor rails multiply by 100 here and divide by 100000 at the end, which
                    // divides the raw reading by 1000.
                    value = m_HWVol1 * 100;
                    break;

                case (int)VoltIndex.Vol_GTSensor:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_GTSensor) != "")
                    {
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(34);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)VoltIndex.Vol_DRAMSensor:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_DRAMSensor) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(38);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (int)VoltIndex.Vol_GPUSensor:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_GPUSensor) != "")
                    {
                        // The second-bank reading is divided by 1000 and scaled by 995, so the
                        // value returned is raw * 995 / 1000000.
                        m_HWVol4 = (Class_PELRAVELSuperIOService.hw1_GetVINVoltage(17) / 1000f) * 995f;
                    }
                    value = m_HWVol4 * 100;
                    break;
            }

            return value / 100000.0f;
        }

        /// <summary>
        /// Returns the table position of an item's default, or -1 when the default is not in its
        /// table or the item has no case. Most defaults are the position of a register code: 0x80
        /// for Vol1 and Vol2, and code 0 for Vol3, Vol5 and the reference tables. Vol4 and Vol6
        /// search for 150000 (1.5 V), found at index 1 and index 200.
        /// </summary>
        public override double getVolDefault(int Vol)
        {

            double pos = -1;

            switch (Vol)
            {
                //cmos function
                case (int)VoltIndex.Vol_CPUCurrentRatio:
                    string sf = "";
                    // The CMOS multiplier lies between 16 and 79; above 60 the stored current
                    // multiplier is searched for instead. A stored 0x2A is looked up as 42 + 16 =
                    // 58, while 70 falls back to the stored multiplier.
                    byte result = getCMOSFunc((int)VoltIndex.FUNC_CPUMULTER, ref sf);

                    if (result > 60)
                        pos = vt.Multiplier.IndexOf(getCPUMutilper());
                    else
                        pos = vt.Multiplier.IndexOf(result);
                    break;
                case (int)VoltIndex.Vol_CPU:
                    pos = vt.Vol1ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VoltIndex.Vol_GT:
                    pos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    pos = vt.Vol3ToSMBVal.IndexOf(0x00); //Auto mode default voltage
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    pos = vt.Vol4.IndexOf(150000);
                    break;
                case (int)VoltIndex.Vol_PCH:
                    pos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VoltIndex.Vol_GPU:
                    pos = vt.Vol6.IndexOf(150000);
                    break;
                case (int)VoltIndex.Vol_REFCPU:
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)VoltIndex.Vol_REFGT:
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)VoltIndex.Vol_REFIGD:
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)VoltIndex.Vol_REFPCH:
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)VoltIndex.Vol_REFDRAM:
                    pos = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VoltIndex.Vol_REFPCHVCCIO:
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
            }

            return pos;
        }


        /// <summary>
        /// Returns true when the value at pos in the item's table is above its upper limit. Only
        /// Vol_CPU also warns below 103900, and only for positive values, so its -1 Auto slot never
        /// warns. pos must be a valid index for that table, or the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bSwitch;

            bSwitch = false;

            switch (Vtype)
            {
                case (int)VoltIndex.Vol_CPUFrequency:
                    break;
                case (int)VoltIndex.Vol_CPU:
                    if (vt.Vol1[pos] > 203650 || (vt.Vol1[pos] < 103900 && vt.Vol1[pos] > 0))
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_GT:
                    if (vt.Vol2[pos] > 179510)
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    if ((vt.Vol3[pos] > 180700))
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    if (vt.Vol4[pos] > 999999)
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_PCH:
                    if (vt.Vol5[pos] > 180700)
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_GPU:
                    if (vt.Vol6[pos] > 247100)
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_REFCPU:
                case (int)VoltIndex.Vol_REFGT:
                case (int)VoltIndex.Vol_REFIGD:
                case (int)VoltIndex.Vol_REFPCH:
                    if (vt.DDRRef[pos] > 990000)
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_REFDRAM:
                    if (vt.DDRRef5[pos] > 990000)
                        bSwitch = true;
                    break;
                case (int)VoltIndex.Vol_REFPCHVCCIO:
                    bSwitch = false;
                    break;
            }

            return bSwitch;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to the table positions whose values lie nearest the lower and
        /// upper limits. For the FSB only exact entries count, with 0 and the last index as
        /// fallbacks; VCCSA gets 0 for both, and any other item leaves both untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int vHighIndex1;
            int vLowIndex2;
            int vHighIndex3;
            int vHighIndex4;
            int vHighIndex5;
            int vHighIndex6;
            int vHighIndex7;
            int vLowIndex8;
            int vHighIndex9;
            int vLowIndex10;
            int vLowIndex11;
            int vLowIndex12;
            int vHighIndex13;
            int vLowIndex13;
            int vHighIndex14;
            int vLowIndex14;


            bool bSwitchVert;

            switch (Vtype)
            {
                case (int)VoltIndex.Vol_CPUFrequency:
                    minIndex = ((vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0);
                    maxIndex = ((vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1);
                    break;
                case (int)VoltIndex.Vol_CPU:
                    bSwitchVert = true;
                    // OrderBy is stable, so among equally distant values the earlier entry wins,
                    // and IndexOf returns the first position holding that value. When a limit lies
                    // beyond the table, an end of the table is nearest: with Vol1 spanning 111250
                    // to 130130, 203650 yields the last index and 103900 index 0.
                    vHighIndex1 = (int)vt.Vol1.OrderBy(p => (GetVoltageDiscount(203650, p))).First();
                    if (vt.Vol1.IndexOf(vHighIndex1) > -1)
                        maxIndex = vt.Vol1.IndexOf(vHighIndex1);
                    else
                        maxIndex = 0;

                    bSwitchVert = true;
                    vLowIndex2 = (int)vt.Vol1.OrderBy(p => (GetVoltageDiscount(103900, p))).First();
                    if (vt.Vol1.IndexOf(vLowIndex2) > -1)
                        minIndex = vt.Vol1.IndexOf(vLowIndex2);
                    else
                        minIndex = 0;
                    break;
                case (int)VoltIndex.Vol_GT:
                    bSwitchVert = true;
                    vHighIndex3 = (int)vt.Vol2.OrderBy(p => (GetVoltageDiscount(179510, p))).First();
                    if (vt.Vol2.IndexOf(vHighIndex3) > -1)
                        maxIndex = vt.Vol2.IndexOf(vHighIndex3);
                    else
                        maxIndex = 0;

                    bSwitchVert = true;
                    vLowIndex8 = (int)vt.Vol2.OrderBy(p => (GetVoltageDiscount(74600, p))).First();
                    if (vt.Vol2.IndexOf(vLowIndex8) > -1)
                        minIndex = vt.Vol2.IndexOf(vLowIndex8);
                    else
                        minIndex = 0;
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    bSwitchVert = true;
                    vHighIndex4 = (int)vt.Vol3.OrderBy(p => (GetVoltageDiscount(180700, p))).First();
                    if (vt.Vol3.IndexOf(vHighIndex4) > -1)
                        maxIndex = vt.Vol3.IndexOf(vHighIndex4);
                    else
                        maxIndex = 0;

                    bSwitchVert = true;
                    vLowIndex10 = (int)vt.Vol3.OrderBy(p => (GetVoltageDiscount(81000, p))).First();
                    if (vt.Vol3.IndexOf(vLowIndex10) > -1)
                        minIndex = vt.Vol3.IndexOf(vLowIndex10);
                    else
                        minIndex = 0;
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    // VCCSA has no limits here, so both indices are 0.
                    bSwitchVert = false;
                    maxIndex = 0;

                    bSwitchVert = false;
                    minIndex = 0;
                    break;
                case (int)VoltIndex.Vol_PCH:
                    bSwitchVert = true;
                    vHighIndex5 = (int)vt.Vol5.OrderBy(p => (GetVoltageDiscount(180700, p))).First();
                    if (vt.Vol5.IndexOf(vHighIndex5) > -1)
                        maxIndex = vt.Vol5.IndexOf(vHighIndex5);
                    else
                        maxIndex = 0;

                    bSwitchVert = true;
                    vLowIndex11 = (int)vt.Vol5.OrderBy(p => (GetVoltageDiscount(81000, p))).First();
                    if (vt.Vol5.IndexOf(vLowIndex11) > -1)
                        minIndex = vt.Vol5.IndexOf(vLowIndex11);
                    else
                        minIndex = 0;
                    break;
                case (int)VoltIndex.Vol_GPU:
                    bSwitchVert = true;
                    vHighIndex6 = (int)vt.Vol6.OrderBy(p => (GetVoltageDiscount(247100, p))).First();
                    if (vt.Vol6.IndexOf(vHighIndex6) > -1)
                        maxIndex = vt.Vol6.IndexOf(vHighIndex6);
                    else
                        maxIndex = 0;

                    bSwitchVert = true;
                    vLowIndex12 = (int)vt.Vol6.OrderBy(p => (GetVoltageDiscount(110800, p))).First();
                    if (vt.Vol6.IndexOf(vLowIndex12) > -1)
                        minIndex = vt.Vol6.IndexOf(vLowIndex12);
                    else
                        minIndex = 0;
                    break;
                case (int)VoltIndex.Vol_REFCPU:
                case (int)VoltIndex.Vol_REFGT:
                case (int)VoltIndex.Vol_REFIGD:
                case (int)VoltIndex.Vol_REFPCH:
                    bSwitchVert = true;
                    vHighIndex7 = (int)vt.DDRRef.OrderBy(p => (GetVoltageDiscount(990000, p))).First();
                    if (vt.DDRRef.IndexOf(vHighIndex7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(vHighIndex7);
                    else
                        maxIndex = 0;

                    bSwitchVert = true;
                    vLowIndex13 = (int)vt.DDRRef.OrderBy(p => (GetVoltageDiscount(10000, p))).First();
                    if (vt.DDRRef.IndexOf(vLowIndex13) > -1)
                        minIndex = vt.DDRRef.IndexOf(vLowIndex13);
                    else
                        minIndex = 0;
                    break;
                case (int)VoltIndex.Vol_REFDRAM:
                    bSwitchVert = true;
                    vHighIndex9 = (int)vt.DDRRef5.OrderBy(p => (GetVoltageDiscount(990000, p))).First();
                    if (vt.DDRRef5.IndexOf(vHighIndex9) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(vHighIndex9);
                    else
                        maxIndex = 0;

                    bSwitchVert = true;
                    vLowIndex14 = (int)vt.DDRRef5.OrderBy(p => (GetVoltageDiscount(990000, p))).First();
                    if (vt.DDRRef5.IndexOf(vLowIndex14) > -1)
                        minIndex = vt.DDRRef5.IndexOf(vLowIndex14);
                    else
                        minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the absolute difference of a and b by squaring it and taking the square root.
        /// The difference is cast to int first, so the gap has to fit in an int; 179510 and 117880
        /// give 61630.
        /// </summary>
        int GetVoltageDiscount(long a, long b)
        {
            int diff = (int)(a - b);
            double pow = Math.Pow(diff, 2);
            double sqrt = Math.Sqrt(pow);
            return (int)sqrt;
        }

        #endregion

        #region SENSOR_VOLTAGE
        /// <summary>
        /// Super I/O voltage input 34 divided by 1000; getVol's GT sensor reads the same input.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetVolt(34) / 1000f);
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Input 33 divided by 1000.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetVolt(33) / 1000f);
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Input 39 over 1000, doubled, so a raw 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetVolt(39) / 1000f) * 2;
            return m_33SensorVolt;
        }

        /// <summary>
        /// Input 35 over 1000, scaled by 247/47; a raw 950 gives 0.95 * 247 / 47, about 4.99.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetVolt(35) / 1000f) * 247f / 47f;
            return m_5SensorVolt;
        }

        /// <summary>
        /// Input 36 over 1000, scaled by 220/20, which is 11; a raw 1090 gives 11.99.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetVolt(36) / 1000f) * 220f / 20f;
            return m_12SensorVolt;
        }
        #endregion

        #region BUILDER
        /// <summary>
        /// Builds 60 entries pairing SMBus codes 128 to 187 with voltages. The base comes from CMOS
        /// offset 188, or from an MSR when that byte is 0xFF: base = 155000 - 1250 * boot + 6250,
        /// rising evenly to base + 18880. With boot 40 the base is 111250, code 129 gives 111250 +
        /// 18880 / 59 = 111570, and code 187 gives exactly 130130.
        /// </summary>
        void buildVolTable1()
        {
            int tempBootValue = Class_PELRAVELCommService.readCMOS(114, 188);
            if (tempBootValue == 0xFF)
            {
                uint addr = 0xC0010064;
                uint[] CPUInfor = new uint[4];
                // Bit 9 of EDX from CPUID leaf 0x80000007 moves the read to the next MSR address.
                Class_MSICPUService.CPUID(ref CPUInfor, 0x80000007);
                if (((CPUInfor[3] & 0x200) >> 9) != 0)
                    ++addr;

                uint eax = 0;
                uint edx = 0;
                eax = Class_PELRAVELCommService.readMSR(addr, ref edx);
                int low = (int)eax;
                // Bits 9 to 15 of the MSR's low half hold the boot value.
                tempBootValue = (low & 0xfe00) >> 9;
            }

            long DefaultValue = ((155000 - (1250 * tempBootValue)) + 6250);
            long from = 128;
            long to = 187;
            long low1 = DefaultValue;
            long up = DefaultValue + 18880;

            for (int j = (int)from; j <= to; ++j)
            {
                vt.Vol1ToSMBVal.Add((int)(byte)j);
                // The product is formed before the division, so the last code reaches up exactly;
                // every term is non-negative, so Math.Abs does not change the result.
                vt.Vol1.Add(low1 + (Math.Abs((j - from) * (up - low1) / (to - from))));
            }
        }

        /// <summary>
        /// Builds 33 entries for codes 128 to 160 from the bits at 25 and up of an MSR's low half:
        /// base = 155000 - 1250 * Vid - 6000, rising to base + 18880. With Vid 40 the base is
        /// 99000, each code adds 590, and code 160 gives 117880.
        /// </summary>
        void buildVolTable2()
        {
            uint addr = 0xC0010071;
            uint eax = 0;
            uint edx = 0;
            eax = Class_PELRAVELCommService.readMSR(addr, ref edx);
            int low = (int)eax;
            int Vid = (low >> 25);

            long DefaultValue = ((155000 - (1250 * Vid)) - 6000);
            long from = 128;
            long to = 160;
            long low1 = DefaultValue;
            long up = DefaultValue + 18880;

            for (int j = (int)from; j <= to; ++j)
            {
                vt.Vol2ToSMBVal.Add((int)(byte)j);
                vt.Vol2.Add(low1 + (Math.Abs((j - from) * (up - low1) / (to - from))));
            }
        }

        /// <summary>
        /// Builds 159 entries in two runs: codes 159 down to 129 span 81500 to 109000, then codes 0
        /// to 127 span 110000 to 226400. Code 144 gives 81500 + 15 * 27500 / 30 = 95250. Code 128
        /// (0x80) is left out, which is why getVol reads it as 0.
        /// </summary>
        void buildVolTable3()
        {
            for (int j = 159; !(j < 129); --j)
            {
                vt.Vol3ToSMBVal.Add((int)(byte)j);
                vt.Vol3.Add(81500 + (Math.Abs((j - 159) * (109000 - 81500) / -30)));
            }

            for (int j = 0; !(j > 127); ++j)
            {
                vt.Vol3ToSMBVal.Add((int)(byte)j);
                vt.Vol3.Add((110000 + (Math.Abs((j) * (226400 - 110000) / 127))));
            }
        }
        /// <summary>
        /// Four fixed steps for the two-GPIO setting, indexed by the b7 + 2 * b11 encoding in
        /// getVol and setVol.
        /// </summary>
        void buildVolTable4()
        {
            vt.Vol4.Add(135000);
            vt.Vol4.Add(150000);
            vt.Vol4.Add(165000);
            vt.Vol4.Add(180000);
        }
        /// <summary>
        /// Same layout as buildVolTable3: codes 159 down to 129 span 78600 to 118600, and codes 0
        /// to 127 span 120000 to 289300.
        /// </summary>
        void buildVolTable5()
        {
            for (int j = 159; !(j < 129); --j)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)j);
                vt.Vol5.Add(78600 + (Math.Abs((j - 159) * (118600 - 78600) / -30)));
            }

            for (int j = 0; !(j > 127); ++j)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)j);
                vt.Vol5.Add(120000 + (Math.Abs((j) * (289300 - 120000) / 127)));
            }
        }

        /// <summary>
        /// Builds 508 values from ((i - 200) * 400 + 90000) * 5 / 3 with integer division: index 0
        /// gives 16666, index 200 gives 150000, the default getVolDefault looks for, and index 507
        /// gives 354666. There is no code list; getVol uses the super I/O value as the index.
        /// </summary>
        void buildVolTable6()
        {
            long volt;
            for (int i = 0; i < 508; i++)
            {
                volt = ((i - 200) * 400L + 90000) * 5 / 3;
                vt.Vol6.Add(volt);
            }
        }

        /// <summary>
        /// Fills the list or lists chosen by Vol. Each case writes only its own lists, which
        /// matters because the constructor runs this from Parallel.For. Voltage tables are built
        /// only when SystemInfor gives the item a label.
        /// </summary>
        void buildTable(int Vol)
        {
            string data;
            switch (Vol)
            {
                case (int)VoltIndex.Vol_GPURatio:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VoltIndex.Vol_PLLOverride:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)VoltIndex.Vol_CPUCurrentRatio:
                    // The CPU helper gets true for its flag only when the chipset name matches the
                    // one string tested here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)VoltIndex.board_chipsname_nb).ToUpper() == "Z68" ? true : false);
                    break;
                case (int)VoltIndex.Vol_CPUFrequency:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VoltIndex.Vol_CPU:
                    if (SystemInfor((int)VoltIndex.Vol_CPU) != "")
                        buildVolTable1();
                    break;
                case (int)VoltIndex.Vol_GT:
                    if (SystemInfor((int)VoltIndex.Vol_GT) != "")
                        buildVolTable2();
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    if (SystemInfor((int)VoltIndex.Vol_DRAM) != "")
                        buildVolTable3();
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    if (SystemInfor((int)VoltIndex.Vol_VCCSA) != "")
                        buildVolTable4();
                    break;
                case (int)VoltIndex.Vol_PCH:
                    if (SystemInfor((int)VoltIndex.Vol_PCH) != "")
                        buildVolTable5();
                    break;
                case (int)VoltIndex.Vol_GPU:
                    if (SystemInfor((int)VoltIndex.Vol_GPU) != "")
                        buildVolTable6();
                    break;
                case (int)VoltIndex.Vol_REFCPU:
                    if (SystemInfor((int)VoltIndex.Vol_REFCPU) != "")
                        buildRefVolTable();
                    break;
                case (int)VoltIndex.Vol_REFDRAM:
                    if (SystemInfor((int)VoltIndex.Vol_REFDRAM) != "")
                        buildRefVolTable5();
                    break;

                // Fifty entries from 100 rpm to 5000 rpm in steps of 100.
                case (int)VoltIndex.Vol_FanThreshold:
                    for (int i = 1; i <= 50; i++)
                    {
                        data = (i * 100) + " rpm";
                        csFanThreshold.Add(data);
                    }
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Four duty choices in the order of pos 0 to 3, the same order
                // FanControlPosToValue uses.
                case (int)VoltIndex.Vol_CPUFanControl:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds 79 entries: codes 63 down to 0 span 43500 to 75000, then codes 65 to 79 span
        /// 77500 to 112500. Code 0 sits at index 63 (75000), the default, and code 64 (0x40) is
        /// left out, so getVol reads it as 0. Code 72 gives 77500 + 7 * 35000 / 14 = 95000.
        /// </summary>
        void buildRefVolTable()
        {
            for (int j = 63; !(j < 0); --j)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)j);
                vt.DDRRef.Add((43500 + (Math.Abs((j - 63) * (75000 - 43500) / -63))));
            }

            for (int j = 65; !(j > 79); ++j)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)j);
                vt.DDRRef.Add((77500 + (Math.Abs((j - 65) * (112500 - 77500) / 14))));
            }
        }
        /// <summary>
        /// Passes 152000 and VOLT_UNIT to uP1618, which fills DDRRef5; setVol later sends these
        /// values back to uP1618 unchanged.
        /// </summary>
        void buildRefVolTable5()
        {
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, VOLT_UNIT);
        }
        #endregion

        #region get_set
        /// <summary>
        /// Returns 0 for every input.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int iIndex = 0;
            return iIndex;
        }

        /// <summary>
        /// Returns the control position of one fan and writes its speed value into CPUFanSpeed. The
        /// first three fans use first-bank registers 163, 179 and 195, and the last two use
        /// second-bank registers 0x75 and 0x85; any other Fan returns 0 and leaves CPUFanSpeed
        /// alone.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int vPos = 0;
            switch (Fan)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    vPos = Class_PELRAVELSuperIOService.hw_getFanControl(163, ref CPUFanSpeed); //CPU Fan
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    vPos = Class_PELRAVELSuperIOService.hw_getFanControl(179, ref CPUFanSpeed); //Sys Fan 1
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    vPos = Class_PELRAVELSuperIOService.hw_getFanControl(195, ref CPUFanSpeed); //Sys Fan 2
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    vPos = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed); //Sys Fan 3
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    vPos = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed); //Sys Fan 4
                    break;
                default:
                    break;
            }

            return vPos;
        }

        /// <summary>
        /// Reads the minimum and maximum automatic speeds; every case calls hw_getAutoFan, with
        /// false for the five fan controls and true for the duty entry on register 0x75.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(163, ref MinSpeed, ref MaxSpeed, false); //temperature mode
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(179, ref MinSpeed, ref MaxSpeed, false); //temperature mode
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(195, ref MinSpeed, ref MaxSpeed, false); //temperature mode
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)VoltIndex.Vol_FAN5_DUTY_MAISUNG:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }

        /// <summary>
        /// Returns positions from the constructor's snapshot, not the current hardware state:
        /// DefaultValue slots 13 to 15 for the first three fans, hw1DefaultValue 0 and 1 for the
        /// other two, and 0 for anything else. CPUFanSpeed is not written.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int vPos = 0;

            switch (Fan)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    vPos = DefaultValue[13];
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    vPos = DefaultValue[14];
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    vPos = DefaultValue[15];
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    vPos = hw1DefaultValue[0];
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    vPos = hw1DefaultValue[1];
                    break;
                default:
                    break;
            }

            return vPos;
        }

        /// <summary>
        /// Passes 114 once and 118 twice, the registers getTemp reads for the CPU and system
        /// temperatures.
        /// </summary>
        public override void setAutoFan() 
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(114, 118, 118);
        }

         public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// Register 150 holds a two-bit mode field per first-bank fan: bits 0-1 for the CPU fan,
        /// 2-3 for fan 2 and 4-5 for fan 3. Each case clears its field, writes 3 into it and then
        /// sets the position; from 0x15 the CPU case gives 0x14 | 0x03 = 0x17. The two second-bank
        /// cases write nothing.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte HWFunction150_Fix = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(150);

            switch (Fan)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    HWFunction150_Fix &= 0xFC;
                    HWFunction150_Fix |= 0x3;

                    Class_PELRAVELSuperIOService.hw_setFanMode(150, HWFunction150_Fix);
                    Class_PELRAVELSuperIOService.hw_setFanControl(163, pos); //CPU Fan
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    HWFunction150_Fix &= 0xF3;
                    HWFunction150_Fix |= 0xC;

                    Class_PELRAVELSuperIOService.hw_setFanMode(150, HWFunction150_Fix);
                    Class_PELRAVELSuperIOService.hw_setFanControl(179, pos); //Sys Fan 1
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    HWFunction150_Fix &= 0xCF;
                    HWFunction150_Fix |= 0x30;

                    Class_PELRAVELSuperIOService.hw_setFanMode(150, HWFunction150_Fix);
                    Class_PELRAVELSuperIOService.hw_setFanControl(195, pos); //Sys Fan 2
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    break;
            }
        }

        public override string FanControlPosToValue(int pos)
        {
            string str = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int imin = 100 - (pos * 25);
            str = String.Format("{0}", imin) + " %";
            return str;
        }

        /// <summary>
        /// Reads one fan's temperature curve. For the first three fans, the speed bytes (0 to 255)
        /// become percentages rounded half up: 128 gives (int)(128 / 255 * 1000 + 5) / 10 = 506 /
        /// 10 = 50, and 255 gives 100. Temperatures come back as raw register bytes, and HW2 is not
        /// used.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int SmFanMode = 0, SmPwmStep = 0, SmRprmStableTime = 0, SmHighTemp = 0;
            byte fHWFunction;

            switch (FanControl)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    // CPU fan registers: 174 minimum speed, 170 maximum speed, 169 low
                    // temperature, 166 high temperature.
                    fHWFunction = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(174);
                    MinSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    fHWFunction = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(170);
                    MaxSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(169);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(166);
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    fHWFunction = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(190);
                    MinSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    fHWFunction = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(187);
                    MaxSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(185);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(182);
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    fHWFunction = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(206);
                    MinSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    fHWFunction = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(203);
                    MaxSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(201);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(198);
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    // Second-bank fans fill the outputs through two calls; the Sm... locals only
                    // take values this method does not return.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref SmFanMode, ref SmPwmStep, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref SmHighTemp, ref SmRprmStableTime, ref SmPwmStep, ref MinSpeed);
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref SmFanMode, ref SmPwmStep, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref SmHighTemp, ref SmRprmStableTime, ref SmPwmStep, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversions as getFanTempControl, but from the constructor's snapshot: DefaultValue
        /// slots 1-4 for the CPU fan, 5-8 for fan 2 and 9-12 for fan 3, each as minimum, maximum,
        /// low and high temperature. The second-bank fans read current hardware instead.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int SmFanMode = 0, SmPwmStep = 0, SmRprmStableTime = 0, SmHighTemp = 0;
            byte fHWFunction;

            switch (FanControl)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    fHWFunction = (byte)DefaultValue[1];
                    MinSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    fHWFunction = (byte)DefaultValue[2];
                    MaxSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    fHWFunction = (byte)DefaultValue[5];
                    MinSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    fHWFunction = (byte)DefaultValue[6];
                    MaxSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    fHWFunction = (byte)DefaultValue[9];
                    MinSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    fHWFunction = (byte)DefaultValue[10];
                    MaxSpeed = (int)(((Convert.ToDouble(fHWFunction) / 255.0) * 1000.0) + 5) / 10;
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref SmFanMode, ref SmPwmStep, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref SmHighTemp, ref SmRprmStableTime, ref SmPwmStep, ref MinSpeed);
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref SmFanMode, ref SmPwmStep, ref LowTemp); 
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref SmHighTemp, ref SmRprmStableTime, ref SmPwmStep, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Switches one fan to temperature mode and writes its curve. First-bank fans write 1 into
        /// their field of register 150 and pass LowTemp twice plus 0x72, the same 114 getTemp reads
        /// for the CPU. Second-bank fans write temperature and speed limits, set a speed from a
        /// fresh system temperature, and record the mode in the INI file.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte HWFunction150_Fix = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(150);

            switch (FanControl)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    HWFunction150_Fix &= 0xFC;
                    HWFunction150_Fix |= 0x01;

                    Class_PELRAVELSuperIOService.hw_setFanMode(150, HWFunction150_Fix);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(163, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72); //CPU Fan
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    HWFunction150_Fix &= 0xF3;
                    HWFunction150_Fix |= 0x04;

                    Class_PELRAVELSuperIOService.hw_setFanMode(150, HWFunction150_Fix);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(179, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72); //Sys Fan 1
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    HWFunction150_Fix &= 0xCF;
                    HWFunction150_Fix |= 0x10;

                    Class_PELRAVELSuperIOService.hw_setFanMode(150, HWFunction150_Fix);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(195, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72); //Sys Fan 2
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp); 
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)VoltIndex.Temperature_SYS, true));
                    // Vol_FAN4Control is saved under key FAN3 and Vol_FAN5Control under FAN4;
                    // GetDefaultFanMode reads the same keys.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);  
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)VoltIndex.Temperature_SYS, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }

        /// <summary>
        /// Returns true when the fan's two-bit field in register 150 equals 1, the value
        /// setFanTempControl writes, not the 3 that setFanControl writes. Any fan other than the
        /// first three returns true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int value = 0;

            value = Class_PELRAVELSuperIOService.hw_getFanMode(150);

            switch (Fan)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    if ((value & 3) == 1) return true;
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    if (((value & 12) >> 2) == 1) return true;
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    if (((value & 48) >> 4) == 1) return true;
                    break;
                default:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the same field test to DefaultValue[0], the constructor's copy of the mode
        /// register. The second-bank and duty entries instead check for the text 1 in the INI file,
        /// and any other fan returns false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string delouched = "";
            int value = 0;

            value = DefaultValue[0];

            switch (Fan)
            {
                case (int)VoltIndex.Vol_CPUFanControl:
                    if ((value & 3) == 1) return true;
                    break;
                case (int)VoltIndex.Vol_FAN2Control:
                    if (((value & 12) >> 2) == 1) return true;
                    break;
                case (int)VoltIndex.Vol_FAN3Control:
                    if (((value & 48) >> 4) == 1) return true;
                    break;
                case (int)VoltIndex.Vol_FAN4Control:
                    delouched = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (delouched == "1") return true;
                    break;
                case (int)VoltIndex.Vol_FAN5Control:
                    delouched = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (delouched == "1") return true;
                    break;
                case (int)VoltIndex.Vol_FAN5_DUTY_MAISUNG:
                    delouched = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (delouched == "1") return true;
                    break;
                default:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for every channel; the power-card text methods below all start from this
        /// value.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            bool vOkay = false;
            return 0;
        }

        /// <summary>
        /// Multiplies the reading by 8 and prints four decimals, so 0.4125 becomes 3.3000.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string str = "";

            double val = getPowerCardValue(pw);
            str = (val * 8).ToString("#0.0000");

            return str;
        }
        /// <summary>
        /// Converts each channel reading v to amps: V1 is v * 8 / 54.214 + 1, V2 is v * 8 /
        /// 52.56959, and V3 is (v * 8 - 80.832) / 88.9467 + 1. The sum is printed with two
        /// decimals; a V3 reading of 10.104 adds exactly 1 A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double value_0 = 0;
            double value_1 = 0;
            double value_2 = 0;
            double total = 0;

            value_0 = getPowerCardValue((int)POWERCARD.V1);
            value_1 = getPowerCardValue((int)POWERCARD.V2);
            value_2 = getPowerCardValue((int)POWERCARD.V3);

            value_0 = ((value_0 * 8) / 54.214) + 1.00;
            value_1 = ((value_1 * 8) / 52.56959);
            value_2 = (((value_2 * 8) - 80.832) / 88.9467) + 1.00;

            total = value_0 + value_1 + value_2;

            string str = String.Format("{0:00.00} A", total);
            return str;
        }

        /// <summary>
        /// Uses the same per-channel currents as getPowerCardAmpValue, multiplied by 3.3, 5 and 12
        /// before summing, so 1 A on each gives 20.30 W.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double value_0 = 0;
            double value_1 = 0;
            double value_2 = 0;
            double total = 0;

            value_0 = getPowerCardValue((int)POWERCARD.V1);
            value_1 = getPowerCardValue((int)POWERCARD.V2);
            value_2 = getPowerCardValue((int)POWERCARD.V3);

            value_0 = ((value_0 * 8) / 54.214) + 1.00;
            value_1 = ((value_1 * 8) / 52.56959);
            value_2 = (((value_2 * 8) - 80.832) / 88.9467) + 1.00;
            value_0 *= 3.3;
            value_1 *= 5;
            value_2 *= 12;
            total = value_0 + value_1 + value_2;

            string str = String.Format("{0:00.00} W", total);
            return str;
        }

        /// <summary>
        /// Watts for one channel with the same formulas; readings of 0 or below print 00.00 W.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double value = 0;
            value = getPowerCardValue(pw);

            if (value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = ((value * 8.0) / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = ((value * 8.0) / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        value = (((value * 8.0) - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                value = 0.0;

            string str = String.Format("{0:00.00} W", value);

            return str;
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
        /// Applies the stored GP mode. Normal sets the main phase control to
        /// SystemInfor(Vol_PhaseLEDStage2, 8), which parses to 8, and sets stages 2 to 6 to 1. The
        /// other two modes set every phase control to 0. Normal and cool-and-quiet write back the
        /// saved VTT position, and extreme performance writes one position lower. Each phase call
        /// is skipped when its stage has no label.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)GP_MODE.NORMAL:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage1) != "")
                        setPhase((int)VoltIndex.Vol_PhaseStage, (int)System.Convert.ToDouble(SystemInfor((int)VoltIndex.Vol_PhaseLEDStage2, 8)));

                    //Phase[2-6]                    
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage2) != "")//2
                        setPhase((int)VoltIndex.Vol_PhasePowerStage2, 1);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage3) != "")//3
                        setPhase((int)VoltIndex.Vol_PhasePowerStage3, 1);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage4) != "")//4
                        setPhase((int)VoltIndex.Vol_PhasePowerStage4, 1);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage5) != "")//5
                        setPhase((int)VoltIndex.Vol_PhasePowerStage5, 1);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage6) != "")//6
                        setPhase((int)VoltIndex.Vol_PhasePowerStage6, 1);

                    // Needs vttVol and vtt found at construction; with either still -1 the voltage
                    // is left as it is.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;

                case (int)GP_MODE.COOL_N_QUIET:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage1) != "")
                        setPhase((int)VoltIndex.Vol_PhaseStage, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage2) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage2, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage3) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage3, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage4) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage4, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage5) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage5, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage6) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage6, 0);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;

                case (int)GP_MODE.EXTREME_PERFORMANCE:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage1) != "")
                        setPhase((int)VoltIndex.Vol_PhaseStage, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage2) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage2, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage3) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage3, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage4) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage4, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage5) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage5, 0);
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage6) != "")
                        setPhase((int)VoltIndex.Vol_PhasePowerStage6, 0);

                    // vtt must be at least 1 so the lowered position is still a valid index.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);

                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)(getIout(bHWAction));
            if (iout > 100)
                iout = 90;
            double saving = getEfficiency(bHWAction);
            Random r = new Random();
            int rInt = r.Next(1, 10);
            if (saving < 0) saving = 2 / rInt;

            return saving;
        }

        /// <summary>
        /// Formats getPowerSaving with one decimal and a percent sign, from stored readings only.
        /// </summary>
        public override string getPowerSavingValue()
        {
            string str = "";
            str = String.Format("{0:00.0} %", getPowerSaving());
            return str;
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
        /// Returns true in every case.
        /// </summary>
        public override bool stintOCGenie()
        {
            return true;
        }

        /// <summary>
        /// With bHWAction, reads GPIO group 6 bit 1 and returns true when it is not 1; without
        /// bHWAction it returns false, not the stored reading.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bOCGenie = false;

            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(0x6, 0x1);/*GPIO1*/
                bOCGenie = !(m_OCGenie == 1);
            }

            return bOCGenie;
        }

        /// <summary>
        /// Returns the inverse of the stored LED flag, so a GPIO output of 0 reads as on. Only
        /// stage 2 reads hardware, enabling the GPIO before reading its output; the other stages
        /// set their flag to true on a hardware read, which is reported as off.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bLed = false;
            switch (LED)
            {
                case (int)VoltIndex.Vol_PhaseLEDStage:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PhaseLEDStage) != "")
                    {
                        m_Led1 = true; /*B7(ON) not controllable*/
                    }
                    bLed = !(m_Led1);
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage2:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PhaseLEDStage2) != "")
                    {

                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x5, 0x1);
                        /*B1(ON)*/
                        m_Led2 = System.Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x5, 0x1));
                        /*B1*/
                    }
                    bLed = !(m_Led2);
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage3:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PhaseLEDStage3) != "")
                    {
                        m_Led3 = true;/*Always false*/

                    }
                    bLed = !(m_Led3);
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage4:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PhaseLEDStage4) != "")
                    {
                        /*B3(ON)*/
                        m_Led4 = true;/*Always false*/
                    }
                    bLed = !(m_Led4);
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage5:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PhaseLEDStage5) != "")
                    {
                        /*B4(ON)*/
                        m_Led5 = true;/*Always false*/
                    }
                    bLed = !(m_Led5);
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage6:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PhaseLEDStage6) != "")
                    {
                        /*B5(ON)*/
                        m_Led6 = true;/*Always false*/
                    }
                    bLed = !(m_Led6);
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage7:
                    if (bHWAction && SystemInfor((int)VoltIndex.Vol_PhaseLEDStage7) != "")
                    {
                        /*B6(ON0)*/
                        m_Led7 = true;/*Always false*/
                    }
                    bLed = !(m_Led7);
                    break;
            }

            return bLed;
        }

        /// <summary>
        /// Only stage 2 acts: it writes the inverse of ON to GPIO group 5 bit 1, matching the
        /// inversion in getPhaseLED, and passes -1 for the remaining three arguments.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)VoltIndex.Vol_PhaseLEDStage:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseLEDStage) != "")
                    {

                    }
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage2:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseLEDStage2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x5, 0x1, System.Convert.ToByte(!(ON)), -1, -1, -1);
                    /*B1(ON)*/

                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage3:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseLEDStage3) != "")
                    {
                    }
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage4:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseLEDStage4) != "")
                    {
                    }
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage5:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseLEDStage5) != "")
                    {
                    }
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage6:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseLEDStage6) != "")
                    {
                    }
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage7:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseLEDStage7) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte with one of two quadratics, split at 128, and truncates the result.
        /// 100 gives -13 + 88.32 + 60.623 = 135.9, so 135; 150 gives -65.25 - 18.105 + 111.63 =
        /// 28.3, so 28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;

            if (MOSTemp < 128)//20.0c~127.75
            {
                temp = (-0.0013) * (MOSTemp * MOSTemp) + (0.8832) * (MOSTemp) + (60.623);
            }
            else //128.0c~191.75
            {
                temp = (-0.0029) * (MOSTemp * MOSTemp) + (-0.1207) * (MOSTemp) + 111.63;
            }

            return (int)temp;
        }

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
        /// Product of the stored input voltage and current readings; getPout below multiplies the
        /// output pair the same way.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return ((getVin(bHWAction) * getIin(bHWAction)));
        }

        public override double getPout(bool bHWAction = false)
        {
            return ((getIout(bHWAction) * getVout(bHWAction)));
        }

        /// <summary>
        /// Output power over input power as a percentage; a ratio above 100 is reported as 90, and
        /// a negative result as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0;
            double pin = (getPin(bHWAction));
            double pout = (getPout(bHWAction));
            efficiency = (pout / pin) * 100.0;
            if (efficiency > 100)
                efficiency = 90;

            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            string str = "";

            str = String.Format("{0:00.000} W", getPout());

            return str;
        }

        public override string getEfficiencyValue()
        {
            string str = "";

            str = String.Format("{0:00.0} %", getEfficiency());

            return str;
        }


        /// <summary>
        /// Asks uP1618 at address 0x8A, with the three config bytes, whether auto phase is active;
        /// getPhase1 turns the answer into bit 4.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the raw value for one phase item and puts its display text in sPhase. Hardware
        /// is read only with bHWAction and a non-empty label; otherwise the stored value is used.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int getValue = 0;
            int ele;
            switch (Phase)
            {
                case (int)VoltIndex.Vol_PhaseStage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VoltIndex.Vol_PhaseStage) != "")
                            m_Phase1 = getPhase1();
                    }
                    getValue = m_Phase1;

                    // The low nibble is the phase count, so 0x14 is shown as 4 phase.
                    sPhase = System.Convert.ToString(getValue & 0x0F) + " phase";
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage2) != "")
                            m_Phase2 = getPhase2();
                    }
                    getValue = m_Phase2;
                    // Bits 4 and up select Auto or Disable from csPhase2To6, which buildTable must
                    // have filled, or the indexer throws.
                    sPhase = csPhase2To6[getValue >> 4];
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage3) != "")
                            m_Phase3 = getPhase3();
                    }
                    getValue = m_Phase3;
                    sPhase = csPhase2To6[getValue >> 4];
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage4) != "")
                            m_Phase4 = getPhase4();
                    }
                    getValue = m_Phase4;
                    sPhase = csPhase2To6[getValue >> 4];
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage5) != "")
                            m_Phase5 = getPhase5();
                    }
                    getValue = m_Phase5;
                    sPhase = csPhase2To6[getValue >> 4];
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage6) != "")
                            m_Phase6 = getPhase6();
                    }
                    getValue = m_Phase6;
                    sPhase = csPhase2To6[getValue >> 4];
                    break;
                case (int)VoltIndex.Vol_PhaseSVID:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VoltIndex.Vol_PhaseStage) == "CPU Phase Mode" || SystemInfor((int)VoltIndex.Vol_PhaseStage) == "CPU Phase")
                        {
                            ele = getValue;
                            if (ele == 0)
                            {
                                m_svid = 0;
                                sPhase = "Auto";
                            }
                            else
                            {
                                m_svid = 2;
                                sPhase = "Disabled";
                            }

                        }
                    }
                    getValue = m_svid;
                    break;
            }
            return getValue;
        }
        /// <summary>
        /// Counts phases as 2 plus three GPIO bits, giving 2 to 5 when each read is 0 or 1, and
        /// adds 0x10 when auto phase is off. Bits 1, 0, 1 with auto off give 4 + 0x10 = 0x14.
        /// </summary>
        private int getPhase1()
        {
            int autoPhase = ((checkCPUAutoPhase() ? 0 : 1) << 4);
            int phase = (2);
            int gpio33 = (Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 0x5));/*GPIO3.3 (Pin 53)*/
            int gpio34 = (Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 0x6));/*GPIO3.4 (Pin 54)*/
            int gpio35 = (Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 0x7));/*GPIO3.5 (Pin 55)*/
            phase = phase + gpio33 + gpio34 + gpio35;
            return (phase + autoPhase);
        }

        /// <summary>
        /// Returns 0 when bit 0 of I/O port 0x50C is 1, and 1 otherwise.
        /// </summary>
        private int getPhase2()
        {
            byte vrHot = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            vrHot = (byte)(vrHot & 0x01); //VR_HOT
            int getCPUTemp = ((vrHot == 1) ? 0 : 1);
            return getCPUTemp;
        }


        /// <summary>
        /// Stages 3 to 6 report 1 on every call.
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
        /// Passes a phase setting to the matching setter only when its item has a label; among the
        /// setters, only setPhase1 reaches hardware, through uP1618 at address 0x8A.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)VoltIndex.Vol_PhaseStage:
                    if (SystemInfor((int)VoltIndex.Vol_PhaseStage) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage2:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage2) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage3:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage4:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage4) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage5:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage6:
                    if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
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

        /// <summary>
        /// Reads one BIOS function setting from CMOS through the comm service and returns it as a
        /// byte, sometimes also filling sFunc. BitArray counts bits from the least significant, so
        /// Bit[3] is value &amp; 0x08. Unknown types return 0, and bHWAction is not used.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte tmp = 0;
            int getBit;
            switch (FuncType)
            {
                case (int)VoltIndex.FUNC_OVERVOLTAGE:
                    // The overvoltage flag is bit 1 when the chipset name is P67 or the BIOS is
                    // not flagged new, and bit 3 otherwise.
                    getBit = (SystemInfor((int)VoltIndex.board_chipsname_nb) == "P67" || SystemInfor((int)VoltIndex.Flag_NEW_BIOS) == "") ? (int)CMOSBIT.BIT1 : (int)CMOSBIT.BIT3;
                    byte CMOSValue1 = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    byte[] arry = new byte[1];
                    arry[0] = CMOSValue1;
                    BitArray Bit = new BitArray(arry);
                    int GetOver = Bit[getBit] ? 1 : 0;
                    tmp = Bit[getBit] ? (byte)1 : (byte)0;
                    break;
                case (int)VoltIndex.FUNC_CPUMULTER:
                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));

                    // The low six bits plus 16 give 16 to 79; a stored 0x2A returns 58.
                    tmp &= 0x3F;
                    tmp += 0x10;
                    break;
                case (int)VoltIndex.FUNC_CPUMULTER_2:
                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    // The low seven bits; getVol treats 0x7F as unset.
                    tmp &= 0x7F;
                    break;
                case (int)VoltIndex.FUNC_CPU_PLLOVERRIDE:
                    int CPUPLLIndex1 = 6;
                    int CPUPLLIndex2 = 7;
                    // Starts from the first PLL choice. The top two bits of CMOS 0xD8 give 0 to 3,
                    // and the list holds three entries, so 3 keeps the first one; 0x80 gives 2.
                    sFunc = vt.PLLOverride[0];

                    CMOSValue1 = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    tmp = (byte)(CMOSValue1 >> CPUPLLIndex1);
                    if (tmp < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[tmp];
                    break;
                case (int)VoltIndex.FUNC_BCLKPIN:
                    int Index1 = 7;
                    int Index2 = 1;
                    CMOSValue1 = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    arry = new byte[1];
                    arry[0] = CMOSValue1;
                    Bit = new BitArray(arry);
                    // sFunc carries bit 1 as 1 or 0, while the return value is bit 7.
                    bool Enable1 = Bit[Index2];
                    sFunc = Enable1 ? "1" : "0";
                    tmp = Bit[Index1] ? (byte)1 : (byte)0;
                    break;

            }

            return tmp;
        }

        /// <summary>
        /// Writes one BIOS function setting to CMOS, mostly as a read-modify-write of one byte: the
        /// byte goes into a BitArray, chosen bits change, and CopyTo puts them in the low eight
        /// bits of an int that is written back. Several cases then write 0x86 to I/O port 0xB2
        /// after the CMOS write.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte get8Bit;
            int Index1, Index2;
            BitArray Bit;
            int[] iarry;
            int getValue, lPLLIndex, rPLLIndex, iPLLIndex;
            int cpumper1Index1, cpumper2Index1, cpumperIndex2, cpumperIndex3, cpumper1Index2, cpumper2Index2;
            byte[] arry;
            switch (FuncType)
            {
                case (int)VoltIndex.FUNC_OVERVOLTAGE:

                    // The bit is chosen from the chipset name alone here, and bit 2 is set along
                    // with it every time.
                    Index1 = (SystemInfor((int)VoltIndex.board_chipsname_nb).ToUpper() == "P67") ? (int)CMOSBIT.BIT1 : (int)CMOSBIT.BIT3;
                    Index2 = 2;
                    get8Bit = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    arry = new byte[1];
                    arry[0] = get8Bit;
                    Bit = new BitArray(arry);

                    Bit[Index1] = (ValueToSet > 0 ? true : false);
                    Bit[Index2] = true;

                    iarry = new int[1];
                    Bit.CopyTo(iarry, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, iarry[0]);

                    break;
                case (int)VoltIndex.FUNC_CPUMULTER:

                    cpumper1Index1 = 4;
                    cpumper2Index1 = 5; //enable
                    get8Bit = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    arry = new byte[1];
                    arry[0] = get8Bit;
                    Bit = new BitArray(arry);

                    // Bit 4 carries the value as on or off, and bit 5 is always set.
                    Bit[cpumper1Index1] = (ValueToSet > 0 ? true : false);
                    Bit[cpumper2Index1] = true;

                    iarry = new int[1];
                    Bit.CopyTo(iarry, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iarry[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);

                    break;
                case (int)VoltIndex.FUNC_CPUMULTER_2:

                    // Writes offset 0xED with bits 7 and 6 forced on, so a value of 20 (0x14) is
                    // written as 0xD4.
                    cpumper1Index2 = 7;
                    cpumperIndex2 = (int)Convert.ToDouble(ValueToSet);
                    cpumperIndex2 |= (1 << cpumper1Index2);

                    cpumper2Index2 = 6;
                    cpumperIndex2 |= (1 << cpumper2Index2);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, cpumperIndex2);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);

                    break;
                case (int)VoltIndex.FUNC_CPU_PLLOVERRIDE:

                    lPLLIndex = 6;
                    rPLLIndex = 7;

                    get8Bit = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, puts the value in the top two and sets bit 0: value
                    // 2 over a stored 0x3C gives 0x80 | 0x3C | 1 = 0xBD.
                    get8Bit &= 0x3F;

                    iPLLIndex = (int)Convert.ToDouble(ValueToSet);
                    iPLLIndex = (iPLLIndex << lPLLIndex) | get8Bit;
                    iPLLIndex |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, iPLLIndex);

                    break;

                case (int)VoltIndex.FUNC_GPUMULTER:
                    int r680Index1 = 7,  r680Index2 = 6;
                    get8Bit = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    arry = new byte[1];
                    arry[0] = get8Bit;
                    Bit = new BitArray(arry);
                    // When bit 6 of CMOS 0xE5 is set, the method returns without writing;
                    // otherwise bit 7 carries the value.
                    if (Bit[r680Index2]) return; //is a r680
                    Bit[r680Index1] = (ValueToSet > 0);
                    iarry = new int[1];
                    Bit.CopyTo(iarry, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, iarry[0]);
                    break;



                case (int)VoltIndex.FUNC_BCLKPIN:
                    int Func_BclkPinIndex1 = 00;
                    int Func_BclkPinIndex2 = 01;
                    int Func_BclkPinIndex3 = 02;
                    int Func_BclkPinIndex4 = 06;


                    get8Bit = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    arry = new byte[1];
                    arry[0] = get8Bit;
                    Bit = new BitArray(arry);

                    // Clears bits 0 and 6, sets bit 2 and puts the value in bit 1, the bit
                    // getCMOSFunc returns in sFunc.
                    Bit[Func_BclkPinIndex1] = false;
                    Bit[Func_BclkPinIndex2] = (ValueToSet > 0 ? true : false);
                    Bit[Func_BclkPinIndex3] = true;
                    Bit[Func_BclkPinIndex4] = false;

                    iarry = new int[1];
                    Bit.CopyTo(iarry, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iarry[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);

                    break;



            }
        }
        /// <summary>
        /// Writes the code at table position pos for one item, only when the item has a label; pos
        /// must lie within the matching table, or the list indexer throws. Register-coded rails use
        /// the same SMBus address and register getVol reads, VCCSA drives two GPIO outputs, REFDRAM
        /// sends the voltage value itself to uP1618, and Vol_GPU writes nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VoltIndex.Vol_CPU:
                    if (SystemInfor((int)VoltIndex.Vol_CPU) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_GT:
                    if (SystemInfor((int)VoltIndex.Vol_GT) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    if (SystemInfor((int)VoltIndex.Vol_DRAM) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x03, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    if (SystemInfor((int)VoltIndex.Vol_VCCSA) != "")
                    {
                        // Positions map to the two GPIO levels as pos = first + 2 * second: 0 is
                        // (0, 0), 1 is (1, 0), 2 is (0, 1) and 3 is (1, 1), the same encoding
                        // getVol decodes.
                        switch (pos)
                        {
                            case 0:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x0, 0x1, 0, 0, 0x2, 0);
                                break;
                            case 1:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x0, 0x1, 1, 0, 0x2, 0);
                                break;
                            case 2:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x0, 0x1, 0, 0, 0x2, 1);
                                break;
                            case 3:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x0, 0x1, 1, 0, 0x2, 1);
                                break;
                        }
                    }
                    break;
                case (int)VoltIndex.Vol_PCH:
                    if (SystemInfor((int)VoltIndex.Vol_PCH) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_GPU:
                    break;
                case (int)VoltIndex.Vol_REFCPU:
                    if (SystemInfor((int)VoltIndex.Vol_REFCPU) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_REFGT:
                    if (SystemInfor((int)VoltIndex.Vol_REFGT) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_REFIGD:
                    if (SystemInfor((int)VoltIndex.Vol_REFIGD) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_REFPCH:
                    if (SystemInfor((int)VoltIndex.Vol_REFPCH) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltIndex.Vol_REFDRAM:
                    if (SystemInfor((int)VoltIndex.Vol_REFDRAM) != "")
                        uP1618.setGPUVoltage(0x20, vt.DDRRef5[pos]);
                    break;
                case (int)VoltIndex.Vol_REFPCHVCCIO:
                    if (SystemInfor((int)VoltIndex.Vol_REFPCHVCCIO) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Subtracts getVCoreVID and checkOVSwitch, both 0 on this board, so the table value goes
        /// unchanged to uP1618 at address 0x20.
        /// </summary>
        void setVol1(int pos)
        {
            long nvol = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();

            uP1618.setVCore(0x20, nvol, 0, 0);
        }

        /// <summary>
        /// Returns a label, file path, number or flag for one item, with index choosing among
        /// variants for the LED items. An empty string means the board does not offer the item, and
        /// most hardware methods here skip their work on it. Items without a case return empty, and
        /// several cases call this method recursively.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte xtr;
            int cnt;

            switch (info)
            {
                case (int)VoltIndex.board_nb:
                    str = "AMD";
                    break;
                case (int)VoltIndex.board_chipsname_nb:
                    str = sMB;
                    break;
                case (int)VoltIndex.board_sb:
                    str = "AMD";
                    break;
                case (int)VoltIndex.board_chipsname_sb:
                    str = sMB;
                    break;
                case (int)VoltIndex.board_supperio:
                    str = "Fintek";
                    break;
                case (int)VoltIndex.board_chipsrname_supperio:
                    str = "F71878AD";
                    break;
                case (int)VoltIndex.Vol_PLLOverride:
                    // PLL override is offered only when the chipset name is P67.
                    str = SystemInfor((int)VoltIndex.board_chipsname_nb) == "P67" ? "PLL Voltage Override" : "";
                    break;
                case (int)VoltIndex.Vol_CPUCurrentRatio:
                    // The CPU ratio label is dropped when the OS text from the WMI service
                    // contains 10.
                    str = Cass_MSIWMIService.get_OS().Contains("10") ? "" : "CPU Ratio";
                    break;

                case (int)VoltIndex.Flag_ActualVoltageValue:
                    str = "1";
                    break;
                case (int)VoltIndex.Flag_ShowDRMOSTemp:
                    str = "";
                    break;
                case (int)VoltIndex.Flag_DefaultFSB:
                    str = "100";
                    break;
                case (int)VoltIndex.Vol_CPUFrequency:
                    str = "Base Clock (MHz)";
                    break;
                case (int)VoltIndex.Vol_OverVoltageProtection:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_OverVoltageProtectionSwitch:
                    str = "";
                    break;



                case (int)VoltIndex.Vol_CPU:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_GT:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_DRAM:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_VCCSA:
                    str = "DRAM Voltage";
                    break;
                case (int)VoltIndex.Vol_PCH:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_GPU:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_IGD:
                    str = "DDR VREF";
                    break;
                case (int)VoltIndex.Vol_REFCPU:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_REFGT:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_REFIGD:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_REFPCH:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_REFDRAM:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_REFPCHVCCIO:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_CPUSensor:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_GTSensor:
                    str = "DRAM Voltage";
                    break;
                case (int)VoltIndex.Vol_DRAMSensor:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_GPUSensor:
                    str = "";
                    break;


                case (int)VoltIndex.Vol_FanThreshold:
                    str = "";
                    break;
                case (int)VoltIndex.Fan_CPU:
                    str = "CPU Fan";
                    break;
                case (int)VoltIndex.Fan_SYS1:
                    str = "System Fan 1";
                    break;
                case (int)VoltIndex.Fan_SYS2:
                    str = "";
                    break;
                case (int)VoltIndex.Fan_SYS3:
                    str = "";
                    break;
                case (int)VoltIndex.Fan_SYS4:
                    str = "";
                    break;

                case (int)VoltIndex.Vol_PhasePowerStage1:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage2:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage3:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage4:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage5:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_PhasePowerStage6:
                    str = "";
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage:
                    // Index 2 to 5 return one of four bitmap paths; index 15 and every other index
                    // return an empty string.
                    switch (index)
                    {
                        case 2:
                            str = @"image2\LED\AllD\All_Default.bmp";
                            break;
                        case 3:
                            str = @"image2\LED\All\All_Down.bmp";
                            break;
                        case 4:
                            str = @"image2\LED\All\All_Over.bmp";
                            break;
                        case 5:
                            str = @"image2\LED\All\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            cnt = 0;
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage1, index) != "") cnt++;
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage2, index) != "") cnt++;
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage3, index) != "") cnt++;
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage4, index) != "") cnt++;
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage5, index) != "") cnt++;
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage6, index) != "") cnt++;
                            break;
                    }
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage2:
                    // Indices 6 to 10 return fixed numbers as text, and index 2 returns a path
                    // only when stage 1 has a label. Other indices build a label from stage 1's
                    // label, which stays empty while that label is empty.
                    switch (index)
                    {
                        default:
                            str = SystemInfor((int)VoltIndex.Vol_PhasePowerStage1, index) == "" ? "" : SystemInfor((int)VoltIndex.Vol_PhasePowerStage1, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage1, index) != "")
                                str = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
                            break;
                        case 6://x:y
                            str = "630";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "8";
                            break;
                        case 9:
                            str = "557";
                            break;
                        case 10:
                            str = "15";
                            break;
                    }
                    break;
                case (int)VoltIndex.Vol_PhaseLEDStage3:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)VoltIndex.Vol_PhasePowerStage2, index) != "")
                                str = @"image2\LED\drmos\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            str = @"image2\LED\drmos\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            str = @"image2\LED\drmos\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            str = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
                            break;
                        case 6://x:y
                            str = "458";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "1";
                            break;
                        case 17:
                            str = "1";
                            break;
                        case 18:
                            str = "1";
                            break;
                        case 9:
                            str = "537";
                            break;
                        case 10:
                            str = "15";
                            break;
                        default:
                            str = SystemInfor((int)VoltIndex.Vol_PhasePowerStage2, index) == "" ? "" : SystemInfor((int)VoltIndex.Vol_PhasePowerStage2, index) + " LED";
                            break;
                    }
                    break;

                // These flag items return fixed numbers for index 6 and 7 and a default string for
                // any other index.
                case (int)VoltIndex.Flag_PhaseLEDChart:
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "48";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case (int)VoltIndex.Flag_PhaseLEDCPU:
                    switch (index)
                    {
                        case 6:
                            str = "430";
                            break;
                        case 7:
                            str = "68";
                            break;
                        default:
                            str = @"image2\LED\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)VoltIndex.Flag_PhaseLEDDDR2:
                    switch (index)
                    {
                        case 6:
                            str = "589";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)VoltIndex.Flag_PhaseLEDDDR3:
                    switch (index)
                    {
                        case 6:
                            str = "630";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)VoltIndex.Flag_PhaseLEDGPU:
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "93";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case (int)VoltIndex.Flag_PhaseLEDDRMOSConfig:
                    break;
                case (int)VoltIndex.Flag_PhaseLEDNumber:
                    break;
                case (int)VoltIndex.Flag_PhaseLEDChangeVR:
                    break;

                case (int)VoltIndex.Flag_MOSTemperatureDRMOSSymbol:
                    str = "1";
                    break;
                case (int)VoltIndex.Flag_MOSTemperatureDRMOSConfig:
                    str = "1";
                    break;
                case (int)VoltIndex.Flag_MOSTemperatureNumber:
                    break;
                case (int)VoltIndex.Flag_MOSAdjustTemperatureNumber:
                    str = "1";
                    break;
                case (int)VoltIndex.Flag_VcoreChangeVR:
                    break;

                case (int)VoltIndex.Temperature_CPU:
                    str = "CPU";
                    break;
                case (int)VoltIndex.Temperature_SYS:
                    str = "System";
                    break;
                case (int)VoltIndex.Temperature_NB:
                    str = "";
                    break;
                case (int)VoltIndex.Flag_D3DPath:
                    str = "Realtek";
                    break;
                case (int)VoltIndex.Flag_FSBTo100:
                    str = "1";
                    break;
                case (int)VoltIndex.Flag_NEW_BIOS:
                    // The BIOS counts as new when bit 7 of the comm service byte is set; the
                    // result is 1 or an empty string.
                    xtr = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = ((xtr >> 7) == 1) ? "1" : "";
                    break;
                case (int)VoltIndex.Flag_NEW_FLAG:
                    // Bit 6 of the flag byte, reported as 1 or an empty string.
                    xtr = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    xtr &= 0x40;
                    str = ((xtr >> 6) == 1) ? "1" : "";
                    break;

                case (int)VoltIndex.Power_PhaseStage1:
                case (int)VoltIndex.Power_PhaseStage2:
                case (int)VoltIndex.Power_PhaseStage3:
                case (int)VoltIndex.Power_PhaseStage4:
                case (int)VoltIndex.Power_PhaseStage5:
                case (int)VoltIndex.Power_PhaseStage6:
                case (int)VoltIndex.Power_PhaseStage1Current:
                case (int)VoltIndex.Power_PhaseStage2Current:
                case (int)VoltIndex.Power_PhaseStage3Current:
                case (int)VoltIndex.Power_PhaseStage4Current:
                case (int)VoltIndex.Power_PhaseStage5Current:
                case (int)VoltIndex.Power_PhaseStage6Current:
                case (int)VoltIndex.Power_PhaseStage1On:
                case (int)VoltIndex.Power_PhaseStage2On:
                case (int)VoltIndex.Power_PhaseStage3On:
                case (int)VoltIndex.Power_PhaseStage4On:
                case (int)VoltIndex.Power_PhaseStage5On:
                case (int)VoltIndex.Power_PhaseStage6On:
                case (int)VoltIndex.Power_PhaseStage1Off:
                case (int)VoltIndex.Power_PhaseStage2Off:
                case (int)VoltIndex.Power_PhaseStage3Off:
                case (int)VoltIndex.Power_PhaseStage4Off:
                case (int)VoltIndex.Power_PhaseStage5Off:
                case (int)VoltIndex.Power_PhaseStage6Off:
                    str = "";
                    break;

                case (int)VoltIndex.Flag_PhaseSVIDSymbol:
                case (int)VoltIndex.Flag_PhaseSVIDConfig:
                case (int)VoltIndex.Flag_PhaseSVIDNumber:
                case (int)VoltIndex.Flag_PhaseSVSection:
                    str = "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// BIOS reads and writes go straight to the BIOS data service; the getters share slTemp as
        /// working storage.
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

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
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

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        /// <summary>
        /// CMOS bit numbers.
        /// </summary>
        public enum CMOSBIT
        {
            BIT1 = 1,
            BIT3 = 3
        }
        /// <summary>
        /// Item ids used throughout the class. Members count up by one from 7800000, so Vol_CPU has
        /// the lowest id and Vol_GPU the highest, which the constructor's VTT scan depends on;
        /// reordering members changes the ids.
        /// </summary>
        public enum VoltIndex
        {
            Vol_CPU = 7800000,
            Fan_SYS3,
            Fan_SYS4,
            Frequency_GPU,
            FUNC_CPUMULTER_2,
            Vol_GT,
            Vol_DRAM,
            Vol_VCCSA,
            Vol_PCH,
            Vol_REFCPU,
            Vol_REFGT,
            Vol_REFIGD,
            Vol_REFPCH,
            Vol_REFDRAM,
            Vol_REFPCHVCCIO,
            Vol_CPUSensor,
            Vol_GTSensor,
            Vol_DRAMSensor,
            Vol_GPUSensor,
            Vol_CPUCurrentRatio,
            FUNC_CPUMULTER,
            Vol_CPUFrequency,
            Vol_GPURatio,
            Vol_PLLOverride,
            board_chipsname_nb,
            Vol_FanThreshold,
            Vol_PhasePowerStage1,
            Vol_PhasePowerStage2,
            Vol_CPUFanControl,
            Vol_FAN2Control,
            Vol_FAN3Control,
            Vol_FAN4Control,
            Vol_FAN5Control,
            Vol_FAN5_DUTY_MAISUNG,
            Temperature_SYS,
            Vol_PhaseLEDStage2,
            Vol_PhaseStage,
            Vol_PhasePowerStage3,
            Vol_PhasePowerStage4,
            Vol_PhasePowerStage5,
            Vol_PhasePowerStage6,
            Vol_PhaseLEDStage,
            Vol_PhaseLEDStage3,
            Vol_PhaseLEDStage4,
            Vol_PhaseLEDStage5,
            Vol_PhaseLEDStage6,
            Vol_PhaseLEDStage7,
            Vol_PhaseSVID,
            FUNC_OVERVOLTAGE,
            Flag_NEW_BIOS,
            FUNC_CPU_PLLOVERRIDE,
            FUNC_BCLKPIN,
            FUNC_GPUMULTER,
            board_nb,
            board_sb,
            board_chipsname_sb,
            board_supperio,
            board_chipsrname_supperio,
            Flag_ActualVoltageValue,
            Flag_ShowDRMOSTemp,
            Flag_DefaultFSB,
            Vol_OverVoltageProtection,
            Vol_OverVoltageProtectionSwitch,
            Vol_IGD,
            Fan_CPU,
            Fan_SYS1,
            Fan_SYS2,
            Flag_PhaseLEDChart,
            Flag_PhaseLEDCPU,
            Flag_PhaseLEDDDR2,
            Flag_PhaseLEDDDR3,
            Flag_PhaseLEDGPU,
            Flag_PhaseLEDDRMOSConfig,
            Flag_PhaseLEDNumber,
            Flag_PhaseLEDChangeVR,
            Flag_MOSTemperatureDRMOSSymbol,
            Flag_MOSTemperatureDRMOSConfig,
            Flag_MOSTemperatureNumber,
            Flag_MOSAdjustTemperatureNumber,
            Flag_VcoreChangeVR,
            Temperature_CPU,
            Temperature_NB,
            Flag_D3DPath,
            Flag_FSBTo100,
            Flag_NEW_FLAG,
            Power_PhaseStage1,
            Power_PhaseStage2,
            Power_PhaseStage3,
            Power_PhaseStage4,
            Power_PhaseStage5,
            Power_PhaseStage6,
            Power_PhaseStage1Current,
            Power_PhaseStage2Current,
            Power_PhaseStage3Current,
            Power_PhaseStage4Current,
            Power_PhaseStage5Current,
            Power_PhaseStage6Current,
            Power_PhaseStage1On,
            Power_PhaseStage2On,
            Power_PhaseStage3On,
            Power_PhaseStage4On,
            Power_PhaseStage5On,
            Power_PhaseStage6On,
            Power_PhaseStage1Off,
            Power_PhaseStage2Off,
            Power_PhaseStage3Off,
            Power_PhaseStage4Off,
            Power_PhaseStage5Off,
            Power_PhaseStage6Off,
            Flag_PhaseSVIDSymbol,
            Flag_PhaseSVIDConfig,
            Flag_PhaseSVIDNumber,
            Flag_PhaseSVSection,
            Temperature_CPUCore,
            Temperature_CPUCore_TjMax,
            Temperature_MOS1,
            Temperature_MOS2,
            Temperature_MOS3,
            Temperature_MOS4,
            Temperature_MOS5,
            Temperature_MOS6,
            Temperature_MOS7,
            Temperature_MOS8,
            Temperature_MOS9,
            Temperature_MOS10,
            Vol_GPU
        }
    }
}
