#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;

#endregion


namespace CommandCenter.MB.Z87
{
    /// <summary>
    /// All state lives in instance fields: the service objects, the tables and the cached readings.
    /// One instance therefore serves one board, and every method assumes the constructor has
    /// completed, because many of them index lists that only the constructor fills.
    /// </summary>
    class MS7823 : Mainboard
    {
        #region Constants

        #region Vol Control
        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;

        /// <summary>
        /// Divisor applied to every value getVol returns. Voltage tables use the same scale, so a
        /// table entry of 125000 comes back from getVol as 1.25 and is shown by getVolCount as
        /// 1.2500.
        /// </summary>
        const int VOLT_UNIT = 100000;
        /// <summary>
        /// Multiplier applied to each raw power-card reading before the per-rail formulas in the
        /// power-card string methods, so a raw reading of 10 becomes 80.
        /// </summary>
        const int VOLT_STEP = 8;

        #region Mainboard Voltages
        /// <summary>
        /// Limits in the same units as the voltage and offset tables, with the FSB members in the
        /// FSB table's units. IsWarningLevel and getWarningLevel compare against the Upper members
        /// and both FSB members. For example, Vol2_Upper of 130000 flags any Vol2 entry from 1.3000
        /// upward.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// An FSB table value above 103 or below 97 counts as a warning. getWarningLevel uses
            /// the positions of 97 and 103 in the FSB table as the safe index range when both
            /// values are present.
            /// </summary>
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
            /// <summary>
            /// IsWarningLevel checks CPU core and SA offsets against this limit. The offset tables
            /// step by 500, so the limit of 5000 is first reached at table index 10.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,
            /// <summary>
            /// The GT offset limit of 10000 is first reached at offset-table index 20.
            /// </summary>
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,
            /// <summary>
            /// The CPU IO, DRAM VREF and DRAM VTT offsets share the VolOffset4 limit of 20000,
            /// which is first reached at offset-table index 40.
            /// </summary>
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0
        }
        #endregion

        #endregion

        #region Device I2C slave addresses
        /// <summary>
        /// Bus address and port numbers per device. Members that share a number are aliases of one
        /// enum value. Of these, only CPU_PHASE is referenced in this class: it is the address
        /// given to the uP1618 helper for auto-phase checks and phase writes.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 255,
            VOL1_PORT = 255,        
            VOL2_SLV = 255,
            VOL2_PORT = 255,
            VOL3_SLV = 255,
            VOL3_PORT = 255,
            VOL4_SLV = 32,
            VOL4_PORT = 1,
            VOL5_SLV = 32,
            VOL5_PORT = 2,
            VOL6_SLV = 38,
            VOL6_PORT = 1,
            REFVOL1_SLV = 38,
            REFVOL1_PORT = 2,
            REFVOL2_SLV = 38,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 40,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 138,
            REFVOL5_PORT = 255,

            REFVOL6_SLV = 255,
            REFVOL6_PORT = 255,

            CPU_PHASE = 138,
            POWER_METER = 180,
            POWERGEN = 0,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        #endregion
        #endregion


        #region Variables

        #region Instance Variables
        /// <summary>
        /// The constructor creates each service object once and every method shares it.
        /// Construction order matters because the CPU object, the DDR helper and the phase helper
        /// take earlier services as arguments.
        /// </summary>
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class_MSISMBService Class_MSISMBService = null;
        Class_PELRAVELClockService Class_PELRAVELClockService = null;  
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class_MSICPUService Class_MSICPUService = null;
        Class_MSIWMIService Cass_MSIWMIService = null;
        Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// DDR timing helper built from the comm, SMBus, Super I/O and BIOS-data services. Its
        /// timing ranges are built only when DelayLoading runs, not in the constructor.
        /// </summary>
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU object that buildTable asks to fill the GPU ratio, ring ratio, multiplier and FSB
        /// tables. It is created before the table loop for that reason.
        /// </summary>
        CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper built on the SMBus and Super I/O services. checkCPUAutoPhase and setPhase1
        /// pass it the CPU_PHASE address and the apsconfig bytes.
        /// </summary>
        CommandCenter.UPI.uP1618 uP1618 = null;
        #endregion

        #region Volt related

        #region Vol Table

        /// <summary>
        /// Cached settable voltages in table units, where 100000 is one displayed unit. getVol
        /// updates one only when bHWAction is true and the item has a label, and then replaces it
        /// with the matching table entry, so the cache always holds a value that exists in the
        /// table.
        /// </summary>
        long m_Vol1 = 0;
        long m_Vol2 = 0;
        long m_Vol3 = 0;
        long m_Vol4 = 0;
        long m_Vol5 = 0;
        long m_Vol6 = 0;
        /// <summary>
        /// In order, m_RefVol1 to m_RefVol6 cache DRAM voltage, DRAM VTT, DRAM VREF CA, DRAM VREF
        /// DQ, GT voltage and GT VTT ref, as getVol assigns them.
        /// </summary>
        long m_RefVol1 = 0;
        long m_RefVol2 = 0;
        long m_RefVol3 = 0;
        long m_RefVol4 = 0;
        long m_RefVol5 = 0;
        long m_RefVol6 = 0;
        /// <summary>
        /// In order, m_VolOffset1 to m_VolOffset6 cache the CPU core, CPU SA, GT, CPU IO, DRAM VREF
        /// and DRAM VTT offsets. getVol reads each through getVolOffset with index 0, 2, 1, 3, 4
        /// and 5.
        /// </summary>
        long m_VolOffset1 = 0;
        long m_VolOffset2 = 0;
        long m_VolOffset3 = 0;
        long m_VolOffset4 = 0;
        long m_VolOffset5 = 0;
        long m_VolOffset6 = 0;

        /// <summary>
        /// Stored already multiplied by VOLT_UNIT, so getVol's final division leaves ratio × base
        /// clock / 2.
        /// </summary>
        float m_GPUFrequency = 0;


        /// <summary>
        /// Rail readings: the Super I/O value divided by 1000, then scaled per rail by ×1, ×2, ×5
        /// or ×11 in the get...SensorVolt methods.
        /// </summary>
        float m_CPUSensorVolt = 0;
        float m_33SensorVolt = 0;
        float m_5SensorVolt = 0;
        float m_12SensorVolt = 0;

        /// <summary>
        /// Raw sensor readings, two of them doubled, kept for getVol. getVol multiplies them by 100
        /// and then divides by VOLT_UNIT, which is a net division by 1000.
        /// </summary>
        float m_HWVol1 = 0;
        float m_HWVol2 = 0;
        float m_HWVol3 = 0;
        float m_HWVol4 = 0;
        float m_HWVol5 = 0;
        float m_HWVol6 = 0;
        float m_HWVol7 = 0;

        float m_GPUSensorVolt = 0;

        #endregion

        #region LED

        /// <summary>
        /// Cached phase-LED states. getPhaseLED returns the negation of these flags rather than the
        /// flags themselves.
        /// </summary>
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;

        #endregion
        #endregion
        #region Temperature

        /// <summary>
        /// Multiplier caches. m_RingMutilper is shared by getRingsetMutilper and getRingMutilper,
        /// and m_CPUMutilper by getCPUMutilper and getCPUsetMutilper. A read with bHWAction false
        /// returns whichever value was refreshed last.
        /// </summary>
        float m_GTMutilper = 0;

        float m_RingMutilper = 0;

        float m_CPUMutilper = 0;

        int m_OCGenie = 0;

        /// <summary>
        /// Core and thread counts recorded by getCPUCoreAndThreadNumber. The core temperature,
        /// turbo ratio and per-core ratio calls pass m_CoreNo, which stays 0 until that method has
        /// run.
        /// </summary>
        int m_CoreNo = 0;
        int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures and fan speeds. They are returned as they stand when bHWAction is
        /// false or when the item's hardware read is skipped.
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
        int m_CPUFan = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;

        string bios = "";

