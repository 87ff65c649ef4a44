namespace CommandCenter.MB.H97
{
    using CommandCenter;
    using CommandCenter.Class;
    using CommandCenter.CPU;
    using CommandCenter.CPU.Intel.HaswellCPU;
	using CommandCenter.DDR.Timing;
	using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Board-specific implementation of Mainboard. Most getters keep the last hardware reading in
    /// an m_ field. Passing bHWAction = true refreshes that field from hardware; false returns the
    /// cached value, which stays 0 until the first refresh.
    /// </summary>
    internal class MS7850 : Mainboard
    {
        private const int OVERVOTAGE = 0x4e20;
        private const int VOLT_STEP = 8;
        private const int VOLT_UNIT = 0x186a0;
        private const int VOLTAGE = 0;

        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
		private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
		private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        private DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Cached readings in the same scale as the vt tables: hundred-thousandths of a volt, so
        /// 180000 means 1.8 V. getVol divides by 100000 on return.
        /// </summary>
        private long m_Vol1 = 0L;
        private long m_Vol2 = 0L;
        private long m_Vol3 = 0L;
        private long m_Vol4 = 0L;
        private long m_Vol5 = 0L;
        private long m_Vol6 = 0L;
        private long m_RefVol1 = 0L;
        private long m_RefVol2 = 0L;
        private long m_RefVol3 = 0L;
        private long m_RefVol4 = 0L;
        private long m_RefVol5 = 0L;
        private long m_RefVol6 = 0L;
        private long m_RefVol7 = 0L;
        private long m_VolOffset1 = 0L;
        private long m_VolOffset2 = 0L;
        private long m_VolOffset3 = 0L;
        private long m_VolOffset4 = 0L;
        private long m_VolOffset5 = 0L;
        private long m_VolOffset6 = 0L;
        private float m_GPUFrequency = 0f;
        private float m_HWVol1 = 0f;
        private float m_HWVol2 = 0f;
        private float m_HWVol3 = 0f;
        private float m_HWVol4 = 0f;
        private float m_HWVol5 = 0f;
        private float m_HWVol6 = 0f;
        private float m_HWVol7 = 0f;
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;
        private float m_CPUSensorVolt = 0f;
        private float m_33SensorVolt = 0f;
        private float m_5SensorVolt = 0f;
        private float m_12SensorVolt = 0f;
        private float m_GPUSensorVolt = 0f;
        private float m_GTMutilper = 0f;
        private float m_RingMutilper = 0f;
        private float m_CPUMutilper = 0f;
        private int m_OCGenie = 0;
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
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
		private int m_svid = 0;
		private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// Stays -1 until the constructor finds an item whose label contains "VTT". runGPMode skips
        /// the VTT restore while either field is negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string bios = "";
        /// <summary>
        /// Filled by buildTable. getVolCount copies these lists out, so they must be built before
        /// the UI asks for item counts.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit runs. getFanLimit and setFanLimit index it directly, so calling
        /// them earlier throws ArgumentOutOfRangeException. Valid fan ids are 0 to 4.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by hw_getnDefaultValue in the constructor. The default fan getters read indexes
        /// up to 0x31, so the list must hold at least 50 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        private List<int> TurboRatio = new List<int>();
        private List<string> slTemp = new List<string>();

        private int MBID = 0;
		private int MBVER = 0;
        /// <summary>
        /// Set for the whole of a fan write. The fan speed getters skip their hardware read while
        /// it is true. getFanControl and getFanTempControl2 poll until it clears, so a read never
        /// interleaves with a half-written curve.
        /// </summary>
        private bool bsetFanControl = false;
		private string sMB = "";

        /// <summary>
        /// Construction order matters. The services must exist before HaswellCPU and DDRTIMING,
        /// which receive them. All vt tables must be built before the VTT scan, because that scan
        /// calls getVol with a hardware read that searches those tables.
        /// </summary>
        public MS7850(string _sMB)
        {
			sMB = getNBVender(_sMB);
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB, 0, 0, 1, 0, 0, 0x5c, 0x5a, 0x04);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
			Class_MSICPUService = new Class_MSICPUService();
			Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
			CPU = new HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
			ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(0x81, 0), 0x04, false);
			uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds every item table 0 to 0x3c in parallel. Each index fills its own vt list, so
            // no two iterations write the same list. Parallel.For returns only after all
            // iterations finish, so the VTT scan below sees complete tables.
            Parallel.For(0, 0x3d, i => 
            {
				Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Scans items 7 to 12 for a "VTT" label. If several match, the last one wins. The
            // position found is what runGPMode later writes back.
            for (int k = 7; k <= 12; k++)
            {
                if (SystemInfor(k, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(k, ref vtt, true);
                    vttVol = k;
                }
            }
            // Order-independent fixed tables. apsconfig is passed to uP1618 for phase checks and
            // changes.
            buildPhaseLimit();
            buildPhaseConfig();
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

		/// <summary>
		/// Returns the first vendor description, in enum order 0 to 17, that occurs as a substring
		/// of the board name. If none matches, returns "". Because the first match wins, a
		/// description that is a substring of a later one hides it.
		/// </summary>
		public override string getNBVender(string MB)
		{
			for (int i = 0; i <= 17; i++)
			{
				if (MB.IndexOf(Mainboard.sNBVender.GetEnumDescription((sNBVenderItem)i)) != -1)
					return Mainboard.sNBVender.GetEnumDescription((sNBVenderItem)i);
			}
			return "";
		}
		/// <summary>
		/// Timing ranges are built here rather than in the constructor. GetTimingRange results for
		/// items 0 and 0x51 are only complete after this call.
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

		private void buildPhaseLimit()
        {
            this.apslimit.Add(0x4f);
            this.apslimit.Add(0x38);
            this.apslimit.Add(0x1f);
            this.apslimit.Add(8);
            this.apslimit.Add(4);
        }

        private void buildPhaseConfig()
        {
            this.apsconfig.Add(0x45);
            this.apsconfig.Add(0x23);
            this.apsconfig.Add(1);
        }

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
        /// Only timings 0 and 0x51 come from the DDRTIMING instance; every other timing id is
        /// served by Class_MSIDDRService.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0)
            {
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            }
            else
            {
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
            }
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sTiming = "";

            sTiming = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return sTiming;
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
        /// The register's bit 4 selects the multiplier base and the low nibble is the ratio; ratio
        /// receives the raw nibble. Example with blck 100 and ratio 8: in mode 0, (16 × 13333 + 5)
        /// × 100 / 10000 = 2133; in mode 1, 16 × 10000 × 100 / 10000 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int MemRatio = 0;

            MemRatio = Class_PELRAVELCommService.readMemory(0xfed15e00u);
            int Overridemode = (MemRatio & 0x10) >> 4;
            MemRatio = MemRatio & 0xf;
            ratio = MemRatio;
            if (Overridemode == 0)
                MemRatio = (int)Convert.ToDouble(((MemRatio * 2) * 13333 + 5) * blck / 10000.0);
            else
                MemRatio = (int)Convert.ToDouble(((MemRatio * 2) * 10000) * blck / 10000.0);

            return MemRatio;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying, so a 99.8 MHz clock counts as
            // 99. The multiplier is the cached value, which is 0 until a hardware read.
            int freq = (int)getCPUClock(false) * (int)getCPUMutilper(false);
            return freq;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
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
        /// The read relies on the command written just before it. Reversing the two MSR calls
        /// returns whatever the previous command left. Only the low byte of the reply is kept as
        /// the GT ratio.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint ChangeNewValue = 0;
                Class_PELRAVELCommService.writeMSR(0x150u, 0u, 0x80000110u);
                UInt32 uuValue = Class_PELRAVELCommService.readMSR(0x150u, ref ChangeNewValue);
                m_GTMutilper = uuValue & 0xff;
            }
            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float value = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }
        public override float getDefaultRingMutilper()
        {
            float value = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
                return m_CPUMutilper;
            }
            else
            {
                return m_CPUMutilper;
            }
        }

        public override float getDMailboxCPUMutilper()
        {
            float value = 0.0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it: one entry per core, in core order.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float CPULimit = 0.0f;
			int CoreNumbers = 0;
			int ThreadNumbers = 0;
            getCPUCoreAndThreadNumber(ref CoreNumbers, ref ThreadNumbers);

            for (int i = 0; i < CoreNumbers; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref CPULimit);
                value.Add(CPULimit);
            }
        }
        /// <summary>
        /// Also caches the core count. getCoreTemperature, the turbo-ratio calls and
        /// setCoreCPUMutilper all use m_CoreNo, so this must run before them or they see 0 cores.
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

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int TurboValue = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref TurboValue, ref TurboRatioLimit, bHWAction);
            return (uint)TurboValue;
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
        /// Fallback when the clock service returns nothing or a negative first entry. The list is
        /// rebuilt from the turbo ratio limits, each entry added only while iCoreNo exceeds its
        /// index. TurboRatio must hold enough entries for iCoreNo, or the indexing throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lstTurbRatio=new List<double>();
            lstTurbRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (lstTurbRatio.Count == 0 || lstTurbRatio[0] < 0)
            {
                lstTurbRatio.Clear();
                TurboRatio.Clear();

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    lstTurbRatio.Add(TurboRatio[0]);

                if (iCoreNo > 1)
                    lstTurbRatio.Add(TurboRatio[1]);
                
                if (iCoreNo > 2)
                    lstTurbRatio.Add(TurboRatio[2]);
                
                if (iCoreNo > 3)
                    lstTurbRatio.Add(TurboRatio[3]);
                
                if (iCoreNo > 4)
                    lstTurbRatio.Add(TurboRatio[4]);
                
                if (TurboRatio.Count > 5)
                    lstTurbRatio.Add(TurboRatio[5]);
                
                if (iCoreNo > 6)
                    lstTurbRatio.Add(TurboRatio[6]);

                if (iCoreNo > 7)
                    lstTurbRatio.Add(TurboRatio[7]);
            }
            return lstTurbRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each ratio multiplied by the current base
        /// clock. Example: ratio 39 at 100 MHz gives 3900.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lstTurFrequency = new List<double>();
            lstTurFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (lstTurFrequency.Count == 0 || lstTurFrequency[0] < 0)
            {
                lstTurFrequency.Clear();
                TurboRatio.Clear();

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)               
                    lstTurFrequency.Add(TurboRatio[0] * getCPUClock(true));
                
                if (iCoreNo > 1)               
                    lstTurFrequency.Add(TurboRatio[1] * getCPUClock(false));

                if (iCoreNo > 2)                
                    lstTurFrequency.Add(TurboRatio[2] * getCPUClock(false));

                if (iCoreNo > 3)   
                    lstTurFrequency.Add(TurboRatio[3] * getCPUClock(false));

                if (iCoreNo > 4)   
                    lstTurFrequency.Add(TurboRatio[4] * getCPUClock(false));

                if (TurboRatio.Count > 5)   
                    lstTurFrequency.Add(TurboRatio[5] * getCPUClock(false));
                
                if (iCoreNo > 6)   
                    lstTurFrequency.Add(TurboRatio[6] * getCPUClock(false));
                
                if (iCoreNo > 7)   
                    lstTurFrequency.Add(TurboRatio[7] * getCPUClock(false));
            }

            return lstTurFrequency;
        }
        
        public override long checkOVSwitch()
        {
            return 0;
        }

        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Mailbox value 0 means unset and is returned as -1. Any other value is clamped to
        /// 819..1843 units of 1/1024 V, then converted to the 1e-5 V table scale. Example: 1024
        /// gives 1.0, then (10000 + 5) / 10 = 1000, then × 100 = 100000. 819 gives 80000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long vol = 0;
            int val = 0;

            Class_MSICPUService.getMailBoxData(16, 0, ref val);
            vol = val == 0 ? -1 : (val < 819 ? 819 : (val > 1843 ? 1843 : val));

            if (vol >= 0)
            {
                double fval = Convert.ToDouble(vol) / 1024;

                vol = (int)((fval * 10000 + 5) / 10);
            }

            return vol >= 0 ? vol * 100 : vol;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Values below 1229, including 0, are replaced by 1843 rather than raised to 1229; values
        /// above 3112 are capped. Example: 1843 / 1024 = 1.7998, then (17998 + 5) / 10 = 1800, then
        /// × 100 = 180000, which is the VCCIN default used in getVolDefault.
        /// </summary>
        public override long getSVIDOffset()
        {
            long vol = 0;
            int val = 0;

            Class_MSICPUService.getMailBoxData(18, 0, ref val);
            vol = val < 1229 ? 1843 : (val > 3112 ? 3112 : val);

            double fval = Convert.ToDouble(vol) / 1024;
            vol = (int)((fval * 10000 + 5) / 10);

            return vol * 100;
        }

        public override long getRingOffset()
        {
            long vol = 0;
            int val = 0;

            Class_MSICPUService.getMailBoxData(16, 2, ref val);
            vol = val == 0 ? -1 : (val < 819 ? 819 : (val > 1843 ? 1843 : val));

            if (vol >= 0)
            {
                double fval = Convert.ToDouble(vol) / 1024;

                vol = (int)((fval * 10000 + 5) / 10);
            }

            return vol >= 0 ? vol * 100 : vol;
        }

        public override long getGTOffset()
        {
            long vol = 0;
            int val = 0;

            Class_MSICPUService.getMailBoxData(16, 1, ref val);
            vol = val == 0 ? -1 : (val < 819 ? 819 : (val > 1843 ? 1843 : val));

            if (vol >= 0)
            {
                double fval = Convert.ToDouble(vol) / 1024;

                vol = (int)((fval * 10000 + 5) / 10);
            }

            return vol >= 0 ? vol * 100 : vol;
        }

        /// <summary>
        /// Same 1/1024 V to 1e-5 V conversion. A negative mailbox value skips the conversion but is
        /// still multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long vol = 0;
            int val = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref val);
            vol=val;
            if (vol >= 0)
            {
                double fval = Convert.ToDouble(vol) / 1024;

                vol = (int)((fval * 10000 + 5) / 10);
            }

            return vol * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_121_CPUTemp:
                    // The core sensor reports distance below Tjmax, so the temperature is Tjmax
                    // minus the reading. Example: 100 − 35 = 65.
                    if (bHWAction && SystemInfor(121, 0) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();

                    value = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_122_SYSTemp:
                    if (bHWAction && SystemInfor(122, 0) != "")
                    {
                        int Temp_Value = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // Readings of 255 or more are discarded and the previous value is kept.
                        m_SYSTemp = Temp_Value < 255 ? Temp_Value : m_SYSTemp;
                    }
                    value = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_123_NBTemp:
                    value = 0;                    
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_124_Temp2:
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_125_Temp3:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                
                case (int)SYSTEMINFOR.HWMItemsValue_91_MOSTemp1:
                    if (bHWAction && SystemInfor(91, 0) != "")
                        m_MOSTemp1 = 20;
                    
                    value = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_92_MOSTemp2:
                    if (bHWAction && SystemInfor(92, 0) != "")
                        m_MOSTemp2 = 25;
                    
                    value = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_93_MOSTemp3:
                    if (bHWAction && SystemInfor(93, 0) != "")
                        m_MOSTemp3 = 30;

                    value = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_94_MOSTemp4:
                    if (bHWAction && SystemInfor(94, 0) != "")
                        m_MOSTemp4 = 35;

                    value = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_95_MOSTemp5:
                    if (bHWAction && SystemInfor(95, 0) != "")
                        m_MOSTemp5 = 40;

                    value = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_96_MOSTemp6:
                    if (bHWAction && SystemInfor(96, 0) != "")
                        m_MOSTemp6 = 45;

                    value = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_97_MOSTemp7:
                    if (bHWAction && SystemInfor(97, 0) != "")
                        m_MOSTemp7 = 50;

                    value = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_98_MOSTemp8:
                    if (bHWAction && SystemInfor(98, 0) != "")
                        m_MOSTemp8 = 55;

                    value = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_99_MOSTemp9:
                    if (bHWAction && SystemInfor(99, 0) != "")
                        m_MOSTemp9 = 60;

                    value = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_100_MOSTemp10:
                    if (bHWAction && SystemInfor(100, 0) != "")
                        m_MOSTemp10 = 65;

                    value = m_MOSTemp10;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Fills csItem with the display strings for one item and returns its entry count. The
        /// index in this list is the pos later passed to setVol and IsWarningLevel, so it must stay
        /// aligned with the vt table. Items copied from fixed lists, such as fan threshold, phase
        /// and fan control, leave count at 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            int i = 0;
            string s;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_0_GPURatio:
                    count = vt.GPURatio.Count<int>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_3_PLLOverride:
                    for (i = 0; i < vt.PLLOverride.Count<string>(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_4_RingRatio:
                    count = vt.RingRatio.Count<float>();
                    for (i = 0; i < count; i++)                     
                    {
                        // -1 in a table marks the Auto entry. It is shown as text instead of a
                        // number.
                        if (vt.RingRatio[i] == -1)
                            s = "Auto";
                        else
                            s = string.Format("{0:0.0}", vt.RingRatio[i]);
                        
                        csItem.Insert(i,s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_5_CPURatio:
                    count = vt.Multiplier.Count<float>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0}",vt.Multiplier[i]);
                        csItem.Insert(i,s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_6_FSBFrequency:
                    count = vt.FSB.Count<float>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i,s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_7_VCCIN:
                    count = vt.Vol1.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            s = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            s = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_8_VCCSA:
                    count = vt.Vol2.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            s = string.Format("Auto", vt.Vol2[i] / 100000.0);
                        else
                            s = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_9_VCCRing:
                    count = vt.Vol3.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            s = string.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            s = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_10_VCCInPut:
                    count = vt.Vol4.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_11_VCCIO:
                    count = vt.Vol5.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_12_VCCSTCap:
                    count = vt.Vol6.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_14_VCCSAVTT:
                case (int)SYSTEMINFOR.HWMItemsValue_15_VCCSAVPP:
                case (int)SYSTEMINFOR.HWMItemsValue_16_SVTTRefv1:
                case (int)SYSTEMINFOR.HWMItemsValue_17_SVTTRefv2:
                    count = vt.DDRRef.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_18_GTmdiaRefv:
                    count = vt.DDRRef5.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            s = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            s = string.Format("{0:0.0000}",vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_19_PLL_REFv:
                    count = vt.DDRRef6.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}",vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_20_PLL2REF:
                    count = vt.DDRRef7.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_24_VCCINOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_25_VCCSAOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_26_VCCRingOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_27_VCCIOOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_28_VCCSTOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_29_GTOffset:
                    count = vt.VolOffset1.Count<long>();
                    for (i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_30_FanThreshold:
                    for (i = 0; i < csFanThreshold.Count<string>(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase:
                    for (i = 0; i < csPhase1.Count<string>(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode:
                case (int)SYSTEMINFOR.HWMItemsValue_62_DrMOS2Mode:
                case (int)SYSTEMINFOR.HWMItemsValue_63_DrMOS3Mode:
                case (int)SYSTEMINFOR.HWMItemsValue_64_DrMOS4Mode:
                case (int)SYSTEMINFOR.HWMItemsValue_65_DrMOS5Mode:
                    for (i = 0; i < csPhase2To6.Count<string>(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                case (int)SYSTEMINFOR.HWMItemsValue_58_SYSFan4Control:
                    for (i = 0; i < csFanCtl.Count<string>(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return count;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double Clock = 0.0;
            Clock = Class_PELRAVELClockService.GetClockValue();
            return Clock;
        }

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
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUMutilperMailbox(float value)
        {
            uint ChangeNewValue = 0;
            uint uVel = 0;
            Class_PELRAVELCommService.writeMSR(0x150u, 0u, 0x80000010u);
            uVel = Class_PELRAVELCommService.readMSR(0x150u, ref ChangeNewValue);

            uVel &= Convert.ToUInt32(0xffffff00);

            Class_PELRAVELCommService.writeMSR(0x150u, uVel, 0x80000011u);
            
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {
            int value = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor(0x35, 0) != "")
                {
                    value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                    if (value < 0x4444)
                    {
                        this.m_CPUFan = value;
                    }
                }
            }
            return this.m_CPUFan;
        }
        public override int getCPUFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor(0x36, 0) != "")
                {
                    value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                    if (value < 0x4444)
                    {
                        this.m_CPUFan2 = value;
                    }
                }
            }
            return this.m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int value = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor(0x37, 0) != "")
                {
                    value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (value < 0x4444)
                    {
                        this.m_SYSFan1 = value;
                    }
                }
            }
            return this.m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor(0x38, 0) != "")
                {
                    value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
                    if (value < 0x4444)
                    {
                        this.m_SYSFan2 = value;
                    }
                }
            }
            return this.m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int value = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor(0x39, 0) != "")
                {
                    value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(200);
                    if (value < 0x4444)
                    {
                        this.m_SYSFan3 = value;
                    }
                }
            }
            return this.m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && this.SystemInfor(0x3a, 0) != "")
            {
                this.m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);

            }
            return this.m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return this.m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the cached value divided by 100000. For table items this is volts. For GPU ratio
        /// and ring ratio the returned number is the list position divided by 100000. pos1 is reset
        /// to 0 on entry and only set on a hardware read.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float volt = 0.0f;
            byte VoltBit = 0;
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_1_GTFrequency:
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        int iVal = 0;
                        iVal = Class_PELRAVELCommService.readMemory(0xfed15949u);
                        double d1 = getCPUClock(true) == 0 ? 100 : getCPUClock(false);
                        // Multiplied by 1e5 so the final /100000 leaves ratio × clock / 2.
                        // Example: ratio 24 at 100 MHz gives 1200. A zero clock reading is
                        // replaced by 100.
                        m_GPUFrequency = iVal * (float)(d1 / 2) * 1e5f;
                    }

                    volt = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_0_GPURatio:
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        int iVal = 0;
                        iVal = Class_PELRAVELCommService.readMemory(0xfed15949u);
                        pos1 = this.vt.GPURatio.IndexOf(iVal);
                    }
                    volt = pos1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_4_RingRatio:
                    if (bHWAction && SystemInfor(4, 0) != "")
                    {
                        float uuValue = this.getRingsetMutilper(true);
                        // Ring ratio 0 or 80 is mapped to -1, the Auto entry, before the lookup. A
                        // ratio missing from the table gives pos1 = -1.
                        float uuM  = uuValue == 0 || uuValue == 80 ? -1 : uuValue;
                        pos1 = this.vt.RingRatio.IndexOf(uuM);
                    }
                    volt = pos1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_7_VCCIN:
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        this.m_Vol1 = this.getSVIDOffset();
                        // Picks the table entry with the smallest absolute difference to the
                        // reading, then snaps the cached value to that entry. OrderBy is stable,
                        // so on a tie the earlier entry wins.
                        pos1 = this.vt.Vol1.IndexOf(this.vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount(m_Vol1, p)).First<long>());
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol1.Count))
                        {
                            this.m_Vol1 = this.vt.Vol1[pos1];
                        }
                    }
                    volt = this.m_Vol1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_8_VCCSA:
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        this.m_Vol2 = this.getVCoreVID() + this.getVCoreOffset();
                        pos1 = this.vt.Vol2.IndexOf(this.vt.Vol2.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_Vol2, p)).First<long>());
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol2.Count))
                        {
                            this.m_Vol2 = this.vt.Vol2[pos1];
                        }

                    }
                    volt = this.m_Vol2;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_9_VCCRing:
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        this.m_Vol3 = this.getRingOffset();
                        pos1 = this.vt.Vol3.IndexOf(this.vt.Vol3.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_Vol3, p)).First<long>());
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol3.Count))
                        {
                            this.m_Vol3 = this.vt.Vol3[pos1];
                        }
                    }
                    volt = this.m_Vol3;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_10_VCCInPut:
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        // A register value of 0x40 is read as code 0, which is the default entry
                        // in getVolDefault. An unknown code gives pos1 = -1 and keeps the previous
                        // cached value.
                        if (VoltBit == 0x40)
                            VoltBit = 0;
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol4.Count<long>()))
                        {
                            this.m_Vol4 = this.vt.Vol4[pos1];
                        }
                    }
                    volt = this.m_Vol4;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_11_VCCIO:
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (VoltBit == 0x40)
                            VoltBit = 0;
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol5.Count()))
                        {
                            this.m_Vol5 = this.vt.Vol5[pos1];
                        }
                    }
                    volt = this.m_Vol5;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_12_VCCSTCap:
                    if (bHWAction && SystemInfor(12, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (VoltBit == 0x40)
                            VoltBit = 0;
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol6.Count()))
                        {
                            this.m_Vol6 = this.vt.Vol6[pos1];
                        }
                    }
                    volt = this.m_Vol6;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_14_VCCSAVTT:
                    if (bHWAction && SystemInfor(14, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (VoltBit == 0x40)
                            VoltBit = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                        }
                    }
                    volt = this.m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_15_VCCSAVPP:
                    if (bHWAction && SystemInfor(15, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (VoltBit == 0x40)
                            VoltBit = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol2 = this.vt.DDRRef[pos1];
                        }
                    }
                    volt = this.m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_16_SVTTRefv1:
                    if (bHWAction && SystemInfor(16, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                        if (VoltBit == 0x40)
                            VoltBit = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol3 = this.vt.DDRRef[pos1];
                        }
                    }
                    volt = this.m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_17_SVTTRefv2:
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                        if (VoltBit == 0x40)
                            VoltBit = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol4 = this.vt.DDRRef[pos1];
                        }
                    }
                    volt = this.m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_18_GTmdiaRefv:
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = this.vt.DDRRef5.IndexOf(this.vt.DDRRef5.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_RefVol5, p)).First<long>());
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef5.Count<long>()))
                        {
                            this.m_RefVol5 = this.vt.DDRRef5[pos1];
                        }
                    }
                    volt = this.m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_19_PLL_REFv:
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(0xff,0xff));
                        pos1 = this.vt.DDRRef6ToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef6.Count<long>()))
                        {
                            this.m_RefVol6 = this.vt.DDRRef6[pos1];
                        }
                    }
                    volt = this.m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_20_PLL2REF:
                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        VoltBit = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                        pos1 = this.vt.DDRRef7ToSMBVal.IndexOf(VoltBit);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef7.Count<long>()))
                        {
                            this.m_RefVol7 = this.vt.DDRRef7[pos1];
                        }
                    }
                    volt = this.m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_24_VCCINOffset:
                    if (bHWAction && SystemInfor(24, 0) != "")
                    {
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf(this.m_VolOffset1);
                    }
                    volt = this.m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_25_VCCSAOffset:
                    if (bHWAction && SystemInfor(25, 0) != "")
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf(this.m_VolOffset2);
                    }
                    volt = this.m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_26_VCCRingOffset:
                    if (bHWAction && SystemInfor(26, 0) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf(this.m_VolOffset3);
                    }
                    volt = this.m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_27_VCCIOOffset:
                    if( bHWAction && SystemInfor(27, 0 )!="")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf(this.m_VolOffset4);
                    }
                    volt = this.m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_28_VCCSTOffset:
                    if (bHWAction && SystemInfor(28, 0) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf(this.m_VolOffset5);
                    }
                    volt = this.m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_29_GTOffset:
                    if (bHWAction && SystemInfor(29, 0) != "")
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf(this.m_VolOffset6);
                    }
                    volt = this.m_VolOffset6;
                    break;
                // Item 0x27 is scaled by 100 before the shared /100000, so the result is the
                // monitor reading / 1000.
                case 0x27:
                    if (bHWAction && SystemInfor(0x27, 0) != "")
                    {
                        this.m_HWVol1 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    volt = this.m_HWVol1 * 100f;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_40_VTT:
                    if (bHWAction && SystemInfor(40, 0) != "")
                    {
                        // Retries while the monitor returns a non-positive reading, reading at
                        // most 7 times. After that the last reading is kept even if it is still 0.
                        int countloop = 0;
                        do
                        {
                            // The raw input is doubled here, like the CPU core reading below; the
                            // other rails use it unscaled.
                            this.m_HWVol2 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;
                            if (countloop > 5)
                                break;
                            countloop++;
                        } while (this.m_HWVol2 <= 0f);
                    }
                    volt = this.m_HWVol2 * 100f;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_41_CPUIO:
                    if (bHWAction && SystemInfor(41, 0) != "")
                    {
                        int countloop = 0;
                        do
                        {
                            this.m_HWVol3 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (countloop > 5)
                                break;
                            countloop++;
                        } while (this.m_HWVol3 <= 0f);
                    }
                    volt = this.m_HWVol3 * 100f;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_42_PLL2:
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        int countloop = 0;
                        do
                        {
                            this.m_HWVol4 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (countloop > 5)
                                break;
                            countloop++;
                        } while (this.m_HWVol4 <= 0f);
                    }
                    volt = this.m_HWVol4 * 100f;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_43_CPUCore:
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        int countloop = 0;
                        do
                        {
                            this.m_HWVol5 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2f;
                            if (countloop > 5)
                                break;
                            countloop++;
                        } while (this.m_HWVol5 <= 0f);
                    }
                    volt = this.m_HWVol5 * 100f;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_44_VSA:
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
                        int countloop = 0;
                        do
                        {
                            this.m_HWVol6 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (countloop > 5)
                                break;
                            countloop++;
                        } while (this.m_HWVol6 <= 0f);
                    }
                    volt = this.m_HWVol6 * 100f;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_45_VNN:
                    if (bHWAction && SystemInfor(45, 0) != "")
                    {
                        int countloop = 0;
                        do
                        {
                            this.m_HWVol7 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (countloop > 5)
                                break;
                            countloop++;
                        } while (this.m_HWVol7 <= 0f);
                    }
                    volt = this.m_HWVol7 * 100f;
                    break;
            }
            return volt / 100000f;
        }

        /// <summary>
        /// Returns the list position of the default setting, or -1 when it is not found or the item
        /// is not handled.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos=-1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_4_RingRatio:
                    float rratio = 0;
                    rratio = getDefaultRingMutilper();
                    // Ring default 0 or 80 maps to position 0.
                    if ((int)rratio == 0 || (int)rratio == 80)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((int)rratio);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_5_CPURatio:
                    int maxRatio = 0, minRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    pos = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_0_GPURatio:
                    if (this.SystemInfor(1, 0) != "")
                    {
                        int CleanValue = 0;
                        CleanValue = Class_PELRAVELCommService.readMemory(0xfed15998u);
                        pos = System.Convert.ToDouble(this.vt.GPURatio.IndexOf(CleanValue));
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_7_VCCIN:
                    // 180000 is 1.8 V. It is at position 600 of the Vol1 table, which is 120000 +
                    // 100 × i. If the table starts with an Auto entry, the default is that entry
                    // instead.
                    long pval7 = 180000;
                    if (vt.Vol1[0] < 0) pval7 = -1;
                    pos = this.vt.Vol1.IndexOf(pval7);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_8_VCCSA:
                    // Vol2, Vol3 and DDRRef5 are always built with a leading -1, so their default
                    // is always the Auto entry at position 0.
                    long pval8 = 120000;
                    if (vt.Vol2[0] < 0) pval8 = -1;
                    pos = this.vt.Vol2.IndexOf(pval8);  
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_9_VCCRing:
                    long pval9 = 120000;
                    if (vt.Vol3[0] < 0) pval9 = -1;
                    pos = this.vt.Vol3.IndexOf(pval9);  
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_10_VCCInPut:
                    // For these tables the default is the entry whose register code is 0.
                    pos = this.vt.Vol4ToSMBVal.IndexOf(0);    
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_11_VCCIO:
                    pos = this.vt.Vol5ToSMBVal.IndexOf(0);    
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_12_VCCSTCap:
                    pos = this.vt.Vol6ToSMBVal.IndexOf(0);    
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_14_VCCSAVTT:
                case (int)SYSTEMINFOR.HWMItemsValue_15_VCCSAVPP:
                case (int)SYSTEMINFOR.HWMItemsValue_16_SVTTRefv1:
                case (int)SYSTEMINFOR.HWMItemsValue_17_SVTTRefv2:
                    pos = this.vt.DDRRefToSMBVal.IndexOf(0);  
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_18_GTmdiaRefv:
                    long pval18 = 100000;
                    if (vt.DDRRef5[0] < 0) pval18 = -1;
                    pos = this.vt.DDRRef5.IndexOf(pval18);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_19_PLL_REFv:
                    pos = this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_20_PLL2REF:
                    pos = this.vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_24_VCCINOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_25_VCCSAOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_26_VCCRingOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_27_VCCIOOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_28_VCCSTOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_29_GTOffset:
                    pos = this.vt.VolOffset2.IndexOf(0);  
                    break;
            }

            return pos;
        }

        /// <summary>
        /// pos must be a valid index into the item's table; an out-of-range pos throws. A setting
        /// counts as a warning at or above the threshold, except FSB, which warns outside 97..103.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool IsW = false;
            switch (Vtype)
            {

                case (int)SYSTEMINFOR.HWMItemsValue_6_FSBFrequency:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_7_VCCIN:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_8_VCCSA:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_9_VCCRing:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_10_VCCInPut:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_11_VCCIO:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_12_VCCSTCap:
                    if (vt.Vol6[pos] >= (int)(int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_14_VCCSAVTT:
                case (int)SYSTEMINFOR.HWMItemsValue_15_VCCSAVPP:
                case (int)SYSTEMINFOR.HWMItemsValue_16_SVTTRefv1:
                case (int)SYSTEMINFOR.HWMItemsValue_17_SVTTRefv2:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_18_GTmdiaRefv:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_19_PLL_REFv:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_20_PLL2REF:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_24_VCCINOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_25_VCCSAOffset:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_26_VCCRingOffset:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        IsW = true;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_27_VCCIOOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_28_VCCSTOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_29_GTOffset:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        IsW = true;
                    break;
            }
            return IsW;
        }

        /// <summary>
        /// maxIndex is the table position nearest the warning threshold and minIndex is 0. If that
        /// nearest entry cannot be found again, maxIndex falls back to 0 for voltages and to the
        /// last position for offsets. FSB looks up exact thresholds and falls back to the table
        /// ends.
        /// </summary>
        public override void getWarningLevel(int Vtype,ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
    
                case (int)SYSTEMINFOR.HWMItemsValue_6_FSBFrequency:
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_7_VCCIN:
                    var t = true;
                    // The nearest value is round-tripped through a string and an int before the
                    // index search. That works because every table value is a whole number within
                    // int range.
                    var t1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int p1 = (int)Convert.ToDouble(t1);
                    if (vt.Vol1.IndexOf(p1) > -1) maxIndex = vt.Vol1.IndexOf(p1);
                    else maxIndex = 0;
                    t = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_8_VCCSA:
                    var t2 = true;
                    var p2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(p2) > -1) maxIndex = vt.Vol2.IndexOf(p2);
                    else maxIndex = 0;
                    t2 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_9_VCCRing:
                    var t3 = true;
                    var p3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(p3) > -1) maxIndex = vt.Vol3.IndexOf(p3);
                    else maxIndex = 0;
                    t3 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_10_VCCInPut:
                    var t4 = true;
                    var p4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(p4) > -1) maxIndex = vt.Vol4.IndexOf(p4);
                    else maxIndex = 0;
                    t4 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_11_VCCIO:
                    var t5 = true;
                    var p5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(p5) > -1) maxIndex = vt.Vol5.IndexOf(p5);
                    else maxIndex = 0;
                    t5 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_12_VCCSTCap:
                    var t6 = true;
                    var p6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(p6) > -1) maxIndex = vt.Vol6.IndexOf(p6);
                    else maxIndex = 0;
                    t6 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_14_VCCSAVTT:
                case (int)SYSTEMINFOR.HWMItemsValue_15_VCCSAVPP:
                case (int)SYSTEMINFOR.HWMItemsValue_16_SVTTRefv1:
                case (int)SYSTEMINFOR.HWMItemsValue_17_SVTTRefv2:
                    var t7 = true;
                    var p7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(p7) > -1) maxIndex = vt.DDRRef.IndexOf(p7);
                    else maxIndex = 0;
                    t7 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_18_GTmdiaRefv:
                    var t8 = true;
                    var p8 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(p8) > -1) maxIndex = vt.DDRRef5.IndexOf(p8);
                    else maxIndex = 0;
                    t8 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_19_PLL_REFv:
                    var t9 = true;
                    var p9 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(p9) > -1) maxIndex = vt.DDRRef6.IndexOf(p9);
                    else maxIndex = 0;
                    t9 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_20_PLL2REF:
                    var t10 = true;
                    var p10 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(p10) > -1) maxIndex = vt.DDRRef7.IndexOf(p10);
                    else maxIndex = 0;
                    t10 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_24_VCCINOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_25_VCCSAOffset:
                    var t11 = true;
                    var p11 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(p11) > -1) maxIndex = vt.VolOffset1.IndexOf(p11);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    t11 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_26_VCCRingOffset:
                    var t12 = true;
                    var p12 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(p12) > -1) maxIndex = vt.VolOffset3.IndexOf(p12);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    t12 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_27_VCCIOOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_28_VCCSTOffset:
                case (int)SYSTEMINFOR.HWMItemsValue_29_GTOffset:
                    var t13 = true;
                    var p13 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(p13) > -1) maxIndex = vt.VolOffset4.IndexOf(p13);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    t13 = false;
                    minIndex = 0;
                    break;
                
            }
        }

        /// <summary>
        /// Absolute difference of the two values after casting to int. Table values stay below
        /// 250000, so the casts do not overflow.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double d = Math.Pow((double)c, 2);
            double e = Math.Sqrt(d);
            return (int)e;
        }
        
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b) / 1000f;

            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int countloop = 0;
                do
                {
                    // Divides by 1000 to scale the reading. It retries like getVol, up to 7 reads
                    // while the result is non-positive.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (countloop > 5)
                        break;
                    countloop++;
                } while (m_CPUSensorVolt <= 0f);
            }
            
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int countloop = 0;
                do
                {
                    // The 3.3 V, 5 V and 12 V readings are multiplied by 2, 5 and 11 respectively
                    // after the /1000.
                    m_33SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f) * 2f;
                    if (countloop > 5)
                        break;
                    countloop++;
                } while (m_33SensorVolt <= 0f);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int countloop = 0;
                do
                {
                    m_5SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f) * 5f;
                    if (countloop > 5)
                        break;
                    countloop++;
                } while (m_5SensorVolt <= 0f);
            }
            
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int countloop = 0;
                do
                {
                    m_12SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f) * 11f;
                    if (countloop > 5)
                        break;
                    countloop++;
                } while (m_12SensorVolt <= 0f);
            }

            return m_12SensorVolt;
        }

        /// <summary>
        /// 1841 entries, with register code i mapping to 120000 + i × 184000 / 1840 = 120000 + 100
        /// i. That runs from 1.2 V to 3.04 V in 1 mV steps. Example: code 600 gives 180000.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 0x730; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(0x1d4c0 + Math.Abs((long)((i * 0x2cec0L) / 0x730)));
            }
        }

        /// <summary>
        /// A leading -1 in both lists keeps table and code aligned with an Auto entry at position
        /// 0. Then 1301 entries of 80000 + i × 130000 / 1300 = 80000 + 100 i, from 0.8 V to 2.1 V.
        /// </summary>
        private void buildVolTable2()
        {
            long MaxVol2SMBVal = 0x514L;
            long MaxVal2 = 0x33450L;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= MaxVol2SMBVal; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(0x13880 + Math.Abs((long)((i * (MaxVal2 - 0x13880)) / MaxVol2SMBVal)));
            }
        }

        private void buildVolTable3()
        {
            long MaxVol3SMBVal = 0x514L;
            long MaxVal3 = 0x33450L;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= MaxVol3SMBVal; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(0x13880 + Math.Abs((long)((i * (MaxVal3 - 0x13880)) / MaxVol3SMBVal)));
            }
        }
        
        /// <summary>
        /// Two code ranges joined into one ascending voltage list. Codes 0xa3 down to 0x81 give
        /// 70000 + (163 − i) × 1000, from 70000 to 104000. Codes 0 to 0x7f then give 105000 + i ×
        /// 127064 / 127, about 1000.5 per step. Codes 0x80 and 0xa4 and above are absent, so
        /// reading them yields pos1 = -1.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xa3; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(0x11170 + Math.Abs((long)((((i - 0xa3) * 0x84d0) / -34))));
            }

            for (int i = 0; i <= 0x7f; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(0x19a28 + Math.Abs((long)((i * 0x1f058) / 0x7f)));
            }
        }
        
        /// <summary>
        /// Codes 0xc6 down to 0x81 give 80000 + (198 − i) × 1000, from 80000 to 149000. Codes 0 to
        /// 0x7f then give 150000 + i × 127064 / 127.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xc6; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(0x13880 + Math.Abs((long)(((i - 198) * 0x10d88) / -69)));
            }

            for (int i = 0; i <= 0x7f; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(0x249f0 + Math.Abs((long)((i * 0x1f058) / 0x7f)));
            }
        }
        
        /// <summary>
        /// Two low entries: code 0x42 gives 135000 and code 0x41 gives 142500. Then codes 0 to 20
        /// give 150000 + 1500 i, up to 180000.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0x42; i >= 0x41; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(0x20f58 + Math.Abs((long)(((i - 0x42) * 7500) / -1)));
            }

            for (int i = 0; i <= 20; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(0x249F0 + Math.Abs((long)((i * (30000)) / 20)));
            }
        }

        /// <summary>
        /// 991 offsets, 0 to 99000, in steps of 100 (1 mV). Position equals code.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990L; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((long)(i * 100L));
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990L; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((long)(i * 100L));
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990L; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((long)(i * 100L));
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990L; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((long)(i * 100L));
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990L; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((long)(i * 100L));
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990L; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((long)(i * 100L));
            }
        }

        /// <summary>
        /// Called once per item index from the constructor's Parallel.For, so each case may touch
        /// only its own lists. The voltage tables are built only when SystemInfor shows the item.
        /// For a hidden item the table stays empty, and getVolDefault, setVol and IsWarningLevel
        /// must not be called for it.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_0_GPURatio:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_3_PLLOverride:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_4_RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_5_CPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_6_FSBFrequency:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_7_VCCIN:
                    if (!string.IsNullOrEmpty(SystemInfor(7, 0)))
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_8_VCCSA:
                    if (!string.IsNullOrEmpty(SystemInfor(8, 0)))
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_9_VCCRing:
                    if (!string.IsNullOrEmpty(SystemInfor(9, 0)))
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_10_VCCInPut:
                    if (!string.IsNullOrEmpty(SystemInfor(10, 0)))
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_11_VCCIO:
                    if (!string.IsNullOrEmpty(SystemInfor(11, 0)))
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_12_VCCSTCap:
                    if (!string.IsNullOrEmpty(SystemInfor(12, 0)))
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_14_VCCSAVTT:
                    if (!string.IsNullOrEmpty(SystemInfor(14, 0)))
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_18_GTmdiaRefv:
                    if (!string.IsNullOrEmpty(SystemInfor(18, 0)))
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_19_PLL_REFv:
                    if (!string.IsNullOrEmpty(SystemInfor(19, 0)))
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_20_PLL2REF:
                    if (!string.IsNullOrEmpty(SystemInfor(20, 0)))
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_24_VCCINOffset:
                    if (!string.IsNullOrEmpty(SystemInfor(24, 0)))
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_25_VCCSAOffset:
                    if (!string.IsNullOrEmpty(SystemInfor(25, 0)))
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_26_VCCRingOffset:
                    if (!string.IsNullOrEmpty(SystemInfor(26, 0)))
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_27_VCCIOOffset:
                    if (!string.IsNullOrEmpty(SystemInfor(27, 0)))
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_28_VCCSTOffset:
                    if (!string.IsNullOrEmpty(SystemInfor(28, 0)))
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_29_GTOffset:
                    if (!string.IsNullOrEmpty(SystemInfor(29, 0)))
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_30_FanThreshold:
                    string s;
                    for (int i = 1; i <= 50; i++)
                    {
                        s = i * 100 + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    csFanCtl.Add("100");
                    // Order matches setFanControl's pos: 0 = 100, 1 = 75, 2 = 50, 3 = 25. Both fan
                    // cases add to the same list, so it holds two copies of the four entries.
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_1_GTFrequency:
                case (int)SYSTEMINFOR.HWMItemsValue_2_GPURatioLimit:
                case (int)SYSTEMINFOR.HWMItemsValue_13_VCCSA:
                case (int)SYSTEMINFOR.HWMItemsValue_15_VCCSAVPP:
                case (int)SYSTEMINFOR.HWMItemsValue_16_SVTTRefv1:
                case (int)SYSTEMINFOR.HWMItemsValue_17_SVTTRefv2:
                case (int)SYSTEMINFOR.HWMItemsValue_21_Spacer:
                case (int)SYSTEMINFOR.HWMItemsValue_22_VReadLine:
                case (int)SYSTEMINFOR.HWMItemsValue_23_GTmdiaRefv:
                    break;
            }
        }
  
        /// <summary>
        /// Codes 126 down to 0 give 12000 + (126 − i) × 500, from 12000 to 75000. Codes 129 to 254
        /// continue from 75500 to 138000. Codes 127, 128 and 255 have no entry.
        /// </summary>
        private void buildRefVolTable()
        {
            int nv = 500;
            for (int i = 126; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(0x2ee0 + ((126 - i) * nv));
            }

            for (int i = 129; i <= 0xfe; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(0x126ec + ((i - 129) * nv));
            }
        }
        /// <summary>
        /// Same layout as Vol2: a leading Auto entry, then 80000 + 100 i for i from 0 to 1300.
        /// </summary>
        private void buildRefVolTable5()
        {
            long MaxVol2SMBVal = 0x514L;
            long MaxVal2 = 0x33450L;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= MaxVol2SMBVal; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(0x13880 + Math.Abs((long)((i * (MaxVal2 - 0x13880)) / MaxVol2SMBVal)));
            }
        }
        /// <summary>
        /// Codes 0 to 0x7f give 180000 + i × 127064 / 127.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0; i <= 0x7f; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(0x2bf20 + Math.Abs((long)((i * 0x1f058) / 0x7f)));
            }
        }
        private void buildRefVolTable7()
        {
            // Codes 0 to 0x7f give 90000 + i × 127064 / 127.
            for (int i = 0; i <= 0x7f; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(0x15f90 + Math.Abs((long)((i * 0x1f058) / 0x7f)));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Polls every 50 ms until a running fan write clears bsetFanControl.
            while (this.bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    value = this.Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    value = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    value = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    value = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    value = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_58_SYSFan4Control:
                    value = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                default:
                    return value;
            }
            return value;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    value = DefaultValue[0x2e];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    value = DefaultValue[0x2d];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    value = DefaultValue[0x2f];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    value = DefaultValue[0x30];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    value = DefaultValue[0x31];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_58_SYSFan4Control:
                    value = DefaultValue[0x2d];
                    break;
                default:
                    return value;
            }
            return value;
        }

        /// <summary>
        /// pos selects the duty. 0 sets 100% with register value 0xff, 1 sets 75% with 0xbf, 2 sets
        /// 50% with 0x7f, and 3 sets 25% with 0x3f. Any other pos falls back to 50%.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Must stay set across every register write below so readers never see a partly
            // written fan mode.
            bsetFanControl = true;
            int vale1 = 0;
            int vale2 = 0;
            switch (pos)
            {
                case 0:
                    vale1 = 100;
                    vale2 = 0xff;
                    break;

                case 1:
                    vale1 = 75;
                    vale2 = 0xbf;
                    break;

                case 2:
                    vale1 = 50;
                    vale2 = 0x7f;
                    break;

                case 3:
                    vale1 = 25;
                    vale2 = 0x3f;
                    break;

                default:
                    vale1 = 50;
                    vale2 = 0x7f;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, vale2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, vale1, vale1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, vale2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, vale1, vale1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, vale2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, vale1, vale1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, vale2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, vale1, vale1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, vale2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, vale1, vale1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_58_SYSFan4Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 64);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, vale2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, vale1, vale1, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string str = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int val = 100 - (pos * 0x19);

            str = string.Format("{0}", val);
            str += " %";

            return str;
        }
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (this.bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // Converts a 0 to 255 duty register into a rounded percentage. Example: 128 ×
                    // 1000 / 255 = 501.96, then (501.96 + 5) / 10 gives 50.
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2a);
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2a);
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
            }
        }
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversion as getFanTempControl2, but reading the defaults captured at
        /// construction. Each fan uses its own block of eight DefaultValue entries.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    value = (byte)DefaultValue[10];
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[11];
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[0x10];
                    HighTemp = (byte)DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[2];
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    value = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[20];
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[0x15];
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x17];
                    sLowTemp = (byte)DefaultValue[0x18];
                    sHighTemp = (byte)DefaultValue[0x19];
                    HighTemp = (byte)DefaultValue[0x1a];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    value = (byte)DefaultValue[28];
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[0x1d];
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[0x1f];
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x20];
                    sLowTemp = (byte)DefaultValue[0x21];
                    sHighTemp = (byte)DefaultValue[0x22];
                    HighTemp = (byte)DefaultValue[0x23];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    value = (byte)DefaultValue[0x25];
                    MinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[0x26];
                    sMinSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[0x27];
                    sMaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((value / 255.0f) * 1000.0f) + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x29];
                    sLowTemp = (byte)DefaultValue[0x2a];
                    sHighTemp = (byte)DefaultValue[0x2b];
                    HighTemp = (byte)DefaultValue[0x2c];
                    break;
            }
        }
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 66);
                    // Curve and temperature points go in first, then register 53. Register 54 is
                    // written 150 ms later; this order and the pause are kept for every fan.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0);
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            this.Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return this.Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        public override bool GetFanMode(int Fan)
        {
            int value = 0;
            int register24 = 0;
            int speedPoint1 = 0;
            int speedPoint2 = 0;
            int speedPoint3 = 0;
            int speedPoint4 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    speedPoint1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    speedPoint2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    speedPoint3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);//41
                    speedPoint4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);//42
                    // Four identical speed points describe a flat curve, which is reported as
                    // false.
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    speedPoint1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    speedPoint2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    speedPoint3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);//41
                    speedPoint4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);//42
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    speedPoint1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    speedPoint2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    speedPoint3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);//41
                    speedPoint4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);//42
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    speedPoint1 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    speedPoint2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    speedPoint3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);//41
                    speedPoint4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2a);//42
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    speedPoint1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    speedPoint2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    speedPoint3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);//41
                    speedPoint4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2a);//42
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_58_SYSFan4Control:
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    register24 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    // For this fan, false means the mode register's high nibble is zero or
                    // register 0x24 is below 40.
                    if ((value & 240) == 0 || register24 < 40)
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int value = 0;
            int register24 = 0;
            int speedPoint1 = 0;
            int speedPoint2 = 0;
            int speedPoint3 = 0;
            int speedPoint4 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_53_CPUFan1Control:
                    speedPoint1 = DefaultValue[10];
                    speedPoint2 = DefaultValue[11];
                    speedPoint3 = DefaultValue[12];
                    speedPoint4 = DefaultValue[13];
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_54_CPUFan2Control:
                    speedPoint1 = DefaultValue[1];
                    speedPoint2 = DefaultValue[2];
                    speedPoint3 = DefaultValue[3];
                    speedPoint4 = DefaultValue[4];
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_55_SYSFan1Control:
                    speedPoint1 = DefaultValue[0x13];
                    speedPoint2 = DefaultValue[20];
                    speedPoint3 = DefaultValue[0x15];
                    speedPoint4 = DefaultValue[0x16];
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_56_SYSFan2Control:
                    speedPoint1 = DefaultValue[28];
                    speedPoint2 = DefaultValue[0x1d];
                    speedPoint3 = DefaultValue[30];
                    speedPoint4 = DefaultValue[0x1f];
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_57_SYSFan3Control:
                    speedPoint1 = DefaultValue[0x25];
                    speedPoint2 = DefaultValue[0x26];
                    speedPoint3 = DefaultValue[0x27];
                    speedPoint4 = DefaultValue[40];
                    if ((speedPoint1 == speedPoint2) && (speedPoint2 == speedPoint3) && (speedPoint3 == speedPoint4))
                    {
                        return false;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_58_SYSFan4Control:
                    value = DefaultValue[0];
                    register24 = DefaultValue[8];
                    if ((value & 240) == 0 || register24 < 40)
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool bFind = false;

            return 0;
        }

        /// <summary>
        /// The raw reading is multiplied by 8 and shown with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string str = "";

            double volt = getPowerCardValue(pw);
            str = (volt * 8.0).ToString("#0.0000");

            return str;
        }

        /// <summary>
        /// Each rail's reading is converted to amps with its own linear formula and the three are
        /// summed. With the 0 that getPowerCardValue returns, the 3.3 V term is 1.0, the 5 V term
        /// is 0, and the 12 V term is about 0.09.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v3p3 = 0.0, v5 = 0.0, v12 = 0.0, v;

            v3p3 = getPowerCardValue((int)POWERCARD.V1);
            v5 = getPowerCardValue((int)POWERCARD.V2);
            v12 = getPowerCardValue((int)POWERCARD.V3);

            v3p3 = ((v3p3 * 8.0 / 54.2140) + 1.0);
            v5 = ((v5 * 8.0) / 52.56959);
            v12 = ((v12 * 8.0 - 80.832) / 88.9467 + 1.0);

            v = v3p3 + v5 + v12;

            string str = string.Format("{0:00.00} A", v);

            return str;
        }

        public override string getPowerCardWattValue()
        {
            double v3p3 = 0.0, v5 = 0.0, v12 = 0.0, value;

            v3p3 = getPowerCardValue((int)POWERCARD.V1);
            v5 = getPowerCardValue((int)POWERCARD.V2);
            v12 = getPowerCardValue((int)POWERCARD.V3);

            v3p3 = ((v3p3 * 8.0 / 54.2140) + 1.0) * 3.3;
            v5 = (v5 * 8.0 / 52.56959) * 5.0;
            v12 = ((v12 * 8.0 - 80.832) / 88.9467 + 1.0) * 12.0;

            value = v3p3 + v5 + v12;

            string str = string.Format("{0:00.00} W", value);

            return str;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double v0 = 0.0, value;
            v0 = getPowerCardValue(pw);
            // A non-positive reading is shown as 0 W instead of going through the rail formula.
            if (v0 > 0)
            {
                switch ((POWERCARD)pw)
                {
                    case POWERCARD.V1:
                        v0 = (v0 * 8.0 / 54.2140 + 1.0) * 3.3;
                        break;
                    case POWERCARD.V2:
                        v0 = (v0 * 8.0) / 52.56959 * 5.0;
                        break;
                    case POWERCARD.V3:
                        v0 = ((v0 * 8.0 - 80.832) / 88.9467 + 1.0) * 12.0;
                        break;
                }
            }
            else
                v0 = 0.0;

            value = v0;
            string str = string.Format("{0:00.00} W", value);

            return str;
        }

        public override int getGPMode()
        {
            return (int)GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Normal restores the phase settings and the VTT position captured at construction. Mute
        /// turns the phases off and restores VTT. Low turns the phases off and writes VTT one
        /// position lower, which needs vtt ≥ 1.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)GP_MODE.GP_Normal:
                    if (SystemInfor(0x3c, 0) != "")
                        this.setPhase(0x3c, (int)Convert.ToDouble(SystemInfor(0x44, 8)));

                    if (SystemInfor(0x3d, 0) != "")
                        this.setPhase(0x3d, 1);

                    if (SystemInfor(0x3e, 0) != "")
                        this.setPhase(0x3e, 1);

                    if (SystemInfor(0x3f, 0) != "")
                        this.setPhase(0x3f, 1);

                    if (SystemInfor(0x40, 0) != "")
                        this.setPhase(0x40, 1);

                    if (SystemInfor(0x41, 0) != "")
                        this.setPhase(0x41, 1);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;

                case (int)GP_MODE.GP_Mute:
                    if (SystemInfor(0x3c, 0) != "")
                        this.setPhase(0x3c, 0);

                    if (SystemInfor(0x3d, 0) != "")
                        this.setPhase(0x3d, 0);

                    if (SystemInfor(0x3e, 0) != "")
                        this.setPhase(0x3e, 0);

                    if (SystemInfor(0x3f, 0) != "")
                        this.setPhase(0x3f, 0);

                    if (SystemInfor(0x40, 0) != "")
                        this.setPhase(0x40, 0);

                    if (SystemInfor(0x41, 0) != "")
                        this.setPhase(0x41, 0);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;

                case (int)GP_MODE.GP_Low:
                    if (SystemInfor(0x3c, 0) != "")
                        this.setPhase(0x3c, 0);

                    if (SystemInfor(0x3d, 0) != "")
                        this.setPhase(0x3d, 0);
                    if (SystemInfor(0x3e, 0) != "")
                        this.setPhase(0x3e, 0);
                    if (SystemInfor(0x3f, 0) != "")
                        this.setPhase(0x3f, 0);
                    if (SystemInfor(0x40, 0) != "")
                        this.setPhase(0x40, 0);
                    if (SystemInfor(0x41, 0) != "")
                        this.setPhase(0x41, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);

                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int cur = (int)getIout(bHWAction);
            if (cur > 100)
                cur = 90;

            double efficiency = getEfficiency(bHWAction);
            int ratio = 0;
            Random r = new Random();
            ratio = r.Next(1, 10);
            if (efficiency < 0)
                efficiency = 2 / ratio;

            return efficiency;
        }

        public override string getPowerSavingValue()
        {
            string str = "";

            str = string.Format("{0:00.0} %", getPowerSaving(false));

            return str;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return (int)OCMode;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bOCGenie = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                bOCGenie = m_OCGenie == 1 ? false : true;
            }
            return bOCGenie;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool value = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_67_LED1Mode:
                    if (bHWAction && SystemInfor(0x43, 0) != "")
                    {
                        m_Led1 = true;
                    }
                    value = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_68_LED2Mode:
                    if (bHWAction && SystemInfor(0x44, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    value = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_69_LED3Mode:
                    if (bHWAction && SystemInfor(0x45, 0) != "")
                    {
                        m_Led3 = true;
                    }
                    value = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_70_LED4Mode:
                    if (bHWAction && SystemInfor(70, 0) != "")
                    {
                        m_Led4 = true;
                    }
                    value = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_71_LED5Mode:
                    if (bHWAction && SystemInfor(0x47, 0) != "")
                    {
                        m_Led5 = true;
                    }
                    value = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_72_LED6Mode:
                    if (bHWAction && SystemInfor(0x48, 0) != "")
                    {
                        m_Led6 = true;
                    }
                    value = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_73_LED7Mode:
                    if (bHWAction && SystemInfor(0x49, 0) != "")
                    {
                        m_Led7 = true;
                    }
                    value = !m_Led7;
                    break;
            }
            return value;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_67_LED1Mode:
                    if (SystemInfor(0x43, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_68_LED2Mode:
                    if (SystemInfor(0x44, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_69_LED3Mode:
                    if (SystemInfor(0x45, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_70_LED4Mode:
                    if (SystemInfor(70, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_71_LED5Mode:
                    if (SystemInfor(0x47, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_72_LED6Mode:
                    if (SystemInfor(0x48, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_73_LED7Mode:
                    if (SystemInfor(0x49, 0) != "")
                    {
                    }
                    break;
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double value;
            if (MOSTemp < 128)
                value = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                value = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)value;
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

        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Efficiency above 100 is reported as 90 and negative results as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0;
            double  Pin = getPin(bHWAction);
            double  Pout = getPout(bHWAction);

            efficiency = (Pout / Pin) * 100;
            if (efficiency > 100)
                efficiency = 90;

            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            string str = "";

            str = string.Format("{0:00.000} W", getPout(false));

            return str;
        }

        public override string getEfficiencyValue()
        {
            string str = "";
            str = string.Format("{0:00.0} %", getEfficiency(false));

            return str;
        }

        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8a, this.apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase:
                    if (bHWAction && SystemInfor(60, 0) != "")
                    {
                        m_Phase1 = getPhase1();
                    }
                    value = m_Phase1;
                    // The low nibble is the phase count and bit 4 is the mode flag set by
                    // getPhase1.
                    sPhase = Convert.ToString(value & 15) + " phase";
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode:
                    if (bHWAction && SystemInfor(0x3d, 0) != "")
                    {
                        m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    // The phase value shifted right by 4 indexes csPhase2To6, which has two
                    // entries, so it must be 0 or 1.
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_62_DrMOS2Mode:
                    if (bHWAction && SystemInfor(0x3e, 0) != "")
                    {
                        m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_63_DrMOS3Mode:
                    if (bHWAction && SystemInfor(0x3f, 0) != "")
                    {
                        m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_64_DrMOS4Mode:
                    if (bHWAction && SystemInfor(0x40, 0) != "")
                    {
                        m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_65_DrMOS5Mode:
                    if (bHWAction && SystemInfor(0x41, 0) != "")
                    {
                        m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_135_CPUMailBoxAction:
                    if (bHWAction)
                    {
						if (SystemInfor(0x3c, 0) == "CPU Phase Mode" || SystemInfor(0x3c, 0) == "CPU Phase")
                        {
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
                    }
                    value = m_svid;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Bit 4 is set when checkCPUAutoPhase is false. The low bits are 2 plus the three GPIO
        /// levels. Example: all three high with auto phase on gives 5; with auto phase off, 0x15.
        /// </summary>
        private int getPhase1()
        {
            int CPUPhaseMode =((checkCPUAutoPhase() ? 0 : 1) << 4);
            int Phase1power = 2;

            int drmos1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int drmos2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int drmos3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            Phase1power += drmos1 + drmos2 + drmos3;

            return CPUPhaseMode + Phase1power;
        }

        private int getPhase2()
        {
            byte value = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            value &= 0x01;
            // Bit 0 of the port is inverted: 1 reads as 0.
            return value == 1 ? 0 : 1;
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
                case (int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase:
                    if (SystemInfor(0x3c, 0) != "")
                    {
                        setPhase1(PhaseNum);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode:
                    if (SystemInfor(0x3d, 0) != "")
                    {
                        setPhase2(PhaseNum);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_62_DrMOS2Mode:
                    if (SystemInfor(0x3e, 0) != "")
                    {
                        setPhase3(PhaseNum);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_63_DrMOS3Mode:
                    if (SystemInfor(0x3f, 0) != "")
                    {
                        setPhase4(PhaseNum);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_64_DrMOS4Mode:
                    if (SystemInfor(0x40, 0) != "")
                    {
                        setPhase5(PhaseNum);
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_65_DrMOS5Mode:
                    if (SystemInfor(0x41, 0) != "")
                    {
                        setPhase6(PhaseNum);
                    }
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            this.uP1618.setPhase(0x8a,PhaseNum, this.apsconfig);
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

        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_0_GPURatio:
                    int uintMaxBit0 = 5;
                    // BitArray index 0 is the least significant bit of the CMOS byte.
                    byte tempValue0 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    BitArray ba0 = new BitArray(new byte[] { tempValue0 });
                    int a = ba0[uintMaxBit0] ? 1 : 0;
                    value = ba0[uintMaxBit0] ? (byte)1 : (byte)0;
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_1_GTFrequency:
                    int uintMaxBit1 = 4;
                    byte tempValue1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    
                    BitArray ba1 = new BitArray(new byte[] { tempValue1 });
                    bool[] bits = new bool[ba1.Count];
                    ba1.CopyTo(bits, 0);
                    byte[] b = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    value = b[uintMaxBit1];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_2_GPURatioLimit:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 237));
                    value = (byte)(value & 63);

                    string cpuName = "", cpuID = "", cpuNo = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpuName, ref cpuID, ref cpuNo);
                    // For this CPU id, a limit of 27 or less is reported as 27.
                    if (cpuID.ToUpper() == "2600K")
                    {
                        if (value <= 27)
                            value = 27;
                    }
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_3_PLLOverride:
                    int uintMaxBit3 = 6;
                    int uintMinBit3 = 7;
                    sFunc = vt.PLLOverride[0];
                    tempValue0 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 216));
                    // The mode is in the top two bits, so the value is 0 to 3. A value past the
                    // three labels leaves sFunc as "Auto".
                    value = (byte)(tempValue0 >> uintMaxBit3);
                    if (value < vt.PLLOverride.Count<string>())
                        sFunc = vt.PLLOverride[value];
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_5_CPURatio:
                    int uintMaxBit5 = 7;
                    int uintMinBit5 = 1;

                    tempValue0 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    ba0 = new BitArray(new byte[] { tempValue0 });
                    bool t = ba0[uintMinBit5];
                    sFunc = t ? "1" : "0";
                    value = ba0[uintMaxBit5] ? (byte)1 : (byte)0;
                    break;
            }

            return value;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte tempbte;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_0_GPURatio:
                    int uintMaxBit0 = SystemInfor(0x81, 0).ToUpper() == "P67" ? 1 : 3;

                    tempbte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 231);
                    BitArray ba0 = new BitArray(new byte[] { tempbte });
                    bool[] bits = new bool[ba0.Count];
                    ba0.CopyTo(bits, 0);
                    byte[] b = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    b[uintMaxBit0] = ValueToSet;
                    b[2] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(b);
                    int f = b.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 231, f);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_1_GTFrequency:
                    int uintMaxBit1 = 4;
                    int uintMinBit1 = 5;
                    tempbte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                    BitArray ba1 = new BitArray(new byte[] { tempbte });
                    bits = new bool[ba1.Count];
                    ba1.CopyTo(bits, 0);
                    b = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    b[uintMaxBit1]=ValueToSet;
                    b[uintMinBit1]=0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(b);
                    f = b.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 236, f);
                
                    // These CMOS updates are followed by this port write, which must stay after
                    // writeCMOS.
                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_2_GPURatioLimit:
                    int uintMinBit2 = 7;
                    byte maxratio = Convert.ToByte(ValueToSet);
                    // The limit must fit in the low 6 bits. Bits 7 and 6 are always set on top of
                    // it, and the reader masks them off with 63.
                    maxratio |= (byte)(1 << uintMinBit2);
                    int uintMaxBit2 = 6;
                    maxratio |= (byte)(1 << uintMaxBit2);
                    Class_PELRAVELCommService.writeCMOS(0x72, 237, maxratio);
                    
                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_3_PLLOverride:
                    int uintMaxBit3 = 6;
                    int uintMinBit3 = 7;
                    tempbte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 216);
                    // Keeps the low 6 bits, places the value in bits 6 and 7, and sets bit 0.
                    // Example: old 0x15 with value 2 gives 0x95.
                    tempbte &= (byte)(63);
                    int tempvalue = Convert.ToByte(ValueToSet);
                    tempvalue = (tempvalue << uintMaxBit3) | tempbte;
                    tempvalue |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 216, tempvalue);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_4_RingRatio:
                    int uintMaxBit4 = 4;
                    tempbte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                    BitArray ba4 = new BitArray(new byte[] { tempbte });
                    ba4[uintMaxBit4] = true;
                    int[] data4 = new int[1];
                    // CopyTo into int[] packs the 8 bits back into a value with bit 0 as the least
                    // significant bit.
                    ba4.CopyTo(data4, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 236, data4[0]);

                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_5_CPURatio:
                    int uintMaxBit5 = 0;
                    int uintMinBit5 = 1;
                    int uintMinBit5_1 = 2;
                    int uintMaxBit5_1 = 4;
                    int uintMaxBit5_2 = 5;
                    int uintMaxBit5_3 = 6;

                    tempbte = (byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                    ba0 = new BitArray(new byte[] { tempbte });
                    ba0[uintMaxBit5] = false;
                    ba0[uintMinBit5] = ValueToSet > 0 ? true : false;
                    ba0[uintMinBit5_1] = true;
                    ba0[uintMaxBit5_1] = true;
                    ba0[uintMaxBit5_2] = ValueToSet > 0 ? true : false;
                    ba0[uintMaxBit5_3] = false;

                    int[] a = new int[1];
                    ba0.CopyTo(a, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 236, a[0]);

                    Class_PELRAVELCommService.writeIOPort(178, 134);
                    break;
            }
        }

        /// <summary>
        /// pos is an index into the item's table as listed by getVolCount; it is not a voltage.
        /// Items whose SystemInfor label is empty are skipped.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.HWMItemsValue_4_RingRatio:
                    if (SystemInfor(4, 0) != "")
				        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_7_VCCIN:
                    if (SystemInfor(7, 0) != "")
				        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_8_VCCSA:
                    if (SystemInfor(8, 0) != "")
				        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_9_VCCRing:
                    if (SystemInfor(9, 0) != "")
				        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_10_VCCInPut:
                    if (SystemInfor(10, 0) != "")
				        Class_MSISMBService.ByteWrite(0x20, 1, this.vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_11_VCCIO:
                    if (SystemInfor(11, 0) != "")
				        Class_MSISMBService.ByteWrite(0x20, 2,this.vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_12_VCCSTCap:
                    if (SystemInfor(12, 0) != "")
				        Class_MSISMBService.ByteWrite(0x26, 1,this.vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_14_VCCSAVTT:
                    
                    // The GPIO is driven before the label check, so it runs even when the item is
                    // hidden.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(0xe, 0) != "")
				        Class_MSISMBService.ByteWrite(0x26, 2, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_15_VCCSAVPP:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(15, 0) != "")
				        Class_MSISMBService.ByteWrite(0x26, 3, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_16_SVTTRefv1:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(0x10, 0) != "")
				        Class_MSISMBService.ByteWrite(40, 1, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_17_SVTTRefv2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(0x11, 0) != "")
				        Class_MSISMBService.ByteWrite(40, 2, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_18_GTmdiaRefv:
                    if (SystemInfor(0x12, 0) != "")
				        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_19_PLL_REFv:
                    if (SystemInfor(0x13, 0) != "")
                        Class_MSISMBService.ByteWrite(0xff, 0xff, (int)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_20_PLL2REF:
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite(0xff, 0xff, (int)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_24_VCCINOffset:
                    if (SystemInfor(0x18, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_25_VCCSAOffset:
                    if (SystemInfor(0x19, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_26_VCCRingOffset:
                    if (SystemInfor(0x1a, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_27_VCCIOOffset:
                    if (SystemInfor(0x1b, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_28_VCCSTOffset:
                    if (SystemInfor(0x1c, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.HWMItemsValue_29_GTOffset:
                    if (SystemInfor(0x1d, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Inverse of the read conversion, from 1e-5 V to units of 1/1024 V. Example: 120000 × 1024
        /// / 10000 = 12288, then (12288 + 5) / 10 gives 1229. Auto (-1) is written as 0, which the
        /// read side reports as -1. The largest table value, 210000 × 1024, still fits in an int.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // Zero is passed through unchanged. Example: 5000 gives 5120000 / 10000 = 512, then
            // (512 + 5) / 10 = 51.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }


        /// <summary>
        /// Label or asset lookup per item. An empty string means the item is not offered on this
        /// board, and callers throughout check for "" before touching hardware. index selects
        /// variants such as bitmap paths and screen coordinates.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string Value = "";
            byte result;
            int iTemp;
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.BoardVendor_128_CPU://platform
                    Value = "Intel";
                    break;
                case SYSTEMINFOR.BoardProuduct_129_CPU://chipset
                    Value = sMB;
                    break;
                case SYSTEMINFOR.BoardVendor_130_NB:
                    Value = "Intel";
                    break;
                case SYSTEMINFOR.BoardProuduct_131_NB:
                    Value = sMB;
                    break;
                case SYSTEMINFOR.BoardVendor_132_SB:
                    Value = "Nuvoton";
                    break;
                case SYSTEMINFOR.BoardProuduct_133_SB:
                    Value = "NCT6792D";
                    break;
                case SYSTEMINFOR.BClockVerify_3:
                    break;
                case SYSTEMINFOR.PLLOverrideVerify_4:
                    // Mailbox-dependent items are hidden while the CPU mailbox is locked.
                    if (CPU.LockMailBox())
                    {
                        Value = "";
                        break;
                    }
		            // Shown only when the last ring ratio entry is 80. This requires the ring
		            // table to be built and non-empty.
		            Value =vt.RingRatio[vt.RingRatio.Count-1]==80? "Ring Ratio": "";
                    break;
                case SYSTEMINFOR.CPURatio_5:
                    if (CPU.LockMailBox())
                    {
                        Value = "";
                        break;
                    }
                    Value = "CPU Ratio";
                    break;
                case SYSTEMINFOR.DPLLRefClk_1:
                    Value = "1";
                    break;
                case SYSTEMINFOR.MemoryFrequence_2:
                    Value = "1";
                    break;
                case SYSTEMINFOR.BLCK_: 
                    Value = "100";
                    break;
                case SYSTEMINFOR.BClock_6:
                    Value =sMB==sNBVender.GetEnumDescription(sNBVenderItem.sZ97) ? "Base Clock (MHz)" : "";
                    break;
                case SYSTEMINFOR.DMICapacitorFunction_33:
                    Value = "1";
                    break;
                case SYSTEMINFOR.PEGFC_36:
                    Value = "1";
                    break;
                case SYSTEMINFOR.VCCINVoltage_7:
                    if (CPU.LockMailBox())
                    {
                        Value = "";
                        break;
                    }
                    Value = "VCCIN Voltage";
                    break;
                case SYSTEMINFOR.CoreVoltage_8:
                    if (CPU.LockMailBox())
                    {
                        Value = "";
                        break;
                    }
                    Value = "CPU Core Voltage";
                    break;
                case SYSTEMINFOR.VCCRingVoltage_9:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCInputVoltage_:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCIOVoltage_:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCC5GVguestsxVoltage_12:
                    Value = "DRAM Voltage";
                    break;
                case SYSTEMINFOR.VttPllRecoveryVoltage_13:
                    Value = "DDR VREF";
                    break;
                case SYSTEMINFOR.VCCSAVTTRefv1_:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCSAVTTRefv2_:
                    Value = "";
                    break;
                case SYSTEMINFOR.SVTTRefv1_:
                    Value = "";
                    break;
                case SYSTEMINFOR.SVTTRefv2_:
                    Value = "";
                    break;
                case SYSTEMINFOR.GTmdiaRefv_18:
                    Value = "";
                    break;
                case SYSTEMINFOR.PLL_REFv_19:
                    Value = "";
                    break;
                case SYSTEMINFOR.PLL2REF_20:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCINOffset_:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCSAOffset_:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCRingOffset_:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCIOOffset_:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCSTOffset_:
                    Value = "";
                    break;
                case SYSTEMINFOR.GTOffset_:
                    Value = "";
                    break;
                case SYSTEMINFOR.GTVoltage_39:
                    Value = "GT Voltage";
                    break;
                case SYSTEMINFOR.DRAMVoltage_40:
                    Value = "DRAM Voltage";
                    break;
                case SYSTEMINFOR.CPUIOVoltage_41:
                    Value = "CPU IO Voltage";
                    break;
                case SYSTEMINFOR.CPUPLL2_42:
                    Value = "";
                    break;
                case SYSTEMINFOR.VCCINVoltage_43:
                    Value = "VCCIN Voltage";
                    break;
                case SYSTEMINFOR.VCCSAVoltage_44:
                    Value = "";
                    break;
                case SYSTEMINFOR.VNN_45:
                    Value = "";
                    break;
                case SYSTEMINFOR.FanThreshold_30:
                    Value = "";
                    break;
                case SYSTEMINFOR.CPUFan1Control_53:
                    Value = "CPU Fan 1";
                    break;
                case SYSTEMINFOR.CPUFan2Control_54:
                    Value = "CPU Fan 2";
                    break;
                case SYSTEMINFOR.SYSFan1Control_55:
                    Value = "System Fan 1";
                    break;
                case SYSTEMINFOR.SYSFan2Control_56:
                    Value = "";
                    break;
                case SYSTEMINFOR.SYSFan3Control_57:
                    Value = "";
                    break;
                case SYSTEMINFOR.SYSFan4Control_58:
                    Value = "";
                    break;
                case SYSTEMINFOR.CPUPhase_60:
                    Value = "";
                    break;
                case SYSTEMINFOR.DrMOS1Mode_61:
                    Value = "";
                    break;
                case SYSTEMINFOR.DrMOS2Mode_62:
                    Value = "";
                    break;
                case SYSTEMINFOR.DrMOS3Mode_63:
                    Value = "";
                    break;
                case SYSTEMINFOR.DrMOS4Mode_64:
                    Value = "";
                    break;
                case SYSTEMINFOR.DrMOS5Mode_65:
                    Value = "";
                    break;
                case SYSTEMINFOR.LED1Mode_67:
                    switch (index)
                    {
                        case 2:
			                Value = "image2\\LED\\AllD\\All_Default.bmp";
			                break;
                        case 3:
			                Value= "image2\\LED\\All\\All_Down.bmp";
			                break;
                        case 4:
			                Value= "image2\\LED\\All\\All_Over.bmp";
			                break;
                        case 5:
			                Value= "image2\\LED\\All\\All_Disable.bmp";
			                break;
                        case 15:
                            break;
                        default:
			                iTemp=0;
			                if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase, index)!="")
				                iTemp ++;
			                if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode, index)!="")
				                iTemp ++;
			                if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_62_DrMOS2Mode, index)!="")
				                iTemp ++;
			                if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_63_DrMOS3Mode, index)!="")
				                iTemp ++;
			                if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_64_DrMOS4Mode, index)!="")
				                iTemp ++;
			                if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_65_DrMOS5Mode, index)!="")
				                iTemp ++;
                            break;
                    }
                    break;

                case SYSTEMINFOR.LED2Mode_68:
                    switch (index)
                    {
                        default:
                            Value = (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_60_CPUPhase, index) != "")
			                    Value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
			                Value= "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
			                break;
                        case 4:
			                Value= "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
			                break;
                        case 5:
			                Value= "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
			                break;
                        case 6:
			                    Value= "630";
			                break;
                        case 7:
			                    Value= "14";
			                break;
                        case 8:
			                    Value= "8";
			                break;
                        case 9:
			                    Value= "557";
			                break;
                        case 10:
			                    Value= "15";
			                break;
                    }
                    break;

                case SYSTEMINFOR.LED3Mode_69:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode, index) != "")
			                    Value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
			                break;
                        case 3:
			                Value= "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
			                break;
                        case 4:
			                Value= "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
			                break;
                        case 5:
			                Value= "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
			                break;
                        case 6:
			                    Value= "458";
			                break;
                        case 7:
			                    Value= "14";
			                break;
                        case 8:
			                    Value= "1";
			                break;
                        case 17:
			                    Value= "1";
			                break;
                        case 18:
			                    Value= "1";
			                break;
                        case 9:
			                    Value= "537";
			                break;
                        case 10:
			                    Value= "15";
			                break;
                        default:
                            Value= (SystemInfor((int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.HWMItemsValue_61_DrMOS1Mode, index) + " LED";
                            break;
                    }
                    break;
                case SYSTEMINFOR.CPUGUIShowLED_102:
                    switch (index)
                    {
                        case 6:
			                Value= "686"; break;
                        case 7:
			                Value= "48";break;
                        default:
			                Value = "1";break;
                    }
                    break;
                case SYSTEMINFOR.CPUStartXY_101:
                    switch (index)
                    {
                        case 6:
			                Value = "430";
			                break;
                        case 7:
			                Value = "68";
			                break;
                        default:
			                Value = "image2\\LED\\N_CPU_Intel.bmp"; 
	                        break;
                    }
                    break;
                case SYSTEMINFOR.DimmStartXY_104: 
                    switch(index)
                    {
                        case 6:
			                Value = "589";
			                break;
                        case 7:
			                Value = "36";
			                break;
                        default:
			                Value = "image2\\LED\\N_DDR2.bmp";
			                break;
                    }
                    break;
                case SYSTEMINFOR.DimmShowLED_105: 
                    switch(index)
                    {
                        case 6:
			                Value = "630";
			                break;
                        case 7:
			                Value = "36";
			                break;
                        default:
			                Value = "image2\\LED\\N_DDR2.bmp";
			                break;
                    }
                    break;
                case SYSTEMINFOR.VGATOOLDOWN_109: 
                    switch(index)
                    {
                        case 6:
			                Value = "686";
			                break;
                        case 7:
			                Value = "93";
			                break;
                        default:
			                Value = "1";
			                break;
                    }
                    break;
                case SYSTEMINFOR.VocgreenLogo_110: 
                    Value = "";
                    break;
                case SYSTEMINFOR.ePowerLogo_112: 
                    Value = "";
                    break;
                case SYSTEMINFOR.UIDesignVer_113: 
                    Value = "";
                    break;
                case SYSTEMINFOR.USBPowerReady_114: 
                    Value = "1";
                    break;
                case SYSTEMINFOR.HasSATA_115: 
                    Value = "1";
                    break;
                case SYSTEMINFOR.DIOCard_117: 
                    Value = "";
                    break;
                case SYSTEMINFOR.DIOReady_118: 
                    Value = "1";
                    break;
                case SYSTEMINFOR.DDR23_119: 
                    Value = "";
                    break;
                case SYSTEMINFOR.CPU_OC_TITLE_121: 
                    Value = "CPU";
                    break;
                case SYSTEMINFOR.SYSTEM_OC_TITLE_122: 
                    Value = "System";
                    break;
                case SYSTEMINFOR.DIMM_OC_TITLE_123: 
                    Value = "";
                    break;
                case SYSTEMINFOR.LAN_BRAND_126: 
                    Value = "Realtek";
                    break;
                case SYSTEMINFOR.ENABLE_M7_AFTERBURNER_138: 
                    Value = "1";
                    break;
                case SYSTEMINFOR.CFO_140: 
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Only the top bit of the returned byte is tested.
                    Value = result >> 7 == 1 ? "1" : "";
                    break;
                case SYSTEMINFOR.ECO_139: 
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 of the returned byte is tested.
                    result = (byte)(result & 64);
                    Value = result >> 6 == 1 ? "1" : "";
                    break;

            }
            return Value;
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

        private enum DEVICE_SLAVE_ADDRESS : int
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
            REFVOL7_SLV = 255,
            REFVOL7_PORT = 255,
            CPU_PHASE = 138,
            POWER_METER = 180,
            POWERGEN = 0,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }

        private enum DRMOSTEMP : int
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

        private enum POWERCARD : int
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        private enum VOLTAGE_THRESHOLD : int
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
	}
}
