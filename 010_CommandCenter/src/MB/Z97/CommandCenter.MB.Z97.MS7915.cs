using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using ExtensionMethods;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;

using System.Collections;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter;

namespace CommandCenter.MB.Z97
{
    class MS7915 : Mainboard
    {
        #region Constant
        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;
        #endregion

        #region Class
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        UPI.uP1618 uP1618 = null;
        #endregion

        #region Variable
        long m_Vol1 = 0;
        long m_Vol2 = 0;
        long m_Vol3 = 0;
        long m_Vol4 = 0;
        long m_Vol5 = 0;
        long m_Vol6 = 0;
        long m_RefVol1 = 0;
        long m_RefVol2 = 0;
        long m_RefVol3 = 0;
        long m_RefVol4 = 0;
        long m_RefVol5 = 0;
        long m_RefVol6 = 0;
        long m_RefVol7 = 0;
        long m_VolOffset1 = 0;
        long m_VolOffset2 = 0;
        long m_VolOffset3 = 0;
        long m_VolOffset4 = 0;
        long m_VolOffset5 = 0;
        long m_VolOffset6 = 0;
        float m_GPUFrequency = 0;
        float m_HWVol1 = 0;
        float m_HWVol2 = 0;
        float m_HWVol3 = 0;
        float m_HWVol4 = 0;
        float m_HWVol5 = 0;
        float m_HWVol6 = 0;
        float m_HWVol7 = 0;
        float m_CPUSensorVolt = 0.0f;
        float m_33SensorVolt = 0.0f;
        float m_5SensorVolt = 0.0f;
        float m_12SensorVolt = 0.0f;
        float m_GPUSensorVolt = 0.0f;
        float m_GTMutilper = 0;
        float m_RingMutilper = 0;
        float m_CPUMutilper = 0;
        int m_OCGenie = 0;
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
        int m_CPUFan = 0;
        int m_CPUFan2 = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;
        double m_Iin = 0;
        double m_Iout = 0;
        double m_Vin = 0;
        double m_Vout = 0;
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        int m_svid = 0;

        /// <summary>
        /// MODE of CPER PowerSaving
        /// </summary>
        private int GPMode = 0;

        /// <summary>
        /// MODE of OCGENIE
        /// </summary>
        private int OCMode = 0;

        //clock gen slv & port
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xd2,

            VOL1_SLV = 0xff,
            VOL1_PORT = 0xff,
            VOL2_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
            VOL4_SLV = 0x26,
            VOL4_PORT = 2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 0x8a,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 2,

            CPU_PHASE = 0x8a,

            POWER_METER = 0xb4,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }

