/*
 * Adapts the generic Mainboard calls to one board by routing SYSTEMINFOR item IDs to hardware: CPU
 * mailbox and MSR commands for ratios and CPU-side voltages, SMBus bytes for DRAM and reference
 * voltages, Super I/O registers for sensors and fans, and CMOS bytes for BIOS options. The
 * constructor builds per-item value lists in vt, several with a parallel code list, and
 * getVolCount, getVol, setVol, getVolDefault and the warning methods all exchange positions in
 * those lists. SystemInfor returns an empty string for items the board does not offer, and most
 * hardware paths test for that first. Getters cache readings in m_ fields and read hardware only
 * when bHWAction is true.
 */
using System;
using CommandCenter.Class;
using System.Linq;
using System.Collections;

namespace CommandCenter.MB.B85
{
    /// <summary>
    /// Voltage values in this class are integers in units of 1/100000 V: 120000 is shown as
    /// "1.2000" by getVolCount and returned as 1.2 by getVol. A position (pos) is an index into one
    /// of the vt lists. For SMBus items, the same index in the matching ...ToSMBVal list gives the
    /// byte that is written to or read back from the regulator, so the value list and its code list
    /// must always be appended together and in the same order.
    /// </summary>
    class MS7823_3 : Mainboard
    {
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// SMBus slave addresses and register ports for the regulators: getVol reads a _SLV/_PORT
        /// pair with ByteRead and setVol writes the same pair with ByteWrite. Several members share
        /// a number, which C# enums allow, and casting any member to int yields the number it was
        /// given here, not a position in the enum.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2, //w 210 h 211
            VOL1_SLV = 0xFF, VOL1_PORT = 0xFF, //CPU VCCIN //Set 255 if fixed SMBData
            VOL2_SLV = 0xFF, VOL2_PORT = 0xFF, //CPU Vcore //Set 255 if fixed SMBData
            VOL3_SLV = 0xFF, VOL3_PORT = 0xFF, //VCCSA
            VOL4_SLV = 0x20, VOL4_PORT = 0x01, //DDR_VTT //NO GEN
            VOL5_SLV = 0x20, VOL5_PORT = 0x02, //Memory
            VOL6_SLV = 0x26, VOL6_PORT = 0x01, //VCCIO 
            REFVOL1_SLV = 0x26, REFVOL1_PORT = 0x02, //A_VREF
            REFVOL2_SLV = 0x26, REFVOL2_PORT = 0x03, //B_VREF
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x01, //Control_VREF
            REFVOL4_SLV = 0x28, REFVOL4_PORT = 0x02, //Data_VREF
            REFVOL5_SLV = 0x8A, REFVOL5_PORT = 0xFF, //VCCSA
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF, //NO GEN //Need set SMBData

            /// <summary>
            /// setPhase1 passes this address to uP1618.setPhase, and checkCPUAutoPhase passes the
            /// same number 0x8A as a literal, so a change here has to be made in both places.
            /// </summary>
            CPU_PHASE = 0x8A, //R 138 w 139
            POWER_METER = 0xB4, //w 180 h 181
            POWERGEN = 0x00, //w 0 h 1
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 are handed to the comm service when the constructor
            /// creates it.
            /// </summary>
            HW_MONITOR2 = 0x5C, //92
            HW_MONITOR3 = 0x5A, //90
        }

        /// <summary>
        /// Cached CPU-side and DRAM voltages in the same units as their vt lists. getVol overwrites
        /// one of them only on a hardware read that is matched in the list, and returns it
        /// unchanged on every other call.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;
        /// <summary>
        /// Cached reference voltages. m_RefVol5 comes from the GT mailbox domain through
        /// getGTOffset, and the others come from SMBus code bytes looked up in the DDRRef lists.
        /// </summary>
        private long m_RefVol1;
        private long m_RefVol2;
        private long m_RefVol3;
        private long m_RefVol4;
        private long m_RefVol5;
        private long m_RefVol6;
        /// <summary>
        /// Cached sense offsets. When they are read through getVolOffset they are multiples of 100
        /// and match a list entry only when they are also multiples of 500.
        /// </summary>
        private long m_VolOffset1;
        private long m_VolOffset2;
        private long m_VolOffset3;
        private long m_VolOffset4;
        private long m_VolOffset5;
        private long m_VolOffset6;
        /// <summary>
        /// Stored multiplied by 100000, so the division by 100000 at the end of getVol returns the
        /// plain product of the raw value and half the base clock.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw monitor readings. getVol multiplies them by 100 before its final division by 100000,
        /// so a stored 1200 comes out as 1.2, the same scale getCPUSensorVolt gets by dividing by
        /// 1000.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;
        /// <summary>
        /// Cached LED states. getPhaseLED reports the inverse of each flag, so true here is
        /// reported as false.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        /// <summary>
        /// Service objects created once in the constructor and used by every method afterwards. The
        /// CPU, DDR timing and uP1618 helpers below are given some of these same instances rather
        /// than their own.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        
        /// <summary>
        /// Built from SystemInfor(NBMODEL), which returns sMB, so the constructor has to set sMB
        /// before it creates this object.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Sensor voltages in volts, kept between hardware reads and returned as they are when
        /// bHWAction is false.
        /// </summary>
        private float m_CPUSensorVolt = 0.0f;
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        private float m_GPUSensorVolt = 0.0f;

        /// <summary>
        /// Cached ratios. m_RingMutilper is shared by getRingMutilper and getRingsetMutilper, and
        /// m_CPUMutilper by getCPUMutilper and getCPUsetMutilper, so a cached call returns
        /// whichever method of its pair refreshed the field last.
        /// </summary>
        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;
        /// <summary>
        /// m_CoreNo stays 0 until getCPUCoreAndThreadNumber runs, and every per-core call in this
        /// class passes it on as the core count.
        /// </summary>
        private int m_OCGenie = 0;
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// Cached temperatures refreshed by getTemp; m_SYSTemp keeps its old value when a reading
        /// is out of range.
        /// </summary>
        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;

        enum DRMOSTEMP
        {
            DRMOS1 = 0x11, DRMOS2 = 0x12, DRMOS3 = 0x13, DRMOS4 = 0x14,  DRMOS5 = 0x15, DRMOS6 = 0x16, DRMOS7 = 0x17, DRMOS8 = 0x18, DRMOS9 = 0x19, DRMOS10 = 0x1A, 
        }
        /// <summary>
        /// getTemp fills these with fixed numbers from 20 to 65 in steps of 5 whenever the matching
        /// TempMOS item is offered and bHWAction is true.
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
        /// Last accepted fan speeds. getCPUFan and getSYSFan1 to getSYSFan3 keep the previous value
        /// when a reading is 17476 or more, while getSYSFan4 stores every reading and reports 0
        /// above 17476.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        private string bios = "";
        
        /// <summary>
        /// Power-stage values that start at 0; the getters below return them floored at 0, and
        /// getPin, getPout and getEfficiency are built on those getters.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Cached phase readings from getPhase1 to getPhase6. m_Phase1 packs the auto flag into bit
        /// 4 and the phase count into the low nibble.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// Set to 0 together with the text Auto by the SVID case of getPhase.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// Mode stored by setGPMode and applied by runGPMode; only 0, 1 and 2 cause any writes.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Position found at construction for an item in the range 7 to 12 whose label contains
        /// VTT, and that item's ID; when several match, the last one wins. Both stay -1 when
        /// nothing matches, and runGPMode then skips the VTT write.
        /// </summary>
        private Int32 vtt = -1;
        private Int32 vttVol = -1;

        /// <summary>
        /// Option lists shown by getVolCount and filled by BuildTable: 50 rpm strings for the
        /// threshold item, four fan-speed percentages, and two Auto/Disable phase choices.
        /// </summary>
        System.Collections.Generic.List<string> csFanThreshold = new System.Collections.Generic.List<string>();

        System.Collections.Generic.List<string> csFanCtl = new System.Collections.Generic.List<string>();

        System.Collections.Generic.List<string> csPhase1 = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> csPhase2To6 = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> csRatio = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Byte lists filled by buildPhaseLimit and buildPhaseConfig at construction; apsconfig is
        /// passed to uP1618 by checkCPUAutoPhase and setPhase1.
        /// </summary>
        System.Collections.Generic.List<byte> apslimit = new System.Collections.Generic.List<byte>();
        System.Collections.Generic.List<byte> apsconfig = new System.Collections.Generic.List<byte>();

        /// <summary>
        /// Empty until initFanLimit adds five entries; getFanLimit and setFanLimit index it
        /// directly by fan ID.
        /// </summary>
        System.Collections.Generic.List<int> FanLimit = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Filled once by hw_getnDefaultValue in the constructor and read, through
        /// HW_MONITOR_DEFAULT_OFFSET indices, by getDefaultFanControl, getDefaultFanTempControl and
        /// GetDefaultFanMode.
        /// </summary>
        System.Collections.Generic.List<int> DefaultValue = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill
        /// before they read from it.
        /// </summary>
        System.Collections.Generic.List<Int32> TurboRatio = new System.Collections.Generic.List<Int32>();
        /// <summary>
        /// Working list passed by reference to the BIOS data service; GetBIOS and GetBIOSB both use
        /// this same instance.
        /// </summary>
        System.Collections.Generic.List<string> slTemp = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Stored by setMBID and returned unchanged by getMBID and getMBVER; MBVER becomes 1 when
        /// setMBID is called without a version.
        /// </summary>
        private int MBID=0;
        private int MBVER=0;

