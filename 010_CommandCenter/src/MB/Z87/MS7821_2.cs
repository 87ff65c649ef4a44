/*
 * Implements the Mainboard overrides for one board. It reports feature labels and reads sensors,
 * CPU ratios and voltages. It writes voltages, CPU settings, fan curves, phase settings and CMOS
 * bits through the service objects created in the constructor. The constructor builds the option
 * tables in vt, records the VTT voltage index, fills the phase configuration and loads fan
 * defaults, so every other method relies on it having finished. Voltage items share one path:
 * getVolCount lists a table, getVol maps a hardware reading to a table index through pos1, and
 * setVol writes the entry at an index back; getVolDefault, IsWarningLevel and getWarningLevel pick
 * indices in the same tables. SystemInfor returns an empty string for absent features, which makes
 * most reads and writes skip. Getters taking bHWAction touch hardware only when it is true and
 * otherwise return the value cached by the last hardware read, and fan writes raise bsetFanControl
 * so that fan getters wait or keep their cached values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace CommandCenter.MB.Z87
{

  /// <summary>
  /// Voltages are held as integers in units of 1/100000 V, so 120000 means 1.2 V; display code
  /// divides by VOLT_UNIT and getVol divides its result by 100000.
  /// </summary>
  internal class MS7821_2 : Mainboard
  {
    /// <summary>
    /// Service objects are created once in the constructor and shared by every method. CPU,
    /// ddrtiming and uP1618 receive some of them as constructor arguments, so the services have to
    /// exist before those three objects are built.
    /// </summary>
    private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
    private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
    private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
    private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
    private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
    private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
    private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
    private CommandCenter.CPU.CPU CPU = null;
    private CommandCenter.UPI.uP1618 uP1618 = null;

    /// <summary>
    /// Caches for the six Voltage items. getVol fills them from hardware when bHWAction is true and
    /// returns them unchanged otherwise. Values are in 1/100000 V, or -1 for the "Auto" entry of
    /// tables that have one.
    /// </summary>
    long m_Vol1 = 0, m_Vol2 = 0, m_Vol3 = 0, m_Vol4 = 0, m_Vol5 = 0, m_Vol6 = 0;
    /// <summary>
    /// Caches for the DDRRef items. m_RefVol5 holds the GT voltage taken from getGTOffset and
    /// matched to vt.DDRRef5. The others hold vt.DDRRef entries found by the byte read over SMBus.
    /// </summary>
    long m_RefVol1 = 0, m_RefVol2 = 0, m_RefVol3 = 0, m_RefVol4 = 0, m_RefVol5 = 0, m_RefVol6 = 0;
    /// <summary>
    /// Caches for the six offset items, filled by getVolOffset through getVol. Values are in
    /// 1/100000 V, so 5000 is 0.05 V.
    /// </summary>
    long m_VolOffset1 = 0, m_VolOffset2 = 0, m_VolOffset3 = 0, m_VolOffset4 = 0, m_VolOffset5 = 0, m_VolOffset6 = 0;
    /// <summary>
    /// Holds the GPU ratio times half the base clock times 100000, so that getVol's final division
    /// by 100000 leaves ratio times half the base clock.
    /// </summary>
    float m_GPUFrequency = 0;
    /// <summary>
    /// Set by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo-ratio calls and the per-core
    /// setters read m_CoreNo, so they see 0 cores until that method has run once.
    /// </summary>
    int m_CoreNo = 0, m_ThreadNo = 0;
    int MBID = 0, MBVER = 0;
    string sMB = "";
    /// <summary>
    /// True while setFanControl or setFanTempControl is writing fan registers. Fan speed getters
    /// then skip their reads, and getFanControl and getFanTempControl wait in 50 ms steps until it
    /// is false again.
    /// </summary>
    bool bsetFanControl = false;
    /// <summary>
    /// Filled by buildTable with 50 entries from "100 rpm" to "5000 rpm" and listed by getVolCount
    /// for FanThreshold.
    /// </summary>
    List<string> csFanThreshold = new List<string>();
    /// <summary>
    /// Filled by buildTable with "100", "75", "50" and "25". getVolCount shows it for every
    /// FanSpeed item, and its order matches the pos values of setFanControl.
    /// </summary>
    List<string> csFanCtl = new List<string>();
    List<string> csRatio = new List<string>();
    /// <summary>
    /// Filled by hw_getnDefaultValue at the end of the constructor. The default fan getters index
    /// it up to entry 49, so it needs at least 50 entries before they are called.
    /// </summary>
    List<int> DefaultValue = new List<int>();
    /// <summary>
    /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill from the
    /// turbo ratio limits when the clock service returns no usable data.
    /// </summary>
    List<int> TurboRatio = new List<int>();
    /// <summary>
    /// Buffer passed by reference to GetBIOS and GetBIOSB, so both calls share its contents between
    /// invocations.
    /// </summary>
    List<string> slTemp = new List<string>();

    #region Constant
    /// <summary>
    /// Addresses for SMBus byte reads and writes. Each item pairs a _SLV member, the device
    /// address, with a _PORT member, the register. Several members share a value, which C# allows;
    /// the code only casts them to int.
    /// </summary>
    private enum DEVICE_SLAVE_ADDRESS : int
    {
      CLOCK_GEN = 0xD2,
      VOL1_SLV = 0xFF,
      VOL1_PORT = 0xFF,
      VOL2_SLV = 0xFF,
      VOL2_PORT = 0xFF,
      VOL3_SLV = 0xFF,
      VOL3_PORT = 0xFF,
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
      REFVOL5_SLV = 0x8A,
      REFVOL5_PORT = 0xFF,
      REFVOL6_SLV = 0xFF,
      REFVOL6_PORT = 0xFF,
      CPU_PHASE = 0x8A,
      POWER_METER = 0xB4,
      POWERGEN = 0x00,
      HW_MONITOR2 = 0x5C,
      HW_MONITOR3 = 0x5A,
    }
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
    private enum POWERCARD : int
    {
      V1 = 0x20,
      V2 = 0x21,
      V3 = 0x22
    }
    /// <summary>
    /// Warning limits on the same 1/100000 V scale as the tables, so Vol1_Upper 230000 is 2.3 V;
    /// FSB limits are plain base-clock values. IsWarningLevel and getWarningLevel compare table
    /// entries against the _Upper members.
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

    private const int VOLTAGE = 0;
    private const int OVERVOTAGE = 20000;
    /// <summary>
    /// Divisor that turns a table value into volts for display: 120000 / VOLT_UNIT prints as
    /// "1.2000".
    /// </summary>
    private const int VOLT_UNIT = 100000;
    private const int VOLT_STEP = 8;

    #endregion
    /// <summary>
    /// The order of steps matters. Services come first, then the objects built from them, then the
    /// tables in vt, then the VTT search that reads those tables, then the phase lists and the fan
    /// defaults. Methods called later assume all of these are filled.
    /// </summary>
    public MS7821_2(string _sMB)
    {
      sMB = _sMB;
      // Created before CPU and ddrtiming because both take it as an argument. The two
      // hardware-monitor addresses from DEVICE_SLAVE_ADDRESS are passed in with the other fixed
      // settings.
      Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "Z87", 0, 0, 1, 0, 0, (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);
      Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
      Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
      Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
      Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
      Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
      Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
      CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
      // SystemInfor can be called this early because its MB case returns a constant string and
      // reads no table.
      ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)Mainboard.SYSTEMINFOR.MB), 4, false);
      uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

      /*建立vt.XX表*/
      int j = 0;
      // The upper bound is exclusive, so SYSTEMINFOR indices 0 through Voltage7, the highest
      // buildTable case, are each passed to buildTable once. Parallel.For returns only after
      // every index has finished, so the tables are complete before the VTT search below.
      int c = (int)Mainboard.SYSTEMINFOR.Voltage7 + 1;
      Parallel.For(j, c,
        (System.Int32 i) =>
        {
          // Logs each index's SYSTEMINFOR name before building its table. The iterations run
          // concurrently, so the log lines can appear in a different order on each run.
          Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
          buildTable(i);
        }
      );
      int l = 0;

      // Searches SystemInfor indices 7 to 12 for a label containing "VTT". If none matches, vtt
      // and vttVol stay -1 and runGPMode skips its voltage step.
      for (l = 7; l <= 12; l++)
      {
        if (SystemInfor(l).ToUpper().IndexOf("VTT") > -1)
        {
          // getVol with bHWAction true stores the table index of the current reading in vtt
          // through pos1. If several labels match, the last one wins.
          getVol(l, ref vtt, true);
          vttVol = l;//index of VTT
        }
      }
      // apsconfig must be filled before checkCPUAutoPhase or setPhase1 pass it to uP1618. Calling
      // these builders again would append a second copy of the bytes.
      buildPhaseLimit();
      buildPhaseConfig();
      // Loaded last. It is read only by the default fan getters, which look up fixed positions in
      // it.
      Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
    }

    /// <summary>
    /// Builds the timing ranges in ddrtiming outside the constructor. GetTimingRange for
    /// TIMINGRANGE or TCRC expects this to have run first.
    /// </summary>
    public override void DelayLoading()
    {
      ddrtiming.BuildTimingRange();
    }

    #region Over voltage
    /// <summary>
    /// Stores identifiers that getMBID and getMBVER return unchanged. mbver defaults to 1.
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

    #region PWM signal
    List<byte> apslimit = new List<byte>();
    private void buildPhaseLimit()
    {
      apslimit.Add(0x4f);
      apslimit.Add(0x38);
      apslimit.Add(0x1f);
      apslimit.Add(0x08);
      apslimit.Add(0x04);
    }
    List<byte> apsconfig = new List<byte>();
    /// <summary>
    /// Three fixed bytes that checkCPUAutoPhase and setPhase1 hand to uP1618 together with the
    /// CPU_PHASE address.
    /// </summary>
    private void buildPhaseConfig()
    {
      apsconfig.Add(0x45);
      apsconfig.Add(0x23);
      apsconfig.Add(0x01);
    }
    #endregion

    #endregion

    #region Timing
    /// <summary>
    /// DDRTIMING here resolves to the nested enum at the end of this class, 25300000 and 25300001,
    /// not to the type of the ddrtiming field. Those two ids go to ddrtiming; every other timing id
    /// goes to Class_MSIDDRService.
    /// </summary>
    public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
    {
      if (Timing == (int)DDRTIMING.TIMINGRANGE || Timing == (int)DDRTIMING.TCRC)
        ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
      else
        Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
    }
    /// <summary>
    /// Returns ddrtiming's value for the timing and channel as text.
    /// </summary>
    public override string GetTimingValue(int Timing, int Channel = 0)
    {
      string ts = "";
      ts = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
      return ts;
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
    #endregion

    #region CPU裡面的一些Feature
    /// <summary>
    /// Reads a value from memory address 0xFED15E00. Bit 4 chooses the formula and the low four
    /// bits give the ratio, which is returned through ratio. For example, 0x07 has bit 4 clear, so
    /// the result is (7*2*13333+5)*blck/10000, which is 1866 for blck 100. With 0x18, bit 4 is set,
    /// so ratio is 8 and the result is 8*2*10000*blck/10000, which is 1600.
    /// </summary>
    public override float GetDRAMFrequency(ref double ratio, double blck)
    {
      int iph = 0, divider = 0x10, Multiplier_Mask = 0xf;

      iph = Class_PELRAVELCommService.readMemory(0xFED15E00);
      int RefClkRateP67_149 = (iph & divider) >> 4;
      iph &= Multiplier_Mask;
      ratio = iph;
      // The integer products are computed first and only then multiplied by blck, which is a
      // double. The cast to int then truncates the quotient.
      if (RefClkRateP67_149 == 0)
        iph = (int)((((iph * 2) * 13333) + 5) * blck / 10000);
      else
        iph = (int)((iph * 2) * 10000 * blck / 10000);
      return iph;
    }

    /// <summary>
    /// Uses the cached multiplier, which is refreshed only by getCPUMutilper(true), while
    /// getCPUClock always reads the clock service. Both factors are truncated to int first: clock
    /// 99.8 and ratio 35 give 99*35 = 3465.
    /// </summary>
    public override int getCPUCoreFreq()
    {
      int Frequency = (int)getCPUClock() * (int)getCPUMutilper();
      return Frequency;
    }

    /// <summary>
    /// Cache pattern used by the ratio getters. A call with bHWAction true asks Class_MSICPUService
    /// and stores the answer; a call without it returns whatever the last hardware call stored,
    /// starting at 0.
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
    /// Shares m_RingMutilper with getRingMutilper, so whichever of the two ran last with bHWAction
    /// true decides what both return from the cache.
    /// </summary>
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
    /// Writes 0x80000110 to MSR 0x150 and then reads the same MSR back. The read follows the write,
    /// and only the low 8 bits of the value read back are kept as the ratio.
    /// </summary>
    public override float getGTSetMutilper(bool bHWAction = false)
    {
      if (bHWAction)
      {
        const uint FIX_RATION_PACKAGE = 0x150;
        const uint MAX_RATIO_MASK = 0xFF;

        uint WDT = 0;
        Class_PELRAVELCommService.writeMSR((uint)FIX_RATION_PACKAGE, 0x00, 0x80000110);
        uint ret = Class_PELRAVELCommService.readMSR(FIX_RATION_PACKAGE, ref WDT);
        m_GTMutilper = ret & MAX_RATIO_MASK;
      }
      return m_GTMutilper;
    }

    /// <summary>
    /// The local variable hides the m_CPUMutilper field, so reading the default never changes the
    /// cached current ratio. The two methods below follow the same pattern.
    /// </summary>
    public override float getDefaultCPUMutilper()
    {
      float m_CPUMutilper = 0;
      Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref m_CPUMutilper);
      return m_CPUMutilper;
    }

    public override float getDefaultRingMutilper()
    {
      float m_RingMutilper = 0;
      Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref m_RingMutilper);
      return m_RingMutilper;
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
    /// Reads the stored "MailBoxData_CPURatio" default through GetDefaultValue into a local,
    /// leaving the cache untouched.
    /// </summary>
    public override float getDMailboxCPUMutilper()
    {
      float m_CPUMutilper = 0;
      Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref m_CPUMutilper);
      return m_CPUMutilper;
    }



    /// <summary>
    /// Refreshes m_CoreNo as a side effect. It appends one value per core, read under the keys
    /// "Core1Raiolimit", "Core2Raiolimit" and so on, and never clears value, so the caller should
    /// pass an empty list.
    /// </summary>
    public override void getDCPUlimit(ref List<float> value)
    {
      float m_CPUMutilper = 0;
      int CoreNo = 0, ThreadNo = 0;
      getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

      for (int Core = 0; Core < CoreNo; Core++)
      {
        Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", Core + 1), ref m_CPUMutilper);
        value.Add(m_CPUMutilper);
      }
    }

    /// <summary>
    /// Five per-fan RPM limits, indexed by fan id 0 to 4.
    /// </summary>
    List<int> FanLimit = new List<int>();

    /// <summary>
    /// Appends the five entries that getFanLimit and setFanLimit index. It must run before them,
    /// and each further call appends five more.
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
    /// The only place that sets m_CoreNo and m_ThreadNo. The core count is passed to several other
    /// CPU calls in this class.
    /// </summary>
    public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
    {
      Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
      m_CoreNo = CoreNo; m_ThreadNo = ThreadNo;
    }
    /// <summary>
    /// Relies on m_CoreNo, so it asks for 0 cores until getCPUCoreAndThreadNumber has run.
    /// </summary>
    public override List<int> getCoreTemperature()
    {
      return Class_MSICPUService.getCoreTemperature(m_CoreNo);
    }

    /// <summary>
    /// Passes m_CoreNo to getCPUMaxTurboRatio, which fills TurboRatioLimit. The maximum ratio comes
    /// back through CpuMulti; bIsP67 is not passed on.
    /// </summary>
    public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
    {
      int CpuMulti = 0;
      Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CpuMulti, ref TurboRatioLimit, bHWAction);
      return (uint)CpuMulti;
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
    /// Prefers the clock service's per-core ratios. If that list is empty or its first value is
    /// negative, the fallback below is built from the turbo ratio limits read from hardware.
    /// </summary>
    public override List<double> GetCurrentCoreRatio(int iCoreNo)
    {
      List<double> ratios = new List<double>();
      ratios = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
      // The fallback adds one turbo ratio limit per core while iCoreNo is above the entry's index.
      // TurboRatio therefore needs at least as many entries as the cores requested, up to eight,
      // or the indexer throws.
      if (ratios.Count == 0 || ratios[0] < 0)
      {
        ratios.Clear();
        TurboRatio.Clear(); getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
        if (iCoreNo > 0) ratios.Add(TurboRatio[0]);
        if (iCoreNo > 1) ratios.Add(TurboRatio[1]);
        if (iCoreNo > 2) ratios.Add(TurboRatio[2]);
        if (iCoreNo > 3) ratios.Add(TurboRatio[3]);
        if (iCoreNo > 4) ratios.Add(TurboRatio[4]);
        if (TurboRatio.Count > 5) ratios.Add(TurboRatio[5]);
        if (iCoreNo > 6) ratios.Add(TurboRatio[6]);
        if (iCoreNo > 7) ratios.Add(TurboRatio[7]);
      }
      return ratios;
    }

    /// <summary>
    /// Same fallback as GetCurrentCoreRatio, except that each entry is multiplied by the base
    /// clock. For example, ratio 39 at clock 100 gives 3900.
    /// </summary>
    public override List<double> GetCurrentCoreFrequency(int iCoreNo)
    {
      List<double> freqs = new List<double>();
      freqs = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
      if (freqs.Count == 0 || freqs[0] < 0)
      {
        freqs.Clear();
        TurboRatio.Clear(); getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
        // getCPUClock ignores its argument, so both the true and the false calls below read the
        // clock service.
        if (iCoreNo > 0) freqs.Add(TurboRatio[0] * getCPUClock(true));
        if (iCoreNo > 1) freqs.Add(TurboRatio[1] * getCPUClock(false));
        if (iCoreNo > 2) freqs.Add(TurboRatio[2] * getCPUClock(false));
        if (iCoreNo > 3) freqs.Add(TurboRatio[3] * getCPUClock(false));
        if (iCoreNo > 4) freqs.Add(TurboRatio[4] * getCPUClock(false));
        if (TurboRatio.Count > 5) freqs.Add(TurboRatio[5] * getCPUClock(false));
        if (iCoreNo > 6) freqs.Add(TurboRatio[6] * getCPUClock(false));
        if (iCoreNo > 7) freqs.Add(TurboRatio[7] * getCPUClock(false));
      }
      return freqs;
    }

    public override long checkOVSwitch()
    {
      #region isOverVoltage
      return 0;	//Not implemented.
      #endregion
    }

    public override long getVCoreVID()
    {
      #region getVol1VID
      return 0;//Not implemented
      #endregion
    }

    /// <summary>
    /// Reads mailbox item 0x10 for domain 0. A raw value of 0 becomes -1, which getVol matches to
    /// the "Auto" entry of vt.Vol2. Other raw values are clamped to the range 0x0333 to 0x0733
    /// before conversion.
    /// </summary>
    public override long getVCoreOffset()
    {
      #region getVol1Offset
      long ret = 0;
      int offset = 0;
      Class_MSICPUService.getMailBoxData(0x10, 0, ref offset);

      //Mask offset value
      ret = (offset == 0) ? -1 : (offset < 0x0333) ? 0x0333 : (offset > 0x0733) ? 0x0733 : offset;

      // Converts raw units of 1/1024 V to millivolts rounded to nearest. For example, 0x0400 =
      // 1024 gives 1.0, then (10000+5)/10 = 1000. The clamp limits 819 and 1843 give 800 and 1800.
      if (ret >= 0)
      {
        double dOffset = Convert.ToDouble(ret) / 1024.0000;
        ret = (int)(((dOffset * 10000) + 5) / 10);
      }
      // Multiplying by 100 moves millivolts onto the table scale: 1000 becomes 100000, or 1.0 V.
      // The -1 for an unset value is passed through unscaled.
      return (ret >= 0) ? ret * 100 : ret;
      #endregion
    }

    public override long getSVIDMaxVol()
    {
      return getSVIDOffset();
    }

    /// <summary>
    /// Reads mailbox item 0x12, clamps it at 0x0C28 from above and converts it like getVCoreOffset.
    /// For example, 0x0733 = 1843 gives 1800 mV, which becomes 180000, the Vol1 default. 0x0C28
    /// gives 303900.
    /// </summary>
    public override long getSVIDOffset()
    {
      #region getSVIDVol
      long ret = 0;
      int offset = 0;
      Class_MSICPUService.getMailBoxData(0x12, 0, ref offset);
      //Mask offset value
      ret = (offset < 0x04CD) ? 0x0733 : (offset > 0x0C28) ? 0x0C28 : offset;
      double dOffset = Convert.ToDouble(ret) / 1024.0000;
      ret = (int)(((dOffset * 10000) + 5) / 10);
      return ret * 100;
      #endregion
    }

    /// <summary>
    /// Same read, clamp and conversion as getVCoreOffset, but for mailbox domain 2. getVol matches
    /// the result against vt.Vol3.
    /// </summary>
    public override long getRingOffset()
    {
      #region getRingVol
      long ret = 0;
      int offset = 0;
      Class_MSICPUService.getMailBoxData(0x10, 2, ref offset);

      ret = (offset == 0) ? -1 : (offset < 0x0333) ? 0x0333 : (offset > 0x0733) ? 0x0733 : offset;
      if (ret >= 0)
      {
        double dOffset = Convert.ToDouble(ret) / 1024.0000;
        ret = (int)(((dOffset * 10000) + 5) / 10);
      }
      return (ret >= 0) ? ret * 100 : ret;
      #endregion
    }

    /// <summary>
    /// Same as getVCoreOffset for mailbox domain 1. getVol matches the result against vt.DDRRef5,
    /// which is labelled "GT Voltage".
    /// </summary>
    public override long getGTOffset()
    {
      #region getGTVol
      long ret = 0;
      int offset = 0;
      Class_MSICPUService.getMailBoxData(0x10, 1, ref offset);

      ret = (offset == 0) ? -1 : (offset < 0x0333) ? 0x0333 : (offset > 0x0733) ? 0x0733 : offset;
      if (ret >= 0)
      {
        double dOffset = Convert.ToDouble(ret) / 1024.0000;
        ret = (int)(((dOffset * 10000) + 5) / 10);
      }
      return (ret >= 0) ? ret * 100 : ret;
      #endregion
    }

    /// <summary>
    /// Reads an offset through getMailBoxOffsetData and converts it from 1/1024 V to the table
    /// scale. For example, raw 51 gives 0.0498 V, then (498.05+5)/10 = 50 mV, returned as 5000.
    /// setVolOffset turns 5000 back into 51.
    /// </summary>
    public override long getVolOffset(int Vol)
    {
      long ret = 0;
      int offset = 0;
      Class_MSICPUService.getMailBoxOffsetData(Vol, ref offset);
      ret = offset;
      if (ret >= 0)
      {
        double dOffset = Convert.ToDouble(ret) / 1024.0000;
        ret = (int)(((dOffset * 10000) + 5) / 10);
      }
      return ret * 100;
    }

    public override long checkCPUOVSwitch()
    {
      #region isCPUOverVoltage
      return 0; //Not implemented
      #endregion
    }
    #endregion

    #region 抓取溫度
    /// <summary>
    /// Temperature caches that getTemp returns when bHWAction is false, and updates only when it is
    /// true and the item's label is non-empty.
    /// </summary>
    int m_CPUTemp = 0, m_SYSTemp = 0, m_NBTemp = 0, m_MOSTemp1 = 0, m_MOSTemp2 = 0, m_MOSTemp3 = 0, m_MOSTemp4 = 0, m_MOSTemp5 = 0, m_MOSTemp6 = 0, m_MOSTemp7 = 0, m_MOSTemp8 = 0, m_MOSTemp9 = 0, m_MOSTemp10 = 0;
    /// <summary>
    /// 抓取MB溫度
    /// </summary>
    /// <param name="Temp">溫度項</param>
    /// <param name="bHWAction">是否讀取硬體</param>
    /// <returns>溫度</returns>
    public override int getTemp(int Temp, bool bHWAction = false)
    {
      int temp = 0;
      // Temp is a raw item number from 91 to 125. Any other value returns 0.
      switch (Temp)
        {
          // Stores Tjmax minus the value getCPUCoreTemp returns. Items 124 and 125 below return
          // those two values directly on every call, whatever bHWAction is.
          case 121:   //CPU
            if (bHWAction)
            {
            if (SystemInfor((int)121) != "")
               m_CPUTemp =Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
            }
            temp = m_CPUTemp;
              break;
          case 122:   //system
            if (bHWAction)
            {
            // Reads super I/O register 0x90. A result of 0xFF or more is ignored, so the previous
            // m_SYSTemp is kept.
            if (SystemInfor((int)122) != "")
               { int TSI0_TEMP_REG = 0x90;
                 temp = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)(TSI0_TEMP_REG));
                 m_SYSTemp= (temp < 0xFF)? temp : m_SYSTemp;
               }
            }
            temp = m_SYSTemp;
              break;
          case 123:   
            temp = 0;
            break;
          case 124:   //CPU Core
            temp = Class_MSICPUService.getCPUCoreTemp();
            break;
          case 125:   //CPU Core Max
            temp = Class_MSICPUService.getCPUCoreTempTjmax();
            break;
          // For the DrMOS items, a hardware request with a non-empty label stores a fixed number:
          // 0x14 for item 91, rising by 5 per item to 0x41 for item 100. No device is read.
          case 91://	DrMOS Temp 1
            if (bHWAction)
            {
              if (SystemInfor(91) != "") m_MOSTemp1 = 0x14;
            }
            temp = m_MOSTemp1;
            break;
          case 92:   //DrMOS Temp 2
            if (bHWAction)
            {
              if (SystemInfor(92) != "") m_MOSTemp2 = 0x19;
            }
            temp = m_MOSTemp2;
            break;
          case 93:   //DrMOS Temp 3
            if (bHWAction)
            {
              if (SystemInfor(93) != "") m_MOSTemp3 = 0x1E;
            }
            temp = m_MOSTemp3;
            break;
          case 94:   //DrMOS Temp 4
            if (bHWAction)
            {
              if (SystemInfor(94) != "") m_MOSTemp4 = 0x23;
            }
            temp = m_MOSTemp4;
            break;
          case 95:   //DrMOS Temp 5
            if (bHWAction)
            {
              if (SystemInfor(95) != "") m_MOSTemp5 = 0x28;
            }
            temp = m_MOSTemp5;
            break;
          case 96:   //DrMOS Temp 6
            if (bHWAction)
            {
              if (SystemInfor(96) != "") m_MOSTemp6 = 0x2D;
            }
            temp = m_MOSTemp6;
            break;
          case 97:   //DrMOS Temp 7
            if (bHWAction)
            {
              if (SystemInfor(97) != "") m_MOSTemp7 = 0x32;
            }
            temp = m_MOSTemp7;
            break;
          case 98:   //DrMOS Temp 8
            if (bHWAction)
            {
              if (SystemInfor(98) != "") m_MOSTemp8 = 0x37;
            }
            temp = m_MOSTemp8;
            break;
          case 99:   //DrMOS Temp 9
            if (bHWAction)
            {
              if (SystemInfor(99) != "") m_MOSTemp9 = 0x3C;
            }
            temp = m_MOSTemp9;
            break;
          case 100:  //DrMOS Temp 10
            if (bHWAction)
            {
              if (SystemInfor(100) != "") m_MOSTemp10 = 0x41;
            }
            temp = m_MOSTemp10;
            break;
        }
        return temp;
      }
    #endregion

    #region 抓取電壓選項個數&抓取電壓選項Value
    /// <summary>
    /// 抓取電壓選項個數&抓取電壓選項Value
    /// </summary>
    /// <param name="Vol">Case列舉值</param>
    /// <param name="csItem">抓取"電壓"表單</param>
    /// <returns>csItem.Count個數</returns>
    public override int getVolCount(int Vol, ref List<string> csItem)
    {
      // The list is cleared first, so each call replaces the previous contents. The return value
      // is iCount, which stays 0 for the PLLOverride, fan and phase cases even though those fill
      // csItem, so for them callers should use csItem.Count.
      csItem.Clear();
      int iCount = 0;
      string sw;
      switch (Vol)
      {
        // Entry j of csItem matches entry j of the table, so a selected list position can be
        // passed straight to setVol or compared with getVol's pos1.
        case (int)CMOS.GPUFrequency:
          iCount = vt.GPURatio.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0}", vt.GPURatio[j]);
            csItem.Insert(j, sw);
          }
          break;

        case (int)CMOS.PLLOverride:
          for (int j = 0; j < vt.PLLOverride.Count(); j++)
          {
            csItem.Insert(j, vt.PLLOverride[j]);
          }
          break;

        case (int)CMOS.RingRatio:
          iCount = vt.RingRatio.Count();
          for (int j = 0; j < iCount; j++)
          {
            if (vt.RingRatio[j] == -1)
              sw = "Auto";
            else
              sw = string.Format("{0:0.0}", vt.RingRatio[j]);
            csItem.Insert(j, sw);
          }
          break;

        case (int)CMOS.CPUMutilper:
          iCount = vt.Multiplier.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0}", vt.Multiplier[j]);
            csItem.Insert(j, sw);
          }
          break;

        case (int)CMOS.FSB:
          iCount = vt.FSB.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0}", vt.FSB[j]);
            csItem.Insert(j, sw);
          }
          break;

        case (int)CMOS.Voltage1:
          iCount = vt.Vol1.Count();
          for (int j = 0; j < iCount; j++)
          {
            // -1 in a table stands for the "Auto" entry, which is listed by name. Other values
            // print with four decimals, for example 120000 as "1.2000".
            if (vt.Vol1[j] == -1)
              sw = "Auto";
            else
              sw = string.Format("{0:0.0000}", (double)vt.Vol1[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;

        case (int)CMOS.Voltage2:
          iCount = vt.Vol2.Count();
          for (int j = 0; j < iCount; j++)
          {
            if (vt.Vol2[j] == -1)
              sw = "Auto";
            else
              sw = string.Format("{0:0.0000}", (double)vt.Vol2[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;
        case (int)CMOS.Voltage3:
          iCount = vt.Vol3.Count();
          for (int j = 0; j < iCount; j++)
          {
            if (vt.Vol3[j] == -1)
              sw = "Auto";
            else
              sw = string.Format("{0:0.0000}", (double)vt.Vol3[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;

        case (int)CMOS.Voltage4:
          iCount = vt.Vol4.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0000}", (double)vt.Vol4[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;
        case (int)CMOS.Voltage5:
          iCount = vt.Vol5.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0000}", (double)vt.Vol5[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;

        case (int)CMOS.Voltage6:
          iCount = vt.Vol6.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0000}", (double)vt.Vol6[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;
        case (int)CMOS.DDRRef:
        case (int)CMOS.DDRRef2:
        case (int)CMOS.DDRRef3:
        case (int)CMOS.DDRRef4:
        case (int)CMOS.DDRRef6:
          // Five DDRRef items share the single vt.DDRRef table. setVol writes each one to its own
          // SMBus device, but the indices are interchangeable.
          iCount = vt.DDRRef.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0000}", (double)vt.DDRRef[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;
        case (int)CMOS.DDRRef5:
          iCount = vt.DDRRef5.Count();
          for (int j = 0; j < iCount; j++)
          {
            if (vt.DDRRef5[j] == -1)
              sw = "Auto";
            else
              sw = string.Format("{0:0.0000}", (double)vt.DDRRef5[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;
        case (int)CMOS.VolOffset1:
        case (int)CMOS.VolOffset2:
        case (int)CMOS.VolOffset3:
        case (int)CMOS.VolOffset4:
        case (int)CMOS.VolOffset5:
        case (int)CMOS.VolOffset6:
          // Every offset item is listed from vt.VolOffset1. The other five offset tables are built
          // with the same 991 values, so the indices match.
          iCount = vt.VolOffset1.Count();
          for (int j = 0; j < iCount; j++)
          {
            sw = string.Format("{0:0.0000}", (double)vt.VolOffset1[j] / VOLT_UNIT);
            csItem.Insert(j, sw);
          }
          break;
        // FanThreshold, the phase items and the fan speed items list fixed strings, not voltages.
        case (int)CMOS.FanThreshold:
          for (int j = 0; j < csFanThreshold.Count(); j++)
            csItem.Insert(j, csFanThreshold[j]);
          break;
        case (int)CMOS.Phase1:
          for (int j = 0; j < csPhase1.Count(); j++)
            csItem.Insert(j, csPhase1[j]);
          break;
        case (int)CMOS.Phase2:
        case (int)CMOS.Phase3:
        case (int)CMOS.Phase4:
        case (int)CMOS.Phase5:
        case (int)CMOS.Phase6:
          for (int j = 0; j < csPhase2To6.Count(); j++)
            csItem.Insert(j, csPhase2To6[j]);
          break;
        case (int)CMOS.FanSpeed1:
        case (int)CMOS.FanSpeed2:
        case (int)CMOS.FanSpeed3:
        case (int)CMOS.FanSpeed4:
        case (int)CMOS.FanSpeed5:
        case (int)CMOS.FanSpeed6:
          for (int j = 0; j < csFanCtl.Count(); j++)
            csItem.Insert(j, csFanCtl[j]);
          break;
        default:
          break;
      }
      return iCount;
    }
    #endregion

    #region Clock相關
    /// <summary>
    /// bHWAction is ignored, so every call reads the clock service. Callers passing false still
    /// trigger a read.
    /// </summary>
    public override double getCPUClock(bool bHWAction = false)
    {
      double Clock = 0.0;

      // 列在第一個讀的速度，很重要，設定頻率的Function使用
      Clock = Class_PELRAVELClockService.GetClockValue();

      return Clock;
    }

    public override bool setCPUClock(Double fsb, string blck = "")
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
    /// Uses m_CoreNo, so getCPUCoreAndThreadNumber has to have run first. setCPUlimit below has the
    /// same requirement.
    /// </summary>
    public override void setCoreCPUMutilper(List<float> ratio)
    {
      Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
    }

    /// <summary>
    /// Writes 0x80000010 to MSR 0x150 and reads the reply. It then writes the reply with its low
    /// byte cleared back as the second argument of a 0x80000011 write, so the upper 24 bits are
    /// kept.
    /// </summary>
    public override void setCPUMutilperMailbox(float value)
    {
      const uint FIX_RATION_PACKAGE = 0x150;

      uint MaxRatio = 0;
      uint WDT = 0;
      Class_PELRAVELCommService.writeMSR((uint)FIX_RATION_PACKAGE, 0x00, 0x80000010);
      uint ret = Class_PELRAVELCommService.readMSR((uint)FIX_RATION_PACKAGE, ref WDT);
      MaxRatio = ret & (uint)0xffffff00;
      Class_PELRAVELCommService.writeMSR((uint)FIX_RATION_PACKAGE, MaxRatio, 0x80000011);
    }

    public override void setCPUlimit(List<int> CurrentCoreRatio)
    {
      Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
    }

    #endregion

    #region 顯示與更改 fan的Value
    /// <summary>
    /// Fan speed caches returned by the fan getters. They hold the last accepted reading.
    /// </summary>
    int m_CPUFan = 0, m_CPUFan2 = 0, m_SYSFan1 = 0, m_SYSFan2 = 0, m_SYSFan3 = 0, m_SYSFan4 = 0, m_SYSFan5 = 0;

    /// <summary>
    /// 抓取fan1的轉速
    /// </summary>
    /// <returns>RPM值</returns>
    public override int getCPUFan(bool bHWAction = false)
    {
      // While a fan write is in progress, bsetFanControl makes this getter skip the hardware and
      // return its cache. The same guard appears in the next four getters, each reading its own
      // speed register (0xc0, 0xc6, 0xc4, 0xc8).
      if (!bsetFanControl)
      {
        int iTemp = 0;
        if (bHWAction)
        {
          if (SystemInfor((int)53) != "")
          {
            iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
            // 機板 fan 沒插 fan 會浮動 100轉
            // 所以大於 17000 時，不顯示
            if (iTemp < 0x4444)
              m_CPUFan = iTemp;
          }
        }
      }
      return m_CPUFan;
    }

    /// <summary>
    /// 抓取fan2的轉速
    /// </summary>
    /// <returns>RPM值</returns>
    public override int getCPUFan2(bool bHWAction = false)
    {
      if (!bsetFanControl)
      {
        int iTemp = 0;
        if (bHWAction)
        {
          if (SystemInfor((int)54) != "")
          {
            iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            // 機板 fan 沒插 fan 會浮動 100轉
            // 所以大於 17000 時，不顯示
            if (iTemp < 0x4444)
              m_CPUFan2 = iTemp;
          }
        }
      }
      return m_CPUFan2;
    }

    /// <summary>
    /// 抓取fan3的轉速
    /// </summary>
    /// <returns>RPM值</returns>
    public override int getSYSFan1(bool bHWAction = false)
    {
      if (!bsetFanControl)
      {
        int iTemp = 0;
        if (bHWAction)
        {
          if (SystemInfor((int)55) != "")
          {
            iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
            // 機板 fan 沒插 fan 會浮動 100轉
            // 所以大於 17000 時，不顯示
            if (iTemp < 0x4444)
              m_SYSFan1 = iTemp;
          }
        }
      }
      return m_SYSFan1;
    }

    /// <summary>
    /// 抓取fan4的轉速
    /// </summary>
    /// <returns>RPM值</returns>
    public override int getSYSFan2(bool bHWAction = false)
    {
      if (!bsetFanControl)
      {
        int iTemp = 0;
        if (bHWAction)
        {
          if (SystemInfor((int)56) != "")
          {
            iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
            // 機板 fan 沒插 fan 會浮動 100轉
            // 所以大於 17000 時，不顯示
            if (iTemp < 0x4444)
              m_SYSFan2 = iTemp;
          }
        }
      }
      return m_SYSFan2;
    }

    /// <summary>
    /// 抓取fan5的轉速
    /// </summary>
    /// <returns>RPM值</returns>
    public override int getSYSFan3(bool bHWAction = false)
    {
      if (!bsetFanControl)
      {
        int iTemp = 0;
        if (bHWAction)
        {
          if (SystemInfor((int)57) != "")
          {
            iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
            // 機板 fan 沒插 fan 會浮動 100轉
            // 所以大於 17000 時，不顯示
            if (iTemp < 0x4444)
              m_SYSFan3 = iTemp;
          }
        }
      }
      return m_SYSFan3;
    }

    /// <summary>
    /// Unlike the getters above, this one reads even while bsetFanControl is set. It filters on
    /// return: a cached value above 0x4444 is reported as 0 but kept in m_SYSFan4.
    /// </summary>
    public override int getSYSFan4(bool bHWAction = false)
    {
      if (bHWAction)
      {
        if (SystemInfor((int)58) != "")
          m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
      }
      return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
    }

    /// <summary>
    /// Always stores and returns 0.
    /// </summary>
    public override int getSYSFan5(bool bHWAction = false)
    {
      return m_SYSFan5 = 0;
    }

    /// <summary>
    /// Caches for the HWVOL items in getVol. They hold raw super I/O readings, doubled for HWVOL2
    /// and HWVOL5.
    /// </summary>
    float m_HWVol1 = 0, m_HWVol2 = 0, m_HWVol3 = 0, m_HWVol4 = 0, m_HWVol5 = 0, m_HWVol6 = 0, m_HWVol7 = 0;
    /// <summary>
    /// 抓取Vol1-6的值
    /// </summary>
    /// <param name="Vol">Case列舉值</param>
    /// <returns>電壓值</returns>
    public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
    {
      float returnVol = 0;
      // pos1 is reset first, so a call without bHWAction, or with an empty label, reports index 0.
      pos1 = 0;

      byte resultVT4, resultVT5, resultVT6;//臨時值
      resultVT4 = 0; resultVT5 = 0; resultVT6 = 0;

      switch (Vol)
      {
        // Reads the GPU ratio from memory address 0xFED15949 and multiplies it by half the base
        // clock, using 100 when the clock reads 0. For example, ratio 25 at clock 100 stores
        // 25*50*100000, and the final division returns 1250.
        case (int)CMOS.GPUFrequency2:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.GPUFrequency2) != "")
            {
              int GPURatio = Class_PELRAVELCommService.readMemory(0xFED15949);
              // Both getCPUClock calls read the clock service, so the value tested for 0 and the
              // value used can come from separate reads.
              double decimation = (getCPUClock(true) == 0 ? 100 : getCPUClock(false)) / 2; //Base Clock default 100Mhz
              m_GPUFrequency = GPURatio * (float)decimation * 100000f;
            }
          }
          returnVol = m_GPUFrequency;
          break;
        case (int)CMOS.GPUFrequency:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.GPUFrequency2) != "")
            {
              int GPUValue = Class_PELRAVELCommService.readMemory(0xFED15949);
              // The GPU item reports a position only. IndexOf gives -1 when the ratio read is not
              // in vt.GPURatio, and the returned float is that index divided by 100000.
              int i = vt.GPURatio.IndexOf(GPUValue);

              pos1 = i;
            }
          }
          returnVol = pos1;
          break;
        case (int)CMOS.RingRatio:
          if (bHWAction)
          {
            /*Activate FSB Ratio*/
            if (SystemInfor((int)CMOS.RingRatio) != "")
            {
              float ratio = getRingsetMutilper(true);
              // A ring ratio of 0 or 80 is mapped to -1, the value getVolCount lists as "Auto",
              // before the table search.
              float ratio2 = ((ratio == 0 || ratio == 80)) ? -1 : ratio;
              pos1 = vt.RingRatio.IndexOf(ratio2);
            }
          }
          returnVol = pos1;
          break;

        case (int)CMOS.Voltage1:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.Voltage1) != "")
            {
              // Voltage1 is read from the mailbox through getSVIDOffset. The cache is then
              // replaced by the nearest table entry, so the returned value is always one of the
              // listed choices.
              m_Vol1 = getSVIDOffset();

              // OrderBy is stable, so if two entries are equally close the earlier, lower one
              // wins. For example, reading 180050 lies 50 from both 180000 and 180100, so index
              // 600 (180000) is chosen. The list must be non-empty; it is built under the same
              // SystemInfor check.
              pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
              if (pos1 >= 0 && pos1 < (vt.Vol1.Count)) m_Vol1 = vt.Vol1[pos1];
            }
          }
          returnVol = m_Vol1;
          break;

        case (int)CMOS.Voltage2:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.Voltage2) != "")
            {
              // getVCoreVID adds 0, so this is the core offset voltage. An unset offset gives -1,
              // which matches the "Auto" entry at index 0 with distance 0.
              m_Vol2 = getVCoreVID() + getVCoreOffset();

              pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
              if (pos1 >= 0 && pos1 < (vt.Vol2.Count)) m_Vol2 = vt.Vol2[pos1];
            }
          }
          returnVol = m_Vol2;
          break;

        case (int)CMOS.Voltage3:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.Voltage3) != "")
            {
              m_Vol3 = getRingOffset();

              pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
              if (pos1 >= 0 && pos1 < (vt.Vol3.Count)) m_Vol3 = vt.Vol3[pos1];
            }
          }
          returnVol = m_Vol3;
          break;

        case (int)CMOS.Voltage4:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.Voltage4) != "")
            {
              // The SMBus byte is looked up in the ToSMBVal list, and the entry at the same index
              // of the voltage table becomes the cache. For example, reading 0x05 gives index 5
              // and 110000, shown as 1.1 V.
              resultVT4 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
              // A reading of 0x40 is treated as 0x00, so it maps to the first Vol4 entry, 105000.
              if (resultVT4 == 0x40) resultVT4 = 0x00;
              // If the byte is not in the list, pos1 is -1 and the cache keeps its previous value.
              pos1 = vt.Vol4ToSMBVal.IndexOf(resultVT4);
              if (pos1 >= 0 && pos1 < (vt.Vol4.Count())) m_Vol4 = vt.Vol4[pos1];
            }
          }
          returnVol = m_Vol4;
          break;
        case (int)CMOS.Voltage5:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.Voltage5) != "")
            {
              resultVT5 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
              if (resultVT5 == 0x40) resultVT5 = 0x00;
              pos1 = vt.Vol5ToSMBVal.IndexOf(resultVT5);
              if (pos1 >= 0 && pos1 < (vt.Vol5.Count())) m_Vol5 = vt.Vol5[pos1];
            }
          }
          returnVol = m_Vol5;
          break;

        case (int)CMOS.Voltage6:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.Voltage6) != "")
            {
              // Vol6ToSMBVal starts with 0x50 counting down to 0x41. For example, reading 0x45
              // gives index 11, and Vol6[11] is 30000 + 11*7500 = 112500.
              resultVT6 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
              if (resultVT6 == 0x40) resultVT6 = 0x00;
              pos1 = vt.Vol6ToSMBVal.IndexOf(resultVT6);
              if (pos1 >= 0 && pos1 < (vt.Vol6.Count())) m_Vol6 = vt.Vol6[pos1];
            }
          }
          returnVol = m_Vol6;
          break;

        case (int)CMOS.DDRRef:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.DDRRef) != "")
            {
              // vt.DDRRefToSMBVal starts at 0x3F counting down. For example, reading 0x10 gives
              // index 47, and DDRRef[47] is 43500 + 47*500 = 67000.
              resultVT6 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
              if (resultVT6 == 0x40) resultVT6 = 0x00;
              pos1 = vt.DDRRefToSMBVal.IndexOf(resultVT6);
              if (pos1 >= 0 && pos1 < (vt.DDRRef.Count())) m_RefVol1 = vt.DDRRef[pos1];
            }
          }
          returnVol = m_RefVol1;
          break;

        case (int)CMOS.DDRRef2:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.DDRRef2) != "")
            {
              resultVT6 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
              if (resultVT6 == 0x40) resultVT6 = 0x00;
              pos1 = vt.DDRRefToSMBVal.IndexOf(resultVT6);
              if (pos1 >= 0 && pos1 < (vt.DDRRef.Count())) m_RefVol2 = vt.DDRRef[pos1];
            }
          }
          returnVol = m_RefVol2;
          break;

        case (int)CMOS.DDRRef3:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.DDRRef3) != "")
            {
              resultVT6 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
              if (resultVT6 == 0x40) resultVT6 = 0x00;
              pos1 = vt.DDRRefToSMBVal.IndexOf(resultVT6);
              if (pos1 >= 0 && pos1 < (vt.DDRRef.Count())) m_RefVol3 = vt.DDRRef[pos1];
            }
          }
          returnVol = m_RefVol3;
          break;

        case (int)CMOS.DDRRef4:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.DDRRef4) != "")
            {
              resultVT6 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
              if (resultVT6 == 0x40) resultVT6 = 0x00;
              pos1 = vt.DDRRefToSMBVal.IndexOf(resultVT6);
              if (pos1 >= 0 && pos1 < (vt.DDRRef.Count())) m_RefVol4 = vt.DDRRef[pos1];
            }
          }
          returnVol = m_RefVol4;
          break;

        case (int)CMOS.DDRRef5:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.DDRRef5) != "")
            {
              // The GT voltage comes from the mailbox through getGTOffset and is snapped to the
              // nearest vt.DDRRef5 entry, as Voltage1 is.
              m_RefVol5 = getGTOffset();
              pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
              if (pos1 >= 0 && pos1 < (vt.DDRRef5.Count)) m_RefVol5 = vt.DDRRef5[pos1];
            }
          }
          returnVol = m_RefVol5;
          break;

        case (int)CMOS.DDRRef6:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.DDRRef6) != "")
            {
              resultVT6 = System.Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
              if (resultVT6 == 0x40) resultVT6 = 0x00;
              pos1 = vt.DDRRefToSMBVal.IndexOf(resultVT6);
              if (pos1 >= 0 && pos1 < (vt.DDRRef.Count())) m_RefVol6 = vt.DDRRef[pos1];
            }
          }
          returnVol = m_RefVol6;
          break;
        case (int)CMOS.VolOffset1:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.VolOffset1) != "")
            {
              // Offset items map to mailbox domains as 1→0, 2→2, 3→1, 4→3, 5→4 and 6→5, the same
              // mapping setVol uses. IndexOf needs an exact match, so a reading that is not a
              // multiple of 500 gives pos1 -1, while the returned value still carries the reading.
              m_VolOffset1 = getVolOffset(0x00);
              pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
            }
          }
          returnVol = m_VolOffset1;
          break;
        case (int)CMOS.VolOffset2:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.VolOffset2) != "")
            {
              m_VolOffset2 = getVolOffset(0x02);
              pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
            }
          }
          returnVol = m_VolOffset2;
          break;
        case (int)CMOS.VolOffset3:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.VolOffset3) != "")
            {
              m_VolOffset3 = getVolOffset(0x01);
              pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
            }
          }
          returnVol = m_VolOffset3;
          break;
        case (int)CMOS.VolOffset4:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.VolOffset4) != "")
            {
              m_VolOffset4 = getVolOffset(0x03);
              pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
            }
          }
          returnVol = m_VolOffset4;
          break;
        case (int)CMOS.VolOffset5:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.VolOffset5) != "")
            {
              m_VolOffset5 = getVolOffset(0x04);
              pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
            }
          }
          returnVol = m_VolOffset5;
          break;
        case (int)CMOS.VolOffset6:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.VolOffset6) != "")
            {
              m_VolOffset6 = getVolOffset(0x05);
              pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
            }
          }
          returnVol = m_VolOffset6;
          break;
        case (int)CMOS.HWVOL1:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.HWVOL1) != "")
            {
              // HWVOL items return the super I/O reading times 100, and the final division makes
              // that the reading divided by 1000, the same scale getCPUSensorVolt uses.
              m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x8B) ;
            }
          }
          returnVol = m_HWVol1*100;
          break;
        case (int)CMOS.HWVOL2:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.HWVOL2) != "")
            {
              int iTemp = 0;
              // Retries until the reading is above zero, at most seven times. The count check runs
              // after each read and breaks once iTemp reaches 6, and the last reading is kept even
              // if it is still zero or negative.
              do
              {
                // This input is read doubled, as HWVOL5 is, matching the factor 2 in
                // getCPUSensorVolt for register 0x80.
                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x8D) * 2;
                if (iTemp > 5)
                  break;
                iTemp++;
              }
              while (m_HWVol2 <= 0);
            }
          }
          returnVol = m_HWVol2 * 100;
          break;
        case (int)CMOS.HWVOL3:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.HWVOL3) != "")
            {
              int iTemp = 0;
              do
              {
                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x8C);
                if (iTemp > 5)
                  break;
                iTemp++;
              }
              while (m_HWVol3 <= 0);
            }
          }
          returnVol = m_HWVol3 * 100;
          break;
        case (int)CMOS.HWVOL4:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.HWVOL4) != "")
            {
              int iTemp = 0;
              do
              {
                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x85);
                if (iTemp > 5)
                  break;
                iTemp++;
              }
              while (m_HWVol4 <= 0);
            }
          }
          returnVol = m_HWVol4 * 100;
          break;
        case (int)CMOS.HWVOL5:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.HWVOL5) != "")
            {
              int iTemp = 0;
              do
              {
                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x80) * 2;
                if (iTemp > 5)
                  break;
                iTemp++;
              }
              while (m_HWVol5 <= 0);
            }
          }
          returnVol = m_HWVol5 * 100;
          break;
        case (int)CMOS.HWVOL6:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.HWVOL6) != "")
            {
              int iTemp = 0;
              do
              {
                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x8E);
                if (iTemp > 5)
                  break;
                iTemp++;
              }
              while (m_HWVol6 <= 0);
            }
          }
          returnVol = m_HWVol6 * 100;
          break;
        case (int)CMOS.HWVOL7:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.HWVOL7) != "")
            {
              int iTemp = 0;
              do
              {
                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)0x86);
                if (iTemp > 5)
                  break;
                iTemp++;
              }
              while (m_HWVol7 <= 0);
            }
          }
          returnVol = m_HWVol7 * 100;
          break;
      }
      // Converts every case from 1/100000 V to volts. For example, m_Vol1 180000 returns 1.8.
      return returnVol / 100000;
    }
    #endregion

    #region getVolDefault
    /// <summary>
    /// 抓取BIOS中初始值
    /// </summary>
    /// <param name="Vol"></param>
    /// <returns></returns>
    public override double getVolDefault(int Vol)
    {
      // Returns the table index of the default setting, not a voltage. -1 is returned for items
      // without a case, or when the default value is missing from the table.
      double returnVal = -1;
      switch (Vol)
      {
        // A default ring ratio of 0 or 80 gives index 0. Any other value is looked up in
        // vt.RingRatio.
        case (int)CMOS.RingRatio:
          float iRing = 0;
          iRing = getDefaultRingMutilper();
          if ((int)iRing == 0 || (int)iRing == 80)
          {
            returnVal = 0;
          }
          else
            returnVal = vt.RingRatio.IndexOf((int)iRing);

          break;

        case (int)CMOS.CPUMutilper:
          int iCPU, idefaultCPU;
          iCPU = 0;
          idefaultCPU = 0;
          // The default CPU ratio is the first value from getCPUMaxMinNonTurboRatio, located in
          // vt.Multiplier.
          Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iCPU, ref idefaultCPU);
          returnVal = vt.Multiplier.IndexOf(iCPU);
          break;

        case (int)CMOS.GPUFrequency:
          if (SystemInfor((int)CMOS.GPUFrequency2) != "")
          {
            int itemp;
            // The default GPU ratio is read from memory address 0xFED15998, which differs from the
            // address getVol reads for the current ratio.
            itemp = Class_PELRAVELCommService.readMemory(0xFED15998);

            returnVal = Convert.ToInt32(vt.GPURatio.IndexOf((int)itemp));
          }
          break;

        case (int)CMOS.Voltage1:
          // vt.Vol1 has no "Auto" entry, so this looks up 180000, which is index
          // (180000-120000)/100 = 600. rVol1 switches to -1 only if the table starts with a
          // negative value.
          long rVol1 = 180000;
          if (vt.Vol1[0] < 0) rVol1 = -1;

          returnVal = vt.Vol1.IndexOf(rVol1);
          break;

        case (int)CMOS.Voltage2:
          // vt.Vol2 starts with -1, so rVol2 becomes -1 and the default is index 0, "Auto".
          // Voltage3 and DDRRef5 below behave the same.
          long rVol2 = 120000;
          if (vt.Vol2[0] < 0) rVol2 = -1;
          returnVal = vt.Vol2.IndexOf(rVol2);
          break;

        case (int)CMOS.Voltage3:
          long rVol3 = 120000;
          if (vt.Vol3[0] < 0) rVol3 = -1;

          returnVal = vt.Vol3.IndexOf(rVol3);
          break;

        case (int)CMOS.Voltage4:
          // SMB code 0 is the first Vol4 and Vol5 entry, so their defaults are index 0. For Vol6,
          // code 0 follows the sixteen codes 0x50 to 0x41, giving index 16, 150000.
          returnVal = vt.Vol4ToSMBVal.IndexOf(0);
          break;

        case (int)CMOS.Voltage5:
          returnVal = vt.Vol5ToSMBVal.IndexOf(0);
          break;

        case (int)CMOS.Voltage6:
          returnVal = vt.Vol6ToSMBVal.IndexOf(0);
          break;
        case (int)CMOS.DDRRef:
        case (int)CMOS.DDRRef2:
        case (int)CMOS.DDRRef3:
        case (int)CMOS.DDRRef4:
        case (int)CMOS.DDRRef6:
          // Code 0 in vt.DDRRefToSMBVal sits at index 63, which is 75000.
          returnVal = vt.DDRRefToSMBVal.IndexOf(0);
          break;
        case (int)CMOS.DDRRef5:
          long rRef5 = 100000;
          if (vt.DDRRef5[0] < 0) rRef5 = -1;

          returnVal = vt.DDRRef5.IndexOf(rRef5);
          break;
        case (int)CMOS.VolOffset1:
        case (int)CMOS.VolOffset2:
        case (int)CMOS.VolOffset3:
        case (int)CMOS.VolOffset4:
        case (int)CMOS.VolOffset5:
        case (int)CMOS.VolOffset6:
          // Offset defaults are index 0, a zero offset. All six offset tables are identical, so
          // vt.VolOffset2 serves for all of them.
          returnVal = vt.VolOffset2.IndexOf(0);
          break;
      }
      return returnVal;
    }
    #endregion

    #region Warning Color
    /// <summary>
    /// Returns true when the entry at pos is at or above the item's _Upper threshold. pos must be a
    /// valid index in that table. "Auto" entries (-1) never warn.
    /// </summary>
    public override bool IsWarningLevel(int pos, int Vtype)
    {
      bool bWarn = false;
      switch (Vtype)
      {
        case (int)CMOS.FSB:
          // Only FSB also checks a lower limit: values outside 97 to 103 warn.
          if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
            bWarn = true;
          break;

        case (int)CMOS.Voltage1:
          // For example, pos 1100 in vt.Vol1 is 230000, equal to Vol1_Upper, so it warns. pos 1099
          // (229900) does not.
          if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
            bWarn = true;
          break;

        case (int)CMOS.Voltage2:
          if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
            bWarn = true;
          break;

        case (int)CMOS.Voltage3:
          if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
            bWarn = true;
          break;

        case (int)CMOS.Voltage4:
          if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
            bWarn = true;
          break;

        case (int)CMOS.Voltage5:
          if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
            bWarn = true;
          break;

        case (int)CMOS.Voltage6:
          if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
            bWarn = true;
          break;

        case (int)CMOS.DDRRef:
        case (int)CMOS.DDRRef2:
        case (int)CMOS.DDRRef3:
        case (int)CMOS.DDRRef4:
          if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
            bWarn = true;
          break;

        case (int)CMOS.DDRRef5:
          if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
            bWarn = true;
          break;
        case (int)CMOS.DDRRef6:
          // DDRRef6 never warns.
          bWarn = false;
          break;
        case (int)CMOS.VolOffset1:
        // Offsets 1 and 2 are checked against VolOffset2_Upper 5000, which is index 10. Offsets 4
        // to 6 use VolOffset4_Upper 20000, which is index 40.
        case (int)CMOS.VolOffset2:
          if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
            bWarn = true;
          break;
        case (int)CMOS.VolOffset3:
          if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
            bWarn = true;
          break;
        case (int)CMOS.VolOffset4:
        case (int)CMOS.VolOffset5:
        case (int)CMOS.VolOffset6:
          if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
            bWarn = true;
          break;
      }
      return bWarn;
    }
    #endregion

    #region Auto focus
    /// <summary>
    /// Sets maxIndex to the table entry nearest the _Upper threshold, which is the first index that
    /// IsWarningLevel flags when the threshold is itself an entry. minIndex is 0 for every voltage
    /// item.
    /// </summary>
    public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
    {
      switch (Vtype)
      {
        case (int)CMOS.FSB:
          // 97 and 103 are the FSB limits. When one is missing from vt.FSB, the ends of the table
          // are used instead.
          minIndex = ((vt.FSB.IndexOf(97)) > -1) ? vt.FSB.IndexOf(97) : 0;
          maxIndex = ((vt.FSB.IndexOf(103)) > -1) ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
          break;

        case (int)CMOS.Voltage1:
          {
            bool bHeaderUIEnable = true;
            // The nearest entry is taken from the table itself, so IndexOf finds it. For Vol1 the
            // threshold 230000 is an exact entry at index 1100.
            int warningPos = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
            if ((vt.Vol1.IndexOf(warningPos)) > -1) maxIndex = vt.Vol1.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.Voltage2:
          {
            bool bHeaderUIEnable = true;
            // 130000 in vt.Vol2 is index (130000-80000)/100 + 1 = 501. The +1 accounts for the
            // leading "Auto" entry.
            int warningPos = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
            if ((vt.Vol2.IndexOf(warningPos)) > -1) maxIndex = vt.Vol2.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.Voltage3:
          {
            bool bHeaderUIEnable = true;
            int warningPos = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
            if ((vt.Vol3.IndexOf(warningPos)) > -1) maxIndex = vt.Vol3.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.Voltage4:
          {
            bool bHeaderUIEnable = true;
            // Vol4 runs from 105000 in steps of 1000, so 130000 is index 25.
            int warningPos = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
            if ((vt.Vol4.IndexOf(warningPos)) > -1) maxIndex = vt.Vol4.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.Voltage5:
          {
            bool bHeaderUIEnable = true;
            int warningPos = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
            if ((vt.Vol5.IndexOf(warningPos)) > -1) maxIndex = vt.Vol5.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.Voltage6:
          {
            bool bHeaderUIEnable = true;
            // 180000 falls in Vol6's second segment at code 20, after the sixteen first-segment
            // entries, so it is index 36.
            int warningPos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
            if ((vt.Vol6.IndexOf(warningPos)) > -1) maxIndex = vt.Vol6.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.DDRRef:
        case (int)CMOS.DDRRef2:
        case (int)CMOS.DDRRef3:
        case (int)CMOS.DDRRef4:
          {
            bool bHeaderUIEnable = true;
            // 80000 is the second entry of the upper DDRRef segment, so it is index 65.
            int warningPos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
            if ((vt.DDRRef.IndexOf(warningPos)) > -1) maxIndex = vt.DDRRef.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.DDRRef5:
          {
            bool bHeaderUIEnable = true;
            // 120000 in vt.DDRRef5 is index 401, by the same layout as vt.Vol2.
            int warningPos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
            if ((vt.DDRRef5.IndexOf(warningPos)) > -1) maxIndex = vt.DDRRef5.IndexOf(warningPos); else maxIndex = 0;
            bHeaderUIEnable = false;
            minIndex = 0;
          }
          break;

        case (int)CMOS.VolOffset1:
        case (int)CMOS.VolOffset2:
          {
            bool bHeaderUIEnable = true;
            // 5000 in 500 steps is index 10. When not found, the last index is used instead of 0.
            int warningPos = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
            if ((vt.VolOffset1.IndexOf(warningPos)) > -1) maxIndex = vt.VolOffset1.IndexOf(warningPos); else maxIndex = vt.VolOffset1.Count - 1;
            bHeaderUIEnable = false;
            minIndex = 0;
            break;
          }
        case (int)CMOS.VolOffset3:
          {
            bool bHeaderUIEnable = true;
            // 10000 is index 20.
            int warningPos = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
            if ((vt.VolOffset3.IndexOf(warningPos)) > -1) maxIndex = vt.VolOffset3.IndexOf(warningPos); else maxIndex = vt.VolOffset3.Count - 1;
            bHeaderUIEnable = false;
            minIndex = 0;
            break;
          }
        case (int)CMOS.VolOffset4:
        case (int)CMOS.VolOffset5:
        case (int)CMOS.VolOffset6:
          {
            bool bHeaderUIEnable = true;
            // 20000 is index 40.
            int warningPos = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
            if ((vt.VolOffset4.IndexOf(warningPos)) > -1) maxIndex = vt.VolOffset4.IndexOf(warningPos); else maxIndex = vt.VolOffset4.Count - 1;
            bHeaderUIEnable = false;
            minIndex = 0;
            break;
          }
      }
    }

    /// <summary>
    /// 找最近似值
    /// </summary>
    /// <param name="a">P67/Z68為long型態</param>
    /// <param name="b">P67/Z68為long型態</param>
    /// <returns></returns>
    private int GetVoltageDiscount(long a, long b)
    {
      // Returns |a - b| by squaring and taking the square root, truncated to int. The
      // OrderBy(...).First() calls use it to find the closest table entry. The inputs are cast to
      // int, which holds all the table values.
      int c = (int)a - (int)b;
      double pow = System.Math.Pow(c, 2);
      double sqrt = System.Math.Sqrt(pow);
      return (int)sqrt;
    }
    #endregion

    #region 抓取HW出來的Voltage
    /// <summary>
    /// Reads register 0x8B and divides by 1000. The four getters below read other registers and
    /// scale by 2, 2, 5 and 11.
    /// </summary>
    public override float getGPUSensorVolt(bool bHWAction = false)
    {
      if (bHWAction)
      {
        m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B)/1000f;
      }
      return m_GPUSensorVolt;
    }

    public override float getCPUSensorVolt(bool bHWAction = false)
    {
      if (bHWAction)
      {
        int iTemp = 0;
        do
        {
          // Doubled reading, with the same at-most-seven-reads retry as the HWVOL items in getVol.
          m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80)/1000f * 2;
          if (iTemp > 5)
            break;
          iTemp++;
        }
        while (m_CPUSensorVolt <= 0);
      }
      return m_CPUSensorVolt;
    }

    public override float get33SensorVolt(bool bHWAction = false)
    {
      if (bHWAction)
      {
        int iTemp = 0;
        do
        {
          m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83)/ 1000f * 2;
          if (iTemp > 5)
            break;
          iTemp++;
        }
        while (m_33SensorVolt <= 0);
      }
      return m_33SensorVolt;
    }

    public override float get5SensorVolt(bool bHWAction = false)
    {
      if (bHWAction)
      {
        int iTemp = 0;
        do
        {
          m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81)/ 1000f * 5;
          if (iTemp > 5)
            break;
          iTemp++;
        }
        while (m_5SensorVolt <= 0);
      }
      return m_5SensorVolt;
    }

    public override float get12SensorVolt(bool bHWAction = false)
    {
      if (bHWAction)
      {
        int iTemp = 0;
        do
        {
          // Scaled by 11. For example, a reading of 1100 returns 1.1 * 11 = 12.1.
          m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
          if (iTemp > 5)
            break;
          iTemp++;
        }
        while (m_12SensorVolt <= 0);
      }
      return m_12SensorVolt;
    }
    #endregion

    /// <summary>
    /// Sensor voltage caches returned when bHWAction is false. They are declared here but used by
    /// the getters above.
    /// </summary>
    float m_CPUSensorVolt = 0, m_33SensorVolt = 0, m_5SensorVolt = 0, m_12SensorVolt = 0, m_GPUSensorVolt = 0;
    /// <summary>
    /// Ratio caches shared by the ratio getters. Only calls with bHWAction true change them.
    /// </summary>
    float m_GTMutilper = 0, m_RingMutilper = 0, m_CPUMutilper = 0;

    #region buildVolTable
    /// <summary>
    /// Builds 1841 entries from 120000 to 304000 in steps of 100: i*184000/1840 is exactly i*100.
    /// The mailbox write in setSVIDVol takes the voltage itself, so Vol1ToSMBVal just holds i.
    /// </summary>
    private void buildVolTable1()
    {
      for (Int32 i = 0; i <= 1840; i++)
      {
        vt.Vol1ToSMBVal.Add(i);
        vt.Vol1.Add(120000 + Math.Abs(i * (304000 - 120000) / 1840));
      }
    }
    /// <summary>
    /// A leading -1 "Auto" entry, then 1301 entries from 80000 to 210000 in steps of 100.
    /// buildVolTable3 and buildRefVolTable5 build the same layout.
    /// </summary>
    private void buildVolTable2()
    {
      Int32 LIMITMINVOLTAGE = 1300;
      Int32 LIMITMAXVOLTAGE = 210000;
      vt.Vol2.Add(-1);
      vt.Vol2ToSMBVal.Add(-1);
      for (Int32 i = 0; i <= 1300; i++)
      {
        vt.Vol2ToSMBVal.Add(i);
        vt.Vol2.Add(80000 + Math.Abs(i * (LIMITMAXVOLTAGE - 80000) / LIMITMINVOLTAGE));
      }
    }

    private void buildVolTable3()
    {
      Int32 LIMITMINVOLTAGE = 1300;
      Int32 LIMITMAXVOLTAGE = 210000;
      vt.Vol3.Add(-1);
      vt.Vol3ToSMBVal.Add(-1);
      for (Int32 i = 0; i <= 1300; i++)
      {
        vt.Vol3ToSMBVal.Add(i);
        vt.Vol3.Add(80000 + Math.Abs(i * (LIMITMAXVOLTAGE - 80000) / LIMITMINVOLTAGE));
      }
    }

    /// <summary>
    /// 64 entries: SMB code ii maps to 105000 + 1000*ii, so 0x00 is 1.05 V and 0x3F is 1.113 V.
    /// </summary>
    private void buildVolTable4()
    {
      Int32 ii;
      for (ii = 0x00; ii <= 0x3f; ii++)
      {
        vt.Vol4ToSMBVal.Add((int)(byte)ii);
        vt.Vol4.Add(105000 + 1000 * ii);
      }
    }
    /// <summary>
    /// 64 entries: code ii maps to 150000 + 1000*ii.
    /// </summary>
    private void buildVolTable5()
    {
      Int32 ii;
      for (ii = 0x0; ii <= 0x3f; ii++)
      {
        vt.Vol5ToSMBVal.Add((int)(byte)ii);
        vt.Vol5.Add(150000 + 1000 * ii);
      }
    }
    /// <summary>
    /// The first segment walks codes 0x50 down to 0x41, giving 30000 to 142500 in steps of 7500.
    /// The voltages rise while the codes fall, so the whole table stays in ascending voltage order.
    /// </summary>
    private void buildVolTable6()
    {
      Int32 ii;
      for (ii = 0x50; ii >= 0x41; ii--)
      {
        vt.Vol6ToSMBVal.Add(ii);
        vt.Vol6.Add(30000 + Math.Abs((ii - 80) * (142500 - 30000) / -15));
      }
      // The second segment maps codes 0x00 to 0x3F to 150000 + 1500*ii, ending at 244500 and
      // giving 80 entries in total.
      for (ii = 0x0; ii <= 0x3f; ii++)
      {
        vt.Vol6ToSMBVal.Add(ii);
        vt.Vol6.Add(150000 + Math.Abs(ii * (244500 - 150000) / 63));
      }
    }
    /// <summary>
    /// 991 entries of ii*500, from 0 to 495000. The five builders below fill their own lists with
    /// the same values.
    /// </summary>
    private void buildVolOffsetTable1()
    {
      Int32 ii;
      for (ii = 0; ii <= 990; ii++)
      {
        vt.VolOffset1ToSMBVal.Add(ii);
        vt.VolOffset1.Add(ii * 500);
      }
    }
    private void buildVolOffsetTable2()
    {
      Int32 ii;
      for (ii = 0; ii <= 990; ii++)
      {
        vt.VolOffset2ToSMBVal.Add(ii);
        vt.VolOffset2.Add(ii * 500);
      }
    }
    private void buildVolOffsetTable3()
    {
      Int32 ii;
      for (ii = 0; ii <= 990; ii++)
      {
        vt.VolOffset3ToSMBVal.Add(ii);
        vt.VolOffset3.Add(ii * 500);
      }
    }
    private void buildVolOffsetTable4()
    {
      Int32 ii;
      for (ii = 0; ii <= 990; ii++)
      {
        vt.VolOffset4ToSMBVal.Add(ii);
        vt.VolOffset4.Add(ii * 500);
      }
    }
    private void buildVolOffsetTable5()
    {
      Int32 ii;
      for (ii = 0; ii <= 990; ii++)
      {
        vt.VolOffset5ToSMBVal.Add(ii);
        vt.VolOffset5.Add(ii * 500);
      }
    }
    private void buildVolOffsetTable6()
    {
      Int32 ii;
      for (ii = 0; ii <= 990; ii++)
      {
        vt.VolOffset6ToSMBVal.Add(ii);
        vt.VolOffset6.Add(ii * 500);
      }
    }

    /// <summary>
    /// Called in parallel for indices 0 to Voltage7. Every case fills a different list, except the
    /// two fan-control cases, which both append to csFanCtl. The Count checks skip tables that are
    /// already built.
    /// </summary>
    private void buildTable(int Vol)
    {
      switch (Vol)
      {
        case (int)Mainboard.SYSTEMINFOR.GPUFrequency:
          // Tables already filled are not rebuilt.
          if (vt.GPURatio.Count == 0)
            CPU.BuildGPURatioTable(ref vt.GPURatio);
          break;
        case (int)Mainboard.SYSTEMINFOR.GPUFrequency2:
          break;
        case (int)Mainboard.SYSTEMINFOR.PLLOverride:
          // The order Auto, Disabled, Enabled matters: getCMOSFunc uses the top two bits of CMOS
          // byte 0xD8 as the index into this list.
          vt.PLLOverride.Add("Auto");
          vt.PLLOverride.Add("Disabled");
          vt.PLLOverride.Add("Enabled");
          break;
        case (int)Mainboard.SYSTEMINFOR.RingRatio:
          if (vt.RingRatio.Count == 0)
            CPU.BuildRingRatioTable(ref vt.RingRatio);
          break;
        case (int)Mainboard.SYSTEMINFOR.RingRatio80:
          break;
        case (int)Mainboard.SYSTEMINFOR.CPUMutilper:
          if (vt.Multiplier.Count == 0)
            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
          break;
        case (int)Mainboard.SYSTEMINFOR.FSB:
          // Unlike the ratio tables, FSB has no Count check. Whether a second call would duplicate
          // entries depends on BuildFSBTable.
          CPU.BuildFSBTable(ref vt.FSB);
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage1:
          // Each voltage table is built only when its label is non-empty. getVol and setVol check
          // the same label before indexing, so an absent item's empty table is never indexed
          // there.
          if (SystemInfor((int)CMOS.Voltage1) != "")
            buildVolTable1();
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage2:
          if (SystemInfor((int)CMOS.Voltage2) != "")
            buildVolTable2();
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage3:
          if (SystemInfor((int)CMOS.Voltage3) != "")
            buildVolTable3();
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage4:
          if (SystemInfor((int)CMOS.Voltage4) != "")
            buildVolTable4();
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage5:
          if (SystemInfor((int)CMOS.Voltage5) != "")
            buildVolTable5();
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage6:
          if (SystemInfor((int)CMOS.Voltage6) != "")
            buildVolTable6();
          break;

        case (int)Mainboard.SYSTEMINFOR.DDRRef:
          if (SystemInfor((int)CMOS.DDRRef) != "")
            buildRefVolTable();
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef5:
          if (SystemInfor((int)CMOS.DDRRef5) != "")
            buildRefVolTable5();
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset1:
          if (SystemInfor((int)CMOS.VolOffset1) != "")
            buildVolOffsetTable1();
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset2:
          if (SystemInfor((int)CMOS.VolOffset2) != "")
            buildVolOffsetTable2();
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset3:
          if (SystemInfor((int)CMOS.VolOffset3) != "")
            buildVolOffsetTable3();
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset4:
          if (SystemInfor((int)CMOS.VolOffset4) != "")
            buildVolOffsetTable4();
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset5:
          if (SystemInfor((int)CMOS.VolOffset5) != "")
            buildVolOffsetTable5();
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset6:
          if (SystemInfor((int)CMOS.VolOffset6) != "")
            buildVolOffsetTable6();
          break;

        case (int)Mainboard.SYSTEMINFOR.Phase1:
          // getPhase and getVolCount index these lists, so they must exist before any phase query.
          csPhase1.Add("Auto");
          csPhase1.Add("Disable");
          break;
        case (int)Mainboard.SYSTEMINFOR.Phase2:
          csPhase2To6.Add("Auto");
          csPhase2To6.Add("Disable");
          break;
        case (int)Mainboard.SYSTEMINFOR.FanThreshold:
          string s;
          // Produces "100 rpm" up to "5000 rpm" in steps of 100.
          for (int i = 1; i <= 50; i++)
          {
            s = i * 100 + " rpm";
            csFanThreshold.Add(s);
          }
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          csFanCtl.Add("100");
          csFanCtl.Add("75");
          csFanCtl.Add("50");
          csFanCtl.Add("25");
          break;
        case (int)Mainboard.SYSTEMINFOR.MASK1:
          break;
        case (int)Mainboard.SYSTEMINFOR.MASK2:
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage7:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef2:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef3:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef4:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef6:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef7:
          break;
      }
    }
    /// <summary>
    /// Builds 80 entries in ascending voltage order. Codes 0x3F down to 0x00 map to 43500 +
    /// (63-ii)*500, ending at 75000.
    /// </summary>
    private void buildRefVolTable()
    {
      Int32 ii;
      for (ii = 0x3f; ii >= 0; ii--)
      {
        vt.DDRRefToSMBVal.Add((int)(byte)ii);
        vt.DDRRef.Add(43500 + Math.Abs((ii - 63) * (75000 - 43500) / -63));
      }
      // Codes 0x41 to 0x50 map to 77500 + 2500*(ii-65), from 77500 to 115000.
      for (ii = 0x41; ii <= 0x50; ii++)
      {
        vt.DDRRefToSMBVal.Add((int)(byte)ii);
        vt.DDRRef.Add(77500 + Math.Abs((ii - 65) * (115000 - 77500) / 15));
      }
    }
    /// <summary>
    /// Same layout as buildVolTable2: -1 first, then 80000 to 210000 in steps of 100.
    /// </summary>
    private void buildRefVolTable5()
    {
      Int32 LIMITMINVOLTAGE = 1300;
      Int32 LIMITMAXVOLTAGE = 210000;
      vt.DDRRef5.Add(-1);
      vt.DDRRef5ToSMBVal.Add(-1);
      for (Int32 i = 0; i <= 1300; i++)
      {
        vt.DDRRef5ToSMBVal.Add(i);
        vt.DDRRef5.Add(80000 + Math.Abs(i * (LIMITMAXVOLTAGE - 80000) / LIMITMINVOLTAGE));
      }
    }

    public override int getIndexFromMBTable(Int32 Type, byte result)
    {
      return 0;
    }
    #endregion
    #region Fan
    /// <summary>
    /// Waits in 50 ms steps while a fan write is running. The ids passed to hw_getnFanControl
    /// differ from the bank numbers used by the other fan methods.
    /// </summary>
    public override int getFanControl(int Fan, ref int CPUFanSpeed)
    {
      while (bsetFanControl)
      { Thread.CurrentThread.Join(50); }
      int Mode = 0;
      switch (Fan)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          Mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          Mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          Mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          Mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          Mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          Mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
          break;
      }
      return Mode;
    }

    /// <summary>
    /// Entries 45 to 49 of DefaultValue hold the default mode per bank, in bank order 0x01, 0x02,
    /// 0x03, 0x08, 0x09. FanCtl6 shares FanCtl2's entry.
    /// </summary>
    public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
    {
      int Mode = 0;
      switch (Fan)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          Mode = DefaultValue[46];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          Mode = DefaultValue[45];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          Mode = DefaultValue[48];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          Mode = DefaultValue[47];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          Mode = DefaultValue[49];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          Mode = DefaultValue[45];
          break;
      }
      return Mode;
    }

    /// <summary>
    /// Sets bsetFanControl for the whole write and clears it at the end. If a service call throws,
    /// the flag stays set and getFanControl keeps waiting.
    /// </summary>
    public override void setFanControl(int Fan, int pos)
    {
      bsetFanControl = true;
      int iTemp = 0, FanControl;
      // pos picks a percentage and a duty byte: 0 gives 100/0xFF, 1 gives 75/0xBF, 2 gives 50/0x7F
      // and 3 gives 25/0x3F. Any other pos falls back to 50/0x7F.
      switch (pos)
      {
        case 0:
          iTemp = 100;
          FanControl = 0xFF;
          break;
        case 1:
          iTemp = 75;
          FanControl = 0xBF;
          break;
        case 2:
          iTemp = 50;
          FanControl = 0x7F;
          break;
        case 3:
          iTemp = 25;
          FanControl = 0x3F;
          break;
        default:
          iTemp = 50;
          FanControl = 0x7f;
          break;
      }
      // Fan items map to banks 0x02, 0x01, 0x08, 0x03 and 0x09, with FanCtl6 sharing bank 0x01
      // with FanCtl2. The same mapping is used by every method that reads or writes these banks.
      switch (Fan)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          // Register 0x02 gets 0x42 for the two CPU fans and 0x40 for the others. Registers 0x35
          // and 0x36 are set before the duty byte goes to 0x37.
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, FanControl);
          // The percentage is passed as both the minimum and the maximum speed, so the curve is
          // flat. 0x20 is passed for all three temperature arguments.
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, iTemp, iTemp, 0x20, 0x20, 0x20, 0x79);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, FanControl);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iTemp, iTemp, 0x20, 0x20, 0x20, 0x79);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x00);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x01);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x37, FanControl);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, FanControl);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, FanControl);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, FanControl);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);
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
      string temp = "";
      // For example, pos 1 gives "75 %". pos above 3 gives 0 % or less, while setFanControl treats
      // such a pos as 50 %.
      int iTemp = 100 - (pos * 25);
      temp = String.Format("{0}",iTemp);
      temp += " %";
      return temp;
    }

    /// <summary>
    /// Reads a bank's curve: minimum duty (register 0x27), maximum duty (0x2A), low temperature
    /// (0x22) and high temperature (0x24). It first waits while a fan write is running.
    /// </summary>
    public override void getFanTempControl(int FanControl,
                                  ref Int32 MinSpeed,
                                  ref Int32 MaxSpeed,
                                  ref Int32 LowTemp,
                                  ref Int32 HighTemp,
                                  bool HW2 = false)
    {
      while (bsetFanControl)
      { Thread.CurrentThread.Join(50); }
      byte temp = 0;
      switch (FanControl)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
          // Converts a duty byte to a rounded percentage. For example, 0x7F = 127 gives
          // (498.04+5)/10, which is 50, and 0xFF gives 100.
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
          HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
          HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
          HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
          HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
          HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
          HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
          break;
      }
    }

    /// <summary>
    /// Uses the same bank mapping as setFanControl to read the automatic fan limits.
    /// </summary>
    public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
    {
      switch (FanControl)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref MaxSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref MaxSpeed);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
          break;
      }
    }

    /// <summary>
    /// DefaultValue holds one block of nine entries per bank, in bank order 0x01, 0x02, 0x03, 0x08,
    /// 0x09, starting at 0, 9, 18, 27 and 36. Within a block, +1 is the minimum duty, +4 the
    /// maximum, +6 the low and +8 the high temperature.
    /// </summary>
    public override void getDefaultFanTempControl(int FanControl,
                                         ref int MinSpeed,
                                         ref int MaxSpeed,
                                         ref int LowTemp,
                                         ref int HighTemp,
                                         bool HW2 = false)
    {
      byte temp = 0;
      switch (FanControl)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          // FanCtl1 uses bank 0x02, the second block starting at 9.
          temp = (byte)DefaultValue[10];
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)DefaultValue[13];
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)DefaultValue[15];
          HighTemp = (byte)DefaultValue[17];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          temp = (byte)DefaultValue[1];
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)DefaultValue[4];
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)DefaultValue[6];
          HighTemp = (byte)DefaultValue[8];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          temp = (byte)DefaultValue[28];
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)DefaultValue[31];
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)DefaultValue[33];
          HighTemp = (byte)DefaultValue[35];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          temp = (byte)DefaultValue[19];
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)DefaultValue[22];
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)DefaultValue[24];
          HighTemp = (byte)DefaultValue[26];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          temp = (byte)DefaultValue[37];
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)DefaultValue[40];
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)DefaultValue[42];
          HighTemp = (byte)DefaultValue[44];
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          temp = (byte)DefaultValue[1];
          MinSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          temp = (byte)DefaultValue[4];
          MaxSpeed = (Int32)(((temp / 255f * 1000) + 5) / 10);
          LowTemp = (byte)DefaultValue[6];
          HighTemp = (byte)DefaultValue[8];
          break;
      }
    }
    
    /// <summary>
    /// Sets bsetFanControl while writing, like setFanControl, so reads wait or keep their caches in
    /// the meantime.
    /// </summary>
    public override void setFanTempControl(int FanControl,
      Int32 MinSpeed,
      Int32 MaxSpeed,
      Int32 LowTemp,
      Int32 HighTemp,
      bool HW2 = false)
    {
      bsetFanControl = true;
      switch (FanControl)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
          // LowTemp is passed twice, filling two of the three temperature arguments, with HighTemp
          // last.
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
          // Register 0x35 is set to 0x65, and 0x36 is cleared only after a 150 ms pause.
          // setFanControl instead writes 0x36 = 1.
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
          System.Threading.Thread.CurrentThread.Join(150);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
          System.Threading.Thread.CurrentThread.Join(150);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x65);
          System.Threading.Thread.CurrentThread.Join(150);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x00);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
          System.Threading.Thread.CurrentThread.Join(150);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
          System.Threading.Thread.CurrentThread.Join(150);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
          Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
          System.Threading.Thread.CurrentThread.Join(150);
          Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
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
    /// Returns false when the upper nibble of register 0x02 is zero or register 0x24 is below 0x28
    /// (40). It also returns true for ids outside the six fan items.
    /// </summary>
    public override Boolean GetFanMode(int Fan)
    {
      int temp = 0;
      int MaxSpeed = 0;
      switch (Fan)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          temp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
          MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          temp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
          MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          temp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x02);
          MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          temp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
          MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          temp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x02);
          MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          temp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
          MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
      }
      return true;
    }

    public override Boolean GetDefaultFanMode(int Fan)
    {
      int temp = 0;
      int MaxSpeed = 0;
      switch (Fan)
      {
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          // Applies GetFanMode's test to the stored defaults: block offset +0 stands for register
          // 0x02 and +8 for register 0x24.
          temp = DefaultValue[9];
          MaxSpeed = DefaultValue[17];
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          temp = DefaultValue[0];
          MaxSpeed = DefaultValue[8];
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          temp = DefaultValue[27];
          MaxSpeed = DefaultValue[35];
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          temp = DefaultValue[18];
          MaxSpeed = DefaultValue[26];
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          temp = DefaultValue[36];
          MaxSpeed = DefaultValue[44];
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          temp = DefaultValue[0];
          MaxSpeed = DefaultValue[8];
          if ((temp & 0xF0) == 0 || MaxSpeed < 0x28) return false;
          break;
      }
      return true;
    }
    #endregion

    public override double getPowerCardValue(int pw)
    {
      return 0.0;
    }

    public override string getPowerCardVoltValue(int pw)
    {
      string ret = "";
      double dRet = getPowerCardValue(pw);
      // Multiplies the raw value by 8 and prints four decimals. For example, 0.5 becomes "4.0000".
      ret = (dRet * 8).ToString("#0.0000");
      return ret;
    }

    public override string getPowerCardAmpValue()
    {
      double dRet1 = 0.0;
      double dRet2 = 0.0;
      double dRet3 = 0.0;
      double dRet = 0.0;
      dRet1 = getPowerCardValue((int)POWERCARD.V1);
      dRet2 = getPowerCardValue((int)POWERCARD.V2);
      dRet3 = getPowerCardValue((int)POWERCARD.V3);
      // Each rail's raw value is scaled by 8 and converted with its own linear factor. The V1 and
      // V3 terms include a +1, so the sum is not zero even when all raw values are zero.
      dRet1 = (dRet1 * 8 / 54.214) + 1;//CPU
      dRet2 = (dRet2 * 8 / 52.56959);//DRMOS 3.3
      dRet3 = ((dRet3 * 8 - 80.832) / 88.9467) + 1;//SYS GPU
      dRet = dRet1 + dRet2 + dRet3;
      string ret = string.Format("{0:00.00} A", dRet);
      return ret;
    }

    public override string getPowerCardWattValue()
    {
      double dRet1 = 0.0;
      double dRet2 = 0.0;
      double dRet3 = 0.0;
      double dRet = 0.0;
      dRet1 = getPowerCardValue((int)POWERCARD.V1);
      dRet2 = getPowerCardValue((int)POWERCARD.V2);
      dRet3 = getPowerCardValue((int)POWERCARD.V3);
      // The same per-rail currents as getPowerCardAmpValue, multiplied by 3.3, 5 and 12.
      // "{0:00.00}" pads to two integer digits, as in "04.39".
      dRet1 = ((dRet1 * 8 / 54.214) + 1) * 3.3;
      dRet2 = ((dRet2 * 8 / 52.56959) * 5);
      dRet3 = (((dRet3 * 8 - 80.832) / 88.9467) + 1) * 12;
      dRet = dRet1 + dRet2 + dRet3;
      string ret = string.Format("{0:00.00} W", dRet);
      return ret;
    }

    public override string getPowerCardWattValue(int pw)
    {
      double dRet = 0.0;
      dRet = getPowerCardValue(pw);
      // Only positive raw values are converted. Zero or negative gives "00.00 W", and a pw outside
      // POWERCARD with a positive value is printed unconverted.
      if (dRet > 0.0)
        switch (pw)
        {
          case (int)POWERCARD.V1:
            dRet = ((dRet * 8 / 54.214) + 1) * 3.3;
            break;
          case (int)POWERCARD.V2:
            dRet = ((dRet * 8 / 52.56959) * 5);
            break;
          case (int)POWERCARD.V3:
            dRet = (((dRet * 8 - 80.832) / 88.9467) + 1) * 12;
            break;
        }
      else
        dRet = 0.0;
      string ret = string.Format("{0:00.00} W", dRet);
      return ret;
    }

    #region PhaseDrMOS
    /// <summary>
    /// GPMode selects the runGPMode branch. vtt and vttVol, found by the constructor, are the VTT
    /// table index and item, with -1 meaning not found.
    /// </summary>
    private int GPMode = 0;
    private int OCMode = 0;
    private int vtt = -1;
    private int vttVol = -1;

    public override int getGPMode()
    {
      return GPMode;
    }

    public override void setGPMode(int _mode)
    {
      GPMode = _mode;
    }

    /// <summary>
    /// Applies the stored mode. Each step is skipped when its label is empty, and a GPMode outside
    /// GreenPower does nothing.
    /// </summary>
    public override void runGPMode()
    {
      switch (GPMode)
      {
        case (int)GreenPower.Performance:
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
            setPhase((int)CMOS.Phase1, (int)Convert.ToDouble(SystemInfor((int)Mainboard.SYSTEMINFOR.LED2, 8)));
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
            setPhase((int)CMOS.Phase2, 1);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
            setPhase((int)CMOS.Phase3, 1);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
            setPhase((int)CMOS.Phase4, 1);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
            setPhase((int)CMOS.Phase5, 1);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
            setPhase((int)CMOS.Phase6, 1);
          // Performance and balance modes write back the VTT index recorded at start-up.
          if (vttVol >= 0 && vtt >= 0)
            setVol(vttVol, vtt);
          break;
        case (int)GreenPower.BalanceHFMonitoring:
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
            setPhase((int)CMOS.Phase1, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
            setPhase((int)CMOS.Phase2, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
            setPhase((int)CMOS.Phase3, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
            setPhase((int)CMOS.Phase4, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
            setPhase((int)CMOS.Phase5, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
            setPhase((int)CMOS.Phase6, 0);
          if (vttVol >= 0 && vtt >= 0)
            setVol(vttVol, vtt);
          break;
        case (int)GreenPower.EcoMode:
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
            setPhase((int)CMOS.Phase1, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
            setPhase((int)CMOS.Phase2, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
            setPhase((int)CMOS.Phase3, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
            setPhase((int)CMOS.Phase4, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
            setPhase((int)CMOS.Phase5, 0);
          if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
            setPhase((int)CMOS.Phase6, 0);
          // Eco mode writes the index one step below the recorded VTT index, and skips this when
          // vtt is 0.
          if (vttVol >= 0 && vtt >= 1)
            setVol(vttVol, vtt - 1);
          break;
      }
    }

    public override double getPowerSaving(bool bHWAction = false)
    {
      int Iout = (int)getIout(bHWAction);
      if (Iout > 100)
        Iout = 90;
      double Eff = getEfficiency(bHWAction);
      Random ra = new Random();
      int p = ra.Next(1, 10);
      if (Eff < 0)
        Eff = 2 / p;
      return Eff;
    }

    public override string getPowerSavingValue()
    {
      string ret = "";
      ret = string.Format("{0:00.0} %", getPowerSaving());
      return ret;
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
      bool bOnOff = false;
      if (bHWAction)
      {
        m_OCGenie = 0;
        // m_OCGenie is set to 0 just before the test, so a hardware request returns true. Without
        // one, the result is false.
        bOnOff = (m_OCGenie != 1) ? true : false;
      }
      return bOnOff;
    }

    int m_OCGenie = 0;
    int m_svid = 0;
    #endregion
    #region PhaseLED
    bool m_Led1 = false, m_Led2 = false, m_Led3 = false, m_Led4 = false, m_Led5 = false, m_Led6 = false, m_Led7 = false;
    /// <summary>
    /// Returns the negation of the cached LED state, and does so for each LED case.
    /// </summary>
    public override bool getPhaseLED(int LED, bool bHWAction = false)
    {
      bool ret = false;
      switch (LED)
      {
        case (int)CMOS.LED1:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.LED1) != "")
            {
              m_Led1 = true;
            }
          }
          // For LED1 and LED3 to LED7, a hardware request with a non-empty label sets the cache to
          // true, so the method returns false.
          ret = !m_Led1;
          break;
        case (int)CMOS.LED2:        //此為CPU Phase LED, 跟著DrMOS走
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.LED2) != "")
            {
              // Enables GPIO 0x05/0x01 and reads its output level. An output of 0 gives m_Led2
              // false, so the method returns true.
              Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
              m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
            }
          }
          ret = !m_Led2;
          break;
        case (int)CMOS.LED3:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.LED3) != "")
            {
              m_Led3 = true;
            }
          }
          ret = !m_Led3;
          break;
        case (int)CMOS.LED4:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.LED4) != "")
            {
              m_Led4 = true;
            }
          }
          ret = !m_Led4;
          break;
        case (int)CMOS.LED5:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.LED5) != "")
            {
              m_Led5 = true;
            }
          }
          ret = !m_Led5;
          break;
        case (int)CMOS.LED6:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.LED6) != "")
            {
              m_Led6 = true;
            }
          }
          ret = !m_Led6;
          break;
        case (int)CMOS.LED7:
          if (bHWAction)
          {
            if (SystemInfor((int)CMOS.LED7) != "")
            {
              m_Led7 = true;
            }
          }
          ret = !m_Led7;
          break;
      }
      return ret;
    }

    public override void setPhaseLED(int LED, bool ON)
    {
      switch (LED)
      {
        case (int)CMOS.LED1:
          if (SystemInfor((int)CMOS.LED1) != "")
          {
            
          }
          break;
        case (int)CMOS.LED2:
          if (SystemInfor((int)CMOS.LED2) != "")
          {
            // Writes 0 for ON and 1 for off, so getPhaseLED's negation reads ON back as true.
            Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0 : 1, -1, -1, -1);
          }
          break;
        case (int)CMOS.LED3:
          if (SystemInfor((int)CMOS.LED3) != "")
          {
            
          }
          break;
        case (int)CMOS.LED4:
          if (SystemInfor((int)CMOS.LED4) != "")
          {
            
          }
          break;
        case (int)CMOS.LED5:
          if (SystemInfor((int)CMOS.LED5) != "")
          {
            
          }
          break;
        case (int)CMOS.LED6:
          if (SystemInfor((int)CMOS.LED6) != "")
          {
            
          }
          break;
        case (int)CMOS.LED7:
          if (SystemInfor((int)CMOS.LED7) != "")
          {
            
          }
          break;
      }
    }
    #endregion

    #region Temperature
    public int getgetDrMOSTemp(byte MOSTemp)
    {
      double dTemp;
      if (MOSTemp < 0x80)
      {
        // A quadratic below 0x80 and another from 0x80, truncated to int. For example, 0x40 gives
        // -5.32 + 56.52 + 60.62, which is 111, and 0x80 gives -47.51 - 15.45 + 111.63, which is
        // 48.
        dTemp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
      }
      else
        dTemp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
      return (int)(dTemp);
    }
    #endregion

    #region POWERMETER
    /// <summary>
    /// Power-meter caches. Each getter clamps a negative value to 0 on return.
    /// </summary>
    double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;
    public override Double getIin(bool bHWAction = false)
    {
      if (bHWAction)
      {
      }
      return Math.Max(m_Vin, 0);
    }

    public override Double getIout(bool bHWAction = false)
    {
      if (bHWAction)
      {
      }
      return Math.Max(m_Iout, 0);
    }

    public override Double getVin(bool bHWAction = false)
    {
      if (bHWAction)
      {
      }
      return Math.Max(m_Vin, 0);
    }

    public override Double getVout(bool bHWAction = false)
    {
      if (bHWAction)
      {
      }
      return Math.Max(m_Vout, 0);
    }

    public override Double getPin(bool bHWAction = false)
    {
      return this.getVin(bHWAction) * this.getIin(bHWAction);
    }

    public override Double getPout(bool bHWAction = false)
    {
      return this.getIout(bHWAction) * this.getVout(bHWAction);
    }

    public override Double getEfficiency(bool bHWAction = false)
    {
      double Eff = 0;
      double pi = this.getPin(bHWAction);
      double po = this.getPout(bHWAction);
      // Output over input power as a percentage. A result above 100 is replaced by 90, and a
      // negative result by 0.
      Eff = po / pi * 100;
      if (Eff > 100)
        Eff = 90;
      return Math.Max(Eff, 0);
    }

    public override String getPoutValue()
    {
      string ret = "";
      ret = String.Format("{0:00.000} W", getPout());
      return ret;
    }

    public override String getEfficiencyValue()
    {
      string ret = "";
      ret = String.Format("{0:00.0} %", getEfficiency());
      return ret;
    }
    #endregion
    #region Phase1-6
    List<string> csPhase1 = new List<string>();
    List<string> csPhase2To6 = new List<string>();
    /// <summary>
    /// Asks uP1618 at the CPU_PHASE address with the apsconfig bytes, which the constructor must
    /// have built.
    /// </summary>
    public override bool checkCPUAutoPhase()
    {
      return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
    }
    int m_Phase1 = 0, m_Phase2 = 0, m_Phase3 = 0, m_Phase4 = 0, m_Phase5 = 0, m_Phase6 = 0;
    /// <summary>
    /// Returns the cached phase code and fills sPhase with its text. A hardware request refreshes
    /// the cache only when the item's label is non-empty.
    /// </summary>
    public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
    {
      int itemp = 0;
      int iVol = Phase;
      switch (iVol)
      {
        case (int)CMOS.Phase1:
          if (bHWAction == true)
          {
            if (SystemInfor((int)CMOS.Phase1) != "")
              m_Phase1 = getPhase1();
          }
          itemp = m_Phase1;
          // Only the low four bits give the phase count. For example, code 0x14 prints "4 phase".
          sPhase = Convert.ToString(itemp & 0x0F) + " phase";
          break;
        case (int)CMOS.Phase2:
          if (bHWAction == true)
          {
            if (SystemInfor((int)CMOS.Phase2) != "")
              m_Phase2 = getPhase2();
          }
          itemp = m_Phase2;
          // The code's upper nibble indexes csPhase2To6, so 0 to 15 give "Auto" and 16 to 31
          // "Disable". Larger values would index past the two entries.
          sPhase = csPhase2To6[(int)itemp >> 4];
          break;
        case (int)CMOS.Phase3:
          if (bHWAction == true)
          {
            if (SystemInfor((int)CMOS.Phase3) != "")
              m_Phase3 = getPhase3();
          }
          itemp = m_Phase3;
          sPhase = csPhase2To6[(int)itemp >> 4];
          break;
        case (int)CMOS.Phase4:
          if (bHWAction == true)
          {
            if (SystemInfor((int)CMOS.Phase4) != "")
              m_Phase4 = getPhase4();
          }
          itemp = m_Phase4;
          sPhase = csPhase2To6[(int)itemp >> 4];
          break;
        case (int)CMOS.Phase5:
          if (bHWAction == true)
          {
            if (SystemInfor((int)CMOS.Phase5) != "")
              m_Phase5 = getPhase5();
          }
          itemp = m_Phase5;
          sPhase = csPhase2To6[(int)itemp >> 4];
          break;
        case (int)CMOS.Phase6:
          if (bHWAction == true)
          {
            if (SystemInfor((int)CMOS.Phase6) != "")
              m_Phase6 = getPhase6();
          }
          itemp = m_Phase6;
          sPhase = csPhase2To6[(int)itemp >> 4];
          break;
        case (int)CMOS.Phase2AutoDisable:
          if (bHWAction == true)
          {
            if (SystemInfor((int)CMOS.Phase1) == "CPU Phase Mode" || SystemInfor((int)CMOS.Phase1) == "CPU Phase")
            {
              switch ((int)itemp)
              {
                case 0x00://Auto
                  m_svid = 0x00;
                  sPhase = "Auto";
                  break;
                default:
                  m_svid = 0x02;
                  sPhase = "Disabled";
                  break;
              }
            }
          }
          itemp = m_svid;
          break;
      }
      return itemp;
    }

    private int getPhase1()
    {
      // The upper nibble is 1 when checkCPUAutoPhase is false. The low part is 2 plus three GPIO
      // readings. For example, auto phase on and GPIOs 1, 0, 1 give 0x04.
      int iTemp = (checkCPUAutoPhase() == false) ? 1 : 0;
      iTemp = iTemp << 0x04;
      int mode1 = 0x02;
      int GPIO65 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
      int GPIO66 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
      int GPIO67 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
      mode1 += GPIO65 + GPIO66 + GPIO67;
      return iTemp + mode1;
    }

    private int getPhase2()
    {
      // Bit 0 of I/O port 0x50C set gives 0, clear gives 1.
      byte b = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
      b = (byte)(b & 0x01);
      return (b == 0x01) ? 0 : 1;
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
    /// Forwards to the matching setter only when the phase label is non-empty.
    /// </summary>
    public override void setPhase(int Phase, int PhaseNum)
    {
      switch (Phase)
      {
        case (int)CMOS.Phase1:
          if (SystemInfor((int)CMOS.Phase1) != "")
            setPhase1(PhaseNum);
          break;
        case (int)CMOS.Phase2:
          if (SystemInfor((int)CMOS.Phase2) != "")
            setPhase2(PhaseNum);
          break;
        case (int)CMOS.Phase3:
          if (SystemInfor((int)CMOS.Phase3) != "")
            setPhase3(PhaseNum);
          break;
        case (int)CMOS.Phase4:
          if (SystemInfor((int)CMOS.Phase4) != "")
            setPhase4(PhaseNum);
          break;
        case (int)CMOS.Phase5:
          if (SystemInfor((int)CMOS.Phase5) != "")
            setPhase5(PhaseNum);
          break;
        case (int)CMOS.Phase6:
          if (SystemInfor((int)CMOS.Phase6) != "")
            setPhase6(PhaseNum);
          break;
      }
    }

    /// <summary>
    /// Writes PhaseNum through uP1618 to the CPU_PHASE device with the apsconfig bytes.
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

    #endregion
    #region 設定index
    /// <summary>
    /// Reads single bits from CMOS bank 0x72. BitArray built from a byte puts bit 0, the least
    /// significant, at index 0.
    /// </summary>
    public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
    {
      byte ret = 0;
      switch (FuncType)
      {
        case (int)CMOS.LLC:
          Int32 iBit = 5;
          // LLC is bit 5 of byte 0xEC. The same byte carries CPUC4 (bit 4) and the DLL bits.
          byte LlcResult = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
          BitArray bra5 = new BitArray(new[] { LlcResult });
          Int32 i = ((bra5[iBit]) ? 1 : 0);
          ret = bra5[iBit] ? (byte)1 : (byte)0;
          break;
        case (int)CMOS.CPUC4:
          Int32 CIndex = 4;
          LlcResult = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
          BitArray bra6 = new BitArray(new[] { LlcResult });
          Boolean[] bits0 = new Boolean[bra6.Count];
          bra6.CopyTo(bits0, 0);
          // Case Value                                    
          byte[] CIn = bits0.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
          ret = CIn[CIndex];
          break;
        case (int)CMOS.Freq:
          ret = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
          // Keeps the low six bits. setCMOSFunc sets bits 6 and 7 when writing, so this mask
          // recovers the value written.
          ret &= 0x3F;
          string cpu, cpu2, cpu3;
          cpu = "";
          cpu2 = "";
          cpu3 = "";
          Class_MSICPUService.getCPUInfo_Name(ref cpu, ref cpu2, ref cpu3);
          // When the CPU name's second part is "2600K", values up to 27 are raised to 27. Larger
          // values pass through.
          if (cpu2.ToUpper() == "2600K")
            if (!(ret > 27)) ret = 27;
          break;
        case (int)CMOS.PLLOverrideBit:
          Int32 bitPosition = 6;
          // sFunc defaults to the first entry, so a top-bits value of 3, which is past the three
          // entries, still yields text.
          sFunc = vt.PLLOverride[0];
          byte PLLResult = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
          // Shifting a byte right by 6 leaves only its top two bits, 0 to 3.
          ret = (byte)(PLLResult >> bitPosition);
          if (ret < vt.PLLOverride.Count())
            sFunc = vt.PLLOverride[ret];
          break;
        case (int)CMOS.DRAMControlDLLCalibration:
          Int32 DLL_BIT = 7;
          Int32 DLL_FLAG_BIT = 1;
          Byte bCGQ = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
          BitArray braDLL = new BitArray(new[] { bCGQ });
          // sFunc carries bit 1 as "1" or "0", and the return value carries bit 7.
          sFunc = braDLL[DLL_FLAG_BIT] ? "1" : "0";
          ret = braDLL[DLL_BIT] ? (byte)1 : (byte)0;
          break;
      }
      return ret;
    }

    /// <summary>
    /// Each case reads the current byte, changes only its own bits and writes the byte back, so
    /// bits owned by other cases in the same byte survive.
    /// </summary>
    public override void setCMOSFunc(int FuncType, byte ValueToSet)
    {
      byte tmp;
      switch (FuncType)
      {
        case (int)CMOS.LLC:
          // The MB label here is fixed and is not "P67", so LLC_BIT is 3.
          int LLC_BIT = (SystemInfor((int)Mainboard.SYSTEMINFOR.MB).ToUpper() == "P67") ? 0x01 : 0x03;
          int LLC = 0x02;
          tmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
          BitArray LlcBa = new BitArray(new byte[] { tmp });
          Boolean[] LlcBits = new Boolean[LlcBa.Count];
          LlcBa.CopyTo(LlcBits, 0);
          // Turns the byte into an array of 0/1 values with the least significant bit first. After
          // the reversal, Aggregate shifts each bit in from the most significant end. For example,
          // 0x00 with bits 3 and 2 set becomes 0x0C.
          Byte[] LlcAsByte = LlcBits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
          // ValueToSet should be 0 or 1. A larger value is ORed in at that position and spills
          // into the next higher bit.
          LlcAsByte[LLC_BIT] = ValueToSet;
          LlcAsByte[LLC] = 1;
          if (BitConverter.IsLittleEndian) Array.Reverse(LlcAsByte);
          Int32 LlcInt = LlcAsByte.Aggregate(0, (acc, bit) => (acc << 1) | bit);
          Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, LlcInt);
          break;
        case (int)CMOS.CPUC4:
          int IC4 = 4;
          int IC = 5;
          tmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
          BitArray ICCa = new BitArray(new byte[] { tmp });
          Boolean[] Iccbits = new Boolean[ICCa.Count];
          ICCa.CopyTo(Iccbits, 0);
          Byte[] IccAsByte = Iccbits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
          IccAsByte[IC4] = ValueToSet;
          IccAsByte[IC] = 1;
          if (BitConverter.IsLittleEndian) Array.Reverse(IccAsByte);
          Int32 IccInt = IccAsByte.Aggregate(0, (acc, bit) => (acc << 1) | bit);
          Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, IccInt);
          // After the CMOS write, 0x86 is written to I/O port 0xB2, as the CPUC4, Freq,
          // MemoryFrequency and DLL cases also do.
          Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
          break;
        case (int)CMOS.Freq:
          int FREQ_RIGHT_BIT = 0x06;
          int FREQ_LEFT_BIT = 0x07;
          int FreqValue = (int)Convert.ToDouble(ValueToSet);
          // Bits 6 and 7 are forced on. For example, 27 (0x1B) is written as 0xDB.
          FreqValue |= 1 << FREQ_LEFT_BIT;
          FreqValue |= 1 << FREQ_RIGHT_BIT;
          Class_PELRAVELCommService.writeCMOS(0x72, 0xED, FreqValue);
          Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
          break;
        case (int)CMOS.PLLOverrideBit:
          int PLL_BIT = 6;
          tmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
          tmp &= 0x3F; //mask 高兩bit
          int PLLValue = (int)Convert.ToDouble(ValueToSet);
          // Shift binds tighter than OR, so the value lands in bits 6 and 7 above the kept low
          // bits, and bit 0 is then forced on. For example, a read of 0x44 with ValueToSet 2
          // becomes 0x85, which getCMOSFunc reads back as 2, "Enabled".
          PLLValue = PLLValue << PLL_BIT | tmp;
          PLLValue |= 0x01;
          Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, PLLValue);
          break;
        case (int)CMOS.MemoryFrequency:
          int DRAM_BIT = 4;
          tmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
          BitArray DRAMBa = new BitArray(new byte[] { tmp });
          // Sets bit 4 of byte 0xEC. CopyTo into an int array packs the eight bits back into one
          // integer.
          DRAMBa[DRAM_BIT] = true;
          int[] DRAMSetField = new int[1];
          DRAMBa.CopyTo(DRAMSetField, 0);
          Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, DRAMSetField[0]);
          Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
          break;
        case (int)CMOS.DRAMControlDLLCalibration:
          int CLEAR_BIT = 0x00;
          int SET_BIT = 0x01;
          int ENABLE_BIT = 0x02;
          int ENABLE2_BIT = 0x04;
          int SET2_BIT = 0x05;
          int Manual = 0x06;
          tmp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
          BitArray bra1 = new BitArray(new byte[] { tmp });
          // Bit 0 and bit 6 are cleared, bits 1 and 5 follow ValueToSet, and bits 2 and 4 are set.
          // From 0x00 with ValueToSet 1 this writes 0x36. Bit 4 is shared with CPUC4.
          bra1[CLEAR_BIT] = false;
          bra1[SET_BIT] = (ValueToSet > 0 ? true : false);
          bra1[ENABLE_BIT] = true;
          bra1[ENABLE2_BIT] = true;
          bra1[SET2_BIT] = (ValueToSet > 0 ? true : false);
          bra1[Manual] = false;

          int[] bits1 = new int[1];
          bra1.CopyTo(bits1, 0);
          Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bits1[0]);
          Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
          break;
      }
    }
    /// <summary>
    /// pos is an index into the same table getVolCount listed. Each item writes the entry, or its
    /// SMB code, at that index. Out-of-range pos throws from the list indexer.
    /// </summary>
    public override void setVol(int Vol, int pos)
    {
      switch (Vol)
      {
        case (int)CMOS.RingRatio:
          if (SystemInfor((int)CMOS.RingRatio) != "")
            setRingMutilper((float)vt.RingRatio[pos]);
          break;

        case (int)CMOS.Voltage1:
          if (SystemInfor((int)CMOS.Voltage1) != "")
            setSVIDVol((int)vt.Vol1[pos]);
          break;

        case (int)CMOS.Voltage2:
          if (SystemInfor((int)CMOS.Voltage2) != "")
            setVol1((int)vt.Vol2[pos]);
          break;

        case (int)CMOS.Voltage3:
          if (SystemInfor((int)CMOS.Voltage3) != "")
            setRingVol((int)vt.Vol3[pos]);
          break;

        case (int)CMOS.Voltage4:
          if (SystemInfor((int)CMOS.Voltage4) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
          break;
        case (int)CMOS.Voltage5:
          if (SystemInfor((int)CMOS.Voltage5) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
          break;

        case (int)CMOS.Voltage6:
          if (SystemInfor((int)CMOS.Voltage6) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
          break;

        case (int)CMOS.DDRRef:
          // The GPIO is enabled before the label check, so it is driven even when the item is
          // absent.
          Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
          if (SystemInfor((int)CMOS.DDRRef) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case (int)CMOS.DDRRef2:
          Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
          if (SystemInfor((int)CMOS.DDRRef2) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case (int)CMOS.DDRRef3:
          Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
          if (SystemInfor((int)CMOS.DDRRef3) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case (int)CMOS.DDRRef4:
          Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
          if (SystemInfor((int)CMOS.DDRRef4) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case (int)CMOS.DDRRef5:
          if (SystemInfor((int)CMOS.DDRRef5) != "")
            setGTVol((int)vt.DDRRef5[pos]);
          break;

        case (int)CMOS.DDRRef6:
          if (SystemInfor((int)CMOS.DDRRef6) != "")
            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case (int)CMOS.VolOffset1:
          // Offset items go to mailbox domains 0, 2, 1, 3, 4 and 5, mirroring getVol.
          if (SystemInfor((int)CMOS.VolOffset1) != "")
            setVolOffset(0, (int)vt.VolOffset1[pos]);
          break;
        case (int)CMOS.VolOffset2:
          if (SystemInfor((int)CMOS.VolOffset2) != "")
            setVolOffset(2, (int)vt.VolOffset2[pos]);
          break;
        case (int)CMOS.VolOffset3:
          if (SystemInfor((int)CMOS.VolOffset3) != "")
            setVolOffset(1, (int)vt.VolOffset3[pos]);
          break;
        case (int)CMOS.VolOffset4:
          if (SystemInfor((int)CMOS.VolOffset4) != "")
            setVolOffset(3, (int)vt.VolOffset4[pos]);
          break;
        case (int)CMOS.VolOffset5:
          if (SystemInfor((int)CMOS.VolOffset5) != "")
            setVolOffset(4, (int)vt.VolOffset5[pos]);
          break;
        case (int)CMOS.VolOffset6:
          if (SystemInfor((int)CMOS.VolOffset6) != "")
            setVolOffset(5, (int)vt.VolOffset6[pos]);
          break;
      }
    }

    #region vol1~vol6
    private void setVol1(int pos)
    {
      // Converts from the table scale to 1/1024 V units, rounding to nearest, and writes 0 for the
      // "Auto" value -1. For example, 120000 becomes 1228, which getVCoreOffset reads back as
      // 120000.
      Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0) ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
    }

    private void setSVIDVol(int Vol)
    {
      // For example, 180000 gives 180000*1024/10000 = 18432, then (18432+5)/10 = 1843 = 0x0733,
      // which getSVIDOffset turns back into 180000. The largest Vol1 entry, 304000, times 1024
      // still fits in an int.
      Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
    }

    private void setRingVol(int Vol)
    {
      Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
    }

    private void setGTVol(int Vol)
    {
      Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
    }

    private void setVolOffset(int Vol, int Offset)
    {
      // Zero passes through unchanged. Otherwise, for example, 5000 gives 512, then (512+5)/10 =
      // 51, the inverse of getVolOffset.
      Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
    }
    #endregion
    #endregion

    #region 顯示在資訊頁
    /// <summary>
    /// An empty string means the board has no such feature. Many methods check for "" before
    /// touching hardware or indexing a table, so changing a label here switches that feature on or
    /// off.
    /// </summary>
    public override string SystemInfor(int info, int index = 0)
    {
      string sMsg = "";
      byte temp;
      switch (info)
      {
        case (int)Mainboard.SYSTEMINFOR.CPU:
          sMsg = "Intel";
          break;
        case (int)Mainboard.SYSTEMINFOR.MB:
          sMsg = "Z87";
          break;
        case (int)Mainboard.SYSTEMINFOR.Northbridge:
          sMsg = "Intel";
          break;
        case (int)Mainboard.SYSTEMINFOR.NorthbridgeName:
          sMsg = "Z87";
          break;
        case (int)Mainboard.SYSTEMINFOR.SuperIO:
          sMsg = "Nuvoton";
          break;
        case (int)Mainboard.SYSTEMINFOR.SuperIOName:
          sMsg = "NCT6779D";
          break;
        case (int)Mainboard.SYSTEMINFOR.PLLOverride:
          break;
        case (int)Mainboard.SYSTEMINFOR.RingRatio:
          // Non-empty only when the last vt.RingRatio entry equals 80. It needs vt.RingRatio to be
          // non-empty, because index Count - 1 is read.
          sMsg = vt.RingRatio[vt.RingRatio.Count - 1].Equals(80) ? "Ring Ratio" : "";
          break;
        case (int)Mainboard.SYSTEMINFOR.CPUMutilper:
          sMsg = "CPU Ratio";
          break;
        case (int)Mainboard.SYSTEMINFOR.GPUFrequency2:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.RingRatio80:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.DefaultBaseClock:
          sMsg = "100";
          break;
        case (int)Mainboard.SYSTEMINFOR.BaseClock:
          sMsg = "Base Clock (MHz)";
          break;

        case (int)Mainboard.SYSTEMINFOR.AutoDisable:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.Overclock:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage1:
          sMsg = "VCCIN Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage2:
          sMsg = "CPU Core Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage3:
          sMsg = "Ring Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage4:
          sMsg = "PCH 1.05 Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage5:
          sMsg = "PCH 1.5 Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage6:
          sMsg = "DRAM Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.Voltage7:
          sMsg = "DDR VREF";
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef2:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef3:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef4:
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef5:
          sMsg = "GT Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.DDRRef6:
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset1:
          sMsg = "CPU Core Voltage Offset";
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset2:
          sMsg = "Ring Voltage Offset";
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset3:
          sMsg = "GT Voltage Offset";
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset4:
          sMsg = "SA Voltage Offset";
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset5:
          sMsg = "IO Analog Voltage Offset";
          break;
        case (int)Mainboard.SYSTEMINFOR.VolOffset6:
          sMsg = "IO Digital Voltage Offset";
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL1:
          sMsg = "GT Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL2:
          sMsg = "DRAM Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL3:
          sMsg = "CPU IO Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL4:
          sMsg = "CPU SA Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL5:
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL6:
          sMsg = "CPU Ring Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL7:
          sMsg = "PCH 1.05 Voltage";
          break;
        case (int)Mainboard.SYSTEMINFOR.HWVOL8:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.FanThreshold:
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl1:
          sMsg = "CPU Fan 1";
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl2:
          sMsg = "CPU Fan 2";
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl3:
          sMsg = "System Fan 1";
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl4:
          sMsg = "System Fan 2";
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl5:
          sMsg = "System Fan 3";
          break;
        case (int)Mainboard.SYSTEMINFOR.FanCtl6:
          break;
        case (int)Mainboard.SYSTEMINFOR.Phase1:
          break;
        case (int)Mainboard.SYSTEMINFOR.Phase2:
          break;
        case (int)Mainboard.SYSTEMINFOR.Phase3:
          break;
        case (int)Mainboard.SYSTEMINFOR.Phase4:
          break;
        case (int)Mainboard.SYSTEMINFOR.Phase5:
          break;
        case (int)Mainboard.SYSTEMINFOR.Phase6:
          break;
        case (int)Mainboard.SYSTEMINFOR.LED1:
          // index selects which property of an LED item is returned: 2 to 5 give image paths, and
          // 6 to 10 give numeric strings.
          switch (index)
          {
            case 2:
              sMsg = @"image2\LED\AllD\All_Default.bmp";
              break;
            case 3:
              sMsg = @"image2\LED\All\All_Down.bmp";
              break;
            case 4:
              sMsg = @"image2\LED\All\All_Over.bmp";
              break;
            case 5:
              sMsg = @"image2\LED\All\All_Disable.bmp";
              break;
            case 15:
              break;
            default:
              int count = 0;
              if (SystemInfor((int)CMOS.Phase1) != "")
                count++;
              if (SystemInfor((int)CMOS.Phase2) != "")
                count++;
              if (SystemInfor((int)CMOS.Phase3) != "")
                count++;
              if (SystemInfor((int)CMOS.Phase4) != "")
                count++;
              if (SystemInfor((int)CMOS.Phase5) != "")
                count++;
              if (SystemInfor((int)CMOS.Phase6) != "")
                count++;
              break;
          }
          break;
        case (int)Mainboard.SYSTEMINFOR.LED2: //LED_CPU_PH
          switch (index)
          {
            case 2:
              if (SystemInfor((int)CMOS.Phase1) != "")
                sMsg = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
              break;
            case 3:
              sMsg = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
              break;
            case 4:
              sMsg = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
              break;
            case 5:
              sMsg = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
              break;
            case 6:
              // LED2 at index 8 returns "8", which runGPMode uses as the Phase1 setting in
              // performance mode.
              sMsg = "630";
              break;
            case 7:
              sMsg = "14";
              break;
            case 8:
              sMsg = "8";
              break;
            case 9:
              sMsg = "557";
              break;
            case 10:
              sMsg = "15";
              break;
            default:
              sMsg = (SystemInfor((int)CMOS.Phase1) == "") ? "" : SystemInfor((int)CMOS.Phase1) + " LED";
              break;
          }
          break;
        case (int)Mainboard.SYSTEMINFOR.LED3: //LED_DRMOS1
          switch (index)
          {
            case 2:
              if (SystemInfor((int)CMOS.Phase2) != "")
                sMsg = @"image2\LED\drmos\DrMOS LED_(default).bmp";
              break;
            case 3:
              sMsg = @"image2\LED\drmos\DrMOS LED_(down).bmp";
              break;
            case 4:
              sMsg = @"image2\LED\drmos\DrMOS LED_(over).bmp";
              break;
            case 5:
              sMsg = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
              break;
            case 6:
              sMsg = "458";
              break;
            case 7:
              sMsg = "14";
              break;
            case 8:
              sMsg = "1";
              break;
            case 9:
              sMsg = "537";
              break;
            case 10:
              sMsg = "15";
              break;
            case 17:
            case 18:
              sMsg = "1";
              break;
            default:
              sMsg = (SystemInfor((int)CMOS.Phase2) == "") ? "" : SystemInfor((int)CMOS.Phase2) + " LED";
              break;
          }
          break;
        case (int)Mainboard.SYSTEMINFOR.LED4: //LED_DRMOS2
          switch (index)
          {
            case 6:
              sMsg = "686";
              break;
            case 7:
              sMsg = "48";
              break;
            default:
              sMsg = "1";
              break;
          }
          break;
        case (int)Mainboard.SYSTEMINFOR.LED5: //LED_N_CPU
          switch (index)
          {
            case 6:
              sMsg = "430";
              break;
            case 7:
              sMsg = "68";
              break;
            default:
              sMsg = @"image2\LED\N_CPU_Intel.bmp";
              break;
          }
          break;

        case (int)Mainboard.SYSTEMINFOR.LED6: //LED_N_DDR2
          switch (index)
          {
            case 6:
              sMsg = "589";
              break;
            case 7:
              sMsg = "36";
              break;
            default:
              sMsg = @"image2\LED\N_DDR2.bmp";
              break;
          }
          break;

        case (int)Mainboard.SYSTEMINFOR.LED7: //LED_N_DDR3
          switch (index)
          {
            case 6:
              sMsg = "630";
              break;
            case 7:
              sMsg = "36";
              break;
            default:
              sMsg = @"image2\LED\N_DDR2.bmp";
              break;
          }
          break;
        case (int)Mainboard.SYSTEMINFOR.LED8: //LED_N_NB
          switch (index)
          {
            case 6:
              sMsg = "686";
              break;
            case 7:
              sMsg = "93";
              break;
            default:
              sMsg = "1";
              break;
          }
          break;
        case (int)Mainboard.SYSTEMINFOR.PowerGen1:
          break;
        case (int)Mainboard.SYSTEMINFOR.PowerGen2:
          break;
        case (int)Mainboard.SYSTEMINFOR.PowerGen3:
          break;
        case (int)Mainboard.SYSTEMINFOR.PowerGen4:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.PowerGen5:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.PowerGen6:
          break;
        case (int)Mainboard.SYSTEMINFOR.PowerGen7:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.SignalType:
          sMsg = "";
          break;
        case (int)Mainboard.SYSTEMINFOR.CPU1:
          sMsg = "CPU";
          break;
        case (int)Mainboard.SYSTEMINFOR.CPU2:
          sMsg = "System";
          break;
        case (int)Mainboard.SYSTEMINFOR.MBClass:
          sMsg = "";
          break;
        case (int)Mainboard.SYSTEMINFOR.LED33:
          sMsg = "Realtek";
          break;
        case (int)Mainboard.SYSTEMINFOR.BIOSMODE:
          sMsg = "1";
          break;
        case (int)Mainboard.SYSTEMINFOR.BIOSFlagMODE:
          temp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
          // Returns "1" when bit 7 of the byte from get_NewBios is set.
          sMsg = ((temp >> 7) == 1) ? "1" : "";
          break;
        case (int)Mainboard.SYSTEMINFOR.BIOSSecureBootMODE:
          temp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
          // Keeps only bit 6, so the shift below yields 0 or 1.
          temp &= 0x40;
          sMsg = ((temp >> 6) == 1) ? "1" : "";
          break;
      }
      return sMsg;
    }
    #endregion

    public override string GetBIOS(string ItemName, ref Boolean HasItem)
    {
      // slTemp is passed by reference, so the service can keep data in it between calls.
      return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
    }

    public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
    {
      return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
    }
    /// <summary>
    /// 獲得BIOS檔的資訊
    /// </summary>
    /// <param name="timing">每個register下的資訊</param>
    /// <param name="ItemName">register</param>
    /// <param name="Title">register底下的Title</param>
    /// <param name="HasItem">Title是否存在</param>
    /// <param name="number">  此為1D</param>
    /// <returns></returns>

    public override string GetBIOSC(ref List<String> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
    {
      return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
    }
    /// <summary>
    /// EX : VCCIN Voltage要修改為1.8V
    /// </summary>
    /// <param name="ItemName">VCCIN Voltage</param>
    /// <param name="DataStr">1.8V (會自己轉成 0.8 + 1.0 = 1.8V)</param>
    /// <param name="Write">不用管這個顧名思義為寫入BIOS這個動作</param>
    public override Boolean SetBIOS(string ItemName, string DataStr, string Write = "")
    {
      // Forwards to Class_MSIBIOSDataService. The change is stored there, and WriteBIOS and
      // SCEWinSetValue are separate calls.
      return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
    }
    public override Boolean SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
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
    public override Boolean SCEWinSetValue()
    {
      return Class_MSIBIOSDataService.SetValue();
    }
      public enum GreenPower
      {
          /// <summary>
          /// Ids for setGPMode and runGPMode, counting up from 25400000, apart from the DDRTIMING
          /// (25300000) and CMOS (25200000) ranges.
          /// </summary>
          Performance = 25400000,
          BalanceHFMonitoring,
          EcoMode
      }
      public enum DDRTIMING
      {
          /// <summary>
          /// TIMINGRANGE is 25300000 and TCRC 25300001. GetTimingRange sends these two to
          /// ddrtiming.
          /// </summary>
          TIMINGRANGE = 25300000,
          TCRC
      }
      public enum CMOS
      {
          /// <summary>
          /// Each member is one more than the previous one, from 25200000. Inserting or reordering
          /// members changes every later value, and these ids are passed as ints through the
          /// overrides.
          /// </summary>
          GPUFrequency2 = 25200000,
          GPUFrequency,
          RingRatio,
          Voltage1,
          Voltage2,
          Voltage3,
          Voltage4,
          Voltage5,
          Voltage6,
          DDRRef,
          DDRRef2,
          DDRRef3,
          DDRRef4,
          DDRRef5,
          DDRRef6,
          VolOffset1,
          VolOffset2,
          VolOffset3,
          VolOffset4,
          VolOffset5,
          VolOffset6,
          HWVOL1,
          HWVOL2,
          HWVOL3,
          HWVOL4,
          HWVOL5,
          HWVOL6,
          HWVOL7,
          CPUMutilper,
          FSB,
          Phase1,
          Phase2,
          Phase3,
          Phase4,
          Phase5,
          Phase6,
          LED1,
          LED2,
          LED3,
          LED4,
          LED5,
          LED6,
          LED7,
          Phase2AutoDisable,
          LLC,
          CPUC4,
          Freq,
          PLLOverrideBit,
          DRAMControlDLLCalibration,
          MemoryFrequency,
          PLLOverride,
          FanThreshold,
          FanSpeed1,
          FanSpeed2,
          FanSpeed3,
          FanSpeed4,
          FanSpeed5,
          FanSpeed6
      }
  }
}
