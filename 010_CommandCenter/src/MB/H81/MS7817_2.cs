/*
 * Implements the Mainboard overrides for one board. The constructor picks a chipset string from
 * the board name, creates the CPU, SMB, SuperIO, clock, BIOS-data and DDR services, fills the
 * option lists in parallel and loads default fan settings into DefaultValue. getVol and the fan
 * speed getters touch hardware only when bHWAction is true and the item's SystemInfor label is
 * non-empty; otherwise they return the last cached m_ field. Voltage items are handled by list
 * position: getVolCount, getVol, setVol, getVolDefault and the warning methods all pass indexes
 * into lists such as vt.Vol1, whose entries are in units of 1/100000. CPU-side voltages go through
 * mailbox commands with a ×1024 encoding, board rails through SMBus register bytes, and fan curves
 * through SuperIO banks guarded by bsetFanControl.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ExtensionMethods;
using CommandCenter.Class;

namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Most hardware-facing state lives in the m_ fields below. They work as a per-item cache: a
    /// getter overwrites its field only after a hardware read it accepts, and then returns the
    /// field, so a rejected or skipped read returns the previous value (0 before the first read).
    /// </summary>
    class MS7817_2 : Mainboard
    {
        private const int VOLTAGE   = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// getVol divides every result by this value, so a table value of 100000 comes out as 1.0.
        /// This matches getVolCount, which divides by 100000.0 and prints four decimals.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Each *_SLV member is passed as the slave and each *_PORT member as the register to
        /// ByteRead and ByteWrite in getVol and setVol. CPU_PHASE is handed to uP1618 instead.
        /// Several members share a value such as 0xFF, which a C# enum permits.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
              CLOCK_GEN                                         = 0xD2
            , VOL1_SLV                                          = 0xFF
            , VOL1_PORT                                         = 0xFF
            , VOL2_SLV                                          = 0xFF
            , VOL2_PORT                                         = 0xFF
            , VOL3_SLV                                          = 0xFF
            , VOL3_PORT                                         = 0xFF
            , VOL4_SLV                                          = 0x20
            , VOL4_PORT                                         = 0x01
            , VOL5_SLV                                          = 0x20
            , VOL5_PORT                                         = 0x02
            , VOL6_SLV                                          = 0x26
            , VOL6_PORT                                         = 0x01
            , REFVOL1_SLV                                       = 0x26
            , REFVOL1_PORT                                      = 0x02
            , REFVOL2_SLV                                       = 0x26
            , REFVOL2_PORT                                      = 0x03
            , REFVOL3_SLV                                       = 0x28
            , REFVOL3_PORT                                      = 0x01
            , REFVOL4_SLV                                       = 0x28
            , REFVOL4_PORT                                      = 0x02
            , REFVOL5_SLV                                       = 0x8A
            , REFVOL5_PORT                                      = 0xFF
            , REFVOL6_SLV                                       = 0xFF
            , REFVOL6_PORT                                      = 0xFF
            , CPU_PHASE                                         = 0x8A
            , POWER_METER                                       = 0xB4
            , POWERGEN                                          = 0x00

            , HW_MONITOR2                                       = 0x5C
            , HW_MONITOR3                                       = 0x5A
        }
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
            DRMOS10= 0x1A,
        }
        /// <summary>
        /// Codes passed to getPowerCardValue. The amp and watt methods convert V1, V2 and V3 with
        /// separate formulas, and the watt methods scale them by 3.3, 5 and 12.
        /// </summary>
        private enum POWERCARD
        {
            V1  = 0x20,
            V2  = 0x21,
            V3  = 0x22,
        }
        /// <summary>
        /// Upper bounds are in the same 1/100000 units as the voltage and offset lists, while the
        /// FSB bounds are compared with vt.FSB entries directly. IsWarningLevel flags entries at or
        /// above an upper bound. getWarningLevel turns each bound into the position of the nearest
        /// list entry.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
              FSB_Upper          =   103
            , FSB_Lower          =    97
            , Vol1_Upper         = 230000
            , Vol1_Lower         =      0
            , Vol2_Upper         = 130000
            , Vol2_Lower         =      0
            , Vol3_Upper         = 120000
            , Vol3_Lower         =      0
            , Vol4_Upper         = 130000
            , Vol4_Lower         =      0
            , Vol5_Upper         = 180000
            , Vol5_Lower         =      0
            , Vol6_Upper         = 180000
            , Vol6_Lower         =      0
            , RefVol_Upper       =  80000
            , RefVol_Lower       =      0
            , RefVol5_Upper      = 120000
            , RefVol5_Lower      =      0
            , VolOffset1_Upper   =   5000
            , VolOffset1_Lower   =      0
            , VolOffset2_Upper   =   5000
            , VolOffset2_Lower   =      0
            , VolOffset3_Upper   =  10000
            , VolOffset3_Lower   =      0
            , VolOffset4_Upper   =  20000
            , VolOffset4_Lower   =      0
            , VolOffset5_Upper   =  20000
            , VolOffset5_Lower   =      0
            , VolOffset6_Upper   =  20000
            , VolOffset6_Lower   =      0
        }

        /// <summary>
        /// Cached getVol results, one per voltage item. Each holds the list entry that the last
        /// hardware read snapped to, in 1/100000 units.
        /// </summary>
        long m_Vol1;
        long m_Vol2;
        long m_Vol3;
        long m_Vol4;
        long m_Vol5;
        long m_Vol6;
        long m_RefVol1;
        long m_RefVol2;
        long m_RefVol3;
        long m_RefVol4;
        long m_RefVol5;
        long m_RefVol6;
        /// <summary>
        /// Offsets decoded by getVolOffset, in 1/100000 units. getVol looks them up in the offset
        /// lists with an exact match.
        /// </summary>
        long m_VolOffset1;
        long m_VolOffset2;
        long m_VolOffset3;
        long m_VolOffset4;
        long m_VolOffset5;
        long m_VolOffset6;
        /// <summary>
        /// GPU frequency, pre-multiplied by 100000 so that the shared division at the end of getVol
        /// gives back the plain product of ratio and half the clock.
        /// </summary>
        float m_GPUFrequency;
        /// <summary>
        /// Raw SuperIO voltage readings kept between hardware reads. getVol multiplies them by 100
        /// before its common division, which nets a division by 1000.
        /// </summary>
        float m_HWVol1;
        float m_HWVol2;
        float m_HWVol3;
        float m_HWVol4;
        float m_HWVol5;
        float m_HWVol6;
        float m_HWVol7;
        /// <summary>
        /// LED flags for getPhaseLED, which returns their negation.
        /// </summary>
        bool m_Led1;
        bool m_Led2;
        bool m_Led3;
        bool m_Led4;
        bool m_Led5;
        bool m_Led6;
        bool m_Led7;

        Class_PELRAVELSuperIOService  Class_PELRAVELSuperIOService = null;
        Class_MSISMBService      Class_MSISMBService     = null;
        Class_PELRAVELClockService    Class_PELRAVELClockService   = null;
        Class_MSIBIOSDataService Class_MSIBIOSDataService= null;
        Class_MSICPUService      Class_MSICPUService     = null;
        Class_MSIWMIService      Cass_MSIWMIService      = null;
        Class_MSIDDRService      Class_MSIDDRService     = null;

        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// Builds the GPU, ring, CPU-ratio and FSB lists and answers LockMailBox, which blanks the
        /// mailbox-driven items in SystemInfor. It must exist before buildTable or SystemInfor run.
        /// </summary>
        CommandCenter.CPU.CPU               CPU      = null;
        /// <summary>
        /// Phase-controller helper. checkCPUAutoPhase and setPhase1 pass it the CPU_PHASE address
        /// together with apsconfig.
        /// </summary>
        CommandCenter.UPI.uP1618            uP1618   = null;

        /// <summary>
        /// Sensor voltages in volts, written by the get*SensorVolt methods after their scaling.
        /// </summary>
        float m_CPUSensorVolt = 0;
        float m_33SensorVolt  = 0;
        float m_5SensorVolt   = 0;
        float m_12SensorVolt  = 0;
        float m_GPUSensorVolt = 0;

        //ratio
        float m_GTMutilper = 0;
        /// <summary>
        /// getRingsetMutilper and getRingMutilper both write this field, so whichever read hardware
        /// last decides what both return until the next hardware read.
        /// </summary>
        float m_RingMutilper = 0;
        /// <summary>
        /// getCPUMutilper and getCPUsetMutilper share this field in the same way, even though they
        /// query different CPU-service values.
        /// </summary>
        float m_CPUMutilper = 0;

        int m_OCGenie = 0;

        //temp and fan
        int m_CoreNo = 0;
        int m_ThreadNo = 0;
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
        /// Last accepted fan speeds. In the CPU and system 1–3 getters, a reading of 0x4444 or more
        /// is rejected and the previous value stays.
        /// </summary>
        int m_CPUFan = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;

        //efficiency
        double m_Iin = 0;
        double m_Iout = 0;
        double m_Vin = 0;
        double m_Vout = 0;

        //phase
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        int m_svid = 0;

        //Adjust
        int GPMode = 0;

        //Other
        int OCMode = 0;

        /// <summary>
        /// vtt is the list position of a rail whose label contains VTT, and vttVol is that rail's
        /// SYSTEMINFOR index, both found by the constructor. A -1 in either means no such rail, and
        /// runGPMode then does not touch it.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        string bios = "";

        /// <summary>
        /// Display lists filled by buildTable and copied into csItem by getVolCount. csFanCtl is in
        /// the same order as the pos values of setFanControl.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();

        List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Three bytes from buildPhaseConfig, passed to uP1618 by both checkCPUAutoPhase and
        /// setPhase1.
        /// </summary>
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// One threshold per fan, indexed 0 to 4. The list is empty until initFanLimit runs, so
        /// getFanLimit and setFanLimit throw ArgumentOutOfRangeException before that.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Default SuperIO settings read once by the constructor. The default fan methods index it
        /// in nine-entry groups per fan, with mode, minimum speed, maximum speed, low and high
        /// temperature at +0, +1, +4, +6 and +8. The groups start at 0x00 for system fan 4, 0x09
        /// for the CPU fan, 0x12 for system fans 1 and 3, and 0x24 for system fan 2.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the per-core ratio and frequency fallbacks clear and refill through
        /// getCPUMaxTurboRatio_CoreRatioLimit.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to the BIOS data service. GetBIOS and GetBIOSB share
        /// it, so its contents carry over from one call to the next.
        /// </summary>
        List<string> slTemp = new List<string>();
        int MBID = 0;
        int MBVER = 0;
        /// <summary>
        /// Board name from the constructor. Substring tests on it pick the chipset string both here
        /// and in SystemInfor.
        /// </summary>
        string sMB = "";

        /// <summary>
        /// True while setFanControl or setFanTempControl is writing. The speed getters then skip
        /// hardware and return cached values, and getFanControl and getFanTempControl wait in 50 ms
        /// steps until it is false again.
        /// </summary>
        bool bsetFanControl = false;

        public MS7817_2(string _sMB)
        {
            // Must be set before anything else, because the chipset test on the next line and
            // SystemInfor's chipset items both read sMB.
            sMB = _sMB;

            // The comm service receives the chipset string: the first of the two tested names
            // found in sMB, otherwise the third.
            Class_PELRAVELCommService    = new Class_PELRAVELCommService("INTEL", sMB.IndexOf("H81") != -1? "H81":sMB.IndexOf("H87") != -1?"H87":"B85", 0, 0, 1, 0, 0, 0x5C, 0x5A, 0x04);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService     = new Class_MSISMBService();
            Class_PELRAVELClockService   = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService     = new Class_MSICPUService();
            Class_MSIBIOSDataService= new Class_MSIBIOSDataService();
            Class_MSIDDRService     = new Class_MSIDDRService();

            // Created before the tables are built, because buildTable calls its Build* methods and
            // SystemInfor calls its LockMailBox.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // ddrtiming receives the shared services and the chipset string from SystemInfor. Its
            // timing ranges are built later by DelayLoading.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, this.SystemInfor((int)SYSTEMINFOR.PH_MS_CHIPSET), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // Builds the lists for SYSTEMINFOR indices 0 to 60 concurrently and logs each index
            // name. No two cases of buildTable append to the same list. Items whose SystemInfor
            // label is empty keep empty lists. Parallel.For returns only after every call has
            // finished.
            Parallel.For(0, 61, (int i) => { Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });
            // Runs after the table build because getVol looks positions up in the lists. Each rail
            // between CPU_VOL and VCC_IN whose label contains VTT is read from hardware, and a
            // later match overwrites an earlier one.
            for (int i = (int)SYSTEMINFOR.CPU_VOL; i <= (int)SYSTEMINFOR.VCC_IN; ++i)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // getVol stores the position in vtt through its pos1 parameter. The float it
                    // returns is discarded here.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            buildPhaseLimit();
            buildPhaseConfig();
            // DefaultValue must be filled before any getDefaultFan* or GetDefaultFanMode call,
            // since those index it at fixed offsets up to 0x31.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Builds the DDR timing ranges in ddrtiming on request instead of during construction.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when the caller gives only the id.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1)
        {
            MBID = mbid;
            MBVER = mbver;
        }

        public override int getMBID() { return MBID; }
        public override int getMBVER() { return MBVER; }

        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five 1000 rpm entries without clearing the list. A second call leaves ten
        /// entries, and indexes 0 to 4 keep pointing at the first five.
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
        /// fanid is a direct list index, valid only from 0 to the list length minus one.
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
        /// Timing 0 and 81 go to ddrtiming and every other value to the DDR service. The chosen
        /// service fills csItem and bDIMM.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// ddrtiming returns the value for the given channel (default 0), and it is turned into
        /// text with ToString.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string str = "";
            str = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return str;

        }

        /// <summary>
        /// Forwards the channel to ddrtiming, which GetTimingValue and SetTimingValue also use with
        /// their own Channel argument.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads a memory-mapped dword. The low nibble is returned through ratio, and bit 4 selects
        /// one of two multipliers for the frequency. The result is truncated to int before it is
        /// returned as a float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int ReturnFM = 0;
            ReturnFM = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int MultFactorFMSF = (ReturnFM & (1 << 4)) >> 4;
            
            ReturnFM = ReturnFM & 0x0F;
            ratio = ReturnFM;
            // With nibble 8 and blck 100: bit 4 clear gives (8·2·13333+5)·100/10000 = 2133.33,
            // truncated to 2133. Bit 4 set gives 8·2·10000·100/10000 = 1600.
            if (MultFactorFMSF == 0)
                ReturnFM = (int)Convert.ToDouble(((int)(ReturnFM) * 2 * 13333 + 5) * blck / 10000.0);
            else
                ReturnFM = (int)Convert.ToDouble((int)(ReturnFM) * 2 * 10000 * blck / 10000.0);
           
            return ReturnFM;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying, so a 100.3 clock with ratio 35
            // gives 3500.
            int freq = (int)getCPUClock() * (int)getCPUMutilper();

            return freq;

        }
        
        /// <summary>
        /// Hardware is queried only when bHWAction is true. Otherwise the cached ratio from the
        /// last read comes back, which is 0 before any read.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            return m_CPUMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            return m_RingMutilper;
        }

        /// <summary>
        /// Queries a different CPU-service value than getRingsetMutilper but stores it in the same
        /// cache.
        /// </summary>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            return m_RingMutilper;
        }

        /// <summary>
        /// Uses the same command-then-read pattern on MSR 0x150 as setCPUMutilperMailbox, with
        /// command 0x80000110. The low byte of the value returned by readMSR is the ratio, so
        /// 0x00000016 gives 22.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 read_value = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                UInt32 result = Class_PELRAVELCommService.readMSR(0x150, ref read_value);
                m_GTMutilper = (result & 0xFF);
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Defaults are looked up in the CPU service by string key. res starts at 0 and is returned
        /// as the CPU service leaves it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float res = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref res);
            return res;
        }
        public override float getDefaultRingMutilper()
        {
            float res = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref res);
            return res;
        }

        /// <summary>
        /// Writes the shared CPU-ratio cache, so a later getCPUMutilper without bHWAction returns
        /// this set ratio.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            return m_CPUMutilper;
        }

        /// <summary>
        /// Mailbox default ratio, looked up by key in the same way as the other defaults.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float res = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref res);
            return res;
        }

        /// <summary>
        /// Refreshes m_CoreNo from the CPU service, then appends one default per core under the
        /// keys Core1Raiolimit, Core2Raiolimit and so on. value is not cleared first, so old
        /// entries stay ahead of the new ones.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float res = 0;
            int core = 0, thread = 0;
            getCPUCoreAndThreadNumber(ref core, ref thread, false);
            for (int i = 0; i < core; ++i)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i+1), ref res);
                value.Add(res);
            }
           
        }

        /// <summary>
        /// The only writer of m_CoreNo and m_ThreadNo. bHWAction has no effect here: the CPU
        /// service is always asked.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes m_CoreNo, so it reports per-core temperatures only after
        /// getCPUCoreAndThreadNumber has set the count.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Fills TurboRatioLimit through the CPU service using m_CoreNo and returns the maximum
        /// turbo ratio. bHWAction is passed on, so the CPU service decides whether to read
        /// hardware.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio=0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)MaxTurboRatio;
        }
        /// <summary>
        /// Same core-count dependence on m_CoreNo as the other per-core methods.
        /// </summary>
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
        /// Uses the clock service's per-core ratios unless the list is empty or its first entry is
        /// negative. In that case the turbo ratio limits stand in, taking at most iCoreNo of them
        /// and never more than eight.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> ratio = new List<double>();
            ratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (ratio.Count == 0 || ratio[0] < 0)
            {
                ratio.Clear();
                TurboRatio.Clear();
                // A hardware read is forced here so that TurboRatio holds current limits, not the
                // previous call's.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                for (int i = 0; i < iCoreNo && i < 8; ++i)
                    ratio.Add(TurboRatio[i]);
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
                // Each fallback frequency is the core's turbo limit times the base clock, e.g. 39
                // × 100 = 3900. getCPUClock asks the clock service whatever its argument is.
                for (int i = 0; i < iCoreNo && i < 8; ++i)
                    freq.Add(TurboRatio[i] * getCPUClock(i == 0));
            }
            return freq;
        }

        public override long checkOVSwitch()
        {
            long val;
            val = 0;
           

            return val * VOLT_UNIT;
        }

        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Decodes mailbox command 0x10, sub-index 0. Zero means Auto and comes back as -1. Other
        /// raw values are clamped to 0x333–0x733, divided by 1024, rounded to thousandths and
        /// scaled by 100. Raw 1229 gives 1229/1024·10000 = 12001.95, then (12001.95+5)/10 truncated
        /// to 1200, result 120000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long val;
            int temp = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref temp);
            val = temp;
            // The clamp bounds decode to 80000 and 180000. For example 0x333 = 819 gives
            // 819/1024·10000 = 7998.05, then (7998.05+5)/10 truncated to 800, then ×100.
            val = (val == 0) ? -1 : (val < 0x333) ? 0x333 : (val > 0x733) ? 0x733 : val;
            if (val >= 0)
            {
                double val2 = Convert.ToDouble(val) / 1024.0;
                val = (int)(((val2 * Convert.ToDouble(10000)) + 5) / 10);
            }
            // The -1 for Auto passes through unscaled, so getVol can match it against the -1 entry
            // at the head of vt.Vol2.
            return (val >= 0) ? (val * 100) : val;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Applies the same ×1024 decoding to command 0x12, sub-index 0, with no Auto case. The
        /// upper clamp 0xC28 = 3112 decodes to 3112/1024·10000 = 30390.6, then (30390.6+5)/10
        /// truncated to 3039, result 303900.
        /// </summary>
        public override long getSVIDOffset()
        {
            long val;
            int temp = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref temp);
            val = temp;
            val = (val < 0x4CD) ? 0x733 : (val > 0xC28) ? 0xC28 : val;
            double val2 = Convert.ToDouble(val) / 1024.0;
            val = (int)(((val2 * Convert.ToDouble(10000)) + 5) / 10);
            return val * 100;
        }
        /// <summary>
        /// Sub-index 2 of command 0x10, decoded exactly like getVCoreOffset. setRingVol writes the
        /// same sub-index through command 0x11.
        /// </summary>
        public override long getRingOffset()
        {
            long val;
            int temp = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref temp);
            val = temp;
            val = (val == 0) ? -1 : (val < 0x333) ? 0x333 : (val > 0x733) ? 0x733 : val;
            if (val >= 0)
            {
                double val2 = Convert.ToDouble(val) / 1024.0;
                val = (int)(((val2 * Convert.ToDouble(10000)) + 5) / 10);
            }
            return (val >= 0) ? (val * 100) : val;
        }

        /// <summary>
        /// Sub-index 1 of command 0x10, decoded like getVCoreOffset. setGTVol writes the same
        /// sub-index through command 0x11.
        /// </summary>
        public override long getGTOffset()
        {
            long val;
            int temp = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref temp);
            val = temp;
            val = (val == 0) ? -1 : (val < 0x333) ? 0x333 : (val > 0x733) ? 0x733 : val;
            if (val >= 0)
            {
                double val2 = Convert.ToDouble(val) / 1024.0;
                val = (int)(((val2 * Convert.ToDouble(10000)) + 5) / 10);
            }
            return (val >= 0) ? (val * 100) : val;
        }
        /// <summary>
        /// Reads the offset for index Vol (0 to 5, the same indexes setVolOffset uses) and decodes
        /// it without clamping. Raw 51 gives 51/1024·10000 = 498.0, then (498.0+5)/10 truncated to
        /// 50, result 5000. Negative raw values skip the decoding and are only multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long val;
            int temp = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref temp);
            val = temp;
            if (val >= 0)
            {
                double val2 = Convert.ToDouble(val) / 1024.0;
                val = (int)(((val2 * Convert.ToDouble(10000)) + 5) / 10);
            }
            return (val * 100);
        }
        public override long checkCPUOVSwitch()
        {
            long val;
            val = 0;
            return val * VOLT_UNIT;
        }

        /// <summary>
        /// Returns whole degrees, mostly from cache. CPU_CORE_TEMP and CPU_TJMAX_TEMP query the CPU
        /// service on every call, NB_TEMP is always 0, and any id without a case gives 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int val = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_TEMP) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    val = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYS_TEMP:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_TEMP) != "")
                    {
                        // Reads SuperIO register 0x90 through hw_GetnVolt. Readings of 255 or more
                        // are rejected, and the previous m_SYSTemp is returned instead.
                        val = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        if (val < 255)
                            m_SYSTemp = val;
                    }
                    val = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.NB_TEMP:
                    val = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_TEMP:
                    val = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPU_TJMAX_TEMP:
                    val = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP1) != "")
                        m_MOSTemp1 = 20;
                    val = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP2) != "")
                        m_MOSTemp2 = 25;
                    val = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP3) != "")
                        m_MOSTemp3 = 30;
                    val = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP4) != "")
                        m_MOSTemp4 = 35;
                    val = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP5) != "")
                        m_MOSTemp5 = 40;
                    val = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP6) != "")
                        m_MOSTemp6 = 45;
                    val = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP7) != "")
                        m_MOSTemp7 = 50;
                    val = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP8) != "")
                        m_MOSTemp8 = 55;
                    val = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP9) != "")
                        m_MOSTemp9 = 60;
                    val = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOS_TEMP10) != "")
                        m_MOSTemp10 = 65;
                    val = m_MOSTemp10;
                    break;
            }
            return val;
        }

        /// <summary>
        /// Clears csItem and fills it with display strings in list order, so each string's position
        /// is the pos that setVol expects. Entries of -1 show as Auto, and voltages are divided by
        /// 100000 and printed with four decimals, so 120000 becomes 1.2000.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string temp;
            switch (Vol)
            {
                // count is set only in the cases that take a list length. The cases that copy PLL,
                // fan or phase strings leave it at 0, so for them only csItem.Count gives the
                // number of items.
                case (int)SYSTEMINFOR.GPU_RATIO:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        // Ratios print with one decimal, so 35 becomes 35.0.
                        temp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); ++i)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }

                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        if (vt.RingRatio[i] == -1)
                            temp = "Auto";
                        else
                            temp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        temp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)SYSTEMINFOR.FSB_FRQ:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        temp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, temp);
                    }

                    break;

                case (int)SYSTEMINFOR.CPU_VOL:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        if (vt.Vol1[i] == -1)
                            temp = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        if (vt.Vol2[i] == -1)
                            temp = string.Format("Auto", vt.Vol2[i] / 100000.0);
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)SYSTEMINFOR.GT_VOL:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        if (vt.Vol3[i] == -1)
                            temp = string.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_VOL:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        temp = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)SYSTEMINFOR.VDD_VOL:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        temp = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)SYSTEMINFOR.VCC_IN:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        temp = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;

                // Five reference items share vt.DDRRef, which the DDR_REF_VOL1 build fills.
                // DDR_REF_VOL5 has its own list, vt.DDRRef5, with an Auto entry at its head.
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                case (int)SYSTEMINFOR.DDR_REF_VOL6:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        if (vt.DDRRef5[i] == -1)
                            temp = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            temp = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;

                // All six offset items display vt.VolOffset1. The six offset lists are built with
                // identical contents, 0 to 495000 in steps of 500, so positions agree across them
                // whenever all are built.
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; ++i)
                    {
                        temp = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, temp);
                    }
                    break;
                // The string lists are copied as buildTable made them: 100 rpm steps for the fan
                // limit, Auto and Disable for the phases, and four percentages for fan control.
                case (int)SYSTEMINFOR.FAN_LIMIT:
                    for (int i = 0; i < csFanThreshold.Count(); ++i)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    for (int i = 0; i < csPhase1.Count(); ++i)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                case (int)SYSTEMINFOR.PHASE3:
                case (int)SYSTEMINFOR.PHASE4:
                case (int)SYSTEMINFOR.PHASE5:
                case (int)SYSTEMINFOR.PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); ++i)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                case (int)SYSTEMINFOR.SYS_FAN1:
                case (int)SYSTEMINFOR.SYS_FAN2:
                case (int)SYSTEMINFOR.SYS_FAN3:
                case (int)SYSTEMINFOR.SYS_FAN4:
                    for (int i = 0; i < csFanCtl.Count(); ++i)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return count;
        }

        /// <summary>
        /// Asks the clock service on every call, whatever bHWAction is.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double val=0;
            val = Class_PELRAVELClockService.GetClockValue();

            return val;
        }

        /// <summary>
        /// Returns false whatever SetClockValue does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {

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
        /// <summary>
        /// Applies the ratio list using m_CoreNo, so the core count comes from the last
        /// getCPUCoreAndThreadNumber call.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 read_value = 0, write_value = 0;
            // This is a read-modify-write through MSR 0x150. Command 0x80000010 reads, the low
            // byte is replaced by value, and command 0x80000011 writes back.
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            write_value = Class_PELRAVELCommService.readMSR(0x150, ref read_value);
            write_value &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, write_value, 0x80000011);
        }

        /// <summary>
        /// Uses m_CoreNo as the core count, like setCoreCPUMutilper.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While bsetFanControl is true, the SuperIO is not read and the cached speed comes back.
        /// Otherwise register 0xC2 is read, and values of 0x4444 or more are rejected so the cache
        /// keeps its previous speed.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int FanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN) != "")
                {
                    FanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (FanSpeed < 0x4444)
                        m_CPUFan = FanSpeed;
                }
            }
            return m_CPUFan;
        }

        /// <summary>
        /// Same pattern as getCPUFan, on register 0xC4.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int FanSpeed = 0;

            if (!bsetFanControl) 
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN1) != "")
                {
                    FanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);

                    if (FanSpeed < 0x4444)
                        m_SYSFan1 = FanSpeed;
                }
            }

            return m_SYSFan1;
        }

        /// <summary>
        /// Same pattern as getCPUFan, on register 0xC8.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int FanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN2) != "")
                {
                    FanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);

                    if (FanSpeed < 0x4444)
                        m_SYSFan2 = FanSpeed;
                }
            }
            return m_SYSFan2;
        }
        /// <summary>
        /// Uses the same register as getSYSFan1, as SYS_FAN3 does in every fan method here (same
        /// bank and defaults as system fan 1), but keeps its own cache.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int FanSpeed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN3) != "")
                {
                    FanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);

                    if (FanSpeed < 0x4444)
                        m_SYSFan3 = FanSpeed;
                }
            }

            return m_SYSFan3;
        }

        /// <summary>
        /// Does not check bsetFanControl. It stores the raw 0xC0 reading and returns 0 for anything
        /// above 0x4444, while the stored value stays raw.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN4) != "")
            {
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }

            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            int FanSpeed = 0;
            return m_SYSFan5 = FanSpeed;
        }

        /// <summary>
        /// Returns the item's value divided by VOLT_UNIT and writes its list position to pos1. pos1
        /// starts at 0 and becomes -1 when a hardware value is not in the list. With bHWAction
        /// false or an empty label, nothing is read, pos1 stays 0 and the cached value is returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float val = 0;
            byte val2 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQ:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_GPU_CHECK) != "")
                    {
                        int return_value = 0;
                        return_value = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A zero clock uses 100 as the multiplier; otherwise the clock is read a
                        // second time. Ratio 22 at clock 100 gives 22·50·100000 = 110000000, which
                        // the final division turns into 1100.
                        double GpuPLLMultiplier = (getCPUClock(true) == 0) ? 100 : getCPUClock();
                        m_GPUFrequency = return_value * (float)(GpuPLLMultiplier / 2) * 100000; // GpuPLL * GPU Multiplier
                    }
                    val = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_GPU_CHECK) != "")
                    {
                        int return_value = 0;
                        return_value = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // pos1 is the position of the raw ratio in vt.GPURatio, or -1 if it is not
                        // there.
                        pos1 = vt.GPURatio.IndexOf(return_value);
                    }
                    val = pos1;
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        float Ring_RecentRatio = getRingsetMutilper(true);
                        // Readings of 0 or 80 are treated as Auto and searched for as -1, the
                        // value that getVolCount shows as Auto.
                        float Ring_Auto = (Ring_RecentRatio == 0.0f || Ring_RecentRatio == 80.0f) ? -1.0f : Ring_RecentRatio;

                        pos1 = vt.RingRatio.IndexOf(Ring_Auto);

                    }
                    val = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                    {
                        m_Vol1 = getSVIDOffset();

                        // Snaps the decoded mailbox value to the nearest vt.Vol1 entry by absolute
                        // difference. OrderBy is stable, so on a tie the earlier, lower entry
                        // wins: 120050 lies between 120000 and 120100 and resolves to 120000.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    val = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SVID_VOL) != "")
                    {
                        // getVCoreVID returns 0, so this is the decoded offset alone. Auto arrives
                        // as -1 and matches the -1 at the head of vt.Vol2 with zero difference,
                        // giving position 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();

                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    val = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VOL) != "")
                    {
                        m_Vol3 = getRingOffset();

                        // vt.Vol3 has the same layout as vt.Vol2, so a ring offset of Auto also
                        // resolves to position 0.
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    val = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOL) != "")
                    {
                        // Board rails read one SMBus byte, and 64 is folded to 0 before the
                        // lookup. A byte not found in vt.Vol4ToSMBVal leaves pos1 at -1 and m_Vol4
                        // unchanged. Byte 10 gives position 10 and 115000, returned as 1.15.
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    val = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VDD_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDD_VOL) != "")
                    {
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    val = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VCC_IN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCC_IN) != "")
                    {
                        // vt.Vol6ToSMBVal holds bytes 0x50 down to 0x41 first and then 0 to 0x3F,
                        // so byte 0 is at position 16 and maps to 150000.
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    val = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL1) != "")
                    {
                        // All SMBus reference rails share vt.DDRRef and vt.DDRRefToSMBVal. These
                        // list bytes 0x3F down to 0 first and then 0x41 to 0x50, so byte 0x3F is
                        // at position 0.
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL2) != "")
                    {
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL3) != "")
                    {
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL4) != "")
                    {
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL5) != "")
                    {
                        // This item is carried by the mailbox instead of SMBus. getGTOffset's
                        // value is snapped to vt.DDRRef5 by nearest entry, like the CPU voltages.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    val = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL6) != "")
                    {
                        val2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (val2 == 64)
                            val2 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val2);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    val = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL_OFFSET) != "")
                    {
                        // Offset items use an exact IndexOf with no snapping, so a decoded value
                        // off the 500 grid gives pos1 -1. Indexes 0, 2 and 1 are read for the CPU,
                        // GT and ring offsets, the same indexes setVol writes.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    val = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VOL_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    val = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOL_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    val = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOL_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    val = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDD_VOL_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    val = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCC_IN_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    val = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.VIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIN) != "")
                    {
                        // The raw reading is multiplied by 100 here and divided by 100000 at the
                        // end, a net division by 1000, so 1200 becomes 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);

                    }
                    val = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_VCC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCC) != "")
                    {
                        // Retries while the reading is zero or negative, up to seven reads; the
                        // break comes after the read made when count is 6. The doubled reading is
                        // the one tested and kept.
                        int count = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (count > 5)
                                break;
                            ++count;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    val = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.VPCH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VPCH) != "")
                    {
                        int count = 0;
                        do
                        {
                            // Same retry loop as CPU_VCC, without doubling the reading.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (count > 5)
                                break;
                            ++count;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    val = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_VCC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VCC) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (count > 5)
                                break;
                            ++count;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    val = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_GT_VCC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_GT_VCC) != "")
                    {
                        int count = 0;
                        do
                        {
                            // Doubled like CPU_VCC before the retry test.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (count > 5)
                                break;
                            ++count;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    val = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.VSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSA) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (count > 5)
                                break;
                            ++count;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    val = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                                break;
                            ++count;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    val = m_HWVol7 * 100;
                    break;
            }

            // Every branch passes through this division, including ratios and frequencies.
            return val / VOLT_UNIT;
        }
        /// <summary>
        /// Returns a default list position, not a value, as a double. -1 comes back when the
        /// default is not in its list or the item has no case.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos1 = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:

                    float res = 0;

                    res = getDefaultRingMutilper();
                    // Defaults of 0 or 80 map to position 0; any other default is searched for as
                    // a whole number in vt.RingRatio.
                    if ((int)res == 0 || (int)res == 80)
                    { pos1 = 0; }
                    else
                    { pos1 = vt.RingRatio.IndexOf((int)res); }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int max = 0;
                    int min;
                    min = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio in
                    // vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);

                    pos1 = vt.Multiplier.IndexOf((int)max);

                    break;

                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.PH_GPU_CHECK) != "")
                    {
                        int return_value = 0;
                        // Reads a different memory address than the GPU branches of getVol, and
                        // returns the position of that ratio in vt.GPURatio.
                        return_value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos1 = Convert.ToDouble(vt.GPURatio.IndexOf(return_value));
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    // 180000 is searched for unless the list starts with -1. vt.Vol1 from
                    // buildVolTable1 has no -1, so the default is position (180000−120000)/100 =
                    // 600.
                    long valVol = 180000;

                    if (vt.Vol1[0] < 0)
                        valVol = -1;
                    pos1 = vt.Vol1.IndexOf(valVol);
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    long valVol2 = 120000;
                    // vt.Vol2 starts with -1, so the default is -1 at position 0.
                    if (vt.Vol2[0] < 0)
                        valVol2 = -1;
                    pos1 = vt.Vol2.IndexOf(valVol2);
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    long valVol3 = 120000;

                    if (vt.Vol3[0] < 0)
                        valVol3 = -1;
                    pos1 = vt.Vol3.IndexOf(valVol3);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    // Board-rail defaults are the position of register byte 0: position 0 for DRAM
                    // and VDD, and 16 for VCC_IN.
                    pos1 = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VDD_VOL:
                    pos1 = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VCC_IN:
                    pos1 = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                case (int)SYSTEMINFOR.DDR_REF_VOL6:
                    // Byte 0 is at position 63 of vt.DDRRefToSMBVal, and vt.DDRRef holds 75000
                    // there.
                    pos1 = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                    long valVolR5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        valVolR5 = -1;
                    pos1 = vt.DDRRef5.IndexOf(valVolR5);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    // Every offset default is position 0, the zero offset. vt.VolOffset2 stands in
                    // for all six because they are built alike.
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos1;
        }
        /// <summary>
        /// pos must be a valid index of the list for Vtype, or the list indexer throws. The entry
        /// is compared with the upper threshold, so with vt.Vol4 stepping 1000 from 105000, every
        /// position from 25 up (130000 and more) warns. DDR_REF_VOL6 and types with no case never
        /// warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool flag = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_FRQ:
                    // FSB is the only type with a lower bound: entries outside 97 to 103 warn.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.VDD_VOL:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.VCC_IN:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL6:
                    flag = false;
                    break;
                // The CPU and GT offsets share the 5000 limit, position 10 in the 500-step list.
                // The ring offset uses 10000 (position 20), and the board-rail offsets use 20000
                // (position 40).
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        flag = true;

                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        flag = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        flag = true;
                    break;
            }
            return flag;


        }
        /// <summary>
        /// Sets maxIndex to the position nearest the upper threshold and minIndex to 0. Types with
        /// no case leave both untouched. For vt.Vol1, the entry nearest 230000 is exact, at
        /// (230000−120000)/100 = 1100.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_FRQ:
                    // FSB falls back to the whole list when 97 or 103 is not present.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    {
                        // The nearest entry is cast to int and searched for again with IndexOf,
                        // which gives its first position. A miss sets maxIndex to 0 for voltages
                        // but to the last position for offsets.
                        int index= (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(index) > -1)
                            maxIndex = vt.Vol1.IndexOf(index);
                        else
                            maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    {
                        int index = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(index) > -1)
                            maxIndex = vt.Vol2.IndexOf(index);
                        else
                            maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    {
                        int index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(index) > -1)

                            maxIndex = vt.Vol3.IndexOf(index);
                        else
                            maxIndex = 0;

                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    {
                        int index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(index) > -1)
                            maxIndex = vt.Vol4.IndexOf(index);
                        else
                            maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDD_VOL:
                    {
                        int index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(index) > -1)
                            maxIndex = vt.Vol5.IndexOf(index);
                        else
                            maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCC_IN:
                    {
                        // For vt.Vol6, 180000 is at position 16 + (180000−150000)/1500 = 36.
                        int index = (int)vt.Vol6.OrderBy(p=>GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper,p)).First();
                        if(vt.Vol6.IndexOf(index) > -1)

                            maxIndex = vt.Vol6.IndexOf(index);
                        else
                            maxIndex = 0;

                    }

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                    {
                        // For vt.DDRRef, 80000 is the second entry of the upper run, at position
                        // 65.
                        int index = (int)vt.DDRRef.OrderBy(p=>GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper,p)).First();
                        if(vt.DDRRef.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef.IndexOf(index);
                        else
                            maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                    {
                        int index = (int)vt.DDRRef5.OrderBy(p=>GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper,p)).First();
                        if(vt.DDRRef5.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(index);
                        else
                            maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    {
                        int index = (int)vt.VolOffset1.OrderBy(p=>GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper,p)).First();
                        if(vt.VolOffset1.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;

                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    {
                        int index = (int)vt.VolOffset3.OrderBy(p=>GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper,p)).First();
                        if(vt.VolOffset3.IndexOf(index) > -1)

                            maxIndex = vt.VolOffset3.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                    }
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    {
                        int index = (int)vt.VolOffset4.OrderBy(p=>GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper,p)).First();
                        if(vt.VolOffset4.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                    }
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns |a − b| as the square root of the squared difference, after casting both to int.
        /// It is the sort key for every nearest-entry search in this class; for 120050 and 120000
        /// it gives 50.
        /// </summary>
        int GetVoltageDiscount(long a, long b)
        {
            int tmp = (int)a - (int)b;
            double val = Math.Pow((double)tmp, 2.0);
            double ret = Math.Sqrt(val);

            return (int)ret;
        }

        /// <summary>
        /// Register 0x8B scaled by 1/1000, with a single read and no retry.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Register 0x8A scaled by 1/1000, retried up to seven times while the result is zero or
        /// negative, as in getVol.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000.0f;
                    if (count > 5)
                        break;
                    ++count;
                }
                while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Raw ÷ 1000 × 2, so a reading of 1650 gives 3.3.
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2);
                    if (count > 5)
                        break;
                    ++count;
                }
                while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Raw ÷ 1000 × 5, so a reading of 1000 gives 5.0.
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) / 1000.0f * 5);
                    if (count > 5)
                        break;
                    ++count;
                }
                while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Raw ÷ 1000 × 11, so a reading of 1090 gives 11.99.
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f * 11);
                    if (count > 5)
                        break;
                    ++count;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Appends 1841 entries from 120000 to 304000 in steps of 100, since i·184000/1840 equals
        /// 100·i, paired with the loop index as raw value. The largest product, 1840·184000 =
        /// 338560000, stays within int.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; ++i)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / 1840));
            }

        }

        /// <summary>
        /// Puts -1 for Auto at the head of both lists, then 1301 entries from 80000 to 210000 in
        /// steps of 100, so position p ≥ 1 holds 80000 + 100·(p−1). Low is the top of the range,
        /// not the bottom.
        /// </summary>
        private void buildVolTable2()
        {
            int High = 1300;
            int Low = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for(int i=0; i<=High; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (Low - 80000) / (High)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2, for vt.Vol3.
        /// </summary>
        private void buildVolTable3()
        {
            int High = 1300;
            int Low = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = 0; i <= High; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (Low - 80000) / (High)));
            }
        }

        /// <summary>
        /// 64 entries: register byte i maps to 105000 + 1000·i, so byte 0x3F gives 168000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0; i <= 0x3F; ++i)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        /// <summary>
        /// Byte i maps to 150000 + 1000·i, up to 213000 at 0x3F.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0; i <= 0x3F; ++i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }
        }

        /// <summary>
        /// 80 entries in two runs. Bytes 0x50 down to 0x41 give 30000 to 142500 in steps of 7500.
        /// Bytes 0 to 0x3F then give 150000 to 244500 in steps of 1500 (94500/63).
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0x50; i >= 0x41; --i)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 0x50) * 112500 / (-15)));
            }

            for (int i = 0x00; i <= 0x3F; ++i)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * (244500 - (150000)) / (0x3F)));
            }
        }

        /// <summary>
        /// 991 entries, 0 to 495000 in steps of 500, each paired with its index i. The other five
        /// offset builders produce identical lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }

        /// <summary>
        /// Called concurrently from the constructor, once per index, and each case fills its own
        /// lists. The GPU, ring and CPU-ratio lists are filled only while still empty; FSB has no
        /// such check.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB_FRQ:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                // The voltage and offset lists depend on SystemInfor. With the labels this class
                // returns, only CPU_VOL, SVID_VOL and VCC_IN can have one, and the first two only
                // while the mailbox is not locked.
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.SVID_VOL) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOL) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOL) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VDD_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VDD_VOL) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VCC_IN:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IN) != "")
                        buildVolTable6();
                    break;
                // This build fills the reference list shared by items 1 to 4 and 6, which have no
                // build of their own.
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                    break;

                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL6:
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOL_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOL_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOL_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VDD_VOL_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IN_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;

                // csPhase1 and csPhase2To6 each get Auto and Disable. csPhase2To6 is built under
                // PHASE2 and reused for phases 3 to 6.
                case (int)SYSTEMINFOR.PHASE1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.FAN_LIMIT:
                    // Fifty entries, from 100 rpm to 5000 rpm.
                    for (int i = 1; i <= 50; ++i)
                    {
                        string sVal = i * 100 + " rpm";
                        csFanThreshold.Add(sVal);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    // Listed in setFanControl's pos order, so pos 0 is 100.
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
        /// 80 entries. Bytes 0x3F down to 0 give 43500 to 75000 in steps of 500; bytes 0x41 to 0x50
        /// then give 77500 to 115000 in steps of 2500.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0x00; --i)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 0x3F) * (75000 - 43500) / (-0x3F)));
            }

            for (int i = 0x41; i <= 0x50; ++i)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 0x41) * (115000 - (77500)) / (0x0F)));
            }
        }

        /// <summary>
        /// Same -1 head and 80000–210000 range as buildVolTable2.
        /// </summary>
        private void buildRefVolTable5()
        {
            int High = 1300;
            int Low = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= High; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (Low - 80000) / (High)));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits until no fan write is running, then reads the control value for the fan's SuperIO
        /// id; CPUFanSpeed is filled by the same call. Fan ids with no case return 0 without a
        /// read.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            int val = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    val = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Values come from DefaultValue at 0x2E for the CPU fan, 0x2F for system fans 1 and 3,
        /// 0x31 for system fan 2 and 0x2D for system fan 4. CPUFanSpeed is not changed.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int val = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    val = DefaultValue[0x2E];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    val = DefaultValue[0x2F];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    val = DefaultValue[0x31];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    val = DefaultValue[0x2F];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    val = DefaultValue[0x2D];
                    break;
            }
            return val;
        }
        /// <summary>
        /// Sets a fixed duty for one fan. pos becomes a percentage and a PWM byte: 0 gives 100 and
        /// 255, 1 gives 75 and 191, 2 gives 50 and 127, 3 gives 25 and 63, and any other pos is
        /// treated like 2. The flag stays raised for the whole sequence.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            this.bsetFanControl = true;
            int tmp = 0;
            int val = 0;
            switch (pos)
            {
                case 0:
                    tmp = 100;
                    val = 255;
                    break;
                case 1:
                    tmp = 75;
                    val = 191;
                    break;
                case 2:
                    tmp = 50;
                    val = 255 / 2;
                    break;
                case 3:
                    tmp = 25;
                    val = 255 / 4;
                    break;
                default:
                    tmp = 50;
                    val = 255 / 2;
                    break;
            }

            // Fans map to SuperIO banks: the CPU fan to 2, system fans 1 and 3 to 3, system fan 2
            // to 9 and system fan 4 to 1. Register 0x02 gets 0x42 for the CPU fan and 0x40 for the
            // others, then 0x35, 0x36 and 0x37 are written, then the curve with tmp as both
            // speeds.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, tmp, tmp, 32, 32, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, tmp, tmp, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, tmp, tmp, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, tmp, tmp, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, tmp, tmp, 32, 32, 32, 0x77);
                    break;
            }
            this.bsetFanControl = false;

            return;
        }
        public override string FanControlPosToValue(int pos)
        {
            string val = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int tmp = 100 - (pos * 25);
            val = string.Format("{0}", tmp);
            val += " %";
            return val;

        }
        /// <summary>
        /// Waits until no fan write is running, then reads bank registers 0x27 and 0x2A as PWM
        /// bytes and 0x22 and 0x24 as temperatures. The bytes become rounded percentages: 191 gives
        /// (191/255·1000+5)/10 = 75.4, truncated to 75.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            byte val = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (int)(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
            }
        }

        /// <summary>
        /// Uses the same bank mapping as the other fan methods and does not wait on bsetFanControl.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }
        /// <summary>
        /// Does the same as getFanTempControl but reads DefaultValue instead of the chip, using the
        /// per-fan groups described at DefaultValue. It does not wait on bsetFanControl.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte val = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    val = (byte)DefaultValue[0x0A];
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)DefaultValue[0x0D];
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x0F];
                    HighTemp = (byte)DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    val = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    val = (byte)DefaultValue[0x25];
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)DefaultValue[0x28];
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x2A];
                    HighTemp = (byte)DefaultValue[0x2C];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    val = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    val = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    val = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((((val / 255.0f) * 1000.0f) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
            }
        }
        /// <summary>
        /// Writes a temperature curve. The order is: mode register, then the curve (LowTemp is
        /// passed for both of its first two temperature slots, before HighTemp), then 0x35 = 0x65,
        /// a 150 ms pause, and finally 0x36 = 0.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            this.bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    // Join with a timeout on the current thread blocks it for that long, here 150
                    // ms.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x0);
                    break;
            }
            this.bsetFanControl = false;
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
        /// Returns false when the high nibble of register 0x02 is zero or register 0x24 is below
        /// 40, and true otherwise, including for fan ids with no case. Mode 0x42 with 60 gives
        /// true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int mode = 0;
            int highTemp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x02);
                    highTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    highTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x02);
                    highTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    highTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    highTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Applies the same test to DefaultValue: the mode is the first entry of each fan's group
        /// and the high temperature the ninth.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int mode = 0;
            int highTemp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    mode = DefaultValue[0x09];
                    highTemp = DefaultValue[0x11];
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    mode = DefaultValue[0x12];
                    highTemp = DefaultValue[0x1A];
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    mode = DefaultValue[0x24];
                    highTemp = DefaultValue[0x2C];
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    mode = DefaultValue[0x12];
                    highTemp = DefaultValue[0x1A];
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    mode = DefaultValue[0x00];
                    highTemp = DefaultValue[0x08];
                    if ((mode & 0xF0) == 0 || highTemp < 40)
                        return false;
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            double val = 0;

            return val;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string str = "";
            double val = this.getPowerCardValue(pw);
            // The reading is multiplied by 8 and printed with four decimals.
            str = (val * 8).ToString("#0.0000");
            return str;
        }
        /// <summary>
        /// Converts the three card readings to currents and adds them: V1·8/54.214 + 1,
        /// V2·8/52.56959, and (V3·8 − 80.832)/88.9467 + 1. The format pads to two integer digits,
        /// so 4.5 prints as 04.50 A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double val1 = 0;
            double val2 = 0;
            double val3 = 0;
            double retval = 0;

            val1 = this.getPowerCardValue((int)POWERCARD.V1);
            val2 = this.getPowerCardValue((int)POWERCARD.V2);
            val3 = this.getPowerCardValue((int)POWERCARD.V3);

            val1 = (val1 * 8 / 54.214) + 1;
            val2 = val2 * 8 / 52.56959;
            val3 = ((val3 * 8) - 80.832) / 88.9467 + 1;

            retval = val1 + val2 + val3;
            string str = string.Format("{0:00.00} A", retval);

            return str;
        }

        /// <summary>
        /// Uses the same three conversions as getPowerCardAmpValue, scaled by 3.3, 5 and 12 before
        /// they are added.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double val1 = 0;
            double val2 = 0;
            double val3 = 0;
            double retval = 0;

            val1 = this.getPowerCardValue((int)POWERCARD.V1);
            val2 = this.getPowerCardValue((int)POWERCARD.V2);
            val3 = this.getPowerCardValue((int)POWERCARD.V3);


            val1 = ((val1 * 8 / 54.214) + 1) * 3.3;
            val2 = (val2 * 8 / 52.56959) * 5;
            val3 = (((val3 * 8) - 80.832) / 88.9467 + 1) * 12;

            retval = val1 + val2 + val3;
            string str = string.Format("{0:00.00} W", retval);
            return str;
        }
        /// <summary>
        /// Non-positive readings print as 00.00 W. A positive reading for a code other than V1 to
        /// V3 prints without conversion.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double val = 0;

            val = this.getPowerCardValue(pw);
            if (val > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        val = ((val * 8 / 54.214) + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        val = (val * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        val = (((val * 8) - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            else 	val = 0.0;

           string str = string.Format("{0:00.00} W", val);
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
        /// Applies GPMode. Mode 0 sets phase 1 to the number returned by
        /// SystemInfor(PH_CPU_SLED2_CHECK, 8), which is "8", and phases 2–6 to 1. Modes 1 and 2 set
        /// every phase to 0. Only phases with a label are written. Each mode then rewrites the VTT
        /// position found by the constructor, one step lower in mode 2.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED2_CHECK, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK) != "") setPhase((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK, 0);
                    // Requiring vtt ≥ 1 keeps vtt − 1 a valid position.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);

                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int temp_Iout = (int)this.getIout(bHWAction);

            if (temp_Iout > 100)
                temp_Iout = 90;

            double val = this.getEfficiency(bHWAction);

            Random random = new Random();
            int ran = random.Next(1, 10);

            if (val < 0)
                val = 2 / ran;

            return val;
        }

        public override string getPowerSavingValue()
        {

            string str = "";

            // One decimal and two integer digits, so 87.24 prints as 87.2 %.
            str = string.Format("{0:00.0} %", this.getPowerSaving());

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

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool val = false;
            if (bHWAction)
            {
                m_OCGenie = 0;

                val = !(m_OCGenie == 1);
            }
            return val;
        }
        /// <summary>
        /// Returns the negation of the cached LED flag. Only SLED2 reads hardware: it enables GPIO
        /// 5,1 and reads that pin's output level. For the other LEDs a hardware request sets the
        /// flag to true, so they then read as false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool val = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PH_CPU_SLED1_CHECK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED1_CHECK) != "")
                    {

                        m_Led1 = true;
                    }
                    val = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED2_CHECK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED2_CHECK) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    val = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED3_CHECK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED3_CHECK) != "")
                    {

                        m_Led3 = true;
                    }
                    val = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED4_CHECK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED4_CHECK) != "")
                    {

                        m_Led4 = true;
                    }
                    val = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED5_CHECK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED5_CHECK) != "")
                    {

                        m_Led5 = true;
                    }
                    val = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED6_CHECK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED6_CHECK) != "")
                    {

                        m_Led6 = true;
                    }
                    val = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED7_CHECK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED7_CHECK) != "")
                    {

                        m_Led7 = true;
                    }
                    val = !m_Led7;
                    break;
            }

            return val;
        }


        /// <summary>
        /// Only SLED2 drives a pin. ON writes 0 and off writes 1, and getPhaseLED negates the read,
        /// so a pin at 0 reads back as true.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.PH_CPU_SLED1_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED1_CHECK) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED2_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED2_CHECK) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ((ON ? 0 : 1)));
                    
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED3_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED3_CHECK) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED4_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED4_CHECK) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED5_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED5_CHECK) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED6_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED6_CHECK) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED7_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_SLED7_CHECK) != "")
                    {

                    }
                    break;
            }
        }

        /// <summary>
        /// Piecewise quadratic on a raw byte, truncated toward zero. 100 gives −13 + 88.32 + 60.623
        /// = 135.9, so 135. 200 uses the second curve: −116 − 24.14 + 111.63 = −28.5, so −28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp_dr;
            if (MOSTemp < 128)
                temp_dr = -0.0013 * Convert.ToDouble(MOSTemp * MOSTemp) + 0.8832 * Convert.ToDouble(MOSTemp) + 60.623;
            else
                temp_dr = -0.0029 * Convert.ToDouble(MOSTemp * MOSTemp) - 0.1207 * Convert.ToDouble(MOSTemp) + 111.63;

            return (int)temp_dr;
        }

        /// <summary>
        /// Each current and voltage getter clamps its field at 0 and ignores bHWAction.
        /// </summary>
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Iin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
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
        /// Efficiency is Pout/Pin·100. Results above 100 are reported as 90 and negative results as
        /// 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double val = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            val = pout / pin * 100;
            if (val > 100)
                val = 90;

            return Math.Max(val, 0);
        }

        public override string getPoutValue()
        {
            string str = "";

            // Three decimals and two integer digits, so 5.5 prints as 05.500 W.
            str = string.Format("{0:00.000} W", getPout());

            return str;
        }

        public override string getEfficiencyValue()
        {
            string str = "";

            str = string.Format("{0:00.0} %", getEfficiency());

            return str;
        }

        /// <summary>
        /// A true result puts 0 in getPhase1's high nibble and false puts 1.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the cached phase code, refreshed from hardware when bHWAction is set and the
        /// phase has a label, and writes display text to sPhase. Phase 1 prints its low nibble as a
        /// count; phases 2–6 pick a csPhase2To6 entry by the high nibble.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int val = 0;

            switch (Phase)
            {
                case (int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK) != "")
                        {
                            m_Phase1 = getPhase1();
                        }
                    }
                    val = m_Phase1;
                    // A code of 0x14 prints as 4 phase.
                    sPhase = Convert.ToString(val & 0x0f) + " phase";
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK) != "")
                        {
                            m_Phase2 = getPhase2();
                        }
                    }
                    val = m_Phase2;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK) != "")
                        {
                            m_Phase3 = getPhase3();
                        }
                    }
                    val = m_Phase3;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK) != "")
                        {
                            m_Phase4 = getPhase4();
                        }
                    }
                    val = m_Phase4;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK) != "")
                        {
                            m_Phase5 = getPhase5();
                        }
                    }
                    val = m_Phase5;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK) != "")
                        {
                            m_Phase6 = getPhase6();
                        }
                    }
                    val = m_Phase6;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE_CHECK:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK) == "CPU Phase"))
                    {
                        Phase = val;
                        switch (Phase)
                        {
                            case 0:
                                // m_svid is 0 with Auto text and 2 with Disabled, and this cached
                                // value is what the case returns.
                                m_svid = 0;
                                sPhase = "Auto";
                                break;
                            default:
                                m_svid = 2;
                                sPhase = "Disabled";
                                break;
                        }
                    }
                    val = m_svid;
                    break;
            }
            return val;
        }

        /// <summary>
        /// Packs two fields. The high nibble is 0 when checkCPUAutoPhase is true and 1 otherwise.
        /// The low nibble is 2 plus the three GPIO levels of group 7, pins 5 to 7. Auto off with
        /// levels 1, 0 and 1 gives 0x10 + 4 = 0x14.
        /// </summary>
        private int getPhase1()
        {
            int val = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int phase_num = 2;
            int e = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int f = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int h = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phase_num = phase_num + e + f + h;
            

            return val + phase_num;
        }

        private int getPhase2()
        {
            
            // Bit 0 of I/O port 0x50C is inverted: 1 gives 0 and 0 gives 1.
            byte val = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            val &= 0x01;
            return val == 1 ? 0 : 1;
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
        /// Checks the phase's label again before dispatching, so runGPMode's own label test is
        /// repeated here.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK:
                    if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {
            // Passes PhaseNum to uP1618 together with the CPU_PHASE address and apsconfig.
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
        /// Reads CMOS through bank 0x72 and returns one field from it. Unknown types return 0 and
        /// leave sFunc as it was. A BitArray built from a byte numbers bits from the least
        /// significant one, so index 5 is mask 0x20.
        /// </summary>
        public override byte getCMOSFunc(int FuncType ,ref string sFunc, bool bHWAction = false)
        {
            byte val = 0;
            switch (FuncType)
            {
                case (int)_CMOS_FUNC_TYPE.C1E:
                    int C1EBit = 5;
                    BitArray bitC1E = new BitArray(new Byte[] { System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC)) });

                    val = bitC1E[C1EBit] ? (byte)1 : (byte)0;
                    break;


                case (int)_CMOS_FUNC_TYPE.TURBOMODE:
                    int TurboModeBit = 4;
                    // Bit 4 of offset 0xEC, copied through bool and byte arrays; a byte of 0x30
                    // gives 1.
                    BitArray bitTurboMode2 = new BitArray(new Byte[] { System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC)) });
                    bool[] bbitTurboMode2 = new bool[bitTurboMode2.Count];
                    bitTurboMode2.CopyTo(bbitTurboMode2, 0);
                    byte[] bytebitTurboMode2 = bbitTurboMode2.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    val = bytebitTurboMode2[TurboModeBit];
                    break;
                case (int)_CMOS_FUNC_TYPE.CPU_RATIO:
                    // The low six bits hold the ratio, which reads back unchanged after
                    // setCMOSFunc has ORed in its two flag bits.
                    val = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    val &= (0x3F); //max 63, 00111111

                    string model_name = "";
                    string Brand_name = "";
                    string Frq = "";
                    Class_MSICPUService.getCPUInfo_Name(ref model_name, ref Brand_name, ref Frq);
                    // One specific brand string caps the ratio at 0x1B, which is 27.
                    if (Brand_name.ToUpper() == "2600K" && val > 0x1B)// for 2600k, max ratio = 27
                        val = 0x1B;
                    break;
                case (int)_CMOS_FUNC_TYPE.PLLOVERRIDE:
                    int PLLOverrideBit = 6;
                    // sFunc starts as the first PLL entry. It stays there when the top two bits
                    // equal 3, beyond the three entries. 0x80 gives 2 and the third entry.
                    sFunc = vt.PLLOverride[0];
                    int tmp  = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    val = (byte)(tmp >> PLLOverrideBit);
                    if (val < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[val];
                    break;

                case (int)_CMOS_FUNC_TYPE.PHASE_SHADOW_EN:

                    int PHASE_SHADOW_EN_bit = 7;
                    int PHASE_SHADOW_EN_bit_Reserved = 1;
                    BitArray bitShadow2 = new BitArray(new Byte[] { System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC)) });
                    // sFunc reports bit 1 as "1" or "0"; the return value is bit 7.
                    bool bytebitBoolShadow = bitShadow2[PHASE_SHADOW_EN_bit_Reserved];
                    sFunc = bytebitBoolShadow ? "1" : "0";
                    val = bitShadow2[PHASE_SHADOW_EN_bit] ? (byte)1 : (byte)0;
                    break;
                    
            }
            return val;
        }

        /// <summary>
        /// Read-modify-writes one CMOS byte through bank 0x72 for each function type. Writes to
        /// 0xEC and 0xED are followed by a write of 0x86 to I/O port 0xB2; the C1E and PLL writes
        /// are not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            switch (FuncType)
            {
                case (int)_CMOS_FUNC_TYPE.C1E:
                    // With the chipset strings this class's SystemInfor returns, the test is never
                    // true, so the bit used is 3.
                    int offset = SystemInfor((int)SYSTEMINFOR.PH_MS_CHIPSET).ToUpper() == "P67" ? 1 : 3;    //P67=1, Z68=3
                    int offset2 = 2;
                    var binaryResult = new BitArray(new byte[] { (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7) });
                    bool[] bbb = new bool[binaryResult.Count];
                    binaryResult.CopyTo(bbb, 0);
                    byte[] result_E7 = bbb.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // ValueToSet goes into one bit, and any non-zero value packs back as 1. Bit 2
                    // is always set. Reading 0x00 with value 1 writes 0x0C.
                    result_E7[offset] = (Byte)ValueToSet;
                    result_E7[offset2] = 1;

                    int value_E7 = 0;
                    for (int bit = 0; bit < result_E7.Length; ++bit)
                        value_E7 |= (result_E7[bit] != 0 ? 1 : 0) << bit;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, value_E7);

                    break;


                case (int)_CMOS_FUNC_TYPE.TURBOMODE:
                    int offset3 = 4;
                    int offset4 = 5;
                    var binaryResult2 = new BitArray(new byte[] { (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC) });
                    bool[] TurboMode2bbb = new bool[binaryResult2.Count];
                    binaryResult2.CopyTo(TurboMode2bbb, 0);
                    byte[] result_TurboMode2 = TurboMode2bbb.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Bit 4 takes the value and bit 5 is set, so 0x00 with value 1 writes 0x30.
                    result_TurboMode2[offset3] = (Byte)ValueToSet;
                    result_TurboMode2[offset4] = 1;

                    int value_TurboMode2 = 0;
                    for (int bit = 0; bit < result_TurboMode2.Length; ++bit)
                        value_TurboMode2 |= (result_TurboMode2[bit] != 0 ? 1 : 0) << bit;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value_TurboMode2);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)_CMOS_FUNC_TYPE.CPU_RATIO:
                    int offset5 = 7;

                    // Bits 7 and 6 are ORed onto the ratio, so 35 (0x23) is written as 0xE3.
                    int Temp_CPU_Ratio = (int)System.Convert.ToDouble(ValueToSet);
                    Temp_CPU_Ratio |= (0x1 << offset5);

                    int offset6 = 6;
                    Temp_CPU_Ratio |= (0x1 << offset6);


                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, Temp_CPU_Ratio);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)_CMOS_FUNC_TYPE.PLLOVERRIDE:
                    int offset9 = 6;

                    byte Temp_PLLOverride = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Bits 0–5 are kept, the new value is shifted into bits 6 and 7, and bit 0 is
                    // set. 0x12 with value 2 becomes 0x93.
                    Temp_PLLOverride &= 0x3F;

                    int Temp_PLL_Ovveride;
                    Temp_PLL_Ovveride = (int)Convert.ToDouble(ValueToSet);
                    Temp_PLL_Ovveride = Temp_PLL_Ovveride << offset9 | Temp_PLLOverride;
                    Temp_PLL_Ovveride |= (0x1 << 0);       //enable PLLOverride bit.
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, Temp_PLL_Ovveride);
                    break;

                case (int)_CMOS_FUNC_TYPE.PHASE_SHADOW:
                    int bit_ShadowBit = 4;
                    var binaryResult_ShadowBit = new BitArray(new byte[] { (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC) });
                    // Only bit 4 is set. CopyTo into an int array packs the eight bits into the
                    // low byte of the int.
                    binaryResult_ShadowBit[bit_ShadowBit] = true;

                    int[] shadowBit_bbb = new int[1];
                    binaryResult_ShadowBit.CopyTo(shadowBit_bbb, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, shadowBit_bbb[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;


                case (int)_CMOS_FUNC_TYPE.PHASE_SHADOW_EN:
                    int ShadowEnBit = 0;    //control phase shadow enable
                    int ShadowBit_Reserved_Bit = 1;
                    int ShadowBit5 = 2;
                    int ShadowBit4 = 4;
                    int ShadowBit6 = 5;
                    int ShadowBit7 = 6;
                    var binaryResult_ShadowBit_EN = new BitArray(new byte[] { (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC) });

                    // Bits 0 and 6 are cleared, bits 2 and 4 set, bits 1 and 5 follow ValueToSet,
                    // and bits 3 and 7 keep their value. 0x00 becomes 0x36 for a non-zero value
                    // and 0x14 for 0.
                    binaryResult_ShadowBit_EN[ShadowEnBit] = false;
                    binaryResult_ShadowBit_EN[ShadowBit_Reserved_Bit] = (ValueToSet > 0) ? true : false;
                    binaryResult_ShadowBit_EN[ShadowBit5] = true;
                    binaryResult_ShadowBit_EN[ShadowBit4] = true;
                    binaryResult_ShadowBit_EN[ShadowBit6] = (ValueToSet > 0) ? true : false;
                    binaryResult_ShadowBit_EN[ShadowBit7] = false;

                    int[] shadowBit_EN_bbb = new int[1];
                    binaryResult_ShadowBit_EN.CopyTo(shadowBit_EN_bbb, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, shadowBit_EN_bbb[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Turns a position from getVolCount into a write; pos must be valid in the item's list or
        /// the indexer throws. Mailbox items go through setVol1, setSVIDVol, setRingVol and
        /// setGTVol. Board rails write their register byte over SMBus, and offsets go to
        /// setVolOffset.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    // CPU_VOL writes command 0x13 and SVID_VOL writes 0x11 sub-index 0. Each
                    // matches the read getVol uses for the same item: 0x12, and 0x10 sub-index 0.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.SVID_VOL) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOL) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOL) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDD_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VDD_VOL) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VCC_IN:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IN) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                    // The GPIO call runs even when the item has no label; only the SMBus write
                    // depends on the label.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL1) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL2) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL3) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL4) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_VOL6) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOL_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOL_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOL_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VDD_VOL_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IN_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// The parameter holds a 1/100000 value, not a position. It is encoded as value·1024/10000,
        /// rounded to tenths: 120000 gives (12288+5)/10 = 1229, which getVCoreOffset decodes back
        /// to 120000. The Auto value -1 sends 0, which the read side returns as -1.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0? 0:(pos*1024/10000 +5)/10, false);
        }

        private void setSVIDVol(int Vol)
        {
            // Same encoding on command 0x13. The largest vt.Vol1 entry, 304000, needs 311296000
            // before the division, which is within int range.
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // Zero offsets are sent as 0. Others use the same encoding, so 5000 becomes (512+5)/10
            // = 51, which getVolOffset reads back as 5000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0? Offset: (Offset * 1024 / 10000 + 5) / 10);

        }

        /// <summary>
        /// Returns text for each item, and an empty string means the item is absent; many getters,
        /// setters and table builders check for this before touching hardware. Mailbox-driven items
        /// return empty while the CPU reports LockMailBox. For image and LED items, index selects a
        /// file path (2–5) or a fixed numeric string (6 and up).
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string val = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.PH_MS_CHIPSET:
                    // Chosen by substring: the first of the two tested names found in sMB,
                    // otherwise the third.
                    val = sMB.IndexOf("H81") != -1? "H81":sMB.IndexOf("H87") != -1?"H87":"B85";
                    break;
                case (int)SYSTEMINFOR.NB:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.PH_MS_NORTHBRIDGE:
                    val = sMB.IndexOf("H81") != -1? "H81":sMB.IndexOf("H87") != -1?"H87":"B85";
                    break;
                case (int)SYSTEMINFOR.SB:
                    val = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.PH_MS_SOUTHBRIDGE:
                    val = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:            //for Ring Clock
                    val = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:            //for CPU Clock
                    val = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.PH_GPU_CHECK:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_VOL:
                    val = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_FREQUENCY:
                    val = "100";
                    break;
                case (int)SYSTEMINFOR.FSB_FRQ:                       // for FSB Frequency
                    break;

                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.PCIE_FREQUENCY:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    val = this.CPU.LockMailBox() ? "" : "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.SVID_VOL:
                    val = this.CPU.LockMailBox() ? "" : "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                case (int)SYSTEMINFOR.DRAM_VOL:
                case (int)SYSTEMINFOR.VDD_VOL:
                    break;
                case (int)SYSTEMINFOR.VCC_IN:
                    val = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VOL:
                    val = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL1:
                case (int)SYSTEMINFOR.DDR_REF_VOL2:
                case (int)SYSTEMINFOR.DDR_REF_VOL3:
                case (int)SYSTEMINFOR.DDR_REF_VOL4:
                case (int)SYSTEMINFOR.DDR_REF_VOL5:
                case (int)SYSTEMINFOR.DDR_REF_VOL6:
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VOL_OFFSET:
                case (int)SYSTEMINFOR.VDD_VOL_OFFSET:
                case (int)SYSTEMINFOR.VCC_IN_OFFSET:
                    break;

                case (int)SYSTEMINFOR.VIN:
                    val = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VCC:
                    val = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.VPCH:
                    val = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VCC:
                    break;
                case (int)SYSTEMINFOR.CPU_GT_VCC:
                    val = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VSA:
                case (int)SYSTEMINFOR.VCCIN:
                    break;

                case (int)SYSTEMINFOR.FAN_LIMIT:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:   //CPU Fan
                    val = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:    //SYS_FAN1
                    val = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                case (int)SYSTEMINFOR.SYS_FAN3:
                case (int)SYSTEMINFOR.SYS_FAN4:
                    break;
                case (int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK:
                case (int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK:
                case (int)SYSTEMINFOR.PH_CPU_PHASE3_CHECK:
                case (int)SYSTEMINFOR.PH_CPU_PHASE4_CHECK:
                case (int)SYSTEMINFOR.PH_CPU_PHASE5_CHECK:
                case (int)SYSTEMINFOR.PH_CPU_PHASE6_CHECK:
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED1_CHECK: //CPU Phase mode
                    switch (index)
                    {
                        case 2:
                            val = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            val = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            val = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                           val = "image2\\LED\\All\\All_Disable.bmp";
                           break;
                    }
                    break;
                case (int)SYSTEMINFOR.PH_CPU_SLED2_CHECK: //CPU Phase
             switch (index)
             {
                    case 2:
                     // Calls SystemInfor again for the phase-1 label; while that label is empty,
                     // index 2 returns nothing.
                     if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK, index) != "")
                         val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                     break;
                    case 3: 
                    val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                     break;
                    case 4: 
                    val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                     break;
                    case 5: 
                    val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                     break;
                  
                    case 6:
                    val="630";
                    break;
                    case 7:
                    val="14";
                    break;
                    case 8:
                    val="8";
                    break;
                    case 9:
                    val="557";
                    break;
                    case 10:
                    val="15";
                    break;
                           
                 
                 default:
                     // The default case also goes back to the phase-1 label and adds " LED" to it,
                     // or returns empty when the label is empty.
                     val = (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE1_CHECK, index) + " LED";
                     break;
             }
                    break;
                    
                case (int)SYSTEMINFOR.PH_CPU_SLED3_CHECK: //CPU Phase1
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK, index) != "")
                                val = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            val = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            val = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            val = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            val = "458";
                            break;
                        case 7:
                            val = "14";
                            break;
                        case 8:
                            val = "1";
                            break;
                        case 9:
                            val = "537";
                            break;
                        case 10:
                            val = "15";
                            break;
                        case 17:
                            val = "1";
                            break;
                        case 18:
                            val = "1";
                            break;


                        default:
                            val = (SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.PH_CPU_PHASE2_CHECK, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PH_MB_IMAGE1:
                    switch (index)
                    {
                        case 6:
                            val = "686"; break;
                        case 7:
                            val = "48"; break;


                        default:
                            val = "1";
                            break;
                    }
                   
                    break;
                case (int)SYSTEMINFOR.PH_CPU_IMAGE:
                    switch (index)
                    {
                        case 6:
                            val = "430"; break;
                        case 7:
                            val = "68"; break;

                        default:
                            val = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PH_DDR_IMAGE1:
                    switch (index)
                    {
                        case 6:
                            val = "589";
                            break;
                        case 7:
                            val = "36";
                            break;

                        default:
                            val = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PH_DDR_IMAGE2:
                    switch (index)
                    {
                        case 6:
                            val = "630";
                            break;
                        case 7:
                            val = "36";
                            break;

                        default:
                            val = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PH_MB_IMAGE2:
                    switch (index)
                    {
                        case 6:
                            val = "686"; break;
                        case 7:
                            val = "93"; break;

                        default:
                            val = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PH_RING_CHECK:	//Ring Clock
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.PH_CPU_RATIO:	//CPU Ratio
                    val = "1";
                    break;

                case (int)SYSTEMINFOR.PH_DRAM_CHECK:	//DRAM Clock
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.PH_CPU_TEMP:	//CPU Temperature
                    val = "CPU";
                    break;
                case (int)SYSTEMINFOR.PH_CPU_MOS_TEMP:
                    val = "System";
                    break;
                case (int)SYSTEMINFOR.PH_DDR2_TEMP:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.SB_VENDOR:
                    val = "Realtek";
                    break;

                case (int)SYSTEMINFOR.PH_CHECK_CPU_CORE:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.PH_CHECK_BIOS_NEW_FLAG:
                    byte flag;
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Decided by bit 7 of get_NewBios: any byte of 0x80 or more gives "1".
                    val = (flag >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PH_CHECK_BIOS_EXPERT:
                    byte expert;
                    expert = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 is kept, so 0x40 gives "1".
                    expert &= 0x40;
                    val = (expert >> 6) == 1 ? "1" : "";
                    break;
            }
            return val;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // slTemp is passed by reference on every call, so the BIOS data service can keep or
            // change its contents between GetBIOS and GetBIOSB.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Works on the caller's timing list instead of slTemp.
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

        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// Consecutive values from 15500000 for C1E to 15500005 for PHASE_SHADOW. getCMOSFunc and
        /// setCMOSFunc receive them as int and switch on them.
        /// </summary>
        public enum _CMOS_FUNC_TYPE
        {
            C1E = 15500000,
            TURBOMODE,
            CPU_RATIO,
            PLLOVERRIDE,
            PHASE_SHADOW_EN,
            PHASE_SHADOW
        }
    }
}