        /// <summary>
        /// The board name is stored first because SystemInfor, which the constructor calls for the
        /// DDR helper and the table builds, derives the chipset label from it.
        /// </summary>
        public MS7823(string _sMB)
        {
            sMB = _sMB;
            // Picks the chipset string by substring search of the board name. The first of the two
            // tested names that is found wins, and the third string is used when neither appears.
            // SystemInfor(CHIPSET) repeats exactly this choice, so both always agree.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", sMB.IndexOf("H87") != -1 ? "H87" : sMB.IndexOf("Z87") != -1 ? "Z87" : "B85", 0, 0, 1, 0, 0, 0x5C, 0x5A, 4);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();

            // Must exist before the parallel table loop below, because buildTable calls it for the
            // GPU ratio, ring ratio, multiplier and FSB tables.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // Created after the services it wraps. The chipset argument comes from SystemInfor,
            // which relies on the board name stored above.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService,
                Class_MSISMBService,
                Class_PELRAVELSuperIOService,
                Class_MSIBIOSDataService,
                SystemInfor((int)SYSTEMINFOR.CHIPSET, 0),
                4,
                false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Casts each index from 0 to 60 to SYSTEMINFOR, logs it and passes it to buildTable on
            // the thread pool. Each buildTable case adds to a different list, so no two indices
            // fill the same list. Parallel.For returns only after every index has finished, so the
            // VTT scan below sees complete tables.
            System.Threading.Tasks.Parallel.For(0, 61, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Scans items 7 to 12 for one whose label contains VTT. getVol's pos1 output, the
            // item's current table index, goes into vtt, and the item number goes into vttVol; if
            // several match, the last one wins. runGPMode later writes back vtt or vtt − 1 through
            // setVol. With no match, both stay -1 and runGPMode skips the VTT step.
            for (int i = 7; i <= 12; ++i)
            {
                if (SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // Fills the phase byte lists after the tables. apsconfig is what checkCPUAutoPhase and
            // setPhase1 hand to the phase helper.
            buildPhaseLimit();
            buildPhaseConfig();

            // Loads the Super I/O default register values into DefaultValue. The default fan
            // getters read it at fixed indices up to 0x30, so it must hold at least 49 entries for
            // them to work.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

              
        #endregion
       

        #region M_Temp

        /// <summary>
        /// Cached phase words from getPhase. For the CPU phase, bits from 4 upward carry the auto
        /// flag and the low nibble carries the phase count.
        /// </summary>
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        double m_Iin = 0;
        double m_Iout = 0;
        double m_Vin = 0;
        double m_Vout = 0;

        #endregion

        #region MISC

        int m_svid = 0;
        /// <summary>
        /// GPMode selects the branch that runGPMode runs (0, 1 or 2). OCMode is only stored and
        /// returned.
        /// </summary>
        int GPMode = 0;
        int OCMode = 0;
        /// <summary>
        /// vtt is a table index and vttVol an item number, both found by the constructor's VTT
        /// scan. -1 means no VTT item was found.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;
        /// <summary>
        /// Option lists that getVolCount copies out: fan thresholds, fan-control percentages, the
        /// CPU phase choices and the choices shared by the other phase items.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists for the phase helper. apsconfig is sent on every auto-phase check and every
        /// CPU phase write.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        #endregion
        #endregion


        #region Object Variables

        /// <summary>
        /// Per-fan limits. The list stays empty until initFanLimit adds its entries, and
        /// getFanLimit and setFanLimit index it directly.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Super I/O defaults loaded at the end of the constructor. The default fan methods read
        /// them at fixed positions.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list, cleared and refilled from the CPU service whenever a current core ratio or
        /// core frequency read fails.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to the BIOS-data service by both GetBIOS and GetBIOSB, so both calls
        /// share one list.
        /// </summary>
        List<string> slTemp = new List<string>();
        int MBID = 0;
        int MBVER = 0;
        string sMB = "";
        #endregion


        /// <summary>
        /// Builds the DDR helper's timing ranges here instead of in the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores the board id and version. The version defaults to 1 when the caller omits it.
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

        #region Build Table

        private void buildPhaseLimit()
        {
            // Five fixed bytes in descending order.
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        private void buildPhaseConfig()
        {
            // Three fixed bytes, sent to the phase helper with every auto-phase check and CPU
            // phase write.
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        #region FanLimit Table

        /// <summary>
        /// Appends five entries of 1000, one for each fan index from 0 to 4. Each call appends
        /// again, so calling it twice leaves ten entries.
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
        /// fanid must be below the list's count, otherwise List indexing throws
        /// ArgumentOutOfRangeException, so initFanLimit must have run first.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            // Replaces the entry in place. The same index rule as getFanLimit applies.
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region Setting Table
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Timing ids 81 and 0 go to the DDR timing helper, and every other id goes to the DDR
            // service. Both fill csItem and bDIMM by reference.
            switch (Timing)
            {
                case 81:
                case 0:
                    ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
                    break;
                default:
                    Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
                    break;
            }
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string result = "";
            // Reads the value through the helper's getHaswellTimingValue and returns its ToString
            // text, using the channel given by the caller.
            result = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return result;
        }

        public override void SetChannel(int iChannel)
        {
            // Selects the channel inside the DDR helper. Later helper calls that take no channel
            // argument use this channel.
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
        #endregion

        /// <summary>
        /// Returns the DRAM frequency truncated to int and passes the raw ratio out through ratio.
        /// blck scales the result linearly.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int data = 0;

            // Reads one register value from a fixed memory-mapped address through the comm
            // service.
            data = Class_PELRAVELCommService.readMemory((uint)(0xFED15E00));

            // Bit 4 chooses which ratio step applies, and the low four bits are the ratio that is
            // returned through ratio.
            int stateful = (data & 0x10) >> 4;
            data &= 0xf;
            ratio = data;

            // With bit 4 clear, each ratio unit is worth 2 × 13333 / 10000 base clocks; with it
            // set, exactly 2. For example, ratio 8 with blck 100 gives (8 × 26666 + 5) × 100 /
            // 10000 = 2133.33, which truncates to 2133, or 8 × 2 × 100 = 1600 when bit 4 is set.
            if (stateful == 0)
                data = (int)Convert.ToDouble((data * 2 * 13333 + 5) * blck / 10000);
            else
                data = (int)Convert.ToDouble(data * 2 * 10000 * blck / 10000);
            return data;
        }

        public override int getCPUCoreFreq()
        {
            int result = 0;

            // Truncates the clock and the cached multiplier to int before multiplying, so 99.8 and
            // 40.0 give 99 × 40 = 3960. getCPUClock reads the clock service on every call, but the
            // multiplier comes from the cache. getCPUMutilper(true) or getCPUsetMutilper(true)
            // must therefore have run, or the product is 0.
            result = (int)getCPUClock(false) * (int)getCPUMutilper(false);

            return result;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Refreshes the shared m_CPUMutilper only on request. getCPUsetMutilper writes the
            // same field, so a cached read returns whichever call refreshed it last.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // m_RingMutilper is shared with getRingMutilper, so a refresh here replaces what that
            // method stored.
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
        /// With bHWAction, writes a command word to MSR 0x150, reads the MSR back, and keeps the
        /// low 8 bits of readMSR's return value as the GT multiplier. For example, a return value
        /// of 0x00000122 gives 0x22, which is 34. Without bHWAction, the cached value is returned.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 low = 0x00;
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                UInt32 high = Class_PELRAVELCommService.readMSR(0x150, ref low);
                m_GTMutilper = (high & 255);
            }

            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float result = 0;
            // Defaults are fetched from the CPU service by key name. The CPU and ring defaults use
            // the keys GetCPUsetMutilper and GetRingsetMutilper.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref result);
            return result;
        }
        public override float getDefaultRingMutilper()
        {
            float result = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref result);
            return result;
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
            float result = 0;
            // Keyed lookup of the mailbox CPU ratio default, returned as a float.
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref result);

            return result;
        }

        /// <summary>
        /// Refreshes the core count first and then appends one default ratio limit per core, looked
        /// up with 1-based keys such as Core1Raiolimit and Core2Raiolimit. value is not cleared, so
        /// the entries are added after whatever the caller passed in.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float tmp = 0;
            int core = 0;
            int thread = 0;

            getCPUCoreAndThreadNumber(ref core, ref thread, false);

            for (int i = 0; i < core; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref tmp);

                value.Add(tmp);
            }
        }

        /// <summary>
        /// Queries the CPU service on every call whatever bHWAction says, and records both counts
        /// for the per-core calls that read m_CoreNo.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            // Passes the cached core count, which is still 0 if getCPUCoreAndThreadNumber has not
            // run.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Fills TurboRatioLimit by reference for m_CoreNo cores, forwards bHWAction, and returns
        /// the maximum turbo ratio as a uint. bIsP67 is not passed on.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int result = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref result, ref TurboRatioLimit, bHWAction);
            return (uint)result;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Fills the caller's list with default turbo ratios for m_CoreNo cores.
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
        /// Uses the clock service's per-core ratios when its list is usable. Otherwise it refreshes
        /// TurboRatio from hardware and returns leading entries of that list, picked by comparing
        /// iCoreNo with each position. For example, iCoreNo 4 with at most five turbo entries
        /// yields TurboRatio[0] to [3]. Any position that is picked must exist in TurboRatio, or
        /// List indexing throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> result = new List<double>();

            result = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // An empty list or a negative first entry is treated as a failed read and triggers the
            // fallback.
            if (result.Count == 0 || result[0] < 0)
            {
                result.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    result.Add(TurboRatio[0]);

                if (iCoreNo > 1)
                    result.Add(TurboRatio[1]);

                if (iCoreNo > 2)
                    result.Add(TurboRatio[2]);

                if (iCoreNo > 3)
                    result.Add(TurboRatio[3]);

                if (iCoreNo > 4)
                    result.Add(TurboRatio[4]);

                if (TurboRatio.Count > 5)
                    result.Add(TurboRatio[5]);

                if (iCoreNo > 6)
                    result.Add(TurboRatio[6]);

                if (iCoreNo > 7)
                    result.Add(TurboRatio[7]);
            }