        //DrMOS Slv & Port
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
            DRMOS10 = 0x1a,
        }

        /// <summary>
        /// Power Card Slave Register
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Voltage warning level
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 230000,
            Vol1_Lower = 0000,

            Vol2_Upper = 130000,
            Vol2_Lower = 0000,

            Vol3_Upper = 120000,
            Vol3_Lower = 0000,

            Vol4_Upper = 130000,
            Vol4_Lower = 0000,

            Vol5_Upper = 180000,
            Vol5_Lower = 0000,

            Vol6_Upper = 180000,
            Vol6_Lower = 0000,

            RefVol_Upper = 80000,
            RefVol_Lower = 0000,

            RefVol5_Upper = 120000,
            RefVol5_Lower = 0000,

            RefVol6_Upper = 200000,
            RefVol6_Lower = 0000,

            RefVol7_Upper = 110000,
            RefVol7_Lower = 0000,

            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000,
        }
        List<string> csFanThreshold = new List<string>();       //Fan Threshold
        List<string> csFanCtl = new List<string>();             //Fan control

        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();

        List<String> csRatio = new List<String>();
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        List<int> FanLimit = new List<int>();
        List<int> DefaultValue = new List<int>();

         /// <summary>
        /// Buffer the turbo ratio from CPU
        /// </summary>
        List<int> TurboRatio = new List<int>();
        List<String> slTemp = new List<String>();
        #endregion

        #region PELRAVEL Complete Interface
        /// <summary>
        /// Set become active
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        /// <summary>
        /// Mark for MB ID
        /// </summary>
        private int MBID = 0;

        /// <summary>
        /// Mark for MB Version ID
        /// </summary>
        private int MBVER = 0;
        /// <summary>
        /// MB name
        /// </summary>
        string sMB = "";

        /// <summary>
        /// Buffer for bios
        /// </summary>
        string bios = "";

        /// <summary>
        /// Fan mode control
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_sMB"></param>
        public MS7915(string _sMB)
        {
            sMB = _sMB;

            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "Z97", 0x00, 0x00, 0x01, 0x00, 0x00, 0x5c, 0x5a, 0x4);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();

            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            
            Class_MSICPUService = new Class_MSICPUService();

            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();

            Class_MSIDDRService = new Class_MSIDDRService();

            // The CPU object is built before ddrtiming and before the parallel table build because
            // buildTable calls CPU.BuildGPURatioTable and the other CPU table builders; moving it
            // later leaves CPU null when those cases run.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.CHIPSET_Z97_SERIES, 0), 4, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            int ii = 0;
            // Parallel.For's upper bound is exclusive, so every SYSTEMINFOR value from 0 up to but
            // not including PHASE2 gets a table; PHASE2, FAN_THRESHOLD and the fan control cases
            // in buildTable only run if their enum values fall below PHASE2.
            int tot = (int)SYSTEMINFOR.PHASE2;
            // Each index is handled on a pool thread, so buildTable cases run concurrently; each
            // case should fill only its own list, and csPhase1 and csFanCtl are plain Lists with
            // no locking.
            Action<int> action = i => {
              Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
              buildTable(i);
            };
            Parallel.For(ii, tot, action);
           
            // This scan runs after the tables are built because getVol reads from the vt lists
            // filled by buildTable. The last VOLT1..VOLT6 entry whose label contains "VTT" wins
            // and is saved as the index runGPMode restores.
            for (var i = (int)SYSTEMINFOR.VOLT1; i <= (int)SYSTEMINFOR.VOLT6; i++)
            {
                if (SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    // Before the call, vtt holds -1. getVol's pos1 argument gets the current table
                    // position, and runGPMode treats that position, not a voltage, as the value to
                    // write back.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
           
            // apslimit and apsconfig are appended to, not replaced, so calling these builders
            // twice would duplicate the entries.
            buildPhaseLimit();
            buildPhaseConfig();

            // DefaultValue is indexed by fixed positions (0 to 49) in the default fan getters, so
            // this call has to return at least 50 entries before any of those getters is used.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Delay loading method.
        /// </summary>
        public override void DelayLoading()
        {
            this.ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Set motherboard ID
        /// </summary>
        public override void setMBID(int mbid, int mbver=1)
        {
            MBID = mbid;
            MBVER = mbver;
        }

        /// <summary>
        /// Get motherboard ID
        /// </summary>
        public override int getMBID()
        {
            return MBID;
        }

        public override int getMBVER()
        {
            return MBVER;
        }

        /// <summary>
        /// Build phase limit table 
        /// </summary>
        private void buildPhaseLimit()
        {
            // Five limit bytes in fixed order. Their order is the meaning of the table, so keep it
            // when editing.
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Build phase config table
        /// </summary>
        private void buildPhaseConfig()
        {
            // Three config bytes in fixed order, passed unchanged to uP1618.checkCPUAutoPhase and
            // uP1618.setPhase.
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);  
        }

        /// <summary>
        /// Init fan limit value
        /// </summary>
        public override void initFanLimit()
        {
            // One entry per fan index 0-4. getFanLimit and setFanLimit index this list directly,
            // so this method has to run before them; a second call appends five more entries
            // instead of resetting.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        /// <summary>
        /// Get fan limit value
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException; there is no range
            // check.
            return FanLimit[fanid];
        }

        /// <summary>
        /// Set fan limit value
        /// </summary>
        /// <param name="fanid">Fan Index</param>
        /// <param name="fanrpm">Fan RPM</param>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Build the list of DRAM timing collection without specified DIMMs
        /// </summary>
        /// <param name="Timing">DRAM timing</param>
        /// <param name="csItem">DRAM timing list</param>
        /// <param name="bDIMM">DIMM 0 and DIMM 1 Existed?</param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Only SPD and VDD ranges come from the DDRTIMING object; all other timings are listed
            // by the DDR service.
            if (Timing == (int)DDRTIMING.DDR_SPD || Timing == (int)DDRTIMING.DDR_VDD)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Get DRAM Timing value
        /// </summary>
        /// <param name="Timing">DRAM timing value</param>
        /// <param name="Channel">Channel id</param>
        /// <returns></returns>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            value = this.ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return value;
        }

        /// <summary>
        /// Set selected channel
        /// </summary>
        /// <param name="iChannel"></param>
        public override void SetChannel(int iChannel)
        {
            this.ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// Set DRAM Timing value
        /// </summary>
        /// <param name="Timing">DRAM timing</param>
        /// <param name="Value">DRAM timing value</param>
        /// <param name="Channel">Channel id</param>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            this.ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        /// <summary>
        /// Read DDR Data
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return this.ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Get dram running frequency
        /// </summary>
        /// <param name="ratio">ratio</param>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int value = 0;
            // Bit 4 of this register selects which clock formula applies below, and bits 0-3 hold
            // the memory ratio.
            value = Class_PELRAVELCommService.readMemory(0xFED15E00);

            int Dgear = (value & 0x10) >> 4;

            // The raw 4-bit ratio goes back to the caller through the ref parameter before the
            // frequency is computed.
            value = (value & 0x0f);
            ratio = value;
            // With bit 4 clear the step is 133.33 per ratio unit, times 2. Example: ratio 8 and
            // blck 100 give (8*2*13333+5)*100/10000 = 2133. With bit 4 set, ratio 8 and blck 100
            // give 8*20000*100/10000 = 1600.
            if (Dgear == 0)                
                value = (int)Convert.ToDouble(((value * 2 * 13333) + 5) * blck / 10000);
            else
                value = (int)Convert.ToDouble(value * (2 * 10000) * blck / 10000);

            return value;
        }

        /// <summary>
        /// Get CPU core frequency
        /// </summary>
        /// <returns></returns>
        public override int getCPUCoreFreq()
        {
            // Both factors are cast to int before multiplying, so a fractional base clock or ratio
            // is truncated. For example 100.4 * 39.0 gives 100*39 = 3900. The ratio is the cached
            // value unless another call has refreshed it.
            int value = (int)this.getCPUClock() * (int)getCPUMutilper();
            return value;
        }

        /// <summary>
        /// Get CPU multipler
        /// </summary>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Without bHWAction the cached value is returned, and it stays 0 until a hardware read
            // has happened.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Get Ring multipler
        /// </summary>
        /// <returns></returns>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // getRingsetMutilper and getRingMutilper both write m_RingMutilper, so the cached
            // value is whichever of them last read the hardware.
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Get Ring multipler
        /// </summary>
        /// <returns></returns>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Get GT Multipler
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 MSRResult = 0;
                // Writing this command to MSR 0x150 and then reading it back returns the GT ratio
                // in the low byte. The write has to come before the read.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                var result = Class_PELRAVELCommService.readMSR(0x150, ref MSRResult);
                // Only bits 0-7 of the reply are kept.
                m_GTMutilper = (float)(result & 0xff);
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Get CPU Default multipler.
        /// </summary>
        /// <returns></returns>
        public override float getDefaultCPUMutilper()
        {
            float result = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref result);
            return result;
        }

        /// <summary>
        /// Get Ring Default multipler.
        /// </summary>
        /// <returns></returns>
        public override float getDefaultRingMutilper()
        {
            float result = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref result);
            return result;
        }

        /// <summary>
        /// Get User's multipler
        /// </summary>
        /// <returns></returns>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            // This writes the same m_CPUMutilper cache that getCPUMutilper uses, so after a
            // hardware read both methods return the set ratio.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Get CPU multipler from D Mailbox.
        /// </summary>
        /// <returns></returns>
        public override float getDMailboxCPUMutilper()
        {
            float result = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref result);
            return result;
        }

        /// <summary>
        /// Get All limit ratio
        /// </summary>
        /// <param name="value">Limit Ratio</param>
        public override void getDCPUlimit(ref List<float> value)
        {
            float result = 0;
            int CoreNo = 0;
            int ThreadNo = 0; 
            // The core count comes from the CPU service and also refreshes m_CoreNo. One value is
            // appended per core without clearing the caller's list first.
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);
            for (int i = 0; i < CoreNo; i++)
            {
                // The key text has to match the name the CPU service expects, spelling included; a
                // key that does not match is looked up as written.
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", (i + 1)), ref result);
                value.Add(result);
            }
        }

        /// <summary>
        /// Get CPU Socket status
        /// </summary>
        /// <param name="CoreNo">CPU Core number</param>
        /// <param name="ThreadNo">CPU Thread number</param>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // m_CoreNo is set only here. The core temperature, turbo ratio and per-core ratio
            // methods pass m_CoreNo on, and it stays 0 until this has run.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Get core temperature
        /// </summary>
        /// <returns></returns>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary> 
        /// Get CPU Turbo Ratio
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int RatioLimit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref RatioLimit, ref TurboRatioLimit, bHWAction);
            return (uint)RatioLimit;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        public override double GetCurrentBaseClock()
        {

            return this.Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        /// <summary>
        /// HW Current CPU Clock
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentFrequency()
        {
            return this.Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// HW Current Core Ratio
        /// </summary>
        /// <returns></returns>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> DataValue = new List<double>();
            DataValue = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // A negative first entry or an empty list from the clock service means no live
            // reading. In that case the ratios are rebuilt from the turbo ratio limits read from
            // hardware.
            if (DataValue.Count == 0 || DataValue[0] < 0)
            {
                DataValue.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // Each entry is added only while iCoreNo exceeds its index. The sixth entry
                // instead depends on TurboRatio having more than five items, so its presence does
                // not follow iCoreNo. Asking for more cores than TurboRatio holds throws.
                if (iCoreNo > 0)
                    DataValue.Add((double)this.TurboRatio[0]);
                if (iCoreNo > 1)
                    DataValue.Add((double)this.TurboRatio[1]);
                if (iCoreNo > 2)
                    DataValue.Add((double)this.TurboRatio[2]);
                if (iCoreNo > 3)
                    DataValue.Add((double)this.TurboRatio[3]);
                if (iCoreNo > 4)
                    DataValue.Add((double)this.TurboRatio[4]);
                if (this.TurboRatio.Count > 5)
                    DataValue.Add((double)this.TurboRatio[5]);
                if (iCoreNo > 6)
                    DataValue.Add((double)this.TurboRatio[6]);
                if (iCoreNo > 7)
                    DataValue.Add((double)this.TurboRatio[7]);
            }

            return DataValue;
        }

        /// <summary>
        /// HW Current Core Frequency
        /// </summary>
        /// <returns></returns>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> DataValue = new List<double>();
            DataValue = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            // This uses the same fallback as GetCurrentCoreRatio, but each ratio is multiplied by
            // the base clock. Only the first product asks for a hardware read (getCPUClock(true)).
            // In the code shown, the argument does not change what getCPUClock returns.
            if (DataValue.Count == 0 || DataValue[0] < 0)
            {
                DataValue.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    DataValue.Add((double)this.TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    DataValue.Add((double)this.TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    DataValue.Add((double)this.TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    DataValue.Add((double)this.TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    DataValue.Add((double)this.TurboRatio[4] * getCPUClock());
                if (this.TurboRatio.Count > 5)
                    DataValue.Add((double)this.TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    DataValue.Add((double)this.TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    DataValue.Add((double)this.TurboRatio[7] * getCPUClock());
            }

            return DataValue;
        }

        /// <summary>
        /// Check if OV switch is switch on
        /// </summary>
        /// <returns></returns>
        public override long checkOVSwitch()
        {
            return 0;
        }
        
        /// <summary>
        /// Get VCore VID
        /// </summary>
        /// <returns></returns>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Get VCore Offset
        /// </summary>
        /// <returns></returns>
        public override long getVCoreOffset()
        {
            long result = 0;
            int value = 0;

            // Only a raw value of 0 maps to the -1 "no value" result. Other values are clamped to
            // 819..1843 before scaling.
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);
            result = value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value));
            if (result >= 0)
            {
                // The raw value counts 1/1024 units. It is rounded to thousandths and scaled by
                // 100, which gives the 1/100000 unit the voltage tables use. For example 1024
                // gives (1.0*10000+5)/10 = 1000 (int), and 1000*100 = 100000.
                double dvalue = Convert.ToDouble(result) / 1024;
                result = (int)((dvalue * 10000 + 5) / 10);
            }

            return (result >= 0) ? result * 100 : result;
        }

        /// <summary>
        /// Get SVID Voltage Offset
        /// </summary>
        /// <returns></returns>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Get SVID Voltage Offset
        /// </summary>
        /// <returns></returns>
        public override long getSVIDOffset()
        {
            Int64 result = 0;
            int value = 0;
            
            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);
            // A value below 1229 is replaced by 1843 rather than clamped to 1229, and values above
            // 3112 are capped. For example 0 becomes 1843, which gives 1800 and then 180000; that
            // is also the VOLT1 default in getVolDefault.
            result = value < 1229 ? 1843 : (value > 3112 ? 3112 : value);
            double dvalue;
            dvalue = Convert.ToDouble(result) / 1024;
            result = (int)((dvalue * 10000 + 5) / 10);

            return result * 100;
        }

        /// <summary>
        /// Get Ring Voltage Offset
        /// </summary>
        /// <returns></returns>
        public override long getRingOffset()
        {
            long result = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);
            // This uses the same clamp and scaling as getVCoreOffset, for mailbox domain 2. getVol
            // reads it as VOLT3.
            result = value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value));
            if (result >= 0)
            {
                double dvalue = Convert.ToDouble(result) / 1024;
                result = (int)((dvalue * 10000 + 5) / 10);
            }

            return (result >= 0) ? result * 100 : result;
        }

        /// <summary>
        /// Get Core GT Voltage Offset
        /// </summary>
        /// <returns></returns>
        public override long getGTOffset()
        {
            long result = 0;
            int value = 0;
            
            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);
            // This uses the same clamp and scaling as getVCoreOffset, for mailbox domain 1. getVol
            // reads it as VOLT11.
            result = value == 0 ? -1 : (value < 819 ? 819 : (value > 1843 ? 1843 : value));
            if (result >= 0)
            {
                double dvalue = Convert.ToDouble(result) / 1024;
                result = (int)((dvalue * 10000 + 5) / 10);
            }

            return (result >= 0) ? result * 100 : result;
        }

        /// <summary>
        /// Get Voltage offset.
        /// </summary>
        /// <returns>Voltage offset.</returns>
        public override long getVolOffset(int Vol)
        {
            long result = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            result = value;
            // There is no clamp here. A negative raw value skips the rounding but is still
            // multiplied by 100 on return.
            if (result >= 0)
            {
                double dvalue = Convert.ToDouble(result) / 1024;
                result = (int)((dvalue * 10000 + 5) / 10);
            }

            return result*100;
        }

        /// <summary>
        /// Check if CPU OV switch is switch on
        /// </summary>
        /// <returns></returns>
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
       
        /// <summary>
        /// Access motherboard temperature.
        /// </summary>
        /// <param name="Temp">Temperature index.</param>
        /// <param name="bHWAction">True for H/W access motherboard, and get new data.</param>
        /// <returns></returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.TEMP1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP1, 0) != "")
                        {
                            // A reading of 0 or 0xFF from the Super I/O is treated as invalid. The
                            // temperature is then taken as Tjmax minus the value the CPU service
                            // returns.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                            if (m_CPUTemp == 0 || m_CPUTemp == 0xff)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();       
                        }
                    }
                    result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP2, 0) != "")
                        {
                            int iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            // A reading of 0xFF or above is discarded and the previous cached
                            // value is kept.
                            m_SYSTemp = (iTemp < 0xff) ? iTemp : m_SYSTemp;                        
                        }
                    }
                    result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    result = 0;
                    break;
                case (int)SYSTEMINFOR.TEMP4:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.TEMP5:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.TEMP6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP6, 0) != "")
                            m_MOSTemp1 = 20;
                    }
                    result = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.TEMP7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP7, 0) != "")
                            m_MOSTemp2 = 25;
                    }
                    result = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.TEMP8:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP8, 0) != "")
                            m_MOSTemp3 = 30;
                    }
                    result = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.TEMP9:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP9, 0) != "")
                            m_MOSTemp4 = 35;
                    }
                    result = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.TEMP10:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP10, 0) != "")
                            m_MOSTemp5 = 40;
                    }
                    result = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.TEMP11:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP11, 0) != "")
                            m_MOSTemp6 = 45;
                    }
                    result = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.TEMP12:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP12, 0) != "")
                            m_MOSTemp7 = 50;
                    }
                    result = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.TEMP13:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP13, 0) != "")
                            m_MOSTemp8 = 55;
                    }
                    result = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.TEMP14:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP14, 0) != "")
                            m_MOSTemp9 = 60;
                    }
                    result = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.TEMP15:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP15, 0) != "")
                            m_MOSTemp10 = 65;
                    }
                    result = m_MOSTemp10;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Build the items list by different voltage type
        /// </summary>
        /// <param name="Vol">Voltage type</param>
        /// <param name="csItem">Items list with this type</param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // The list is cleared first, and the return value is the table length only for cases
            // that assign result. The PLL, phase, fan threshold and fan control cases return 0
            // even though they fill csItem.
            csItem.Clear();
            int result = 0;
            string sRatio;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURATIO:
                    result = vt.GPURatio.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    result = vt.RingRatio.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            sRatio = "Auto";
                        else
                            sRatio = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER:
                    result = vt.Multiplier.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    result = vt.FSB.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    result = vt.Vol1.Count();
                    for (int i = 0; i < result; i++)
                    {
                        // -1 marks the Auto entry that the build methods put at index 0. Every
                        // other entry is a voltage in 1/100000 V, shown with four decimals. For
                        // example 120000 is shown as "1.2000".
                        if (vt.Vol1[i] == -1)
                            sRatio = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            sRatio = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    result = vt.Vol2.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sRatio = string.Format("Auto", vt.Vol2[i] / 100000.0);
                        else    
                            sRatio = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    result = vt.Vol3.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sRatio = string.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            sRatio = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    result = vt.Vol4.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    result = vt.Vol5.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    result = vt.Vol6.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                case (int)SYSTEMINFOR.VOLT8:
                case (int)SYSTEMINFOR.VOLT9:
                case (int)SYSTEMINFOR.VOLT10:
                    // All four DDR VREF settings share one table, so a position means the same
                    // voltage for each of them.
                    result = vt.DDRRef.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    result = vt.DDRRef5.Count();
                    for (int i = 0; i < result; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sRatio = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            sRatio = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    result = vt.DDRRef6.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    result = vt.DDRRef7.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                case (int)SYSTEMINFOR.VOLT15:
                case (int)SYSTEMINFOR.VOLT16:
                case (int)SYSTEMINFOR.VOLT17:
                case (int)SYSTEMINFOR.VOLT18:
                case (int)SYSTEMINFOR.VOLT19:
                    // All six offset settings are listed from VolOffset1. The offset tables are
                    // built with identical contents, so the positions line up.
                    result = vt.VolOffset1.Count();
                    for (int i = 0; i < result; i++)
                    {
                        sRatio = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                case (int)SYSTEMINFOR.PHASE3:
                case (int)SYSTEMINFOR.PHASE4:
                case (int)SYSTEMINFOR.PHASE5:
                case (int)SYSTEMINFOR.PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                case (int)SYSTEMINFOR.SYS_FAN4CONTROL:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Get CPU clock
        /// </summary>
        /// <returns></returns>
        public override double getCPUClock(bool bHWAction = false)
        {
            double result = 0;

            // bHWAction has no effect; the clock service is asked on every call.
            result = Class_PELRAVELClockService.GetClockValue();

            return result;
        }

        /// <summary>
        /// Set CPU clock
        /// </summary>
        /// <param name="fsb"></param>
        /// <returns></returns>
        public override bool setCPUClock(double fsb, string blck="")
        {
            // The blck argument is not forwarded, and the method returns false whatever the clock
            // service does.
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;
        }

        /// <summary>
        /// Set CPU multipler
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary>
        /// Set Ring multipler
        /// </summary>
        /// <param name="value"></param>
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Set CPU multipler for all cores
        /// </summary>
        /// <param name="value"></param>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Set CPU multipler by  mailbox.
        /// </summary>
        /// <param name="ratio"></param>
        public override void setCPUMutilperMailbox(float value)
        {
            uint RatioReg = 0;
            uint RatioReturn = 0;
         
            // This reads the current ratio reply from MSR 0x150 through the mailbox command, then
            // clears the low byte and writes it back with a second command. The value argument is
            // not used, so the ratio byte written is always 0.
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, (0x80000010));

            RatioReg = Class_PELRAVELCommService.readMSR(0x150, ref RatioReturn);

            RatioReg = RatioReg & Convert.ToUInt32(0xFFFFFF00);

            Class_PELRAVELCommService.writeMSR(0x150, RatioReg, (0x80000011));       
        }

        /// <summary>
        /// Set limit for CPU cores
        /// </summary>
        /// <param name="CurrentCoreRatio"></param>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Get CPU Fan Speed.
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            int result = 0;
            // While setFanControl or setFanTempControl2 is writing, no new reading is taken and
            // the cached speed is returned.
            if (!bsetFanControl)
            if (bHWAction)
            {
                if (SystemInfor((int)SYSTEMINFOR.CPU_FAN1CONTROL, 0) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                    // A reading of 0x44BC (17596) or more is dropped and the previous speed is
                    // kept.
                    if (result < 0x44BC)
                        m_CPUFan = result;         
                }
            }
            return m_CPUFan;
        }
        /// <summary>
        /// Get CPU Optional Fan Speed.
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            if (bHWAction)
            {
                if (SystemInfor((int)SYSTEMINFOR.CPU_FAN2CONTROL, 0) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                    if (result < 0x44BC)
                        m_CPUFan2 = result; 
                }
            }
            return m_CPUFan2;
        }
        /// <summary>
        /// Get System Fan1 Speed.
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            if (bHWAction)
            {
                if (SystemInfor((int)SYSTEMINFOR.SYS_FAN1CONTROL, 0) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                    if (result < 0x44BC)
                        m_SYSFan1 = result;    
                }
            }
            return m_SYSFan1;
        }

        /// <summary>
        /// Get System Fan2 Speed.
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            if (bHWAction)
            {
                if (SystemInfor((int)SYSTEMINFOR.SYS_FAN2CONTROL, 0) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (result < 0x44BC)
                        m_SYSFan2 = result;        
                }
            }
            return m_SYSFan2;
        }

        /// <summary>
        /// Get System Fan3 Speed.
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            if (bHWAction)
            {
                if (SystemInfor((int)SYSTEMINFOR.SYS_FAN3CONTROL, 0) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
                    if (result < 0x44BC)
                        m_SYSFan3 = result;  
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Get System Fan4 Speed.
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (SystemInfor((int)SYSTEMINFOR.SYS_FAN4CONTROL, 0) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            }
            return (m_SYSFan4 > 0x44BC) ? 0 : m_SYSFan4; 
        }

        /// <summary>
        /// Get System Fan5 Speed.
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Get the values by different voltage type and pos
        /// </summary>
        /// <param name="Vol">Voltage type</param>
        /// <param name="pos">Position in the voltage list</param>
        /// <param name="bHWAction">True is update HW</param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            byte smbvalue = 0;
            int iResult = 0;
            double dCPUClock = 0;
            float ratioValue1 = 0, ratioValue2 = 0, ratioValue3 = 0, ratioValue4 = 0;
            // pos1 is reset to 0 on every call, so a case that skips its hardware read reports
            // position 0 while still returning the cached voltage.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.FREQ_GRAPHICS:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.FREQ_GRAPHICS, 0) != "")
                        {
                            iResult = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // If the base clock reads 0 the formula falls back to 100.
                            dCPUClock = (getCPUClock(true) == 0) ? 100 : getCPUClock();
                            m_GPUFrequency = iResult * (float)(dCPUClock / 2) * 100000;
                        }
                    }
                    result = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPURATIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.FREQ_GRAPHICS, 0) != "")
                        {
                            iResult = 0;                        
                            iResult = Class_PELRAVELCommService.readMemory((uint)0xFED15949);                                                              
                            pos1 = this.vt.GPURatio.IndexOf((int)iResult);
                        }
                    }
                    result = pos1;
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RINGRATIO, 0) != "")
                        {
                            ratioValue1 = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 maps to -1, which is the Auto entry in
                            // RingRatio.
                            ratioValue2 = (ratioValue1 == 0 || ratioValue1 == 80) ? -1:ratioValue1;
                            pos1 = this.vt.RingRatio.IndexOf(ratioValue2);
                            
                        }
                    }
                    result = pos1;
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT1, 0) != "")
                        {
                            m_Vol1 = getSVIDOffset();
                            // A read value may fall between table steps, so the nearest entry
                            // (smallest absolute difference) is chosen and the cached value is
                            // snapped to it. This is an O(n log n) sort of about 1800 entries on
                            // each read.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < this.vt.Vol1.Count)
                                m_Vol1 = this.vt.Vol1[pos1];
                        }
                    }
                    result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT2, 0) != "")
                        {
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < this.vt.Vol2.Count)
                                m_Vol2 = this.vt.Vol2[pos1];
                        }
                    }
                    result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT3, 0) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < this.vt.Vol3.Count)
                                m_Vol3 = this.vt.Vol3[pos1];
                        }
                    }
                    result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT4, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // A raw byte of 0x40 is treated as 0 before looking it up in the
                            // SMBus-code table.
                            if (smbvalue == 0x40)
                                smbvalue = 0;
                            // If the byte is not in the table, IndexOf gives -1 and the cached
                            // voltage is left unchanged.
                            pos1 = this.vt.Vol4ToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.Vol4.Count())
                                m_Vol4 = this.vt.Vol4[pos1];      
                        }
                    }
                    result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT5, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (smbvalue == 0x40)
                                smbvalue = 0;
                            pos1 = this.vt.Vol5ToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.Vol5.Count())
                                m_Vol5 = this.vt.Vol5[pos1];      
                        }
                    }
                    result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT6, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (smbvalue == 0x40)
                                smbvalue = 0;
                            pos1 = this.vt.Vol6ToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.Vol6.Count())
                                m_Vol6 = this.vt.Vol6[pos1];      
                        }
                    }
                    result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT7, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (smbvalue == 0x40)
                                smbvalue = 0;
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                                m_RefVol1 = this.vt.DDRRef[pos1];     
                        }
                    }
                    result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.VOLT8:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT8, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (smbvalue == 0x40)
                                smbvalue = 0;
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                                m_RefVol2 = this.vt.DDRRef[pos1];      
                        }
                    }
                    result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VOLT9:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT9, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (smbvalue == 0x40)
                                smbvalue = 0;
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                                m_RefVol3 = this.vt.DDRRef[pos1];       
                        }
                    }

                    result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VOLT10:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT10, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (smbvalue == 0x40)
                                smbvalue = 0;
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                                m_RefVol4 = this.vt.DDRRef[pos1]; 
                        }
                    }
                    result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT11, 0) != "")
                        {
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef5.Count)
                                m_RefVol5 = this.vt.DDRRef5[pos1];
                        }
                    }
                    result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT12, 0) != "")
                        {
                            // REFVOL6 uses slave and port 0xFF in the address enum.
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            pos1 = this.vt.DDRRef6ToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef6.Count())
                                m_RefVol6 = this.vt.DDRRef6[pos1]; 
                        }
                    }
                    result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT13, 0) != "")
                        {
                            smbvalue = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            pos1 = this.vt.DDRRef7ToSMBVal.IndexOf((int)smbvalue);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef7.Count())
                                m_RefVol7 = this.vt.DDRRef7[pos1];
                        }
                    }
                    result = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT14, 0) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            // An exact match is required here, with no nearest-step search, so a
                            // value that is not a multiple of 100 gives position -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1); 
                        }
                    }

                    result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOLT15:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT15, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }

                    result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT16, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }

                    result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT17, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }

                    result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOLT18:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT18, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }

                    result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOLT19:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLT19, 0) != "")
                        {
                            
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }

                    result = m_VolOffset6;
                    break;             
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOL1, 0) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                        }
                    }
                    result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOL2, 0) != "")
                        {
                            int dwTmpCounter = 0;
                            do
                            {
                                // A reading of 0 or less is retried. dwTmpCounter++ > 5 stops the
                                // loop after at most seven reads, and the last reading is kept
                                // even if it is still 0.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                                if (dwTmpCounter++ > 5) break;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOL3, 0) != "")
                        {
                            int dwTmpCounter = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                                if (dwTmpCounter++ > 5) break;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOL4, 0) != "")
                        {
                            int dwTmpCounter = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (dwTmpCounter++ > 5) break;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOL5, 0) != "")
                        {
                            int dwTmpCounter = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (dwTmpCounter++ > 5) break;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOL6, 0) != "")
                        {
                            int dwTmpCounter = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (dwTmpCounter++ > 5) break;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    result = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SENSOR_VOL7, 0) != "")
                        {
                            int dwTmpCounter = 0;
                            do
                            {
                                // VOL7 reads the same register (0x86) as VOL6.
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (dwTmpCounter++ > 5) break;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    result = m_HWVol7 * 100;
                    break;
            }
            // Every case ends up in volts. Table voltages are stored in 1/100000 V and divided
            // here; sensor readings are first multiplied by 100, so a raw 1200 becomes 120000 and
            // then 1.2.
            return result / 100000;
        }

        /// <summary>
        /// Get the voltage that is default. 
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            double result  = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    float defaultValue = 0;
                    defaultValue = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 maps to position 0, the Auto entry.
                    if ((int)defaultValue == 0 || (int)defaultValue == 80)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = this.vt.RingRatio.IndexOf((float)(int)defaultValue);
                    }
                    break;
                   
                case (int)SYSTEMINFOR.MULTIPLIER:
                    int enableThreads = 0;
                    int CpuMaxNonTurboRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref enableThreads, ref CpuMaxNonTurboRatio);
                    // This looks up enableThreads, the first value returned by
                    // getCPUMaxMinNonTurboRatio, not CpuMaxNonTurboRatio.
                    result = this.vt.Multiplier.IndexOf((float)enableThreads);
                    break;
                case (int)SYSTEMINFOR.GPURATIO:
                    if (SystemInfor((int)SYSTEMINFOR.FREQ_GRAPHICS, 0) != "")
                    {
                        int defGraphRatio = 0;
                        defGraphRatio = Class_PELRAVELCommService.readMemory((uint)0xFED15998);                       
                        result = System.Convert.ToDouble(this.vt.GPURatio.IndexOf(defGraphRatio));
                    }
                 
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    long defVol1Value = 180000;
                    // When the table starts with the -1 Auto entry, that entry is the default.
                    // Otherwise the default is looked up as 180000 (1.8 V); with the VOLT1 table
                    // built here that value is missing, so the result is -1. Indexing [0] throws
                    // if the table is empty.
                    if (this.vt.Vol1[0] < 0)
                        defVol1Value = -1;
                    result = this.vt.Vol1.IndexOf(defVol1Value);
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    long defVol2Value = 120000;
                    if (this.vt.Vol2[0] < 0)
                        defVol2Value = -1;
                    result = this.vt.Vol2.IndexOf(defVol2Value);                  
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    long defVol3Value = 120000;
                    if (this.vt.Vol3[0] < 0)
                        defVol3Value = -1;
                    result = this.vt.Vol3.IndexOf(defVol3Value);
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    // Position of SMBus code 0 in the code table, which is the default setting.
                    result = vt.Vol4ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    result = vt.Vol5ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    result = vt.Vol6ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                case (int)SYSTEMINFOR.VOLT8:
                case (int)SYSTEMINFOR.VOLT9:
                case (int)SYSTEMINFOR.VOLT10:
                    result = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    long defVolValue5 = 100000;
                    if (this.vt.DDRRef5[0] < 0)
                        defVolValue5 = -1;
                    result = this.vt.DDRRef5.IndexOf(defVolValue5);
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    result = vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    result = vt.DDRRef7ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                case (int)SYSTEMINFOR.VOLT15:
                case (int)SYSTEMINFOR.VOLT16:
                case (int)SYSTEMINFOR.VOLT17:
                case (int)SYSTEMINFOR.VOLT18:
                case (int)SYSTEMINFOR.VOLT19:
                    // Position 0 (offset 0) is the default for all six offsets, since every offset
                    // table starts at 0.
                    result = vt.VolOffset2.IndexOf((long)0);
                    break;
            }
            return result;
        }

        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSBBASECLOCK:
                    // Base clocks outside 97..103 count as warnings. The voltages below warn at or
                    // above their upper bound, with no lower bound check.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                case (int)SYSTEMINFOR.VOLT8:
                case (int)SYSTEMINFOR.VOLT9:
                case (int)SYSTEMINFOR.VOLT10:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                case (int)SYSTEMINFOR.VOLT15:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                case (int)SYSTEMINFOR.VOLT18:
                case (int)SYSTEMINFOR.VOLT19:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }
            return result;
        }

        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sVoltage;
            int value, value1, value2, value3, value4, value5, value6, value7,
                value8, value9, value10, value11, value12;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSBBASECLOCK:
                    // If 97 or 103 is not in the FSB table, the range widens to the first or last
                    // entry.
                    minIndex = (vt.FSB.IndexOf(97) > -1) ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = (vt.FSB.IndexOf(103) > -1) ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    sVoltage = vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First().ToString();
                    value = (int)Convert.ToDouble(sVoltage);
                    if (vt.Vol1.IndexOf(value) > -1)
                        maxIndex = vt.Vol1.IndexOf(value);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    sVoltage = vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First().ToString();
                    value1 = (int)Convert.ToDouble(sVoltage);
                    if (vt.Vol2.IndexOf(value1) > -1)
                        maxIndex = vt.Vol2.IndexOf(value1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    sVoltage = vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First().ToString();
                    value2 = (int)Convert.ToDouble( sVoltage);
                    if (vt.Vol3.IndexOf(value2) > -1)
                        maxIndex = vt.Vol3.IndexOf(value2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    sVoltage = vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First().ToString();
                    value3 = (int)Convert.ToDouble(sVoltage);
                    if (vt.Vol4.IndexOf(value3) > -1)
                        maxIndex = vt.Vol4.IndexOf(value3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    sVoltage = vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First().ToString();
                    value4 = (int)Convert.ToDouble(sVoltage);
                    if (vt.Vol5.IndexOf(value4) > -1)
                        maxIndex = vt.Vol5.IndexOf(value4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    sVoltage = vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First().ToString();
                    value5 = (int)Convert.ToDouble(sVoltage);
                    if (vt.Vol6.IndexOf(value5) > -1)
                        maxIndex = vt.Vol6.IndexOf(value5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                case (int)SYSTEMINFOR.VOLT8:
                case (int)SYSTEMINFOR.VOLT9:
                case (int)SYSTEMINFOR.VOLT10:
                    sVoltage = vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)).First().ToString();
                    value6 = (int)Convert.ToDouble(sVoltage);
                    if (vt.DDRRef.IndexOf(value6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(value6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    sVoltage = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First().ToString();
                    value7 = (int)Convert.ToDouble(sVoltage);
                    if (vt.DDRRef5.IndexOf(value7) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(value7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    sVoltage = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(200000, p)).First().ToString();
                    value8 = (int)Convert.ToDouble(sVoltage);
                    if (vt.DDRRef6.IndexOf(value8) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(value8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    sVoltage = vt.DDRRef7.OrderBy(p => GetVoltageDiscount(110000, p)).First().ToString();
                    value9 = (int)Convert.ToDouble(sVoltage);
                    if (vt.DDRRef7.IndexOf(value9) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(value9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                case (int)SYSTEMINFOR.VOLT15:
                    sVoltage = vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First().ToString();
                    value10 = (int)Convert.ToDouble(sVoltage);
                    if (vt.VolOffset1.IndexOf(value10) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(value10);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    sVoltage = vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First().ToString();
                    value11 = (int)Convert.ToDouble(sVoltage);
                    if (vt.VolOffset3.IndexOf(value11) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(value11);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                case (int)SYSTEMINFOR.VOLT18:
                case (int)SYSTEMINFOR.VOLT19:
                    sVoltage = vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First().ToString();
                    value12 = (int)Convert.ToDouble(sVoltage);
                    if (vt.VolOffset4.IndexOf(value12) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(value12);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        private int GetVoltageDiscount(long a, long b)
        {
            //compare the closest value.
            int temp = (int)a - (int)b;
            double dResult1 = Math.Pow(temp, 2);
            double dResult2 = Math.Sqrt(dResult1);
            return (int)dResult2;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b) / 1000.0f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int dwTmpCounter = 0;
                do
                {
                    // This uses the same retry as the sensor cases in getVol: at most seven reads,
                    // and a final reading of 0 is kept.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)0x8a) / 1000.0f;
                    if (dwTmpCounter++ > 5) break;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int dwTmpCounter = 0;
                do
                {
                    // The raw value is in millivolts and is scaled by the divider factor (2 for
                    // 3.3 V, 5 for 5 V, 12 for 12 V). For example 1650 gives 1.65 * 2 = 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2;
                    if (dwTmpCounter++ > 5) break;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int dwTmpCounter = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f * 5;
                    if (dwTmpCounter++ > 5) break;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int dwTmpCounter = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f * 12;
                    if (dwTmpCounter++ > 5) break;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }   

        /// <summary>
        /// SVID Voltage
        /// </summary>
        private void buildVolTable1()
        {
            // This makes 0x731 (1841) entries. Entry i is 1.20 V + i * 1.84 V / 0x730, in integer
            // division, so the table runs from 120000 to 304000.
            for (int i = 0; i <= 0x730; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + (Math.Abs(i * 184000 / 0x730)));
            }
        }

        /// <summary>
        /// CPU Core Voltage
        /// </summary>
        private void buildVolTable2()
        {
            int maxSMALL = 0x514;
            int maxVolSMALL = 210000;

            // The -1 at index 0 is the Auto entry. Both the value list and the code list get it,
            // so indices line up and position p+1 is raw code p.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = 0; i <= maxSMALL; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Example: i = 0x514 (1300) gives 80000 + 1300*130000/1300 = 210000, so the range
                // is 0.80 V to 2.10 V in 1300 steps.
                vt.Vol2.Add(80000 + (Math.Abs(i * (maxVolSMALL - 80000) / maxSMALL)));
            }
        }

        /// <summary>
        /// Ring Voltage
        /// </summary>
        private void buildVolTable3()
        {
            int maxSMALL = 0x514;
            int maxVolSMALL = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = 0; i <= maxSMALL; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + (Math.Abs(i * (maxVolSMALL - 80000) / maxSMALL)));
            }
        }

        /// <summary>
        /// PCH 1.05 Voltage
        /// </summary>
        private void buildVolTable4()
        {
            int maxSMALL = 34;
            // The high codes are added in descending order, followed by 0..127, so rising
            // positions give rising voltages. Codes 128 and above 163 are never produced. Code 163
            // gives 70000 and code 129 gives 70000 + 34*34000/34 = 104000.
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000 + (Math.Abs((i - 163) * 34000 / -maxSMALL)));
            }

            int maxLarge = 127;
            for (int i = 0; i <= maxLarge; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                // The second segment starts at 105000 and adds 1000 per code. For example code 127
                // gives 232000.
                vt.Vol4.Add(105000 + (Math.Abs(i * 127000 / maxLarge)));
            }
        }

        /// <summary>
        /// PCH 1.5 Voltage
        /// </summary>
        private void buildVolTable5()
        {
            int maxSMALL = 69;
            // This is the same layout as the PCH 1.05 table. Codes 198 down to 129 give 80000 to
            // 149000, and codes 0..127 give 150000 to 277000.
            for (int i = 198; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000 + (Math.Abs((i - 198) * 69000 / -maxSMALL)));
            }

            int maxLarge = 127;
            for (int i = 0; i <= maxLarge; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000 + (Math.Abs(i * 127000 / maxLarge)));
            }
        }

        /// <summary>
        /// DRAM Voltage
        /// </summary>
        private void buildVolTable6()
        {
            int maxSMALL = 125;
            // Codes 254 down to 129 give 24000 to 149000, and codes 0..127 give 150000 to 277000.
            for (int i = 254; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(24000 + (Math.Abs((i - 254) * 125000 / -maxSMALL)));
            }

            int maxLarge = 127;
            for (int i = 0; i <= maxLarge; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + (Math.Abs(i * 127000 / maxLarge)));
            }
        }

        /// <summary>
        /// Voltage Offset 1.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            // Entries 0..0x3DE (990) give offsets of 0 to 99000 in steps of 100. The other five
            // offset tables match this exactly, which getVolCount and getVolDefault rely on.
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Voltage Offset 2.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Voltage Offset 3.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// Voltage Offset 4.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        /// <summary>
        /// Voltage Offset 5.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Voltage Offset 6.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        
        /// <summary>
        /// Build the item table for this type.
        /// </summary>
        /// <param name="Vol"></param>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURATIO:
                    // The Count checks keep a second call from appending a duplicate ratio table.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
              case (int)SYSTEMINFOR.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    // Unlike the ratio cases there is no Count check, so a repeated call can add
                    // to vt.FSB again.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT1, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT2, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT3, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT4, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT5, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT6, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                    // Only the VOLT7 case builds the shared DDRRef table; VOLT8 to VOLT10 use it
                    // without building it.
                    if (SystemInfor((int)SYSTEMINFOR.VOLT7, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT11, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT12, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT13, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT14, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLT15:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT15, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT16, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT17, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOLT18:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT18, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOLT19:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT19, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string sThreshold;
                    // Fifty entries from "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        sThreshold = (i * 100) + " rpm";
                        csFanThreshold.Add(sThreshold);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }  
        }

        private void buildRefVolTable()
        {
            int maxSMALL = 126;
            int stepVol = 500;
            // Codes 126 down to 0 give 12000 to 75000, and codes 129..254 give 75500 to 138000,
            // both in 500 steps. Codes 127 and 128 are not in the table.
            for (int i = maxSMALL; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(12000 + (maxSMALL - i) * stepVol);
            }
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(75500 + (i - 129) * stepVol);
            }
        }

        private void buildRefVolTable5()
        {
            int maxSMALL = 1300;
            int maxVolSMALL = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= maxSMALL; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                // 1300 steps from 80000 to 210000 after the -1 Auto entry at index 0, the same as
                // the core and ring tables.
                vt.DDRRef5.Add(80000 + (Math.Abs(i * (maxVolSMALL - 80000) / maxSMALL)));
            }
        }

        private void buildRefVolTable6()
        {
            for (int i = 0; i <= 0x7f; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                // Codes 0..0x7F map to 180000..307000, 1000 per code.
                vt.DDRRef6.Add(180000 + (Math.Abs(i * 127000 / 0x7f)));
            }
        }

        private void buildRefVolTable7()
        {
            for (int i = 0; i <= 0x7f; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(90000 + (Math.Abs(i * 127000 / 0x7f)));
            }
        }
        /// <summary>
        /// Convert from the value of MB Table.
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int getNo = 0;
            return getNo;
        }
    #endregion
    
        #region Motherboard-Function
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // This waits while a setter holds bsetFanControl. The flag is a plain bool, not a
            // lock, so a reader that checks just before a setter starts is not stopped.
            while (this.bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int dwControl = 0; 
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    dwControl = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    dwControl = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    dwControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    dwControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    dwControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4CONTROL:
                    dwControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
            }
            return dwControl;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int dwControl = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    // Fixed positions in DefaultValue. CPU_FAN2 and SYS_FAN4 both use index 45.
                    dwControl = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    dwControl = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    dwControl = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    dwControl = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    dwControl = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4CONTROL:
                    dwControl = DefaultValue[45];
                    break;
            }
            return dwControl;
        }

        public override void setFanControl(int Fan, int pos)
        {
            // Readers wait on or skip hardware while this flag is set. Throwing between here and
            // the reset leaves it set, and getFanControl then waits forever.
            bsetFanControl = true;
            int percent = 0;
            int value = 0;
            // Positions 0..3 map to 100/75/50/25 percent and a PWM byte of 255/191/127/63. Any
            // other position is treated as 50 percent.
            switch (pos)
            {
                case 0:
                    percent = 100;
                    value = 255;
                    break;
                case 1:
                    percent = 75;
                    value = 191;
                    break;
                case 2:
                    percent = 50;
                    value = 127;
                    break;
                case 3:
                    percent = 25;
                    value = 63;
                    break;
                default:
                    percent = 50;
                    value = 127;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    // The same register sequence is used for each fan channel. The channel number
                    // and the last argument (0x79 for CPU fans, 0x77 for system fans) are what
                    // differ between them.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x2, percent, percent, 0x20, 0x20, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, percent, percent, 0x20, 0x20, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x9, percent, percent, 0x20, 0x20, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x3, percent, percent, 0x20, 0x20, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x8, percent, percent, 0x20, 0x20, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x37, value);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, percent, percent, 0x20, 0x20, 32, 0x77);
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string sValue = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int iControl = 100 - pos * 25;
            sValue = string.Format("{0}", iControl);
            sValue += " %";
            return sValue;
        }

        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed,
            ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp,
            ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (this.bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte dwData = 0;

            switch(FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x27);
                    // The byte is turned into a rounded percentage. For example 191 gives
                    // (191/255*1000+5)/10 = 75.
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x28);
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x29);
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x2A);
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x24);

                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x27);
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x28);
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x29);
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x2A);
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x24);

                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x27);
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x28);
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x29);
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x2A);
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x24);

                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x27);
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x28);
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x29);
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x2A);
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x24);

                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x27);
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x28);
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x29);
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x2A);
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x24);

                    break;
            }
        }

        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, 
            ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch(FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed,
         ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp,
         ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte dwData = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    // These are the same DefaultValue slots that GetDefaultFanMode compares, and
                    // they follow the same per-fan layout as the hardware registers 0x27..0x2A and
                    // 0x21..0x24.
                    dwData = (byte)DefaultValue[10];
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[11];
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                        
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    dwData = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[2];
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    dwData = (byte)DefaultValue[37];
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[38];
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    dwData = (byte)DefaultValue[19];
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[20];
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    dwData = (byte)DefaultValue[28];
                    MinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[29];
                    sMinSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);
                    dwData = (byte)DefaultValue[31];
                    MaxSpeed = (int)((((float)dwData) / 255.0f * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
            }
        }
        
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed,
            int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    // The mode byte goes first, then the curve. Register 0x35 is written, the code
                    // waits 150 ms, and then 0x36 is cleared. This order is repeated for every
                    // fan, so keep the delay in place.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x2, MinSpeed, sMinSpeed, sMaxSpeed, 
                        MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, MinSpeed, sMinSpeed, sMaxSpeed,
                        MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x9, MinSpeed, sMinSpeed, sMaxSpeed,
                        MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x3, MinSpeed, sMinSpeed, sMaxSpeed,
                        MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x8, MinSpeed, sMinSpeed, sMaxSpeed, 
                        MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x36, 0);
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
        /// Get fan mode
        /// </summary>
        /// <param name="fan"></param>
        /// <returns></returns>
        public override bool GetFanMode(int Fan)
        {
            int dwData = 0;
            int dwData1 = 0;
            int dwData2 = 0;
            int dwData3 = 0;
            int dwData4 = 0;
            int dwData5 = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    dwData2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x27);
                    dwData3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x28);
                    dwData4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x29);
                    dwData5 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x2A);
                    // When all four curve points are equal the fan runs at a fixed speed, which is
                    // reported as manual (false).
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    dwData2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x27);
                    dwData3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x28);
                    dwData4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x29);
                    dwData5 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x2A);
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    dwData2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x27);
                    dwData3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x28);
                    dwData4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x29);
                    dwData5 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x2A);
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    dwData2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x27);
                    dwData3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x28);
                    dwData4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x29);
                    dwData5 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x2A);
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    dwData2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x27);
                    dwData3 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x28);
                    dwData4 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x29);
                    dwData5 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x2A);
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4CONTROL:
                    dwData = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x2);
                    dwData1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x24);
                    // SYS_FAN4 is judged by the upper nibble of the mode register and register
                    // 0x24, not by the curve points.
                    if ((dwData & 0xf0) == 0 || dwData1 < 40)
                        return false;
                    break;
            }

            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int dwData = 0;
            int dwData1 = 0;
            int dwData2 = 0;
            int dwData3 = 0;
            int dwData4 = 0;
            int dwData5 = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    dwData2 = DefaultValue[10];
                    dwData3 = DefaultValue[11];
                    dwData4 = DefaultValue[12];
                    dwData5 = DefaultValue[13];
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    dwData2 = DefaultValue[1];
                    dwData3 = DefaultValue[2];
                    dwData4 = DefaultValue[3];
                    dwData5 = DefaultValue[4];
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    dwData2 = DefaultValue[37];
                    dwData3 = DefaultValue[38];
                    dwData4 = DefaultValue[39];
                    dwData5 = DefaultValue[40];
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    dwData2 = DefaultValue[19];
                    dwData3 = DefaultValue[20];
                    dwData4 = DefaultValue[21];
                    dwData5 = DefaultValue[22];
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    dwData2 = DefaultValue[28];
                    dwData3 = DefaultValue[29];
                    dwData4 = DefaultValue[30];
                    dwData5 = DefaultValue[31];
                    if (dwData2 == dwData3 && dwData3 == dwData4 && dwData4 == dwData5)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4CONTROL:
                    dwData = DefaultValue[0];
                    dwData1 = DefaultValue[8];
                    if ((dwData & 0xf0) == 0 || dwData1 < 40)
                        return false;
                    break;
            }

            return true;
        }
        #endregion

        #region PowerCard
        /// <summary>
        /// Get power card value, read each sensor.
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override double getPowerCardValue(int pw)
        {
            bool bFind = false;
            double dol = 0;
            return dol;
        }

        /// <summary>
        /// Get voltage value from this channel.
        /// </summary>
        /// <param name="pw">id of power card.</param>
        /// <returns></returns>
        public override string getPowerCardVoltValue(int pw)
        {
            string sValue = "";
            double dValue = getPowerCardValue(pw);
            // getPowerCardValue always returns 0 here, so this always formats 0.
            sValue = (dValue * 8).ToString("#0.0000");
            return sValue;
        }

        /// <summary>
        /// Get current value from power card base on pw
        /// </summary>
        /// <returns></returns>
        public override string getPowerCardAmpValue()
        {
            double dol1 = 0;
            double dol2 = 0;
            double dol3 = 0;
            double param = 0;

            dol1 = getPowerCardValue((int)POWERCARD.V1);
            dol2 = getPowerCardValue((int)POWERCARD.V2);
            dol3 = getPowerCardValue((int)POWERCARD.V3);
            // Each channel is converted with its own linear calibration and they are summed. With
            // zero inputs the total is 1 + 0 + (1 - 80.832/88.9467), which is about 1.09 A and not
            // 0.
            dol1 = (dol1 * 8) / 54.214 + 1;
            dol2 = (dol2 * 8)/ 52.56959;
            dol3 = ((dol3 * 8 - 80.832) / 88.9467) + 1;
            param = dol1 + dol2 + dol3;

            string str = string.Format("{0:00.00} A", param);
            return str;
        }

        /// <summary>
        /// Get Watt value from power card.
        /// </summary>
        /// <returns></returns>
        public override string getPowerCardWattValue()
        {
            double dol1 = 0;
            double dol2 = 0;
            double dol3 = 0;
            double param = 0;
            
            dol1 = getPowerCardValue((int)POWERCARD.V1);
            dol2 = getPowerCardValue((int)POWERCARD.V2);
            dol3 = getPowerCardValue((int)POWERCARD.V3);
            dol1 = ((dol1 * 8) / 54.214 + 1.0) * 3.3;
            dol2 = ((dol2 * 8) / 52.56959) * 5;
            dol3 = (((dol3 * 8 - 80.832) / 88.9467) + 1) * 12;

            param = dol1 + dol2 + dol3;

            string str = string.Format("{0:00.00} W", param);
            return str;
        }

        /// <summary>
        /// Get Watt value from power card base on id.
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override string getPowerCardWattValue(int pw)
        {
            double value = 0;
            value = getPowerCardValue(pw);
            // For a single channel, a non-positive reading gives 0 W and no calibration offset is
            // added.
            if (value > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = (((value * 8) / 54.214) + 1.0) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = ((value * 8) / 52.56959) * 5.0;
                        break;
                    case (int)POWERCARD.V3:
                        value = (((value * 8 - 80.832) / 88.9467) + 1) * 12.0;
                        break;
                }
            else
                value = 0;
            string str = string.Format("{0:00.00} W", value);
            return str;
        }
        #endregion

        #region CPER
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)Z97MB.GPMODE.NORMAL:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.PHASE1 + 8, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case (int)Z97MB.GPMODE.BETTER:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case (int)Z97MB.GPMODE.BEST:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);
                    // BEST writes one table step below the saved VTT, and only if that position is
                    // at least 1.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Acquire power saving
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iIout = (int)getIout(bHWAction);
            // Readings above 100 are clipped to 90. iIout is not used after this.
            if (iIout > 100)
                iIout = 90;
            double efficiency = getEfficiency(bHWAction);
            Random random = new Random();
            int X = random.Next(1, 10);
            // getEfficiency never returns below 0, so this branch does not run. Also 2 / X is
            // integer division, which gives 0 for X of 3 or more.
            if (efficiency < 0)
                efficiency = (2 / (X));

            return efficiency;
        }

        /// <summary>
        /// Get power saving value
        /// </summary>
        /// <returns></returns>
        public override string getPowerSavingValue()
        {
            string sValue = "";
            sValue = string.Format("{0:00.0} %", getPowerSaving());
            return sValue;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }
        #endregion
        #region LED Control

        /// <summary>
        /// Acquire OCGenie statue
        /// </summary>
        /// <returns></returns>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool result = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                // m_OCGenie has just been set to 0, so with bHWAction this always returns true;
                // without it, false.
                result = (m_OCGenie == 0x01) ? false : true;
            }
            return result;
        }

        /// <summary>
        /// Acquire DIY led disable/enable statue
        /// </summary>
        /// <param name="LED"></param>
        /// <returns></returns>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE1_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1_LED, 0) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    // The LED results are inverted from the cached flag. Only PHASE2_LED reads
                    // hardware (GPIO 5.1); the others set the flag to true and so report false.
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.PHASE2_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2_LED, 0) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = System.Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PHASE3_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3_LED, 0) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PHASE4_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4_LED, 0) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.PHASE5_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5_LED, 0) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.PHASE6_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6_LED, 0) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.FREQ_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.FREQ_LED, 0) != "")
                        {
                            m_Led7 = true;
                        }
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
                case (int)SYSTEMINFOR.PHASE1_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE2_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2_LED, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON ? (byte)0 : (byte)1), -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.PHASE3_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE4_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE5_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE6_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6_LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.FREQ_LED:
                    if (SystemInfor((int)SYSTEMINFOR.FREQ_LED, 0) != "")
                    {
                    }
                    break;
            }
        }
        #endregion
        #region DrMOS Temperature
        /// <summary>
        /// Return DrMOS temperature value
        /// </summary>
        /// <param name="MOSTemp"></param>
        /// <returns></returns>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double realTemp;
            // Below 128 and from 128 up, two different quadratic fits are used. For example 0
            // gives 60 (60.623 truncated).
            if (MOSTemp < 128)
                realTemp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                realTemp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)realTemp;
        }
        #endregion
        #region Power Saving
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            // getIin returns the input voltage field, not a current.
            return System.Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return System.Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return System.Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return System.Math.Max(m_Vout, 0);
        }

        public override double getPin(bool bHWAction = false)
        {
            return this.getVin(bHWAction) * this.getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return this.getIout(bHWAction) * this.getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            // When Pin is 0 this gives NaN or infinity. Math.Max passes NaN through, and infinity
            // is clipped to 90 above.
            efficiency = Pout / Pin * 100;
            if (efficiency > 100)
                efficiency = 90;
            return System.Math.Max(efficiency,0);
        }

        public override string getPoutValue()
        {
            string sValue = "";
            sValue = string.Format("{0:00.000} W", getPout());
            return sValue;
        }

        public override string getEfficiencyValue()
        {
            string sValue = "";
            sValue = string.Format("{0:00.0} %", getEfficiency());
            return sValue;
        }
        #endregion
        #region Phase

        /// <summary>
        /// Return true for enable auto phase
        /// </summary>
        /// <returns></returns>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Get phase value.
        /// </summary>
        /// <param name="Phase">Phase Type</param>
        /// <returns></returns>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            int HwValue = Phase;

            switch (HwValue)
            {
                case (int)SYSTEMINFOR.PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    // Bits 0-3 hold the phase count. getPhase1 packs auto-phase into bit 4.
                    sPhase = Convert.ToString(result & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    // The upper nibble indexes csPhase2To6 ("Auto", "Disable"). Values of 0x20 or
                    // more throw.
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SVID_OPTIMUM:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) == "CPU Phase Mode" ||
                            SystemInfor((int)SYSTEMINFOR.PHASE1, 0) == "CPU Phase")
                        {
                            // result is still 0 here, so the Auto branch is always taken.
                            HwValue = result;
                            switch (HwValue)
                            {
                                case 0: //auto
                                    m_svid = 0x00;
                                    sPhase = "Auto";
                                    break;
                                default:
                                    m_svid = 0x02; //disable
                                    sPhase = "Disabled";
                                    break;
                            }
                        }
                    }
                    result = m_svid;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Get register value, VR_OPT. 
        /// </summary>
        /// <returns></returns>
        private int getPhase1()
        {
            // Bit 4 is set when auto phase is off, and the low nibble is 2 plus three GPIO bits,
            // so it ranges from 2 to 5.
            int result1 = (checkCPUAutoPhase()) ? 0 : 1 << 4;
            int result2 = 2;
            int Iout1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int Iout2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int Iout3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            result2 += Iout1 + Iout2 + Iout3;
            return result1 + result2;
        }

        private int getPhase2()
        {
            byte diPort = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            diPort = (byte)(diPort & 0x01);
            // Bit 0 of I/O port 0x50C set means 0, clear means 1.
            return (diPort == 1) ? 0 : 1;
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
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Set CPU phase through uP1618.
        /// </summary>
        /// <param name="PhaseNum"></param>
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
        #endregion

        #region OTHER
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                case 0:
                    int p_5 = 5;
                    // Bit 5 of CMOS byte 0xEC.
                    byte buffer = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    System.Collections.BitArray b_1 = new System.Collections.BitArray(new byte[] { buffer });
                    int b_11 = b_1[p_5] == true ? 1 : 0;
                    value = (byte)(b_1[p_5] == true ? 1 : 0);
                    break;
                case 1:
                    int p_6 = 4;
                    byte buffer1 = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    System.Collections.BitArray b_2 = new System.Collections.BitArray(new byte[] { buffer1 });
                    bool[] b1 = new bool[b_2.Count];
                    b_2.CopyTo(b1, 0);
                    byte[] result = b1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    value = result[p_6];
                    break;
                case 2:
                    value = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    // Only the low six bits are kept. For this CPU product string the value is
                    // raised to at least 0x1B.
                    value &= 0x3F;
                    //SKU check
                    string cpu_Ver = "";
                    string cpu_product = "";
                    string cpu_codename = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpu_Ver, ref cpu_product, ref cpu_codename);
                    if (cpu_product.ToUpper() == "2600K")
                        if (value <= 0x1b) value = 0x1b;
                    break;
                case 3:
                    int pll_b1 = 6;
                    int pll_b2 = 7;
                    sFunc = vt.PLLOverride[0];
                    byte pllbuffer = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    // The top two bits of CMOS 0xD8 index PLLOverride. An index past the list
                    // keeps "Auto".
                    value = (byte)(pllbuffer >> pll_b1);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;
                case 5:
                    int p_c7 = 7;
                    int p_c1 = 1;
                    byte c7buffer = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    System.Collections.BitArray b_c7 = new System.Collections.BitArray(new byte[] { c7buffer });
                    bool b_c71 = b_c7[p_c1];
                    sFunc = b_c71 ? "1" : "0";
                    value = (byte)(b_c7[p_c7] == true ? 1 : 0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Write a CMOS function setting.
        /// </summary>
        /// <param name="FuncType"></param>
        /// <param name="ValueToSet"></param>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte buffer;
            int iSetting1, iSetting2;
            System.Collections.BitArray b_;
            bool[] b1;
            byte[] result;
            int iTemp;
            int iTemp1, iTemp2, _10, _11, _12;
            int _5, _6, _7, _1, _2;
            int[] iResult;
            switch (FuncType)
            {
                case 0:
                    iSetting1 = (SystemInfor((int)SYSTEMINFOR.CHIPSET_Z97_SERIES, 0).ToUpper() == "P67") ? 1 : 3;
                    iSetting2 = 2;
                    buffer = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe7);
                    b_ = new System.Collections.BitArray(new byte[] { buffer });
                    b1 = new bool[b_.Count];
                    b_.CopyTo(b1, 0);
                    result = b1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // The bits are placed in a byte array, one byte per bit, then reversed and
                    // packed back into one byte value, so the value written keeps the original
                    // byte layout with the two bits changed.
                    result[iSetting1] = ValueToSet;
                    result[iSetting2] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(result);
                    iTemp = result.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, iTemp);
                    break;

                case 1:
                    iTemp1 = 4;
                    iSetting1 = 5;
                    buffer = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    b_ = new System.Collections.BitArray(new byte[] { buffer });
                    b1 = new bool[b_.Count];
                    b_.CopyTo(b1, 0);
                    result = b1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    result[iTemp1] = ValueToSet;
                    result[iSetting1] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(result);
                    iTemp2 = result.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, iTemp2);
                    // Every CMOS write that ends with this port write is followed by the same 0x86
                    // value to port 0xB2.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2:
                    iSetting1 = 0x07;
                    iTemp = System.Convert.ToInt32(ValueToSet);
                    // Bits 7 and 6 are set on top of the caller's value. Bits above 7 from
                    // ValueToSet are not masked.
                    iTemp |= 0x01 << iSetting1;
                    _10 = 0x06;
                    iTemp |= 0x01 << _10;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xed, iTemp);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3:
                    _11 = 0x06;
                    _12 = 0x07;
                    buffer = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    buffer &= 0x3f;
                    iTemp = System.Convert.ToInt32(ValueToSet);
                    // ValueToSet goes into bits 6-7 and bit 0 is forced on. The other bits of the
                    // old byte are kept.
                    iTemp = (iTemp << _11) | buffer;
                    iTemp |= 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, iTemp);
                    break;
                case 4:
                    iSetting1 = 0x04;
                    buffer = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    b_ = new System.Collections.BitArray(new byte[] { buffer });
                    b_[iSetting1] = true;
                    iResult = new int[1];
                    // BitArray.CopyTo into int[] packs bit 0 as the lowest bit, so this writes
                    // back the original byte with only the changed bits different.
                    b_.CopyTo(iResult, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, iResult[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    _5 = 0x00;
                    _6 = 0x01;
                    _7 = 0x02;
                    _1 = 0x04;
                    _2 = 0x05;
                    _10 = 0x06;
                    buffer = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    b_ = new System.Collections.BitArray(new byte[] { buffer });
                    // Bits 0 and 6 are cleared, bits 2 and 4 are set, and bits 1 and 5 follow
                    // ValueToSet.
                    b_[_5] = false;
                    b_[_6] = (ValueToSet > 0) ? true : false;
                    b_[_7] = true;
                    b_[_1] = true;
                    b_[_2] = (ValueToSet > 0) ? true : false;
                    b_[_10] = false;
                    iResult = new int[1];
                    b_.CopyTo(iResult, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, iResult[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion
        #region Vol
        /// <summary>
        /// Set voltage.
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos"></param>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RINGRATIO, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT1, 0) != "")
                    {
                        setSVIDVol((int)vt.Vol1[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT2, 0) != "")
                    {
                        setVol1((int)vt.Vol2[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT3, 0) != "")
                    {
                        setRingVol((int)vt.Vol3[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT4, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT5, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT6, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                    // This GPIO enable runs before the label check, so it happens even when the
                    // write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x4, 0x1);
                    if (SystemInfor((int)SYSTEMINFOR.VOLT7, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT8:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x4, 0x1);
                    if (SystemInfor((int)SYSTEMINFOR.VOLT8, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT9:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x4, 0x1);
                    if (SystemInfor((int)SYSTEMINFOR.VOLT9, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT10:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x4, 0x1);
                    if (SystemInfor((int)SYSTEMINFOR.VOLT10, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT11, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT12, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT13, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                    if(SystemInfor((int)SYSTEMINFOR.VOLT14, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT15:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT15, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT16, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT17, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT18:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT18, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLT19:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT19, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;               
            }
        }

        /// <summary>
        /// Set the CPU core voltage.
        /// </summary>
        /// <param name="pos"></param>
        private void setVol1(int pos)
        {          
            // The table value in 1/100000 V is turned back into 1/1024 units. For example 120000
            // gives (120000*1024/10000+5)/10 = 1229. Auto (-1) is sent as 0. This uses the same
            // mailbox command (0x11, domain 0) that getVCoreOffset reads back through 0x10.
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : ((( pos * 1024) / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Set the SVID voltage.
        /// </summary>
        /// <param name="Vol"></param>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (((Vol * 1024) / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Set the Ring voltage.
        /// </summary>
        /// <param name="Vol"></param>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (((Vol * 1024) / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Set the GT voltage.
        /// </summary>
        /// <param name="Vol"></param>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (((Vol * 1024) / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Set the Voltage offset value.
        /// </summary>
        /// <param name="Vol"></param>
        private void setVolOffset(int Vol, int Offset)
        {           
            // An offset of 0 is sent unchanged. Any other offset uses the same scaling as setVol1,
            // so 1000 gives (1024000/10000+5)/10 = 10.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024) / 10000 + 5) / 10);
        }
        #endregion

        #region Motherboard-System Information

        /// <summary>
        /// System information
        /// </summary>
        /// <param name="info">SYSTEMINFOR</param>
        /// <param name="index"></param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            byte spec;
            int HwValue = info;
            switch (info)
            {
                case (int)SYSTEMINFOR.INTEL_C62X_SERIES:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_Z97_SERIES:
                    value = "Z97";
                    break;
                case (int)SYSTEMINFOR.INTEL_SOCKET:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_Z97_SYSTEM:
                    value = "Z97";
                    break;
                case (int)SYSTEMINFOR.NUVOTON_SERIES:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.NCT6792D_MODEL:
                    value = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    // The ring ratio label is present only when the last RingRatio entry is 80.
                    // This throws if the table is empty.
                    value = (vt.RingRatio[vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER:
                    value = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.FREQ_GRAPHICS:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.GRAPHICS_SUPPORT:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.DEFAULT_BASE_CLOCK:
                    value = "100";
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    value = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    value = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    value = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    value = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    value = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                    value = "DDR__VREF__CA (V)";
                    break;
                case (int)SYSTEMINFOR.VOLT9:
                    value = "DDR__VREF__DQ__A (V)";
                    break;
                case (int)SYSTEMINFOR.VOLT10:
                    value = "DDR__VREF__DQ__B (V)";
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                    value = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLT15:
                    value = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    value = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                    value = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLT18:
                    value = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLT19:
                    value = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL1:
                    value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL2:
                    value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL3:
                    value = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL4:
                    value = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL5:
                    value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_SENSOR_VOL6:
                    value = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1CONTROL:
                    value = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2CONTROL:
                    value = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1CONTROL:
                    value = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2CONTROL:
                    value = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3CONTROL:
                    value = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.PHASE1_LED:
                    switch (index)
                    {
                        case 2:
                            value = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            value = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            value = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            value = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            // fioSET is counted but not used, so this default case returns "".
                            int fioSET = 0;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE1, index) != "") fioSET++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "") fioSET++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE3, index) != "") fioSET++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE4, index) != "") fioSET++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE5, index) != "") fioSET++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE6, index) != "") fioSET++;
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE2_LED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE1, index) != "")
                                value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            value = "630";
                            break;
                        case 7:
                            value = "14";
                            break;
                        case 8:
                            value = "8";
                            break;
                        case 9:
                            value = "557";
                            break;
                        case 10:
                            value = "15";
                            break;
                        default:
                            value = SystemInfor((int)SYSTEMINFOR.PHASE1, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.PHASE1, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE3_LED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "")
                                value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            value = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            value = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            value = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            value = "458";
                            break;
                        case 7:
                            value = "14";
                            break;
                        case 8:
                        case 17:
                        case 18:
                            value = "1";
                            break;
                        case 9:
                            value = "537";
                            break;
                        case 10:
                            value = "15";
                            break;
                        default:
                            value = SystemInfor((int)SYSTEMINFOR.PHASE2, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.PHASE2, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.BOARD_LED1:
                    switch (index)
                    {
                        case 6:
                            value = "686";
                            break;
                        case 7:
                            value = "48";
                            break;
                        default:
                            value = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_LED:
                    switch (index)
                    {
                        case 6:
                            value = "430";
                            break;
                        case 7:
                            value = "68";
                            break;
                        default:
                            value = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR1_LED:
                    switch (index)
                    {
                        case 6:
                            value = "589";
                            break;
                        case 7:
                            value = "36";
                            break;
                        default:
                            value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR2_LED:
                    switch (index)
                    {
                        case 6:
                            value = "630";
                            break;
                        case 7:
                            value = "36";
                            break;
                        default:
                            value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.BOARD_LED2:
                    switch (index)
                    {
                        case 6:
                            value = "686";
                            break;
                        case 7:
                            value = "93";
                            break;
                        default:
                            value = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SUPPORT_ITEM1:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_ITEM2:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_ITEM3:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_ITEM4:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.TEMP1:
                    value = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    value = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.SVID_SUPPORT:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS:
                    spec = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // The flag is bit 7 of the byte get_NewBios returns.
                    value = (spec >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    spec = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    spec &= 0x40;
                    // The flag is bit 6 of the byte get_NewFlag returns.
                    value = (spec >> 6 == 1) ? "1" : "";
                    break;
                default:
                    value = "";
                    break;
            }
            return value;
        }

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
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        public static class Z97MB
        {
            public enum GPMODE
            {
                NORMAL = 27400000,
                BETTER,
                BEST
            }
        }
    }
}