        /// <summary>
        /// Channel numbers passed to getPowerCardValue; getPowerCardWattValue(int) also switches on
        /// them to pick a conversion.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20, V2 = 0x21, V3 = 0x22
        };

        /// <summary>
        /// Limits in the same units as the vt lists, so Vol1_Upper 230000 is 2.3 V. IsWarningLevel
        /// flags a position whose value is at or above the upper limit, getWarningLevel finds the
        /// position nearest to it, and only the FSB pair also uses its lower bound.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103, FSB_Lower = 97,
            Vol1_Upper = 230000, Vol1_Lower = 0,
            Vol2_Upper = 130000, Vol2_Lower = 0,
            Vol3_Upper = 120000, Vol3_Lower = 0,
            Vol4_Upper = 130000, Vol4_Lower = 0,
            Vol5_Upper = 180000, Vol5_Lower = 0,
            Vol6_Upper = 180000, Vol6_Lower = 0,
            RefVol_Upper = 80000, RefVol_Lower = 0,
            RefVol5_Upper = 120000, RefVol5_Lower = 0,
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0,
        };

        /// <summary>
        /// Board variant description found by getNBVender and returned by SystemInfor for NBMODEL
        /// and CPUNBMODEL; it is empty when no description matched.
        /// </summary>
        private string sMB = "";

        /// <summary>
        /// Busy flag held for the duration of setFanControl and setFanTempControl. getFanControl
        /// and getFanTempControl poll it every 50 ms, and the fan speed getters other than
        /// getSYSFan4 skip their hardware read while it is set.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// The order of steps matters: sMB must be set before ddrtiming is built from
        /// SystemInfor(NBMODEL), and the option lists must exist before the VTT probe reads
        /// positions from them through getVol.
        /// </summary>
        public MS7823_3(string _sMB)
        {

            // sMB stays empty when none of the known descriptions is contained in _sMB, and the
            // CPUCLOCK label then stays empty too.
            sMB = getNBVender(_sMB);

            // The comm service is created first because the CPU helper and ddrtiming below both
            // receive it, and many methods read MSRs, memory, IO ports and CMOS through it.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", sMB, 0x00, 0x0, 0x01, 0x00, 0x00, (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);

            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9","");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();

            // BuildTable later asks this helper for the GPU ratio, ring ratio, CPU ratio and FSB
            // lists, and SystemInfor asks it whether the mailbox is locked.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((Int32)SYSTEMINFOR.NBMODEL), 0x04, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds every per-item list for SYSTEMINFOR indices up to and including PLL, the
            // highest BuildTable case, in parallel. Each index fills a different list, so the
            // calls do not share a list. A new item that writes to a list used by another index
            // would need its own guard.
            System.Threading.Tasks.Parallel.For(0, (Int32)SYSTEMINFOR.PLL + 1, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                BuildTable(i);
            });

            // Probes items 7 to 12 for a label containing VTT after ToUpper, so the match ignores
            // case, and reads the current position of each matching item from hardware.
            Int32 j = 7;
            while (j != 13)
            {
                if (SystemInfor((Int32)j).ToUpper().IndexOf("VTT") > -1)
                {
                    // Only pos1 is kept. getVol sets it to 0 at entry and to -1 when the register
                    // byte is not in the item's code list, so vtt can end up -1 even when a VTT
                    // item exists.
                    getVol(j, ref vtt, true);
                    vttVol = j;
                }
                j++;
            }

            // apsconfig must be filled before checkCPUAutoPhase or setPhase1 runs, since both pass
            // it to uP1618.
            buildPhaseLimit();
            buildPhaseConfig();

            // Loads the fan controller defaults once; the default-fan methods read only this
            // snapshot and never go back to hardware.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Tries the first 18 sNBVenderItem descriptions in enum order and returns the first one
        /// found anywhere in MB, so when one description is contained in another, the one earlier
        /// in the enum wins. Returns an empty string when none matches.
        /// </summary>
        public override string getNBVender(string MB)
        {
            for(int i=0; i<18; ++i)
            {
                if (MB.IndexOf(Mainboard.sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)i)) != -1) return Mainboard.sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)i);
            }
            return "";
        }

        /// <summary>
        /// Builds the DDR timing ranges when the caller asks instead of in the constructor;
        /// GetTimingRange for timing IDs 0x51 and 0x00 reads the ranges held by ddrtiming.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        public override void setMBID(Int32 mbid,Int32 mbver=1)
        {
            this.MBID = mbid;
            this.MBVER = mbver;
        }

        public override Int32 getMBID()
        {
            return MBID;
        }

        public override Int32 getMBVER()
        {
            return MBVER;
        }

        /// <summary>
        /// Appends five fixed bytes; the list is never cleared, so a second call would leave ten
        /// entries.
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
        /// Appends the three bytes that checkCPUAutoPhase and setPhase1 pass to uP1618 as
        /// apsconfig.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends 1000 for fan IDs 0 to 4. It must run once before getFanLimit or setFanLimit; a
        /// second call grows the list to ten entries while indices 0 to 4 keep their values.
        /// </summary>
        public override void initFanLimit()
        {
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
        }

        /// <summary>
        /// fanid must be 0 to 4 after initFanLimit; List indexing throws
        /// ArgumentOutOfRangeException for anything else, including any ID before initFanLimit has
        /// run.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return this.FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        { 
            this.FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Timing IDs 0x51 and 0x00 are answered from ddrtiming's ranges, built by DelayLoading;
        /// every other ID goes to the DDR service.
        /// </summary>
        public override void GetTimingRange(Int32 Timing, ref System.Collections.Generic.List<string> csItem, ref System.Collections.Generic.List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Returns the Haswell timing value converted to its string form; Channel defaults to 0
        /// when omitted.
        /// </summary>
        public override string GetTimingValue(Int32 Timing, Int32 Channel = 0x00)
        {
            string ret = "";
            ret = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return ret;
        }

        public override void SetChannel(Int32 iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(Int32 Timing, string value, Int32 Channel = 0x00)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            //0x26=>Reference A, 0x27=>Reference B, 0x34=>DDR VTT
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Decodes one 32-bit read: bit 4 selects the gear and bits 0 to 3 give the ratio, which is
        /// returned through ratio before scaling. With ratio 8 and blck 100, gear 0 gives
        /// (8*2*13333+5)*100/10000 = 2133 and gear 1 gives 8*2*100 = 1600; the result is truncated
        /// to an integer before it is returned as a float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            Int32 dtt = Class_PELRAVELCommService.readMemory(0xFED15E00u);
            Int32 gear = (dtt & 0x10) >> 4;
            dtt &= 0x0F;

            ratio = dtt;
            // The product 8*2*13333+5 is computed in Int32 and only then multiplied by the double
            // blck, so the truncation happens once, at the final cast.
            if (gear == 0x00) dtt = (Int32)Convert.ToDouble((dtt * 2 * 13333 + 5) * blck / 10000);
            else dtt = (Int32)Convert.ToDouble(dtt * 2 * 10000 * blck / 10000);

            return dtt;
        }

        /// <summary>
        /// Uses the cached multiplier without refreshing it and truncates both factors before
        /// multiplying: a clock of 99.8 with multiplier 35.0 gives 99*35 = 3465.
        /// </summary>
        public override Int32 getCPUCoreFreq()
        {
            Int32 freq = (Int32)getCPUClock() * (Int32)getCPUMutilper(false);
            return freq;
        }

        /// <summary>
        /// Only a true bHWAction asks the CPU service; otherwise the value from the last refresh of
        /// m_CPUMutilper, by this method or by getCPUsetMutilper, is returned.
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
        /// Refreshes the shared m_RingMutilper from the set ratio; getVol's RingRatio case calls it
        /// with true.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }

            return m_RingMutilper;
        }

        /// <summary>
        /// Refreshes the same field from the running ring ratio, so a later cached call to either
        /// ring getter returns this value.
        /// </summary>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }

            return m_RingMutilper;
        }

        /// <summary>
        /// Writes the command word to MSR 0x150, reads the same MSR back and keeps the low 8 bits
        /// of the returned word as the ratio. The assignment replaces whatever readMSR put into
        /// value through its ref argument.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 value = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);
                value = Class_PELRAVELCommService.readMSR(0x150, ref value);
                m_GTMutilper = (Int32)(value & 0xFF);

            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Looks up a stored default under a text key; o_value stays 0 when the service does not
        /// assign it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float o_value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref o_value);
            return o_value;
        }
        
        public override float getDefaultRingMutilper()
        {
            float o_value = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref o_value);
            return o_value;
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
            float o_value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref o_value);
            return o_value;
        }

        /// <summary>
        /// Refreshes the core count, which also updates m_CoreNo, then appends one default per core
        /// under the keys Core1Raiolimit, Core2Raiolimit and so on. value is not cleared first, so
        /// callers pass an empty list to receive exactly CoreNo entries.
        /// </summary>
        public override void getDCPUlimit(ref System.Collections.Generic.List<float> value)
        {
            var o_value = 0.0f;
            Int32 CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);
            for (int i = 0; i < CoreNo; ++i)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref o_value);
                value.Add(o_value);
            }
        }

        /// <summary>
        /// The only place m_CoreNo and m_ThreadNo are assigned. getCoreTemperature, the turbo ratio
        /// calls, setCoreCPUMutilper and setCPUlimit all pass m_CoreNo, so this must run first or
        /// they work with 0 cores; the service is asked whatever bHWAction is.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref Int32 CoreNo, ref Int32 ThreadNo, bool bHWAction=false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }

        public override System.Collections.Generic.List<int> getCoreTemperature()
        {
            return this.Class_MSICPUService.getCoreTemperature(this.m_CoreNo);
        }

        /// <summary>
        /// Returns the maximum turbo ratio from the CPU service and fills TurboRatioLimit for
        /// m_CoreNo cores.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref System.Collections.Generic.List<Int32> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            Int32 Value = 0;
            this.Class_MSICPUService.getCPUMaxTurboRatio(this.m_CoreNo, ref Value, ref TurboRatioLimit, bHWAction);
            return (uint)Value;
        }

        public override void getDefaultCPUTurboRatio(ref System.Collections.Generic.List<Int32> TurboRatioLimit)
        {
            this.Class_MSICPUService.getDefaultCPUTurboRatio(this.m_CoreNo, ref TurboRatioLimit);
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
        /// Falls back when the clock service returns no ratios or a negative first ratio: it
        /// refreshes TurboRatio from the CPU service and returns one turbo ratio per core, at most
        /// eight. TurboRatio must then hold at least min(iCoreNo, 8) entries. Example: iCoreNo 4
        /// with limits 39, 38, 37, 36 returns those four values.
        /// </summary>
        public override System.Collections.Generic.List<double> GetCurrentCoreRatio(Int32 iCoreNo)
        {
            System.Collections.Generic.List<double> dRet = new System.Collections.Generic.List<double>();

            dRet = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // dRet is the list the clock service returned, so Clear empties that list before the
            // fallback values are added.
            if (dRet.Count == 0 || dRet[0] < 0)
            {
                dRet.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if(iCoreNo>0) dRet.Add(TurboRatio[0]);
                if(iCoreNo>1) dRet.Add(TurboRatio[1]);
                if(iCoreNo>2) dRet.Add(TurboRatio[2]);
                if(iCoreNo>3) dRet.Add(TurboRatio[3]);
                if(iCoreNo>4) dRet.Add(TurboRatio[4]);
                if(iCoreNo>5) dRet.Add(TurboRatio[5]);
                if(iCoreNo>6) dRet.Add(TurboRatio[6]);
                if(iCoreNo>7) dRet.Add(TurboRatio[7]);
            }

            return dRet;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each turbo ratio is multiplied by the base
        /// clock: limits 39 and 38 with a clock of 100 give 3900 and 3800.
        /// </summary>
        public override System.Collections.Generic.List<double> GetCurrentCoreFrequency(Int32 iCoreNo)
        {
            System.Collections.Generic.List<double> dRet = new System.Collections.Generic.List<double>();
            dRet = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (dRet.Count == 0 || dRet[0] < 0)
            {
                dRet.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // getCPUClock reads the clock service on every call whatever flag is passed, so
                // each added entry triggers its own read.
                if (iCoreNo > 0) dRet.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) dRet.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) dRet.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) dRet.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) dRet.Add(TurboRatio[4] * getCPUClock(false));
                if (iCoreNo > 5) dRet.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) dRet.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) dRet.Add(TurboRatio[7] * getCPUClock(false));
            }

            return dRet;
        }

        //------------------Vol确认电压值-------------------// 

        public override Int64 checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so the core voltage that getVol reads equals the mailbox value from
        /// getVCoreOffset alone.
        /// </summary>
        public override Int64 getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox command 0x10 for domain 0 and converts the raw value, in 1/1024 V steps,
        /// to the units of the vt lists. A raw 0 returns -1, which getVol matches to the Auto
        /// entry; other values are clamped to 819..1843, which come out as 80000..180000.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            Int64 oc_vol = 0;
            Int32 ocValue = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0, ref ocValue);

            // Worked example: raw 1229 gives 1229/1024 = 1.2002 V, then (12002 + 5) / 10 truncates
            // to 1200, returned as 120000; setVol1 maps 120000 back to 1229.
            oc_vol = (ocValue == 0) ? -1 : (ocValue < 819 ? 819 : (ocValue > 1843 ? 1843 : ocValue));
            if (oc_vol >= 0)
            {
                double ocVolt = Convert.ToDouble(oc_vol) / 1024;
                oc_vol = (Int32)((ocVolt * 10000 + 5) / 10);
            }

            return oc_vol >= 0 ? oc_vol * 100 : oc_vol;
        }

        public override Int64 getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Mailbox command 0x12 for domain 0, scaled like getVCoreOffset but with no -1 case. The
        /// result is used for CPUVOLTAGE in getVol and matched against vt.Vol1.
        /// </summary>
        public override Int64 getSVIDOffset()
        {
            Int64 oc_vol = 0;
            Int32 ocValue = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref ocValue);
            // Raw values below 1229 become 1843, returned as 180000, the CPUVOLTAGE default in
            // getVolDefault; values above 3112 become 3112, returned as 303900.
            oc_vol = (ocValue < 1229 ? 1843 : (ocValue > 3112 ? 3112 : ocValue));
            double ocVolt = Convert.ToDouble(oc_vol) / 1024;
            oc_vol = (Int32)((ocVolt * 10000 + 5) / 10);
            return oc_vol * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset for mailbox domain 2; getVol uses it for VCCSAVOLTAGE,
        /// and setRingVol writes the same domain with command 0x11.
        /// </summary>
        public override Int64 getRingOffset()
        {
            Int64 oc_vol = 0;
            Int32 ocValue = 0;

            Class_MSICPUService.getMailBoxData(0x10, 2, ref ocValue);

            oc_vol = (ocValue == 0) ? -1 : (ocValue < 819 ? 819 : (ocValue > 1843 ? 1843 : ocValue));
            if (oc_vol >= 0)
            {
                double ocVolt = Convert.ToDouble(oc_vol) / 1024;
                oc_vol = (Int32)((ocVolt * 10000 + 5) / 10);
            }

            return oc_vol >= 0 ? oc_vol * 100 : oc_vol;
        }

        /// <summary>
        /// Same conversion for mailbox domain 1; getVol uses it for DDRREF5, and setGTVol writes
        /// that domain.
        /// </summary>
        public override Int64 getGTOffset()
        {
            Int64 oc_vol = 0;
            Int32 ocValue = 0;

            Class_MSICPUService.getMailBoxData(0x10, 1, ref ocValue);

            oc_vol = (ocValue == 0) ? -1 : (ocValue < 819 ? 819 : (ocValue > 1843 ? 1843 : ocValue));
            if (oc_vol >= 0)
            {
                double ocVolt = Convert.ToDouble(oc_vol) / 1024;
                oc_vol = (Int32)((ocVolt * 10000 + 5) / 10);
            }

            return oc_vol >= 0 ? oc_vol * 100 : oc_vol;
        }

        /// <summary>
        /// Reads offset slot Vol (0 to 5) and scales it without clamping: 5 raw steps give 5/1024
        /// V, (48.8 + 5) / 10 truncates to 5, returned as 500, the first non-zero step in the
        /// offset lists. A negative raw value skips the scaling and is returned times 100.
        /// </summary>
        public override Int64 getVolOffset(Int32 Vol)
        {
            Int64 oc_vol = 0;
            Int32 ocValue = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref ocValue);
            oc_vol = ocValue;

            if (oc_vol >= 0)
            {
                double ocVolt = Convert.ToDouble(oc_vol) / 1024;
                oc_vol = (Int32)((ocVolt * 10000 + 5) / 10);
            }

            return oc_vol * 100;
        }

        public override Int64 checkCPUOVSwitch()
        {
            return 0;
        }

        //------------------Temp温度-----------------------//

        public override Int32 getTemp(int Temp, bool bHWAction = false)
        {
            Int32 intValue = 0x00;
            switch (Temp)
            {
                case (Int32)SYSTEMINFOR.TEMP_Label_CPU:
                    {
                        // CPU temperature is Tjmax minus the service's core reading; Tjmax 100
                        // with a reading of 55 caches 45.
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMP_Label_CPU) != "") m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        intValue = m_CPUTemp;
                        break;
                    }

                case (Int32)SYSTEMINFOR.TEMP_Label_SYS:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TEMP_Label_SYS) != "")
                        {
                            // The temperature channel is read through hw_GetnVolt; readings of
                            // 0xFF or above keep the previous value.
                            intValue = Class_PELRAVELSuperIOService.hw_GetnVolt((Int32)Class_PELRAVELSuperIOService.PORT_OFFSET.TEMP_OFFSET_1);
                            this.m_SYSTemp = (intValue < 0xFF) ? intValue : this.m_SYSTemp;
                        }
                        intValue = m_SYSTemp;
                        break;
                    }

                case (Int32)SYSTEMINFOR.TEMP_Label_NB:
                    {
                        intValue = 0;
                        break;
                    }

                case (Int32)SYSTEMINFOR.TEMP_Label_CPUPackage:
                    {
                        // Returns the raw core reading used above, without subtracting it from
                        // Tjmax and without caching it.
                        intValue = Class_MSICPUService.getCPUCoreTemp();
                        break;
                    }
                case (Int32)SYSTEMINFOR.TEMP_Label_CPUMax:
                    {
                        intValue = Class_MSICPUService.getCPUCoreTempTjmax();
                        break;
                    }

                case (Int32)SYSTEMINFOR.TempMOS1:
                    {
                        // Each MOS case stores a constant, 20 for TempMOS1 rising by 5 up to 65
                        // for TempMOS10, when its item is offered.
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS1) != "") m_MOSTemp1 = 20;
                        intValue = m_MOSTemp1;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS2:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS2) != "") m_MOSTemp2 = 25;
                        intValue = m_MOSTemp2;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS3:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS3) != "") m_MOSTemp3 = 30;
                        intValue = m_MOSTemp3;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS4:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS4) != "") m_MOSTemp4 = 35;
                        intValue = m_MOSTemp4;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS5:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS5) != "") m_MOSTemp5 = 40;
                        intValue = m_MOSTemp5;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS6:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS6) != "") m_MOSTemp6 = 45;
                        intValue = m_MOSTemp6;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS7:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS7) != "") m_MOSTemp7 = 50;
                        intValue = m_MOSTemp7;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS8:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS8) != "") m_MOSTemp8 = 55;
                        intValue = m_MOSTemp8;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS9:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS9) != "") m_MOSTemp9 = 60;
                        intValue = m_MOSTemp9;
                        break;
                    }
                case (Int32)SYSTEMINFOR.TempMOS10:
                    {
                        if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.TempMOS10) != "") m_MOSTemp10 = 65;
                        intValue = m_MOSTemp10;
                        break;
                    }
            }

            return intValue;

        }

        /// <summary>
        /// Clears csItem and fills it with display strings whose index equals the pos used by
        /// getVol and setVol. Voltages are divided by 100000 and shown with four decimals, and -1
        /// entries as Auto. The return is the count of numeric entries; the PLL, Threshold, phase
        /// and fan cases fill csItem but return 0, as does any unlisted item.
        /// </summary>
        public override Int32 getVolCount(Int32 Vol, ref System.Collections.Generic.List<string> csItem)
        {
            csItem.Clear();
            Int32 iCount = 0;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.GPURATIO:
                    iCount = vt.GPURatio.Count();
                    string s = "";
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0}", vt.GPURatio[i]);
                        // Insert at i on the cleared list appends in order, which keeps csItem
                        // aligned with its source list; "{0:0.0}" turns a ratio of 22 into "22.0".
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.PLL:
                    for (Int32 i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;

                case (Int32)SYSTEMINFOR.RingRatio:
                    iCount = vt.RingRatio.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        // -1 in vt.RingRatio is the Auto entry; getVol maps a hardware ring ratio
                        // of 0 or 80 to -1 so the reading lands on this entry.
                        s = (vt.RingRatio[i] == (-1) ? "Auto" : string.Format("{0:0.0}", vt.RingRatio[i]));
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.Multiplier:
                    iCount = vt.Multiplier.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPUCLOCK:
                    iCount = vt.FSB.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.CPUVOLTAGE:
                    iCount = vt.Vol1.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        // string.Format("Auto", x) has no placeholder, so it ignores x and yields
                        // Auto; any other entry such as 120000 becomes "1.2000".
                        s = vt.Vol1[i] == -1 ? string.Format("Auto", vt.Vol1[i] / 100000.0) : string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:
                    iCount = vt.Vol2.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = vt.Vol2[i] == -1 ? string.Format("Auto", vt.Vol2[i] / 100000.0) : string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:
                    iCount = vt.Vol3.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = (vt.Vol3[i] == -1) ? string.Format("Auto", vt.Vol3[i] / 100000.0) : string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:
                    iCount = vt.Vol4.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:
                    iCount = vt.Vol5.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:
                    iCount = vt.Vol6.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:
                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                case (Int32)SYSTEMINFOR.VCCSVREF6:
                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                case (Int32)SYSTEMINFOR.VCCIOVRFE7:
                    // The five reference items share vt.DDRRef, which only the DDRREF case of
                    // BuildTable fills, so they show nothing when DDRREF was not offered.
                    iCount = vt.DDRRef.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5:
                    iCount = vt.DDRRef5.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = (vt.DDRRef5[i] == -1) ? string.Format("Auto", vt.DDRRef5[i] / 100000.0) : string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    // All six offset builders produce 0 to 495000 in steps of 500, so VolOffset1's
                    // strings stand for every offset item once VolOffset1 has been built.
                    iCount = vt.VolOffset1.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;

                case (Int32)SYSTEMINFOR.Threshold:
                    for (Int32 i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;


                case (Int32)SYSTEMINFOR.CPUPhase:
                    for (Int32 i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;

                case (Int32)SYSTEMINFOR.Phase1Minus:
                case (Int32)SYSTEMINFOR.Phase3Minus:
                case (Int32)SYSTEMINFOR.Phase4Minus:
                case (Int32)SYSTEMINFOR.Phase5Minus:
                case (Int32)SYSTEMINFOR.Phase6Minus:
                    // Phase1Minus alone fills csPhase2To6 in BuildTable, and the other minus items
                    // reuse its two entries.
                    for (Int32 i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                case (Int32)SYSTEMINFOR.SYS_FAN1:
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    // csFanCtl holds 100, 75, 50 and 25 in that order, the same as setFanControl's
                    // pos 0 to 3.
                    for (Int32 i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return iCount;
        }

        /// <summary>
        /// Always queries the clock service; bHWAction has no effect on the result.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double dRet = 0.0;
            dRet = Class_PELRAVELClockService.GetClockValue();
            return dRet;
        }

        //------------------Set CPU FSB-----------//
        public override bool setCPUClock(double fsb, string blck="")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }
     
        /// <summary>
        /// set CPU Ratio CPU倍频
        /// </summary>
        /// <param name="value">设置值</param>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary>
        /// set Ring Ratio Ring倍频
        /// </summary>
        /// <param name="value">设置值</param>
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Needs m_CoreNo from getCPUCoreAndThreadNumber; with 0 the service receives a core count
        /// of 0.
        /// </summary>
        public override void setCoreCPUMutilper(System.Collections.Generic.List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// set CPU Mutilper Mailbox VCC mailboxData
        /// </summary>
        /// <param name="value">设置值</param>
        public override void setCPUMutilperMailbox(float value)
        {
            // The reply arrives in two parts: readMSR returns the low word into eax and fills edx
            // through its ref argument.
            UInt32 eax = 0, edx = 0;

            //CPU MAILBOX
            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            // Keeps bits 8 to 31 of the reply and zeroes its low byte before the write with the
            // second command word.
            eax &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }

        /// <summary>
        /// Passes m_CoreNo with the ratios, so getCPUCoreAndThreadNumber must have run first.
        /// </summary>
        public override void setCPUlimit(System.Collections.Generic.List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(this.m_CoreNo, CurrentCoreRatio);
        }

        //------------------Set CPU Fan Setting-----------//
        public override int getCPUFan(bool bHWAction = false)
        {
            int RPM = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.CPUFAN) != "")
                {
                    RPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    m_CPUFan = RPM < 17476 ? RPM : m_CPUFan;
                }
            }
            return m_CPUFan;
        }

        /// <summary>
        /// Same rules as getCPUFan at Super I/O index 0xC4.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int RPM = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.SYSFAN1) != "")
                {
                    RPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    m_SYSFan1 = RPM < 17476 ? RPM : m_SYSFan1;
                }
            }
            return m_SYSFan1;
        }
        /// <summary>
        /// Same rules at index 0xC6.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int RPM = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.SYSFAN2) != "")
                {
                    RPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    m_SYSFan2 = RPM < 17476 ? RPM : m_SYSFan2;
                }
            }
            return m_SYSFan2;
        }
        /// <summary>
        /// Reads index 0xC4, the same index getSYSFan1 uses.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int RPM = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.SYSFAN3) != "")
                {
                    RPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    m_SYSFan3 = RPM < 17476 ? RPM : m_SYSFan3;
                }
            }
            return m_SYSFan3;
        }
        /// <summary>
        /// Ignores bsetFanControl and caches the raw reading from index 0xC0; a cached value above
        /// 17476 is reported as 0 but kept.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.SYSFAN4) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }
        /// <summary>
        /// Sets the cache to 0 and returns it.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return this.m_SYSFan5 = 0;
        }
        //------------------Set CPU Volt Setting-----------//
        /// <summary>
        /// 返回电压值
        /// </summary>
        /// <param name="pos1">标签链表中的值</param>
        /// <param name="bHWAction">true 硬件实际返回值 false 软件值</param>
        public override float getVol(int Vol, ref Int32 pos1, bool bHWAction = false)
        {
            float dVol = 0;
            byte Result = 0x00;
            pos1 = 0;

            switch (Vol)
            {
                // Frequency is the raw value times half the base clock: raw 22 at a clock of 100
                // gives 1100, stored times 100000 and returned as 1100.
                case (Int32)SYSTEMINFOR.GPUCLOCK:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.GPUCLOCK) != "")
                    {
                        Int32 dat = 0;
                        dat = Class_PELRAVELCommService.readMemory(0xFED15949u);

                        // A clock of 0 is replaced by 100; getCPUClock runs once for the zero test
                        // and again for the value, so the service is read twice.
                        double gtRatio=this.getCPUClock(true)==0?100:this.getCPUClock();
                        m_GPUFrequency = (dat * (float)(gtRatio / 2)) * 100000;
                    }
                    dVol = m_GPUFrequency;
                    break;
                case (Int32)SYSTEMINFOR.GPURATIO:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.GPUCLOCK) != "")
                    {
                        Int32 dat = 0;
                        dat=Class_PELRAVELCommService.readMemory(0xFED15949u);
                        // pos1 is the index of the raw value in vt.GPURatio, or -1 when the value
                        // is not in the list.
                        pos1 = vt.GPURatio.IndexOf(dat);
                    }
                    dVol = pos1;
                    break;
                case (Int32)SYSTEMINFOR.RingRatio:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.RingRatio) != "")
                    {
                        float ring = this.getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 becomes -1, the Auto entry in vt.RingRatio; any
                        // other value has to match an entry exactly.
                        ring=(ring==0.0f||ring==80.0f)?-1.0f:ring;
                        pos1 = vt.RingRatio.IndexOf(ring);
                    }
                    dVol = pos1;
                    break;
                case (Int32)SYSTEMINFOR.CPUVOLTAGE:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.CPUVOLTAGE) != "")
                    {
                        // The SVID value is matched to the closest vt.Vol1 entry by absolute
                        // difference, and OrderBy is stable, so a tie goes to the lower entry.
                        // Example: 180000 matches exactly at position 600, since vt.Vol1 holds
                        // 120000 plus 100 per position.
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf((Int32)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, (Int64)p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    dVol = m_Vol1;
                    break;
                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.CPUCOREVOLTAGE) != "")
                    {
                        // A -1 from getVCoreOffset (raw 0) is closest to the -1 Auto entry, so
                        // pos1 becomes 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((Int32)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, (Int64)p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    dVol = m_Vol2;
                    break;
                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCSAVOLTAGE) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((Int32)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, (Int64)p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    dVol = m_Vol3;
                    break;
                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDR3VTTVOLTAGE) != "")
                    {
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // A code of 0x40 is treated as 0x00 before the lookup; a byte missing from
                        // vt.Vol4ToSMBVal leaves pos1 at -1 and m_Vol4 unchanged.
                        if (Result == 0x40) Result = 0x00;
                        // Code 0x05 is position 5, so m_Vol4 becomes 105000 + 5*1000 = 110000.
                        pos1 = vt.Vol4ToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    dVol = m_Vol4;
                    break;

                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDR3VOLTAGE) != "")
                    {
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (Result == 0x40) Result = 0x00;
                        // Code 0x0A is position 10, giving 150000 + 10*1000 = 160000.
                        pos1 = vt.Vol5ToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    dVol = m_Vol5;
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCIOVOLTAGE) != "")
                    {
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (Result == 0x40) Result = 0x00;
                        // vt.Vol6ToSMBVal runs 0x50 down to 0x41 and then 0x00 to 0x3F, so code
                        // 0x00 is position 16 and gives 150000.
                        pos1 = vt.Vol6ToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    dVol = m_Vol6;
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDRREF) != "")
                    {
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (Result == 0x40) Result = 0x00;
                        // Code 0x00 is position 63 in vt.DDRRefToSMBVal and gives 75000; 0x41 is
                        // position 64 and gives 77500.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    dVol = m_RefVol1;
                    break;

                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCSAVREF5) != "")
                    {
                        // The reference cases differ only in slave and port; all look their codes
                        // up in the shared DDRRef lists.
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (Result == 0x40) Result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    dVol = m_RefVol2;
                    break;

                case (Int32)SYSTEMINFOR.VCCSVREF6:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCSVREF6) != "")
                    {
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (Result == 0x40) Result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    dVol = m_RefVol3;
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCIOVREF4) != "")
                    {
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (Result == 0x40) Result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    dVol = m_RefVol4;
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDRREF5) != "")
                    {
                        // The GT mailbox domain feeds DDRREF5, matched to the nearest vt.DDRRef5
                        // entry, with -1 landing on Auto at position 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((Int32)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, (Int64)p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    dVol = m_RefVol5;
                    break;


                case (Int32)SYSTEMINFOR.VCCIOVRFE7:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCIOVRFE7) != "")
                    {
                        Result = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (Result == 0x40) Result = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    dVol = m_RefVol6;
                    break;

                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCSASENSEOFFSET) != "")
                    {
                        // Offsets must match a list entry exactly; a reading that is not a
                        // multiple of 500 leaves pos1 at -1 while m_VolOffset1 keeps the unmatched
                        // value.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    dVol = m_VolOffset1;
                    break;

                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VCCIOSENSEOFFSET) != "")
                    {
                        // Slot 2 serves VCCIO and slot 1 DDR3VTT; setVol writes the same slot
                        // numbers for the same items.
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    dVol = m_VolOffset2;
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    dVol = m_VolOffset3;
                    break;

                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDR3SENSEOFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    dVol = m_VolOffset4;
                    break;

                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDRREFOFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    dVol = m_VolOffset5;
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DDRREF5OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    dVol = m_VolOffset6;
                    break;

                case (Int32)SYSTEMINFOR.Advance_CPU_Voltage:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Advance_CPU_Voltage) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((Int32)Class_PELRAVELSuperIOService.PORT_OFFSET.GPU_CORE_OFFSET);
                    }
                    // Multiplying by 100 makes the final division yield volts from readings in
                    // thousandths of a volt, as getCPUSensorVolt also treats them.
                    dVol = m_HWVol1 * 100;
                    break;
                case (Int32)SYSTEMINFOR.Memory_Voltage:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Memory_Voltage) != "")
                    {
                        // Retries while the reading is not positive, with at most seven reads
                        // because i runs from 0 to 6 before the break; the last reading is kept
                        // even if it is still 0 or negative.
                        int i = 0;
                        do
                        {
                            // The reading is doubled before the positivity test, so the cached
                            // value already includes the factor of 2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((Int32)Class_PELRAVELSuperIOService.PORT_OFFSET.DDR1_OFFSET) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    dVol = m_HWVol2 * 100;
                    break;
                case (Int32)SYSTEMINFOR.CPU_System_Agent_Voltage:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.CPU_System_Agent_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    dVol = m_HWVol3 * 100;
                    break;
                case (Int32)SYSTEMINFOR.CPU_VCCIO_Voltage:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.CPU_VCCIO_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    dVol = m_HWVol4 * 100;
                    break;
                case (Int32)SYSTEMINFOR.PCH_Voltage:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PCH_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((Int32)Class_PELRAVELSuperIOService.PORT_OFFSET.SB_CORE_OFFSET) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    dVol = m_HWVol5 * 100;
                    break;
                case (Int32)SYSTEMINFOR.CPU_PLL_OC_Voltage:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.CPU_PLL_OC_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    dVol = m_HWVol6 * 100;
                    break;
                case (Int32)SYSTEMINFOR.DRAM_Voltage:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.DRAM_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    dVol = m_HWVol7 * 100;
                    break;
            }

            // Every case passes through this division, so GPURATIO and RingRatio return pos1 /
            // 100000, e.g. 0.00012 for position 12; their usable result is pos1.
            float temp = dVol / 100000f;
            return temp;
        }

        //------------------设定AUTO和空白的值-------------//
        /// <summary>
        /// 返回vol值
        /// </summary>
        /// <returns>返回vol值</returns>
        public override double getVolDefault(Int32 Vol)
        {
            double dRet = -1;
            switch (Vol)
            {   
                case (Int32)SYSTEMINFOR.RingRatio:

                    float CPURatio = 0;
                    CPURatio = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 selects position 0; any other ratio is
                    // rounded to an integer and looked up exactly.
                    if ((Int32)CPURatio == 0 || (Int32)CPURatio == 80)
                    {
                        dRet = 0;
                    }
                    else
                    {
                        dRet = (double)vt.RingRatio.IndexOf((float)Convert.ToInt32(CPURatio));
                    }
                    break;

                case (Int32)SYSTEMINFOR.Multiplier:

                    Int32 minRatio = 0, maxRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    // The default multiplier is the position of the maximum non-turbo ratio in
                    // vt.Multiplier.
                    dRet = vt.Multiplier.IndexOf((float)maxRatio);
                    break;
                case (Int32)SYSTEMINFOR.GPURATIO:
                    if (SystemInfor((Int32)SYSTEMINFOR.GPUCLOCK) != "")
                    {
                        // Reads a different address from the one getVol's GPURATIO case reads.
                        Int32 dat = Class_PELRAVELCommService.readMemory(0xFED15998u);
                        dRet = Convert.ToDouble(vt.GPURatio.IndexOf(dat));
                    }
                    break;

                //CPU
                case (Int32)SYSTEMINFOR.CPUVOLTAGE:

                    // vt.Vol1 starts at 120000, so the value stays 180000 and resolves to position
                    // 600 (120000 + 600*100), the value getSVIDOffset substitutes for small raw
                    // readings.
                    long valuea = 180000;
                    if (vt.Vol1[0] < 0) valuea = -1;
                    dRet = vt.Vol1.IndexOf(valuea);
                    break;

                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:

                    // vt.Vol2 starts with -1, so valueb becomes -1 and the default is position 0,
                    // Auto; 120000 applies only to a list without an Auto entry. VCCSA and DDRREF5
                    // follow the same rule.
                    long valueb = 120000;

                    if (vt.Vol2[0] < 0) valueb = -1;
                    dRet = vt.Vol2.IndexOf(valueb);
                    break;
                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:

                    long valuec = 120000;
                    if (vt.Vol3[0] < 0) valuec = -1;
                    dRet = vt.Vol3.IndexOf(valuec);
                    break;
                //DDR3
                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:

                    // Position of code 0x00: 0 for Vol4 and Vol5, i.e. 105000 and 150000.
                    dRet = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;

                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:

                    dRet = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                //VCCIO
                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:

                    // Code 0x00 sits after the sixteen 0x50..0x41 codes, so this is position 16,
                    // i.e. 150000.
                    dRet = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:
                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                case (Int32)SYSTEMINFOR.VCCSVREF6:
                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                case (Int32)SYSTEMINFOR.VCCIOVRFE7:
                    // Code 0x00 is position 63, i.e. 75000.
                    dRet = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5:
                    long valued = 100000;
                    if (vt.DDRRef5[0] < 0) valued = -1;
                    dRet = vt.DDRRef5.IndexOf(valued);
                    break;

                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    // Position 0, the zero offset, for all six offset items.
                    dRet = vt.VolOffset2.IndexOf(0x00);
                    break;

                default:
                    break;
            }
            return dRet;
        }

        /// <summary>
        /// 返回true警告提示
        /// </summary>
        /// <param name="pos">标签链表中的值</param>
        /// <returns>返回true警告提示</returns>
        public override bool IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.CPUCLOCK:
                    if (vt.FSB[pos] > (Int32)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (Int32)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRet = true;
                    break;

                case (Int32)SYSTEMINFOR.CPUVOLTAGE:
                    // With vt.Vol1 = 120000 + 100*pos, positions 1100 and up (2.3 V and more)
                    // warn.
                    if (vt.Vol1[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;
                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:
                    // vt.Vol2 holds 80000 + 100*(pos - 1) after the Auto entry, so position 501
                    // (130000) is the first one that warns.
                    if (vt.Vol2[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;
                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:
                    // An Auto entry of -1 counts as 0 and never warns.
                    if ((vt.Vol3[pos] == -1 ? 0 : vt.Vol3[pos]) >= (Int32)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;
                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:
                    if (vt.Vol4[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;
                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:
                    if (vt.Vol5[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:
                    if (vt.Vol6[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:
                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                case (Int32)SYSTEMINFOR.VCCSVREF6:
                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                    if (vt.DDRRef[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5:
                    if ((vt.DDRRef5[pos] == -1 ? 0 : vt.DDRRef5[pos]) >= (Int32)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRet = true;
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVRFE7:
                    bRet = false;
                    break;

                // Both items use vt.VolOffset2 with the 5000 limit, so positions 10 and up warn.
                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                    if ((vt.VolOffset2[pos]) >= (Int32)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bRet = true;
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                    // The DDR3VTT offset warns from position 20 (10000); the three items below
                    // warn from position 40 (20000).
                    if (vt.VolOffset3[pos] >= (Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;

                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    if ((vt.VolOffset4[pos]) >= (Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRet = true;
                    break;

                default:
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// 得到警告界限的值
        /// </summary>
        /// <param name="minIndex">最低界限标签链表位置</param>
        /// <param name="maxIndex">最高界限标签链表位置</param>
        public override void getWarningLevel(Int32 Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.CPUCLOCK:
                    // The FSB looks for exact matches of 97 and 103 and falls back to the two ends
                    // of the list.
                    minIndex = vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;

                case (Int32)SYSTEMINFOR.CPUVOLTAGE:
                    // For vt.Vol1 the entry nearest to 230000 is 230000 itself, at position 1100.
                    int a = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol1_Upper, (Int64)p)).First();
                    maxIndex = vt.Vol1.IndexOf(a) > -1 ? vt.Vol1.IndexOf(a) : 0;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:
                    // In vt.Vol2 the nearest entry to 130000 is at position 501, after the Auto
                    // entry.
                    int b = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol2_Upper, (Int64)p)).First();
                    maxIndex = vt.Vol2.IndexOf(b) > -1 ? vt.Vol2.IndexOf(b) : 0;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:
                    int c = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol3_Upper, (Int64)p)).First();
                    maxIndex = vt.Vol3.IndexOf(c) > -1 ? vt.Vol3.IndexOf(c) : 0;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:
                    int d = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol4_Upper, (Int64)p)).First();
                    maxIndex = vt.Vol4.IndexOf(d) > -1 ? vt.Vol4.IndexOf(d) : 0;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:
                    int e = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol5_Upper, (Int64)p)).First();
                    maxIndex = vt.Vol5.IndexOf(e) > -1 ? vt.Vol5.IndexOf(e) : 0;
                    minIndex = 0;
                    break;
                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:
                    int f = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol6_Upper, (Int64)p)).First();
                    maxIndex = vt.Vol6.IndexOf(f) > -1 ? vt.Vol6.IndexOf(f) : 0;
                    minIndex = 0;
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:
                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                case (Int32)SYSTEMINFOR.VCCSVREF6:
                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                    int g = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol_Upper, (Int64)p)).First();
                    maxIndex = vt.DDRRef.IndexOf(g) > -1 ? vt.DDRRef.IndexOf(g) : 0;
                    minIndex = 0;
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5:
                    int h = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol5_Upper, (Int64)p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(h) > -1 ? vt.DDRRef5.IndexOf(h) : 0;
                    minIndex = 0;
                    break;

                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                    // The nearest entry to 5000 in the offset list is position 10; the Count - 1
                    // fallback applies only when the chosen value is not found again.
                    int m = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset1_Upper, (Int64)p)).First();
                    maxIndex = vt.VolOffset1.IndexOf(m) > -1 ? vt.VolOffset1.IndexOf(m) : (vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                    int n = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper, (Int64)p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(n) > -1 ? vt.VolOffset3.IndexOf(n) : (vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;

                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    int l = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper, (Int64)p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(l) > -1 ? vt.VolOffset4.IndexOf(l) : (vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference of a and b after truncating both to int, computed through square and
        /// square root: 130000 and 129900 give 100. Inputs must fit in int for the result to mean
        /// anything.
        /// </summary>
        private int GetVoltageDiscount(Int64 a, Int64 b)
        {
            int result = (int)a - (int)b;
            double pow = Math.Pow(result, 2);
            double sqrt = Math.Sqrt(pow);
            return (int)sqrt;
        }

        //------------------Get voltage sensor------------//
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt((Int32)Class_PELRAVELSuperIOService.PORT_OFFSET.GPU_CORE_OFFSET) / 1000.0f);
            return m_GPUSensorVolt;
        }        
        /// <summary>
        /// Up to seven reads while the result is not positive; a reading of 1200 becomes 1.2 V.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000.0f);
                    if (i > 5) break;
                    i++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// The reading is scaled by 2: 1650 gives 3.3 V.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f) * 2;
                    if (i > 5) break;
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        /// <summary>
        /// The reading is scaled by 5: 1000 gives 5.0 V.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f) * 5;
                    if (i > 5) break;
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        /// <summary>
        /// The reading is scaled by 11: 1100 gives 12.1 V.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f) * 11;
                    if (i > 5) break;
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        //------------------Refs构造Vol的值---------------//

        private void buildVolTable1()
        {
            for (Int32 i = 0x00; i <= (Int32)0x730; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / 0x730));
            }
        }

        /// <summary>
        /// Position 0 is the Auto pair (-1, -1); codes 0 to 1300 follow with 80000 + 100*code, up
        /// to 210000, so position p holds 80000 + 100*(p - 1).
        /// </summary>
        private void buildVolTable2()
        {
            Int64 maxSMB = 0x514, maxVol = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= maxSMB; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (maxVol - 80000) / maxSMB));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: Auto at position 0, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildVolTable3()
        {
            Int64 maxSMB = 0x514, maxVol = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= maxSMB; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (maxVol - 80000) / maxSMB));
            }
        }

        /// <summary>
        /// 64 codes 0x00 to 0x3F mapped to 105000 + 1000*code, i.e. 1.05 V to 1.68 V in 10 mV
        /// steps.
        /// </summary>
        private void buildVolTable4()
        {
            for (Int32 i = 0x00; i <= (Int32)0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((Int32)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        /// <summary>
        /// 64 codes mapped to 150000 + 1000*code, i.e. 1.50 V to 2.13 V.
        /// </summary>
        private void buildVolTable5()
        {
            for (Int32 i = 0x00; i <= (Int32)0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((Int32)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }
        }

        /// <summary>
        /// Two runs: codes 0x50 down to 0x41 give 30000 plus 7500 per step (0x50 gives 30000, 0x4F
        /// 37500, 0x41 142500), then codes 0x00 to 0x3F give 150000 + 1500*code, up to 244500.
        /// Voltages rise across all 80 positions while the codes do not, so lookups go through
        /// vt.Vol6ToSMBVal.
        /// </summary>
        private void buildVolTable6()
        {
            Int32 i;
            for (i = 0x50; i >= 0x41; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 0x50) * 112500 / (-15)));
            }
            for (i = 0x00; i <= 0x3F; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * (244500 - 150000) / 63));
            }
        }

        /// <summary>
        /// 991 entries, code i with offset i*500, from 0 to 495000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (Int32 i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }

        /// <summary>
        /// Same values as buildVolOffsetTable1; getVolDefault and IsWarningLevel read this list for
        /// two offset items.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (Int32 i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (Int32 i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (Int32 i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (Int32 i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (Int32 i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }

        /// <summary>
        /// 通过typecmd判断构造表格
        /// </summary> 
        private void BuildTable(Int32 Vol)
        {
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.GPURATIO:
                    // The CPU helper fills the list through ref; the Count check keeps it from
                    // being filled twice.
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (Int32)SYSTEMINFOR.PLL:

                    // PLL choices; getCMOSFunc's MEMORYMODE case indexes this list with the top
                    // two bits of a CMOS byte.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;

                case (Int32)SYSTEMINFOR.RingRatio:

                    if(vt.RingRatio.Count==0)this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (Int32)SYSTEMINFOR.Multiplier:
                    
                    if(vt.Multiplier.Count==0)this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;


                case (Int32)SYSTEMINFOR.CPUCLOCK:

                    // The FSB list is appended to on every call, with no empty check.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (Int32)SYSTEMINFOR.CPUVOLTAGE:
                    // Each voltage table is built only when SystemInfor gives the item a label, so
                    // getVolCount, getVol and setVol see empty lists for items the board does not
                    // offer.
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUVOLTAGE) != "")
                        buildVolTable1();
                    break;

                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUCOREVOLTAGE) != "")
                        buildVolTable2();
                    break;


                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCSAVOLTAGE) != "")
                        buildVolTable3();
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3VTTVOLTAGE) != "")
                        buildVolTable4();
                    break;

                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3VOLTAGE) != "")
                        buildVolTable5();
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCIOVOLTAGE) != "")
                        buildVolTable6();
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREF) != "")
                        buildRefVolTable();
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREF5) != "")
                        buildRefVolTable5();
                    break;


                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCSASENSEOFFSET) != "")
                        buildVolOffsetTable1();
                    break;

                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCIOSENSEOFFSET) != "")
                        buildVolOffsetTable2();
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET) != "")
                        buildVolOffsetTable3();
                    break;

                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3SENSEOFFSET) != "")
                        buildVolOffsetTable4();
                    break;

                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREFOFFSET) != "")
                        buildVolOffsetTable5();
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREF5OFFSET) != "")
                        buildVolOffsetTable6();
                    break;


                case (Int32)SYSTEMINFOR.CPUPhase:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (Int32)SYSTEMINFOR.Phase1Minus:
                    // This list also serves Phase3Minus to Phase6Minus in getVolCount and
                    // getPhase.
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (Int32)SYSTEMINFOR.Threshold:
                    string str;
                    // 50 entries, from "100 rpm" to "5000 rpm".
                    for (Int32 i = 1; i <= 50; i++)
                    {
                        str = i * 100 + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    // Percentages in setFanControl's pos order, 0 to 3.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                case (Int32)SYSTEMINFOR.GPUCLOCK:
                    break;

                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                    break;

                case (Int32)SYSTEMINFOR.VCCSVREF6:
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVRFE7:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Codes 0x3F down to 0x00 give 43500 + 500*(63 - code), so 0x3F gives 43500 and 0x00 gives
        /// 75000; codes 0x41 to 0x50 then give 77500 + 2500*(code - 0x41), up to 115000. The 80
        /// voltages ascend while the codes do not.
        /// </summary>
        private void buildRefVolTable()
        {
            for (Int32 i = 0x3F; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((Int32)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 0x3F) * (75000 - 43500) / (-63)));
            }

            for (Int32 i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((Int32)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 0x41) * (115000 - 77500) / (15)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2 for the GT domain: Auto at position 0, then 80000 to
        /// 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 maxSMB = 0x514, maxVol = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= maxSMB; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (maxVol - 80000) / maxSMB));
            }
        }

        public override Int32 getIndexFromMBTable(Int32 Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits while a fan write is running, then reads the controller setting and fan speed at
        /// the item's index. Thread.CurrentThread.Join(50) on the running thread acts as a 50 ms
        /// sleep. Unknown fans return 0 and leave CPUFanSpeed untouched.
        /// </summary>
        public override Int32 getFanControl(Int32 Fan, ref Int32 CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            Int32 ControlConf = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    // SYS_FAN1 and SYS_FAN3 both read index 0x11, so they report the same
                    // controller.
                    ControlConf = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN1:
                    ControlConf = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                    ControlConf = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                    ControlConf = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    ControlConf = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            };
            return ControlConf;
        }

        /// <summary>
        /// Reads the snapshot taken at construction. Fan items map to default slots as CPU to CPU,
        /// SYS_FAN1 and SYS_FAN3 to SYS_FAN2, SYS_FAN2 to SYS_FAN3, and SYS_FAN4 to SYS_FAN1;
        /// unknown fans return 0.
        /// </summary>
        public override Int32 getDefaultFanControl(Int32 Fan, ref Int32 CPUFanSpeed)
        {
            Int32 ControlConf = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    ControlConf = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.CPU_AUTO_FAN_CONTROL];
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN1:
                    ControlConf = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_FAN_CONTROL];
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                    ControlConf = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN3_AUTO_FAN_CONTROL];
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                    ControlConf = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_FAN_CONTROL];
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    ControlConf = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN1_AUTO_FAN_CONTROL];
                    break;
            };
            return ControlConf;
        }

        /// <summary>
        /// Turns a preset position into a maximum percentage and a minimum byte, then writes
        /// registers 0x02, 0x35, 0x36 and 0x37 and the temperature curve on the fan's monitor bank,
        /// with bsetFanControl held so readers wait.
        /// </summary>
        public override void setFanControl(Int32 Fan, Int32 pos)
        {
            bsetFanControl = true;
            int maxspeed = 0;
            int minspeed = 0;
            // 0 gives 100 and 0xFF, 1 gives 75 and 0xBF, 2 gives 50 and 0x7F, 3 gives 25 and 0x3F;
            // any other pos is treated like 2.
            switch (pos)
            {
                case 0:
                    maxspeed = 100;
                    minspeed = 0xFF;
                    break;

                case 1:
                    maxspeed = 75;
                    minspeed = 0xBF;
                    break;

                case 2:
                    maxspeed = 50;
                    minspeed = 0x7F;
                    break;

                case 3:
                    maxspeed = 25;
                    minspeed = 0x3F;
                    break;
                default:
                    maxspeed = 50;
                    minspeed = 0x7F;
                    break;
            }
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    // The CPU fan writes 0x42 to register 0x02 and passes 0x79 as the last curve
                    // argument; the system fans use 0x40 and 0x77.
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor1, 0x37, minspeed);
                    // maxspeed is passed as both the minimum and the maximum speed, so both ends
                    // of the curve get the preset percentage.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((Int32)HWMonitor.HWMonitor1, maxspeed, maxspeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x37, minspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((Int32)HWMonitor.HWMonitor2, maxspeed, maxspeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor3, 0x37, minspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HWMonitor.HWMonitor3, maxspeed, maxspeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                // SYS_FAN3 writes the same bank, HWMonitor2, as SYS_FAN1.
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x37, minspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HWMonitor.HWMonitor2, maxspeed, maxspeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor4, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor4, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor4, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor4, 0x37, minspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HWMonitor.HWMonitor4, maxspeed, maxspeed, 0x20, 0x20, 0x20, 0x77);
                    break;
            };
            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(Int32 pos)
        {
            string value = "";
            int number = 100 - pos * 25;
            value = string.Format("{0}", number);
            value += " %";
            return value;
        }

        /// <summary>
        /// 风扇线控制区域点数
        /// </summary>
        public override void getFanTempControl(Int32 FanControl, ref Int32 MinSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 HighTemp, bool HW2 = false)
        {
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }
            byte Result = 0x00;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:

                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor1, 0x27);
                    // Adding 5 before dividing by 10 rounds to the nearest whole percent instead
                    // of always rounding down.
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor1, 0x2A);
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor1, 0x24);
                    break;


                case (Int32)SYSTEMINFOR.SYS_FAN1:

                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x27);
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x2A);
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x24);
                    break;

                case (Int32)SYSTEMINFOR.SYS_FAN2:

                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor3, 0x27);
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor3, 0x2A);
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor3, 0x24);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN3:

                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x27);
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x2A);
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x24);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:

                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor4, 0x27);
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor4, 0x2A);
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor4, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor4, 0x24);
                    break;
            };
        }
        /// <summary>
        /// Passes the min and max references straight to the Super I/O service for the item's bank;
        /// unknown fans leave them untouched.
        /// </summary>
        public override void getAutoFan(Int32 FanControl, ref Int32 MinSpeed, ref Int32 MaxSpeed)
        {
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((Int32)HWMonitor.HWMonitor1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((Int32)HWMonitor.HWMonitor2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((Int32)HWMonitor.HWMonitor3, ref MinSpeed, ref MaxSpeed);

                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((Int32)HWMonitor.HWMonitor2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((Int32)HWMonitor.HWMonitor4, ref MinSpeed, ref MaxSpeed);
                    break;
            };
        }
        /// <summary>
        /// Same percentage scaling as getFanTempControl, applied to the snapshot taken at
        /// construction instead of live registers.
        /// </summary>
        public override void getDefaultFanTempControl(Int32 FanControl, ref Int32 MinSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 HighTemp, bool HW2 = false)
        {
            byte Result = 0x0;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:

                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.CPU_AUTO_QUIET_FAN_SPEED_COFFIG];
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.CPU_AUTO_MAX_FAN_SPEED_COFFIG];
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.CPU_AUTO_MIN_TEMP_COFFIG];
                    HighTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.CPU_AUTO_MAX3_TEMP_COFFIG];
                    break;

                case (Int32)SYSTEMINFOR.SYS_FAN1:


                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_QUIET_FAN_SPEED_COFFIG];
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MAX_FAN_SPEED_COFFIG];
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MIN_TEMP_COFFIG];
                    HighTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MAX3_TEMP_COFFIG];
                    break;

                case (Int32)SYSTEMINFOR.SYS_FAN2:

                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN3_AUTO_QUIET_FAN_SPEED_COFFIG];
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN3_AUTO_MAX_FAN_SPEED_COFFIG];
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN3_AUTO_MIN_TEMP_COFFIG];
                    HighTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN3_AUTO_MAX3_TEMP_COFFIG];
                    break;

                case (Int32)SYSTEMINFOR.SYS_FAN3:

                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_QUIET_FAN_SPEED_COFFIG];
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MAX_FAN_SPEED_COFFIG];
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MIN_TEMP_COFFIG];
                    HighTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MAX3_TEMP_COFFIG];
                    break;

                case (Int32)SYSTEMINFOR.SYS_FAN4:

                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN1_AUTO_QUIET_FAN_SPEED_COFFIG];
                    MinSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    Result = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN1_AUTO_MAX_FAN_SPEED_COFFIG];
                    MaxSpeed = (Int32)((Result / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN1_AUTO_MIN_TEMP_COFFIG];
                    HighTemp = (byte)DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN1_AUTO_MAX3_TEMP_COFFIG];
                    break;

            }
        }

        /// <summary>
        /// Per bank the writes run in this order: mode register 0x02, the curve, register 0x35 set
        /// to 0x65, a 150 ms wait, then register 0x36 cleared. bsetFanControl is held throughout.
        /// </summary>
        public override void setFanTempControl(Int32 FanControl, Int32 MinSpeed, Int32 MaxSpeed, Int32 LowTemp, Int32 HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor1, 0x02, 0x42);
                    // LowTemp is passed for both of the first two temperature points.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((Int32)HWMonitor.HWMonitor1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor1, 0x35, 0x65);
                    // Join on the current thread acts as a 150 ms sleep between the two register
                    // writes.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor1, 0x36, 0x00);
                    break;

                case (Int32)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((Int32)HWMonitor.HWMonitor2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x36, 0x00);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((Int32)HWMonitor.HWMonitor3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor3, 0x36, 0x00);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((Int32)HWMonitor.HWMonitor2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor2, 0x36, 0x00);
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor4, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((Int32)HWMonitor.HWMonitor4, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor4, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((Int32)HWMonitor.HWMonitor4, 0x36, 0x00);
                    break;
            };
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
        /// Reports false when the upper four bits of register 0x02 are zero or when register 0x24,
        /// read as HighTemp by getFanTempControl, is below 0x28 (40); unknown fans report true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            Int32 Mode = 0;
            Int32 Off = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    Mode = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor1, 0x02);
                    Off = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor1, 0x24);
                    // Example: mode 0x40 with 0x24 = 0x3C passes both tests and returns true,
                    // while mode 0x02 returns false.
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN1:
                    Mode = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x02);
                    Off = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x24);
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                    Mode = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor3, 0x02);
                    Off = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor3, 0x24);
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                    Mode = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x02);
                    Off = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor2, 0x24);
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    Mode = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor4, 0x02);
                    Off = Class_PELRAVELSuperIOService.hw_getnFanMode((Int32)HWMonitor.HWMonitor4, 0x24);
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
            };
            return true;
        }

        /// <summary>
        /// Same test as GetFanMode against the construction-time defaults.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            Int32 Mode = 0;
            Int32 Off = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    Mode = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.CPU_AUTO_MODE_CONFIG];
                    Off = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.CPU_AUTO_MAX3_TEMP_COFFIG];
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN1:
                    Mode = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_MODE_CONFIG];
                    Off = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MAX3_TEMP_COFFIG];
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN2:
                    Mode = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN3_MODE_CONFIG];
                    Off = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN3_AUTO_MAX3_TEMP_COFFIG];
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN3:
                    Mode = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_MODE_CONFIG];
                    Off = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN2_AUTO_MAX3_TEMP_COFFIG];
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
                case (Int32)SYSTEMINFOR.SYS_FAN4:
                    Mode = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN1_MODE_CONFIG];
                    Off = DefaultValue[(Int32)CommandCenter.Class.Class_PELRAVELSuperIOService.HW_MONITOR_DEFAULT_OFFSET.SYS_FAN1_AUTO_MAX3_TEMP_COFFIG];
                    if ((Mode & 0xF0) == 0 || Off < 0x28) return false;
                    break;
            };
            return true;
        }

        /// <summary>
        /// Returns 0 for every channel, so the power-card strings below come from their fixed
        /// offsets alone.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }

        /// <summary>
        /// The reading times 8 with four decimals: 0 gives "0.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string dRet = "";
            double dValue = getPowerCardValue(pw);
            dRet = (dValue * 8).ToString("#0.0000");
            return dRet;
        }

        /// <summary>
        /// Sums three channel conversions. GetHashCode on these int-based enum members yields their
        /// values, 0x20 to 0x22. With zero readings V1 is 1, V2 is 0 and V3 is 1 - 80.832/88.9467,
        /// about 0.0912, so the text is "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double V1 = 0.0, V2 = 0.0, V3 = 0.0, V = 0.0;

            V1 = getPowerCardValue(POWERCARD.V1.GetHashCode());
            V2 = getPowerCardValue(POWERCARD.V2.GetHashCode());
            V3 = getPowerCardValue(POWERCARD.V3.GetHashCode());

            V1 = ((V1 * 8.0000) / 54.2140) + 1;
            V2 = ((V2 * 8.0000) / 52.56959);
            V3 = ((V3 * 8.0000 - 80.832) / 88.94670) + 1;

            V = V1 + V2 + V3;
            string sValue = string.Format("{0:00.00} A", V);

            return sValue;
        }

        /// <summary>
        /// Each channel current is scaled by its rail, 3.3, 5.0 and 12; with zero readings 3.3 + 0
        /// + 0.0912*12 is about 4.39, shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double V1 = 0.0, V2 = 0.0, V3 = 0.0, V = 0.0;

            V1 = getPowerCardValue(POWERCARD.V1.GetHashCode());
            V2 = getPowerCardValue(POWERCARD.V2.GetHashCode());
            V3 = getPowerCardValue(POWERCARD.V3.GetHashCode());

            V1 = (((V1 * 8.0000) / 54.2140) + 1)*3.3;
            V2 = ((V2 * 8.0000) / 52.56959)*5.0;
            V3 = (((V3 * 8.0000 - 80.832) / 88.94670) + 1)*12;

            V = V1 + V2 + V3;
            string sValue = string.Format("{0:00.00} W", V);

            return sValue;
        }
        
        /// <summary>
        /// Converts one channel and returns "00.00 W" when its reading is not positive; an unknown
        /// pw with a positive reading is shown unconverted.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double V = 0.0;

            V = getPowerCardValue(pw);

            if (V > 0)
            {
                switch(pw)
                {
                    case (Int32)POWERCARD.V1:
                        V = (((V * 8.0000) / 54.2140) + 1) * 3.3;
                        break;

                    case (Int32)POWERCARD.V2:
                        V = ((V * 8.0000) / 52.56959) * 5.0;
                        break;

                    case (Int32)POWERCARD.V3:
                        V = (((V * 8.0000 - 80.832) / 88.94670) + 1) * 12;
                        break;
                }
            }
            else
                V = 0;
            string sValue = string.Format("{0:00.00} W", V);

            return sValue;
        }

        /// <summary>
        /// GP设置和显示
        /// </summary>

        public override Int32 getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(Int32 _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 sets CPUPhase to the number in SystemInfor(PRPHASE, 8), which is "8", and the
        /// other phase items to 1; modes 1 and 2 set them all to 0. Modes 0 and 1 reapply the VTT
        /// position found at construction, and mode 2 one position lower. Other modes write
        /// nothing.
        /// </summary>
        public override void runGPMode()
        {

            switch (GPMode)
            {
                // Each phase write is skipped for items without a label, and setPhase checks the
                // label again before it dispatches.
                case 0x00:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "")
                        setPhase((Int32)SYSTEMINFOR.CPUPhase, (Int32)Convert.ToDouble(SystemInfor((Int32)SYSTEMINFOR.PRPHASE, 0x08)));
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase1Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase1Minus, 0x01);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase3Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase3Minus, 0x01);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase4Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase4Minus, 0x01);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase5Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase5Minus, 0x01);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase6Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase6Minus, 0x01);
                    if (vttVol >= 0 && vtt>=0)
                        setVol(vttVol, vtt);
                    break;
                case 0x01:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "")
                        setPhase((Int32)SYSTEMINFOR.CPUPhase, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase1Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase1Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase3Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase3Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase4Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase4Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase5Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase5Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase6Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase6Minus, 0x00);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;

                case 0x02:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "")
                        setPhase((Int32)SYSTEMINFOR.CPUPhase, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase1Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase1Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase3Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase3Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase4Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase4Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase5Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase5Minus, 0x00);
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase6Minus) != "")
                        setPhase((Int32)SYSTEMINFOR.Phase6Minus, 0x00);
                    // vtt must be at least 1 so vtt - 1 is still a valid position.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt-1);
                    break;
            }
        }

        /// <summary>
        /// 电源管理
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            //CPU Power computer
            Int32 iCurrentValue = (Int32)getIout(bHWAction);
            if (iCurrentValue > 100) iCurrentValue = 90;
            // The result is getEfficiency's percentage.
            double value = getEfficiency(bHWAction);

            Random rand = new Random();
            int num = rand.Next(1, 10);
            // num is 1 to 9 and 2 / num is integer division, so value becomes 2, 1 or 0.
            if (value < 0) value = 2 / num;

            return value;
        }
        /// <summary>
        /// One decimal with a percent sign: 5.5 gives "05.5 %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getPowerSaving());

            return value;
        }

        /// <summary>
        /// OC设置和显示
        /// </summary>
        public override void setOCMode(Int32 _mode)
        {
            OCMode = _mode;
        }

        public override Int32 getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// m_OCGenie is set to 0 just before the test, so a hardware call returns true and a cached
        /// call returns false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;

            if (bHWAction)
            {
                m_OCGenie = 0x00;
                bRet = (m_OCGenie == 0x01 ? false : true);
            }

            return bRet;
        }

        /// <summary>
        /// Phase LED设置和显示
        /// </summary>
        //get phase led
        public override bool getPhaseLED(Int32 LED, bool bHWAction = false)
        {
            bool iPhaseValue = false;

            switch (LED)
            {
                case (Int32)SYSTEMINFOR.PHASE:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PHASE) != "")
                    {
                        m_Led1 = true;
                    }
                    iPhaseValue = (m_Led1 == false);

                    break;

                case (Int32)SYSTEMINFOR.PRPHASE:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PRPHASE) != "")
                    {
                        // The GPIO bit is enabled before its output level is read back into
                        // m_Led2.
                        Class_PELRAVELSuperIOService.hw_enableGPIO((Int32)Class_PELRAVELSuperIOService.GPIO_PORT.GPIO_SET_1, (Int32)Class_PELRAVELSuperIOService.GPIO_UMASK.GPIO_SET_1_BIT_5);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO((Int32)Class_PELRAVELSuperIOService.GPIO_PORT.GPIO_SET_1, (Int32)Class_PELRAVELSuperIOService.GPIO_UMASK.GPIO_SET_1_BIT_5));
                    }

                    iPhaseValue = (m_Led2 == false);
                    break;

                case (Int32)SYSTEMINFOR.PHASE2:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PHASE2) != "")
                    {
                        m_Led3 = true;
                    }
                    iPhaseValue = (m_Led3 == false);

                    break;

                case (Int32)SYSTEMINFOR.PHASE3:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PHASE3) != "")
                    {
                        m_Led4 = true;
                    }
                    iPhaseValue = (m_Led4 == false);

                    break;

                case (Int32)SYSTEMINFOR.PHASE4:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PHASE4) != "")
                    {
                        m_Led5 = true;
                    }
                    iPhaseValue = (m_Led5 == false);

                    break;

                case (Int32)SYSTEMINFOR.PHASE5:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PHASE5) != "")
                    {
                        m_Led6 = true;
                    }
                    iPhaseValue = (m_Led6 == false);

                    break;

                case (Int32)SYSTEMINFOR.PHASE6:

                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.PHASE6) != "")
                    {
                        m_Led7 = true;
                    }
                    iPhaseValue = (m_Led7 == false);

                    break;
            }
            return iPhaseValue;
        }

        //set phase LED
        public override void setPhaseLED(Int32 LED, bool ON)
        {
            switch (LED)
            {
                case (Int32)SYSTEMINFOR.PHASE:
                    if (SystemInfor((Int32)SYSTEMINFOR.PHASE) != "")
                    {

                    }
                    break;

                case (Int32)SYSTEMINFOR.PRPHASE:
                    // ON drives the GPIO to 0 and off to 1, which getPhaseLED reads back as true
                    // and false.
                    if (SystemInfor((Int32)SYSTEMINFOR.PRPHASE) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO((Int32)Class_PELRAVELSuperIOService.GPIO_PORT.GPIO_SET_1, (Int32)Class_PELRAVELSuperIOService.GPIO_UMASK.GPIO_SET_1_BIT_5, (ON ? 0 : 1), -1, -1, -1);
                    break;

                case (Int32)SYSTEMINFOR.PHASE2:
                    if (SystemInfor((Int32)SYSTEMINFOR.PHASE2) != "")
                    {

                    }
                    break;

                case (Int32)SYSTEMINFOR.PHASE3:
                    if (SystemInfor((Int32)SYSTEMINFOR.PHASE3) != "")
                    {

                    }
                    break;

                case (Int32)SYSTEMINFOR.PHASE4:
                    if (SystemInfor((Int32)SYSTEMINFOR.PHASE4) != "")
                    {

                    }
                    break;

                case (Int32)SYSTEMINFOR.PHASE5:
                    if (SystemInfor((Int32)SYSTEMINFOR.PHASE5) != "")
                    {

                    }
                    break;

                case (Int32)SYSTEMINFOR.PHASE6:
                    if (SystemInfor((Int32)SYSTEMINFOR.PHASE6) != "")
                    {

                    }
                    break;
            }
        }


        /// <summary>
        /// Piecewise quadratic of the raw byte, truncated to int: 100 gives -13 + 88.32 + 60.623 =
        /// 135.943, so 135, and 200 uses the second curve, -116 - 24.14 + 111.63 = -28.51, so -28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double Value = 0;
            if (MOSTemp < 128)
                Value = (-0.0013) * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                Value = (-0.0029) * (MOSTemp * MOSTemp) + (-0.1207) * MOSTemp + 111.63;
            return (int)Value;
        }

        //------------------PSAgent-------------------// 
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
                
            }
            // A negative cached value is reported as 0.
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
        /// Product of getVin and getIin, each floored at 0.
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
        /// Output power over input power as a percentage.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double dEfficiency = 0.0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            dEfficiency = (pout / pin) * 100;

            // Any result above 100 is replaced by 90, and Math.Max then turns negatives into 0.
            if (dEfficiency > 100.0)
                dEfficiency = 90.0;

            return Math.Max(dEfficiency, 0);
        }

        /// <summary>
        /// Three decimals with a watt sign: 12.5 gives "12.500 W".
        /// </summary>
        public override string getPoutValue()
        {
            string value = "";
            value = string.Format("{0:00.000} W", getPout());
            return value;
        }

        public override string getEfficiencyValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getEfficiency());
            return value;
        }
        //------------------CPU Phase Switching-------------------//
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }
        /// <summary>
        /// 获取phase值
        /// </summary>
        /// <param name="sPhase">返回phase的字符串信息</param>
        /// <param name="bHWAction">是否使用实际值，false不使用</param>
        /// <returns>返回phase的值</returns>
        public override Int32 getPhase(Int32 Phase, ref string sPhase, bool bHWAction = false)
        {
            Int32 iPhaseValue = 0;
            switch (Phase)
            {
                case (Int32)SYSTEMINFOR.CPUPhase:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "") m_Phase1 = getPhase1();
                    }
                    iPhaseValue = m_Phase1;
                    // Only the low nibble is shown, so a cached 0x14 appears as "4 phase".
                    sPhase = Convert.ToString((iPhaseValue & 0x0F)) + " phase";
                    break;

                case (Int32)SYSTEMINFOR.Phase1Minus:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Phase1Minus) != "") m_Phase2 = getPhase2();
                    }
                    iPhaseValue = m_Phase2;
                    // getPhase2 gives 0 or 1, so the shift yields 0 and the text is
                    // csPhase2To6[0].
                    sPhase = csPhase2To6[iPhaseValue >> 4];
                    break;

                case (Int32)SYSTEMINFOR.Phase3Minus:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Phase3Minus) != "") m_Phase3 = getPhase3();
                    }
                    iPhaseValue = m_Phase3;
                    sPhase = csPhase2To6[iPhaseValue >> 4];
                    break;

                case (Int32)SYSTEMINFOR.Phase4Minus:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Phase4Minus) != "") m_Phase4 = getPhase4();
                    }
                    iPhaseValue = m_Phase4;
                    sPhase = csPhase2To6[iPhaseValue >> 4];
                    break;

                case (Int32)SYSTEMINFOR.Phase5Minus:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Phase5Minus) != "") m_Phase5 = getPhase5();
                    }
                    iPhaseValue = m_Phase5;
                    sPhase = csPhase2To6[iPhaseValue >> 4];
                    break;

                case (Int32)SYSTEMINFOR.Phase6Minus:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Phase6Minus) != "") m_Phase6 = getPhase6();
                    }
                    iPhaseValue = m_Phase6;
                    sPhase = csPhase2To6[iPhaseValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.SVID:
                    if (bHWAction)
                    {
                        // When the CPUPhase label is one of these two names, iPhaseValue is still
                        // 0, so the inner switch takes the 0 case and stores Auto.
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) == "CPU Phase Mode" || SystemInfor((Int32)SYSTEMINFOR.CPUPhase) == "CPU Phase")
                        {
                            Int32 v1 = iPhaseValue;
                            switch (v1)
                            {
                                //auto
                                case 0: m_svid = 0x00; sPhase = "Auto"; break;

                                //disable
                                default: m_svid = 0x02; sPhase = "Disabled"; break;
                            }
                        }
                    }
                    iPhaseValue = m_svid;
                    break;
            }
            return iPhaseValue;
        }

        /// <summary>
        /// 获取CPU phase值
        /// <returns>返回CPU phase的值</returns>
        /// </summary>
        private Int32 getPhase1()
        {
            // checkCPUAutoPhase runs on every hardware refresh, so each CPUPhase read also queries
            // uP1618.
            Int32 iValue = ((checkCPUAutoPhase() ? 0 : 1) << 4);
            Int32 iTemp = 2;
            //GPIO
            Int32 GPIO16 = (Int32)Class_PELRAVELSuperIOService.hw_getGPIO((Int32)Class_PELRAVELSuperIOService.GPIO_PORT.GPIO_GET_2, 5);
            Int32 GPIO17 = (Int32)Class_PELRAVELSuperIOService.hw_getGPIO((Int32)Class_PELRAVELSuperIOService.GPIO_PORT.GPIO_GET_2, 6);
            Int32 GPIO18 = (Int32)Class_PELRAVELSuperIOService.hw_getGPIO((Int32)Class_PELRAVELSuperIOService.GPIO_PORT.GPIO_GET_2, 7);
            iTemp = iTemp + GPIO16 + GPIO17 + GPIO18;
            return iValue + iTemp;
        }

        /// <summary>
        /// 获取1+1phase值
        /// <returns>返回phase的值</returns>
        /// </summary>

        private Int32 getPhase2()
        {
            byte Result = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            Result &= 0x01;
            
            return (Result == 1) ? 0 : 1;
        }

        /// <summary>
        /// 获取3phase值，未实现
        /// <returns>返回phase的值</returns>
        /// </summary>
        private Int32 getPhase3()
        {
            return 1;
        }

        /// <summary>
        /// 获取4phase值，未实现
        /// <returns>返回phase的值</returns>
        /// </summary>
        private Int32 getPhase4()
        {
            return 1;
        }

        /// <summary>
        /// 获取5phase值，未实现
        /// <returns>返回phase的值</returns>
        /// </summary>
        private Int32 getPhase5()
        {
            return 1;
        }

        /// <summary>
        /// 获取6phase值，未实现
        /// <returns>返回phase的值</returns>
        /// </summary>
        private Int32 getPhase6()
        {
            return 1;
        }

        /// <summary>
        /// 设置phase值
        /// </summary>
        /// <param name="PhaseNum">phase的值</param>
        public override void setPhase(Int32 Phase, Int32 PhaseNum)
        {
            switch (Phase)
            {
                case (Int32)SYSTEMINFOR.CPUPhase:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "") setPhase1(PhaseNum);
                    break;

                case (Int32)SYSTEMINFOR.Phase1Minus:
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase1Minus) != "") setPhase2(PhaseNum);
                    break;

                case (Int32)SYSTEMINFOR.Phase3Minus:
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase3Minus) != "") setPhase3(PhaseNum);
                    break;

                case (Int32)SYSTEMINFOR.Phase4Minus:
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase4Minus) != "") setPhase4(PhaseNum);
                    break;

                case (Int32)SYSTEMINFOR.Phase5Minus:
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase5Minus) != "") setPhase5(PhaseNum);
                    break;

                case (Int32)SYSTEMINFOR.Phase6Minus:
                    if (SystemInfor((Int32)SYSTEMINFOR.Phase6Minus) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// 设置CPU phase示值
        /// </summary>
        /// <param name="PhaseNum">phase的值</param>
        private void setPhase1(Int32 PhaseNum)
        {
            uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum,apsconfig);
        }

        /// <summary>
        /// 设置phase示值,furture
        /// </summary>
        /// <param name="PhaseNum">phase的值</param>
        private void setPhase2(Int32 PhaseNum)
        {

        }

        /// <summary>
        /// 设置phase3示值,furture
        /// </summary>
        /// <param name="PhaseNum">phase的值</param>
        private void setPhase3(Int32 PhaseNum)
        {

        }

        /// <summary>
        /// 设置phase4示值,furture
        /// </summary>
        /// <param name="PhaseNum">phase的值</param>
        private void setPhase4(Int32 PhaseNum)
        {

        }
        /// <summary>
        /// 设置phase5示值,furture
        /// </summary>
        /// <param name="PhaseNum">phase的值</param>
        private void setPhase5(Int32 PhaseNum)
        {

        }

        /// <summary>
        /// 设置phase6示值,furture
        /// </summary>
        /// <param name="PhaseNum">phase的值</param>
        private void setPhase6(Int32 PhaseNum)
        {

        }

        //------------------CMOS Control Area-------------------//
        public override byte getCMOSFunc(Int32 FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte Result = 0x00;
            switch (FuncType)
            {
                case (Int32)USER_SETTINGS.QFAN:
                    {
                        // QFAN is bit 5 of offset 0xEC: 0x20 gives 1.
                        Int32 Index = 0x05;
                        byte Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray bits = new BitArray(new byte[] { Value });
                        Result = (byte)(bits[Index] ? 1 : 0);
                        break;
                    }
                case (Int32)USER_SETTINGS.QFANSILENTMODE:
                    {
                        // Bit 4 of 0xEC, read through a 0/1 byte array; 0x10 gives 1.
                        Int32 Index = 0x04;
                        byte Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray bits = new BitArray(new byte[] { Value });
                        bool[] bitz = new bool[bits.Count];
                        bits.CopyTo(bitz, 0);
                        byte[] bitsasbytes = bitz.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        Result = bitsasbytes[Index];
                        break;
                    }
                case (Int32)USER_SETTINGS.MULTIPLIER:
                    {
                        // Low six bits of 0xED; setCMOSFunc sets bits 6 and 7 on write, and the
                        // mask removes them here.
                        Result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                        Result &= 0x3F;

                        string cpuname = "";
                        string cpuCdis = "";
                        string cpuLithography = "";
                        Class_MSICPUService.getCPUInfo_Name(ref cpuname, ref cpuCdis, ref cpuLithography);
                        // For a CPU whose model string from getCPUInfo_Name is 2600K, values up to
                        // 0x1B are raised to 0x1B (27).
                        if (cpuCdis.ToUpper() == "2600K")
                        {
                            if (Result <= 0x1B)
                            {
                                Result = 0x1B;
                            }
                        }

                        break;
                    }
                case (Int32)USER_SETTINGS.MEMORYMODE:
                    {
                        // The top two bits of 0xD8 index vt.PLLOverride; a value of 3 is past its
                        // three entries, so sFunc keeps the first entry. Example: 0x80 gives 2 and
                        // sFunc "Enabled".
                        Int32 shift = 0x06;
                        sFunc = vt.PLLOverride[0];
                        byte Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                        Result = (byte)(Value >> shift);
                        if (Result < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[Result];
                        break;
                    }
                case (Int32)USER_SETTINGS.LOWVOLTAGE:
                    {
                        // sFunc gets bit 1 as "1" or "0", and the result is bit 7.
                        Int32 shift = 0x07, Index = 0x01;

                        byte Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray bits = new BitArray(new byte[] { Value });
                        sFunc = (bits[Index]) ? "1" : "0";
                        Result = (byte)(bits[shift] ? 1 : 0);
                        break;
                    }
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Read-modify-writes CMOS bytes in bank 0x72; every case except QFAN and MEMORYMODE then
        /// writes 0x86 to IO port 0xB2 after the CMOS write.
        /// </summary>
        public override void setCMOSFunc(Int32 FuncType, byte ValueToSet)
        {
            byte Result;

            switch (FuncType)
            {
                case (Int32)USER_SETTINGS.QFAN:
                    {
                        // Changes bit 1 on P67 and bit 3 elsewhere, and always sets bit 2. After
                        // reversing, bitsasbytes[0] is bit 7. The eight 0/1 bytes are packed back
                        // into one byte value, and that value is what gets written.
                        Int32 Index = (SystemInfor((Int32)SYSTEMINFOR.NBMODEL).ToUpper() == "P67") ? 0x01 : 0x03, Index_A = 0x02;
                        Result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        BitArray bits = new BitArray(new byte[] { Result });
                        bool[] bitz = new bool[bits.Count];
                        bits.CopyTo(bitz, 0);
                        byte[] bitsasbytes = bitz.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        bitsasbytes[Index] = ValueToSet;
                        bitsasbytes[Index_A] = 1;
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(bitsasbytes);
                        int i = bitsasbytes.Select((b, k) => b << (BitConverter.IsLittleEndian ? 7 - k : k)).Sum();
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, i);
                        break;
                    }
                case (Int32)USER_SETTINGS.QFANSILENTMODE:
                    {
                        // Sets bit 4 to ValueToSet and bit 5 to 1. ValueToSet must be 0 or 1,
                        // since a larger byte lands in higher bits when repacked; from 0x00 with
                        // ValueToSet 1 the written byte is 0x30.
                        Int32 Index = 0x04, Index_A = 0x05;// 0~7
                        Result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray bits = new BitArray(new byte[] { Result });
                        bool[] bitz = new bool[bits.Count];
                        bits.CopyTo(bitz, 0);
                        byte[] bitsasbytes = bitz.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        bitsasbytes[Index] = ValueToSet;
                        bitsasbytes[Index_A] = 1;
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(bitsasbytes);
                        // After the reverse, element k holds bit 7 - k and is shifted back by 7 -
                        // k, so the sum rebuilds the byte; on a big-endian host the array stays
                        // unreversed and is shifted by k.
                        int i = bitsasbytes.Select((b, k) => b << (BitConverter.IsLittleEndian ? 7 - k : k)).Sum();
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, i);
                        Class_PELRAVELCommService.writeIOPort(0xB2, (byte)0x86);
                        break;
                    }
                case (Int32)USER_SETTINGS.MULTIPLIER:
                    {
                        Int32 Index_A = 7;
                        // Bits 6 and 7 are forced on: ValueToSet 40 (0x28) is written as 0xE8.
                        Int32 CPUMultiplier = (Int32)Convert.ToDouble(ValueToSet);
                        CPUMultiplier |= 1 << Index_A;
                        int Index_B = 6;
                        CPUMultiplier |= 1 << Index_B;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, CPUMultiplier);
                        Class_PELRAVELCommService.writeIOPort(0xB2, (byte)0x86);
                        break;
                    }
                case (Int32)USER_SETTINGS.MEMORYMODE:
                    {
                        Int32 shift = 6;
                        // Keeps the low six bits, puts ValueToSet in bits 6 and 7 and sets bit 0:
                        // an old 0x3C with value 2 gives 0xBD. Values above 3 spill past bit 7.
                        Result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                        Result &= 0x3F;
                        Int32 MemoryMode = (Int32)Convert.ToDouble(ValueToSet);
                        MemoryMode = (MemoryMode << shift) | Result;
                        MemoryMode |= 1;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, MemoryMode);
                        break;
                    }
                case (Int32)USER_SETTINGS.LOWVOLTAGE2:
                    {
                        Int32 Index = 0x04;
                        Result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray bits = new BitArray(new byte[] { Result });
                        // BitArray.CopyTo into an int array packs the eight bits into the low byte
                        // of tmp[0].
                        bits[Index] = true;
                        int[] tmp = new int[1];
                        bits.CopyTo(tmp, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, tmp[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, (byte)0x86);

                        break;
                    }
                case (Int32)USER_SETTINGS.LOWVOLTAGE:
                    {
                        // Bits 0 and 6 are cleared, 2 and 4 set, 1 and 5 follow ValueToSet > 0,
                        // and bits 3 and 7 are kept: from 0x00 this writes 0x36 for a positive
                        // value and 0x14 for 0.
                        Int32 Index_A = 0x00, Index = 0x01, Index_B = 0x02, shift = 0x04, Index_C = 0x05, shift_A = 0x06;
                        Result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray bits = new BitArray(new byte[] { Result });
                        bits[Index_A] = false;
                        if (ValueToSet > 0)
                        {
                            bits[Index] = true;
                        }
                        else
                        {
                            bits[Index] = false;
                        }
                        bits[Index_B] = true;
                        bits[shift] = true;
                        if (ValueToSet > 0)
                        {
                            bits[Index_C] = true;
                        }
                        else
                        {
                            bits[Index_C] = false;
                        }
                        bits[shift_A] = false;
                        int[] tmp = new int[1];
                        bits.CopyTo(tmp, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, tmp[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, (byte)0x86);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the list entry at pos for an offered item, so pos must be within that item's
        /// list. Mailbox voltages go through the setters below, where -1 (Auto) is sent as 0, and
        /// SMBus items write the code stored at the same position.
        /// </summary>
        public override void setVol(Int32 Vol, Int32 pos)
        {
            switch (Vol)
            {
                // The float at pos is passed on directly; an Auto entry of -1 reaches
                // setRingMutilper as -1.
                case (Int32)SYSTEMINFOR.RingRatio:
                    if (SystemInfor((Int32)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (Int32)SYSTEMINFOR.CPUVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUVOLTAGE) != "")
                        setSVIDVol((Int32)vt.Vol1[pos]);
                    break;

                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUCOREVOLTAGE) != "")
                        setVol1((Int32)vt.Vol2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCSAVOLTAGE) != "")
                        setRingVol((Int32)vt.Vol3[pos]);
                    break;
                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3VTTVOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;

                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCIOVOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:
                    // The GPIO call runs before the offered check, so it happens even when the
                    // SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREF) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCSAVREF5) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VCCSVREF6:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCSVREF6) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCIOVREF4) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.DDRREF5:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREF5) != "")
                        setGTVol((Int32)vt.DDRRef5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VCCIOVRFE7:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCIOVRFE7) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCSASENSEOFFSET) != "")
                        setVolOffset(0, (Int32)vt.VolOffset1[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.VCCIOSENSEOFFSET) != "")
                        setVolOffset(2, (Int32)vt.VolOffset2[pos]);
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET) != "")
                        setVolOffset(1, (Int32)vt.VolOffset3[pos]);
                    break;

                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDR3SENSEOFFSET) != "")
                        setVolOffset(3, (Int32)vt.VolOffset4[pos]);
                    break;

                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREFOFFSET) != "")
                        setVolOffset(4, (Int32)vt.VolOffset5[pos]);
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    if (SystemInfor((Int32)SYSTEMINFOR.DDRREF5OFFSET) != "")
                        setVolOffset(5, (Int32)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// 设置cpu的电压mailbox data
        /// </summary>
        /// <param name="pos">电压</param>
        private void setVol1(Int32 pos)
        {
            // Converts 1/100000 V units back to 1/1024 V steps with integer math: 120000 gives
            // 122880000/10000 = 12288, then (12288 + 5)/10 = 1229, the raw value getVCoreOffset
            // turns back into 120000. Products stay within Int32 for the list values, e.g.
            // 304000*1024 = 311296000.
            Class_MSICPUService.setMailBoxData(0x011, 0x00, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        private void setSVIDVol(Int32 Vol)
        {
            // Command 0x13 is the write counterpart of the 0x12 read in getSVIDOffset; 180000
            // becomes 1843.
            Class_MSICPUService.setMailBoxData(0x013, 0x00, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setRingVol(Int32 Vol)
        {
            // Command 0x11 with domain 2, the domain getRingOffset reads.
            Class_MSICPUService.setMailBoxData(0x011, 0x02, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(Int32 Vol)
        {
            // Command 0x11 with domain 1, the domain getGTOffset reads.
            Class_MSICPUService.setMailBoxData(0x011, 0x01, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(Int32 Vol, Int32 Offset)
        {
            // Zero is sent unchanged; 500 becomes 512000/10000 = 51, then (51 + 5)/10 = 5, which
            // getVolOffset reads back as 500.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }
        /// <summary>
        /// 系统信息
        /// </summary>
        public override String SystemInfor(Int32 info, Int32 index = 0)
        {
            String str = "";

            switch (info)
            {
                //MB Information
                case (Int32)SYSTEMINFOR.NBSTRING://NB
                    str = "Intel";
                    break;

                case (Int32)SYSTEMINFOR.NBMODEL://NB
                    str = this.sMB;
                    break;

                case (Int32)SYSTEMINFOR.CPUNB://CPUNB
                    str = "Intel";
                    break;

                case (Int32)SYSTEMINFOR.CPUNBMODEL://CPUNB
                    str = this.sMB;
                    break;

                case (Int32)SYSTEMINFOR.SBSTRING://SB
                    str = "Nuvoton";
                    break;

                case (Int32)SYSTEMINFOR.SBMODEL://SB
                    str = "NCT6779D";
                    break;

                //CPU Information
                case (Int32)SYSTEMINFOR.CPUNUMBER://CPU
                    break;

                case (Int32)SYSTEMINFOR.RingRatio://CPU
                    // Empty while the CPU mailbox is locked or when vt.RingRatio's last entry is
                    // not 80; vt.RingRatio must be non-empty when this runs.
                    str = this.CPU.LockMailBox() ? "" : (vt.RingRatio[vt.RingRatio.Count - 1] == 80.0f ? "Ring Ratio" : "");
                    break;

                case (Int32)SYSTEMINFOR.CPUPLLOC://CPU
                    str = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;

                case (Int32)SYSTEMINFOR.MEMORY_CHANNELS://Channel Memory
                    str = "1";
                    break;

                case (Int32)SYSTEMINFOR.MEMORY_DIMMAINPlANES://Dimmainpanes
                    str = "1";
                    break;

                case (Int32)SYSTEMINFOR.BCLKSTRINGVOLTAGE:
                    str = "100";
                    break;


                case (Int32)SYSTEMINFOR.CPUCLOCK:
                    // Only the Z87 variant gets the base clock label.
                    str = (sMB==Mainboard.sNBVender.GetEnumDescription(Mainboard.sNBVenderItem.sZ87))?"Base Clock (MHz)":"";
                    break;

                case (Int32)SYSTEMINFOR.MEMORY_DIMMBAINPANES://DimmbainPanes
                    str = "1";
                    break;

                case (Int32)SYSTEMINFOR.MEMORY_DIMMDAINPANES://DimmdainPanes
                    str = "1";
                    break;

                case (Int32)SYSTEMINFOR.CPUVOLTAGE:
                    // Mailbox-driven voltages are hidden while the mailbox is locked, which also
                    // keeps BuildTable from building their lists.
                    str = this.CPU.LockMailBox() ? "" : "VCCIN Voltage";
                    break;

                case (Int32)SYSTEMINFOR.CPUCOREVOLTAGE:
                    str = this.CPU.LockMailBox() ? "" : "CPU Core Voltage";
                    break;

                case (Int32)SYSTEMINFOR.VCCSAVOLTAGE:
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTVOLTAGE:
                    break;

                case (Int32)SYSTEMINFOR.DDR3VOLTAGE:
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVOLTAGE:
                    str = "DRAM Voltage";
                    break;

                case (Int32)SYSTEMINFOR.DDRVREF:
                    str = "DDR VREF";
                    break;

                case (Int32)SYSTEMINFOR.DDRREF:
                    break;

                case (Int32)SYSTEMINFOR.VCCSAVREF5:
                    break;

                case (Int32)SYSTEMINFOR.VCCSVREF6:
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVREF4:
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5:
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVRFE7:
                    break;

                case (Int32)SYSTEMINFOR.DDRREF5OFFSET:
                    break;

                case (Int32)SYSTEMINFOR.VCCSASENSEOFFSET:
                    break;

                case (Int32)SYSTEMINFOR.VCCIOSENSEOFFSET:
                    break;

                case (Int32)SYSTEMINFOR.DDR3VTTSENSEOFFSET:
                    break;

                case (Int32)SYSTEMINFOR.DDR3SENSEOFFSET:
                    break;

                case (Int32)SYSTEMINFOR.VCCIOVREF4OFFSET:
                    break;

                case (Int32)SYSTEMINFOR.VCCSVREF6OFFSET:
                    break;

                case (Int32)SYSTEMINFOR.VCCSAVREF5OFFSET:
                    break;

                case (Int32)SYSTEMINFOR.DDRREFOFFSET:
                    break;

                case (Int32)SYSTEMINFOR.Threshold:
                    break;

                //Sensor
                case (Int32)SYSTEMINFOR.GPUVOLTAGE:
                    str = "GT Voltage";
                    break;

                case (Int32)SYSTEMINFOR.GPUMEMORYVOLTAGE:
                    str = "DRAM Voltage";
                    break;

                case (Int32)SYSTEMINFOR.GPUCOREVOLTAGE:
                    str = "CPU IO Voltage";
                    break;

                case (Int32)SYSTEMINFOR.CPU33VOLTAGE:
                    break;

                case (Int32)SYSTEMINFOR.CPU5VOLTAGE:
                    str = "VCCIN Voltage";
                    break;

                case (Int32)SYSTEMINFOR.CPU12VOLTAGE:
                    break;

                case (Int32)SYSTEMINFOR.CPU_FanControl:
                    break;

                case (Int32)SYSTEMINFOR.CPU_FanControl2:
                    str = "CPU Fan";
                    break;

                case (Int32)SYSTEMINFOR.SYSFAN1:
                    str = "System Fan 1";
                    break;

                case (Int32)SYSTEMINFOR.SYSFAN2:
                    str = "System Fan 2";
                    break;

                case (Int32)SYSTEMINFOR.SYSFAN3:
                    break;

                case (Int32)SYSTEMINFOR.SYSFAN4:
                    break;

                case (Int32)SYSTEMINFOR.Phase1:
                    break;

                case (Int32)SYSTEMINFOR.Phase2:
                    break;

                case (Int32)SYSTEMINFOR.Phase3:
                    break;

                case (Int32)SYSTEMINFOR.Phase4:
                    break;

                case (Int32)SYSTEMINFOR.Phase5:
                    break;

                case (Int32)SYSTEMINFOR.Phase6:
                    break;

                case (Int32)SYSTEMINFOR.PHASE:
                    switch (index)
                    {
                        case 0x02: str = "image2\\LED\\AllD\\All_Default.bmp"; break;
                        case 0x03: str = "image2\\LED\\All\\All_Down.bmp"; break;
                        case 0x04: str = "image2\\LED\\All\\All_Over.bmp"; break;
                        case 0x05: str = "image2\\LED\\All\\All_Disable.bmp"; break;
                    }

                    break;

                case (Int32)SYSTEMINFOR.PRPHASE:
                    switch (index)
                    {
                        case 0x02:
                            // Phase1 returns an empty string in this method, so index 2 yields an
                            // empty string.
                            if (SystemInfor((Int32)SYSTEMINFOR.Phase1, index) != "") str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;

                        case 0x03:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;

                        case 0x04:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;

                        case 0x05:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;

                        case 0x06:
                            str = "630";
                            break;

                        case 0x07:
                            str = "14";
                            break;

                        // Index 8 gives "8", the phase count runGPMode applies in mode 0.
                        case 0x08:
                            str = "8";
                            break;

                        case 0x09:
                            str = "557";
                            break;

                        case 0x0A:
                            str = "15";
                            break;

                        default:
                            // Other indices are built from the Phase1 label, which is empty here,
                            // so they return an empty string.
                            str = SystemInfor((Int32)SYSTEMINFOR.Phase1, index) == "" ? "" : SystemInfor((Int32)SYSTEMINFOR.Phase1, index) + " LED";
                            break;
                    }
                    break;

                case (Int32)SYSTEMINFOR.PHASE2:
                    switch (index)
                    {
                        case 0x02: if (SystemInfor((Int32)SYSTEMINFOR.Phase2, index) != "") str = "image2\\LED\\drmos\\DrMOS LED_(default).bmp"; break;
                        case 0x03: str = "image2\\LED\\drmos\\DrMOS LED_(down).bmp"; break;
                        case 0x04: str = "image2\\LED\\drmos\\DrMOS LED_(over).bmp"; break;
                        case 0x05: str = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp"; break;
                        case 0x06: str = "458"; break;
                        case 0x07: str = "14"; break;
                        case 0x08: str = "1"; break;
                        case 0x09: str = "537"; break;
                        case 0x0A: str = "15"; break;
                        case 0x0B:
                        case 0x0C:
                        case 0x0D:
                        case 0x0E:
                        case 0x0F:
                        case 0x10:
                            break;
                        case 0x11: str = "1"; break;
                        case 0x12: str = "1"; break;
                        default:
                            str = SystemInfor((Int32)SYSTEMINFOR.Phase2, index) == "" ? "" : SystemInfor((Int32)SYSTEMINFOR.Phase2, index) + " LED";
                            break;
                    }
                    break;

                case (Int32)SYSTEMINFOR.IC:
                    switch (index)
                    {
                        case 0x06:
                            str = "686";
                            break;
                        case 0x07:
                            str = "48";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;

                case (Int32)SYSTEMINFOR.MOS1:
                    switch (index)
                    {
                        case 0x06:
                            str = "430";
                            break;
                        case 0x07:
                            str = "68";
                            break;
                        default:
                            str = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;

                case (Int32)SYSTEMINFOR.MOS3:
                    switch (index)
                    {
                        case 0x06:
                            str = "589";
                            break;
                        case 0x07:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;

                case (Int32)SYSTEMINFOR.MOS4:
                    switch (index)
                    {
                        case 0x06:
                            str = "630";
                            break;
                        case 0x07:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;

                case (Int32)SYSTEMINFOR.MOS5:
                    switch (index)
                    {
                        case 0x06:
                            str = "686";
                            break;
                        case 0x07:
                            str = "93";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;

                case (Int32)SYSTEMINFOR.MOS6:
                    break;

                case (Int32)SYSTEMINFOR.COPYRIGHT:
                    break;

                //MOTHERBOARD POSITION
                case (Int32)SYSTEMINFOR.NUMBERINFO://NB new bios
                    if (SystemInfor((Int32)SYSTEMINFOR.NBSTRING) != "") str = "1";
                    break;

                case (Int32)SYSTEMINFOR.BeepControl://NB bios
                    if (SystemInfor((Int32)SYSTEMINFOR.NBSTRING) != "") str = "1";
                    break;

                case (Int32)SYSTEMINFOR.LOCKCPU:
                    str = "1";
                    break;

                case (Int32)SYSTEMINFOR.CORE://NB LOCK CPU
                    str = "";
                    break;

                case (Int32)SYSTEMINFOR.CPUTYPE://NB Core
                    str = "CPU";
                    break;

                case (Int32)SYSTEMINFOR.SIMOTRIP://NB Simotrip
                    str = "System";
                    break;

                case (Int32)SYSTEMINFOR.DEVXNB://NB multi vol
                    str = "";
                    break;

                case (Int32)SYSTEMINFOR.CIRRUS://NB Killer
                    str = "Killer";
                    break;

                case (Int32)SYSTEMINFOR.ACFUNCTION://NB killer
                    break;

                case (Int32)SYSTEMINFOR.ACFUNCTION2://NB killer
                    break;

                case (Int32)SYSTEMINFOR.PLLOVERRIDE://BIOS Vol
                    str = "1";
                    break;

                case (Int32)SYSTEMINFOR.EZOVERCLOCK:// bios
                    break;

                case (Int32)SYSTEMINFOR.OCGENIE://NB new bios
                    break;

                case (Int32)SYSTEMINFOR.NEWFLAG://Check BIOS is New
                    if ((SystemInfor((Int32)SYSTEMINFOR.NBSTRING) != "") ? true : false)
                    {
                        // NBSTRING is always "Intel" here, so this branch runs; bit 7 of the flag
                        // byte set gives "1".
                        Byte value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        str = ((value >> 7) == 1 ? "1" : "");
                    }
                    else
                        str = "1";
                    break;

                case (Int32)SYSTEMINFOR.STDFLAG://Check BIOS is Std
                    if ((SystemInfor((Int32)SYSTEMINFOR.NBSTRING) != "") ? true : false)
                    {
                        Byte value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Bit 6 of the flag byte set gives "1", and otherwise the result is empty.
                        value &= 0x40;
                        str = ((value >> 6) == 1 ? "1" : "");
                    }
                    break;
            }
            return str;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // GetBIOS and GetBIOSB both hand slTemp to the service by reference as their working
            // list.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref  System.Collections.Generic.List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName,Title, ref HasItem, number, Question);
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

        public override void WriteBIOS()
        {

            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }

        /// <summary>
        /// Bank numbers passed to the Super I/O fan calls: the CPU fan uses HWMonitor1, SYS_FAN1
        /// and SYS_FAN3 use HWMonitor2, SYS_FAN2 uses HWMonitor3 and SYS_FAN4 uses HWMonitor4.
        /// </summary>
        internal struct HWMonitor
        {
            internal const int HWMonitor1 = 0x02;
            internal const int HWMonitor2 = 0x03;
            internal const int HWMonitor3 = 0x08;
            internal const int HWMonitor4 = 0x01;
        }
        /// <summary>
        /// Consecutive IDs from 13400000, used as FuncType by getCMOSFunc and setCMOSFunc;
        /// LOWVOLTAGE2 is 13400005.
        /// </summary>
        public enum USER_SETTINGS
        {
            QFAN = 13400000,
            QFANSILENTMODE,
            MULTIPLIER,
            MEMORYMODE,
            LOWVOLTAGE,
            LOWVOLTAGE2
        }
    }
}
