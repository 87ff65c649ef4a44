/*
 * Implements a Mainboard for one board by turning a set of hardware service objects into the
 * getters and setters the rest of the program calls for ratios, clocks, voltages, temperatures,
 * fans, power phases, CMOS flags and BIOS items. The constructor creates the services and then
 * fills the option tables in vt in parallel through buildTable. Each table pairs a list position
 * with a value in table units (VOLT_UNIT, 100000, per volt) and, for SMBus rails, with the raw
 * register byte. getVol reads hardware, snaps the reading to a table position returned in pos1 and
 * returns the table value; setVol takes such a position and writes the matching mailbox word or
 * SMBus byte. SystemInfor works as the feature switch, because an item whose label is empty gets
 * no table, no reads and no writes, while fan writes raise bsetFanControl so the fan readers wait
 * or skip hardware until it clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.CPU;
using System.Collections;
using System.Windows.Forms;
using CommandCenter.Class;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// Most getters follow one pattern: with bHWAction true they read hardware into an m_ field,
    /// otherwise they return that cached field, so a caller can poll cheaply between real reads.
    /// getCPUCoreAndThreadNumber has to run before the per-core methods, because they pass the
    /// cached m_CoreNo, which starts at 0. initFanLimit has to run before getFanLimit or
    /// setFanLimit, which index into FanLimit.
    /// </summary>
    class MS7821 : Mainboard
    {
        /// <summary>
        /// First raw value of the table-building loops; every table loop that uses it starts at raw
        /// value 0.
        /// </summary>
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 0x4e20;
        /// <summary>
        /// Divisor from table units to volts: a vt entry of 120000 is listed by getVolCount as
        /// 1.2000, and getVol returns it as 1.2.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        /// <summary>
        /// Multiplier inside the table formulas: VOLT_STEP * 15000 = 120000 is the base of the Vol1
        /// table, and VOLT_STEP * 10000 = 80000 the base of Vol2 and Vol3.
        /// </summary>
        private const int VOLT_STEP = 0x8;

        /// <summary>
        /// Last rail values read by getVol, in table units; getVol returns them divided by
        /// VOLT_UNIT whenever it is called without bHWAction.
        /// </summary>
        long m_Vol1 = 0, m_Vol2 = 0, m_Vol3 = 0, m_Vol4 = 0, m_Vol5 = 0, m_Vol6 = 0;
        /// <summary>
        /// Cached auxiliary rail values from getVol, in table units; m_RefVol5 holds the GT voltage
        /// that comes from the CPU mailbox rather than from SMBus.
        /// </summary>
        long m_RefVol1 = 0, m_RefVol2 = 0, m_RefVol3 = 0, m_RefVol4 = 0, m_RefVol5 = 0, m_RefVol6 = 0, m_RefVol7 = 0;
        /// <summary>
        /// Cached offsets from getVolOffset, in table units (5000 means 0.05 V), kept as exact
        /// multiples of 100 so they can be found in the VolOffset tables by value.
        /// </summary>
        long m_VolOffset1 = 0, m_VolOffset2 = 0, m_VolOffset3 = 0, m_VolOffset4 = 0, m_VolOffset5 = 0, m_VolOffset6 = 0;
        /// <summary>
        /// m_GPUFrequency and the m_HWVol fields keep the last sensor readings; getVol multiplies
        /// the m_HWVol values by 100 and divides by VOLT_UNIT, so a raw 1200 comes out as 1.2.
        /// </summary>
        float m_GPUFrequency = 0f, m_HWVol1 = 0, m_HWVol2 = 0, m_HWVol3 = 0, m_HWVol4 = 0, m_HWVol5 = 0, m_HWVol6 = 0, m_HWVol7 = 0;

        /// <summary>
        /// Cached LED states for getPhaseLED, which returns the inverse of each flag.
        /// </summary>
        bool m_Led1 = false, m_Led2 = false, m_Led3 = false, m_Led4 = false, m_Led5 = false, m_Led6 = false, m_Led7 = false;

        /// <summary>
        /// Hardware services; every hardware access in this class goes through one of these or the
        /// inherited comm service, and each is created once in the constructor.
        /// </summary>
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class_MSISMBService Class_MSISMBService = null;
        Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class_MSICPUService Class_MSICPUService = null;
        Class_MSIWMIService Cass_MSIWMIService = null;
        Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// DDR timing helper created in the constructor; its range table is only built later, when
        /// DelayLoading runs.
        /// </summary>
        DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU model object that buildTable uses to fill the GPU ratio, ring ratio, CPU ratio and
        /// base clock tables.
        /// </summary>
        CPU.CPU CPU = null;
        /// <summary>
        /// Phase controller used by checkCPUAutoPhase and setPhase1, which pass apsconfig as its
        /// configuration bytes.
        /// </summary>
        UPI.uP1618  uP1618 = null;
        /// <summary>
        /// Cached sensor voltages in volts: raw reading divided by 1000, then multiplied by each
        /// rail's divider factor.
        /// </summary>
        float m_CPUSensorVolt = 0f, m_33SensorVolt = 0f, m_5SensorVolt = 0f, m_12SensorVolt = 0f, m_GPUSensorVolt = 0f;
        /// <summary>
        /// Cached ratios; m_RingMutilper and m_CPUMutilper are each written by two getters, so they
        /// hold whichever read ran last.
        /// </summary>
        float m_GTMutilper = 0f,m_RingMutilper=0f, m_CPUMutilper = 0f;
        /// <summary>
        /// m_CoreNo is passed to every per-core service call and is set only by
        /// getCPUCoreAndThreadNumber.
        /// </summary>
        int m_OCGenie = 0, m_CoreNo = 0, m_ThreadNo = 0;
        int m_CPUTemp = 0, m_SYSTemp = 0, m_NBTemp = 0;
        int m_MOSTemp1 = 0, m_MOSTemp2 = 0, m_MOSTemp3 = 0, m_MOSTemp4 = 0, m_MOSTemp5 = 0, m_MOSTemp6 = 0, m_MOSTemp7 = 0, m_MOSTemp8 = 0, m_MOSTemp9 = 0, m_MOSTemp10 = 0;
        int m_CPUFan = 0, m_CPUFan2 = 0, m_SYSFan1 = 0, m_SYSFan2 = 0, m_SYSFan3 = 0, m_SYSFan4 = 0, m_SYSFan5 = 0;
        double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;
        int m_Phase1 = 0, m_Phase2 = 0, m_Phase3 = 0, m_Phase4 = 0, m_Phase5 = 0, m_Phase6 = 0, m_svid = 0;
        /// <summary>
        /// vtt is a table position and vttVol the SystemInfor id it belongs to; both stay -1 unless
        /// the constructor finds an id whose label contains VTT, and runGPMode reapplies the
        /// voltage only when both are set.
        /// </summary>
        int GPMode = 0, OCMode = 0, vtt = -1, vttVol = -1;

        string bios = "";
        /// <summary>
        /// Option lists for getVolCount, filled by buildTable; positions in csFanCtl line up with
        /// the pos argument of setFanControl.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled once by buildPhaseLimit and buildPhaseConfig during construction.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Holds five entries of 1000 after initFanLimit and is indexed directly by fan id.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Default fan settings read from the Super I/O in the constructor; the default-fan methods
        /// read fixed blocks of it, eight entries per fan.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the core ratio and core frequency fallbacks clear and refill from
        /// hardware on each call.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// List passed by reference to each BIOS data lookup in GetBIOS and GetBIOSB.
        /// </summary>
        List<string> slTemp = new List<string>();
        /// <summary>
        /// Board id and version as handed in through setMBID and returned unchanged by getMBID and
        /// getMBVER.
        /// </summary>
        int MBID = 0,MBVER=0;

        /// <summary>
        /// Vendor string found in the constructor argument; SystemInfor also returns it as the CPU
        /// and north bridge name.
        /// </summary>
        string sMB = "";
        /// <summary>
        /// Builds everything the other methods rely on, in a fixed order: services first, since the
        /// CPU model, DDR timing helper and phase controller take them as arguments; then the vt
        /// tables; then the VTT position, which needs those tables; then the phase byte lists and
        /// fan defaults.
        /// </summary>
        public MS7821(string _sMB)
        {
            sMB = getNBVender(_sMB);
            // The comm service is built from the vendor string found above and fixed bus
            // parameters; the CPU model and the DDR timing helper created below share this one
            // instance.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB, 0x0, 0x0, 0x1, 0x0, 0x0, 0x5C, 0x5A, 0x4);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9","");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            this.ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.LINKCHANNELMODE), (int)Mainboard.MainboardItem.MOTHERBOARD_MAINBOARD_DDR_TIMING_DIC_UMOP, false);
            this.uP1618 = new UPI.uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);
            // The id range is half-open because Parallel.For stops before iEnd, so PCH_SENSOR_TEMP
            // + 1 is the last id passed to buildTable. Each id is logged with its enum name before
            // its table is built.
            int iStart = (int)SYSTEMINFOR.GPU_RATIO;
            int iEnd = (int)SYSTEMINFOR.PCH_SENSOR_TEMP + 2;
            Action<int> act = delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            };
            // Parallel.For returns only after every buildTable call has finished, so the VTT scan
            // below already sees complete tables.
            System.Threading.Tasks.Parallel.For(iStart, iEnd, act);

            // Scans ids 7 to 12 for a label containing VTT, matched after upper-casing; for a
            // match, getVol with bHWAction true reads the current table position into vtt. A later
            // match overwrites an earlier one.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    this.getVol(i,ref vtt,true);
                    vttVol = i;
                }
            }

            buildPhaseLimit();
            buildPhaseConfig();

           // Fills DefaultValue, which getDefaultFanControl, getDefaultFanTempControl2 and
           // GetDefaultFanMode read from.
           Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }
        /// <summary>
        /// Returns the first vendor description, in enum order from 0 through END inclusive, that
        /// occurs as a substring of MB; the search is case-sensitive, so order decides between
        /// overlapping names, and an empty string comes back when nothing matches.
        /// </summary>
        public override string getNBVender(string MB)
        {
            for (int i = 0; i <= (int)Mainboard.sNBVenderItem.END; i++)
            {
                if (MB.IndexOf(Mainboard.sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)i)) != -1)
                {
                    return Mainboard.sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)i);
                }
            }
            return "";
        }
        /// <summary>
        /// Builds the DDR timing range that the constructor leaves out; GetTimingRange with
        /// MEM_DATA_RANGE or 0 reads from that range.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        public override void setMBID(int mbid, int mbver = 1)
        {
            MBID = mbid; MBVER = mbver;
        }
        public override int getMBID() { return MBID; }
        public override int getMBVER() { return MBVER; }
        void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        /// <summary>
        /// Three fixed configuration bytes passed to the phase controller by checkCPUAutoPhase and
        /// setPhase1.
        /// </summary>
        void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x1);
        }

        /// <summary>
        /// Appends five entries of 1000; calling it twice gives ten entries, and getFanLimit and
        /// setFanLimit throw for any fan id that is not below the current count.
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
        /// Sends MEM_DATA_RANGE and 0 to the DDR timing helper and every other timing id to the DDR
        /// service; both fill csItem and bDIMM through the refs.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)SYSTEMINFOR.MEM_DATA_RANGE || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// Reads through the timing helper's per-channel getter and returns the value converted to
        /// text.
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
        /// Reads one memory-mapped register: bit 4 picks one of two formulas and bits 0-3 are the
        /// ratio, also returned through ratio. With ratio 12 and blck 100, bit 4 clear gives
        /// (24*13333+5)*100/10000 = 3199.97, truncated to 3199; bit 4 set gives 24*10000*100/10000
        /// = 2400.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int m_tmpFrequency = 0;
            m_tmpFrequency = Class_PELRAVELCommService.readMemory(0xFED15E00u);

            int power_type = (m_tmpFrequency & (1 << 4)) >> 4;
            m_tmpFrequency &= 0xF;

            // ratio receives the raw 4-bit value before it is turned into a frequency.
            ratio = m_tmpFrequency;
            if (power_type == 0)
                m_tmpFrequency = (int)System.Convert.ToDouble(((m_tmpFrequency * 2) * 13333 + 5) * blck / 10000);
            else
                m_tmpFrequency = (int)System.Convert.ToDouble((m_tmpFrequency * 2) * 10000 * blck/10000);
            return m_tmpFrequency;
        }
        /// <summary>
        /// Both factors are truncated to int before multiplying, and the multiplier is the cached
        /// one, so the result is 0 until a multiplier read with bHWAction has run. 100.0 times 35.0
        /// gives 3500; 99.8 times 35.0 gives 99*35 = 3465.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int freq = (int)getCPUClock() * (int)getCPUMutilper();
            return freq;
        }
        /// <summary>
        /// Reads the live multiplier only when bHWAction is true; getCPUsetMutilper writes the same
        /// field, so the value returned without bHWAction is whichever of the two read last.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper=Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }
    
        /// <summary>
        /// Shares m_RingMutilper with getRingMutilper; getVol with RING_RATIO calls this with
        /// bHWAction true.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper=Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper=Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }
        /// <summary>
        /// Writes a request word to MSR 0x150, reads the reply from the same MSR, and keeps the low
        /// 8 bits of the returned value as the GT ratio.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint edx = 0x0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x0,0x80000110);
                uint uiMSR = Class_PELRAVELCommService.readMSR(0x150,ref edx);
                m_GTMutilper = uiMSR & 0xFF;
            }
            return m_GTMutilper;
        }
        /// <summary>
        /// Each default getter asks the CPU service for one named default; value starts at 0 and is
        /// returned as the service leaves it.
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
        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }
        /// <summary>
        /// Refreshes the core count, then asks for one default limit per core, keyed by the 1-based
        /// core number, and appends it to value after whatever the list already holds.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float core_value = 0;
            int mainboard_cores = 0, mainboard_threads = 0;
            getCPUCoreAndThreadNumber(ref mainboard_cores, ref mainboard_threads);

            for (int i = 0; i < mainboard_cores; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref core_value);
                value.Add(core_value);
            }
        }
        /// <summary>
        /// Besides filling the refs, caches both counts; m_CoreNo then feeds getCoreTemperature,
        /// the turbo ratio methods, setCoreCPUMutilper and setCPUlimit. bHWAction is not consulted,
        /// so the service is asked on every call.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo; m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Returns the maximum turbo ratio and lets the service fill TurboRatioLimit for m_CoreNo
        /// cores; bIsP67 plays no part here.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int value = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref value, ref TurboRatioLimit, bHWAction);
            return (uint)value;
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
        /// Asks the clock service for live per-core ratios; an empty list or a negative first entry
        /// counts as unavailable, and the list is rebuilt from turbo ratio limits read from
        /// hardware.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> result = new List<double>();
            result = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (result.Count == 0 || result[0] < 0)
            {
                result.Clear();
                // TurboRatio is a shared field, so it is cleared before the hardware read appends
                // to it.
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                    // Entries are copied by index; each index is added only while iCoreNo is above
                    // it, except index 5, which is gated on the length of TurboRatio.
                    if(iCoreNo>0)
                result.Add(TurboRatio[0]);
                    if(iCoreNo>1)
                result.Add(TurboRatio[1]);
                    if (iCoreNo > 2)
                result.Add(TurboRatio[2]);
                    if (iCoreNo > 3)
                result.Add(TurboRatio[3]);
                    if (iCoreNo > 4)
                result.Add(TurboRatio[4]);
                    if (TurboRatio.Count>5)
                result.Add(TurboRatio[5]);
                    if (iCoreNo > 6)
                result.Add(TurboRatio[6]);
                    if (iCoreNo > 7)
                result.Add(TurboRatio[7]);
            }
            return result;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each turbo ratio is multiplied by getCPUClock,
        /// which asks the clock service again for every entry: ratio 39 at 100.0 gives 3900.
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
                result.Add(TurboRatio[1] * getCPUClock());
                    if (iCoreNo > 2)
                result.Add(TurboRatio[2] * getCPUClock());
                    if (iCoreNo > 3)
                result.Add(TurboRatio[3] * getCPUClock());
                    if (iCoreNo > 4)
                result.Add(TurboRatio[4] * getCPUClock());
                    if (TurboRatio.Count > 5)
                result.Add(TurboRatio[5] * getCPUClock());
                    if (iCoreNo > 6)
                result.Add(TurboRatio[6] * getCPUClock());
                    if (iCoreNo > 7)
                result.Add(TurboRatio[7] * getCPUClock());
            }
            return result;
        }

        public override long checkOVSwitch()
        {
            return 0;
        }
        /// <summary>
        /// Returns 0, so getVol for CPU_VCORE_VOL works from the offset reading alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads the core voltage word from the CPU mailbox; 0 becomes -1, anything else is clamped
        /// to 819..1843 and converted: raw/1024 gives volts, times 10000 plus 5 then divided by 10
        /// rounds to 0.001 V, and times 100 gives table units. Raw 1229 gives 1.2002, 12006.95/10,
        /// 1200, then 120000; the clamps give 80000 and 180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;
            int offset = 0;
            
            Class_MSICPUService.getMailBoxData(0x10, 0x0,ref offset);
            // -1 later lands on the leading -1 (Auto) entry of the table when getVol searches for
            // the nearest value.
            value = offset == 0 ? -1 : (offset < 819 ? 819 : (offset > 1843 ? 1843 : offset));

            if (value >= 0)
            {
                double d_value = System.Convert.ToDouble(value) / 1024;
                value = (int)(((d_value * 10000) + 5) / 10);
            }

        
            // -1 is passed through without the factor of 100.
            return value >= 0 ? value * 100 : value;
        }

        /// <summary>
        /// Uses the same mailbox reading and conversion as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox word 0x12 and clamps it: anything below 1229, including 0, becomes 1843,
        /// and anything above 3112 becomes 3112. The conversion matches getVCoreOffset, so 1843
        /// gives 180000 and 1229 gives 120000; there is no -1 result here.
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0;
            int offset = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0x0, ref offset);
            value = offset < 1229 ? 1843 : (offset > 3112 ? 3112 : offset);

            double d_value = System.Convert.ToDouble(value) / 1024;
            value = (int)(((d_value * 10000) + 5) / 10);

            return value * 100;
        }

        /// <summary>
        /// Same clamp and conversion as getVCoreOffset, for mailbox sub-id 2.
        /// </summary>
        public override long getRingOffset()
        {
            long value = 0;
            int offset = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref offset);
            value = offset == 0 ? -1 : (offset < 819 ? 819 : (offset > 1843 ? 1843 : offset));

            if (value >= 0)
            {
                double d_value = System.Convert.ToDouble(value) / 1024;
                value = (int)(((d_value * 10000) + 5) / 10);
            }

            return value >= 0 ? value * 100 : value;
        }

        /// <summary>
        /// Same clamp and conversion for sub-id 1; getVol with GPU_VOL snaps the result to the
        /// DDRRef5 table.
        /// </summary>
        public override long getGTOffset()
        {
            long value = 0;
            int offset = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref offset);
            value = offset == 0 ? -1 : (offset < 819 ? 819 : (offset > 1843 ? 1843 : offset));

            if (value >= 0)
            {
                double d_value = System.Convert.ToDouble(value) / 1024;
                value = (int)(((d_value * 10000) + 5) / 10);
            }

            return value >= 0 ? value * 100 : value;
        }
        /// <summary>
        /// Reads the raw offset for one domain without clamping; getVol passes 0 for core, 2 ring,
        /// 1 GT, 3 SA, 4 IO analog and 5 IO digital. Raw 51 gives 51/1024*10000 = 498.05, plus 5
        /// and divided by 10 gives 50, times 100 gives 5000, entry 50 of each VolOffset table. A
        /// negative raw value skips the conversion and is returned times 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long value = 0;
            int offset = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref offset);
            value = offset;

            if (value >= 0)
            {
                double d_value = System.Convert.ToDouble(value) / 1024;
                value = (int)(((d_value * 10000) + 5) / 10);
            }

            return value * 100;
        }
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        /// <summary>
        /// Returns the cached temperature for the id; with bHWAction true and a non-empty label the
        /// value is read first. Ids not handled in the switch return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU_TEMPERATURE: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_TEMPERATURE) != "")
                                              {
                                                  // The Super I/O reading comes first; 0 and 0xFF
                                                  // count as no reading, and the value is then taken
                                                  // from the CPU service as Tjmax minus the core
                                                  // reading.
                                                  m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                                                  if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                                                      m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                                              }
                                              result = m_CPUTemp;
                                              break;
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE: if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_TEMPERATURE) != "")
                                              {
                                                  // Readings of 0xFF and above are dropped and the
                                                  // previous value stays in place.
                                                  result = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                                                  m_SYSTemp = result < 0xFF ? result : m_SYSTemp;
                                              }
                                              result = m_SYSTemp;
                                              break;
                case (int)SYSTEMINFOR.PCH_TEMPERATURE: result = 0;                    
                                              break;
                case (int)SYSTEMINFOR.CPU_CORE_TEMPERATURE: 
                       result = Class_MSICPUService.getCPUCoreTemp();
                                              break;
                case (int)SYSTEMINFOR.CPU_TJMAX: result = Class_MSICPUService.getCPUCoreTempTjmax();                                              
                                break;
                case (int)SYSTEMINFOR.FAN_TMPIN1: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN1) != "") m_MOSTemp1 = 20;
                                              result = m_MOSTemp1;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN2: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN2) != "") m_MOSTemp2 = 25;
                                              result = m_MOSTemp2;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN3: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN3) != "") m_MOSTemp3 = 30;
                                              result = m_MOSTemp3;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN4: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN4) != "") m_MOSTemp4 = 35;
                                              result = m_MOSTemp4;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN5: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN5) != "") m_MOSTemp5 = 40;
                                              result = m_MOSTemp5;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN6: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN6) != "") m_MOSTemp6 = 45;
                                              result = m_MOSTemp6;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN7: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN7) != "") m_MOSTemp7 = 50;
                                              result = m_MOSTemp7;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN8: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN8) != "") m_MOSTemp8 = 55;
                                              result = m_MOSTemp8;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN9: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN9) != "") m_MOSTemp9 = 60;
                                              result = m_MOSTemp9;
                                              break;
                case (int)SYSTEMINFOR.FAN_TMPIN10: if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN_TMPIN10) != "") m_MOSTemp10 = 65;
                                              result = m_MOSTemp10;
                                              break;
            }
            return result;
        }
        /// <summary>
        /// Clears csItem and refills it with display strings for one id, in table order, so a list
        /// index equals the pos that setVol expects and getVol returns. Voltages print as value /
        /// VOLT_UNIT with four decimals (120000 gives 1.2000) and -1 entries as Auto. The return
        /// value is the table length; for PLL override, fan threshold, phase and fan-control ids it
        /// stays 0 while csItem is still filled.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string value;
            switch (Vol)
            {
                // Ratios print with one decimal: 35 gives 35.0.
                case (int)SYSTEMINFOR.GPU_RATIO: count = vt.GPURatio.Count();
                                                     for (int i = 0; i < count; i++)
                                                     {
                                                         value = string.Format("{0:0.0}", vt.GPURatio[i]);
                                                         csItem.Insert(i, value);
                                                     }
                                                     break;
                // PLL override labels are copied in table order: Auto, Disabled, Enabled.
                case (int)SYSTEMINFOR.PLLOVERRIDE: for (int i = 0; i < vt.PLLOverride.Count(); i++)
                                                           {
                                                               csItem.Insert(i, vt.PLLOverride[i]);
                                                           }
                                                   break;
                case (int)SYSTEMINFOR.RING_RATIO: count = vt.RingRatio.Count();
                                                  for (int i = 0; i < count; i++)
                                                  {
                                                      // -1 in the ring ratio table is the Auto entry;
                                                      // getVol maps hardware ratios 0 and 80 onto it.
                                                      if (vt.RingRatio[i] == -1)
                                                          value = "Auto";
                                                      else
                                                          value = string.Format("{0:0.0}", vt.RingRatio[i]);
                                                      csItem.Insert(i, value);
                                                  }
                                                  break;
                case (int)SYSTEMINFOR.CPU_RATIO: count = vt.Multiplier.Count();
                                                 for (int i = 0; i < count; i++)
                                                 {
                                                     value = string.Format("{0:0.0}", vt.Multiplier[i]);
                                                     csItem.Insert(i, value);
                                                 }
                                                 break;
                case (int)SYSTEMINFOR.BASE_CLOCK: count = vt.FSB.Count();
                                                  for (int i = 0; i < count; i++)
                                                  {
                                                      value = string.Format("{0:0.0}", vt.FSB[i]);
                                                      csItem.Insert(i, value);
                                                  }
                                                  break;
                // String.Format with Auto as the format text has no placeholder, so the argument
                // is ignored and -1 always prints as Auto.
                case (int)SYSTEMINFOR.CPU_VCCIO_VOL:    count = vt.Vol1.Count();
                                                    for (int i = 0; i < count; i++)
                                                  {
                                                      if (vt.Vol1[i] == -1)
                                                          value = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                                                      else
                                                          value = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                                                      csItem.Insert(i, value);
                                                  }
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_VOL:    count = vt.Vol2.Count();
                                                        for (int i = 0; i < count; i++)
                                                  {
                                                      if (vt.Vol2[i] == -1)
                                                          value = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                                                      else
                                                          value = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                                                      csItem.Insert(i, value);
                                                  }
                    break;
                case (int)SYSTEMINFOR.RING_VOL:    count = vt.Vol3.Count();
                                                   for (int i = 0; i < count; i++)
                                                   {
                                                       if (vt.Vol3[i] == -1)
                                                           value = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                                                       else
                                                           value = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                                                       csItem.Insert(i, value);
                                                   }
                    break;
                case (int)SYSTEMINFOR.PCH10_VOL:    count = vt.Vol4.Count();
                                                    for (int i = 0; i < count; i++)
                                                  {
                                                      value = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                                                      csItem.Insert(i, value);
                                                  }
                    break;
                case (int)SYSTEMINFOR.PCH15_VOL:    count = vt.Vol5.Count();
                                                    for (int i = 0; i < count; i++)
                                                  {
                                                      value = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                                                      csItem.Insert(i, value);
                                                  }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:     count = vt.Vol6.Count();
                                                    for (int i = 0; i < count; i++)
                                                   {
                                                       value = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                                                       csItem.Insert(i, value);
                                                   }
                break;
                // All four reference ids share the one DDRRef table and therefore show the same
                // list.
                case (int)SYSTEMINFOR.CPU_VREF:
                case (int)SYSTEMINFOR.PCH_VREF1:
                case (int)SYSTEMINFOR.PCH_VREF2:
                case (int)SYSTEMINFOR.DRAM_VREF:    count = vt.DDRRef.Count();
                                                   for (int i = 0; i < count; i++)
                                                   {
                                                       value = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                                                       csItem.Insert(i, value);
                                                   }
                break;
                case (int)SYSTEMINFOR.GPU_VOL: count = vt.DDRRef5.Count();
                                                    for (int i = 0; i < count; i++)
                                                  {
                                                      if (vt.DDRRef5[i] == -1)
                                                          value = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                                                      else
                                                          value = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                                                      csItem.Insert(i, value);
                                                  }
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL: count = vt.DDRRef6.Count();
                                                    for (int i = 0; i < count; i++)
                                                   {
                                                       value = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                                                       csItem.Insert(i, value);
                                                   }
                    break;
                case (int)SYSTEMINFOR.TERMINATION_VOL: count = vt.DDRRef7.Count();
                                                    for (int i = 0; i < count; i++)
                                                  {
                                                      value = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                                                      csItem.Insert(i, value);
                                                  }
                    break;
                // All six offset ids display the VolOffset1 list; every VolOffset table is built
                // as i*100 for i = 0..990, so each shows 0.0000 to 0.9900 in 0.0010 steps.
                case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET:
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                case (int)SYSTEMINFOR.GPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.SA_VOL_OFFSET:
                case (int)SYSTEMINFOR.IO_VOL_OFFSET:
                case (int)SYSTEMINFOR.DIGI_VOL_OFFSET: 
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;  
                // Fan threshold labels run from 100 rpm to 5000 rpm in 100 rpm steps.
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                                                for (int i = 0; i < csFanThreshold.Count(); i++)
                                                    csItem.Insert(i, csFanThreshold[i]);
                                                break;
                case (int)SYSTEMINFOR.PHASE_CN1: for (int i = 0; i < csPhase1.Count(); i++)
                                                 {
                                                     csItem.Insert(i, csPhase1[i]);
                                                 }
                                                 break;
                // Phase ids 2 to 6 share csPhase2To6, which buildTable fills only for PHASE_CN2.
                case (int)SYSTEMINFOR.PHASE_CN2:
                case (int)SYSTEMINFOR.PHASE_CN3:
                case (int)SYSTEMINFOR.PHASE_CN4:
                case (int)SYSTEMINFOR.PHASE_CN5:
                case (int)SYSTEMINFOR.PHASE_CN6: for (int i = 0; i < csPhase2To6.Count(); i++)
                                                 {
                                                     csItem.Insert(i, csPhase2To6[i]);
                                                 }
                                                 break;
                // Fan-control ids share csFanCtl, whose order 100, 75, 50, 25 is the pos that
                // setFanControl maps to a duty.
                case (int)SYSTEMINFOR.FAN1_CTL:
                case (int)SYSTEMINFOR.FAN2_CTL:
                case (int)SYSTEMINFOR.FAN5_CTL:
                case (int)SYSTEMINFOR.FAN6_CTL:
                case (int)SYSTEMINFOR.FAN7_CTL:
                case (int)SYSTEMINFOR.FAN9_CTL:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                                                    csItem.Insert(i, csFanCtl[i]);
                                                break;
            }
            return count;
        }

        /// <summary>
        /// bHWAction is ignored; the clock service is asked on every call.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double result = 0;
            result = Class_PELRAVELClockService.GetClockValue();
            return result;
        }

        /// <summary>
        /// Hands fsb to the clock service; blck is not used, and the method returns false whatever
        /// the service does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }
        public override void setCPUMutilper(float value, bool SetByBios =false)
        {
            Class_MSICPUService.setCPUMutilper(value,SetByBios);
        }
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        /// <summary>
        /// Passes the cached m_CoreNo, so getCPUCoreAndThreadNumber has to have run first.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        /// <summary>
        /// Sends a read request to MSR 0x150, clears the low byte of the reply (4294967040 is
        /// 0xFFFFFF00) and writes the result back under a second command word.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {        
            uint edx = 0x0,eax=0x0;
            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150,ref edx);
            eax &= uint.Parse("4294967040");
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }
        /// <summary>
        /// Passes the cached m_CoreNo like setCoreCPUMutilper.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        /// <summary>
        /// Skips the hardware read while a fan write holds bsetFanControl; readings of 0x4444 and
        /// above are discarded, so the last good speed is returned instead.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (value < 0x4444) m_CPUFan = value;
                }
            }
            return m_CPUFan;
        }
        public override int getCPUFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN2) != "") 
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (value < 0x4444) m_CPUFan2 = value;
                }
            }
            return m_CPUFan2;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN1) != "") 
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (value < 0x4444) m_SYSFan1 = value;
                }
            }
            return m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN2) != "") 
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (value < 0x4444) m_SYSFan2 = value;
                }
            }
            return m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN3) != "") 
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (value < 0x4444) m_SYSFan3 = value;
                }
            }
            return m_SYSFan3;
        }
        /// <summary>
        /// Unlike the other fan getters this one does not check bsetFanControl and stores the raw
        /// reading, reporting 0 when it is above 0x4444.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_FAN4) != "") 
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }
        /// <summary>
        /// Resets the field to 0 and returns 0.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
        /// <summary>
        /// Dispatches on a SYSTEMINFOR id. Ratio ids return their table position in pos1; rail ids
        /// snap the reading to a position in pos1 and return the table value; sensor ids return the
        /// reading. With bHWAction false nothing is read and the cached field is returned. The
        /// final division by VOLT_UNIT turns table units into volts, so 120000 gives 1.2.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            // pos1 starts at 0, so a call without the hardware read reports position 0 rather than
            // the previous position.
            pos1 = 0;
            byte value = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQUENCY: if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                                             {
                                                 int data = 0;
                                                 // The register value is multiplied by half the base
                                                 // clock (100 when the clock service reports 0); the
                                                 // factor VOLT_UNIT is undone by the final division,
                                                 // so a value of 24 at 100 MHz returns 1200.
                                                 data = Class_PELRAVELCommService.readMemory(0xFED15949u);
                                                 double cpu = getCPUClock(true) == 0 ? 100 : getCPUClock();
                                                 m_GPUFrequency = data * (float)(cpu / 2) * VOLT_UNIT;
                                             }
                                             result = m_GPUFrequency;
                                             break;
                // Gated on the GPU_FREQUENCY label; pos1 is the index of the raw register value in
                // the GPU ratio table, or -1 when it is not there.
                case (int)SYSTEMINFOR.GPU_RATIO: if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                                         {
                                             int data = 0;
                                             data = Class_PELRAVELCommService.readMemory(0xFED15949u);
                                             pos1 = vt.GPURatio.IndexOf(data);
                                         }
                                         result = pos1;
                                         break;
            // A ring ratio of 0 or 80 is looked up as -1, the Auto entry.
            case (int)SYSTEMINFOR.RING_RATIO: if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                                      {
                                          float data = getRingsetMutilper(true);
                                          float data1 = (data == 0 || data == 80) ? -1 : data;
                                          pos1 = vt.RingRatio.IndexOf(data1);
                                      }
                                      result = pos1;
                                      break;
            // Snaps the mailbox voltage to the nearest Vol1 entry: the OrderBy key is the absolute
            // difference, and OrderBy is stable, so on a tie the earlier entry wins. Vol1 runs
            // 120000 + 100*i, so 180000 lands on position 600.
            case (int)SYSTEMINFOR.CPU_VCCIO_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_VOL) != "")
                                          {
                                              m_Vol1 = getSVIDOffset();
                                              pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                              // m_Vol1 is replaced by the exact table value so the
                                              // returned voltage matches the option shown at pos1.
                                              if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                                          }
                                          result = m_Vol1;
                                          break;
            // getVCoreVID returns 0, so the offset reading alone is snapped to Vol2, where
            // position 0 is Auto (-1) and position 1 + i holds 80000 + 100*i: 120000 lands on 401
            // and an Auto reading on 0.
            case (int)SYSTEMINFOR.CPU_VCORE_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCORE_VOL) != "")
                                         {
                                             m_Vol2 = getVCoreVID() + getVCoreOffset();
                                             pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                                             if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                                         }
                                         result = m_Vol2;
                                         break;
            case (int)SYSTEMINFOR.RING_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOL) != "")
                                    {
                                        m_Vol3 = getRingOffset();
                                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                                        if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                                    }
                                    result = m_Vol3;
                                    break;
            // SMBus rails: the byte is read from the slave/register pair, 0x40 is treated as 0,
            // and the byte's index in the ToSMBVal list is the position. A byte missing from the
            // list gives -1 and leaves the cached value as it was. For PCH10, byte 0 is position
            // 7, value 105000.
            case (int)SYSTEMINFOR.PCH10_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH10_VOL) != "")
                                     {
                                         value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                                         if (value == 0x40) value = 0;
                                         pos1 = vt.Vol4ToSMBVal.IndexOf((int)value);
                                         if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                                     }
                                     result = m_Vol4;
                                     break;
            // Byte 0 is position 14 of Vol5, value 150000; bytes 78 down to 65 fill positions 0 to
            // 13.
            case (int)SYSTEMINFOR.PCH15_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH15_VOL) != "")
                                     {
                                         value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                                         if (value == 0x40) value = 0;
                                         pos1 = vt.Vol5ToSMBVal.IndexOf((int)value);
                                         if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                                     }
                                     result = m_Vol5;
                                     break;
            // Byte 0 is position 16 of Vol6, value 150000; bytes 80 down to 65 fill positions 0 to
            // 15.
            case (int)SYSTEMINFOR.DRAM_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOL) != "")
                                    {
                                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                                        if (value == 0x40) value = 0;
                                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)value);
                                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                                    }
                                    result = m_Vol6;
                                    break;
            // The four reference rails share DDRRef: bytes 126 down to 0 map to 12000..75000 and
            // bytes 129..254 to 75500..138000, so byte 0 is position 126 and bytes 127 and 128 are
            // not found.
            case (int)SYSTEMINFOR.CPU_VREF: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VREF) != "")
                                    {
                                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                                        if (value == 0x40) value = 0;
                                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                                    }
                                    result = m_RefVol1;
                                    break;
            case (int)SYSTEMINFOR.PCH_VREF1: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VREF1) != "")
                                     {
                                         value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                                         if (value == 0x40) value = 0;
                                         pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                                         if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                                     }
                                     result = m_RefVol2;
                                     break;
            case (int)SYSTEMINFOR.PCH_VREF2: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VREF2) != "")
                                     {
                                         value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                                         if (value == 0x40) value = 0;
                                         pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                                         if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                                     }
                                     result = m_RefVol3;
                                     break;
            case (int)SYSTEMINFOR.DRAM_VREF: if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VREF) != "")
                                     {
                                         value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                                         if (value == 0x40) value = 0;
                                         pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                                         if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                                     }
                                     result = m_RefVol4;
                                     break;
            // GT voltage from the mailbox, snapped to DDRRef5 like the core voltage: position 0 is
            // Auto and position 1 + i holds 80000 + 100*i.
            case (int)SYSTEMINFOR.GPU_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_VOL) != "")
                                   {
                                       m_RefVol5 = getGTOffset();
                                       pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                       if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                                   }
                                   result = m_RefVol5;
                                   break;
            // Reads slave 32 (0x20) register 1 with no 0x40 adjustment; DDRRef6ToSMBVal is 0..127,
            // so the byte equals its position and the value is 180000 + 1000*byte.
            case (int)SYSTEMINFOR.CPU_PLL_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PLL_VOL) != "")
                                       {
                                           value = Convert.ToByte(Class_MSISMBService.ByteRead(32, 1));
                                           pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)value);
                                           if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                                       }
                                       result = m_RefVol6;
                                       break;
            // Register 2 of the same slave; DDRRef7 holds 90000 + 1000*byte at position byte.
            case (int)SYSTEMINFOR.TERMINATION_VOL: if (bHWAction && SystemInfor((int)SYSTEMINFOR.TERMINATION_VOL) != "")
                                           {
                                               value = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                                               pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)value);
                                               if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                                           }
                                           result = m_RefVol7;
                                           break;
            // Offsets are looked up by exact value; getVolOffset returns multiples of 100, so 5000
            // is position 50, and a value not in the table gives -1.
            case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET) != "")
                                               {
                                                   m_VolOffset1 =  getVolOffset(0);
                                                   pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                                               }
                                               result = m_VolOffset1;
                                               break;
            case (int)SYSTEMINFOR.RING_VOL_OFFSET: if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOL_OFFSET) != "")
                                           {
                                               m_VolOffset2 = getVolOffset(0x2);
                                               pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                                           }
                                           result = m_VolOffset2;
                                           break;
            case (int)SYSTEMINFOR.GPU_VOL_OFFSET: if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_VOL_OFFSET) != "")
                                          {
                                              m_VolOffset3 = getVolOffset(0x1);
                                              pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                                          }
                                          result = m_VolOffset3;
                                          break;
            case (int)SYSTEMINFOR.SA_VOL_OFFSET: if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOL_OFFSET) != "")
                                         {
                                             m_VolOffset4 = getVolOffset(0x3);
                                             pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                                         }
                                         result = m_VolOffset4;
                                         break;
            case (int)SYSTEMINFOR.IO_VOL_OFFSET: if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_VOL_OFFSET) != "")
                                         {
                                             m_VolOffset5 = getVolOffset(0x4);
                                             pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                                         }
                                         result = m_VolOffset5;
                                         break;
            case (int)SYSTEMINFOR.DIGI_VOL_OFFSET: if (bHWAction && SystemInfor((int)SYSTEMINFOR.DIGI_VOL_OFFSET) != "")
                                           {
                                               m_VolOffset6 = getVolOffset(0x5);
                                               pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                                           }
                                           result = m_VolOffset6;
                                           break;
            // Raw Super I/O reading times 100, then divided by VOLT_UNIT at the end: raw 1200
            // returns 1.2.
            case (int)SYSTEMINFOR.CPU_SENSOR_VOLT: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOLT) != "")
                                           {
                                               m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.CPUVIN);
                                           }
                                           result = m_HWVol1 * 100;
                                           break;
            // Reads up to seven times while the result is not positive (trycount runs 0..6 and the
            // break fires on the seventh read). The raw value is doubled before caching, so raw
            // 600 returns 1.2.
            case (int)SYSTEMINFOR.DRAM_SENSOR_VOLT: if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_SENSOR_VOLT) != "")
                                            {
                                                int trycount = 0;
                                                do
                                                {
                                                    m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.DRAMVIN) * 2;
                                                    if (trycount > 5)
                                                        break;
                                                    trycount++;
                                                } while (m_HWVol2 <= 0);
                                            }
                                            result = m_HWVol2 * 100;
                                            break;
            // Same retry loop as the DRAM reading, without the doubling.
            case (int)SYSTEMINFOR.CPUIO_SENSOR_VOLT: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUIO_SENSOR_VOLT) != "")
                                             {
                                                 int trycount = 0;
                                                 do
                                                 {
                                                     m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.CPUIO_VIN);
                                                     if (trycount > 5)
                                                         break;
                                                     trycount++;
                                                 } while (m_HWVol3 <= 0);
                                             }
                                             result = m_HWVol3 * 100;
                                             break;
            // Same retry loop, without the doubling.
            case (int)SYSTEMINFOR.CPUSA_SENSOR_VOLT: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUSA_SENSOR_VOLT) != "")
                                             {
                                                 int trycount = 0;
                                                 do
                                                 {
                                                     m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.CPUSA_VIN);
                                                     if (trycount > 5)
                                                         break;
                                                     trycount++;
                                                 } while (m_HWVol4 <= 0);
                                             }
                                             result = m_HWVol4 * 100;
                                             break;
            // Same retry loop; doubled like the DRAM reading.
            case (int)SYSTEMINFOR.VCCIN_SENSOR_VOLT: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_SENSOR_VOLT) != "")
                                             {
                                                 int trycount = 0;
                                                 do
                                                 {
                                                     m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.VCCIN_VIN) * 2;
                                                     if (trycount > 5)
                                                         break;
                                                     trycount++;
                                                 } while (m_HWVol5 <= 0);
                                             }
                                             result = m_HWVol5 * 100;
                                             break;
            // Same retry loop, without the doubling.
            case (int)SYSTEMINFOR.CPURING_SENSOR_VOLT: if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPURING_SENSOR_VOLT) != "")
                                               {
                                                   int trycount = 0;
                                                   do
                                                   {
                                                       m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.CPURING_VIN);
                                                       if(trycount > 5)
                                                           break;
                                                       trycount++;
                                                   } while (m_HWVol6 <= 0);
                                               }
                                               result = m_HWVol6 * 100;
                                               break;
            // Same retry loop, without the doubling.
            case (int)SYSTEMINFOR.PCH_SENSOR_VOLT: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_SENSOR_VOLT) != "")
                                           {
                                               int trycount = 0;
                                               do
                                               {
                                                   m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.PCH_VIN);
                                                   if (trycount > 5)
                                                       break;
                                                   trycount++;
                                               } while (m_HWVol7 <= 0);
                                           }
                                           result = m_HWVol7 * 100;
                                           break;
            }
            // Every branch ends here, so ratio positions are divided too; callers of the ratio ids
            // read pos1.
            return result / VOLT_UNIT;
        }
        /// <summary>
        /// Returns the table position of the default setting for an id, or -1 when the id is not
        /// handled or the default is not in its table. The position indexes the same list
        /// getVolCount builds and setVol reads.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double d_value = -1;
            switch (Vol)
            {
                // A default ring ratio of 0 or 80 means Auto, position 0.
                case (int)SYSTEMINFOR.RING_RATIO: float value = 0;
                    value = getDefaultRingMutilper();
                    if ((int)value == 0 || (int)value == 80)
                    {
                        d_value = 0;
                    }
                    else
                    {
                        d_value = vt.RingRatio.IndexOf((int)value);
                    }
                                                 break;
                // The CPU ratio default is the first value the service fills, the maximum
                // non-turbo ratio; value2 is not used.
                case (int)SYSTEMINFOR.CPU_RATIO: int value1 = 0,value2 =0;
                Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref value1, ref value2);
                d_value = vt.Multiplier.IndexOf(value1);
                                                 break;
                // Reads a second memory-mapped register, not the one getVol uses for the live
                // ratio, and returns its index in the GPU ratio table.
                case (int)SYSTEMINFOR.GPU_RATIO: if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                                         {
                                             int data = 0;
                                             data = Class_PELRAVELCommService.readMemory(0xFED15998u);
                                             d_value = System.Convert.ToDouble(vt.GPURatio.IndexOf(data));
                                         }
                                         break;
                // 180000 is position 600 of Vol1; the -1 check switches to Auto only for a table
                // starting with -1, and Vol1 has none.
                case (int)SYSTEMINFOR.CPU_VCCIO_VOL: 
                    long value3= 180000;
                    if (vt.Vol1[0] < 0) value3 = -1;
                    d_value = vt.Vol1.IndexOf(value3);
                break;
                // Vol2 and Vol3 start with -1, so the default becomes position 0 (Auto); 120000
                // itself would be position 401.
                case (int)SYSTEMINFOR.CPU_VCORE_VOL: 
                long value4= 120000;
                    if (vt.Vol2[0] < 0) value4 = -1;
                    d_value = vt.Vol2.IndexOf(value4);
                break;
                case (int)SYSTEMINFOR.RING_VOL: long value5= 120000;
                    if (vt.Vol3[0] < 0) value5 = -1;
                    d_value = vt.Vol3.IndexOf(value5);
                break;
                // SMBus rails default to the position of byte 0: 7 for PCH10, 14 for PCH15, 16 for
                // DRAM, 126 for the reference rails and 0 for the PLL and termination rails.
                case (int)SYSTEMINFOR.PCH10_VOL: d_value = vt.Vol4ToSMBVal.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.PCH15_VOL: d_value = vt.Vol5ToSMBVal.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.DRAM_VOL: d_value = vt.Vol6ToSMBVal.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.CPU_VREF: d_value = vt.DDRRefToSMBVal.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.PCH_VREF1: d_value = vt.DDRRefToSMBVal.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.PCH_VREF2: d_value = vt.DDRRefToSMBVal.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.DRAM_VREF: d_value = vt.DDRRefToSMBVal.IndexOf(0);
                break;
                // DDRRef5 starts with -1, so the default is position 0 (Auto) rather than the
                // 100000 at position 201.
                case (int)SYSTEMINFOR.GPU_VOL: long value6 = 100000;
                    if (vt.DDRRef5[0] < 0) value6 = -1;
                    d_value = vt.DDRRef5.IndexOf(value6);
                break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL: d_value = vt.DDRRef6ToSMBVal.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.TERMINATION_VOL: d_value = vt.DDRRef7ToSMBVal.IndexOf(0);
                break;
                // Offset defaults are the position of 0, which is 0 in every offset table.
                case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET: d_value = vt.VolOffset2.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET: d_value = vt.VolOffset2.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.GPU_VOL_OFFSET: d_value = vt.VolOffset2.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.SA_VOL_OFFSET: d_value = vt.VolOffset2.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.IO_VOL_OFFSET: d_value = vt.VolOffset2.IndexOf(0);
                break;
                case (int)SYSTEMINFOR.DIGI_VOL_OFFSET: d_value = vt.VolOffset2.IndexOf(0);
                break;
            }
            return d_value;
        }
        /// <summary>
        /// True when the option at pos is at or above the id's upper threshold, or for the base
        /// clock outside 97..103. pos has to be a valid index for that table.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool flag = false;
            switch (Vtype)
            {
                // The comparison uses the FSB table value, not the position.
                case (int)SYSTEMINFOR.BASE_CLOCK: if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                           vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        flag = true;
                    break;
                // VCCIN warns from 230000, position 1100 of Vol1.
                case (int)SYSTEMINFOR.CPU_VCCIO_VOL: if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        flag = true;
                    break;
                // Vol2 position 501 holds 130000, equal to Vol2_Upper, so it warns.
                case (int)SYSTEMINFOR.CPU_VCORE_VOL: if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        flag = true;
                    break;
                // Vol3 warns from 120000, position 401.
                case (int)SYSTEMINFOR.RING_VOL: if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        flag = true;
                    break;
                // PCH10 warns from 130000, position 32 (7 + 25).
                case (int)SYSTEMINFOR.PCH10_VOL: if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        flag = true;
                    break;
                // PCH15 warns from 180000, position 44 (14 + 30).
                case (int)SYSTEMINFOR.PCH15_VOL: if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        flag = true;
                    break;
                // DRAM warns from 180000, position 36 (16 + 20).
                case (int)SYSTEMINFOR.DRAM_VOL: if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VREF:
                case (int)SYSTEMINFOR.PCH_VREF1:
                case (int)SYSTEMINFOR.PCH_VREF2:
                // Reference rails warn from 80000, position 136 (127 + 9).
                case (int)SYSTEMINFOR.DRAM_VREF: if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        flag = true;
                    break;
            // GT voltage warns from 120000, position 401.
            case (int)SYSTEMINFOR.GPU_VOL: if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                    flag = true;
                break;
                // PLL rail warns from 200000, position 20.
                case (int)SYSTEMINFOR.CPU_PLL_VOL: if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        flag = true;
                    break;
                // Termination rail warns from 110000, position 20.
                case (int)SYSTEMINFOR.TERMINATION_VOL: if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET: 
                // Core and ring offsets are both checked against VolOffset2 with the 5000 limit,
                // so position 50 and above warn.
                case (int)SYSTEMINFOR.RING_VOL_OFFSET: if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        flag = true;
                    break;
                // GT offset warns from 10000, position 100.
                case (int)SYSTEMINFOR.GPU_VOL_OFFSET: if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        flag = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOL_OFFSET: 
                case (int)SYSTEMINFOR.IO_VOL_OFFSET: 
                // SA, IO and digital offsets warn from 20000, position 200.
                case (int)SYSTEMINFOR.DIGI_VOL_OFFSET: if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        flag = true;
                    break;
            }
            return flag;
        }
        /// <summary>
        /// Gives the range of positions shown without a warning: minIndex is 0 and maxIndex the
        /// position of the entry nearest the threshold, found with the same nearest-value search as
        /// getVol. Vol1 gives 1100, Vol2 501, PCH10 32, the reference rails 136 and the core offset
        /// 50.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string Value;
            switch (Vtype)
            {
                // Base clock uses the exact positions of 97 and 103 when they are present, else
                // the first and last entries.
                case (int)SYSTEMINFOR.BASE_CLOCK: minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) == -1 ? 0 : vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower);
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                // The nearest entry is turned into a string and parsed back to an int before it is
                // looked up again.
                case (int)SYSTEMINFOR.CPU_VCCIO_VOL: Value = vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First().ToString();
                    int pos1 = (int)Convert.ToDouble(Value);
                    if (vt.Vol1.IndexOf(pos1) > -1)
                        maxIndex = vt.Vol1.IndexOf(pos1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_VOL:
                    int pos2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol2.IndexOf(pos2) > -1)
                        maxIndex = vt.Vol2.IndexOf(pos2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    int pos3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.Vol3.IndexOf(pos3) > -1)
                        maxIndex = vt.Vol3.IndexOf(pos3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH10_VOL:
                    int pos4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol4.IndexOf(pos4) > -1)
                        maxIndex = vt.Vol4.IndexOf(pos4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH15_VOL:
                    int pos5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol5.IndexOf(pos5) > -1)
                        maxIndex = vt.Vol5.IndexOf(pos5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    int pos6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol6.IndexOf(pos6) > -1)
                        maxIndex = vt.Vol6.IndexOf(pos6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VREF:
                case (int)SYSTEMINFOR.PCH_VREF1:
                case (int)SYSTEMINFOR.PCH_VREF2:
                case (int)SYSTEMINFOR.DRAM_VREF:
                    int pos7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)).First();
                    if (vt.DDRRef.IndexOf(pos7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(pos7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
            case (int)SYSTEMINFOR.GPU_VOL:
                int pos8 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                if (vt.DDRRef5.IndexOf(pos8) > -1)
                    maxIndex = vt.DDRRef5.IndexOf(pos8);
                else
                    maxIndex = 0;
                minIndex = 0;
                break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL:
                    int pos9 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(200000, p)).First();
                    if (vt.DDRRef6.IndexOf(pos9) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(pos9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.TERMINATION_VOL:
                    int pos10 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(110000, p)).First();
                    if (vt.DDRRef7.IndexOf(pos10) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(pos10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET: 
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    // If the nearest offset cannot be found again, the offsets fall back to the
                    // last position rather than 0.
                    int pos11 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(pos11) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(pos11);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GPU_VOL_OFFSET:
                    int pos12 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(pos12) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(pos12);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_VOL_OFFSET: 
                case (int)SYSTEMINFOR.IO_VOL_OFFSET: 
                case (int)SYSTEMINFOR.DIGI_VOL_OFFSET:
                    int pos13 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(pos13) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(pos13);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of a and b as an int, computed as the square root of the square:
        /// (120000, 119900) gives 100. Both are cast to int before subtracting.
        /// </summary>
        int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double d = Math.Pow(c, 2);
            double r = Math.Sqrt(d);
            return (int)r;
        }
        /// <summary>
        /// One read, scaled from the raw reading by 1/1000.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.GPU_VIN) / 1000f;
            return m_GPUSensorVolt;
        }
        /// <summary>
        /// Up to seven reads while the value is not positive; a non-positive last reading is still
        /// cached.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int trycount = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.CPU_VIN) / 1000f;
                    if (trycount > 5)
                        break;
                    trycount++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// Raw reading / 1000 times 2: raw 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int trycount = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.P33V_VIN) / 1000f * 2;
                    if (trycount > 5)
                        break;
                    trycount++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        /// <summary>
        /// Raw reading / 1000 times 5: raw 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int trycount = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.P5V_VIN) / 1000f * 5;
                    if (trycount > 5)
                        break;
                    trycount++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        /// <summary>
        /// Raw reading / 1000 times 11: raw 1091 gives 12.001.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int trycount = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HW_MONITOR.P12V_VIN) / 1000f * 11;
                    if (trycount > 5)
                        break;
                    trycount++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        /// <summary>
        /// 1841 entries of 120000 + 100*i for i = 0..1840 (the step is 8*23000/1840 = 100), so
        /// 120000 to 304000 with no Auto entry; Vol1ToSMBVal keeps i.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = VOLTAGE; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(VOLT_STEP * 15000 + Math.Abs(i * (VOLT_STEP * 23000) / 1840));
            }
        }

        /// <summary>
        /// Position 0 is Auto (-1); positions 1..1301 hold 80000 + i*130000/1300 = 80000 + 100*i,
        /// up to 210000.
        /// </summary>
        private void buildVolTable2()
        {
            int maxSMB = 1300;
            long maxVol = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = VOLTAGE; i <= maxSMB; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(VOLT_STEP * 10000 + Math.Abs(i * (maxVol - VOLT_STEP * 10000) / maxSMB));
            }
        }

        /// <summary>
        /// Built exactly like Vol2: Auto at position 0, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildVolTable3()
        {
            int maxSMB = 1300;
            long maxVol = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = VOLTAGE; i <= maxSMB; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(VOLT_STEP * 10000 + Math.Abs(i * (maxVol - VOLT_STEP * 10000) / maxSMB));
            }
        }

        /// <summary>
        /// Two segments: bytes 71 down to 65 give 70000 to 100000 in 5000 steps at positions 0..6,
        /// then bytes 0..63 give 105000 + 1000*byte at positions 7..70. The list is ordered by
        /// voltage, not by byte.
        /// </summary>
        private void buildVolTable4()
        {
            int maxSMB = 71;
            for (int i = maxSMB; i >= maxSMB - 6; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(VOLT_STEP * 8750 + Math.Abs((i - 71) * (VOLT_STEP * 12500 - VOLT_STEP * 8750) / (-6)));
            }
            for (int i = VOLTAGE; i <= 63; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(VOLT_STEP * 13125 + Math.Abs(i * (VOLT_STEP * 21000 - VOLT_STEP * 13125) / 63));
            }
        }

        /// <summary>
        /// Bytes 78 down to 65 give 80000 to 145000 in 5000 steps at positions 0..13, then bytes
        /// 0..63 give 150000 + 1000*byte at positions 14..77.
        /// </summary>
        private void buildVolTable5()
        {
            int maxSMB = 78;
            for (int i = maxSMB; i >= maxSMB - 13; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000 + Math.Abs((i - 78) * (145000 - 80000) / (-13)));
            }
            maxSMB = 63;
            for (int i = VOLTAGE; i <= maxSMB; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000 + Math.Abs(i * (213000 - 150000) / maxSMB));
            }
        }

        /// <summary>
        /// Bytes 80 down to 65 give 30000 to 142500 in 7500 steps at positions 0..15, then bytes
        /// 0..63 give 150000 + 1500*byte, up to 244500, at positions 16..79.
        /// </summary>
        private void buildVolTable6()
        {
            int maxSMB = 80;
            for (int i = maxSMB; i >= maxSMB - 15; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 80) * (142500 - 30000) / (-15)));
            }
            maxSMB = 63;
            for (int i = VOLTAGE; i <= maxSMB; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(VOLT_STEP * 18750 + Math.Abs(i * (244500 - VOLT_STEP * 18750) / maxSMB));
            }
        }

        /// <summary>
        /// 991 entries of i*100 for i = 0..990, so 0 to 99000 in table units (0 to 0.99 V); the
        /// five other offset tables are built the same way.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = VOLTAGE; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = VOLTAGE; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = VOLTAGE; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = VOLTAGE; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = VOLTAGE; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = VOLTAGE; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
    
        /// <summary>
        /// Builds the table or option list for one id. Ratio tables are only built while still
        /// empty; voltage tables only when SystemInfor gives the id a label, so an unlabelled id
        /// keeps an empty table and getVolCount returns 0 for it.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // Built only when empty, so a table filled earlier is kept.
                case (int)SYSTEMINFOR.GPU_RATIO:    if (vt.GPURatio.Count() == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio); break;
                // Labels in the order the 2-bit value from getCMOSFunc type 3 indexes them: 0
                // Auto, 1 Disabled, 2 Enabled.
                case (int)SYSTEMINFOR.PLLOVERRIDE: vt.PLLOverride.Add("Auto");
                                                   vt.PLLOverride.Add("Disabled");
                                                   vt.PLLOverride.Add("Enabled");
                                                   break;
                case (int)SYSTEMINFOR.RING_RATIO:   if (vt.RingRatio.Count() == 0)  this.CPU.BuildRingRatioTable(ref vt.RingRatio); break;
                case (int)SYSTEMINFOR.CPU_RATIO:    if (vt.Multiplier.Count() == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true); break;
                // The base clock table is filled on every call, with no empty check.
                case (int)SYSTEMINFOR.BASE_CLOCK: this.CPU.BuildFSBTable(ref vt.FSB);
                                                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOL: if (SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_VOL) != "") buildVolTable1(); break;
                case (int)SYSTEMINFOR.CPU_VCORE_VOL: if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_VOL) != "") buildVolTable2(); break;
                case (int)SYSTEMINFOR.RING_VOL: if (SystemInfor((int)SYSTEMINFOR.RING_VOL) != "") buildVolTable3(); break;
                case (int)SYSTEMINFOR.PCH10_VOL: if (SystemInfor((int)SYSTEMINFOR.PCH10_VOL) != "") buildVolTable4(); break;
                case (int)SYSTEMINFOR.PCH15_VOL: if (SystemInfor((int)SYSTEMINFOR.PCH15_VOL) != "") buildVolTable5(); break;
                case (int)SYSTEMINFOR.DRAM_VOL: if (SystemInfor((int)SYSTEMINFOR.DRAM_VOL) != "") buildVolTable6(); break;
                case (int)SYSTEMINFOR.CPU_VREF: if (SystemInfor((int)SYSTEMINFOR.CPU_VREF) != "") buildRefVolTable(); break;
                case (int)SYSTEMINFOR.GPU_VOL: if (SystemInfor((int)SYSTEMINFOR.GPU_VOL) != "") buildRefVolTable5(); break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL: if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_VOL) != "") buildRefVolTable6(); break;
                case (int)SYSTEMINFOR.TERMINATION_VOL: if (SystemInfor((int)SYSTEMINFOR.TERMINATION_VOL) != "") buildRefVolTable7(); break;
                case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET) != "") buildVolOffsetTable1(); break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.RING_VOL_OFFSET) != "") buildVolOffsetTable2(); break;
                case (int)SYSTEMINFOR.GPU_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.GPU_VOL_OFFSET) != "") buildVolOffsetTable3(); break;
                case (int)SYSTEMINFOR.SA_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.SA_VOL_OFFSET) != "") buildVolOffsetTable4(); break;
                case (int)SYSTEMINFOR.IO_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.IO_VOL_OFFSET) != "") buildVolOffsetTable5(); break;
                case (int)SYSTEMINFOR.DIGI_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.DIGI_VOL_OFFSET) != "") buildVolOffsetTable6(); break;
                // Only PHASE_CN1 and PHASE_CN2 build lists; PHASE_CN3..6 read csPhase2To6 in
                // getVolCount.
                case (int)SYSTEMINFOR.PHASE_CN1: csPhase1.Add("Auto");
                                                 csPhase1.Add("Disable");
                                                 break;
                case (int)SYSTEMINFOR.PHASE_CN2: csPhase2To6.Add("Auto");
                                                 csPhase2To6.Add("Disable");
                                                 break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string str;
                    // Fifty labels, 100 rpm to 5000 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    } break;
                // Labels in pos order for setFanControl: 0 is 100, 1 is 75, 2 is 50, 3 is 25.
                case (int)SYSTEMINFOR.FAN1_CTL:
                case (int)SYSTEMINFOR.FAN2_CTL: csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Bytes 126 down to 0 give 12000 + 500*(126 - byte), 12000 to 75000, then bytes 129..254
        /// give 75500 + 500*(byte - 129), up to 138000; 253 entries ordered by voltage, with bytes
        /// 127 and 128 absent.
        /// </summary>
        private void buildRefVolTable()
        {
            int refVolValue = 500;
            for (int i = 126; i >= 0; --i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(12000 + ((126 - i) * refVolValue));
            }
            for (int i = 129; i <= 254; ++i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(75500 + ((i - 129) * refVolValue));
            }
        }

        /// <summary>
        /// Position 0 is Auto (-1); then 80000 + 100*i for i = 0..1300, up to 210000.
        /// </summary>
        private void buildRefVolTable5()
        {
            int maxSMB = 1300;
            long maxVol = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = VOLTAGE; i <= maxSMB; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (maxVol - 80000) / maxSMB));
            }
        }

        /// <summary>
        /// 128 entries of 180000 + 1000*i, up to 307000; the byte equals the position.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = VOLTAGE; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(180000 + Math.Abs(i * (307000 - 180000) / 127));
            }
        }

        /// <summary>
        /// 128 entries of 90000 + 1000*i, up to 217000; the byte equals the position.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = VOLTAGE; i <= 127; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(90000 + Math.Abs(i * (217000 - 90000) / 127));
            }
        }

        /// <summary>
        /// True for the duration of a fan write; getFanControl and getFanTempControl2 wait on it,
        /// and the fan speed getters skip hardware while it is set.
        /// </summary>
        private bool bsetFanControl = false;

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits in 50 ms steps until no fan write is in progress, then reads the control value for
        /// the mapped fan; CPUFanSpeed is filled by the service. Ids not handled return 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Joining the current thread with a timeout cannot end early, so each pass is a 50
                // ms wait.
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: value = Class_PELRAVELSuperIOService.hw_getnFanControl((((int)FAN.CPU_FAN) & 0xFF), ref CPUFanSpeed); break;
                case (int)SYSTEMINFOR.FAN2_CTL: value = Class_PELRAVELSuperIOService.hw_getnFanControl((((int)FAN.CPU_2_FAN) & 0xFF), ref CPUFanSpeed); break;
                case (int)SYSTEMINFOR.FAN5_CTL: value = Class_PELRAVELSuperIOService.hw_getnFanControl((((int)FAN.SYSTEM_FAN1) & 0xFF), ref CPUFanSpeed); break;
                case (int)SYSTEMINFOR.FAN6_CTL: value = Class_PELRAVELSuperIOService.hw_getnFanControl((((int)FAN.SYSTEM_FAN2) & 0xFF), ref CPUFanSpeed); break;
                case (int)SYSTEMINFOR.FAN7_CTL: value = Class_PELRAVELSuperIOService.hw_getnFanControl((((int)FAN.SYSTEM_FAN3) & 0xFF), ref CPUFanSpeed); break;
                case (int)SYSTEMINFOR.FAN9_CTL: value = Class_PELRAVELSuperIOService.hw_getnFanControl((((int)FAN.CPU_2_FAN) & 0xFF), ref CPUFanSpeed); break;
            }
            return value;
        }

        /// <summary>
        /// Reads the stored default for each fan id from DefaultValue instead of the chip; ids not
        /// handled return 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: value = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.CPU_FAN_DEFAULT]; break;
                case (int)SYSTEMINFOR.FAN2_CTL: value = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.CPU_2_FAN_DEFAULT]; break;
                case (int)SYSTEMINFOR.FAN5_CTL: value = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.SYSTEM_FAN1_DEFAULT]; break;
                case (int)SYSTEMINFOR.FAN6_CTL: value = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.SYSTEM_FAN2_DEFAULT]; break;
                case (int)SYSTEMINFOR.FAN7_CTL: value = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.SYSTEM_FAN3_DEFAULT]; break;
                case (int)SYSTEMINFOR.FAN9_CTL: value = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.CPU_2_FAN_DEFAULT]; break;
            }
            return value;
        }

        /// <summary>
        /// Sets a fixed duty for one fan. Each fan id maps to a Super I/O bank (FAN1 to 2, FAN2 to
        /// 1, FAN5 to 8, FAN6 to 3, FAN7 to 9, FAN9 to 1); the bank gets a mode byte in register 2,
        /// registers 53 and 54 set to 0 and 1, the duty byte in register 55, then a temperature
        /// curve built from value_1.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Raised before the first register write and cleared after the last one, so the
            // readers never see a half-written bank.
            bsetFanControl = true;
            int value_1 = 50, value_2 = 127;

            switch (pos)
            {
                // pos 0..3 picks 100, 75, 50 or 25 percent with duty bytes 0xFF, 0xBF, 0x7F and
                // 0x3F; any other pos gets 50 and 0x7F. Read back through the conversion in
                // getFanTempControl2, 0xBF gives 75, 0x7F gives 50 and 0x3F gives 25.
                case 0: value_1 = 100; value_2 = 0xFF; break;
                case 1: value_1 = 75; value_2 = 0xBF; break;
                case 2: value_1 = 50; value_2 = 0x7F; break;
                case 3: value_1 = 25; value_2 = 0x3F; break;
                default: value_1 = 50; value_2 = 0x7F; break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x0);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x1);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, value_2);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(2, value_1, value_1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.FAN2_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x0);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x1);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, value_2);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(1, value_1, value_1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.FAN5_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0x0);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0x1);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, value_2);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(8, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FAN6_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x0);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, value_2);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(3, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FAN7_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x0);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, value_2);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(9, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
                // FAN9 writes 0x40 into register 2 where the other fans write 0x42.
                case (int)SYSTEMINFOR.FAN9_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x0);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, value_2);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(1, value_1, value_1, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false;
        }
        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 2 gives 100 - 50 = 50; the formula is not clamped, so pos 4 gives 0 %.
            int cpu = 100 - pos * 25;
            value = string.Format("{0}", cpu);
            value += " %";
            return value;
        }
        /// <summary>
        /// Reads a bank's curve after any fan write finishes: registers 0x27..0x2A are speed bytes
        /// turned into percent as (byte/255*1000 + 5)/10, so 0x7F gives 50 and 0xFF gives 100;
        /// registers 0x21..0x24 are the four temperatures, returned as read. HW2 is not used, and
        /// ids not handled leave the refs untouched.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            Byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN2_CTL: value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN5_CTL: value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN6_CTL: value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN7_CTL: value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
            }
        }
        /// <summary>
        /// Same fan-to-bank mapping as the other fan methods; FAN9 is not handled here, so its refs
        /// stay as passed.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed); break;
                case (int)SYSTEMINFOR.FAN2_CTL: Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed); break;
                case (int)SYSTEMINFOR.FAN5_CTL: Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed); break;
                case (int)SYSTEMINFOR.FAN6_CTL: Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed); break;
                case (int)SYSTEMINFOR.FAN7_CTL: Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed); break;
            }

        }
        /// <summary>
        /// Same conversion as getFanTempControl2 but from DefaultValue: each fan uses eight
        /// consecutive entries, four speed bytes then four temperatures, starting at 10 for FAN1, 1
        /// for FAN2, 28 for FAN5, 19 for FAN6 and 37 for FAN7.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            Byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: value = (Byte)DefaultValue[10];
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[11];
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[12];
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[13];
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)DefaultValue[14];
                    sLowTemp = (Byte)DefaultValue[15];
                    sHighTemp = (Byte)DefaultValue[16];
                    HighTemp = (Byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.FAN2_CTL: value = (Byte)DefaultValue[1];
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[2];
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[3];
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[4];
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)DefaultValue[5];
                    sLowTemp = (Byte)DefaultValue[6];
                    sHighTemp = (Byte)DefaultValue[7];
                    HighTemp = (Byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.FAN5_CTL: value = (Byte)DefaultValue[28];
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[29];
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[30];
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[31];
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)DefaultValue[32];
                    sLowTemp = (Byte)DefaultValue[33];
                    sHighTemp = (Byte)DefaultValue[34];
                    HighTemp = (Byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.FAN6_CTL: value = (Byte)DefaultValue[19];
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[20];
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[21];
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[22];
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)DefaultValue[23];
                    sLowTemp = (Byte)DefaultValue[24];
                    sHighTemp = (Byte)DefaultValue[25];
                    HighTemp = (Byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.FAN7_CTL: value = (Byte)DefaultValue[37];
                    MinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[38];
                    sMinSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[39];
                    sMaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    value = (Byte)DefaultValue[40];
                    MaxSpeed = (int)(((value / (float)0xFF) * 1000 + 5) / 10);
                    LowTemp = (Byte)DefaultValue[41];
                    sLowTemp = (Byte)DefaultValue[42];
                    sHighTemp = (Byte)DefaultValue[43];
                    HighTemp = (Byte)DefaultValue[44];
                    break;
            }
        }
        /// <summary>
        /// Writes a full curve for one bank: mode byte to register 2, the eight curve values,
        /// register 53 = 0x65, a 150 ms wait, then register 54 = 0. bsetFanControl is held for the
        /// whole sequence.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,0x79);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x65);
                                                // The 150 ms pause sits between the register 53 and
                                                // register 54 writes.
                                                System.Threading.Thread.CurrentThread.Join(150);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x0);
                    break;
                case (int)SYSTEMINFOR.FAN2_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                                                Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,0x79);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                                                System.Threading.Thread.CurrentThread.Join(150);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x0);
                    break;
                case (int)SYSTEMINFOR.FAN5_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,0x77);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0x65);
                                                System.Threading.Thread.CurrentThread.Join(150);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0x0);
                    break;
                case (int)SYSTEMINFOR.FAN6_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x65);
                                                System.Threading.Thread.CurrentThread.Join(150);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x0);
                    break;
                case (int)SYSTEMINFOR.FAN7_CTL: Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x65);
                                                System.Threading.Thread.CurrentThread.Join(150);
                                                Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x0);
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
        /// Reports whether a fan follows a curve: false when the four speed registers 0x27..0x2A
        /// are all equal, true otherwise and for ids not handled. FAN9 instead reads two registers
        /// and returns false when the upper nibble of the first is 0 or the second is below 40.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int value1 = 0;
            int value2 = 0;
            int value3 = 0;
            int value4 = 0;
            int value5 = 0;
            int value6 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN2_CTL: value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN5_CTL: value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN6_CTL: value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN7_CTL: value3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    value4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    value5 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    value6 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN9_CTL: value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, (int)HW_FANCTL.AUTO_FAN);
                    value2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, (int)HW_FANCTL.MAX_CPU_TEMP);
                    if ((value1 & 0xF0) == 0 || value2 < 40)
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Same tests as GetFanMode, run on the DefaultValue blocks that getDefaultFanTempControl2
        /// reads.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int value1 = 0;
            int value2 = 0;
            int value3 = 0;
            int value4 = 0;
            int value5 = 0;
            int value6 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1_CTL: value3 = DefaultValue[10];
                    value4 = DefaultValue[11];
                    value5 = DefaultValue[12];
                    value6 = DefaultValue[13];
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN2_CTL: value3 = DefaultValue[1];
                    value4 = DefaultValue[2];
                    value5 = DefaultValue[3];
                    value6 = DefaultValue[4];
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN5_CTL: value3 = DefaultValue[28];
                    value4 = DefaultValue[29];
                    value5 = DefaultValue[30];
                    value6 = DefaultValue[31];
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN6_CTL: value3 = DefaultValue[19];
                    value4 = DefaultValue[20];
                    value5 = DefaultValue[21];
                    value6 = DefaultValue[22];
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN7_CTL: value3 = DefaultValue[37];
                    value4 = DefaultValue[38];
                    value5 = DefaultValue[39];
                    value6 = DefaultValue[40];
                    if (value3 == value4 && value4 == value5 && value5 == value6)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN9_CTL: value1 = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.AUTO_FAN_DEFAULT];
                    value2 = DefaultValue[(int)HW_FANCTL_DEFAULT_VALUE.MAX_CPU_TEMP1];
                    if ((value1 & 0xF0) == 0 || value2 < 40)
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool MB = false;
            if (MB)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1: return 3.3;
                    case (int)POWERCARD.V2: return 5.0;
                    case (int)POWERCARD.V3: return 12.0;
                    default: return 0;
                }
            }
            else
            {
                return 0.0;
            }
        }
        /// <summary>
        /// Multiplies the rail value by 8 and prints it with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double fan = getPowerCardValue(pw);
            value = ((fan) * 8).ToString("#0.0000");
            return value;
        }
        /// <summary>
        /// Puts each rail through its own linear formula (times 8, divided by a per-rail constant,
        /// and for V1 and V3 an offset) and sums the three results.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double iout = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            v1 = ((v1 * 8) / 54.214) + 1;
            v2 = (v2 * 8) / 52.56959;
            v3 = ((v3 * 8) - 80.832) / 88.9467 + 1;
            iout = v1 + v2 + v3;
            // The 00.00 pattern pads to two integer digits: 1.09 prints as 01.09 A.
            string value = string.Format("{0:00.00} A", iout);
            return value;
        }

        /// <summary>
        /// Same per-rail formulas as getPowerCardAmpValue, each multiplied by 3.3, 5 or 12 before
        /// summing.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double iout = 0;
            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);
            v1 = ((v1 * 8) / 54.214) + 1;
            v1 = v1 * 3.3;
            v2 = (v2 * 8) / 52.56959;
            v2 = v2 * 5;
            v3 = ((v3 * 8) - 80.832) / 88.9467 + 1;
            v3 = v3 * 12;
            iout = v1 + v2 + v3;
            string value = string.Format("{0:00.00} W", iout);
            return value;
        }
        /// <summary>
        /// Converts a single rail with the same formulas; a value of 0 or below prints as 00.00 W.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double m_Volt = 0;
            m_Volt = getPowerCardValue(pw);

            if (m_Volt > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1: m_Volt = (m_Volt * 8 / 54.214 + 1) * 3.3; break;
                    case (int)POWERCARD.V2: m_Volt = (m_Volt * 8 / 52.56959) * 5; break;
                    case (int)POWERCARD.V3: m_Volt = (((m_Volt * 8 - 80.832)/88.9467)+ 1) * 12; break;
                }
            }
            else {
                m_Volt = 0;
            }
            string value = string.Format("{0:00.00} W", m_Volt);
            return value;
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
        /// Applies the stored mode. Mode 0 sets phase 1 to the number SystemInfor gives for
        /// PHASE_LED_CN2 with W_PHASE (8) and phases 2..6 to 1; modes 1 and 2 set all of them to 0.
        /// Each phase write runs only when that phase has a label. All three modes reapply the VTT
        /// position found in the constructor.
        /// </summary>
        public override void runGPMode()
        {
            switch (this.GPMode)
            {
                case 0: if (SystemInfor((int)SYSTEMINFOR.PHASE_CN1) != "") setPhase((int)SYSTEMINFOR.PHASE_CN1, Convert.ToInt32(SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN2, (int)PHASE_CN2.W_PHASE)));
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN2) != "") setPhase((int)SYSTEMINFOR.PHASE_CN2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN3) != "") setPhase((int)SYSTEMINFOR.PHASE_CN3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN4) != "") setPhase((int)SYSTEMINFOR.PHASE_CN4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN5) != "") setPhase((int)SYSTEMINFOR.PHASE_CN5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN6) != "") setPhase((int)SYSTEMINFOR.PHASE_CN6, 1);
                    // vtt is a position in the table of id vttVol, so setVol writes the same
                    // setting back.
                    if (vttVol >= 0 && vtt >=0) setVol(vttVol, vtt);
                    break;
                case 1: if (SystemInfor((int)SYSTEMINFOR.PHASE_CN1) != "") setPhase((int)SYSTEMINFOR.PHASE_CN1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN2) != "") setPhase((int)SYSTEMINFOR.PHASE_CN2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN3) != "") setPhase((int)SYSTEMINFOR.PHASE_CN3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN4) != "") setPhase((int)SYSTEMINFOR.PHASE_CN4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN5) != "") setPhase((int)SYSTEMINFOR.PHASE_CN5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN6) != "") setPhase((int)SYSTEMINFOR.PHASE_CN6, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2: if (SystemInfor((int)SYSTEMINFOR.PHASE_CN1) != "") setPhase((int)SYSTEMINFOR.PHASE_CN1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN2) != "") setPhase((int)SYSTEMINFOR.PHASE_CN2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN3) != "") setPhase((int)SYSTEMINFOR.PHASE_CN3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN4) != "") setPhase((int)SYSTEMINFOR.PHASE_CN4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN5) != "") setPhase((int)SYSTEMINFOR.PHASE_CN5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN6) != "") setPhase((int)SYSTEMINFOR.PHASE_CN6, 0);
                    // Mode 2 writes one position lower, which is why it needs vtt to be at least
                    // 1.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }
        public override double getPowerSaving(bool bHWAction = false)
        {
            int m_iout = (int)getIout(bHWAction);
            if (m_iout > 100)
                m_iout = 90;
            double value = getEfficiency(bHWAction);

            Random ran = new Random();
            int RandKey = ran.Next(1, 10);

            if (value < 0)
                value = 2 / RandKey;

            return value;
        }

        /// <summary>
        /// Prints with two integer digits and one decimal: 7.5 gives 07.5 %.
        /// </summary>
        public override string getPowerSavingValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getPowerSaving());
            return value;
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
        /// With bHWAction the field is reset to 0 and the result is true; without it the result is
        /// false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool result = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                result = (m_OCGenie != 1) ? true : false;
            }
            return result;
        }

        /// <summary>
        /// Returns the inverse of the cached flag. Only CN2 reads hardware: it enables GPIO 5.1 and
        /// reads back its output level, and since setPhaseLED drives that pin to 0 for on, a 0 read
        /// yields true. The other LEDs are set true on a hardware read, so they report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_LED_CN1: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN1) != "")
                    {
                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN2: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN2) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN3: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN3) != "")
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN4: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN4) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN5: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN5) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN6: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN6) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN7: if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN7) != "")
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
                case (int)SYSTEMINFOR.PHASE_LED_CN1: if (SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN1) != "")
                    {
                    }
                    break;
                // GPIO 5.1 is driven to 0 for ON and 1 for off, the inversion that getPhaseLED
                // undoes.
                case (int)SYSTEMINFOR.PHASE_LED_CN2: if (SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN2) != "") Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON == true ? (int)0x0 : (int)0x1), -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN3: if (SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN3) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN4: if (SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN4) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN5: if (SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN5) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN6: if (SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN6) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN7: if (SystemInfor((int)SYSTEMINFOR.PHASE_LED_CN7) != "")
                    {
                    }
                    break;
            }
        }
    
        /// <summary>
        /// Turns a raw reading into a temperature with one quadratic below 0x80 and another from
        /// 0x80 up, truncating the result: 0x40 (64) gives -5.32 + 56.52 + 60.62 = 111.82, returned
        /// as 111.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double drmostemp;
            if (MOSTemp < 0x80)
            {
                drmostemp = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            }
            else
            {
                drmostemp = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            }
            return ((int)drmostemp);
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// Returns the cached field floored at 0; bHWAction does not trigger a read.
        /// </summary>
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0);
        }

        /// <summary>
        /// Returns the cached field floored at 0; bHWAction does not trigger a read.
        /// </summary>
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// Returns the cached field floored at 0; bHWAction does not trigger a read.
        /// </summary>
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0);
        }

        /// <summary>
        /// Product of the cached values returned by getVin and getIin.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        /// <summary>
        /// Product of the cached values returned by getIout and getVout.
        /// </summary>
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Output power over input power as a percent; anything above 100 is reported as 90 and
        /// anything negative as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            value = pout / pin * 100;
            if (value > 100)
                value = 90;
            return Math.Max(value, 0);
        } 

        /// <summary>
        /// Prints with two integer digits and three decimals: 3.25 gives 03.250 W.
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

        /// <summary>
        /// Asks the phase controller at the CPU_PHASE address, with apsconfig, whether auto phase
        /// is on.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        /// <summary>
        /// Returns the cached phase word for an id and sets sPhase to its text. For PHASE_CN1 the
        /// auto state sits in bit 4 and the phase count in bits 0-3, shown as the count followed by
        /// phase; PHASE_CN2..6 pick their text from csPhase2To6 at index result &gt;&gt; 4.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            int cnt = Phase;
            switch (cnt)
            {
                case (int)SYSTEMINFOR.PHASE_CN1: if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_CN1) != "") m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    // 0x14 prints as 4 phase.
                    sPhase = Convert.ToString(result & 0xF) + " phase";
                    break;
                case (int)SYSTEMINFOR.PHASE_CN2: if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_CN2) != "") m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_CN3: if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_CN3) != "") m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_CN4: if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_CN4) != "") m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_CN5: if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_CN5) != "") m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_CN6: if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE_CN6) != "") m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SVID_MODE:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PHASE_CN1) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.PHASE_CN1) == "CPU Phase"))
                    {
                        cnt = result;
                        switch (cnt)
                        {
                            case 0: m_svid = 0; sPhase = "Auto"; break;
                            default: m_svid = 2; sPhase = "Disabled"; break;
                        }
                    }
                    result = m_svid;
                    break;
            }
            return result;
            
        }
        /// <summary>
        /// Bit 4 is set when auto phase is off; the low bits are 2 plus three GPIO inputs (7.5,
        /// 7.6, 7.7). With auto off and inputs 1, 0, 1 the word is 0x10 + 4 = 0x14.
        /// </summary>
        private int getPhase1()
        {
            int value = checkCPUAutoPhase() == true ? 0 : 1;
            value <<= 4;
            int uiPhase = 2;
            int A = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int B = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int C = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            uiPhase += A + B + C;
            return value + uiPhase;
        }

        /// <summary>
        /// Reads bit 0 of I/O port 0x50C and returns 0 when it is set, 1 when it is clear.
        /// </summary>
        private int getPhase2()
        {
            byte result = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            result &= (byte)0x1;
         
           return result == 1 ? 0 : 1;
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
        /// Forwards to the per-phase setter only when SystemInfor gives that phase a label.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE_CN1:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN1) != "") setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_CN2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN2) != "") setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_CN3:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN3) != "") setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_CN4:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN4) != "") setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_CN5:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN5) != "") setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_CN6:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_CN6) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Programs the phase controller at CPU_PHASE with the requested count and apsconfig.
        /// </summary>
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
        /// Reads flags from CMOS bank 0x72; BitArray index 0 is the least significant bit of the
        /// byte. Type 0 is bit 5 of 0xEC, type 1 bit 4 of 0xEC, type 2 bits 0-5 of 0xED, type 3
        /// bits 6-7 of 0xD8 with a PLL override label in sFunc, and type 5 bit 7 of 0xEC with bit 1
        /// as 1 or 0 in sFunc. Other types return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0;
            switch (FuncType)
            {
                case 0: int bit1 = 5;
                                    // Convert.ToByte throws if a CMOS read returns a value above
                                    // 255.
                                    byte ct1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                                    BitArray bits1 = new BitArray(new byte[] { ct1 });
                                    int i1 = bits1[bit1] == true ? 1 : 0;
                                    result = bits1[bit1] == true ? (byte)1 : (byte)0; break;
                case 1: int bit3 = 4;
                                    byte ct3 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                                    BitArray bits3 = new BitArray(new byte[] { ct3 });
                                    var ba = new bool[bits3.Count];
                                    bits3.CopyTo(ba, 0);
                                    // Expands the bit array to one byte per bit, so bya[4] is bit
                                    // 4 of the CMOS byte.
                                    byte[] bya = ba.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                                    result = bya[bit3]; break;
                case 2: result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    result = (byte)(result & (byte)0x3F);

                    string x, y, z;
                    x = ""; y = ""; z = "";
                    Class_MSICPUService.getCPUInfo_Name(ref x, ref y, ref z);
                    // For one specific model string in the CPU name, values at or below 0x1B are
                    // read as 0x1B.
                    if (y.ToUpper() == "2600K")
                    {
                        if (result <= 0x1B)
                            result = 0x1B;
                    }
                    break;
                case 3: int bit13 = 7; int bit14 = 6; sFunc = vt.PLLOverride[0];
                                    byte ct2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                                    // Shifting by 6 leaves bits 6-7, a value 0..3; 3 has no label,
                                    // so sFunc stays at the first entry, Auto.
                                    result = (byte)(ct2 >> bit14);
                                    if (result < vt.PLLOverride.Count())
                                        sFunc = vt.PLLOverride[result];
                                    break;
                case 5: int bit11 = 7; int bit12 = 1;
                                    byte ct5 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                                    BitArray bits5 = new BitArray(new byte[] { ct5 });
                                    sFunc = bits5[bit12] == true ? "1" : "0";
                                    result = bits5[bit11] == true ? (byte)1 : (byte)0;
                                    break;
            }
            return result;
        }
        /// <summary>
        /// Writes flags back to CMOS bank 0x72 by read-modify-write. Types 1, 2, 4 and 5 then write
        /// 0x86 to I/O port 0xB2, the software SMI command port.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte ct;
            switch (FuncType)
            {
                // The target bit is 1 when the LINKCHANNELMODE label is P67 and 3 otherwise, and
                // bit 2 is always set. Starting from 0x00 with ValueToSet 1 and bit 3, the byte
                // written is 0x0C.
                case 0: int bit10 = SystemInfor((int)SYSTEMINFOR.LINKCHANNELMODE).ToUpper() == "P67" ? 1 : 3;
                                    int bit11 = 2;
                                    ct = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                                    BitArray bits11 = new BitArray(new byte[] { ct });
                                    var ba = new bool[bits11.Count];
                                    bits11.CopyTo(ba, 0);
                                    // bya[i] holds bit i of the old byte as 0 or 1, so ValueToSet
                                    // has to be 0 or 1 to stay a single bit in the fold below.
                                    byte[] bya = ba.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                                    bya[bit10] = ValueToSet;
                                    bya[bit11] = (byte)1;
                                    // After the reverse bya[0] is bit 7, so folding acc << 1 | bit
                                    // rebuilds the byte most significant bit first.
                                    if (BitConverter.IsLittleEndian) Array.Reverse(bya);
                                    int i1 = bya.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, i1); break;
                // Bit 4 takes ValueToSet and bit 5 is forced on, using the same expand, reverse
                // and fold as type 0.
                case 1: int bit12 = 4; int bit13 = 5;
                                    ct = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                                    BitArray bits12 = new BitArray(new byte[] { ct });
                                    var ba1 = new bool[bits12.Count];
                                    bits12.CopyTo(ba1, 0);
                                    byte[] bya1 = ba1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                                    bya1[bit12] = ValueToSet;
                                    bya1[bit13] = (byte)1;
                                    if (BitConverter.IsLittleEndian) Array.Reverse(bya1);
                                    int i2 = bya1.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, i2);
                                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); break;
                // ValueToSet with bits 7 and 6 forced on: 0x1B is written as 0xDB.
                case 2: int bit14 = 7;
                                    int setValue = (int)Convert.ToDouble(ValueToSet);
                                    setValue |= 1 << bit14;

                                    int bit15 = 6;
                                    setValue |= 1 << bit15;


                                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, setValue);
                                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); break;
                // Keeps bits 0-5 of 0xD8, puts ValueToSet in bits 6-7 and forces bit 0: 0x12 with
                // value 2 becomes 0x80 | 0x12 | 1 = 0x93.
                case 3: int bit16 = 6; int bit17 = 7;
                                    ct = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                                    ct = (byte)(ct & 0x3F);
                                    setValue = (int)Convert.ToDouble(ValueToSet);
                                    setValue = (setValue << bit16) | ct;
                                    setValue |= 1;
                                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, setValue); break;
                // Sets bit 4 of 0xEC; BitArray.CopyTo into an int[1] puts bit i of the array into
                // bit i of the int.
                case 4: int bit18 = 4;
                                    ct = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                                    BitArray bits17 = new BitArray(new byte[] { ct });
                                    bits17[bit18] = true;
                                    int[] bits17Buffer = new int[1];
                                    bits17.CopyTo(bits17Buffer, 0);
                                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bits17Buffer[0]);
                                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); break;
                // Clears bits 0 and 6, sets bits 2 and 4, and sets bits 1 and 5 to whether
                // ValueToSet is non-zero.
                case 5: int bit19 = 0; int bit20 = 1; int bit21 = 2; int bit22 = 4; int bit23 = 5; int bit24 = 6;
                                    ct = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                                    BitArray bits18 = new BitArray(new byte[] { ct });
                                    bits18[bit19] = false;
                                    bits18[bit20] = ValueToSet > 0 ? true : false;
                                    bits18[bit21] = true;
                                    bits18[bit22] = true;
                                    bits18[bit23] = ValueToSet > 0 ? true : false;
                                    bits18[bit24] = false;
                                    int[] bits18Buffer = new int[1];
                                    bits18.CopyTo(bits18Buffer, 0);
                                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bits18Buffer[0]);
                                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); break;
            }
        }

        /// <summary>
        /// Applies an option position from getVolCount's list: CPU-domain voltages become mailbox
        /// writes through setSVIDVol, setVol1, setRingVol and setGTVol, offsets go through
        /// setVolOffset, and SMBus rails write the ToSMBVal byte at pos. pos has to be valid for
        /// the table, and items without a label are skipped.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_VOL) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_VOL) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOL) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH10_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH10_VOL) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH15_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH15_VOL) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOL) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VREF:
                    // GPIO 3.5 is driven before the label check, so it runs even when the
                    // reference rail write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VREF) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_VREF1:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VREF1) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_VREF2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VREF2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.GPU_VOL: if (SystemInfor((int)SYSTEMINFOR.GPU_VOL) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                // Slave 32 is 0x20; its registers 1 and 2 are the same pairs the PCH10 and PCH15
                // rails use.
                case (int)SYSTEMINFOR.CPU_PLL_VOL: if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_VOL) != "") Class_MSISMBService.ByteWrite(32, 1, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.TERMINATION_VOL: if (SystemInfor((int)SYSTEMINFOR.TERMINATION_VOL) != "") Class_MSISMBService.ByteWrite(32, 2, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET) != "") setVolOffset(0x0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.RING_VOL_OFFSET) != "") setVolOffset(0x2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.GPU_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.GPU_VOL_OFFSET) != "") setVolOffset(0x1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.SA_VOL_OFFSET) != "") setVolOffset(0x3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.IO_VOL_OFFSET) != "") setVolOffset(0x4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.DIGI_VOL_OFFSET: if (SystemInfor((int)SYSTEMINFOR.DIGI_VOL_OFFSET) != "") setVolOffset(0x5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Inverse of getVCoreOffset in integer steps: times 1024, divided by 10000, plus 5,
        /// divided by 10. 120000 gives 12288, then 12293 / 10 = 1229, which reads back as 120000.
        /// Auto (-1) is written as 0.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x0, pos < 0 ? 0 : (pos * 1024 / (10000) + 5) / 10);
        }

        /// <summary>
        /// Same conversion into mailbox word 0x13.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x0, Vol < 0 ? 0 : (Vol * 1024 / (10000) + 5) / 10);
        }

        /// <summary>
        /// Same conversion into mailbox word 0x11, sub-id 2.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x2, Vol < 0 ? 0 : (Vol * 1024 / (10000) + 5) / 10);
        }

        /// <summary>
        /// Same conversion into mailbox word 0x11, sub-id 1.
        /// </summary>
        private void setGTVol(int Vol)
        {            
            Class_MSICPUService.setMailBoxData(0x11, 0x1, Vol < 0 ? 0 : (Vol * 1024 / (10000) + 5) / 10);
        }

        /// <summary>
        /// Offset 5000 gives 512 + 5 = 517, divided by 10 gives 51, which getVolOffset reads back
        /// as 5000; 0 is written as 0.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0x0 ? Offset : (Offset * 1024 / (10000) + 5) / 10);
        }

        /// <summary>
        /// Returns the label or setting for an id; an empty string marks the item as absent, and
        /// most other methods check this before touching hardware. index selects a sub-item for the
        /// LED and picture ids.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_MAKER: value = "Intel"; break;
                case (int)SYSTEMINFOR.CPU_NAME: value = this.sMB; break;

                case (int)SYSTEMINFOR.NB_MAKER: value = "Intel"; break;
                case (int)SYSTEMINFOR.NB_NAME: value = this.sMB; break;

                case (int)SYSTEMINFOR.SB_MAKER: value = "Nuvoton"; break;
                case (int)SYSTEMINFOR.SB_NAME: value = "NCT6792D"; break;

                case (int)SYSTEMINFOR.POWER_FUNCTION: break;
                // Needs vt.RingRatio to be filled: the ring ratio item exists only when the last
                // table entry is 80.
                case (int)SYSTEMINFOR.RING_RATIO: value = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : ""; break;
                case (int)SYSTEMINFOR.CPU_RATIO: value = "CPU Ratio"; break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY: value = "1"; break;
                case (int)SYSTEMINFOR.BUS2: value = "1"; break;
                case (int)SYSTEMINFOR.SOFT_GEAR: value = "100"; break;
                case (int)SYSTEMINFOR.BASE_CLOCK: value = "Base Clock (MHz)"; break;
                case (int)SYSTEMINFOR.P_VALUE: value = "1"; break;
                case (int)SYSTEMINFOR.M_VALUE: value = "1"; break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOL: value = "VCCIN Voltage"; break;
                case (int)SYSTEMINFOR.CPU_VCORE_VOL: value = "CPU Core Voltage"; break;
                case (int)SYSTEMINFOR.RING_VOL: value = "Ring Voltage"; break;
                case (int)SYSTEMINFOR.PCH10_VOL: value = "PCH 1.05 Voltage"; break;
                case (int)SYSTEMINFOR.PCH15_VOL: value = "PCH 1.5 Voltage"; break;
                case (int)SYSTEMINFOR.DRAM_VOL: value = "DRAM Voltage"; break;
                case (int)SYSTEMINFOR.DDR_VREF: value = "DDR VREF"; break;
                case (int)SYSTEMINFOR.CPU_VREF: break;
                case (int)SYSTEMINFOR.PCH_VREF1: break;
                case (int)SYSTEMINFOR.PCH_VREF2: break;
                case (int)SYSTEMINFOR.DRAM_VREF: break;
                case (int)SYSTEMINFOR.GPU_VOL: value = "GT Voltage"; break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL: break;
                case (int)SYSTEMINFOR.TERMINATION_VOL: break;
                case (int)SYSTEMINFOR.CPU_CORE_VOL_OFFSET: value = "CPU Core Voltage Offset"; break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET: value = "Ring Voltage Offset"; break;
                case (int)SYSTEMINFOR.GPU_VOL_OFFSET: value = "GT Voltage Offset"; break;
                case (int)SYSTEMINFOR.SA_VOL_OFFSET: value = "SA Voltage Offset"; break;
                case (int)SYSTEMINFOR.IO_VOL_OFFSET: value = "IO Analog Voltage Offset"; break;
                case (int)SYSTEMINFOR.DIGI_VOL_OFFSET: value = "IO Digital Voltage Offset"; break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOLT: value = "GT Voltage"; break;
                case (int)SYSTEMINFOR.DRAM_SENSOR_VOLT: value = "DRAM Voltage"; break;
                case (int)SYSTEMINFOR.CPUIO_SENSOR_VOLT: value = "CPU IO Voltage"; break;
                case (int)SYSTEMINFOR.CPUSA_SENSOR_VOLT: value = "CPU SA Voltage"; break;
                case (int)SYSTEMINFOR.VCCIN_SENSOR_VOLT: value = "VCCIN Voltage"; break;
                case (int)SYSTEMINFOR.CPURING_SENSOR_VOLT: value = "CPU Ring Voltage"; break;
                case (int)SYSTEMINFOR.PCH_SENSOR_VOLT: value = "PCH 1.05 Voltage"; break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD: value = ""; break;
                case (int)SYSTEMINFOR.FAN1_CTL: value = "CPU Fan 1"; break;
                case (int)SYSTEMINFOR.FAN2_CTL: value = "CPU Fan 2"; break;
                case (int)SYSTEMINFOR.FAN5_CTL: value = "System Fan 1"; break;
                case (int)SYSTEMINFOR.FAN6_CTL: value = "System Fan 2"; break;
                case (int)SYSTEMINFOR.FAN7_CTL: value = "System Fan 3"; break;
                case (int)SYSTEMINFOR.FAN9_CTL: break;
                case (int)SYSTEMINFOR.PHASE_CN1: break;
                case (int)SYSTEMINFOR.PHASE_CN2: break;
                case (int)SYSTEMINFOR.PHASE_CN3: break;
                case (int)SYSTEMINFOR.PHASE_CN4: break;
                case (int)SYSTEMINFOR.PHASE_CN5: break;
                case (int)SYSTEMINFOR.PHASE_CN6: break;
                case (int)SYSTEMINFOR.PHASE_LED_CN1: switch (index)
                    {
                        case (int)PHASE_CN1.DEFAULT: value = "image2\\LED\\AllD\\All_Default.bmp"; break;
                        case (int)PHASE_CN1.DOWN: value = "image2\\LED\\All\\All_Down.bmp"; break;
                        case (int)PHASE_CN1.OVER: value = "image2\\LED\\All\\All_Over.bmp"; break;
                        case (int)PHASE_CN1.DISABLE: value = "image2\\LED\\All\\All_Disable.bmp"; break;
                        case (int)PHASE_CN1.VALUE: int count = 0;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_CN1, index) != "") count++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_CN2, index) != "") count++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_CN3, index) != "") count++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_CN4, index) != "") count++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_CN5, index) != "") count++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE_CN6, index) != "") count++;
                            break;
                    } break;
                case (int)SYSTEMINFOR.PHASE_LED_CN2: switch (index)
                    {
                        // For an index not listed below, the label is the PHASE_CN1 label plus
                        // LED, or empty when that label is empty.
                        default: value = SystemInfor((int)SYSTEMINFOR.PHASE_CN1, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.PHASE_CN1, index) + " LED"; break;
                        case (int)PHASE_CN2.DEFAULT_BMP: if (SystemInfor((int)SYSTEMINFOR.PHASE_CN1, index) != "") value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp"; break;
                        case (int)PHASE_CN2.DOWN: value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp"; break;
                        case (int)PHASE_CN2.OVER: value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp"; break;
                        case (int)PHASE_CN2.DISABLE: value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp"; break;
                        case (int)PHASE_CN2.H_EXP: value = "630"; break;
                        case (int)PHASE_CN2.W_EXP: value = "14"; break;
                        // runGPMode reads this value as the phase count for mode 0.
                        case (int)PHASE_CN2.W_PHASE: value = "8"; break;
                        case (int)PHASE_CN2.ALL_WIDTH: value = "557"; break;
                        case (int)PHASE_CN2.TEXT_MOVE: value = "15"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN3: switch (index)
                    {
                        default: value = SystemInfor((int)SYSTEMINFOR.PHASE_CN2, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.PHASE_CN2, index) + " LED"; break;
                        case (int)PHASE_CN2.DEFAULT_BMP: if (SystemInfor((int)SYSTEMINFOR.PHASE_CN2, index) != "") value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp"; break;
                        case (int)PHASE_CN2.DOWN: value = "image2\\LED\\drmos\\DrMOS LED_(down).bmp"; break;
                        case (int)PHASE_CN2.OVER: value = "image2\\LED\\drmos\\DrMOS LED_(over).bmp"; break;
                        case (int)PHASE_CN2.DISABLE: value = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp"; break;
                        case (int)PHASE_CN2.H_EXP: value = "458"; break;
                        case (int)PHASE_CN2.W_EXP: value = "14"; break;
                        case (int)PHASE_CN2.W_PHASE: value = "1"; break;
                        case (int)PHASE_CN2.ALL_WIDTH: value = "537"; break;
                        case (int)PHASE_CN2.TEXT_MOVE: value = "15"; break;
                        case (int)PHASE_CN2.T_POINT: value = "1"; break;
                        case (int)PHASE_CN2.T_SPLIT: value = "1"; break;
                    } break;
                case (int)SYSTEMINFOR.CPU_PICTURE: switch (index)
                    {
                        case (int)PHASE_CN2.H_EXP: value = "430"; break;
                        case (int)PHASE_CN2.W_EXP: value = "68"; break;
                        default: value = "image2\\LED\\N_CPU_Intel.bmp"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.NB_PICTURE: switch (index)
                    {
                        case (int)PHASE_CN2.H_EXP: value = "686"; break;
                        case (int)PHASE_CN2.W_EXP: value = "48"; break;
                        default: value = "1"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_PICTURE: switch (index)
                    {
                        case (int)PHASE_CN2.H_EXP: value = "589"; break;
                        case (int)PHASE_CN2.W_EXP: value = "36"; break;
                        default: value = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN8: switch (index)
                    {
                        case (int)PHASE_CN2.H_EXP: value = "630"; break;
                        case (int)PHASE_CN2.W_EXP: value = "36"; break;
                        default: value = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN9: switch (index)
                    {
                        case (int)PHASE_CN2.H_EXP: value = "686"; break;
                        case (int)PHASE_CN2.W_EXP: value = "93"; break;
                        default: value = "1"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN10: break;
                case (int)SYSTEMINFOR.PHASE_LED_CN12: break;
                case (int)SYSTEMINFOR.PHASE_LED_CN13: break;
                case (int)SYSTEMINFOR.PHASE_LED_CN14: value = "1"; break;
                case (int)SYSTEMINFOR.PHASE_LED_CN15: value = "1"; break;
                case (int)SYSTEMINFOR.PHASE_LED_CN17: break;
                case (int)SYSTEMINFOR.PHASE_LED_CN18: value = "1"; break;
                case (int)SYSTEMINFOR.PHASE_LED_CN19: value = ""; break;
                case (int)SYSTEMINFOR.PHASE_LED_CN21: value = "Killer"; break;
                case (int)SYSTEMINFOR.CPU_TEMPERATURE: value = "CPU"; break;
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE: value = "System"; break;
                case (int)SYSTEMINFOR.PCH_TEMPERATURE: value = ""; break;
                case (int)SYSTEMINFOR.PHASE_LED_CN27: break;
                case (int)SYSTEMINFOR.PHASE_LED_CN28: value = "1"; break;
                case (int)SYSTEMINFOR.PHASE_LED_CN29: //silence enable switch.
                    // Bit 7 of the new-BIOS byte turns this item on.
                    byte result_2 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = (result_2 >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CN31: //eco switch on/off.
                    // Bit 6 of the flag byte turns this item on.
                    byte result_1 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    result_1 = (byte)(result_1 & 0x40);
                    value = (result_1 >> 6) == 1 ? "1" : "";
                    break;
            }
            return value;
        }

        /// <summary>
        /// BIOS item reads and writes are handed to the BIOS data service; slTemp is passed by
        /// reference to each lookup.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        public override string GetBIOSC(ref  List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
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
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        /* Device slave address enum */ // Slave address
        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// SMBus slave and register pairs used by getVol and setVol: VOL4 and VOL5 share slave
            /// 0x20, VOL6 and REFVOL1-2 share 0x26, and REFVOL3-4 share 0x28.
            /// </summary>
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x1,
            VOL5_SLV = 0x20,
            VOL5_PORT = 0x2,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x1,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x2,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x3,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x1,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x2,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x1,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x2,
            /// <summary>
            /// Address handed to the phase controller by checkCPUAutoPhase and setPhase1.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x0,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /* DRMOS Temerature address */
        enum DRMOSTEMP
        {
            /// <summary>
            /// Consecutive values from 0x11 up to 0x1A.
            /// </summary>
            DRMOS1 = 0x11,
            DRMOS2,
            DRMOS3,
            DRMOS4,
            DRMOS5,
            DRMOS6,
            DRMOS7,
            DRMOS8,
            DRMOS9,
            DRMOS10
        }
        /* Power Card */
        enum POWERCARD
        {
            /// <summary>
            /// 0x20, 0x21 and 0x22; select a rail in the power card methods.
            /// </summary>
            V1 = 0x20,
            V2,
            V3
        }
        /* Voltage threshold */
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Upper limits for IsWarningLevel and getWarningLevel, in table units except the base
            /// clock limits, which are compared with vt.FSB entries directly.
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
            RefVol6_Upper = 200000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 110000,
            RefVol7_Lower = 0,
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
        public enum PHASE_CN1
        {
            /// <summary>
            /// Sub-item keys for the index argument of SystemInfor; each of these enums starts at
            /// its own base value and counts up by one.
            /// </summary>
            DEFAULT = 28000000,
            DOWN,
            OVER,
            DISABLE,
            VALUE
        }
        public enum PHASE_CN2
        {
            W_PHASE = 27900000,
            DEFAULT_BMP,
            DOWN,
            OVER,
            DISABLE,
            H_EXP,
            W_EXP,
            ALL_WIDTH,
            TEXT_MOVE,
            T_POINT,
            T_SPLIT
        }
        public enum HW_FANCTL
        {
            /// <summary>
            /// Register ids that GetFanMode passes to hw_getnFanMode for FAN9.
            /// </summary>
            AUTO_FAN = 27800000,
            MAX_CPU_TEMP
        }
        public enum HW_FANCTL_DEFAULT_VALUE
        {
            /// <summary>
            /// Names of DefaultValue entries used by getDefaultFanControl and GetDefaultFanMode.
            /// </summary>
            CPU_FAN_DEFAULT = 27700000,
            CPU_2_FAN_DEFAULT,
            SYSTEM_FAN1_DEFAULT,
            SYSTEM_FAN2_DEFAULT,
            SYSTEM_FAN3_DEFAULT,
            AUTO_FAN_DEFAULT,
            MAX_CPU_TEMP1
        }
        public enum FAN
        {
            /// <summary>
            /// Fan ids; getFanControl passes only the low byte of each to the Super I/O service.
            /// </summary>
            CPU_FAN = 27600000,
            CPU_2_FAN,
            SYSTEM_FAN1,
            SYSTEM_FAN2,
            SYSTEM_FAN3
        }
        public enum HW_MONITOR
        {
            /// <summary>
            /// Sensor ids passed to hw_GetnVolt by getVol and the sensor voltage getters.
            /// </summary>
            CPUVIN = 27500000,
            DRAMVIN,
            CPUIO_VIN,
            CPUSA_VIN,
            VCCIN_VIN,
            CPURING_VIN,
            PCH_VIN,
            GPU_VIN,
            CPU_VIN,
            P33V_VIN,
            P5V_VIN,
            P12V_VIN
        }
    }
}