            return result;
        }

        /// <summary>
        /// Uses the same fallback as GetCurrentCoreRatio, but multiplies each turbo ratio by a
        /// fresh getCPUClock read, so ratio 39 at clock 100 gives 3900. The flag passed to
        /// getCPUClock makes no difference, since it reads the clock every time.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> result = new List<double>();

            result = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (result.Count == 0 || result[0] < 0)
            {
                result.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    result.Add(TurboRatio[0] * getCPUClock(true));

                if (iCoreNo > 1)
                    result.Add(TurboRatio[1] * getCPUClock(false));

                if (iCoreNo > 2)
                    result.Add(TurboRatio[2] * getCPUClock(false));

                if (iCoreNo > 3)
                    result.Add(TurboRatio[3] * getCPUClock(false));

                if (iCoreNo > 4)
                    result.Add(TurboRatio[4] * getCPUClock(false));

                if (TurboRatio.Count > 5)
                    result.Add(TurboRatio[5] * getCPUClock(false));

                if (iCoreNo > 6)
                    result.Add(TurboRatio[6] * getCPUClock(false));

                if (iCoreNo > 7)
                    result.Add(TurboRatio[7] * getCPUClock(false));
            }

            return result;
        }
        #region Volt related

        public override long checkOVSwitch()
        {
            return 0;
        }

        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Decodes the core voltage from the CPU service's mailbox reading, in 1/1024 steps, into
        /// table units. It reads command 0x10 with second argument 0.
        /// </summary>
        public override long getVCoreOffset()
        {
            long result = 0;
            int tmp = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0, ref tmp);

            // A reading of 0 becomes -1, which matches the Auto entry at the head of the Vol2
            // table. Other readings are clamped to the range 819 to 1843.
            if (tmp == 0)
                result = -1;
            else if (tmp < 819)
                result = 819;
            else if (tmp > 1843)
                result = 1843;
            else
                result = tmp;

            // Converts 1/1024 steps to table units: d = raw / 1024, then (d × 10000 + 5) / 10
            // truncated, then × 100 on return. For example, 1024 gives 1.0, then 1000, then 100000
            // (1.0000). 819 gives 80000 and 1843 gives 180000, so the clamp keeps the result
            // between 80000 and 180000.
            if (result >= 0)
            {
                double d = Convert.ToDouble(result) / 1024;
                result = (int)((d * 10000 + 5) / 10);
            }

            // -1 is returned without scaling so that it still matches the Auto entry.
            return (result >= 0 ? result * 100 : result);
        }


        public override long getSVIDMaxVol()
        {
            // Returns exactly what getSVIDOffset returns.
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads command 0x12. Readings below 1229, including 0, become 1843, and readings above
        /// 3112 become 3112. The same 1/1024 conversion as getVCoreOffset follows: 1843 gives
        /// 180000, 1229 gives 120000 and 3112 gives 303900. All results are multiples of 100 inside
        /// the Vol1 table's range of 120000 to 304000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long result = 0;
            int tmp = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0, ref tmp);

            if (tmp < 1229)
                result = 1843;
            else if (tmp > 3112)
                result = 3112;
            else
                result = tmp;

            double d = Convert.ToDouble(result) / 1024;
            result = (int)((d * 10000 + 5) / 10);

            return result * 100;

        }

        /// <summary>
        /// Same decoding as getVCoreOffset, but with second argument 2. A reading of 0 gives -1,
        /// and other readings are clamped to 819..1843 and converted, so 1229 gives 120000.
        /// </summary>
        public override long getRingOffset()
        {
            long result = 0;
            int tmp = 0;

            Class_MSICPUService.getMailBoxData(0x10, 2, ref tmp);

            if (tmp == 0)
                result = -1;
            else if (tmp < 819)
                result = 819;
            else if (tmp > 1843)
                result = 1843;
            else
                result = tmp;
            if (result >= 0)
            {
                double d = Convert.ToDouble(result) / 1024;
                result = (int)((d * 10000 + 5) / 10);
            }

            return (result >= 0 ? result * 100 : result);
        }

        /// <summary>
        /// Same decoding with second argument 1. getVol stores the result as the GT voltage and
        /// matches it against the DDRRef5 table.
        /// </summary>
        public override long getGTOffset()
        {
            long result = 0;
            int tmp = 0;

            Class_MSICPUService.getMailBoxData(0x10, 1, ref tmp);

            if (tmp == 0)
                result = -1;
            else if (tmp < 819)
                result = 819;
            else if (tmp > 1843)
                result = 1843;
            else
                result = tmp;

            if (result >= 0)
            {
                double d = Convert.ToDouble(result) / 1024;
                result = (int)((d * 10000 + 5) / 10);
            }
            return (result >= 0 ? result * 100 : result);
        }

        /// <summary>
        /// Converts the service's offset reading from 1/1024 steps to table units. For example, 10
        /// gives 0.00977, then (97.66 + 5) / 10 = 10, then 1000, which is offset-table index 2;
        /// setVolOffset maps 1000 back to 10. A negative reading skips the conversion and is only
        /// multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long result = 0;
            int tmp = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref tmp);
            result = tmp;

            if (result >= 0)
            {
                double d = Convert.ToDouble(result) / 1024;
                result = (int)((d * 10000 + 5) / 10);
            }

            return (result * 100);
        }
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// Each temperature is cached per sensor and refreshed only when bHWAction is true and the
        /// sensor has a label. The raw CPU temperature and Tjmax cases ask the CPU service on every
        /// call. The NB sensor and unknown ids return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;

            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU_TEMPERATURE_SENSOR:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_TEMPERATURE_SENSOR, 0) != "")
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE_SENSOR:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEM_TEMPERATURE_SENSOR, 0) != "")
                        {
                            int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            // Readings of 0xff or higher are discarded and the previous system
                            // temperature is kept.
                            m_SYSTemp = temp < 0xff ? temp : m_SYSTemp;
                        }
                    result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.NB_TEMPERATURE_SENSOR:
                    result = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPU_TEMPERATURE_TJMAX:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.DRMOS1_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS1_TEMPERATURE, 0) != "")
                            m_MOSTemp1 = 20;
                    result = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.DRMOS2_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS2_TEMPERATURE, 0) != "")
                            m_MOSTemp2 = 25;
                    result = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.DRMOS3_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS3_TEMPERATURE, 0) != "")
                            m_MOSTemp3 = 30;
                    result = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.DRMOS4_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS4_TEMPERATURE, 0) != "")
                            m_MOSTemp4 = 35;
                    result = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.DRMOS5_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS5_TEMPERATURE, 0) != "")
                            m_MOSTemp5 = 40;
                    result = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.DRMOS6_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS6_TEMPERATURE, 0) != "")
                            m_MOSTemp6 = 45;
                    result = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.DRMOS7_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS7_TEMPERATURE, 0) != "")
                            m_MOSTemp7 = 50;
                    result = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.DRMOS8_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS8_TEMPERATURE, 0) != "")
                            m_MOSTemp8 = 55;
                    result = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.DRMOS9_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS9_TEMPERATURE, 0) != "")
                            m_MOSTemp9 = 60;
                    result = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.DRMOS10_TEMPERATURE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS10_TEMPERATURE, 0) != "")
                            m_MOSTemp10 = 65;
                    result = m_MOSTemp10;
                    break;
                    

                default:
                    break;
            }

            return result;
        }

        /// <returns>How many items</returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem and rebuilds it with display strings in table order, so a position in
            // the list equals the table index that getVol reports and setVol takes.
            csItem.Clear();
            int result = 0;
            string result1;

            // For PLL override, fan threshold, the phase items and the fan controls, result is
            // never assigned, so the method returns 0 while csItem holds the entries.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    result = vt.GPURatio.Count();

                    for (int i = 0; i < result; i++)
                    {
                        // GPU ratio, multiplier and FSB values are shown with one decimal, so 24
                        // becomes "24.0".
                        result1 = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:

                    result = vt.RingRatio.Count();

                    for (int i = 0; i < result; i++)
                    {
                        // -1 shows as Auto. getVol uses that entry when the ring multiplier reads
                        // 0 or 80.
                        if (vt.RingRatio[i] == -1)
                            result1 = "Auto";
                        else
                            result1 = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, result1);
                    }
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:

                    result = vt.Multiplier.Count();

                    for (int i = 0; i < result; i++)
                    {
                        result1 = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.FSB:

                    result = vt.FSB.Count();

                    for (int i = 0; i < result; i++)
                    {
                        result1 = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, result1);
                    }
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL1:
                    result = vt.Vol1.Count();
                    for (int i = 0; i < result; i++)
                    {
                        // Voltage entries are divided by 100000 and shown with four decimals, so
                        // 125000 becomes "1.2500". The -1 head entry of the Vol1 to Vol3 lists is
                        // shown as Auto.
                        if (vt.Vol1[i] == -1)
                            result1 = "Auto";
                        else
                            result1 = string.Format("{0:0.0000}", vt.Vol1[i] / 100000d);
                        csItem.Insert(i, result1);
                    }
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL2:
                    result = vt.Vol2.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            result1 = "Auto";
                        else
                            result1 = string.Format("{0:0.0000}", vt.Vol2[i] / 100000d);
                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL3:
                    result = vt.Vol3.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            result1 = "Auto";
                        else
                            result1 = string.Format("{0:0.0000}", vt.Vol3[i] / 100000d);
                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL4:
                    result = vt.Vol4.Count();
                    for (int i = 0; i < result; i++)
                    {
                        // The Vol4, Vol5 and Vol6 builders add no -1 entry, so these cases format
                        // every entry as a number.
                        result1 = string.Format("{0:0.0000}", vt.Vol4[i] / 100000d);
                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL5:
                    result = vt.Vol5.Count();
                    for (int i = 0; i < result; i++)
                    {
                        result1 = string.Format("{0:0.0000}", vt.Vol5[i] / 100000d);
                        csItem.Insert(i, result1);
                    }
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL6:
                    result = vt.Vol6.Count();
                    for (int i = 0; i < result; i++)
                    {
                        result1 = string.Format("{0:0.0000}", vt.Vol6[i] / 100000d);
                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_VTT:
                case (int)SYSTEMINFOR.DRAM_VREF_CA:
                case (int)SYSTEMINFOR.DRAM_VREF_DQ:
                case (int)SYSTEMINFOR.GT_VTT_REF:
                    // All five DRAM and GT reference items share the DDRRef list, so they offer
                    // the same choices in the same order.
                    result = vt.DDRRef.Count();
                    for (int i = 0; i < result; i++)
                    {
                        result1 = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    result = vt.DDRRef5.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            result1 = "Auto";
                        else
                            result1 = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000d);

                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                case (int)SYSTEMINFOR.GT_OFFSET:
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:
                    // All six offset items display the VolOffset1 list. The six offset builders
                    // produce identical lists (0 to 495000 in steps of 500), so each position also
                    // matches the offset table that setVol indexes for the item.
                    result = vt.VolOffset1.Count();
                    for (int i = 0; i < result; i++)
                    {
                        result1 = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000d);

                        csItem.Insert(i, result1);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE:
                    // The CPU phase uses csPhase1. The other five phase items share csPhase2To6,
                    // which buildTable fills only under VGT_PHASE.
                    for (int i = 0; i < csPhase1.Count(); ++i)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.VGT_PHASE:
                case (int)SYSTEMINFOR.VCz_PHASE:
                case (int)SYSTEMINFOR.VSA_PHASE:
                case (int)SYSTEMINFOR.VIO_PHASE:
                case (int)SYSTEMINFOR.DRAM_PHASE:
                    for (int i = 0; i < csPhase2To6.Count(); ++i)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    // All five fan-control items share csFanCtl, which buildTable fills only under
                    // CPU_FAN_CONTROL. Its positions are the pos values that setFanControl
                    // accepts.
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return result;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double result = 0;

            // Reads the clock service on every call; bHWAction is not consulted.
            result = Class_PELRAVELClockService.GetClockValue();

            return result;
        }

        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // Forwards the ratio and SetByBios flag to the CPU service. The cached m_CPUMutilper
            // stays unchanged until the next refreshing read.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Applies the per-core ratios for m_CoreNo cores, so getCPUCoreAndThreadNumber must
            // have run first or the count passed is 0.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Reads mailbox data through MSR 0x150 using one command word, clears the low 8 bits of
        /// the returned value, and writes it back with the companion command word. For example,
        /// 0x12345628 becomes 0x12345600.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 result = 0;
            UInt32 low = 0x00;
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);
            result = Class_PELRAVELCommService.readMSR(0x150, ref low);
            result &= Convert.ToUInt32(0xffffff00);
            Class_PELRAVELCommService.writeMSR(0x150, result, 0x80000011);
        }


        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Writes per-core ratio limits for m_CoreNo cores, with the same core-count
            // precondition as setCoreCPUMutilper.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {            
                // While a fan write holds bsetFanControl, the hardware read is skipped and the
                // cached speed is returned. Readings of 0x4444 or above are discarded, so the
                // cache keeps its last accepted value.
                if (!bsetFanControl)
                {
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_FAN_CONTROL, 0) != "")
                        {
                            int temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                            if (temp < 0x4444)
                                m_CPUFan = temp;
                        }
                }
            

            return m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            // Same guard and rejection rule as getCPUFan, reading source 0xc4.
            if (!bsetFanControl)
            {
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SYS_FAN_CONTROL1, 0) != "")
                        {
                            int temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                            if (temp < 0x4444)
                                m_SYSFan1 = temp;
                        }
            }

            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SYS_FAN_CONTROL2, 0) != "")
                        {
                            int temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
                            if (temp < 0x4444)
                                m_SYSFan2 = temp;
                        }
            }

            return m_SYSFan2;
        }



        public override int getSYSFan3(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                    // Reads the same 0xc4 source as getSYSFan1. Throughout this class,
                    // SYS_FAN_CONTROL3 maps to the same fan bank and default indices as
                    // SYS_FAN_CONTROL1, but its label is empty, so this read does not run.
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SYS_FAN_CONTROL3, 0) != "")
                        {
                            int temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                            if (temp < 0x4444)
                                m_SYSFan3 = temp;
                        }
            }

            return m_SYSFan3;


        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            // Does not check bsetFanControl and caches the raw reading. Values above 0x4444 are
            // reported as 0 but stay in m_SYSFan4, while 0x4444 itself passes through.
            if (bHWAction)
                if (SystemInfor((int)SYSTEMINFOR.SYS_FAN_CONTROL4, 0) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }


        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the item's value divided by VOLT_UNIT and reports its table index through pos1.
        /// pos1 starts at 0 and changes only when a hardware read happens. Voltage items return
        /// table units / 100000, so 125000 gives 1.25. Ratio items return pos1 / 100000, so for
        /// them the useful output is pos1. Unknown items return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float result = 0;
            byte result1 = 0;
            int result2;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY, 0) != "")
                        {
                            result2 = 0;

                            // The GPU ratio comes from a memory-mapped register. The base clock
                            // falls back to 100 when a clock read returns 0, and otherwise a
                            // second clock read is used.
                            result2 = Class_PELRAVELCommService.readMemory((uint)(0xFED15949));

                            double dBase = getCPUClock(true) == 0 ? 100 : (double)getCPUClock(false);

                            // Stored already multiplied by VOLT_UNIT, so the final division leaves
                            // ratio × base / 2. For example, 24 × 100 / 2 = 1200.
                            m_GPUFrequency = result2 * (float)(dBase / 2) * VOLT_UNIT;
                        }
                    }
                    result = m_GPUFrequency;
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY, 0) != "")
                        {
                            result2 = 0;
                            result2 = Class_PELRAVELCommService.readMemory((uint)(0xFED15949));

                            // pos1 becomes -1 when the register value is not in the GPU ratio
                            // table.
                            pos1 = vt.GPURatio.IndexOf(result2);
                        }
                    }
                    result = pos1;
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RING_RATIO, 0) != "")
                        {
                            float tmp = getRingsetMutilper(true);
                            // A ring multiplier of 0 or 80 maps to -1, the Auto entry, before the
                            // position lookup.
                            float setRingRatio = tmp == 0 || tmp == 80 ? -1 : tmp;

                            pos1 = vt.RingRatio.IndexOf(setRingRatio);

                        }
                    }
                    result = pos1;
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL1:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL1, 0) != "")
                        {
                            m_Vol1 = getSVIDOffset();
                            pos1 = 0;

                            // Snaps the reading to the nearest Vol1 entry by sorting on absolute
                            // difference. OrderBy is stable, so the earlier entry wins a tie.
                            // getSVIDOffset only produces multiples of 100 inside the table, so
                            // the match is exact, and 180000 lands on index 600.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // The bounds check guards against a -1 from IndexOf. The snapped table
                            // entry then replaces the raw value in the cache.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL2, 0) != "")
                        {
                            // VID plus offset, where getVCoreVID returns 0. An offset of -1 (a raw
                            // 0) snaps to the Auto entry at index 0, and 100000 snaps to index
                            // 201, which is one more than its step count because of the Auto head
                            // entry.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = 0;

                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL3, 0) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = 0;

                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL4, 0) != "")
                        {
                            // Reads one byte over SMBus and folds 0x40 into 0. It then looks the
                            // byte up in the SMB-value list and takes the value at the same index
                            // in the parallel Vol4 list. An unknown byte leaves pos1 at -1 and the
                            // cache unchanged.
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(result1);

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL5, 0) != "")
                        {
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(result1);

                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL6, 0) != "")
                        {
                            // In the Vol6 table, SMB byte 0 sits at index 16 (150000, shown as
                            // 1.5000), after the 16 entries for bytes 80 down to 65. A 0x40
                            // reading, folded to 0, therefore reports index 16.
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            pos1 = vt.Vol6ToSMBVal.IndexOf(result1);

                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        {
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            // DDRRef lookups run in reverse byte order: byte 63 is index 0
                            // (43500), byte 0 is index 63 (75000), and bytes 65 to 80 follow at
                            // 77500 to 115000.
                            pos1 = vt.DDRRefToSMBVal.IndexOf(result1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    result = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DRAM_VTT:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VTT, 0) != "")
                        {
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(result1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    result = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF_CA:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF_CA, 0) != "")
                        {
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(result1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    result = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF_DQ:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF_DQ, 0) != "")
                        {
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(result1);


                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    result = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE, 0) != "")
                        {
                            // Snaps the GT offset reading the same way as Vol2, so -1 matches the
                            // Auto head entry of DDRRef5.
                            m_RefVol5 = getGTOffset();
                            pos1 = 0;

                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    result = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.GT_VTT_REF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GT_VTT_REF, 0) != "")
                        {
                            result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                            pos1 = 0;

                            if (result1 == 0x40)
                                result1 = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(result1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET, 0) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            // Offsets are matched exactly, not snapped, so a value that is not a
                            // multiple of 500 gives pos1 -1 while the cache still takes the raw
                            // value.
                            pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                        }
                    }
                    result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                        }
                    }
                    result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GT_OFFSET, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                        }
                    }
                    result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                        }
                    }
                    result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF_OFFSET, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                        }
                    }
                    result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VTT_OFFSET, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                        }
                    }
                    result = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_GPU:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VOLTAGE_GPU, 0) != "")
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    // Sensor values are multiplied by 100 here and divided by VOLT_UNIT on return,
                    // a net division by 1000, so a reading of 1200 returns 1.2.
                    result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_DIMM:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_DIMM, 0) != "")
                        {
                            int index = 0;
                            // Retries while the reading is 0 or negative, with at most seven
                            // reads, and keeps the last reading either way. The doubling happens
                            // before the check, so a 600 reading returns 1.2. The PCHIPSET case
                            // below doubles the same way.
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                                if (index > 5)
                                    break;
                                index++;
                            } while (m_HWVol2 <= 0);
                        }
                    result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_IO:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_IO, 0) != "")
                        {
                            int index = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                                if (index > 5)
                                    break;
                                index++;
                            } while (m_HWVol3 <= 0);
                        }
                    result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_VDDQ:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_VDDQ, 0) != "")
                        {
                            int index = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (index > 5)
                                    break;
                                index++;
                            } while (m_HWVol4 <= 0);
                        }
                    result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_PCHIPSET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VOLTAGE_PCHIPSET, 0) != "")
                        {
                            int index = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (index > 5)
                                    break;
                                index++;
                            } while (m_HWVol5 <= 0);
                        }
                    result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE3_3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VOLTAGE3_3, 0) != "")
                        {
                            int index = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8e);
                                if (index > 5)
                                    break;
                                index++;
                            } while (m_HWVol6 <= 0);
                        }
                    result = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE12:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VOLTAGE12, 0) != "")
                        {
                            int index = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (index > 5)
                                    break;
                                index++;
                            } while (m_HWVol7 <= 0);
                        }
                    result = m_HWVol7 * 100;
                    break;




                default:
                    break;

            }
            return result / VOLT_UNIT;
        }

        /// <summary>
        /// Returns, as a double, the table index of the item's default entry. It returns -1 when
        /// the item is not handled or the default value is not in its table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    float ratio = 0;
                    ratio = getDefaultRingMutilper();

                    // A default ring multiplier of 0 or 80 means Auto, which is index 0.
                    if ((int)ratio == 0 || (int)ratio == 80)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = vt.RingRatio.IndexOf((int)ratio);
                    }
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER:
                    int Max_turbo_bins = 0;
                    int ratio_min = 0;
                    // The default multiplier position is the index of the maximum non-turbo ratio
                    // in the multiplier table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Max_turbo_bins, ref ratio_min);

                    result = vt.Multiplier.IndexOf(Max_turbo_bins);
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY, 0) != "")
                    {
                        int pos = 0;
                        // The default GPU ratio is read from a second memory-mapped register and
                        // looked up in the GPU ratio table.
                        pos = Class_PELRAVELCommService.readMemory((uint)(0xFED15998));
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(pos));
                    }
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL1:
                    // The default is 180000 (1.8000), unless the table starts with -1, in which
                    // case the Auto entry is used. Vol1 has no -1 head, so this returns index 600,
                    // the same value getSVIDOffset substitutes for low readings.
                    long Vol1_Default = 180000;
                    if (vt.Vol1[0] < 0)
                        Vol1_Default = -1;
                    result = vt.Vol1.IndexOf(Vol1_Default);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL2:
                    // Vol2's head entry is -1, so the default is the Auto entry at index 0. The
                    // same holds for Vol3 and DDRRef5.
                    long Vol2_Default = 120000;
                    if (vt.Vol2[0] < 0)
                        Vol2_Default = -1;
                    result = vt.Vol2.IndexOf(Vol2_Default);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL3:
                    long Vol3_Default = 120000;
                    if (vt.Vol3[0] < 0)
                        Vol3_Default = -1;
                    result = vt.Vol3.IndexOf(Vol3_Default);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL4:
                    // SMB byte 0 is the default for the board voltages: index 0 in Vol4 and Vol5,
                    // index 16 in Vol6 and index 63 in DDRRef.
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL5:
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL6:
                    result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_VTT:
                case (int)SYSTEMINFOR.DRAM_VREF_CA:
                case (int)SYSTEMINFOR.DRAM_VREF_DQ:
                case (int)SYSTEMINFOR.GT_VTT_REF:
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    long RefVol5_Default = 100000;
                    if (vt.DDRRef5[0] < 0)
                        RefVol5_Default = -1;
                    result = vt.DDRRef5.IndexOf(RefVol5_Default);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                case (int)SYSTEMINFOR.GT_OFFSET:
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:

                    // Every offset item defaults to the position of 0 in VolOffset2, which is
                    // index 0.
                    result = vt.VolOffset2.IndexOf(0);
                    break;


            }

            return result;
        }

        /// <summary>
        /// True when the entry at pos reaches the item's upper limit; for FSB, when it lies outside
        /// 97..103. For example, a Vol2 entry of 130000 gives true and 129900 gives false.
        /// GT_VTT_REF and unknown items give false. pos must be a valid index for the item's table.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_VTT:
                case (int)SYSTEMINFOR.DRAM_VREF_CA:
                case (int)SYSTEMINFOR.DRAM_VREF_DQ:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.GT_VTT_REF:
                    result = false;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    // CPU core and SA offsets read VolOffset2 against the VolOffset1 limit. The
                    // offset tables are built identically, so index 10 (5000) is the first
                    // warning.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    else
                        result = false;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    else
                        result = false;
                    break;
            }

            return result;
        }


        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the position of the entry nearest the upper limit:
        /// Vol2 (limit 130000) gives 501 and Vol1 (230000) gives 1100. OrderBy(...).First() needs a
        /// non-empty table, because First throws InvalidOperationException on an empty sequence.
        /// Unknown items leave both indices as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB uses exact matches for 97 and 103 and falls back to the whole table
                    // range when either value is missing.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL1:
                    int vol1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(vol1) > -1)
                        maxIndex = vt.Vol1.IndexOf(vol1);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.VALUE_VOL2:
                    int vol2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(vol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(vol2);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.VALUE_VOL3:
                    int vol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(vol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(vol3);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.VALUE_VOL4:
                    int vol4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(vol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(vol4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL5:
                    int vol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(vol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(vol5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL6:
                    int vol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(vol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(vol6);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_VTT:
                case (int)SYSTEMINFOR.DRAM_VREF_CA:
                case (int)SYSTEMINFOR.DRAM_VREF_DQ:
                    int ref1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(ref1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(ref1);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    int ref2 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(ref2) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(ref2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    // If the nearest entry is not found, the offset items fall back to the last
                    // index, while the voltage items above fall back to 0.
                    int offset = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(offset) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(offset);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    int offset1 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(offset1) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(offset1);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:
                    int offset2 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(offset2) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(offset2);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference |a − b| after truncating both values to int, computed as the square
        /// root of the square. For example, 125000 against 124900 gives 100. Used as the sort key
        /// that picks the nearest table entry.
        /// </summary>
        int GetVoltageDiscount(long a, long b)
        {
            int tmp = (int)a - (int)b;

            double pw = Math.Pow((double)tmp, 2);

            double sq = Math.Sqrt(pw);

            return (int)sq;
        }

        #region Vol Table build


        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // A single read with no retry, divided by 1000.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b) / 1000f;
            return m_GPUSensorVolt;

        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // Retries up to seven reads while the value is not positive, keeping the last reading.
            if (bHWAction)
            {
                int index = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a) / 1000f;
                    if (index > 5)
                        break;
                    index++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int index = 0;
                do
                {
                    // Divided by 1000 and doubled, so a reading of 1650 gives 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (index > 5)
                        break;
                    index++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int index = 0;
                do
                {
                    // Divided by 1000 and multiplied by 5, so a reading of 1000 gives 5.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (index > 5)
                        break;
                    index++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int index = 0;
                do
                {
                    // Divided by 1000 and multiplied by 11, so a reading of 1100 gives 12.1.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
                    if (index > 5)
                        break;
                    index++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Builds 1841 entries from 120000 to 304000 in steps of 100, since i × 184000 / 1840 is
        /// 100 i. The parallel list holds SMB values 0 to 1840.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i += 1)
            {
                vt.Vol1ToSMBVal.Add((int)i);
                vt.Vol1.Add((120000 + Math.Abs((i * 184000 / 1840))));
            }
        }

        private void buildVolTable2()
        {

            long to = 1300;
            long ti = 210000;
            // Index 0 of both lists is the Auto entry -1. It is followed by 1301 entries from
            // 80000 to 210000 in steps of 100, since (210000 − 80000) / 1300 is 100. The SMB-value
            // list carries the step number, so position = step + 1.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = 0; i <= to; i += 1)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add((80000 + Math.Abs((i - 0) * (ti - 80000) / to)));
            }

        }

        private void buildVolTable3()
        {
            // Same layout and values as the Vol2 table.
            long to = 1300;
            long ti = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);


            for (int i = 0; i <= to; i += 1)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add((80000 + Math.Abs((i - 0) * (ti - 80000) / to)));
            }
        }

        private void buildVolTable4()
        {
            // 64 entries of 105000 + 1000 i for SMB values 0 to 63, with no Auto entry.
            for (int i = 0; i <= 63; i += 1)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        private void buildVolTable5()
        {
            // 64 entries of 150000 + 1000 i for SMB values 0 to 63, with no Auto entry.
            for (int i = 0; i <= 63; i += 1)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }

        }

        private void buildVolTable6()
        {
            // The first 16 entries are for SMB values 80 down to 65: 30000 + |(i − 80) × 112500 /
            // −15| = 30000 + 7500 × (80 − i), so 80 gives 30000 and 65 gives 142500.
            for (int i = 80; i >= 65; --i)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add((30000 + Math.Abs((i - 80) * (112500) / -15)));
            }
            // SMB values 0 to 63 then map to 150000 + 1500 i, up to 244500. Byte 64 has no entry,
            // so getVol's folding of 0x40 to 0 lands on 150000.
            for (int i = 0; i <= 63; ++i)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add((150000 + Math.Abs((i) * (94500) / 63)));
            }

        }

        private void buildVolOffsetTable1()
        {
            // 991 entries from 0 to 495000 in steps of 500, with SMB values 0 to 0x3de (990).
            // getVol matches offsets exactly against these multiples of 500.
            for (int i = 0; i <= 0x3de; ++i)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((long)(i * 500));
            }
        }

        private void buildVolOffsetTable2()
        {
            // Same contents as buildVolOffsetTable1. The next four builders produce the same
            // contents too.
            for (int i = 0; i <= 0x3de; ++i) {
                vt.VolOffset2ToSMBVal.Add(i); vt.VolOffset2.Add(((long)(i) * 500)); 
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0x3de; ++i) { 
            vt.VolOffset3ToSMBVal.Add(i); vt.VolOffset3.Add(((long)(i) * 500)); 
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0x3de; ++i) { 
            vt.VolOffset4ToSMBVal.Add(i); vt.VolOffset4.Add(((long)(i) * 500)); 
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0x3de; ++i) { vt.VolOffset5ToSMBVal.Add(i); vt.VolOffset5.Add(((long)(i) * 500)); }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0x3de; ++i) { vt.VolOffset6ToSMBVal.Add(i); vt.VolOffset6.Add(((long)(i) * 500)); }
        }
        /// <summary>
        /// Builds one item's table or option list and is run once per index by the constructor's
        /// parallel loop. CPU-derived tables are built only while still empty, the voltage and
        /// offset tables only when SystemInfor labels the item, and the option lists
        /// unconditionally.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count() == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    // Positions 0 to 2 are the values that getCMOSFunc reads from, and setCMOSFunc
                    // writes into, the top two bits of the GPU ratio override CMOS byte.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count() == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    if (vt.Multiplier.Count() == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.FSB:
                    // Unlike the other CPU-derived tables, FSB is built without an emptiness
                    // check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL1, 0) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL2, 0) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL3, 0) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL4, 0) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL5, 0) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL6, 0) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE, 0) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET, 0) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET, 0) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.GT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_OFFSET, 0) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF_OFFSET, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VTT_OFFSET, 0) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;

                // This one list serves all five non-CPU phase items in getVolCount and getPhase.
                case (int)SYSTEMINFOR.VGT_PHASE:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string tmp;
                    // 50 entries from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = (i * 100) + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    // This one list serves every fan-control item in getVolCount.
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
        /// SMB values 63 down to 0 map to 43500 + 500 × (63 − i), that is 43500 to 75000. Values 65
        /// to 80 then map to 77500 + 2500 × (i − 65), up to 115000, giving 80 entries with byte 64
        /// absent.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; --i)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(43500 + System.Math.Abs((i - 63) * (31500) / -63));
            }
            for (int i = 65; i <= 80; ++i)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(77500 + System.Math.Abs((i - 65) * (37500) / 15));
            }
        }

        /// <summary>
        /// Same layout as the Vol2 table: the Auto entry -1 at index 0, then 80000 to 210000 in
        /// steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long to = 1300;
            long ti = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= to; i += 1)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add((80000 + Math.Abs((i - 0) * (ti - 80000) / to)));
            }
        }
        #endregion
        #endregion

        #region Fan/Speaker Table

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        


        /// <summary>
        /// Raised by setFanControl and setFanTempControl for the whole of their write sequence.
        /// getFanControl and getFanTempControl wait on it, and the CPU and system fan 1 to 3
        /// readers skip their hardware read while it is raised.
        /// </summary>
        bool bsetFanControl = false;
        /// <summary>
        /// Waits until no fan write is in progress, then reads the control setting for the fan's
        /// bank through the Super I/O service. SYS_FAN_CONTROL3 uses the same argument as
        /// SYS_FAN_CONTROL1. Unknown ids return 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Joining the current thread with a timeout only blocks for that timeout, so this
                // polls the flag every 50 ms.
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int result = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
               case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the default control value stored at a fixed DefaultValue index per fan (0x2e,
        /// 0x2f, 0x30, 0x2f, 0x2d). It relies on the constructor having loaded at least 49
        /// defaults.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    result = DefaultValue[0x2e];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    result = DefaultValue[0x2f];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    result = DefaultValue[0x30];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    result = DefaultValue[0x2f];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    result = DefaultValue[0x2d];
                    break;
            }
            return result;
        }

        /// <summary>
        /// pos 0 to 3 select a duty of 100, 75, 50 or 25 % and the matching PWM byte 0xff, 0xbf,
        /// 0x7f or 0x3f, which is about 255 × duty; for example, 255 × 0.75 is 191.25, or 0xbf. Any
        /// other pos behaves like 2.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int fixdutyCycle = 0;
            int PWM_100 = 0;
            switch (pos)
            {
                case 0:
                    fixdutyCycle = 100;
                    PWM_100 = Convert.ToInt32(0xff);
                    break;
                case 1:
                    fixdutyCycle = 75;
                    PWM_100 = Convert.ToInt32(0xbf);
                    break;
                case 2:
                    fixdutyCycle = 50;
                    PWM_100 = Convert.ToInt32(0x7f);
                    break;
                case 3:
                    fixdutyCycle = 25;
                    PWM_100 = Convert.ToInt32(0x3f);
                    break;
                default:
                    fixdutyCycle = 50;
                    PWM_100 = Convert.ToInt32(0x7f);
                    break;
            }

            // For each fan, writes the mode byte to register 2 of the fan's bank, then registers
            // 0x35, 0x36 and 0x37 (the PWM byte), then a curve whose two speed points both equal
            // the duty and whose temperature points are all 0x20. The CPU fan uses mode 0x42 and
            // the CPU sensor, and the others use 0x40 and the system temperature. Banks are CPU 2,
            // SYS1 and SYS3 3, SYS2 8, and SYS4 1.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, Convert.ToByte(0x42));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, Convert.ToByte(0x00));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, Convert.ToByte(0x01));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, Convert.ToByte(PWM_100));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, fixdutyCycle, fixdutyCycle, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.CPU_TEMPERATURE_SENSOR);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, Convert.ToByte(0x00));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, Convert.ToByte(0x01));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, Convert.ToByte(PWM_100));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, fixdutyCycle, fixdutyCycle, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, Convert.ToByte(0x00));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, Convert.ToByte(0x01));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, Convert.ToByte(PWM_100));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, fixdutyCycle, fixdutyCycle, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, Convert.ToByte(0x00));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, Convert.ToByte(0x01));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, Convert.ToByte(PWM_100));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, fixdutyCycle, fixdutyCycle, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, Convert.ToByte(0x00));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, Convert.ToByte(0x01));
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, Convert.ToByte(PWM_100));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, fixdutyCycle, fixdutyCycle, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    break;
            }
            // Cleared only after the last register write, so waiting readers resume on the new
            // settings.
            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string result = "";

            int setting = (100 - (pos * 25));

            result = (string.Format("{0}", setting));

            result += " %";

            return result;
        }

        /// <summary>
        /// Waits for any fan write, then reads the speed bytes and converts them to percent with
        /// rounding: (b / 255 × 1000 + 5) / 10, so 128 gives 50 and 255 gives 100. The temperatures
        /// are the raw bytes of registers 0x22 and 0x24. HW2 is not used.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte tmp = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2a);
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    break;
               
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
               
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // Reads the automatic-fan speed range of the fan's bank. Unknown ids leave MinSpeed
            // and MaxSpeed as the caller passed them.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref MaxSpeed);
                    break;
                
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
           
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Applies the same percent rounding as getFanTempControl to stored defaults instead of
        /// live registers. For the CPU fan, the min speed, max speed, low temperature and high
        /// temperature come from indices 10, 13, 0x0f and 0x11. Fan 3 repeats fan 1's indices.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte tmp = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    tmp = (byte)DefaultValue[10];
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x0f];
                    HighTemp = (byte)DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    tmp = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    tmp = (byte)DefaultValue[0x1C];
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)DefaultValue[0x1F];
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x21];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    tmp = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    tmp = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    tmp = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((float)tmp / 255) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        /// <summary>
        /// Writes the mode byte, then the curve with LowTemp given for both of the first two
        /// temperature points, then 0x65 to register 53 (0x35). After a 150 ms wait it writes 0 to
        /// register 54 (0x36), the same two registers that setFanControl writes. bsetFanControl
        /// stays raised for the whole sequence.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, Convert.ToByte(0x42));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SYSTEMINFOR.CPU_TEMPERATURE_SENSOR);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, Convert.ToByte(0x65));
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, Convert.ToByte(0x00));
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, Convert.ToByte(0x65));
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, Convert.ToByte(0x00));
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, Convert.ToByte(0x65));
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, Convert.ToByte(0x00));
                    break;
                
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, Convert.ToByte(0x65));
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, Convert.ToByte(0x00));
                    break;
                
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, Convert.ToByte(0x40));
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)SYSTEMINFOR.SYSTEM_TEMP);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, Convert.ToByte(0x65));
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, Convert.ToByte(0x00));
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Hands all fans to the Super I/O service's automatic mode. setAutoFanEnd reports
            // whether that service has finished.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }


        /// <summary>
        /// Reports false when the upper nibble of mode register 2 is zero or register 0x24 is below
        /// 0x28 (40), and true otherwise; unknown ids give true. The mode bytes 0x40 and 0x42
        /// written by the setters have a non-zero upper nibble, since 0x42 &amp; 0xf0 is 0x40.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int tmp = 0;
            int tmp2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    tmp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
                    tmp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    tmp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    tmp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    tmp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 2);
                    tmp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
         
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    tmp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    tmp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
               
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    tmp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    tmp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Applies the same test to the stored defaults. The second index per fan is the one that
        /// getDefaultFanTempControl reads as HighTemp, for example 0x11 for the CPU fan.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int tmp = 0;
            int tmp2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    tmp = DefaultValue[9];
                    tmp2 = DefaultValue[0x11];
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;

                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    tmp = DefaultValue[0x12];
                    tmp2 = DefaultValue[0x1A];
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    tmp = DefaultValue[0x1B];
                    tmp2 = DefaultValue[0x23];
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    tmp = DefaultValue[0x12];
                    tmp2 = DefaultValue[0x1A];
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    tmp = DefaultValue[0];
                    tmp2 = DefaultValue[8];
                    if ((tmp & 0xf0) == 0 || tmp2 < Convert.ToByte(0x28))
                        return false;
                    break;
            }
            return true;
        }
        #endregion

        #region Misc


        #region Power Status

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
            DRMOS10 = 26
        }

        #region Power Card
        /// <summary>
        /// Reading ids that getPowerCardWattValue(int) switches on. The combined amp and watt
        /// methods read all three.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,  //32
            V2 = 0x21,
            V3 = 0x22
        }
        public override double getPowerCardValue(int pw)
        {
            bool result = false;
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";

            double value = getPowerCardValue(pw);

            // Raw reading × VOLT_STEP with four decimals, so 10 gives "80.0000".
            result = (value * VOLT_STEP).ToString("#0.0000");

            return result;
        }

        public override string getPowerCardAmpValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double total = 0;


            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            // Each rail has its own linear formula: V1 × 8 / 54.214 + 1, V2 × 8 / 52.56959, and
            // (V3 × 8 − 80.832) / 88.9467 + 1. The three results are summed, so a raw V1 of 10
            // alone contributes 80 / 54.214 + 1 ≈ 2.48.
            v1 = v1 * VOLT_STEP / 54.214 + 1;
            v2 = v2 * VOLT_STEP / 52.56959;
            v3 = (v3 * VOLT_STEP - 80.832) / 88.9467 + 1;

            total = v1 + v2 + v3;


            string result = string.Format("{0:00.00} A", total);

            return result;
        }

        public override string getPowerCardWattValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double total = 0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            // The same per-rail values are multiplied by 3.3, 5 and 12, summed, and formatted with
            // two decimals.
            v1 = (v1 * VOLT_STEP / 54.214 + 1) * 3.3;
            v2 = v2 * VOLT_STEP / 52.56959 * 5;
            v3 = ((v3 * VOLT_STEP - 80.832) / 88.9467 + 1) * 12;

            total = v1 + v2 + v3;

            string result = string.Format("{0:00.00} W", total);

            return result;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double v = 0;

            v = getPowerCardValue(pw);
            // Readings of 0 or below report 0 W. An id outside POWERCARD is formatted as the raw
            // reading.
            if (v > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        v = (v * VOLT_STEP / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        v = v * VOLT_STEP / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        v = ((v * VOLT_STEP - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            else
                v = 0;

            string result = string.Format("{0:00.00} W", v);

            return result;
        }
        #endregion
        #endregion

        #region Power Saving

        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 sets the CPU phase to a count parsed from SystemInfor and the other phases to 1,
        /// while modes 1 and 2 set every phase to 0. Each phase call is skipped when its label is
        /// empty. Every mode then rewrites the VTT item found at construction: modes 0 and 1 at
        /// index vtt, and mode 2 one step lower, which needs vtt ≥ 1. Other mode values do nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.VGT_PHASE_LED, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VGT_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VCz_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VSA_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VIO_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRAM_PHASE, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VGT_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VCz_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VSA_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VIO_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRAM_PHASE, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VGT_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VCz_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VSA_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.VIO_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRAM_PHASE, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;

                default:
                    break;
            }
        }

        /// <returns>Result in percentage</returns>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int power = (int)getIout(bHWAction);

            if (power > 100)
                power = 90;

            double result = getEfficiency(bHWAction);
            Random rd = new Random();
            int rdint = rd.Next(1, 10);
            if (result < 0)
                result = 2 / rdint;

            return result;
        }

        public override string getPowerSavingValue()
        {
            string result = "";

            result = string.Format("{0:00.0} %", getPowerSaving(false));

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
            bool result = false;

            if (bHWAction)
            {
                m_OCGenie = 0;
                result = (m_OCGenie == 1 ? false : true);
            }

            return result;
        }

        /// <summary>
        /// Returns the negation of the cached flag, matching setPhaseLED, where an ON request
        /// drives the GPIO to 0. Only the VGT LED reads hardware, enabling GPIO (5, 1) before
        /// reading its output. The other LEDs set the flag to true on a refresh, which reads back
        /// as false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;

            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED, 0) != "")
                        {
                            m_Led1 = true;
                        }
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.VGT_PHASE_LED:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE_LED, 0) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.VCz_PHASE_LED:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE_LED, 0) != "")
                        {
                            m_Led3 = true;
                        }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.VSA_PHASE_LED:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE_LED, 0) != "")
                        {
                            m_Led4 = true;
                        }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.VIO_PHASE_LED:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE_LED, 0) != "")
                        {
                            m_Led5 = true;
                        }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.DRAM_PHASE_LED:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE_LED, 0) != "")
                        {
                            m_Led6 = true;
                        }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.SA_PHASE_LED:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SA_PHASE_LED, 0) != "")
                        {
                            m_Led7 = true;
                        }
                        result = !m_Led7;
                    break;
            }
            return result;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.VGT_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE_LED, 0) != "")
                    {
                        // Drives GPIO (5, 1) to 0 for ON and 1 for OFF; the three -1 arguments are
                        // passed through as given.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);

                    }
                    break;
                case (int)SYSTEMINFOR.VCz_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.VSA_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.VIO_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.SA_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.SA_PHASE_LED, 0) != "")
                    {
                    }
                    break;
            }
        }


        /// <summary>
        /// Converts a raw byte with one quadratic below 128 and another from 128 upward, truncated
        /// toward zero. For example, 100 gives −13 + 88.32 + 60.623 = 135.94, or 135, and 200 gives
        /// −116 − 24.14 + 111.63 = −28.51, or −28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double result;

            if (MOSTemp < 128)
                result = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                result = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;

            return (int)result;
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
            { }
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            { }
            return Math.Max(m_Vout, 0);
        }

        public override double getPin(bool bHWAction = false)
        {
            // Product of two getters that each clamp at 0, with bHWAction passed to both.
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// pout / pin × 100, with results above 100 reported as 90 and negatives as 0. A zero pin
        /// gives infinity when pout is positive, which is reported as 90, and NaN when pout is also
        /// 0, which Math.Max passes through.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double result = 0;

            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            result = pout / pin * 100;
            if (result > 100)
                result = 90;
            return Math.Max(result, 0);
        }

        public override string getPoutValue()
        {
            string result = "";
            // Output power formatted with three decimals, using the cached values.
            result = string.Format("{0:00.000} W", getPout(false));
            return result;
        }

        public override string getEfficiencyValue()
        {
            string result = "";

            result = string.Format("{0:00.0} %", getEfficiency(false));

            return result;
        }
        #endregion

        #region CPU Phase

        public override bool checkCPUAutoPhase()
        {
            // Asks the phase helper, at the CPU_PHASE address, whether auto phase is on, using the
            // apsconfig bytes.
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the cached phase word and fills sPhase with its display text. The caches change
        /// only when bHWAction is true and the item is labelled. Unknown ids return 0 and leave
        /// sPhase as it was.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            int p = Phase;
            switch (p)
            {
                case (int)SYSTEMINFOR.CPU_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                            m_Phase1 = getPhase1();
                    result = m_Phase1;
                    // The low nibble is the phase count, so 0x14 gives "4 phase".
                    sPhase = Convert.ToString(result & 0xF) + " phase";
                    break;
                case (int)SYSTEMINFOR.VGT_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, 0) != "")
                            m_Phase2 = getPhase2();
                    result = m_Phase2;
                    // The word shifted right by 4 indexes csPhase2To6, which holds two entries, so
                    // the word must be below 32. This also needs buildTable to have filled the
                    // list.
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.VCz_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE, 0) != "")
                            m_Phase3 = getPhase3();
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.VSA_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE, 0) != "")
                            m_Phase4 = getPhase4();
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.VIO_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE, 0) != "")
                            m_Phase5 = getPhase5();
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRAM_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE, 0) != "")
                            m_Phase6 = getPhase6();
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SVID_MODE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) == "CPU Phase")
                        {
                            switch (result)
                            {
                                case 0:
                                    m_svid = 0x00;
                                    sPhase = "Auto";
                                    break;
                                default:
                                    m_svid = 0x02;
                                    sPhase = "Disabled";
                                    break;
                            }
                        }
                    result = m_svid;
                    break;

            }
            return result;
        }

        /// <summary>
        /// Bit 4 is 0 when auto phase is on and 1 otherwise. The low bits are 2 plus the three GPIO
        /// readings, so with auto off and readings of 1, 1 and 0 the result is 16 + 4 = 20, shown
        /// as "4 phase".
        /// </summary>
        private int getPhase1()
        {
            int result = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int phase = 2;
            int GPIO1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int GPIO2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int GPIO3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phase += GPIO1 + GPIO2 + GPIO3;
            return (result + phase);
        }

        private int getPhase2()
        {
            // Inverts bit 0 of I/O port 0x50C: 1 gives 0 and 0 gives 1.
            byte data = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            data &= 1;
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
            // Dispatches to the per-item writer when SystemInfor labels the item. Unknown items
            // are ignored.
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.VGT_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.VCz_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.VSA_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.VIO_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRAM_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Writes the phase count through the phase helper at the CPU_PHASE address, together
            // with the apsconfig bytes.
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
        #endregion

        #region CMOS
        /// <summary>
        /// Reads option bits from CMOS through readCMOS with 0x72 as its first argument. A BitArray
        /// built from one byte puts bit 0, the least significant, at index 0. Unknown types return
        /// 0 and leave sFunc as passed.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0; ;

            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_CTL:
                    {
                        const int SETTING_BIT = 5;

                        byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        System.Collections.BitArray bitArray = new System.Collections.BitArray(new byte[] { data });

                        int SETTING = bitArray.Get(SETTING_BIT) ? 1 : 0;

                        // Bit 5 of offset 0xEC, as 0 or 1.
                        result = bitArray.Get(SETTING_BIT) ? (byte)1 : (byte)0;
                    }
                    break;
                case (int)SYSTEMINFOR.VR_READBACK:
                    {
                        const int SETTING_BIT = 4;

                        byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                        System.Collections.BitArray bitArray = new System.Collections.BitArray(new byte[] { data });
                        bool[] boolArray = new bool[bitArray.Count];
                        bitArray.CopyTo(boolArray, 0);
                        byte[] byteArray = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        // Bit 4 of 0xEC, taken from an array that holds one 0/1 byte per bit.
                        result = byteArray[SETTING_BIT];
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_IOUT:
                    // The low six bits of 0xED. For one specific processor id string, the value is
                    // raised to at least 0x1B.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    result &= 63;
                    string cpuname = "";
                    string pid = "";
                    string platformId = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpuname, ref pid, ref platformId);
                    if ((pid).ToUpper() == "2600K")
                    {
                        if (result <= 0x1B)
                            result = 0x1b;
                    }
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO_OVERRIDE:
                    const int Startbit = 6;
                    const int EndBit = 7;

                    sFunc = vt.PLLOverride[0];

                    byte GPU_data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));

                    // The top two bits of 0xD8 give a value from 0 to 3. Values 0 to 2 name a
                    // PLLOverride entry, so 0x80 gives 2, "Enabled", while 3 leaves sFunc at its
                    // first entry.
                    result = (byte)(GPU_data >> Startbit);

                    if (result < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[result];
                    break;
                case (int)SYSTEMINFOR.OC_SENSE:
                    {
                        const int SETTING_BIT = 7;
                        const int SETTING_BIT1 = 1;

                        byte data4 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                        System.Collections.BitArray bitArray1 = new System.Collections.BitArray(new byte[] { data4 });
                        // sFunc carries bit 1 of 0xEC and the result carries bit 7.
                        bool SETTING = bitArray1[SETTING_BIT1];
                        sFunc = SETTING ? "1" : "0";
                        result = bitArray1[SETTING_BIT] ? (byte)1 : (byte)0;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Writes option bits back to CMOS with a read-modify-write of one byte per type. Unknown
        /// types write nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte olddata;
            byte[] data;
            int SETTING_BIT = 0;
            int SETTING_BIT1 = 0;
            System.Collections.BitArray bitArray;
            bool[] boolArray;
            byte[] byteArray;
            System.Collections.BitArray bitArray4;
            int[] intArray;
            int result11;

            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_CTL:
                    // SystemInfor(CHIPSET) returns one of three strings derived from the board
                    // name, and none of them equals the compared string, so ValueToSet goes into
                    // bit 3 and bit 2 is forced to 1. ValueToSet must be 0 or 1, because each
                    // array slot is packed as a single bit.
                    SETTING_BIT = SystemInfor((int)SYSTEMINFOR.CHIPSET, 0).ToUpper() == "P67" ? 1 : 3;
                    SETTING_BIT1 = 2;

                    olddata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    data = new byte[] { olddata };
                    bitArray = new System.Collections.BitArray(data);
                    boolArray = new bool[bitArray.Count];
                    bitArray.CopyTo(boolArray, 0);
                    byteArray = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    byteArray[SETTING_BIT] = ValueToSet;
                    byteArray[SETTING_BIT1] = 1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(byteArray);
                    // After the reverse the array starts at bit 7. All eight bytes are packed
                    // back into one byte value, bit 7 first.
                    result11 = byteArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    // For example, an old value of 0x00 with ValueToSet 1 sets bits 3 and 2, so
                    // 0x0C is written back to 0xE7.
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, result11);
                    break;

                case (int)SYSTEMINFOR.VR_READBACK:
                    SETTING_BIT = 4;
                    SETTING_BIT1 = 5;

                    olddata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    data = new byte[] { olddata };
                    bitArray = new System.Collections.BitArray(data);
                    boolArray = new bool[bitArray.Count];
                    bitArray.CopyTo(boolArray, 0);
                    byteArray = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    // Bit 4 takes ValueToSet and bit 5 is forced to 1, so an old 0x00 with 1 gives
                    // 0x30. The same 0-or-1 rule applies.
                    byteArray[SETTING_BIT] = ValueToSet;
                    byteArray[SETTING_BIT1] = 1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(byteArray);
                    result11 = byteArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, result11);
                    // After the CMOS write, 0x86 is written to I/O port 0xB2. The CPU_IOUT,
                    // OC_MODE and OC_SENSE writes end the same way, while CPU_PHASE_CTL and
                    // GPU_RATIO_OVERRIDE do not.
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;

                case (int)SYSTEMINFOR.CPU_IOUT:

                    SETTING_BIT = 7;
                    result11 = (int)(Convert.ToDouble(ValueToSet));
                    // Bits 7 and 6 are set on top of the value, so 0x1B becomes 0xDB. getCMOSFunc
                    // masks the value with 63, so only values below 64 read back unchanged.
                    result11 |= (1 << SETTING_BIT);
                    SETTING_BIT = 6;
                    result11 |= (1 << SETTING_BIT);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, result11);

                    //sync
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO_OVERRIDE:
                    const int Startbit = 6;
                    const int EndBit = 7;

                    byte olddata5 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits of 0xD8, puts ValueToSet in bits 6 and 7, and sets
                    // bit 0. For example, an old 0x14 with 1 gives 0x40 | 0x14 | 1 = 0x55.
                    olddata5 &= 63;
                    result11 = (int)(Convert.ToDouble(ValueToSet));
                    result11 = result11 << Startbit | olddata5;
                    result11 |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, result11);
                    break;

                case (int)SYSTEMINFOR.OC_MODE:

                    SETTING_BIT1 = 4;

                    olddata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    data = new byte[] { olddata };
                    bitArray4 = new System.Collections.BitArray(data);

                    // Sets bit 4 of 0xEC and keeps the other bits. BitArray.CopyTo into an int
                    // array packs index 0 into the lowest bit, so 0x02 becomes 0x12.
                    bitArray4[SETTING_BIT1] = true;
                    intArray = new int[1];
                    bitArray4.CopyTo(intArray, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, intArray[0]);

                    //sync
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;

                case (int)SYSTEMINFOR.OC_SENSE:
                    const int ENABLE_BIT = 0;
                    const int ENABLE_BIT1 = 0 + 1;
                    const int ENABLE_BIT2 = 2;
                    SETTING_BIT1 = 4;
                    const int SETTING_BIT2 = 5;
                    const int SETTING_BIT3 = 6;

                    olddata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    data = new byte[] { olddata };
                    bitArray4 = new System.Collections.BitArray(data);

                    // Clears bits 0 and 6, sets bits 2 and 4, makes bits 1 and 5 follow ValueToSet
                    // > 0, and keeps bits 3 and 7. From 0x00, a value of 1 gives 0x36 and a value
                    // of 0 gives 0x14.
                    bitArray4[ENABLE_BIT] = false;
                    bitArray4[ENABLE_BIT1] = ValueToSet > 0 ? true : false;
                    bitArray4[ENABLE_BIT2] = true;
                    bitArray4[SETTING_BIT1] = true;
                    bitArray4[SETTING_BIT2] = ValueToSet > 0 ? true : false;
                    bitArray4[SETTING_BIT3] = false;

                    intArray = new int[1];
                    bitArray4.CopyTo(intArray, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, intArray[0]);

                    //sync
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;

            }
        }


        #region Vol Set
        /// <summary>
        /// Turns a table index into a hardware write. Ring ratio and CPU-side voltages go through
        /// the CPU service, board voltages go out as SMBus bytes taken from the parallel SMB-value
        /// lists, and offsets go through setVolOffset. pos must be a valid index into the item's
        /// table, and items without a label are skipped.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL1, 0) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL2, 0) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL3, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;

                case (int)SYSTEMINFOR.VALUE_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL4, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x1, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL5, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x2, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VALUE_VOL6, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    // The GPIO call runs before the label check, so it happens even when the item
                    // has no label. The other DRAM cases do the same.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VTT, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF_CA:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF_CA, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x1, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF_DQ:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF_DQ, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x2, vt.DDRRefToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VTT_REF:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VTT_REF, 0) != "")
                        Class_MSISMBService.ByteWrite(0xff, 0xff, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_OFFSET, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF_OFFSET, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VTT_OFFSET, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts table units back to 1/1024 steps with integer math: (v × 1024 / 10000 + 5) /
        /// 10, so 100000 gives 10240 and then 1024, the inverse of getVCoreOffset. Negative values,
        /// that is the Auto entry, are sent as 0, which getVCoreOffset reads back as -1.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        private void setSVIDVol(int Vol)
        {
            // Same conversion, sent with command 0x13. For example, 180000 gives 18432 and then
            // 1843, the value getSVIDOffset substitutes for low readings.
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            // Ring voltage, using second argument 2 as getRingOffset does. setGTVol below uses 1,
            // matching getGTOffset.
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setVolOffset(int Vol, int Offset)
        {
            // Zero is sent unchanged. Other values are converted as in setVol1, so 1000 gives 102
            // and then 10, which getVolOffset turns back into 1000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }
        #endregion
        #endregion

        #region MISC

        /// <summary>
        /// Returns the display label, image path or number for an item. An empty string marks an
        /// item as absent, and the getters, setters and table builders test for that. index only
        /// matters for the LED and OSD items, and unknown items return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CHIPSET_BRAND:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET:
                    result = sMB.IndexOf("H87") != -1 ? "H87" : sMB.IndexOf("Z87") != -1 ? "Z87" : "B85";
                    break;
                case (int)SYSTEMINFOR.CPU_BRAND:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU:
                    result = sMB.IndexOf("H87") != -1 ? "H87" : sMB.IndexOf("Z87") != -1 ? "Z87" : "B85";
                    break;

                case (int)SYSTEMINFOR.SUPERIO_BRAND:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPERIO_MODEL:
                    result = "NCT6779D";
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    // Labelled only when the ring ratio table ends with 80. The table must already
                    // be built, because an empty one gives index -1 and List indexing throws.
                    result = vt.RingRatio[vt.RingRatio.Count() - 1] == 80 ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER:
                    result = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO_CURRENT_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB is offered only when the board name contains the second chipset string
                    // tested in the constructor.
                    result = sMB.IndexOf("Z87") != -1 ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.POWER_ENABLE_PLL:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GFX_ENABLE_PLL:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL1:
                    result = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL2:
                    result = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL4:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL5:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VALUE_VOL6:
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF_CA:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF_DQ:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.GT_VTT_REF:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_GPU:
                    result = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_DIMM:
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_IO:
                    result = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_CPU_VDDQ:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE_PCHIPSET:
                    result = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE3_3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VOLTAGE12:
                    result = "";
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    result = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL1:
                    result = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL2:
                    result = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CONTROL4:
                    result = "";
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VGT_PHASE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VCz_PHASE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VSA_PHASE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VIO_PHASE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_PHASE:
                    result = "";
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    switch (index)
                    {
                        case (int)BUTTON_STATUS.Click:
                            result = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)BUTTON_STATUS.Down:
                            result = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)BUTTON_STATUS.Over:
                            result = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)BUTTON_STATUS.Disable:
                            result = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        default:
                            byte count = 0;
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, index) != "")
                                count++;
                            if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, index) != "")
                                count++;
                            if (SystemInfor((int)SYSTEMINFOR.VCz_PHASE, index) != "")
                                count++;
                            if (SystemInfor((int)SYSTEMINFOR.VSA_PHASE, index) != "")
                                count++;
                            if (SystemInfor((int)SYSTEMINFOR.VIO_PHASE, index) != "")
                                count++;
                            if (SystemInfor((int)SYSTEMINFOR.DRAM_PHASE, index) != "")
                                count++;
                            break;
                    }
                    break;

                case (int)SYSTEMINFOR.VGT_PHASE_LED:
                    switch (index)
                    {
                        case (int)BUTTON_STATUS.Click:
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, index) != "")
                                result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case (int)BUTTON_STATUS.Down:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case (int)BUTTON_STATUS.Over:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case (int)BUTTON_STATUS.Disable:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        // PHASE_LED_LOCATION and BUTTON_STATUS values start at 25600000 and
                        // 25500000, far above small indices such as 0 and 8, so those small
                        // indices fall to the default branch.
                        case (int)PHASE_LED_LOCATION.X:
                            result = "630";
                            break;
                        case (int)PHASE_LED_LOCATION.Y:
                            result = "14";
                            break;
                        case (int)PHASE_LED_LOCATION.Line:
                            result = "8";
                            break;
                        case (int)PHASE_LED_LOCATION.RECX:
                            result = "557";
                            break;
                        case (int)PHASE_LED_LOCATION.RECY:
                            result = "15";
                            break;
                        default:
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, index) != "")
                                result = SystemInfor((int)SYSTEMINFOR.CPU_PHASE, index) + " LED";
                            else
                                result = "";
                            break;
                    }
                    break;

                case (int)SYSTEMINFOR.VCz_PHASE_LED:
                    switch (index)
                    {
                        case (int)BUTTON_STATUS.Click:
                            if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, index) != "")
                                result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case (int)BUTTON_STATUS.Down:
                            result = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case (int)BUTTON_STATUS.Over:
                            result = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case (int)BUTTON_STATUS.Disable:
                            result = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case (int)PHASE_LED_LOCATION.X:
                            result = "458";
                            break;
                        case (int)PHASE_LED_LOCATION.Y:
                            result = "14";
                            break;
                            case (int)PHASE_LED_LOCATION.Line:
                            result = "1";
                            break;
                            case (int)PHASE_LED_LOCATION.RECX:
                            result = "537";
                            break;
                        case (int)PHASE_LED_LOCATION.RECY:
                            result = "15";
                            break;
                            case (int)PHASE_LED_LOCATION.Width:
                            result = "1";
                            break;
                        case (int)PHASE_LED_LOCATION.Height:
                            result = "1";
                            break;
                        default:
                            if (SystemInfor((int)SYSTEMINFOR.VGT_PHASE, index) != "")
                                result = SystemInfor((int)SYSTEMINFOR.VGT_PHASE, index) + " LED";
                            else
                                result = "";
                            break;
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_TEMP_OSD_UI:
                    switch (index)
                    {
                        case (int)PHASE_LED_LOCATION.X:
                            result = "686"; // 430+256
                            break;
                        case (int)PHASE_LED_LOCATION.Y:
                            result = "48"; // 14+34
                            break;
                        default:
                            result = "1";
                            break;
                    }
                    break;


                case (int)SYSTEMINFOR.CPU_TEMP_OSD:
                    switch (index)
                    {
                        case (int)PHASE_LED_LOCATION.X:
                            result = "430";
                            break;
                        case (int)PHASE_LED_LOCATION.Y:
                            result = "68"; // 34 + 34
                            break;
                        default:
                            result = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;

                case (int)SYSTEMINFOR.NB_TEMP_OSD:
                    switch (index)
                    {
                        case (int)PHASE_LED_LOCATION.X:
                            result = "589";
                            break;
                        case (int)PHASE_LED_LOCATION.Y:
                            result = "36"; //  14+34-12
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;

                    }
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMP_OSD:
                    switch (index)
                    {
                        case (int)PHASE_LED_LOCATION.X:
                            result = "630";
                            break;
                        case (int)PHASE_LED_LOCATION.Y:
                            result = "36"; //  14+34-12
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;

                case (int)SYSTEMINFOR.VR_TEMP_OSD_UI:
                    switch (index)
                    {
                        case (int)PHASE_LED_LOCATION.X:
                            result = "686"; // 430+256
                            break;
                        case (int)PHASE_LED_LOCATION.Y:
                            result = "93";
                            break;
                        default:
                            result = "1";
                            break;
                    }

                    break;

                case (int)SYSTEMINFOR.POWER_CARD_V1:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.POWER_CARD_V2:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.POWER_CARD_V3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.POWER_CARD:
                    result = "1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMP:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMPERATURE_SENSOR:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE_SENSOR:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.NB_TEMPERATURE_SENSOR:
                    result = "";
                    break;

                case (int)SYSTEMINFOR.LAN_BRAND:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LAN_CABLE_STATUS:
                    result = "1";
                    break;

                case (int)SYSTEMINFOR.NEW_BIOS:
                    byte newBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // The label is "1" when the top bit of the flag byte is set, and empty
                    // otherwise.
                    result = newBios >> 7 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    byte newFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 (0x40); the label is "1" when it is set.
                    newFlag &= 64;
                    result = newFlag >> 6 == 1 ? "1" : "";
                    break;
                    
            }

            return result;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Passes slTemp to the service by reference. GetBIOSB shares the same list.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Uses the caller's timing list instead of slTemp and forwards the optional number and
            // question strings unchanged.
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);

        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            // The setters forward to the BIOS-data service. WriteBIOS and SCEWinSetValue are
            // separate calls on the same service.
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
        #endregion
        #endregion
        /// <summary>
        /// Index codes for SystemInfor: X is 25600000, followed by Y, Line, RECX, RECY, Width and
        /// Height at consecutive values.
        /// </summary>
        public enum PHASE_LED_LOCATION
        {
            X = 25600000,
            Y,
            Line,
            RECX,
            RECY,
            Width,
            Height
        }
        /// <summary>
        /// Button image states: Click is 25500000, followed by Down, Over and Disable. They sit
        /// 100000 below PHASE_LED_LOCATION, so the two sets do not overlap.
        /// </summary>
        public enum BUTTON_STATUS
        {
            Click = 25500000,
            Down,
            Over,
            Disable
        }
    }
}
