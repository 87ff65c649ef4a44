/*
 * Implements the Mainboard hooks for one board model. It builds lookup tables that pair voltage
 * options with the raw bytes the regulators take over SMBus, reads current settings back from
 * SMBus, BIOS setup data or the Super I/O chip, writes new settings, and reports DRAM frequency
 * and which items the board offers. The constructor fills the tables by calling buildTable for
 * each item index. getVolCount turns a table into display strings, getVol maps a hardware byte
 * back to a table position and value, and setVol writes the byte at a chosen position. Voltages
 * are held as integers in units of 1/100000 V, with -1 meaning Auto. An empty SystemInfor label
 * makes buildTable, getVol and setVol skip that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
  class MS7C58_1 : Mainboard
  {
    /// <summary>
    /// SMBus slave addresses (the _SLV members) and register numbers (the _PORT members) for each
    /// regulator. They are passed as the first and second arguments of Class_MSISMBService.ByteRead
    /// and ByteWrite. Several members share a value, which C# allows, and each is cast to int where
    /// used.
    /// </summary>
    enum DEVICE_SLAVE_ADDRESS
    {
      CLOCK_GEN = 0xD2, //clock_gen
      VOL1_SLV = 64,//cpu vol
      VOL1_PORT = 19,
      VOL2_SLV = 64,//nb/soc vol
      VOL2_PORT = 50,
      VOL3_SLV = 38,//evdd vol
      VOL3_PORT = 1,
      VOL4_SLV = 38,//v1p1 vol
      VOL4_PORT = 3,
      VOL5_SLV = 38, //v2p5 vol
      VOL5_PORT = 2,
      VOL6_SLV = 255,//Tip_vol
      VOL6_PORT = 255,
      REFVOL1_SLV = 34,//ch A1
      REFVOL1_PORT = 2,
      REFVOL2_SLV = 34,//ch A2
      REFVOL2_PORT = 3,
      REFVOL3_SLV = 36,//ch B1
      REFVOL3_PORT = 1,
      REFVOL4_SLV = 36,//chB2
      REFVOL4_PORT = 2,
      REFVOL5_SLV = 32,//chC1
      REFVOL5_PORT = 3,
      REFVOL6_SLV = 255,//~CHC2
      REFVOL6_PORT = 255,
      REFVOL7_SLV = 38,//chD1
      REFVOL7_PORT = 2,
      REFVOL8_SLV = 32,//~chD2
      REFVOL8_PORT = 3,
      REFVOL9_SLV = 42,//chE1
      REFVOL9_PORT = 3,
      REFVOL10_SLV = 38,//ch1p5
      REFVOL10_PORT = 1,
      HW_MONITOR2 = 92,
      HW_MONITOR3 = 90,

    };

    /// <summary>
    /// Warning limits in the same units as the vt tables, so Vol1_Upper 145000 is 1.45 V.
    /// IsWarningLevel compares table entries with the Upper values, and getWarningLevel turns the
    /// limits into table indices. The FSB limits are compared with vt.FSB entries as floats.
    /// </summary>
    enum VOLTAGE_THRESHOLD
    {
      FSB_Upper = 110, FSB_Lower = 100,
      Vol1_Upper = 145000, Vol1_Lower = 0,
      Vol2_Upper = 999999, Vol2_Lower = 0,
      Vol3_Upper = 120000, Vol3_Lower = 0,
      Vol4_Upper = 146000, Vol4_Lower = 0,
      Vol5_Upper = 198000, Vol5_Lower = 0,
      Vol6_Upper = 247100, Vol6_Lower = 110800,
      RefVol_Upper = 990000, RefVol_Lower = 10000,
      RefVol2_Upper = 81000, RefVol2_Lower = 0,
      RefVol3_Upper = 81000, RefVol3_Lower = 0,
      RefVol4_Upper = 131000, RefVol4_Lower = 0,
      RefVol5_Upper = 136000, RefVol5_Lower = 0,
      RefVol6_Upper = 131000, RefVol6_Lower = 0,
      RefVol7_Upper = 121000, RefVol7_Lower = 0,
      RefVol8_Upper = 131000, RefVol8_Lower = 0,
      RefVol9_Upper = 116000, RefVol9_Lower = 0,
      RefVol10_Upper = 350000, RefVol10_Lower = 0,
    };

    /// <summary>
    /// Text that getVol copies over the CMOS string for item 1 before choosing the GPU frequency
    /// path. A value such as "600MHz" would be parsed to 600 there.
    /// </summary>
    private string GPUEngine = "";
    /// <summary>
    /// Opens MSICTL.cfg under the Windows directory as read_INI before any table is built, because
    /// getVol and setVol use its VOL/CPU key. Parallel.For runs buildTable for indices 0 through 31
    /// (its upper bound is exclusive), logging each index by its SYSTEMINFOR name. The indices run
    /// concurrently and in no fixed order.
    /// </summary>
    public MS7C58_1()
    {
      read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
      Parallel.For(0, 32, (i) =>
      {
        Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
        buildTable(i);
      });

      // Only the low nibble of the CPU fan mode matters: 0x02 sets nCPUtemp to 145 and 0x08 sets
      // it to 9. Any other mode leaves nCPUtemp as it was.
      byte nFanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
      switch ((byte)(nFanMode & 0x0F))
      {
        case 0x02: nCPUtemp = 145; break;
        case 0x08: nCPUtemp = 9; break;
        default: break;
      }
    }
    /// <summary>
    /// Sets ratio to the memory multiplier and returns a frequency derived from it and blck.
    /// Bristol CPUs are decoded from PCI configuration reads, all others from an SMU register.
    /// Whole-step cases use ratio*2*blck, so ratio 8 at blck 100 gives 1600. The other cases use
    /// (ratio*2*13333+5)*blck/10000, so ratio 5 at blck 100 gives 1333.35, truncated to 1333 by the
    /// int cast.
    /// </summary>
    public override float GetDRAMFrequency(ref double ratio, double blck)
    {
      int Freq = 0;

      if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
      {
        uint[] info = new uint[4] { 0, 0, 0, 0 };
        // CPUID leaf 1. The 0xFF0FF0 mask keeps the family and model fields of EAX and drops the
        // stepping bits. Only a BristolRidge_E1 match changes what happens below; an unmatched
        // value leaves temp at 0.
        Class_MSICPUService.CPUID(ref info, 0x00000001);
        int temp = 0;

        uint modle = 0;
        if (info != null)
          modle = info[1 - 1] & 0xFF0FF0;

        if (modle == 0x611800)
          temp = (int)CPU_TYPE.BristolRidge_B1;
        else if (modle == 0x611830)
          temp = (int)CPU_TYPE.BristolRidge_E1;
        else if (modle == 0x632600 || modle == 0x632620)
          temp = (int)CPU_TYPE.BristolRidge_C0;
        else if (modle == 0x700830)
          temp = (int)CPU_TYPE.BristolRidge_B2;


        // Keeps only bits 3-7 of offset 0x10C and writes that back. It then takes the low five
        // bits of offset 0x94 as the memory clock code.
        uint value = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10c, false);

        value = value & 0x00F8;
        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, value, false);

        uint val = 0;
        val = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
        val &= 0x001F;
        // A zero code triggers a second attempt. The low bits of 0x10C are set to 1 for
        // BristolRidge_E1, which then reads offset 0x194, or to 3 for any other CPU, which rereads
        // 0x94. The result is masked to five bits again.
        if (val == 0)
        {
          if (temp == (int)CPU_TYPE.BristolRidge_E1)
          {
            value |= 1;
            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, value);
            val = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
          }
          else
          {
            value |= 3;
            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, value);
            val = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
          }

          val &= 0x001F;
        }

        try
        {
          // Codes not listed leave Freq at 0 and ratio at the value the caller passed in.
          switch (val)
          {
            case 0x02: ratio = 1.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x04: ratio = 2.5F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x06: ratio = 4.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;

            // 0x06 and 0x0A both set ratio 4 but use different formulas. At blck 100, 0x06 yields
            // 800 and 0x0A yields (106664+5)*100/10000 = 1066.
            case 0x0A: ratio = 4.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x0E: ratio = 5.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x12: ratio = 8.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;

            case 0x16: ratio = 7.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x1A: ratio = 8.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x1F: ratio = 12.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;

            case 0x19: ratio = 10.5F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            default: break;
          }
        }
        catch
        {
          Freq = 0;
        }
      }
      else
      {
        uint val = 0;
        // Reads the low seven bits of SMU register 0x50200. A zero result falls back to register
        // 0x150200.
        val = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
        if (val == 0)
          val = (Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F);

        try
        {
          // Unlike the Bristol branch, an unknown code here falls to the default of ratio 8 with
          // the 13333 formula, which is 2133 at blck 100. Note that 0x18 and 0x20 both carry ratio
          // 8 but give 1600 and 2133 at blck 100 because their formulas differ.
          switch (val)
          {
            case 0x14: ratio = 5.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x18: ratio = 8.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x1C: ratio = 7.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x20: ratio = 8.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x24: ratio = 12.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x28: ratio = 10.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x29: ratio = 10.25F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x2A: ratio = 14.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x2B: ratio = 10.75F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x2C: ratio = 11.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x2D: ratio = 15.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x2E: ratio = 11.5F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x2F: ratio = 11.75F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x30: ratio = 16.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x31: ratio = 12.25F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x32: ratio = 12.5F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x33: ratio = 17.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x34: ratio = 13.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x35: ratio = 13.25F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x36: ratio = 18.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x37: ratio = 13.75F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x38: ratio = 14.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x39: ratio = 19.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x3A: ratio = 14.5F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x3B: ratio = 14.75F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x3C: ratio = 20.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            case 0x3D: ratio = 15.25F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x3E: ratio = 15.5F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
            case 0x3F: ratio = 21.0F; Freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
            default: ratio = 8.0F; Freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
          }
        }
        catch
        {
          Freq = 0;
        }
      }

      return Freq;
    }


    /// <summary>
    /// Clears csItem and refills it with one display string per entry of the table chosen by Vol,
    /// returning the entry count. Voltage entries are divided by 100000 and shown with four
    /// decimals, so 145000 becomes "1.4500". For the CPU, NB and DDRRef5 tables, -1 shows the
    /// localized m_Auto text. For fan items 59-64, csItem receives the csFanCtl strings while
    /// nCount stays 0.
    /// </summary>
    public override int getVolCount(int Vol, ref List<string> csItem)
    {
      csItem.Clear();
      int nCount = 0;
      string str = "";
      switch (Vol)
      {
        // GPU ratios use one decimal, CPU multipliers two and FSB one, with no scaling.
        case 0:
          nCount = vt.GPURatio.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{vt.GPURatio[i]:0.0}";
            csItem.Insert(i, str);
          }
          break;
        case 4:
          nCount = vt.Multiplier.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{vt.Multiplier[i]:0.00}";
            csItem.Insert(i, str);
          }
          break;
        case 5:
          nCount = vt.FSB.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{vt.FSB[i]:0.0}";
            csItem.Insert(i, str);
          }
          break;
        case 6:
          nCount = vt.Vol1.Count();
          for (int i = 0; i < nCount; i++)
          {
            if (vt.Vol1[i] == -1)
              str = string.Format((string)Application.Current.FindResource("m_Auto"));
            else
              str = $"{(vt.Vol1[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        case 7:
          nCount = vt.Vol2.Count();
          for (int i = 0; i < nCount; i++)
          {
            if (vt.Vol2[i] == -1)
              str = string.Format((string)Application.Current.FindResource("m_Auto"));
            else
              str = $"{(vt.Vol2[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        case 8:
          nCount = vt.Vol3.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{(vt.Vol3[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        case 9:
          nCount = vt.Vol4.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{(vt.Vol4[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        case 10:
          nCount = vt.Vol5.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{(vt.Vol5[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        case 11:
          nCount = vt.Vol6.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{(vt.Vol6[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        // DDR reference items 17-20 and 22-26 all share the single DDRRef table; only item 21 uses
        // DDRRef5.
        case 17:
        case 18:
        case 19:
        case 20:
        case 22:
        case 23:
        case 24:
        case 25:
        case 26:
          nCount = vt.DDRRef.Count();
          for (int i = 0; i < nCount; i++)
          {
            str = $"{(vt.DDRRef[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        case 21:
          nCount = vt.DDRRef5.Count();
          for (int i = 0; i < nCount; i++)
          {
            if (vt.DDRRef5[i] == -1)
              str = string.Format((string)Application.Current.FindResource("m_Auto"));
            else
              str = $"{(vt.DDRRef5[i] / 100000.0):0.0000}";
            csItem.Insert(i, str);
          }
          break;
        case 59:
        case 60:
        case 61:
        case 62:
        case 63:
        case 64:
          for (int i = 0; i < csFanCtl.Count; i++)
            csItem.Insert(i, csFanCtl[i]);

          break;
        default:
          break;
      }
      return nCount;
    }
    /// <summary>
    /// Returns the current value for item Vol as data/100000 and sets pos1 to its index in the
    /// matching vt table. pos1 is 0 when a case does not set it and -1 when a byte is not found.
    /// When bHWAction is false or SystemInfor(Vol) is empty, no hardware is touched and the cached
    /// m_ field from the last read is returned. For regulator items the raw byte is located in the
    /// ToSMBVal table and the same index picks the voltage, so 125000 comes back as 1.25. An
    /// unlisted Vol returns 0.
    /// </summary>
    public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
    {
      pos1 = 0;
      float data = 0;
      byte nData = 0;

      switch (Vol)
      {
        case 1:
          if (bHWAction && (SystemInfor(1) != ""))
          {
            try
            {
              string szGPU_Engine = "";
              // getCMOSFunc gives the GPU engine setting. A value of 0x7F, 0 or less skips the SMU
              // calculation and uses the text or driver path below.
              int gpuEngine = getCMOSFunc((byte)CMOS_Function.GPU_ENGINE, ref szGPU_Engine, false);
              szGPU_Engine = GPUEngine;
              if ((gpuEngine != 0x7f) && (gpuEngine > 0))
              {
                uint[] info = new uint[4] { 0, 0, 0, 0 };
                Class_MSICPUService.CPUID(ref info, 0x00000001);
                int temp = 0;

                uint modle = 0;
                if (info != null)
                {
                  modle = info[1 - 1] & 0xFF0FF0;
                }

                if (modle == 0x611800)
                  temp = (int)CPU_TYPE.BristolRidge_B1;
                else if (modle == 0x611830)
                  temp = (int)CPU_TYPE.BristolRidge_E1;
                else if (modle == 0x632600 || modle == 0x632620)
                  temp = (int)CPU_TYPE.BristolRidge_C0;
                else if (modle == 0x700830)
                  temp = (int)CPU_TYPE.BristolRidge_B2;
                else
                  temp = (int)CPU_TYPE.Unknow;

                uint testPointValue = 0xC001400C;
                // Bits 13-18 of the SMU test point, plus 16, multiplied by the CPU clock give the
                // graphics clock.
                uint testPointData = Class_MSICPUService.READ_SMU(testPointValue) >> 13;
                testPointData &= 0x3F;
                float GfxclkFrequency = ((float)testPointData + 16) * (float)getCPUClock(true);

                uint tmpDid = 0;

                uint iGPU_Amount = 0xC00160D8;
                tmpDid = ((Class_MSICPUService.READ_SMU(iGPU_Amount)) & 0xFE000000) >> 25;

                // Divides in hundredths and rounds half up. A graphics clock of 3200 with
                // gpuEngine 32 gives 32000000/800 = 40000, remainder 0, so UclkDiv is 400; a
                // quotient of 40050 would become 401. The (int) cast applies to GfxclkFrequency
                // before the multiply.
                int UclkDiv = (int)GfxclkFrequency * 10000 / (gpuEngine * 25);
                if (UclkDiv % 100 >= 50)
                  UclkDiv += 100;
                UclkDiv /= 100;

                m_GPUFrequency = UclkDiv * VOLT_UNIT;
              }
              else if (!szGPU_Engine.Equals(Application.Current.FindResource("m_Auto")) && !String.IsNullOrEmpty(szGPU_Engine))
              {
                szGPU_Engine = szGPU_Engine.Replace("MHz", "");
                m_GPUFrequency = float.Parse(szGPU_Engine) * 100000;
              }
              else
                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
            }
            catch
            {
              m_GPUFrequency = 0;
            }
          }
          data = m_GPUFrequency;
          break;
        // Unless the VOL/CPU INI key is "on", which setVol stores after writing VCore, the value
        // comes from BIOS setup data instead of the regulator.
        case 6://cpu vol
          if (bHWAction && (SystemInfor(6) != ""))
          {
            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
            {
              bool bQueried = false;
              if (MOTHERBOARD_VARIABLE.bSupportRaven)
              {
                // The BIOS is queried only while bFirstGetVol is true; later calls reuse m_Vol1.
                // If item 1 of "Override CPU Core Voltage" succeeds, its items 2-4 are read;
                // otherwise items 1-3 of "CPU Core Voltage" are read.
                if (bFirstGetVol)
                {
                  List<string> Bios_info = new List<string>();
                  bool bSuccess1 = false, bSuccess2 = false, bSuccess3 = false, bSuccess4 = false, bSuccess5 = false, bSuccess6 = false, bSuccess7 = false;
                  string strLevel = "0", strLevel2 = "0", strLevel3 = "0", strFixed = "0", strMediumFixed = "0", strSmallFixed = "0", strFastFixed = "0";
                  strFixed = Class_MSIBIOSDataService.GetBIOSC(ref Bios_info, "Override CPU Core Voltage", "Overclocking", ref bSuccess4, "", "", 1);
                  // Joining the current thread with a timeout blocks it for that many
                  // milliseconds, which spaces out the BIOS queries.
                  System.Threading.Thread.CurrentThread.Join(50);
                  if (bSuccess4)
                  {
                    strMediumFixed = Class_MSIBIOSDataService.GetBIOSC(ref Bios_info, "Override CPU Core Voltage", "Overclocking", ref bSuccess5, "false", "false", 2);
                    System.Threading.Thread.CurrentThread.Join(50);
                    strSmallFixed = Class_MSIBIOSDataService.GetBIOSC(ref Bios_info, "Override CPU Core Voltage", "Overclocking", ref bSuccess6, "false", "false", 3);
                    System.Threading.Thread.CurrentThread.Join(50);
                    strFastFixed = Class_MSIBIOSDataService.GetBIOSC(ref Bios_info, "Override CPU Core Voltage", "Overclocking", ref bSuccess7, "false", "false", 4);
                  }
                  else
                  {
                    strLevel = Class_MSIBIOSDataService.GetBIOSC(ref Bios_info, "CPU Core Voltage", "Overclocking", ref bSuccess1, "", "", 1);
                    System.Threading.Thread.CurrentThread.Join(100);
                    strLevel2 = Class_MSIBIOSDataService.GetBIOSC(ref Bios_info, "CPU Core Voltage", "Overclocking", ref bSuccess2, "false", "false", 2);
                    System.Threading.Thread.CurrentThread.Join(100);
                    strLevel3 = Class_MSIBIOSDataService.GetBIOSC(ref Bios_info, "CPU Core Voltage", "Overclocking", ref bSuccess3, "false", "false", 3);
                    System.Threading.Thread.CurrentThread.Join(100);
                  }
                  // The first value that is neither "0" nor "Auto" wins, checked in order: the
                  // three level items, then the four override items. That value is multiplied by
                  // 10. If no query succeeded or no value is usable, the result is 0.
                  if (bSuccess1 || bSuccess2 || bSuccess3 || bSuccess4 || bSuccess5 || bSuccess6 || bSuccess7)
                  {
                    if (!strLevel.Equals("0") && !strLevel.Equals("Auto"))
                      m_Vol1 = (long)Class_LogMessage.StringToInt(strLevel) * 10;
                    else if (!strLevel2.Equals("0") && !strLevel2.Equals("Auto"))
                      m_Vol1 = (long)Class_LogMessage.StringToInt(strLevel2) * 10;
                    else if (!strLevel3.Equals("0") && !strLevel3.Equals("Auto"))
                      m_Vol1 = (long)Class_LogMessage.StringToInt(strLevel3) * 10;
                    else if (!strFixed.Equals("0") && !strFixed.Equals("Auto"))
                      m_Vol1 = (long)Class_LogMessage.StringToInt(strFixed) * 10;
                    else if (!strMediumFixed.Equals("0") && !strMediumFixed.Equals("Auto"))
                      m_Vol1 = (long)Class_LogMessage.StringToInt(strMediumFixed) * 10;
                    else if (!strSmallFixed.Equals("0") && !strSmallFixed.Equals("Auto"))
                      m_Vol1 = (long)Class_LogMessage.StringToInt(strSmallFixed) * 10;
                    else if (!strFastFixed.Equals("0") && !strFastFixed.Equals("Auto"))
                      m_Vol1 = (long)Class_LogMessage.StringToInt(strFastFixed) * 10;
                    else
                      m_Vol1 = 0;
                  }
                  else
                    m_Vol1 = 0;
                  bFirstGetVol = false;
                  bQueried = true;
                }
              }
              else
                m_Vol1 = -1;

              // If a BIOS value is not in the table, one more factor of 10 is tried. For example,
              // 13500 misses, while 135000 is entry 37 (90000 plus 36 steps of 1250). pos1 stays
              // -1 if neither matches.
              pos1 = vt.Vol1.IndexOf(m_Vol1);
              if (bQueried && m_Vol1 > 0 && pos1 < 0)
              {
                m_Vol1 *= 10;
                pos1 = vt.Vol1.IndexOf(m_Vol1);
              }
            }
            else
            {
              // With the key "on", bit 5 of register 0 distinguishes manual from Auto. When set,
              // register 19 holds a code: 0x30 maps to index 29, which is 125000 (1.25 V). When
              // clear, Auto is reported at index 0. The masking assignment in the test changes
              // nData, but nData is read again before use.
              nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0));
              if (((nData &= 0x20) >> 5) == 1)
              {
                nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                pos1 = vt.Vol1ToSMBVal.IndexOf(nData);
                if ((pos1 >= 0) && (pos1 < vt.Vol1.Count()))
                  m_Vol1 = vt.Vol1[pos1];
              }
              else
              {
                m_Vol1 = -1;
                pos1 = vt.Vol1.IndexOf(m_Vol1);
              }
            }

          }
          data = m_Vol1;
          break;
        // Same scheme as the regulator path of item 6, using mode register 32 and value register
        // 50 at the same address. An unknown code leaves m_Vol2 unchanged.
        case 7://nb vol
          if (bHWAction && (SystemInfor(7) != ""))
          {
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32));
            if (((nData &= 0x20) >> 5) == 1)
            {
              nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
              pos1 = vt.Vol2ToSMBVal.IndexOf(nData);
              if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                m_Vol2 = vt.Vol2[pos1];
            }
            else
              m_Vol2 = -1;
          }
          data = m_Vol2;
          break;
        case 8://evdd vol
          if (bHWAction && (SystemInfor(8) != ""))
          {
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

            // A byte of 128 is read as 0, the code for 105000, because 128 is not in the table:
            // codes run from 0x81 to 0x94 and from 0 to 45.
            if (nData == 128)
              nData = 0;

            pos1 = vt.Vol3ToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
              m_Vol3 = vt.Vol3[pos1];
          }
          data = m_Vol3;
          break;
        case 9://v1p1 vol
          if (bHWAction && (SystemInfor(9) != ""))
          {
            // Codes 0x81-0xA9 map to 80000-120000 and codes 0-29 map to 121000-150000, so 128
            // folds into code 0, which is 1.21.
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

            if (nData == 128)
              nData = 0;

            pos1 = vt.Vol4ToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
              m_Vol4 = vt.Vol4[pos1];
          }
          data = m_Vol4;
          break;
        case 10://v2p5 vol
          if (bHWAction && (SystemInfor(10) != ""))
          {
            // Codes 0x81-0x94 map to 160000-179000 and codes 0-60 map to 180000-240000; 128 again
            // folds into code 0, which is 1.80.
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

            if (nData == 128)
              nData = 0;

            pos1 = vt.Vol5ToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
              m_Vol5 = vt.Vol5[pos1];
          }
          data = m_Vol5;
          break;
        case 11:  //vram vol
          if (bHWAction && (SystemInfor(11) != ""))
          {
            // hw_getVRAM returns a table index directly, so no reverse lookup is needed. An
            // out-of-range index keeps the cached value.
            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
            if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
              m_Vol6 = vt.Vol6[pos1];
          }
          data = m_Vol6;
          break;
        case 17:
          if (bHWAction && SystemInfor(17) != "")
          {
            // A byte of 64 falls in the gap between the two DDRRef code ranges (0-63 and 65-79).
            // It is read as 0, which maps to 75000.
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

            if (nData == 64)
              nData = 0;

            pos1 = vt.DDRRefToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
              m_RefVol1 = vt.DDRRef[pos1];
          }
          data = m_RefVol1;
          break;
        case 18:
          if (bHWAction && (SystemInfor(18) != ""))
          {
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

            if (nData == 64)
              nData = 0;

            pos1 = vt.DDRRefToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
              m_RefVol2 = vt.DDRRef[pos1];
          }
          data = m_RefVol2;
          break;
        case 19:
          if (bHWAction && (SystemInfor(19) != ""))
          {
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

            if (nData == 64)
              nData = 0;

            pos1 = vt.DDRRefToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
              m_RefVol3 = vt.DDRRef[pos1];
          }
          data = m_RefVol3;
          break;
        case 20:
          if (bHWAction && (SystemInfor(20) != ""))
          {
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

            if (nData == 64)
              nData = 0;

            pos1 = vt.DDRRefToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
              m_RefVol4 = vt.DDRRef[pos1];
          }
          data = m_RefVol4;
          break;
        // Item 21 reads no hardware and only returns the cached m_RefVol5.
        case 21:
          if (bHWAction && (SystemInfor(21) != ""))
          {
          }
          data = m_RefVol5;
          break;
        case 22:
          if (bHWAction && (SystemInfor(22) != ""))
          {
            nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

            if (nData == 64)
              nData = 0;

            pos1 = vt.DDRRefToSMBVal.IndexOf(nData);
            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
              m_RefVol6 = vt.DDRRef[pos1];
          }
          data = m_RefVol6;
          break;
        // Items 42-48 read the Super I/O voltage monitor at the given register. data is scaled by
        // 100 here and divided by 100000 on return, so the result is the reading divided by 1000.
        case 42://cpu vol
          if (bHWAction && (SystemInfor(42) != ""))
          {
            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x008B);
          }
          data = m_HWVol1 * 100;
          break;
        case 43:  //v3p3
          if (bHWAction && (SystemInfor(43) != ""))
          {
            // Retries while the reading is 0 or negative, for at most seven reads (index 0 through
            // 6), then keeps the last reading. The v3p3 reading is doubled each time.
            int index = 0;
            do
            {
              m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x008D) * 2;
              if (index > 5)
              {
                break;
              }
              index++;
            } while (m_HWVol2 <= 0);
          }
          data = m_HWVol2 * 100;
          break;
        case 44:  //cpu nb vol
          if (bHWAction && (SystemInfor(44) != ""))
          {
            int index = 0;
            do
            {
              m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x008C);

              if (index > 5)
              {
                break;
              }
              index++;
            } while (m_HWVol3 <= 0);

          }
          data = m_HWVol3 * 100;
          break;
        case 45:  //v5
          if (bHWAction && (SystemInfor(45) != ""))
          {
            int index = 0;
            do
            {
              m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x008A);

              if (index > 5)
              {
                break;
              }
              index++;
            } while (m_HWVol4 <= 0);
          }
          data = m_HWVol4 * 100;
          break;
        case 46:    //dram vol
          if (bHWAction && (SystemInfor(46) != ""))
          {
            int index = 0;
            do
            {
              m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x008C);

              if (index > 5)
              {
                break;
              }
              index++;
            } while (m_HWVol5 <= 0);
          }
          data = m_HWVol5 * 100;
          break;
        case 47://a11 vol
          if (bHWAction && (SystemInfor(47) != ""))
          {
            int index = 0;
            do
            {
              m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x0086);

              if (index > 5)
              {
                break;
              }
              index++;
            } while (m_HWVol6 <= 0);
          }
          data = m_HWVol6 * 100;
          break;
        case 48://mem vtt vol
          if (bHWAction && (SystemInfor(48) != ""))
          {
            int index = 0;
            do
            {
              m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x0086);

              if (index > 5)
              {
                break;
              }
              index++;
            } while (m_HWVol7 <= 0);
          }
          data = m_HWVol7 * 100;
          break;
      }
      return data / 100000;
    }

    /// <summary>
    /// Returns, as a double, the table index of each item's default, or -1 for items not listed or
    /// defaults missing from the table. CPU and NB default to Auto at index 0. EVDD and 1P8 default
    /// to the entry whose code is 0 (105000 and 180000). DRAM defaults to 121000, VRAM to 150000 (i
    /// = 200 in buildVolTable6), and DDR reference items to code 0, which is index 63 (75000).
    /// </summary>
    public override double getVolDefault(int Vol)
    {
      double data = -1;
      switch (Vol)
      {
        case 4://cpu ratio
          data = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
          break;
        case 6://cpu vol
          data = vt.Vol1.IndexOf(-1);
          break;
        case 7://nb vol
          data = vt.Vol2.IndexOf(-1);
          break;
        case 8://evdd vol
          data = vt.Vol3ToSMBVal.IndexOf(0);
          break;
        case 9://v1p1 vol
          data = vt.Vol4.IndexOf(121000);
          break;
        case 10://v2p5 vol
          data = vt.Vol5ToSMBVal.IndexOf(0);
          break;
        case 11://vram vol
          data = vt.Vol6.IndexOf(150000);
          break;
        case 17://a1/2 vol
        case 18:
        case 19://b1/2
        case 20:
        case 22://e2
          data = vt.DDRRefToSMBVal.IndexOf(0);
          break;
        case 21:
          data = vt.DDRRef5ToSMBVal.IndexOf(0);
          break;
        default:
          break;
      }
      return data;
    }
    /// <summary>
    /// pos must be a valid index into the table for Vtype, or the List indexer throws. CPU, NB,
    /// EVDD and DRAM warn at or above their limit; the others warn only above it. For the CPU table
    /// this means index 45 (145000) and higher. Vol2 peaks at 130000, below Vol2_Upper, so NB does
    /// not warn with the table built here. FSB and item 22 never warn, and Auto (-1) is below every
    /// limit.
    /// </summary>
    public override bool IsWarningLevel(int pos, int Vtype)
    {
      bool bWarning = false;
      switch (Vtype)
      {
        case 5:
          break;
        case 6://cpu voltage
          if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
            bWarning = true;
          break;
        case 7://nb voltage
          if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
            bWarning = true;
          break;
        case 8://evdd voltage
          if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
            bWarning = true;
          break;
        case 9://v1p1 voltage
          if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
            bWarning = true;
          break;
        case 10://v2p5 voltage
          if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
            bWarning = true;
          break;
        case 11://vram voltage
          if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
            bWarning = true;
          break;
        case 17://Vref voltage
        case 18:
        case 19:
        case 20:
          if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
            bWarning = true;
          break;
        case 21:
          if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
            bWarning = true;
          break;
        case 22://v1p05 voltage
          bWarning = false;
          break;
      }

      return bWarning;
    }
    /// <summary>
    /// Converts the threshold values into table indices. Each limit is matched by ordering the
    /// table by GetVoltageDiscount against the threshold and taking the lowest-ranked entry (the
    /// earliest on ties, since OrderBy is stable), then finding its index. First throws on an empty
    /// table, so the table must be built before this is called. Most items get minIndex 0; VRAM and
    /// DDR reference items 17-20 also derive minIndex from a lower threshold.
    /// </summary>
    public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
    {
      switch (Vtype)
      {
        // FSB looks for exact entries of 100 and 110. If either is missing, the index falls back
        // to the first or last entry.
        case 5://fsb
          minIndex = (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
          maxIndex = (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper)) : (vt.FSB.Count - 1);
          break;
        case 6://cpu voltage
          {
            bool isMax = true;
            int temp = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
            maxIndex = (vt.Vol1.IndexOf(temp) > -1) ? (vt.Vol1.IndexOf(temp)) : 0;

            isMax = false;

            minIndex = 0;
          }
          break;
        // NB has no limit here, so both indices are 0.
        case 7://nb voltage
          {
            bool isMax = false;
            maxIndex = 0;

            isMax = false;

            minIndex = 0;
          }
          break;
        case 8://evdd voltage
          {
            bool isMax = true;
            int temp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
            maxIndex = (vt.Vol3.IndexOf(temp) > -1) ? (vt.Vol3.IndexOf(temp)) : 0;

            isMax = false;

            minIndex = 0;
          }
          break;
        case 9://v1p1 voltage
          {
            bool isMax = true;
            int temp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
            maxIndex = (vt.Vol4.IndexOf(temp) > -1) ? (vt.Vol4.IndexOf(temp)) : 0;

            isMax = false;

            minIndex = 0;
          }
          break;
        case 10://v2p5 voltage
          {
            bool isMax = true;
            int temp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
            maxIndex = (vt.Vol5.IndexOf(temp) > -1) ? (vt.Vol5.IndexOf(temp)) : 0;

            isMax = false;

            minIndex = 0;
          }
          break;
        case 11://vram voltage
          {
            bool isMax = true;
            int temp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
            maxIndex = (vt.Vol6.IndexOf(temp) > -1) ? (vt.Vol6.IndexOf(temp)) : 0;

            isMax = true;

            temp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
            minIndex = (vt.Vol6.IndexOf(temp) > -1) ? (vt.Vol6.IndexOf(temp)) : 0;
          }
          break;
        case 17://Vref voltage
        case 18:
        case 19:
        case 20:
          {
            bool isMax = true;
            int temp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
            maxIndex = (vt.DDRRef.IndexOf(temp) > -1) ? (vt.DDRRef.IndexOf(temp)) : 0;

            isMax = true;

            temp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
            minIndex = (vt.DDRRef.IndexOf(temp) > -1) ? (vt.DDRRef.IndexOf(temp)) : 0;
          }
          break;
        case 21:
          {
            bool isMax = true;
            int temp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
            maxIndex = (vt.DDRRef5.IndexOf(temp) > -1) ? (vt.DDRRef5.IndexOf(temp)) : 0;

            isMax = true;

            temp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
            minIndex = (vt.DDRRef5.IndexOf(temp) > -1) ? (vt.DDRRef5.IndexOf(temp)) : 0;
          }
          break;
      }
    }
    /// <summary>
    /// Index 0 is Auto (-1, code 255). Codes 0x68 down to 0x08 in steps of 2 then map to
    /// 90000-150000 in steps of 1250; code 0x66 is 91250. This gives 50 entries, and the value list
    /// and code list stay index-aligned.
    /// </summary>
    void buildVolTable1()
    {
      long startVal = 0x68, endVal = 0x8;
      long startData = 90000, endData = 150000;
      vt.Vol1.Add(-1);
      vt.Vol1ToSMBVal.Add(255);
      for (int i = (int)startVal; i >= (int)endVal; i -= 2)
      {
        vt.Vol1ToSMBVal.Add((byte)i);
        vt.Vol1.Add(startData + Math.Abs((i - startVal) * (endData - startData) / (endVal - startVal)));
      }
    }
    /// <summary>
    /// Auto first, then codes 0x68 down to 0x28 in steps of 2 map to 90000-130000 in steps of 1250,
    /// for 34 entries.
    /// </summary>
    void buildVolTable2()
    {
      vt.Vol2.Add(-1);
      vt.Vol2ToSMBVal.Add(255);
      for (int i = 0x68; i >= 0x28; i -= 2)
      {
        vt.Vol2ToSMBVal.Add((byte)i);
        vt.Vol2.Add(90000 + Math.Abs((i - 104) * 40000 / -64));
      }
    }
    /// <summary>
    /// Two code ranges share one table. Codes 0x94 down to 0x81 give 85000-104000, and codes 0-45
    /// give 105000-150000, each step adding 1000. Values therefore rise with the index while the
    /// codes jump from 0x81 to 0, giving 66 entries.
    /// </summary>
    void buildVolTable3()
    {
      long startVal = (0x80 + 0x14);
      long endVal = 0x80 + 0x01;
      long startData = 85000, endData = 104000;

      long startVal1 = 0;
      long endVal1 = 45;
      long startData1 = 105000, endData1 = 150000;

      for (int i = (int)startVal; i >= (int)endVal; i--)
      {
        vt.Vol3ToSMBVal.Add((int)i);
        vt.Vol3.Add(startData + Math.Abs((i - startVal) * (endData - startData) / (endVal - startVal)));
      }

      for (int i = (int)startVal1; i <= (int)endVal1; i++)
      {
        vt.Vol3ToSMBVal.Add((int)i);
        vt.Vol3.Add(startData1 + Math.Abs((i - startVal1) * (endData1 - startData1) / (endVal1 - startVal1)));
      }
    }
    /// <summary>
    /// Codes 0xA9 down to 0x81 give 80000-120000, then codes 0-29 give 121000-150000, 1000 per
    /// code, for 71 entries.
    /// </summary>
    void buildVolTable4()
    {
      for (int i = (int)(0x80 + 0x29); i >= (int)(0x40 + 0x41); i--)
      {
        vt.Vol4ToSMBVal.Add((int)i);
        vt.Vol4.Add(80000 + Math.Abs((i - 169) * 40000 / -40));
      }
      for (int i = 0; i <= 29; i++)
      {
        vt.Vol4ToSMBVal.Add((int)i);
        vt.Vol4.Add(121000 + Math.Abs((i) * (29000) / 29));
      }
    }
    /// <summary>
    /// Codes 0x94 down to 0x81 give 160000-179000, then codes 0-60 give 180000-240000, 1000 per
    /// code, for 81 entries.
    /// </summary>
    void buildVolTable5()
    {
      for (int i = (int)(0x80 + 0x14); i >= (int)(0x40 + 0x41); i--)
      {
        vt.Vol5ToSMBVal.Add((byte)i);
        vt.Vol5.Add(160000 + Math.Abs((i - 148) * 19000 / -19));
      }
      for (int i = 0; i <= 60; i++)
      {
        vt.Vol5ToSMBVal.Add((byte)i);
        vt.Vol5.Add(180000 + Math.Abs(i * (60000) / 60));
      }
    }
    /// <summary>
    /// 508 entries with no SMBus codes. Entry i is ((i-200)*400+90000)*5/3 in integer math, so i =
    /// 0 gives 16666, i = 200 gives 150000, and each step adds about 667.
    /// </summary>
    void buildVolTable6()
    {
      for (int i = 0; i < 508; i++)
      {
        long tmpData = ((i - 200) * 400 + 90000) * 5 / 3;
        vt.Vol6.Add(tmpData);
      }
    }
    /// <summary>
    /// Fills the table for one item index. Voltage tables are built only when SystemInfor returns a
    /// label for that item; otherwise the table stays empty, and later lookups find nothing. Item 4
    /// passes whether the board string, upper-cased, is "Z68". Each case adds to its own lists.
    /// </summary>
    void buildTable(int Vol)
    {
      string str;

      switch (Vol)
      {
        case 0:
          CPU.BuildGPURatioTable(ref vt.GPURatio);
          break;
        case 4:
          CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
          break;
        case 5:
          CPU.BuildFSBTable(ref vt.FSB);
          break;
        case 6:
          if (SystemInfor(6) != "")
            buildVolTable1();
          break;
        case 7:
          if (SystemInfor(7) != "")
            buildVolTable2();
          break;
        case 8:
          if (SystemInfor(8) != "")
            buildVolTable3();
          break;
        case 9:
          if (SystemInfor(9) != "")
            buildVolTable4();
          break;
        case 10:
          if (SystemInfor(10) != "")
            buildVolTable5();
          break;
        case 11:
          if (SystemInfor(11) != "")
            buildVolTable6();
          break;
        case 17:
          if (SystemInfor(17) != "")
            buildRefVolTable();
          break;
        case 21:
          if (SystemInfor(21) != "")
            buildRefVolTable5();
          break;
        // Fan threshold choices run from 100 rpm to 5000 rpm in steps of 100, for 50 entries.
        case 33:
          for (int i = 1; i <= 50; i++)
          {
            str = (i * 100) + " rpm";
            csFanThreshold.Add(str);
          }
          break;
        // Fan control choices as percentage strings, highest first.
        case 59:
        case 60:
          {
            csFanCtl.Add("100");
            csFanCtl.Add("75");
            csFanCtl.Add("50");
            csFanCtl.Add("25");
            break;
          }
        default:
          break;
      }
    }
    /// <summary>
    /// Codes 63 down to 0 give 43500-75000 in steps of 500, then codes 65-79 give 77500-112500 in
    /// steps of 2500, for 79 entries. Code 64 is absent, which is why getVol reads 64 as 0.
    /// </summary>
    void buildRefVolTable()
    {
      for (int i = 0x3F; i >= 0; i--)
      {
        vt.DDRRefToSMBVal.Add((byte)i);
        vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / -63));
      }
      for (int i = 65; i <= 0x4F; i++)
      {
        vt.DDRRefToSMBVal.Add((byte)i);
        vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 35000 / 14));
      }
    }
    void buildRefVolTable5()
    {
    }
    /// <summary>
    /// Uses the same address 64 and register 19 as VOL1. Register 0x53 is set to 90 before the
    /// change and 255 after it, bracketing both writes. Bit 5 of register 0 is set for a fixed
    /// voltage (pos above 0) and cleared for Auto (pos 0). Register 19 then gets the code for pos,
    /// or 88 for Auto; pos 29 writes 0x30, which getVol maps back to 125000. pos must index
    /// vt.Vol1ToSMBVal.
    /// </summary>
    public void SetVCore(int pos)
    {
      Class_MSISMBService.ByteWrite(64, 0x53, 90);
      byte nData = (byte)Class_MSISMBService.ByteRead(64, 0);
      if (pos > 0)
        nData |= 0x0020;
      else
        nData &= 0xDF;
      Class_MSISMBService.ByteWrite(64, 0, nData);
      Class_MSISMBService.ByteWrite(64, 19, pos == 0 ? 88 : vt.Vol1ToSMBVal[pos]);
      Class_MSISMBService.ByteWrite(64, 0x53, 255);

    }
    /// <summary>
    /// Same sequence as SetVCore, using register 32 for the mode bit and register 50 for the value,
    /// which are the registers getVol reads for item 7.
    /// </summary>
    public void SetNBVol(int pos)
    {

      Class_MSISMBService.ByteWrite(64, 0x53, 90);
      byte nData = (byte)Class_MSISMBService.ByteRead(64, 32);
      if (pos > 0)
        nData |= 0x0020;
      else
        nData &= 0xDF;
      Class_MSISMBService.ByteWrite(64, 32, nData);
      Class_MSISMBService.ByteWrite(64, 50, pos == 0 ? 88 : vt.Vol2ToSMBVal[pos]); //68 is max , 40 is min
      Class_MSISMBService.ByteWrite(64, 0x53, 255);
    }

    /// <summary>
    /// pos indexes the item's ToSMBVal table, as built by buildTable and returned by getVol. Only
    /// the CPU voltage stores "on" under VOL/CPU, which switches later getVol calls to reading the
    /// regulator. VRAM and item 21 write nothing.
    /// </summary>
    public override void setVol(int Vol, int pos)
    {
      switch (Vol)
      {
        case 6://cpu voltage
          if (SystemInfor(6) != "")
          {
            SetVCore(pos);
            read_INI.IniWriteValue("VOL", "CPU", "on");
          }
          break;
        case 7://nb voltage
          if (SystemInfor(7) != "")
            SetNBVol(pos);
          break;
        case 8://evdd voltage
          if (SystemInfor(8) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
          break;
        case 9://v1p1 voltage
          if (SystemInfor(9) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
          break;
        case 10://v2p5 voltage
          if (SystemInfor(10) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
          break;
        case 11://vram voltage

          break;
        case 17://Vref voltage
          if (SystemInfor(17) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case 18:
          if (SystemInfor(18) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case 19:
          if (SystemInfor(19) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case 20:
          if (SystemInfor(20) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
          break;
        case 21:
          break;
        case 22:
          if (SystemInfor(22) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
          break;
      }
    }
    /// <summary>
    /// Returns the label for an item index, or an empty string when the board does not offer that
    /// item. buildTable, getVol and setVol use the empty string as an on/off switch. Some labels
    /// depend on the CPU name, the board string sMB or the OS text. Items 110 and 111 read flag
    /// bits each time they are asked.
    /// </summary>
    public override string SystemInfor(int info, int index = 0)
    {
      string str = "";
      byte bData;
      switch (info)
      {
        case 100:
          str = "AMD";
          break; //cpu name
        case 101:
          str = sMB;  //cpu model
          break;
        case 102:
          str = "AMD";
          break; //chipset name
        case 103:
          str = sMB;
          break; //chipset model
        case 104: str = "Nuvoton"; break;  //mb vendor
        case 105: str = GetSuperIO(); break;  //SIO model       
        case 4://Ratio
          // CPU Ratio is offered only on the two listed 64-bit Windows versions, and not with a
          // Bristol CPU or an A320 board string.
          if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
            str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))
              ? "" : "CPU Ratio";
          break;
        case 1: //GPU engine
          break;
        case 2:   //DDR freq
          break;
        case 5: //FSB
          break;
        case 36: //HW monitor

          break;
        case 39:    //GetLDNEnable
          break;
        case 6://cpu voltage
          str = "CPU Core voltage";
          break;
        case 7://nb voltage
          str = "CPU NB/Soc voltage";
          break;
        case 8://evdd voltage
          // VDDP is offered only for Bristol, Raven or Picasso CPU names.
          str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?
          "CPU VDDP voltage" : "";
          break;
        case 9://v1p1 voltage
          str = "DRAM voltage";
          break;
        case 10://v2p5 voltage
          str = "CPU 1P8 voltage";
          break;
        case 11://vram voltage
          break;
        case 16://ddr vref
          str = "DDR VREF";
          break;
        case 17://A12 voltage
          break;
        case 18://A34 voltage
          break;
        case 19://B12 voltage
          break;
        case 20://B34 voltage
          break;
        case 21://E12 voltage
          break;
        case 22://1p5 voltage
          break;
        case 42://cpu vol
          break;
        case 43:  //v3p3
          str = "";
          break;
        case 44:  //cpu nb vol
          str = "CPU NB/Soc voltage";
          break;
        case 45:  //v5
          str = "";
          break;
        case 46:    //dram vol
          str = "";
          break;
        case 47://a11 vol
          str = "";
          break;
        case 48://mem vtt vol
          str = "";
          break;
        case 33:
          break;
        case 59:
          str = "CPU fan 1";
          break;
        case 60:
          break;
        case 61:
          str = "SYS fan 1";
          break;
        case 62:
          str = "SYS fan 2";
          break;
        case 63:
          break;
        case 64:
          break;
        case 65:
          break;

        case 70://SystemMB1        
          str = "1";
          break;
        case 76://fan1            
          str = "1";
          break;
        case 77://fan2        
          // The second fan is hidden on A320 boards and with Bristol CPUs.
          str = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ?
              "" : "1";
          break;
        case 79://fan4
          break;
        case 81://temp 1
          str = "CPU";
          break;
        case 93://cpu tscale
          break;
        case 82:
          str = "System";
          break;
        case 83:
          str = "";
          break;
        case 96: //audio vendor
          str = "Realtek";
          break;
        case 97://audio ci
          break;
        case 99://LAN vendor
          str = "Realtek";
          break;
        case 109: //SystemMB2
          str = "1";
          break;
        case 111: //CPU over heat
          // Item 111 is "1" when the top bit of get_NewBios is set, and item 110 is "1" when bit 6
          // of get_NewFlag is set.
          bData = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
          str = ((bData >> 7) == 0x01) ?
                                    "1" : "";
          break;
        case 110: //CPU over heat
          bData = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
          bData &= 0x40;
          str = ((bData >> 6) == 0x01) ?
                                    "1" : "";
          break;
        case 3:
          break;
        case 12:
          break;
        case 13:
          break;
        case 14:
          break;
        case 15:
          break;
        case 23:
          break;
        case 24:
          break;
        case 25:
          break;
        case 26:
          break;
        case 27:
          break;
        case 28:
          break;
        case 29:
          break;
        case 30:
          break;
        case 31:
          break;
        case 32:
          break;
        case 34:
          break;
        case 35:
          break;
        case 37:
          break;
        case 38:
          break;
        case 40:
          break;
        case 41:
          break;
        case 49:
          break;
        case 50:
          break;
        case 51:
          break;
        case 52:
          break;
        case 53:
          break;
        case 54:
          break;
        case 55:
          break;
        case 56:
          break;
        case 57:
          break;
        case 58:
          break;
        case 78:
          break;
        case 80:
          break;
        case 84:
          break;
        case 85:
          break;
        case 86:
          break;
        case 87:
          break;
        case 88:
          break;
        case 89:
          break;
        case 90:
          break;
        case 91:
          break;
        case 92:
          break;
        case 94:
          break;
        case 95:
          break;
        case 98:
          break;
        case 106:
          break;
        case 107:
          break;
        case 108:
          break;
      }

      return str;
    }
    /// <summary>
    /// Returns localized display names from the application resources for the overclocking items.
    /// EVDD follows the same Bristol, Raven or Picasso rule as SystemInfor. FindResource throws if
    /// a key is missing.
    /// </summary>
    public override string OC_HW_Item(int info)
    {
      string str = "";

      switch (info)
      {
        case 6://cpu voltage
          str = (string)Application.Current.FindResource("m_CPUCore_V");
          break;
        case 7://nb voltage
          str = (string)Application.Current.FindResource("m_CPUNB_Soc");
          break;
        case 8://evdd voltage
          str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?
             (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
          break;
        case 9://v1p1 voltage
          str = (string)Application.Current.FindResource("m_DRAM_V");
          break;
        case 10://v2p5 voltage
          str = (string)Application.Current.FindResource("m_CPU1P8_V");
          break;
        case 11://vram voltage
          break;
        case 17://A12 voltage
          break;
        case 18://A34 voltage
          break;
        case 19://B12 voltage
          break;
        case 20://B34 voltage
          break;
        case 21://E12 voltage
          break;
        case 22://1p5 voltage
          break;
        case 23:
          break;
        case 42://cpu vol
          break;
        case 43:  //v3p3
          str = "";
          break;
        case 44:  //cpu nb vol
          str = (string)Application.Current.FindResource("m_CPUNB_Soc");
          break;
        case 45:  //v5
          str = "";
          break;
        case 46:    //dram vol
          str = "";
          break;
        case 47://a11 vol
          str = "";
          break;
        case 48://mem vtt vol
          str = "";
          break;

        case 59:
          str = "CPU fan 1";
          break;
        case 60:
          break;
        case 61:
          str = "SYS fan 1";
          break;
        case 62:
          str = "SYS fan 2";
          break;
        case 63:
          break;
        case 64:
          break;
        case 65:
          break;
        case 81:
          str = (string)Application.Current.FindResource("m_CPU");
          break;
        case 93:
          break;
        case 82:
          str = (string)Application.Current.FindResource("m_SYS");
          break;
        case 83:
          break;
      }

      return str;
    }
      /// <summary>
      /// Selector passed to getCMOSFunc by getVol for the GPU engine setting.
      /// </summary>
      public enum CMOS_Function
      {
          GPU_ENGINE = 0
      }
      /// <summary>
      /// CPU model tags assigned from the masked CPUID value. The members count up from 5200000, so
      /// E1 is 5200001 and so on. Only BristolRidge_E1 changes behaviour in GetDRAMFrequency.
      /// </summary>
      public enum CPU_TYPE
      {
          BristolRidge_B1 = 5200000,
          BristolRidge_E1,
          BristolRidge_C0,
          BristolRidge_B2,
          Unknow
      }
  }
}
