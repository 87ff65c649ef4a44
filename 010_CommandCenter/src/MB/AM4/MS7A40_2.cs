/*
 * Models one AM4 mainboard: it builds lookup tables that pair hardware register codes with
 * voltages, reads and writes those voltages through SMBus, a VR controller object, SMU reads and
 * the Super I/O service, and reports which items the board supports and what labels they get. The
 * constructor fills the shared vt tables through buildTable, and SystemInfor gates each item: a
 * non-empty string means supported. getVolCount turns a table into display strings and setVol
 * writes the code stored at a chosen position. getVol reads the hardware back, maps the result to
 * a position (pos1) and a cached m_Vol* value, and returns volts. The tables must be built before
 * any position-based call, and the INI flag VOL/CPU, set by setVol, changes how getVol reads the
 * core voltage.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

namespace CommandCenter.MB.AM4
{
  /// <summary>
  /// Voltages in every table and threshold are hundred-thousandths of a volt (121000 is 1.21 V, per
  /// the code's own notes). Each ...ToSMBVal list is index-aligned with its voltage list, so one
  /// position picks both the register code to write and the voltage to show.
  /// </summary>
  internal class MS7A40_2 : Mainboard
  {    
    /// <summary>
    /// Text that getVol's GPU branch compares against the localized Auto label and parses after
    /// stripping "MHz"; getVol treats an empty value as no user setting and falls back to
    /// getIGDFrequency.
    /// </summary>
    private string GPUEngine = string.Empty;
    // Constructors
    public MS7A40_2()
    {
      // 韌體設定檔檢查
      read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
      // The INI file is opened before any table is built. Each index from 0 through 31 is logged
      // and handed to buildTable; Parallel.For may run these calls concurrently and in any order,
      // and it returns only after all of them have finished. Indices that match no case in
      // buildTable do nothing.
      Action<int> action = (i) =>
      {
        // The index is cast to SYSTEMINFOR only for the log text; an index with no named member
        // prints as its number.
        Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
        buildTable(i);

      };
      // 初始化功能表
      System.Threading.Tasks.Parallel.For(
            (int)0,
            (int)32,
            action);
      // 初始化IC設定檔
      ir35201 = new UPI.IR35201(Class_MSISMBService);

      // Only the low nibble of the CPU fan mode byte decides nCPUtemp: 0x02 selects 145 and 0x08
      // selects 9. Any other mode leaves nCPUtemp at whatever value the base class holds.
      byte fan = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)nCPUFan_Bank, 0);
      switch ((byte)(fan & 0x0F))
      {
        case 0x02:
          nCPUtemp = 145; break;
        case 0x08:
          nCPUtemp = 9; break;
      }
      // These two selectors are fixed and do not depend on the fan mode read above.
      nNBtemp = 146;
      nSystemp2 = 148;
    }
    // Memory frequency
    public override float GetDRAMFrequency(ref double ratio, double blck)
    {
      // Returns the memory figure and writes the matching ratio through ref. Codes on the 100 base
      // give ratio × 2 × blck. Codes on the 133 base give (ratio × 2 × 13333 + 5) × blck / 10000,
      // truncated to an int. For example, ratio 8 on the 100 base with blck 100 gives 1600, and
      // ratio 10 on the 133 base gives (266660 + 5) × 100 / 10000 = 2666.65, which becomes 2666.
      // The int is returned as a float.
      int tmp = 0;
      uint temp;

      // CPUs whose name contains "Bristol" take the code from PCI configuration space; every other
      // CPU takes it from an SMU register.
      if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
      {
        uint[] cpuid = new uint[4];
        Class_MSICPUService.CPUID(ref cpuid, 1);
        int Stepping = 0;
        uint masked = 0;
        if (cpuid != null)
        {
          // The mask keeps the CPUID model, family and extended-model bits and drops the stepping
          // nibble, so all steppings of one model fall into the same case. A null cpuid leaves
          // masked at 0, which falls to default with Stepping 0.
          masked = cpuid[0] & 0xFF0FF0;
        }
        switch (masked)
        {
          case 0x610F00:
            Stepping = 1; //BlB1
            break;
          case 0x610F30:
            Stepping = 2; //BlE1,E2
            break;
          case 0x630F00:
          case 0x630F80:
            Stepping = 3; //ST1,P1
            break;
          case 0x700F00:
            Stepping = 4; //ST-B2
            break;
          default:
            break;
        }
        // Clears the low three bits of config register 0x10C and writes the value back before the
        // clock code is read, so the later OR of 0x01 or 0x03 sets a clean field.
        uint Temp = Class_PELRAVELCommService.readPCICFG(0x00, 0x01, 0x18, 0x10C);
        Temp &= (uint)0xF8;
        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, Temp);

        uint MemClockValue = 0;
        // Only the low five bits hold the clock code. A zero code triggers one retry after the
        // selector in 0x10C is set.
        MemClockValue = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x94);     // Check DDR2400
        MemClockValue &= (uint)0x1F;
        if (MemClockValue == 0)
        {
          // Stepping 2 sets selector value 1 and re-reads register 0x194. Every other stepping,
          // including 0 when no case matched, sets 3 and re-reads 0x94.
          if (Stepping == 0x2)
          {
            Temp = Temp | (uint)0x01; //10000 CLK
            Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, Temp);
            MemClockValue = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x194);
          }
          else
          {
            Temp = Temp | (uint)0x03; //13333 CLK
            Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, Temp);
            MemClockValue = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x94);
          }
          MemClockValue &= 0x1F;
        }

        try
        {
          // A code not listed here leaves tmp at 0 and ratio unchanged, so the caller gets 0 and
          // its own ratio back.
          switch (MemClockValue)
          {
            case 0x02:
              ratio = 1;
              tmp = (int)Convert.ToDouble((ratio * 2 * 10000 * blck / 10000));
              break;
            case 0x04:
              ratio = 2.5;
              // The +5 is added before the blck scaling. With blck 100 this is (50000 + 5) × 100 /
              // 10000 = 500.05, truncated to 500.
              tmp = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck / 10000));
              break;
            case 0x06:
              ratio = 4;
              tmp = (int)Convert.ToDouble((ratio * 2 * 10000 * blck / 10000));
              break;
            case 0x0A:  //533
              ratio = 4;
              tmp = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck / 10000));
              break;
            case 0x0E:  //666
              ratio = 5;
              tmp = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck / 10000));
              break;
            case 0x12:  //800
              ratio = 8;
              tmp = (int)Convert.ToDouble((ratio * 2 * 10000 * blck / 10000));
              break;
            case 0x16:  //933
              ratio = 7;
              tmp = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck / 10000));
              break;
            case 0x19:  //1066
              ratio = 10.5;
              tmp = (int)Convert.ToDouble((ratio * 2 * 10000 * blck / 10000));
              break;
            case 0x1A:  //1200
              ratio = 8;
              tmp = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck / 10000));
              break;
            case 0x1F:  //1333
              ratio = 12;
              tmp = (int)Convert.ToDouble((ratio * 2 * 10000 * blck / 10000));
              break;
          }
        }
        catch
        {
          // Any exception during the arithmetic or conversion reports 0 instead of propagating.
          tmp = 0;
        }
      }
      else
      {
        temp = 0;
        // Only the low seven bits are used. When the first SMU address yields 0, a second address
        // is read, and its result is used even if it is also 0, which then lands in the default
        // case.
        temp = Class_MSICPUService.READ_SMU(0x00050200, 0x0) & 0x7F;
        if (temp == 0)
        {
          temp = Class_MSICPUService.READ_SMU(0x00150200, 0x0) & 0x7F;
        }
        try
        {
          switch (temp)
          {
            // Example: code 0x14 with blck 100 gives (5 × 2 × 13333 + 5) × 100 / 10000 = 133335 ×
            // 0.01 = 1333.35, returned as 1333.
            case 0x14:
              ratio = 5;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x18:
              ratio = 8;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x1C:
              ratio = 7;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x20:
              ratio = 8;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x24:
              ratio = 12;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x28:
              ratio = 10;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x29:
              ratio = 10.25;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x2A:
              ratio = 14;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x2B:
              ratio = 10.75;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x2C:
              ratio = 11;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x2D:
              ratio = 15;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x2E:
              ratio = 11.5;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x2F:
              ratio = 11.75;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x30:
              ratio = 16;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x31:
              ratio = 12.25;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x32:
              ratio = 12.5;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x33:
              ratio = 17;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x34:
              ratio = 13;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x35:
              ratio = 13.25;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x36:
              ratio = 18;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x37:
              ratio = 13.75;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x38:
              ratio = 14;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x39:
              ratio = 19;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x3A:
              ratio = 14.5;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x3B:
              ratio = 14.75;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x3C:
              ratio = 20;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            case 0x3D:
              ratio = 15.25;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x3E:
              ratio = 15.5;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
            case 0x3F:
              ratio = 21;
              tmp = (int)Convert.ToDouble((ratio * (double)2) * (double)10000 * blck / 10000);
              break;
            // An unrecognized or zero code is not an error here: it reports ratio 8 on the 133
            // base, which is 2133 at blck 100.
            default:
              ratio = 8;
              tmp = (int)Convert.ToDouble(((ratio * (double)2) * (double)13333 + 5) * blck / 10000);
              break;
          }
        }
        catch
        {
          tmp = 0;
        }
      }
      // tmp is an int, so the fractional part is already gone by the time the float is returned.
      return tmp;
    }
    // Return the item count and fill the list content of a voltage item.
    public override int getVolCount(int Vol, ref List<string> csItem)
    {
      // Empties csItem and refills it with one display string per table entry, returning how many
      // entries the selected table has. Vol is either a literal index (0 through 23) or a
      // SYSTEMINFOR fan member. Inserting at i right after Clear is the same as appending, so the
      // order matches the table order and the positions used by setVol and getVol.
      csItem.Clear();
      int count = 0;
      string temp;
      switch (Vol)
      {
        case 0:
          // Ratios are shown with one decimal place and multipliers with two. The entries are
          // shown as they are, with no unit scaling.
          count = (int)vt.GPURatio.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0}", vt.GPURatio[i]);
            csItem.Insert(i, temp);
          }
          break;
        case 4:
          count = (int)vt.Multiplier.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.00}", vt.Multiplier[i]);
            csItem.Insert(i, temp);
          }
          break;
        case 5:
          count = (int)vt.FSB.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0}", vt.FSB[i]);
            csItem.Insert(i, temp);
          }
          break;
        case 6:
          count = (int)vt.Vol1.Count();
          for (int i = 0; i < count; i++)
          {
            // The -1 entry that buildVolTable1 places first is the Auto choice, shown with the
            // localized "m_Auto" resource. FindResource throws if that key is missing.
            if (vt.Vol1[i] == -1)
              temp = string.Format((string)Application.Current.FindResource("m_Auto"));
            else
              temp = string.Format("{0:0.0000}", (double)vt.Vol1[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 7:
          count = (int)vt.Vol2.Count();
          for (int i = 0; i < count; i++)
          {
            if (vt.Vol2[i] == -1)
              temp = string.Format((string)Application.Current.FindResource("m_Auto"));
            else
              temp = string.Format("{0:0.0000}", (double)vt.Vol2[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 8:
          count = (int)vt.Vol3.Count();
          for (int i = 0; i < count; i++)
          {
            // Vol3 has no -1 entry, so every row is a number.
            temp = string.Format("{0:0.0000}", (double)vt.Vol3[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 9:
          count = (int)vt.Vol4.Count();
          for (int i = 0; i < count; i++)
          {
            if (vt.Vol4[i] == -1)
              temp = string.Format((string)Application.Current.FindResource("m_Auto"));
            else
              temp = string.Format("{0:0.0000}", (double)vt.Vol4[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 10:
          count = (int)vt.Vol5.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0000}", (double)vt.Vol5[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 11:
          count = (int)vt.Vol6.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0000}", (double)vt.Vol6[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 17:
          count = (int)vt.DDRRef.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        // Indices 18 and 19 both list DDRRef2, matching the two channels that share that table in
        // getVol and setVol.
        case 18:
        case 19:
          count = (int)vt.DDRRef2.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0000}", (double)vt.DDRRef2[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 20:
          // Index 20 lists the same DDRRef table as index 17.
          count = (int)vt.DDRRef.Count();
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 21:
          count = (int)vt.DDRRef5.Count();
          for (int i = 0; i < count; i++)
          {
            if (vt.DDRRef5[i] == -1)
              temp = string.Format((string)Application.Current.FindResource("m_Auto"));
            else
              temp = string.Format("{0:0.0000}", (double)vt.DDRRef5[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 22:
          // DDRRef6 and DDRRef7 are read through the List Count property rather than LINQ Count(),
          // with the same result.
          count = vt.DDRRef6.Count;
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0000}", (double)vt.DDRRef6[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case 23:
          count = vt.DDRRef7.Count;
          for (int i = 0; i < count; i++)
          {
            temp = string.Format("{0:0.0000}", (double)vt.DDRRef7[i] / 100000);
            csItem.Insert(i, temp);
          }
          break;
        case (int)SYSTEMINFOR.風扇設定:
        case (int)SYSTEMINFOR.風扇設定2:
        case (int)SYSTEMINFOR.風扇設定3:
        case (int)SYSTEMINFOR.風扇設定4:
        case (int)SYSTEMINFOR.風扇設定5:
        case (int)SYSTEMINFOR.風扇設定6:
          // Fan entries are copied unchanged from csFanCtl, which buildTable fills with four level
          // strings.
          for (int i = 0; i < csFanCtl.Count; i++)
            csItem.Insert(i, csFanCtl[i]);
          break;

        // These VOLT_TYPE items have no table on this board, so csItem stays empty and the result
        // is 0.
        case (int)VOLT_TYPE.FCLK:
          break;
        case (int)VOLT_TYPE.TDC_LIMIT:
          break;
        case (int)VOLT_TYPE.VCORE:
          break;
        case (int)VOLT_TYPE.EDC_LIMIT:
          break;
        case (int)VOLT_TYPE.PPT_LIMIT:
          break;
        case (int)VOLT_TYPE.RAILS3V3:
          break;
        case (int)VOLT_TYPE.RAILS5V:
          break;
      }
      // The result is 0 for any Vol with no case.
      return count;
    }
    // Get device's voltage via SMI or something else.
    public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
    {
      // Returns the value in volts, because every branch stores hundred-thousandths and the last
      // line divides by 100000. With bHWAction false, or when SystemInfor reports the item
      // unsupported, no hardware is touched and the cached m_* value is returned with pos1 left at
      // 0. After a hardware read, pos1 is the table position of the value, or -1 when the value is
      // not in the table.
      pos1 = 0;
      float result = (float)0;
      byte res2;
      string i = "";
      switch (Vol)
      {
        case (int)VOLT_TYPE.GPU:
          // SystemInfor returns an empty string for GPU on this board, so this branch reads
          // nothing and returns the cached m_GPUFrequency.
          if (bHWAction && SystemInfor((int)VOLT_TYPE.GPU) != string.Empty)
          {
            try
            {
              i = "";
              // The CMOS divisor decides the path: a value above 0 and not 127 computes the
              // frequency from the CPU clock. Otherwise the user text or the driver figure is
              // used.
              int cmos = getCMOSFunc(2, ref i, false);
              i = GPUEngine;
              if (cmos != 127 && cmos > 0)
              {
                uint[] cpuid = new uint[4];
                Class_MSICPUService.CPUID(ref cpuid, 0x00000001);
                int Stepping = 0;
                uint masked = 0;
                if (cpuid != null)
                {
                  masked = cpuid[0] & 0xFF0FF0;
                }
                switch (masked)
                {
                  case 0x610F00:
                    Stepping = 1; //BlB1
                    break;
                  case 0x610F30:
                    Stepping = 2; //BlE1,E2
                    break;
                  case 0x630F00:
                  case 0x630F80:
                    Stepping = 3; //ST1,P1
                    break;
                  case 0x700F00:
                    Stepping = 4; //ST-B2
                    break;
                  default:
                    break;
                }

                uint Val = 0;
                Val = 0xC001400C;
                uint Temp = Class_MSICPUService.READ_SMU(Val, 0);

                // Bits 13 through 18 of the SMU word form a 6-bit clock id; the frequency is (id +
                // 16) × the CPU clock. Example: id 20 with clock 100 gives 3600.
                uint ClkID = (uint)((Temp >> 13) & 0x3F);
                float ClkFrq = ((float)ClkID + 16) * (float)getCPUClock(true);

                Val = 0xC00160D8;

                Temp = 0;
                Temp = (uint)((Class_MSICPUService.READ_SMU(Val, 0)) & 0xFE000000) >> 25;

                // The computation is integer arithmetic with two extra decimal digits, rounded
                // half up. With ClkFrq 3600 and cmos 7: 36000000 / 175 = 205714; the remainder 14
                // is below 50, so the result is 2057, close to 3600 / 1.75 = 2057.14.
                int _fgfx = (int)ClkFrq * 10000 / (cmos * 25);

                if ((_fgfx % 100) < 50)
                {

                }
                else
                {
                  _fgfx = _fgfx + 100;
                }
                _fgfx = _fgfx / 100;
                m_GPUFrequency = _fgfx * VOLT_UNIT;
              }
              else
                if (!i.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(i))
                {
                  i = i.Replace("MHz", "");
                  m_GPUFrequency = (float.Parse(i) * 100000);
                }
                else
                  m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
            }
            catch
            {
              // Any exception in this branch, including from the CPUID, SMU or CMOS calls, zeroes
              // the cached frequency rather than propagating.
              m_GPUFrequency = 0;
            }
          }
          result = m_GPUFrequency;
          break;
        case (int)VOLT_TYPE.NB_SOC:
          // The core voltage has two sources. Once setVol has written the INI flag VOL/CPU as
          // "on", the value comes from VR register 16 channel 0. Until then it comes from BIOS
          // settings, read at most once per object through bFirstGetVol. Without Raven support and
          // before the flag is set, m_Vol1 keeps its earlier value.
          if (bHWAction && SystemInfor((int)VOLT_TYPE.NB_SOC) != string.Empty)
          {
            bool bNewRead = true;
            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
            {
                // bNewRead follows bFirstGetVol, so the ×10 rescale below runs only on the first
                // BIOS read. On the VR path, bNewRead stays true.
                bNewRead = bFirstGetVol;
              if (MOTHERBOARD_VARIABLE.bSupportRaven == true)
              {
                if (bFirstGetVol == true)
                {
                  List<String> content = new List<String>();
                  bool IsFromAMIBiosWithAuto = false, IsFromAMIBiosWithAuto2 = false, IsFromAMIBiosWithAuto3 = false, IsFromAMIBiosWithAuto4 = false, IsFromAMIBiosWithAuto5 = false, IsFromAMIBiosWithAuto6 = false, IsFromAMIBiosWithAuto7 = false;
                  string Q1 = "0";
                  string Q2 = "0";
                  string Q3 = "0";
                  string Q4 = "0";
                  string Q5 = "0";
                  string Q6 = "0";
                  string Q7 = "0";
                  // The override setting is queried first; if its first query reports an
                  // Auto-capable BIOS entry, indices 2 through 4 of the override are read, and
                  // otherwise indices 1 through 3 of the plain core-voltage setting.
                  Q4 = Class_MSIBIOSDataService.GetBIOSC(ref content, "Override CPU Core Voltage", "Overclocking", ref IsFromAMIBiosWithAuto4, "", "", 1);
                  // Joining the current thread with a timeout simply blocks it for that many
                  // milliseconds, spacing out the BIOS queries.
                  System.Threading.Thread.CurrentThread.Join(50);
                  if (IsFromAMIBiosWithAuto4 == true)
                  {
                    Q5 = Class_MSIBIOSDataService.GetBIOSC(ref content, "Override CPU Core Voltage", "Overclocking", ref IsFromAMIBiosWithAuto5, "false", "false", 2);
                    System.Threading.Thread.CurrentThread.Join(50);
                    Q6 = Class_MSIBIOSDataService.GetBIOSC(ref content, "Override CPU Core Voltage", "Overclocking", ref IsFromAMIBiosWithAuto6, "false", "false", 3);
                    System.Threading.Thread.CurrentThread.Join(50);
                    Q7 = Class_MSIBIOSDataService.GetBIOSC(ref content, "Override CPU Core Voltage", "Overclocking", ref IsFromAMIBiosWithAuto7, "false", "false", 4);
                  }
                  else
                  {
                    Q1 = Class_MSIBIOSDataService.GetBIOSC(ref content, "CPU Core Voltage", "Overclocking", ref IsFromAMIBiosWithAuto, "", "", 1);
                    System.Threading.Thread.CurrentThread.Join(100);
                    Q2 = Class_MSIBIOSDataService.GetBIOSC(ref content, "CPU Core Voltage", "Overclocking", ref IsFromAMIBiosWithAuto2, "false", "false", 2);
                    System.Threading.Thread.CurrentThread.Join(100);
                    Q3 = Class_MSIBIOSDataService.GetBIOSC(ref content, "CPU Core Voltage", "Overclocking", ref IsFromAMIBiosWithAuto3, "false", "false", 3);
                    System.Threading.Thread.CurrentThread.Join(100);
                  }
                  // Only when some query came from an Auto-capable BIOS entry is a value taken:
                  // the first Q that is neither "0" nor "Auto", converted and multiplied by 10. If
                  // none qualifies, the result is 0.
                  if (IsFromAMIBiosWithAuto == true || IsFromAMIBiosWithAuto2 == true || IsFromAMIBiosWithAuto3 == true || IsFromAMIBiosWithAuto4 == true || IsFromAMIBiosWithAuto5 == true || IsFromAMIBiosWithAuto6 == true || IsFromAMIBiosWithAuto7 == true)
                  {
                    if (Q1 != "0" && Q1 != "Auto")
                      m_Vol1 = Class_LogMessage.StringToInt(Q1) * 10;
                    else if (Q2 != "0" && Q2 != "Auto")
                      m_Vol1 = Class_LogMessage.StringToInt(Q2) * 10;
                    else if (Q3 != "0" && Q3 != "Auto")
                      m_Vol1 = Class_LogMessage.StringToInt(Q3) * 10;
                    else if (Q4 != "0" && Q4 != "Auto")
                      m_Vol1 = Class_LogMessage.StringToInt(Q4) * 10;
                    else if (Q5 != "0" && Q5 != "Auto")
                      m_Vol1 = Class_LogMessage.StringToInt(Q5) * 10;
                    else if (Q6 != "0" && Q6 != "Auto")
                      m_Vol1 = Class_LogMessage.StringToInt(Q6) * 10;
                    else if (Q7 != "0" && Q7 != "Auto")
                      m_Vol1 = Class_LogMessage.StringToInt(Q7) * 10;
                    else
                      m_Vol1 = 0;
                  }
                  else
                    m_Vol1 = 0;
                  // Cleared only on this path, so later calls skip the BIOS queries and reuse
                  // m_Vol1.
                  bFirstGetVol = false;
                }
              }
            }
            else
              m_Vol1 = ir35201.getVolReg(16, 0);
            // A value not found in Vol1 gets one more try at ten times its size. Example: 12500 is
            // not an entry, but 125000 is (90000 + 28 × 1250), so pos1 becomes 29, counting the
            // Auto slot at 0.
            pos1 = vt.Vol1.IndexOf(m_Vol1);
            if (bNewRead && m_Vol1 > 0 && pos1 < 0)
            {
              m_Vol1 = m_Vol1 * 10;
              pos1 = vt.Vol1.IndexOf(m_Vol1);
            }
          }
          result = m_Vol1;
          break;
        case (int)VOLT_TYPE.VDDP_1p1:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.VDDP_1p1) != string.Empty)
          {
            // VDDP_1p1 reads VR register 16 on channel 1 and must match a Vol2 entry exactly;
            // otherwise pos1 is -1.
            m_Vol2 = ir35201.getVolReg(16, 1);
            pos1 = vt.Vol2.IndexOf(m_Vol2);
          }
          result = m_Vol2;
          break;
        case (int)VOLT_TYPE.DRAM:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.DRAM) != string.Empty)
          {
            // The SMBus slave 0x26 register 0x01 byte is the table code. The voltage is updated
            // only when the code is found, so an unknown code keeps the previous m_Vol3 and
            // reports pos1 -1.
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
            // A raw 128 is treated as code 0 only when 128 is not itself a code in Vol3ToSMBVal.
            if (res2 == 128 && vt.Vol3ToSMBVal.IndexOf(res2) < 0) res2 = 0;
            pos1 = vt.Vol3ToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
          }
          result = m_Vol3;
          break;
        case (int)VOLT_TYPE.MC_VDDP:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.MC_VDDP) != string.Empty)
          {
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
            if (res2 == 128) res2 = 0;
            pos1 = vt.Vol4ToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
          }
          result = m_Vol4;
          break;
        case (int)VOLT_TYPE.VPP_2P5:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.VPP_2P5) != string.Empty)
          {
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
            if (res2 == 128) res2 = 0;
            pos1 = vt.Vol5ToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
          }
          result = m_Vol5;
          break;
        case (int)VOLT_TYPE.VDDCR_CPU:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.VDDCR_CPU) != string.Empty)
          {
            // The Super I/O returns a position directly rather than a code, so it is range-checked
            // against Vol6 before use.
            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
            if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
          }
          result = m_Vol6;
          break;
        case (int)VOLT_TYPE.CHA_A:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CHA_A) != string.Empty)
          {
            // CHA_A reads slave 0x28 register 0x03 and looks the code up in DDRRef; a raw 128 is
            // looked up as 0.
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
            if (res2 == 128) res2 = 0;
            pos1 = vt.DDRRefToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
          }
          result = m_RefVol1;
          break;
        case (int)VOLT_TYPE.CHA_B:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CHA_B) != string.Empty)
          {
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
            // Reading 0 as code 128 mirrors setVol, which writes 0 whenever the chosen code is
            // 128, so a value written through setVol reads back to the same position.
            if (res2 == 0)
              res2 = 128;
            pos1 = vt.DDRRef2ToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
          }
          result = m_RefVol2;
          break;
        case (int)VOLT_TYPE.CHB_A:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CHB_A) != string.Empty)
          {
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
            if (res2 == 0)
              res2 = 128;
            pos1 = vt.DDRRef2ToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
          }
          result = m_RefVol3;
          break;
        case (int)VOLT_TYPE.CHB_B:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CHB_B) != string.Empty)
          {
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
            // This channel maps a raw 64 to code 0 before the lookup.
            if (res2 == 64)
              res2 = 0;
            pos1 = vt.DDRRefToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
          }
          result = m_RefVol4;
          break;
        case (int)VOLT_TYPE.MP_BIST:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.MP_BIST) != string.Empty)
          {
          }
          // MP_BIST has no hardware read, so it always returns the cached m_RefVol5.
          result = m_RefVol5;
          break;
        case (int)VOLT_TYPE.ChaA_LP3_BIST:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.ChaA_LP3_BIST) != string.Empty)
          {
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
            if (res2 == 128) res2 = 0;
            pos1 = vt.DDRRef6ToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
          }
          result = m_RefVol6;
          break;
        case (int)VOLT_TYPE.ChaB_LP3_BIST:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.ChaB_LP3_BIST) != string.Empty)
          {
            res2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
            if (res2 == 128) res2 = 0;
            pos1 = vt.DDRRef7ToSMBVal.IndexOf(res2);
            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
          }
          result = m_RefVol7;
          break;
        case (int)VOLT_TYPE.ChiVINOFF:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.ChiVINOFF) != string.Empty)
          {
            // A single Super I/O read with no retry. Multiplying by 100 and then dividing by
            // 100000 at the end returns the reading divided by 1000.
            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
          }
          result = m_HWVol1 * 100;
          break;
        case (int)VOLT_TYPE.CPU_VCC:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CPU_VCC) != string.Empty)
          {
            // Reads are repeated while the value is not positive, up to seven reads in all (i2
            // from 0 to 6). The last reading is kept even if it is still 0 or negative.
            int i2 = 0;
            do
            {
              // This rail is reported at twice the channel 141 reading.
              m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2.0f;
              if (i2 > 5)
              {
                break;
              }
              i2++;
            } while (m_HWVol2 <= 0);
          }
          result = m_HWVol2 * 100;
          break;
        case (int)VOLT_TYPE.CPU_NB_SOC:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CPU_NB_SOC) != string.Empty)
          {
            int i2 = 0;
            do
            {
              m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
              if (i2 > 5)
              {
                break;
              }
              i2++;
            } while (m_HWVol3 <= 0);
          }
          result = m_HWVol3 * 100;
          break;
        case (int)VOLT_TYPE.CPU_NB_ISO:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CPU_NB_ISO) != string.Empty)
          {
            int i2 = 0;
            do
            {
              m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
              if (i2 > 5)
              {
                break;
              }
              i2++;
            } while (m_HWVol4 <= 0);
          }
          result = m_HWVol4 * 100;
          break;
        case (int)VOLT_TYPE.CPU_1P8:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.CPU_1P8) != "")
          {
            int i2 = 0;
            do
            {
              // CPU_1P8 reads the same channel 140 as CPU_NB_SOC and reports twice that value.
              m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
              if (i2 > 5)
              {
                break;
              }
              i2++;
            } while (m_HWVol5 <= 0);
          }
          result = m_HWVol5 * 100;
          break;
        case (int)VOLT_TYPE.ChbVDDQ:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.ChbVDDQ) != string.Empty)
          {
            int i2 = 0;
            do
            {
              m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
              if (i2 > 5)
              {
                break;
              }
              i2++;
            } while (m_HWVol6 <= 0);
          }
          result = m_HWVol6 * 100;
          break;
        case (int)VOLT_TYPE.ChbVDDQ_1:
          if (bHWAction && SystemInfor((int)VOLT_TYPE.ChbVDDQ_1) != string.Empty)
          {
            int i2 = 0;
            do
            {
              // ChbVDDQ_1 reads the same channel 134 as ChbVDDQ but keeps its own cache.
              m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
              if (i2 > 5)
              {
                break;
              }
              i2++;
            } while (m_HWVol7 <= 0);
          }
          result = m_HWVol7 * 100;
          break;
        case (int)VOLT_TYPE.FCLK:
          break;
        case (int)VOLT_TYPE.TDC_LIMIT:
          break;
        case (int)VOLT_TYPE.Gain:
          break;
        case (int)VOLT_TYPE.VCORE:
          break;
        case (int)VOLT_TYPE.BusSpeed:
          break;
        case (int)VOLT_TYPE.EDC_LIMIT:
          break;
        case (int)VOLT_TYPE.PPT_LIMIT:
          break;

      }
      // Any Vol without a branch returns 0.
      return result / 100000;
    }
    // Get voltage default of device.
    public override double getVolDefault(int Vol)
    {
      // Returns the table position of the default entry as a double, or -1 when no case matches or
      // the default is not in the table. NB_SOC and VDDP_1p1 default to their Auto slot, which
      // buildVolTable1 and buildVolTable2 place at position 0.
      double result = -1;
      switch (Vol)
      {
        case (int)VOLT_TYPE.Gain:
          // The Gain default is wherever the CPU's default ratio sits in the multiplier table; it
          // is -1 if that exact value is absent.
          result = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
          break;
        case (int)VOLT_TYPE.NB_SOC:
          result = vt.Vol1.IndexOf(-1);
          break;
        case (int)VOLT_TYPE.VDDP_1p1:
          result = vt.Vol2.IndexOf(-1);
          break;
        case (int)VOLT_TYPE.DRAM:
          result = vt.Vol3ToSMBVal.IndexOf(0);
          break;
        case (int)VOLT_TYPE.MC_VDDP:
          // 121000 is code 131 in the first loop of buildVolTable4, at position 41 (172 - 131).
          result = vt.Vol4.IndexOf(121000); // 1.21V
          break;
        case (int)VOLT_TYPE.VPP_2P5:
          result = vt.Vol5ToSMBVal.IndexOf(0);
          break;
        case (int)VOLT_TYPE.VDDCR_CPU:
          // In buildVolTable6, 150000 is reached at i = 200, where (0 × 400 + 90000) × 5 / 3 =
          // 150000, so the default position is 200.
          result = vt.Vol6.IndexOf(150000); // 1.5V
          break;
        case (int)VOLT_TYPE.CHA_A:
          result = vt.DDRRefToSMBVal.IndexOf(0);
          break;
        case (int)VOLT_TYPE.CHA_B:
        case (int)VOLT_TYPE.CHB_A:
          // Code 128 follows the 48 even codes 96 through 2 in DDRRef2ToSMBVal, so it sits at
          // position 48 with voltage 60000.
          result = vt.DDRRef2ToSMBVal.IndexOf(128);
          break;
        case (int)VOLT_TYPE.CHB_B:
          result = vt.DDRRefToSMBVal.IndexOf(0);
          break;
        case (int)VOLT_TYPE.MP_BIST:
          result = vt.DDRRef5ToSMBVal.IndexOf(0);
          break;
        case (int)VOLT_TYPE.ChaA_LP3_BIST:
          result = vt.DDRRef6ToSMBVal.IndexOf(0);
          break;
        case (int)VOLT_TYPE.ChaB_LP3_BIST:
          result = vt.DDRRef7ToSMBVal.IndexOf(0);
          break;

      }
      return result;
    }
    // Check the voltage if it is warning.
    public override bool IsWarningLevel(int pos, int Vtype)
    {
      // Reports whether the entry at pos meets the upper threshold. pos must be a valid index into
      // the table (List indexing throws otherwise). The Auto entry -1 never warns. Most items warn
      // at equal-or-above, while VDDCR_CPU, CHB_B, MP_BIST and the two LP3 items warn only
      // strictly above.
      bool bRes = false;
      switch (Vtype)
      {
        case (int)VOLT_TYPE.BusSpeed:
          break;
        case (int)VOLT_TYPE.NB_SOC:
          if (vt.Vol1[pos] >= (int)(VOLTAGE_THRESHOLD.Vol1_Upper)) // 1.5V
            bRes = true;
          break;
        case (int)VOLT_TYPE.VDDP_1p1:
          if (vt.Vol2[pos] >= (int)(VOLTAGE_THRESHOLD.Vol2_Upper)) // 1.4V
            bRes = true;
          break;
        case (int)VOLT_TYPE.DRAM:
          if (vt.Vol3[pos] >= (int)(VOLTAGE_THRESHOLD.Vol3_Upper)) // 1.2V
            bRes = true;
          break;
        case (int)VOLT_TYPE.MC_VDDP:
          if (vt.Vol4[pos] >= (int)(VOLTAGE_THRESHOLD.Vol4_Upper)) // 1.46V
            bRes = true;
          break;
        case (int)VOLT_TYPE.VPP_2P5:
          if (vt.Vol5[pos] >= (int)(VOLTAGE_THRESHOLD.Vol5_Upper)) // 1.98V
            bRes = true;
          break;
        case (int)VOLT_TYPE.VDDCR_CPU:
          // Strict comparison: the exact threshold value 247100 does not warn here.
          if (vt.Vol6[pos] > (int)(VOLTAGE_THRESHOLD.Vol6_Upper)) // 2.471V
            bRes = true;
          break;
        case (int)VOLT_TYPE.CHA_A:
          if (vt.DDRRef[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol_Upper)) //  2.8V
            bRes = true;
          break;
        case (int)VOLT_TYPE.CHA_B:
        case (int)VOLT_TYPE.CHB_A:
          if (vt.DDRRef2[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol2_Upper)) // 0.61V
            bRes = true;
          break;
        case (int)VOLT_TYPE.CHB_B:
          if (vt.DDRRef[pos] > (int)(VOLTAGE_THRESHOLD.RefVol_Upper)) // 2.8V
            bRes = true;
          break;
        case (int)VOLT_TYPE.MP_BIST:
          if (vt.DDRRef5[pos] > (int)(VOLTAGE_THRESHOLD.RefVol5_Upper)) 
            bRes = true;
          break;
        case (int)VOLT_TYPE.ChaA_LP3_BIST:
          if (vt.DDRRef6[pos] > (int)(VOLTAGE_THRESHOLD.RefVol6_Upper)) // 1.3V
            bRes = true;
          break;
        case (int)VOLT_TYPE.ChaB_LP3_BIST:
          if (vt.DDRRef7[pos] > (int)(VOLTAGE_THRESHOLD.RefVol7_Upper)) // 2.8V
            bRes = true;
          break;

      }
      return bRes;
    }
    // Calculate warning level, minimun and maximun
    public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
    {
      switch (Vtype)
      {
        // FSB bounds fall back to the full range: the first position when the lower threshold is
        // not an entry, and the last position when the upper threshold is not an entry.
        case (int)VOLT_TYPE.BusSpeed:
          minIndex = vt.FSB.IndexOf((float)(VOLTAGE_THRESHOLD.FSB_Lower)) > -1 ? vt.FSB.IndexOf((float)(VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
          maxIndex = vt.FSB.IndexOf((float)(VOLTAGE_THRESHOLD.FSB_Upper)) > -1 ? vt.FSB.IndexOf((float)(VOLTAGE_THRESHOLD.FSB_Upper)) : (vt.FSB.Count - 1);
          break;
        case (int)VOLT_TYPE.NB_SOC:
          // Vol1 is ordered by GetVoltageDiscount against the upper threshold, and the first entry
          // in that order becomes the maximum index. OrderBy is stable, so ties keep table order.
          // First throws on an empty table, so the table must already be built.
          int vol = (int)vt.Vol1.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
          maxIndex = vt.Vol1.IndexOf(vol) > -1 ? vt.Vol1.IndexOf(vol) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.VDDP_1p1:
          int vol2 = (int)vt.Vol2.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
          maxIndex = vt.Vol2.IndexOf(vol2) > -1 ? vt.Vol2.IndexOf(vol2) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.DRAM:
          int vol3 = (int)vt.Vol3.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
          maxIndex = vt.Vol3.IndexOf(vol3) > -1 ? vt.Vol3.IndexOf(vol3) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.MC_VDDP:
          int vol4 = (int)vt.Vol4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
          maxIndex = vt.Vol4.IndexOf(vol4) > -1 ? vt.Vol4.IndexOf(vol4) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.VPP_2P5:
          int vol5 = (int)vt.Vol5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
          maxIndex = vt.Vol5.IndexOf(vol5) > -1 ? vt.Vol5.IndexOf(vol5) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.VDDCR_CPU:
          int vol6 = (int)vt.Vol6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
          maxIndex = vt.Vol6.IndexOf(vol6) > -1 ? vt.Vol6.IndexOf(vol6) : 0;
          // VDDCR_CPU is the only item that also derives a lower bound, using Vol6_Lower (110800)
          // through the same ranking.
          vol6 = (int)vt.Vol6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
          minIndex = vt.Vol6.IndexOf(vol6) > -1 ? vt.Vol6.IndexOf(vol6) : 0;
          break;
        case (int)VOLT_TYPE.CHA_A:
          int vol_ref = (int)vt.DDRRef.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
          maxIndex = vt.DDRRef.IndexOf(vol_ref) > -1 ? vt.DDRRef.IndexOf(vol_ref) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.CHA_B:
        case (int)VOLT_TYPE.CHB_A:
          int vol_ref2_3 = (int)vt.DDRRef2.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
          maxIndex = vt.DDRRef2.IndexOf(vol_ref2_3) > -1 ? vt.DDRRef2.IndexOf(vol_ref2_3) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.CHB_B:
          int vol_ref4 = (int)vt.DDRRef.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
          maxIndex = vt.DDRRef.IndexOf(vol_ref4) > -1 ? vt.DDRRef.IndexOf(vol_ref4) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.MP_BIST:
          int vol_ref5 = (int)vt.DDRRef5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
          maxIndex = vt.DDRRef5.IndexOf(vol_ref5) > -1 ? vt.DDRRef5.IndexOf(vol_ref5) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.ChaA_LP3_BIST:
          int vol_ref6 = (int)vt.DDRRef6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
          maxIndex = vt.DDRRef6.IndexOf(vol_ref6) > -1 ? vt.DDRRef6.IndexOf(vol_ref6) : 0;
          minIndex = 0;
          break;
        case (int)VOLT_TYPE.ChaB_LP3_BIST:
          int vol_ref7 = (int)vt.DDRRef7.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
          maxIndex = vt.DDRRef7.IndexOf(vol_ref7) > -1 ? vt.DDRRef7.IndexOf(vol_ref7) : 0;
          minIndex = 0;
          break;

      }
    }
    //  Build generic voltage table used by getVoltage() 
    private void buildVolTable1()
    {
      // The Auto marker -1 goes first, then 90000 in steps of 1250 (625 × 2), giving 49 voltages
      // and 50 entries. The loop stops only when vol equals volMax exactly, so the span must stay
      // a multiple of 1250.
      long volMin = 90000; // V1
      long volMax = 150000;

      long vol = 0;
      int index = 0;
      vt.Vol1.Add(-1);
      do
      {
        vol = volMin + 625 * index;
        vt.Vol1.Add(vol);
        index = index + 2;
      } while (vol != volMax);
    }
    /// <summary>
    /// Same layout as buildVolTable1: the Auto marker -1, then 90000 to 130000 in 1250 steps, 33
    /// voltages and 34 entries.
    /// </summary>
    private void buildVolTable2()
    {
      long volMin = 90000; // V2
      long volMax = 130000;

      long vol = 0;
      int index = 0;
      vt.Vol2.Add(-1);
      do
      {
        vol = volMin + 625 * index;
        vt.Vol2.Add(vol);
        index = index + 2;
      } while (vol != volMax);

    }
    /// <summary>
    /// Two linear segments map codes to voltages in 1000 steps. By default, codes 20 down to 1 give
    /// 85000 through 104000, and codes 128 through 173 give 105000 through 150000.
    /// </summary>
    private void buildVolTable3()
    {
      long BVol = 20;
      long BVol_s = 1;
      long BVoltmin = 85000;
      long BVoltmax = 104000;
      // Byte value for different voltage
      long ATVol = 128;
      long ATVol_f = 173;
      long ATVoltmin = 105000;
      long ATVoltmax = 150000;
      // Raven and Picasso CPUs use a shorter low segment, codes 5 down to 1 for 85000 through
      // 89000, and a longer high one, codes 128 through 188 for 90000 through 150000.
      if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
      {
        BVol = 5;
        BVol_s = 1;
        BVoltmin = 85000;
        BVoltmax = 89000;
        // Byte value for different voltage
        ATVol = 128;
        ATVol_f = 188;
        ATVoltmin = 90000;
        ATVoltmax = 150000;
      }
      for (int i = (int)BVol; i >= BVol_s; i--)
      {
        vt.Vol3ToSMBVal.Add(i);
        // Example: code 18 gives 85000 + |(18 - 20) × 19000| / 19 = 87000. The absolute value
        // undoes the negative numerator and denominator of the descending segment.
        vt.Vol3.Add(BVoltmin + (UInt32)Math.Abs((double)((i - BVol) * (BVoltmax - BVoltmin)) / (BVol_s - BVol)));
      }
      for (int i = (int)ATVol; i <= ATVol_f; i++)
      {
        vt.Vol3ToSMBVal.Add(i);
        vt.Vol3.Add(ATVoltmin + (UInt32)Math.Abs((double)((i - ATVol) * (ATVoltmax - ATVoltmin)) / (ATVol_f - ATVol)));
      }
    }
    /// <summary>
    /// Codes 172 down to 129 give 80000 through 123000, then codes 0 through 76 give 124000 through
    /// 200000, both in 1000 steps.
    /// </summary>
    private void buildVolTable4()
    {
      for (int i = 172; i >= 129; i--)
      {
        vt.Vol4ToSMBVal.Add(i);
        vt.Vol4.Add(80000 + (UInt32)Math.Abs((double)((i - 172) * (123000 - 80000)) / (129 - 172)));
      }
      for (int i = 0; i <= 76; i++)
      {
        vt.Vol4ToSMBVal.Add(i);
        vt.Vol4.Add(124000 + (UInt32)Math.Abs((double)((i) * (200000 - 124000)) / (76 - 0)));
      }
    }
    /// <summary>
    /// Codes 148 down to 129 give 160000 through 179000, then codes 0 through 60 give 180000
    /// through 240000, in 1000 steps; the codes are stored as bytes.
    /// </summary>
    private void buildVolTable5()
    {
      for (int i = 148; i >= 129; i--)
      {
        vt.Vol5ToSMBVal.Add((byte)i);
        vt.Vol5.Add(160000 + (UInt32)Math.Abs((double)((i - 148) * (179000 - 160000)) / (129 - 148)));
      }
      for (int i = 0; i <= 60; i++)
      {
        vt.Vol5ToSMBVal.Add((byte)i);
        vt.Vol5.Add(180000 + (UInt32)Math.Abs((double)((i) * (240000 - 180000)) / (60 - 0)));
      }
    }
    /// <summary>
    /// Holds positions rather than codes: getVol takes a position straight from the Super I/O.
    /// Entry i is ((i - 200) × 400 + 90000) × 5 / 3. For example, i = 0 gives 16666, i = 200 gives
    /// 150000 and i = 507 gives 354666. There are 508 entries in all.
    /// </summary>
    private void buildVolTable6()
    {
      for (int i = 0; i < 508; i++)
      {
        UInt32 vol = (UInt32)((i - 200) * 400 + 90000);
        // Integer division truncates, so entries are not all evenly spaced; the step alternates
        // around 666 and 667.
        vol = vol * 5 / 3;
        vt.Vol6.Add(vol);
      }
    }
    // Build voltage threshold value.
    private void buildTable(Int32 Vol)
    {
      // Fills the table or list that belongs to one item id. Voltage tables are built only when
      // SystemInfor reports the item, so an unsupported item keeps an empty table that later
      // lookups will not find. Ids with no case, and VOLT_TYPE items with empty cases, build
      // nothing.
      switch (Vol)
      {
        #region Generic member
        // Index 0 is the GPU ratio table, filled by the CPU object through ref.
        case 0:
          this.CPU.BuildGPURatioTable(ref vt.GPURatio);
          break;
        case (int)VOLT_TYPE.Gain:
          // The second argument is true only when the board string equals "Z68", ignoring case.
          this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)VOLT_TYPE.MainBoard).ToUpper() == "Z68");
          break;
        case (int)VOLT_TYPE.BusSpeed:
          this.CPU.BuildFSBTable(ref vt.FSB);
          break;
        #endregion
        #region Voltage member
        case (int)VOLT_TYPE.NB_SOC:
          if (SystemInfor((int)VOLT_TYPE.NB_SOC) != string.Empty)
            buildVolTable1();
          break;
        case (int)VOLT_TYPE.VDDP_1p1:
          if (SystemInfor((int)VOLT_TYPE.VDDP_1p1) != string.Empty)
            buildVolTable2();
          break;
        case (int)VOLT_TYPE.DRAM:
          if (SystemInfor((int)VOLT_TYPE.DRAM) != string.Empty)
            buildVolTable3();
          break;
        case (int)VOLT_TYPE.MC_VDDP:
          if (SystemInfor((int)VOLT_TYPE.MC_VDDP) != string.Empty)
            buildVolTable4();
          break;
        case (int)VOLT_TYPE.VPP_2P5:
          if (SystemInfor((int)VOLT_TYPE.VPP_2P5) != string.Empty)
            buildVolTable5();
          break;
        case (int)VOLT_TYPE.VDDCR_CPU:
          if (SystemInfor((int)VOLT_TYPE.VDDCR_CPU) != string.Empty)
            buildVolTable6();
          break;
        case (int)VOLT_TYPE.CHA_A:
          if (SystemInfor((int)VOLT_TYPE.CHA_A) != string.Empty)
            buildRefVolTable();
          break;
        case (int)VOLT_TYPE.CHA_B:
          if (SystemInfor((int)VOLT_TYPE.CHA_B) != string.Empty)
            buildRefVolTable2();
          break;
        case (int)VOLT_TYPE.CHB_A:
          if (SystemInfor((int)VOLT_TYPE.CHB_A) != string.Empty)
            buildRefVolTable3();
          break;
        case (int)VOLT_TYPE.MP_BIST:
          if (SystemInfor((int)VOLT_TYPE.MP_BIST) != string.Empty)
            buildRefVolTable5();
          break;
        case (int)VOLT_TYPE.ChaA_LP3_BIST:
          if (SystemInfor((int)VOLT_TYPE.ChaA_LP3_BIST) != string.Empty)
            buildRefVolTable6();
          break;
        case (int)VOLT_TYPE.ChaB_LP3_BIST:
          if (SystemInfor((int)VOLT_TYPE.ChaB_LP3_BIST) != string.Empty)
            buildRefVolTable7();
          break;
        #endregion  
        #region ThresholdMember
        // Fan thresholds run from "100 rpm" to "5000 rpm" in steps of 100, giving 50 entries.
        case 33:
          string temp;
          for (int i = 1; i <= 50; i++)
          {
            temp = (i * 100) + " rpm";
            csFanThreshold.Add(temp);
          }
          break;
        #endregion
        #region otherMember
        // Both fan items append the same four level strings to the shared csFanCtl list.
        case (int)(SYSTEMINFOR.風扇設定):
        case (int)(SYSTEMINFOR.風扇設定2):
          csFanCtl.Add("100");
          csFanCtl.Add("75");
          csFanCtl.Add("50");
          csFanCtl.Add("25");
          break;
        case (int)VOLT_TYPE.FCLK:
          break;
        case (int)VOLT_TYPE.TDC_LIMIT:
          break;
        case (int)VOLT_TYPE.VCORE:
          break;
        case (int)VOLT_TYPE.EDC_LIMIT:
          break;
        case (int)VOLT_TYPE.PPT_LIMIT:
          break;
        case (int)VOLT_TYPE.RAILS3V3:
          break;
        case (int)VOLT_TYPE.CHB_B:
          break;
        #endregion
      }
    }
    /// <summary>
    /// Codes 254 down to 129 give 124000 through 249000, then codes 0 through 50 give 250000
    /// through 300000, in 1000 steps.
    /// </summary>
    private void buildRefVolTable()
    {
      for (int i = 254; i >= 129; i--)
      {
        vt.DDRRefToSMBVal.Add(i);
        vt.DDRRef.Add(124000 + (UInt32)Math.Abs((double)((i - 254) * (249000 - 124000)) / (254 - 129))); //254~129
      }
      for (int i = 0; i <= 50; i++)
      {
        vt.DDRRefToSMBVal.Add(i);
        vt.DDRRef.Add(250000 + (UInt32)Math.Abs((double)((i) * (300000 - 250000)) / (50 - 0))); //0~50
      }
    }
    /// <summary>
    /// Only even codes are used. Codes 96 down to 2 give 12000 through 59000, and codes 128 through
    /// 254 give 60000 through 123000, in 500 steps (47500 / 95 and 63000 / 126 both equal 500).
    /// </summary>
    private void buildRefVolTable2()
    {
      for (int i = 96; i >= 1; i -= 2)
      {
        vt.DDRRef2ToSMBVal.Add(i);
        vt.DDRRef2.Add(12000 + (UInt32)Math.Abs((double)((i - 96) * (59500 - 12000)) / (1 - 96)));//96~1
      }
      for (int i = 128; i <= 254; i += 2)
      {
        vt.DDRRef2ToSMBVal.Add(i);
        vt.DDRRef2.Add(60000 + (UInt32)Math.Abs((double)((i - 128) * (123000 - 60000)) / (254 - 128))); //128~254
      }
      // Code 255 is appended separately so the table tops out at 123500.
      vt.DDRRef2ToSMBVal.Add(255);
      vt.DDRRef2.Add(123500);
    }
    /// <summary>
    /// Every code is used here: codes 96 down to 1 follow the same 500-step line as DDRRef2, and
    /// codes 128 through 255 give 60000 through 123500.
    /// </summary>
    private void buildRefVolTable3()
    {
      for (int i = 96; i >= 1; i--)
      {
        vt.DDRRef3ToSMBVal.Add(i);
        vt.DDRRef3.Add(12000 + (UInt32)Math.Abs((double)((i - 96) * (59500 - 12000)) / (1 - 96)));//96~1
      }
      for (int i = 128; i <= 255; i++)
      {
        vt.DDRRef3ToSMBVal.Add(i);
        vt.DDRRef3.Add(60000 + (UInt32)Math.Abs((double)((i - 128) * (123500 - 60000)) / (255 - 128))); // 128 ~ 255
      }

    }
    private void buildRefVolTable5()
    {
    }
    /// <summary>
    /// Codes 148 down to 129 give 85000 through 104000, then codes 0 through 45 give 105000 through
    /// 150000, in 1000 steps.
    /// </summary>
    private void buildRefVolTable6()
    {
      for (int i = 148; i >= 129; i--)
      {
        vt.DDRRef6ToSMBVal.Add(i);
        vt.DDRRef6.Add(85000 + (UInt32)Math.Abs((double)((i - 148) * (104000 - 85000)) / (148 - 129))); // 148 ~ 129
      }
      for (int i = 0; i <= 45; i++)
      {
        vt.DDRRef6ToSMBVal.Add(i);
        vt.DDRRef6.Add(105000 + (UInt32)Math.Abs((double)((i) * (150000 - 105000)) / (45 - 0))); //0~45
      }
    }
    /// <summary>
    /// Codes 130 and 129 give 230000 and 240000, then codes 0 through 5 give 250000 through 300000
    /// in 10000 steps.
    /// </summary>
    private void buildRefVolTable7()
    {
      for (int i = 130; i >= 129; i--)
      {
        vt.DDRRef7ToSMBVal.Add(i);
        vt.DDRRef7.Add(230000 + (UInt32)Math.Abs((double)((i - 130) * (240000 - 230000)) / (130 - 129))); //130 ~ 129
      }
      for (int i = 0; i <= 5; i++)
      {
        vt.DDRRef7ToSMBVal.Add(i);
        vt.DDRRef7.Add(250000 + (UInt32)Math.Abs((double)((i) * (50000 - 0)) / (5 - 0))); //0~5
      }
    }
    // Update device voltage via SMI or some other ways.
    public override void setVol(int Vol, int pos)
    {
      // Writes the hardware code stored at position pos of the item's table. pos must index that
      // table, because List indexing throws otherwise. Each write happens only when SystemInfor
      // reports the item, except the GPIO call on the three reference channels. VDDCR_CPU and
      // MP_BIST write nothing.
      switch (Vol)
      {
        case (int)VOLT_TYPE.NB_SOC:
          if (this.SystemInfor((int)VOLT_TYPE.NB_SOC) != string.Empty)
          {
            // After the VR write, the INI flag is set to "on"; from then on getVol reads the core
            // voltage back from the VR instead of from the BIOS settings.
            ir35201.setVolReg(16, (int)vt.Vol1[pos], 0);
            read_INI.IniWriteValue("VOL", "CPU", "on");
          }
          break;
        case (int)VOLT_TYPE.VDDP_1p1:
          if (this.SystemInfor((int)VOLT_TYPE.VDDP_1p1) != string.Empty)
          {
            ir35201.setVolReg(16, (int)vt.Vol2[pos], 1);
          }
          break;
        case (int)VOLT_TYPE.DRAM:
          if (this.SystemInfor((int)VOLT_TYPE.DRAM) != string.Empty)
          {
            // DRAM, MC_VDDP and VPP_2P5 write their codes unchanged to slave 0x26, on registers
            // 0x01, 0x03 and 0x02 respectively.
            Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
          }
          break;
        case (int)VOLT_TYPE.MC_VDDP:
          if (this.SystemInfor((int)VOLT_TYPE.MC_VDDP) != string.Empty)
          {
            Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
          }
          break;
        case (int)VOLT_TYPE.VPP_2P5:
          if (this.SystemInfor((int)VOLT_TYPE.VPP_2P5) != string.Empty)
          {
            Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol5ToSMBVal[pos]);
          }
          break;
        case (int)VOLT_TYPE.VDDCR_CPU:
          break;
        case (int)VOLT_TYPE.CHA_A:
          // The GPIO output is set before the support check, so it changes even when the item is
          // not reported.
          Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
          if (this.SystemInfor((int)VOLT_TYPE.CHA_A) != string.Empty)
          {
            // Code 128 is written as 0; getVol's read path for CHA_B and CHB_A turns 0 back into
            // 128.
            Class_MSISMBService.ByteWrite(0x28, 0x03, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
          }
          break;
        case (int)VOLT_TYPE.CHA_B:
          Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
          if (this.SystemInfor((int)VOLT_TYPE.CHA_B) != string.Empty)
          {
            Class_MSISMBService.ByteWrite(0x28, 0x01, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
          }
          break;
        case (int)VOLT_TYPE.CHB_A:
          Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
          if (this.SystemInfor((int)VOLT_TYPE.CHB_A) != string.Empty)
          {
            Class_MSISMBService.ByteWrite(0x28, 0x02, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
          }
          break;
        case(int)VOLT_TYPE.CHB_B:
          if (this.SystemInfor((int)VOLT_TYPE.CHB_B) != string.Empty)
          {
            // CHB_B writes its code unchanged to slave 0x24, with no 128 substitution.
            Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
          }
          break;
        case (int)VOLT_TYPE.MP_BIST:
          break;
        case (int)VOLT_TYPE.ChaA_LP3_BIST:
          if (this.SystemInfor((int)VOLT_TYPE.ChaA_LP3_BIST) != string.Empty)
            Class_MSISMBService.ByteWrite(0x20, 0x01, (vt.DDRRef6ToSMBVal[pos]==128)?0: vt.DDRRef6ToSMBVal[pos]);
          break;
        case (int)VOLT_TYPE.ChaB_LP3_BIST:
          if (this.SystemInfor((int)VOLT_TYPE.ChaB_LP3_BIST) != string.Empty)
            Class_MSISMBService.ByteWrite(0x20, 0x02, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
          break;
      }
    }
    // Get system information or supporting (boolean value)
    public override string SystemInfor(int info, int index = 0)
    {
      // Returns a label or flag for an item id. An empty string means not supported, and
      // buildTable, getVol and setVol all gate on that. Ids with no case, or cases that assign
      // nothing, return an empty string.
      string sInfor = "";
      byte EternityByte;
      switch (info)
      {
        case (int)VOLT_TYPE.U7IC:
          sInfor = "AMD";
          break;
        case (int)VOLT_TYPE.MainBoard:
          sInfor = sMB;
          break;
        case 102:
          sInfor = "AMD";
          break;
        case 103:
          sInfor = sMB;
          break;
        case 104:
          sInfor = "Nuvoton";
          break;
        case 105:
          sInfor = GetSuperIO();
          break;
        #region Generic member
        case (int)VOLT_TYPE.Gain:
          // CPU ratio control is reported only on the two listed 64-bit OS strings, and never on
          // Bristol CPUs or A320 boards.
          if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
          {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))
              sInfor = ""; // Bristol platform mode : CPU not support modify ratio.
            else
              sInfor = "CPU Ratio";
          }
          break;
        case (int)VOLT_TYPE.GPU:
          break;
        case (int)VOLT_TYPE.BusSpeed:
          break;
        case (int)VOLT_TYPE.EC:
          break;
        case (int)VOLT_TYPE.GPUTemp:
          break;
        #endregion
        #region Voltage member
        case (int)VOLT_TYPE.NB_SOC:
          sInfor = "CPU Core voltage";
          break;
        case (int)VOLT_TYPE.VDDP_1p1:
          sInfor = "CPU NB/Soc voltage";
          break;
        case (int)VOLT_TYPE.DRAM:
          // The VDDP item exists only for Bristol, Raven and Picasso CPUs; on other CPUs its table
          // is not built and its label is empty.
          if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            sInfor = "CPU VDDP voltage";
          else
            sInfor = "";
          break;
        case (int)VOLT_TYPE.MC_VDDP:
          sInfor = "DRAM voltage";
          break;
        case (int)VOLT_TYPE.VPP_2P5:
          sInfor = "CPU 1P8 voltage";
          break;
        case (int)VOLT_TYPE.VDDCR_CPU:
          break;
        case 16:
          sInfor = "DDR VREF";
          break;
        case (int)VOLT_TYPE.CHA_A:
          break;
        case (int)VOLT_TYPE.CHA_B:
          break;
        case (int)VOLT_TYPE.CHB_A:
          break;
        case (int)VOLT_TYPE.CHB_B:
          break;
        case (int)VOLT_TYPE.MP_BIST:
          break;
        case (int)VOLT_TYPE.ChaA_LP3_BIST:
          break;
        case (int)VOLT_TYPE.ChaB_LP3_BIST:
          break;
        case (int)VOLT_TYPE.ChiVINOFF:
          break;
        case (int)VOLT_TYPE.CPU_VCC:
          sInfor = "DRAM voltage";
          break;
        case (int)VOLT_TYPE.CPU_NB_SOC:
          sInfor = "CPU NB/Soc voltage";
          break;
        case (int)VOLT_TYPE.CPU_NB_ISO:
          if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            sInfor = "CPU VDDP voltage";
          else
            sInfor = "";
          break;
        case (int)VOLT_TYPE.CPU_1P8:
          break;
        case (int)VOLT_TYPE.ChbVDDQ:
          break;
        case (int)VOLT_TYPE.ChbVDDQ_1:
          break;
        #endregion
        #region otherMember
        case (int)(SYSTEMINFOR.風扇設定):
          sInfor = "CPU fan 1";
          break;
        case (int)(SYSTEMINFOR.風扇設定2):
          break;
        case (int)(SYSTEMINFOR.風扇設定3):
          sInfor = "SYS fan 1";
          break;
        case (int)(SYSTEMINFOR.風扇設定4):
          break;
        case (int)(SYSTEMINFOR.風扇設定5):
          break;
        case (int)(SYSTEMINFOR.風扇設定6):
          break;
        case (int)(SYSTEMINFOR.CPU風扇CURVE):
          break;
        case (int)(SYSTEMINFOR.是否支援系統風扇控制):
          sInfor = "1";
          break;
        case (int)(SYSTEMINFOR.是否支援Hitemp):
          sInfor = "1";
          break;
        case (int)(SYSTEMINFOR.是否支援SMARTFAN):
          // SMARTFAN support is withdrawn on A320 boards and on Bristol CPUs, the same exclusion
          // as CPU ratio control.
          sInfor = (sMB.Contains("A320") == true || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") == true) ? "" : "1";
          break;
        case (int)(SYSTEMINFOR.是否支援AutoTunning):
          break;
        #endregion  
        #region Temperature
        case (int)SYSTEMINFOR.CPU_Temp:
          sInfor = "CPU";
          break;
        case (int)SYSTEMINFOR.Intel_PECI_Temp:
          break;
        case (int)SYSTEMINFOR.System_Temp:
          sInfor = "System";
          break;
        case (int)SYSTEMINFOR.EC_AUX3_Temp:
          sInfor = "MOS";
          break;
        case (int)SYSTEMINFOR.EC_AUX0_Temp:
          sInfor = "PCH";
          break;
        #endregion  
        #region GeneralReport
        case 96:
          sInfor = "Intel";
          break;
        case 99:
          sInfor = "Realtek";
          break;
        #endregion
        case 109:
          sInfor = "1";
          break;
        case (int)VOLT_TYPE.BIOSTYPE:
          // Reports "1" only when bit 7 of the BIOS byte is set.
          EternityByte = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
          sInfor = (EternityByte >> 7) == 1 ? "1" : "";
          break;
        // EternityByte.Bit6 marks that R/W content of the BIOS region will be hidden
        case (int)VOLT_TYPE.BIOSFLAG:
          EternityByte = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
          // Shift binds tighter than &, so the mask is 0x40; a byte such as 0xC5 keeps 0x40, and
          // shifting right by 6 gives 1, so the result is "1".
          EternityByte = (byte)(EternityByte & 0x01 << 6);
          sInfor = (EternityByte >> 6) == 1 ? "1" : "";
          break;
      }
      return sInfor;
    }
    // Getting overclcok supporting item to check 
    public override string OC_HW_Item(int info)
    {
      // Returns the localized display label for an item, or an empty string when the item has no
      // label. The VDDP item, like SystemInfor, depends on the CPU name. FindResource throws if a
      // key is missing from the application resources.
      string temp = "";
      switch (info)
      {

        case (int)(VOLT_TYPE.NB_SOC):
          temp = (string)Application.Current.FindResource("m_CPUCore_V");
          break;
        case (int)(VOLT_TYPE.VDDP_1p1):
          temp = (string)Application.Current.FindResource("m_CPUNB_Soc");
          break;
        case (int)(VOLT_TYPE.DRAM):
          // The same Bristol, Raven and Picasso test as SystemInfor decides whether this label
          // exists.
          temp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
          break;
        case (int)(VOLT_TYPE.MC_VDDP):
          temp = (string)Application.Current.FindResource("m_DRAM_V");
          break;
        case (int)(VOLT_TYPE.VPP_2P5):
          temp = (string)Application.Current.FindResource("m_CPU1P8_V");
          break;
        case (int)(VOLT_TYPE.VDDCR_CPU):
        case (int)(VOLT_TYPE.CHA_A):
        case (int)(VOLT_TYPE.CHA_B):
        case (int)(VOLT_TYPE.CHB_A):
        case (int)(VOLT_TYPE.CHB_B):
        case (int)(VOLT_TYPE.MP_BIST):
        case (int)(VOLT_TYPE.ChaA_LP3_BIST):
        case (int)(VOLT_TYPE.ChaB_LP3_BIST):
        case (int)(VOLT_TYPE.ChiVINOFF):
          break;
        case (int)(VOLT_TYPE.CPU_VCC):
          // CPU_VCC reuses the DRAM voltage label, matching the "DRAM voltage" text that
          // SystemInfor returns for it.
          temp = (string)Application.Current.FindResource("m_DRAM_V");//"CPU_VCC"
          break;
        case (int)(VOLT_TYPE.CPU_NB_SOC):
          temp = (string)Application.Current.FindResource("m_CPUNB_Soc");//"CPU NB/SOC"
          break;
        case (int)(VOLT_TYPE.CPU_NB_ISO):
          temp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";//"CPU NB ISO"
          break;
        case (int)(VOLT_TYPE.CPU_1P8):
        case (int)(VOLT_TYPE.ChbVDDQ):
        case (int)(VOLT_TYPE.ChbVDDQ_1):
          break;

        #region otherMember
        case (int)(SYSTEMINFOR.風扇設定):
          temp = "CPU fan 1";
          break;
        case (int)(SYSTEMINFOR.風扇設定2):
          break;
        case (int)(SYSTEMINFOR.風扇設定3):
          temp = "SYS fan 1";
          break;
        case (int)(SYSTEMINFOR.風扇設定4):
          break;
        case (int)(SYSTEMINFOR.風扇設定5):
          break;
        case (int)(SYSTEMINFOR.風扇設定6):
          break;
        case (int)(SYSTEMINFOR.CPU風扇CURVE):
          break;
        #endregion  
        #region Temperature
        case (int)SYSTEMINFOR.CPU_Temp:
          temp = (string)Application.Current.FindResource("m_CPU");
          break;
        case (int)SYSTEMINFOR.Intel_PECI_Temp:
          break;
        case (int)SYSTEMINFOR.System_Temp:
          temp = (string)Application.Current.FindResource("m_SYS");
          break;
        case (int)SYSTEMINFOR.EC_AUX3_Temp:
          temp = (string)"MOS";
          break;
        case (int)SYSTEMINFOR.EC_AUX0_Temp:
          temp = (string)"PCH";
          break;
        #endregion  
      }
      return temp;
    }

    /// <summary>
    /// Pairs of SMBus slave addresses and register ports for each voltage item. The values match
    /// the literal addresses passed to ByteRead and ByteWrite in getVol and setVol; for example,
    /// VOL3 is 0x26 and 0x01 for DRAM. Several members share a value, which an enum allows.
    /// </summary>
    private enum DEVICE_SLAVE_ADDRESS : int
    {
      CLOCK_GEN = 0xD2,
      VOL1_SLV = 0x10,
      VOL1_PORT = 0x00,
      VOL2_SLV = 0x10,
      VOL2_PORT = 0x01,
      VOL3_SLV = 0x26,
      VOL3_PORT = 0x01,
      VOL4_SLV = 0x26,
      VOL4_PORT = 0x03,
      VOL5_SLV = 0x26,
      VOL5_PORT = 0x02,
      VOL6_SLV = 0xFF,
      VOL6_PORT = 0xFF,
      REFVOL1_SLV = 0x28,
      REFVOL1_PORT = 0x03,
      REFVOL2_SLV = 0x28,
      REFVOL2_PORT = 0x01,
      REFVOL3_SLV = 0x28,
      REFVOL3_PORT = 0x02,
      REFVOL4_SLV = 0x24,
      REFVOL4_PORT = 0x02,
      REFVOL5_SLV = 0x20,
      REFVOL5_PORT = 0x3,
      REFVOL6_SLV = 0x20,
      REFVOL6_PORT = 0x1,
      REFVOL7_SLV = 0x20,
      REFVOL7_PORT = 0x2,
      REFVOL8_SLV = 0x20,
      REFVOL8_PORT = 0x2,
      REFVOL9_SLV = 0x2A,
      REFVOL9_PORT = 0x3,
      REFVOL10_SLV = 0x26,
      REFVOL10_PORT = 0x01,
      HW_MONITOR2 = 0x5C,
      HW_MONITOR3 = 0x5A

    };
    /// <summary>
    /// Warning limits in the same hundred-thousandths-of-a-volt units as the tables, used by
    /// IsWarningLevel and getWarningLevel. The FSB pair is compared directly against the float FSB
    /// table.
    /// </summary>
    private enum VOLTAGE_THRESHOLD : int
    {
      FSB_Upper = 110,
      FSB_Lower = 100,

      Vol1_Upper = 150000,
      Vol1_Lower = 0,

      Vol2_Upper = 140000,
      Vol2_Lower = 0,

      Vol3_Upper = 120000,
      Vol3_Lower = 0,

      Vol4_Upper = 146000,
      Vol4_Lower = 0,

      Vol5_Upper = 198000,
      Vol5_Lower = 0,

      /// <summary>
      /// VDDCR_CPU is the only item whose lower limit is non-zero and actually read, by
      /// getWarningLevel.
      /// </summary>
      Vol6_Upper = 247100,
      Vol6_Lower = 110800,

      RefVol_Upper = 280000,
      RefVol_Lower = 0,

      RefVol2_Upper = 61000,
      RefVol2_Lower = 0,

      RefVol3_Upper = 61000,
      RefVol3_Lower = 0,

      RefVol4_Upper = 131000,
      RefVol4_Lower = 0,

      RefVol5_Upper = 136000,
      RefVol5_Lower = 0,

      RefVol6_Upper = 130000,
      RefVol6_Lower = 0,

      RefVol7_Upper = 280000,
      RefVol7_Lower = 0,

      RefVol8_Upper = 131000,
      RefVol8_Lower = 0,

      RefVol9_Upper = 116000,
      RefVol9_Lower = 0,

      RefVol10_Upper = 350000,
      RefVol10_Lower = 0
    };
      /// <summary>
      /// Item ids start at 2900000 and increase by one, so RAILS5V is 2900035. This keeps them
      /// apart from the small literal case labels, such as 0 through 33 and 96 through 109, used in
      /// the same switch statements.
      /// </summary>
      public enum VOLT_TYPE
      {
          MC_VDDP = 2900000,
          VPP_2P5,
          VDDCR_CPU,
          CHA_A,
          CHA_B,
          CHB_A,
          CHB_B,
          MP_BIST,
          ChaA_LP3_BIST,
          ChaB_LP3_BIST,
          BusSpeed,
          NB_SOC,
          VDDP_1p1,
          DRAM,
          Gain,
          MainBoard,
          FCLK,
          TDC_LIMIT,
          VCORE,
          EDC_LIMIT,
          PPT_LIMIT,
          RAILS3V3,
          U7IC,
          GPU,
          EC,
          GPUTemp,
          ChiVINOFF,
          CPU_VCC,
          CPU_NB_SOC,
          CPU_NB_ISO,
          CPU_1P8,
          ChbVDDQ,
          ChbVDDQ_1,
          BIOSTYPE,
          BIOSFLAG,
          RAILS5V
      }
  }
}
