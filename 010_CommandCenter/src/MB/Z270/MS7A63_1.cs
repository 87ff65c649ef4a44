/*
 * Builds lookup tables for one board's CPU ratios, voltage rails, reference voltages, offsets and
 * fans, then uses them to turn hardware readings into table positions and table positions back
 * into hardware writes. The constructor fills the shared `vt` tables in parallel through
 * `buildTable`, and every other method relies on those tables being filled first. `getVol` reads a
 * rail from an SMBus byte register, the uP9506 controller, Super I/O sensors, the INI file or the
 * BIOS, reports the matching position through `pos1`, and caches the value in an `m_` field.
 * `setVol` takes a position from the same table and writes its register code or voltage.
 * `getVolDefault`, `IsWarningLevel` and `getWarningLevel` work in the same positions, and
 * `SystemInfor` returning a non-empty string is the gate that enables each rail.
 */
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z270
{
  /// <summary>
  /// Most rails keep two lists in `vt` at matching positions: a value list and a `...ToSMBVal` list
  /// of register codes. A position found in `getVol` can therefore be passed straight to `setVol`
  /// or `IsWarningLevel`. Two code layouts exist. In SA, DRAM, Ref1P2 and Ref0P85 the upper segment
  /// starts at code 128. In IO, ST, IACL, Ref1P0, Ref1P35, Ref0P95, Ref0P75, Ref0P8 and Ref80 it
  /// starts at code 0. Reads map the other spelling of that start code onto the table's spelling.
  /// </summary>
  class MS7A63_1: Mainboard
  {
    // <SMBUS SlaveAddress and Port ID>
    enum DEVICE_SLAVE_ADDRESS : int
    {      
      /// <summary>
      /// Each `_SLV`/`_PORT` pair is passed to `ByteRead`/`ByteWrite` as (address, port). Several
      /// rails share one address and differ only by port, for example 0x20 with ports 1, 2 and 3
      /// for VOL2, VOL3 and REFVOL8. C# allows the repeated enum values.
      /// </summary>
      CLOCK_GEN  = 0xD2,  // ICS950808
      /// <summary>
      /// The uP9506 calls in `getVol` and `setVol` pass the literal 0x8A, the same value as
      /// `VOL1_SLV` and `REFVOL5_SLV`. The 0xFF port values are never passed to those calls.
      /// </summary>
      VOL1_SLV   = 0x8A,  // Vcore offset DAC uP9506T       
      VOL1_PORT  = 0xFF,  // BW4h
      VOL2_SLV   = 0x20, // SA offset ADP1050(DPS_800)
      VOL2_PORT  = 0x01, //DPS_910
      VOL3_SLV = 0x20,   //IO offset  ADP1050(DPS_800)
      VOL3_PORT = 0x02,  //DPS_910
      VOL4_SLV = 0x2A,
      VOL4_PORT = 0x02,
      VOL5_SLV = 0x26,
      VOL5_PORT = 0x03,
      VOL6_SLV = 0x26,   //DRAM offset ADP1050(DPS_800)
      VOL6_PORT = 0x01,  //DPS_910
      REFVOL1_SLV = 0x28,
      REFVOL1_PORT = 0x03,
      REFVOL2_SLV = 0x28,
      REFVOL2_PORT = 0x01,
      REFVOL3_SLV = 0x28,
      REFVOL3_PORT = 0x02,
      REFVOL4_SLV = 0x2A,
      REFVOL4_PORT = 0x01,
      REFVOL5_SLV = 0x8A,
      REFVOL5_PORT = 0xFF,
      REFVOL6_SLV = 0x2A,
      REFVOL6_PORT = 0x03,
      REFVOL7_SLV = 0x26,
      REFVOL7_PORT = 0x02,
      REFVOL8_SLV = 0x20,
      REFVOL8_PORT = 0x03,
      REFVOL9_SLV = 0x2A,
      REFVOL9_PORT = 0x03,
      REFVOL10_SLV = 0x26,
      REFVOL10_PORT = 0x01,

      HW_MONITOR2 = 0x5C,
      HW_MONITOR3 = 0x5A,
    }
    // </SMBUS SlaveAddress and Port ID>

    // <Value Threshold>    
    enum VOLTAGE_THRESHOLD : int
    {
      /// <summary>
      /// Thresholds use the same scale as the table entries, where `getVol` divides by 100000, so
      /// 136000 reads as 1.36. FSB is the only item checked against both bounds. Every other item
      /// is flagged at or above its `Upper` value.
      /// </summary>
      FSB_Upper = 103,
      FSB_Lower = 97,
      /// <summary>
      /// `Vol1` runs from 60000 in steps of 500 after a leading -1, so 136000 sits at index 153:
      /// (136000 - 60000) / 500 = 152, plus one for the -1 entry.
      /// </summary>
      Vol1_Upper = 136000,
      Vol1_Lower = 0,
      Vol2_Upper = 121000,
      Vol2_Lower = 0,
      Vol3_Upper = 116000,
      Vol3_Lower = 0,
      Vol4_Upper = 131000,
      Vol4_Lower = 0,
      Vol5_Upper = 131000,
      Vol5_Lower = 0,
      Vol6_Upper = 141000,
      Vol6_Lower = 0,
      /// <summary>
      /// 281000 falls in the upper `DDRRef` segment at index 157: 126 lower entries plus (281000 -
      /// 250000) / 1000 = 31.
      /// </summary>
      RefVol_Upper = 281000,
      RefVol_Lower = 0,
      RefVol2_Upper = 81000,
      RefVol2_Lower = 0,
      RefVol3_Upper = 81000,
      RefVol3_Lower = 0,
      RefVol4_Upper = 131000,
      RefVol4_Lower = 0,
      RefVol5_Upper = 136000,
      RefVol5_Lower = 0,
      RefVol6_Upper = 131000,
      RefVol6_Lower = 0,
      RefVol7_Upper = 121000,
      RefVol7_Lower = 0,
      RefVol8_Upper = 131000,
      RefVol8_Lower = 0,
      RefVol9_Upper = 116000,
      RefVol9_Lower = 0,
      RefVol10_Upper = 350000,
      RefVol10_Lower = 0,
      /// <summary>
      /// Offset tables hold multiples of 100 starting at index 0. A 5000 limit is therefore
      /// position 50, 10000 is position 100, and 20000 is position 200.
      /// </summary>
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
    // </Value Threshold>

    public MS7A63_1()
    {

       // The controller object is created before the tables. `getVol` and `setVol` use it for the
       // CLLPLL and Ref3V3A cases, not the byte-wide SMBus path.
       up9506 = new uP9506(Class_MSISMBService);

      int B, L;
      B = 0;
      // `Parallel.For` treats `L` as exclusive, so every item value from 0 to `MAX_MB_ITEM - 1` is
      // offered to `buildTable`. Values that match no case there are ignored.
      L = (int)SYSTEMINFOR.MAX_MB_ITEM;
      Action<int> action = i =>
      {
        // The item is cast to `SYSTEMINFOR` only to name it in the log. `buildTable` compares the
        // raw integer against both `SYSTEMINFOR` and `Mainboard.Vol` constants.
        Class_LogMessage.WriteLog("Motherboard check table : " + ((SYSTEMINFOR)i).ToString(), false);
        buildTable(i);
      };

      // `Parallel.For` returns only after every iteration ends, so all tables exist once the
      // constructor completes. An exception in any iteration is rethrown here wrapped in an
      // `AggregateException`. Iterations run on several threads, which is why the fan-list cases
      // in `buildTable` lock the list they share.
      var loopresult = Parallel.For(B, L, action);

    }

    /// <summary>
    /// Returns the rail's value divided by 100000 and reports its table position in `pos1`.
    /// Hardware is touched only when `bHWAction` is true and the rail's `SystemInfor` gate is
    /// non-empty. Otherwise the cached `m_` value is returned with `pos1` left at 0. When a reading
    /// matches no table code, `pos1` becomes -1 and the cached value is returned unchanged.
    /// </summary>
    public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
    {
      float f = 0.0f;
      byte b = 0; 
      List<string> logMesage = new List<string>();
      string fsbStr = "";
      bool bRead = false;

      // Callers that skip the hardware read always get position 0 here, not the position of the
      // cached value.
      pos1 = 0;
      switch (Vol)
      {

        case (int)Mainboard.Vol.Ring:
          
          // The Ring ratio is found as a position in `RingRatio`. The INI file takes priority, and
          // the BIOS is asked only when the INI entry is blank.
          if (bHWAction && SystemInfor(3, 0) != "")
          {
            fsbStr = read_INI.IniReadValue("VOL", "Ring");

            if (String.IsNullOrWhiteSpace(fsbStr))
            {
              // `bRead` reports whether the BIOS lookup succeeded. A failed lookup, or a string
              // `StringToInt` throws on, leaves `f` at -1.
              fsbStr = Class_MSIBIOSDataService.GetBIOS(ref logMesage, "Ring Ratio", ref bRead);
              if (bRead)
              {
                try
                {
                  f = Class_LogMessage.StringToInt(fsbStr);

                }
                catch (Exception e)
                {
                  // -1 is not expected in `RingRatio`, so the `IndexOf` below yields -1 for both
                  // failure paths.
                  f = -1;
                }
              }
              else f = -1;
            }
            else
            {
              // `Convert.ToInt16` throws `FormatException` or `OverflowException` on a non-numeric
              // or out-of-range INI value; nothing here catches it.
              f = Convert.ToInt16(fsbStr);
            }
            // The position comes from matching the ratio value against the ratio table.
            pos1 = vt.RingRatio.IndexOf(f);
          }
          // For Ring the method returns the position, not the ratio. Position 3, for example,
          // comes back as 3 / 100000 = 0.00003, so callers should read `pos1` instead.
          f = pos1;
          break;

        case (int)Mainboard.Vol.CLLPLL:
          if (bHWAction && SystemInfor(6, 0) != "")
          {
            // The controller returns a voltage, not a register code, so the nearest table entry is
            // looked up rather than matched exactly.
            m_Vol1 = up9506.getVCoreVoltage(0x8A);

            // Picks the `Vol1` entry that sorts first by `GetVoltageDiscount(reading, entry)`.
            // `OrderBy` is stable, so ties go to the lower position. `First()` throws
            // `InvalidOperationException` if `Vol1` is empty.
            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
            // The cached value is snapped to the chosen table entry, so later calls without a
            // hardware read return a value that exists in the table.
            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
              m_Vol1 = vt.Vol1[pos1];

          }
          f = m_Vol1;
          break;

        case (int)Mainboard.Vol.SA:
          if (bHWAction && SystemInfor(7, 0) != "")
          {
            
            // The raw register byte is matched against the code list, so the position is exact or
            // -1.
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
            // SA's table lists code 128 for the start of its upper segment, and `setVol` writes
            // that step as 0. Reading 0 is mapped back to 128 so that the round trip finds the
            // same position.
            if (b == 0) b = 128;
            // A code that is not in the table gives -1, and `m_Vol2` keeps its earlier value.
            pos1 = vt.Vol2ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
              m_Vol2 = vt.Vol2[pos1];
          }
          f = m_Vol2;
          break;

        case (int)Mainboard.Vol.IO:
          if (bHWAction && SystemInfor(8, 0) != "")
          {

            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
            // IO's table starts its upper segment at code 0 and has no 128 entry, so a read of
            // 0x80 is treated as that same step.
            if (b == 0x80) b = 0x00;
            pos1 = vt.Vol3ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
              m_Vol3 = vt.Vol3[pos1];
          }
          f = m_Vol3;
          break;



        case (int)Mainboard.Vol.ST:
          if (bHWAction && SystemInfor(9, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.Vol4ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
              m_Vol4 = vt.Vol4[pos1];
          }
          f = m_Vol4;
          break;

        case (int)Mainboard.Vol.IACL:
          if (bHWAction && SystemInfor(10, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.Vol5ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
              m_Vol5 = vt.Vol5[pos1];
          }
          f = m_Vol5;
          break;
        case (int)Mainboard.Vol.DRAM:
          if (bHWAction && SystemInfor(11, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
            // DRAM uses the 128-based layout like SA, so a 0 read back maps to 128.
            if (b == 0) b = 0x80;
            pos1 = vt.Vol6ToSMBVal.IndexOf((int)b);

            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
              m_Vol6 = vt.Vol6[pos1];
          }
          f = m_Vol6;
          break;

        case (int)Mainboard.Vol.Ref1P0:
          if (bHWAction && SystemInfor(17, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
              m_RefVol1 = vt.DDRRef[pos1];
          }
          f = m_RefVol1;
          break;
        case (int)Mainboard.Vol.Ref1P2:
          if (bHWAction && SystemInfor(18, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
            // Ref1P2's codes come from `buildRefVolTable2`, where the upper segment starts at 128,
            // so a read of 0 maps there.
            if (b == 0) b = 0x80;
            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
              m_RefVol2 = vt.DDRRef2[pos1];
          }
          f = m_RefVol2;
          break;
        case (int)Mainboard.Vol.Ref1P1:
          if (bHWAction && SystemInfor(19, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
            if (b == 0) b = 0x80;
            // Ref1P1 reads its own register but looks the code up in the `DDRRef2` lists shared
            // with Ref1P2, and `setVol` writes from the same lists.
            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
              m_RefVol3 = vt.DDRRef2[pos1];
          }
          f = m_RefVol3;
          break;
        case (int)Mainboard.Vol.Ref1P35:
          if (bHWAction && SystemInfor(20, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
              m_RefVol4 = vt.DDRRef4[pos1];
          }
          f = m_RefVol4;
          break;

        case (int)Mainboard.Vol.Ref3V3A:
          if (bHWAction && SystemInfor(21, 0) != "")
          {
            // Same approach as CLLPLL: a voltage from the controller, then a nearest-entry lookup
            // in `DDRRef5`.
            m_RefVol5 = up9506.getGPUVoltage(0x8A);
            
            // `DDRRef5` begins with a -1 entry like `Vol1`, and the same stable ordering picks the
            // lowest position on ties.
            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
              m_RefVol5 = vt.DDRRef5[pos1];
          }
          f = m_RefVol5;
          break;
        case (int)Mainboard.Vol.Ref0P95:
          if (bHWAction && SystemInfor(22, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
              m_RefVol6 = vt.DDRRef6[pos1];
          }
          f = m_RefVol6;
          break;
        case (int)Mainboard.Vol.Ref0P85:
          if (bHWAction && SystemInfor(23, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
            if (b == 0) b = 0x80;
            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
              m_RefVol7 = vt.DDRRef7[pos1];
          }
          f = m_RefVol7;
          break;
        case (int)Mainboard.Vol.Ref0P75:
          if (bHWAction && SystemInfor(24, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
              m_RefVol8 = vt.DDRRef8[pos1];
          }
          f = m_RefVol8;
          break;
        case (int)Mainboard.Vol.Ref0P8:
          if (bHWAction && SystemInfor(25, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
              m_RefVol9 = vt.DDRRef9[pos1];
          }
          f = m_RefVol9;
          break;
        case (int)Mainboard.Vol.Ref80:
          if (bHWAction && SystemInfor(26, 0) != "")
          {
            b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
            if (b == 0x80) b = 0x00;
            pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)b);
            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
              m_RefVol10 = vt.DDRRef10[pos1];
          }
          f = m_RefVol10;
          break;
        case (int)Mainboard.Vol.Offset1:
          if (bHWAction && SystemInfor(27, 0) != "")
          {
            // Offsets 1 through 6 use controller indexes 0, 2, 1, 3, 4 and 5. `setVol` uses the
            // same mapping, so a value read for one offset is written back to the same channel.
            m_VolOffset1 = getVolOffset(0);
            // Offset tables are exact multiples of 100. A reading that is not a multiple of 100
            // within 0 to 99000 gives position -1.
            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
          }
          f = m_VolOffset1;
          break;

        case (int)Mainboard.Vol.Offset2:
          if (bHWAction && SystemInfor(28, 0) != "")
          {
            m_VolOffset2 = getVolOffset(2);
            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
          }
          f = m_VolOffset2;
          break;
        case (int)Mainboard.Vol.Offset3:
          if (bHWAction && SystemInfor(29, 0) != "")
          {
            m_VolOffset3 = getVolOffset(1);
            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
          }
          f = m_VolOffset3;
          break;

        case (int)Mainboard.Vol.Offset4:
          if (bHWAction && SystemInfor(30, 0) != "")
          {
            m_VolOffset4 = getVolOffset(3);
            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
          }
          f = m_VolOffset4;
          break;
        case (int)Mainboard.Vol.Offset5:
          if (bHWAction && SystemInfor(31, 0) != "")
          {
            m_VolOffset5 = getVolOffset(4);
            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
          }
          f = m_VolOffset5;
          break;

        case (int)Mainboard.Vol.Offset6:
          if (bHWAction && SystemInfor(32,0) != "")
          {
            m_VolOffset6 = getVolOffset(5);
            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
          }
          f = m_VolOffset6;
          break;
        case (int)Mainboard.Vol.HWVOL1:
          if (bHWAction && SystemInfor(42, 0) != "")
          {

            // HWVOL1 is read once with no retry, unlike HWVOL2 through HWVOL7.
            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)SensorVoltage.GT);
          }
          // Multiplying by 100 here and dividing by 100000 at the end divides the sensor reading
          // by 1000. A reading of 1200, for example, is returned as 1.2.
          f = m_HWVol1 * 100;
          break;
        case (int)Mainboard.Vol.HWVOL2:
          if (bHWAction && SystemInfor(43, 0) != "")
          {
            // The loop keeps reading while the result is 0 or below. The counter is checked before
            // it is incremented, so there are at most seven reads, at `i` = 0 through 6. The last
            // reading is kept even if it is still 0 or below.
            int i = 0;
            do
            {
              // This sensor's value is doubled before scaling, so a reading of 600 returns 600 × 2
              // × 100 / 100000 = 1.2.
              m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)SensorVoltage.DRAM2) * 2;              
              if (i > 5) break;i++;
            } while (m_HWVol2 <= (float)0);

          }
          f = m_HWVol2 * 100;
          break;
        case (int)Mainboard.Vol.HWVOL3:
          if (bHWAction && SystemInfor(44, 0) != "")
          {
            int i = 0;
            do
            {
              m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)SensorVoltage.CPU_IO);              
              if (i> 5) break; i++;
            } while (m_HWVol3 <= (float)0);
            
          }
          f = m_HWVol3 * 100;
          break;
        case (int)Mainboard.Vol.HWVOL4:
          if (bHWAction && SystemInfor(45, 0) != "")
          {
            int i = 0;
            do
            {
              m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)SensorVoltage.SA);              
              if (i > 5) break; i++;
            } while (m_HWVol4 <= (float)0);
            
          }
          f = m_HWVol4 * 100;
          break;
        case (int)Mainboard.Vol.HWVOL5:
          if (bHWAction && SystemInfor(46, 0) != "")
          {
            int i = 0;
            do
            {
              m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)SensorVoltage.PCH); 
              if (i > 5) break; i++;
            } while (m_HWVol5 <= (float)0);
            
          }
          f = m_HWVol5 * 100;
          break;
        case (int)Mainboard.Vol.HWVOL6:
          if (bHWAction && SystemInfor(47, 0) != "")
          {
            int i = 0;
            do
            {
              m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)SensorVoltage.CPU_IO); 
              if (i > 5) break; i++;
            } while (m_HWVol6 <= (float)0);
          }
          f = m_HWVol6 * 100;
          break;
        case (int)Mainboard.Vol.HWVOL7:
          if (bHWAction && SystemInfor(48, 0) != "")
          {
            int i = 0;
            do
            {
              m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)SensorVoltage.CPU_IO); 
              if (i > 5) break; i++;
            } while (m_HWVol7 <= (float)0);
          }
          f = m_HWVol7 * 100;
          break;
      }


      // Table entries are stored scaled by 100000, so an entry of 120000 returns 1.2 and the -1
      // entries of `Vol1` and `DDRRef5` return -0.00001.
      float xx = f / 100000;
      return xx;
    }

    /// <summary>
    /// Returns the default position in a table, not a voltage. It gives -1 for items with no case,
    /// and also whenever the wanted entry is missing because `IndexOf` misses. Every position below
    /// is traced through the table builders in this class.
    /// </summary>
    public override double getVolDefault(int Vol)
    {
      double f = -1;
      switch (Vol)
      {
        case (int)Mainboard.Vol.Ring:
          f = 0;
          break;

        case (int)Mainboard.Vol.CPU:
          int p1=0, p2=0;

          // Only the first value the CPU service fills in, `p1`, is used. Its position in
          // `Multiplier` is the default.
          Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref p1, ref p2);
          f = vt.Multiplier.IndexOf(p1);
          break;


        case (int)SYSTEMINFOR.GPU_RATIO_TABLE:

          if (SystemInfor(1, 0) != "")
          {
            // The value read from this fixed memory address is matched exactly against `GPURatio`,
            // so an unlisted value gives -1.
            int gtv = Class_PELRAVELCommService.readMemory(4275132824);
            f = Convert.ToDouble(vt.GPURatio.IndexOf(gtv));
          }
          break;

        case (int)Mainboard.Vol.CLLPLL:
          long core = 120000;
          // `buildVolTable1` always puts -1 at index 0, so `core` becomes -1 and the default
          // resolves to position 0, not to the 120000 entry. An empty `Vol1` throws on `Vol1[0]`.
          if (vt.Vol1[0] < 0) core = -1;
          f = vt.Vol1.IndexOf(core);
          break;
        case (int)Mainboard.Vol.SA:
          // Code 128 sits after the 45 lower SA entries, at position 45, whose value is 105000.
          f = vt.Vol2ToSMBVal.IndexOf(0x80);
          break;
        case (int)Mainboard.Vol.IO:
          // Code 0 follows the 35 lower IO entries (codes 163 to 129), at position 35, whose value
          // is 95000.
          f = vt.Vol3ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.ST:
          // Code 0 follows 40 lower entries (codes 168 to 129), at position 40, whose value is
          // 100000.
          f = vt.Vol4ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.IACL:
          // Code 0 follows 60 lower entries (codes 188 to 129), at position 60, whose value is
          // 120000.
          f = vt.Vol5ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.DRAM:
          // Code 128 follows 60 lower entries (codes 60 to 1), at position 60, whose value is
          // 120000.
          f = vt.Vol6ToSMBVal.IndexOf(0x80);
          break;
        case (int)Mainboard.Vol.Ref1P0:
          // Code 0 follows 126 lower entries (codes 254 to 129), at position 126, whose value is
          // 250000.
          f = vt.DDRRefToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.Ref1P2:
          // The `DDRRef2` layout depends on the DRAM value when the table was built. With DRAM at
          // 120000 there are 96 lower entries, so code 128 is at position 96 with value 60000.
          f = vt.DDRRef2ToSMBVal.IndexOf(0x80);
          break;
        case (int)Mainboard.Vol.Ref1P1:
          f = vt.DDRRef2ToSMBVal.IndexOf(0x80);
          break;
        case (int)Mainboard.Vol.Ref1P35:
          f = vt.DDRRef4ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.Ref3V3A:
          long gt = 100000;
          // `buildRefVolTable5` starts with -1, so this also resolves to position 0, as CLLPLL
          // does.
          if (vt.DDRRef5[0] < 0) gt = -1;
          f = vt.DDRRef5.IndexOf(gt);
          break;
        case (int)Mainboard.Vol.Ref0P95:
          f = vt.DDRRef6ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.Ref0P85:
          // Code 128 follows 40 lower entries (codes 40 to 1), at position 40, whose value is
          // 100000.
          f = vt.DDRRef7ToSMBVal.IndexOf(0x80);
          break;
        case (int)Mainboard.Vol.Ref0P75:
          f = vt.DDRRef8ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.Ref0P8:
          f = vt.DDRRef9ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.Ref80:
          // Code 0 follows 10 lower entries (codes 138 to 129), at position 10, whose value is
          // 330000.
          f = vt.DDRRef10ToSMBVal.IndexOf(0x00);
          break;
        case (int)Mainboard.Vol.Offset1:
        case (int)Mainboard.Vol.Offset2:
        case (int)Mainboard.Vol.Offset3:
        case (int)Mainboard.Vol.Offset4:
        case (int)Mainboard.Vol.Offset5:
        case (int)Mainboard.Vol.Offset6:
          // All six offsets take the position of 0 in `VolOffset2`, which is 0 when that table is
          // built and -1 when it is not.
          f = vt.VolOffset2.IndexOf(0);
          break;
      }
      return f;
    }

    /// <summary>
    /// Reports whether the value at `pos` in the rail's table reaches the warning threshold. `pos`
    /// must be a valid index; a -1 from `getVol` throws `ArgumentOutOfRangeException`. Vtypes with
    /// no case, such as Ref0P8 and Ref80, always return false.
    /// </summary>
    public override bool IsWarningLevel(int pos,int Vtype)
    {
      bool b = false;
      switch (Vtype)
      {
        case (int)Mainboard.Vol.FSB:
          // FSB is the only two-sided check. With the limits 97 and 103, entries of 96 or 104
          // warn, and anything from 97 to 103 does not.
          if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
             vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
            b = true;
          break;
        case (int)Mainboard.Vol.CLLPLL:          
          // `Vol1` entries start at -1 and 60000, so the first warning position is 153, the 136000
          // entry.
          if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
            b = true;
          break;

        case (int)Mainboard.Vol.SA:
          if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
            b = true;
          break;

        case (int)Mainboard.Vol.IO:
          if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
            b = true;
          break;

        case (int)Mainboard.Vol.ST:
          if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
            b = true;
          break;

        case (int)Mainboard.Vol.IACL:
          if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
            b = true;
          break;

        case (int)Mainboard.Vol.DRAM:
          if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Ref1P0:
          if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
            b = true;
          break;

        case (int)Mainboard.Vol.Ref1P2:
        case (int)Mainboard.Vol.Ref1P1:
          // Ref1P2 and Ref1P1 share both the `DDRRef2` table and its 81000 limit.
          if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Ref1P35:
          if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Ref3V3A:
          if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Ref0P95:
          if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Ref0P85:
          if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Ref0P75:
          if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Offset1:
        case (int)Mainboard.Vol.Offset2:
          // Offsets 1 and 2 share `VolOffset2` and its 5000 limit, so positions 50 and up warn.
          if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Offset3:
          if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
            b = true;
          break;
        case (int)Mainboard.Vol.Offset4:
        case (int)Mainboard.Vol.Offset5:
        case (int)Mainboard.Vol.Offset6:
          // Offsets 4 to 6 share `VolOffset4` and its 20000 limit, so positions 200 and up warn.
          if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
            b = true;
          break;
      }
      // `b` starts false, so any Vtype without a case reports no warning.
      return b;
    }

    /// <summary>
    /// Gives the position range callers can treat as outside the warning zone. For FSB both ends
    /// are looked up. For every other rail `minIndex` is 0 and `maxIndex` is the position of the
    /// entry that sorts first by `GetVoltageDiscount` against the `Upper` threshold. Vtypes with no
    /// case leave both ref values unchanged.
    /// </summary>
    public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
    {
      string s;
      int ret;
      switch (Vtype)
      {
        case (int)Mainboard.Vol.FSB:
          // If 97 or 103 is missing from `FSB`, the range widens to the first or last position
          // instead.
          minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1
            ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
          maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1
            ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
          break;
        case (int)Mainboard.Vol.CLLPLL:
          // The chosen `long` entry is turned into text and parsed back as a double before the
          // `int` cast. For the whole-number entries in `Vol1` this yields the same value.
          s = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
          ret = (int)Convert.ToDouble(s);
          // `ret` always comes from the table itself, so `IndexOf` normally finds it. Voltage
          // rails fall back to 0 if it does not.
          if (vt.Vol1.IndexOf(ret) > -1)
            maxIndex = vt.Vol1.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.SA:
          // `Vol2` holds 121000 at position 61: 45 lower entries plus (121000 - 105000) / 1000 =
          // 16.
          ret = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
          if (vt.Vol2.IndexOf(ret) > -1)
            maxIndex = vt.Vol2.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.IO:
          ret = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
          if (vt.Vol3.IndexOf(ret) > -1)
            maxIndex = vt.Vol3.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.ST:
          ret = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
          if (vt.Vol4.IndexOf(ret) > -1)
            maxIndex = vt.Vol4.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.IACL:
          ret = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
          if (vt.Vol5.IndexOf(ret) > -1)
            maxIndex = vt.Vol5.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.DRAM:
          ret = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
          if (vt.Vol6.IndexOf(ret) > -1)
            maxIndex = vt.Vol6.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Ref1P0:
          ret = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
          if (vt.DDRRef.IndexOf(ret) > -1)
            maxIndex = vt.DDRRef.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Ref1P2:
        case (int)Mainboard.Vol.Ref1P1:
          ret = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
          if (vt.DDRRef2.IndexOf(ret) > -1)
            maxIndex = vt.DDRRef2.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Ref1P35:
          ret = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
          if (vt.DDRRef4.IndexOf(ret) > -1)
            maxIndex = vt.DDRRef4.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Ref3V3A:
          ret = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
          if (vt.DDRRef5.IndexOf(ret) > -1)
            maxIndex = vt.DDRRef5.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Ref0P95:
          ret = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
          if (vt.DDRRef6.IndexOf(ret) > -1)
            maxIndex = vt.DDRRef6.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Ref0P85:
          ret = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
          if (vt.DDRRef7.IndexOf(ret) > -1)
            maxIndex = vt.DDRRef7.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Ref0P75:
          ret = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
          if (vt.DDRRef8.IndexOf(ret) > -1)
            maxIndex = vt.DDRRef8.IndexOf(ret);
          else maxIndex = 0;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Offset1:
        case (int)Mainboard.Vol.Offset2:
          ret = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
          // Offset rails fall back to the last position rather than 0, which leaves the whole
          // offset table inside the range.
          if (vt.VolOffset1.IndexOf(ret) > -1)
            maxIndex = vt.VolOffset1.IndexOf(ret);
          else maxIndex = vt.VolOffset1.Count - 1;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Offset3:
          ret = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
          if (vt.VolOffset3.IndexOf(ret) > -1)
            maxIndex = vt.VolOffset3.IndexOf(ret);
          else maxIndex = vt.VolOffset3.Count - 1;
          minIndex = 0;
          break;
        case (int)Mainboard.Vol.Offset4:
        case (int)Mainboard.Vol.Offset5:
        case (int)Mainboard.Vol.Offset6:
          ret = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
          if (vt.VolOffset4.IndexOf(ret) > -1)
            maxIndex = vt.VolOffset4.IndexOf(ret);
          else maxIndex = vt.VolOffset4.Count - 1;
          minIndex = 0;
          break;
      }
    }
    #region buildVolTable

    /// <summary>
    /// Fills `Vol1` with -1 followed by 60000 to 152000 in steps of 500, which is 186 entries. The
    /// loop stops only when `z` equals `e` exactly, so (`e` - `d`) must remain a multiple of `h` or
    /// it never ends.
    /// </summary>
    private void buildVolTable1()
    {
      long d = 60000;
      long e = 152000;
      long h = 500, z = 0;
      int N = 0;
      // The leading -1 is why `getVolDefault` resolves CLLPLL to position 0, and why `setVol` at
      // position 0 sends -1 to the controller.
      vt.Vol1.Add(-1);
      do
      {
        z = d + h * (N);
        vt.Vol1.Add(z);
        N++;
      } while (!(e.Equals(z)));      

    }

    private void buildVolTable2()
    {
      // Codes 45 down to 1 give 60000 + (45 - i) × 1000, which is 60000 at code 45 up to 104000 at
      // code 1. Values therefore rise as the codes fall.
      for (long i = 45; i >= 1; i--) // -1~-45
      {
        vt.Vol2ToSMBVal.Add((int)i); 
        vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / -44));
      }
      // Codes 128 to 223 continue from 105000 in steps of 1000 up to 200000, making 141 entries in
      // all.
      for (long i = 128; i <= 223; i++) // 0~95
      {
        vt.Vol2ToSMBVal.Add((int)i); 
        vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / 95));
      }

    }

    private void buildVolTable3()
    {
      // Codes 163 to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, both in
      // steps of 1000.
      for (long i = 163; i >= 129; i--) 
      {
        vt.Vol3ToSMBVal.Add((int)i); 
        vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
      }
      for (long i = 0; i <= 105; i++)
      {
        vt.Vol3ToSMBVal.Add((int)i);
        vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
      }
    }

    private void buildVolTable4()
    {
      // Codes 168 to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000.
      // `buildRefVolTable4`, `buildRefVolTable6` and `buildRefVolTable8` produce the same layout.
      for (long i = 168; i >= 129; i--)
      {
        vt.Vol4ToSMBVal.Add((int)i);
        vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
      }
      for (long i = 0; i <= 100; i++)
      {
        vt.Vol4ToSMBVal.Add((int)i);
        vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
      }

    }

    private void buildVolTable5()
    {
      // Codes 188 to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000.
      for (long i = 188; i >= 129; i--)
      {
        vt.Vol5ToSMBVal.Add((int)i);        
        vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
      }
      for (long i = 0; i <= 80; i++)
      {
        vt.Vol5ToSMBVal.Add((int)i);
        vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
      }

    }

    private void buildVolTable6()
    {
      // Codes 60 to 1 give 60000 to 119000. Codes 128 to 228 give 120000 to 220000, using the
      // 128-based layout.
      for (long i = 60; i >= 1; i--)
      {
        vt.Vol6ToSMBVal.Add((int)i);
        
        vt.Vol6.Add(60000 + Math.Abs((i-60)* 59000 / -59));
      }
      for (long i = 128; i <= 228; i++) // 0~100
      {
        vt.Vol6ToSMBVal.Add((int)i);
        vt.Vol6.Add(120000 + Math.Abs((i - 128) * 100000 / 100));
      }


    }
    void buildVolOffsetTable1()
    {
      // 991 entries whose code equals the position and whose value is the position × 100, running
      // from 0 to 99000. The other five offset builders produce identical tables.
      for (long i = 0; i <= 990; i++) 
      {
        vt.VolOffset1ToSMBVal.Add((int)i);
        vt.VolOffset1.Add(i * 100);
      }
    }

    void buildVolOffsetTable2()
    {
      for (long i = 0; i <= 990; i++) 
      {
        vt.VolOffset2ToSMBVal.Add((int)i);
        vt.VolOffset2.Add(i * 100);
      }
    }
    void buildVolOffsetTable3()
    {
      for (long i = 0; i <= 990; i++)
      {
        vt.VolOffset3ToSMBVal.Add((int)i);
        vt.VolOffset3.Add(i * 100);
      }
    }

    void buildVolOffsetTable4()
    {
      for (long i = 0; i <= 990; i++)
      {
        vt.VolOffset4ToSMBVal.Add((int)i);
        vt.VolOffset4.Add(i * 100);
      }
    }
    void buildVolOffsetTable5()
    {
      for (long i = 0; i <= 990; i++) 
      {
        vt.VolOffset5ToSMBVal.Add((int)i);
        vt.VolOffset5.Add(i * 100);
      }
    }

    void buildVolOffsetTable6()
    {
      for (long i = 0; i <= 990; i++) 
      {
        vt.VolOffset6ToSMBVal.Add((int)i);
        vt.VolOffset6.Add(i * 100);
      }
    }

    /// <summary>
    /// Builds the table, or fills the list, for one item value. It runs on several threads at once
    /// from the constructor. Only `buildRefVolTable2` clears its lists first; the other builders
    /// append, so a second call for the same item doubles their entries.
    /// </summary>
    void buildTable(int Vol)
    {
      switch (Vol)
      {
        case (int)SYSTEMINFOR.GPU_RATIO_TABLE:
          // The CPU-derived tables are built only while empty, so a table filled elsewhere is kept
          // as it is.
          if (0 == vt.GPURatio.Count)
            CPU.BuildGPURatioTable(ref vt.GPURatio);
          break;
        case (int)Mainboard.Vol.Ring:
          if (0 == vt.RingRatio.Count) CPU.BuildRingRatioTable(ref vt.RingRatio);
          break;

        case (int)Mainboard.Vol.CPU:
          if (0 == vt.Multiplier.Count)
            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
          break;

        case (int)Mainboard.Vol.FSB:
          // FSB is rebuilt on every call, with no emptiness check.
          CPU.BuildFSBTable(ref vt.FSB);
          break;
        case (int)Mainboard.Vol.CLLPLL:
          // A rail's tables are built only when its `SystemInfor` gate is non-empty. `getVol` and
          // `setVol` check the same gate before using the table.
          if (SystemInfor(6, 0) != "")
            buildVolTable1();
          break;
        case (int)Mainboard.Vol.SA:
          if (SystemInfor(7, 0) != "")
            buildVolTable2();
          break;
        case (int)Mainboard.Vol.IO:
          if (SystemInfor(8, 0) != "")
            buildVolTable3();
          break;
        case (int)Mainboard.Vol.ST:
          if (SystemInfor(9, 0) != "")
            buildVolTable4();
          break;
        case (int)Mainboard.Vol.IACL:
          if (SystemInfor(10, 0) != "")
            buildVolTable5();
          break;
        case (int)Mainboard.Vol.DRAM:
          if (SystemInfor(11, 0) != "")
            buildVolTable6();
          break;
        case (int)Mainboard.Vol.Ref1P0:
          if (SystemInfor(17, 0) != "")
            buildRefVolTable();
          break;
        case (int)Mainboard.Vol.Ref1P2:
          if (SystemInfor(18, 0) != "")
            buildRefVolTable2();
          break;
        case (int)Mainboard.Vol.Ref1P1:
          if (SystemInfor(19, 0) != "")
            buildRefVolTable3();
          break;
        case (int)Mainboard.Vol.Ref1P35:
          if (SystemInfor(20, 0) != "")
            buildRefVolTable4();
          break;
        case (int)Mainboard.Vol.Ref3V3A:
          if (SystemInfor(21, 0) != "")
            buildRefVolTable5();
          break;
        case (int)Mainboard.Vol.Ref0P95:
          if (SystemInfor(22, 0) != "")
            buildRefVolTable6();
          break;
        case (int)Mainboard.Vol.Ref0P85:
          if (SystemInfor(23, 0) != "")
            buildRefVolTable7();
          break;
        case (int)Mainboard.Vol.Ref0P75:
          if (SystemInfor(24, 0) != "")
            buildRefVolTable8();
          break;
        case (int)Mainboard.Vol.Ref0P8:
          if (SystemInfor(25, 0) != "")
            buildRefVolTable9();
          break;
        case (int)Mainboard.Vol.Ref80:
          if (SystemInfor(26, 0) != "")
            buildRefVolTable10();
          break;
        case (int)Mainboard.Vol.Offset1:
          if (SystemInfor(27, 0) != "")
            buildVolOffsetTable1();
          break;
        case (int)Mainboard.Vol.Offset2:
          if (SystemInfor(28, 0) != "")
            buildVolOffsetTable2();
          break;
        case (int)Mainboard.Vol.Offset3:
          if (SystemInfor(29, 0) != "")
            buildVolOffsetTable3();
          break;
        case (int)Mainboard.Vol.Offset4:
          if (SystemInfor(30, 0) != "")
            buildVolOffsetTable4();
          break;
        case (int)Mainboard.Vol.Offset5:
          if (SystemInfor(31, 0) != "")
            buildVolOffsetTable5();
          break;
        case (int)Mainboard.Vol.Offset6:
          if (SystemInfor(32, 0) != "")
            buildVolOffsetTable6();
          break;
        case (int)SYSTEMINFOR.SMART_FAN_SPEED:
          // Adds 50 labels from "100 rpm" to "5000 rpm" in steps of 100. Only this case writes
          // `csFanThreshold`.
          for (int i = 1; i <= 50; i++)
          {
            string s = ((int)(i * 100)).ToString() + " rpm";
            csFanThreshold.Add(s);
          }
          break;
        case (int)SYSTEMINFOR.SMART_FAN_TEMP_FRQ:
        case (int)SYSTEMINFOR.SMART_FAN_MIN_TEMP:
          // Both fan cases append to `csFanCtl` from different `Parallel.For` threads, so the lock
          // keeps the `List` from concurrent `Add` calls. Each group of four stays contiguous, and
          // the list ends with eight entries when both cases run.
          lock (csFanCtl)
          {
            csFanCtl.Add("100");
            csFanCtl.Add("75");
            csFanCtl.Add("50");
            csFanCtl.Add("25");                    
          }
          break;
      }
    }

    /// <summary>
    /// Codes 254 to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000, in steps
    /// of 1000 over 254 entries.
    /// </summary>
    void buildRefVolTable()
    {
      for (long i = 254; i >= 129; i--)
      {
        vt.DDRRefToSMBVal.Add((int)i);
        vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
      }
      for (long i = 0; i <= 127; i++)
      {
        vt.DDRRefToSMBVal.Add((int)i);
        vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
      }
    }

    /// <summary>
    /// Builds the Ref1P2/Ref1P1 table around half the DRAM voltage read at build time. Codes from
    /// `steps` down to 1 cover 12000 up to just below that half. Codes from 128 upward cover the
    /// half itself up to 123500, all in steps of 500.
    /// </summary>
    void buildRefVolTable2()
    {
      int pos = 0;
      // This does a real SMBus read of the DRAM rail and needs the `Vol6` lists filled, because
      // `getVol` looks the code up there.
      getVol((int)Mainboard.Vol.DRAM, ref pos, true);
      // If the DRAM code matches no table entry, `pos` is -1 and `half` falls back to 60000. With
      // DRAM at 120000, `half` is also 60000.
      long half = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;
      long first = 1;
      long top = half - 500;
      long start = 128;
      long bottom = half;
      // This table is rebuilt from scratch, so calling it again replaces the entries instead of
      // appending.
      vt.DDRRef2ToSMBVal.Clear();
      vt.DDRRef2.Clear();
      // With `half` 60000, `top` is 59500 and `steps` = (59500 - 12000) / 500 + 1 = 96. Codes 96
      // down to 1 then give 12000 up to 59500.
      int steps = (int)((top - 12000) / 500) + 1;
      for (int i = steps; i >= first; i--)
      {
        // Codes above 127 are clamped to 127. If `steps` exceeds 127, several positions share code
        // 127, and `IndexOf` in `getVol` returns the first of them.
        vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i); 
        vt.DDRRef2.Add(12000 + Math.Abs((i - steps) * (top - 12000) / (first - steps)));

      }
      // With `bottom` 60000, `last` = (123500 - 60000) / 500 + 128 = 255. Codes 128 to 255 give
      // 60000 up to 123500.
      int last = (int)((123500 - bottom) / 500) + (int)start;
      for (int i = (int)start; i <= last; i++)
      {
        // Code 255 is clamped to 254 in the example above. The 123500 entry then shares code 254
        // with the 123000 entry, and reading 254 back finds the 123000 position.
        vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i); 
        vt.DDRRef2.Add(bottom + Math.Abs((i - start) * (123500 - bottom) / (last - start)));
      }
    }

    void buildRefVolTable3()
    {

      // Codes 96 to 1 give 12000 to 59500 in steps of 500, and codes 128 to 255 give 60000 to
      // 123500 in steps of 500. This matches what `buildRefVolTable2` produces for a 120000 DRAM
      // value, except that here the last code is 255.
      for (long i = 96; i >= 1; i--)
      {
        vt.DDRRef3ToSMBVal.Add((int)i); 
        vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500/ -95));
      }
      for (long i = 128; i <= 255; i++)
      {
        vt.DDRRef3ToSMBVal.Add((int)i);
        vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500/ 127));
      }
    }

    void buildRefVolTable4()
    {
      for (long i = 168; i >= 129; i--)
      {
        vt.DDRRef4ToSMBVal.Add((int)i);
        vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
      }
      for (long i = 0; i <= 100; i++)
      {
        vt.DDRRef4ToSMBVal.Add((int)i); 
        vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
      }
    }

    /// <summary>
    /// Fills `DDRRef5` with -1 followed by 60000 to 215500 in steps of 500, which is 313 entries.
    /// As in `buildVolTable1`, the loop ends only on an exact match with `e`.
    /// </summary>
    void buildRefVolTable5()
    {
      long d = 60000;
      long e = 215500;
      long h = 500, z = 0;
      int N = 0;
      vt.DDRRef5.Add(-1);
      do
      {
        z = d + h * (N);
        vt.DDRRef5.Add(z);
        N++;
      } while (!(e.Equals(z)));

    }

    void buildRefVolTable6()
    {
      for (long i = 168; i >= 129; i--) 
      {
        vt.DDRRef6ToSMBVal.Add((int)i);
        vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000/ -39));
      }
      for (long i = 0; i <= 100; i++)
      {
        vt.DDRRef6ToSMBVal.Add((int)i);
         vt.DDRRef6.Add( 100000 + Math.Abs(i * 100000 / 100));
      }
    }

    /// <summary>
    /// Codes 40 to 1 give 60000 to 99000. Codes 128 to 228 give 100000 to 200000, using the
    /// 128-based layout.
    /// </summary>
    void buildRefVolTable7()
    {
      for (long i = 40; i >= 1; i--)
      {
        vt.DDRRef7ToSMBVal.Add((int)i);
        vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * 39000/ -39));
      }
      for (long i = 128; i <= 228; i++)
      {
        vt.DDRRef7ToSMBVal.Add((int)i);
        vt.DDRRef7.Add(100000 + Math.Abs((i - 128)* 100000/100));
      }
      

    }

    void buildRefVolTable8()
    {
      for (long i = 168; i >= 129; i--) 
      {
        vt.DDRRef8ToSMBVal.Add((int)i);
        vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
      }
      for (long i = 0; i <= 100; i++) 
      {
        
        vt.DDRRef8ToSMBVal.Add((int)i);
        vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
      }
    }
    void buildRefVolTable9()
    {
      for (long i = 163; i >= 129; i--)
      {
        vt.DDRRef9ToSMBVal.Add((int)i);
        vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
      }
      for (long i = 0; i <= 105; i++)
      {
        vt.DDRRef9ToSMBVal.Add((int)i);
        vt.DDRRef9.Add(95000 + Math.Abs(i * 105000 / 105));
      }
    }
    /// <summary>
    /// Codes 138 to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000.
    /// </summary>
    void buildRefVolTable10()
    {
      for (long i = 138; i >= 129; i--)
      {
        vt.DDRRef10ToSMBVal.Add((int)i); 
        vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * 9000 / -9));
      }
      for (long i = 0; i <= 80; i++)
      {
        vt.DDRRef10ToSMBVal.Add((int)i);
        vt.DDRRef10.Add(330000 + Math.Abs(i * 80000/80));
      }
    }
    #endregion

    /// <summary>
    /// Writes the table entry at `pos` to the rail's hardware. `pos` must be a valid index for that
    /// rail's table, or the list indexer throws. Rails without a case, such as ST, are ignored.
    /// </summary>
    public override void setVol(int Vol, int pos)
    {

      switch (Vol)
      {

        case (int)Mainboard.Vol.Ring:
          if (SystemInfor(3, 0) != "")
            setRingMutilper(vt.RingRatio[pos]);
          break;
        case (int)Mainboard.Vol.CLLPLL:
          if (SystemInfor(6, 0) != "")
          {
            // Position 0 in `Vol1` is the -1 entry, so it sends -1 to the controller.
            int setVoltage = (int)vt.Vol1[pos];
            up9506.setVCore(0x8A, setVoltage);
          }
            
          break;
        case (int)Mainboard.Vol.SA:
          // Table code 128 is written as 0, the inverse of the 0-to-128 mapping in `getVol`, so
          // the position read back matches the one set. Tables in the 0-based layout contain no
          // 128 code, so this only affects 128-based tables.
          if (SystemInfor(7, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT,
                              (vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.IO:
          if (SystemInfor(8, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT,
                              (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.ST:
          if (SystemInfor(9, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT,
                              (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.IACL:
          if (SystemInfor(10, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT,
                              (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.DRAM:
          if (SystemInfor(11, 0) != "")
          {
            // The DRAM rail moves at most five table positions per write, and each intermediate
            // value is written, starting from the position read back from the hardware. Example:
            // from 10 to 22 writes 15, 20, 22, and from 22 to 10 writes 17, 12, 10. The last write
            // is always the target itself. If the reading is not in the table, i is -1 and pos is
            // written directly.
            int i = 0;
            getVol((int)Mainboard.Vol.DRAM, ref i, true);
            if (i < 0) i = pos;
            if (pos >= i)
            {
              while (true)
              {
                i = (pos > i + 5) ? i + 5 : pos;
                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                  (vt.Vol6ToSMBVal[i] == 128) ? 0 : vt.Vol6ToSMBVal[i]);
                if (pos == i) break;
              }
            }
            else
            {
              while (true)
              {
                i = (pos < i - 5) ? i - 5 : pos;
                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                  (vt.Vol6ToSMBVal[i] == 128) ? 0 : vt.Vol6ToSMBVal[i]);
                if (pos == i) break;
              }
            }
          }
          break;
        case (int)Mainboard.Vol.Ref1P0:
          // This GPIO call runs before the gate check, so it happens even when the rail is
          // disabled.
          Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
          if (SystemInfor(17, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                              (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref1P2:
          Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
          if (SystemInfor(18, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                              (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref1P1:
          Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
          if (SystemInfor(19, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                              (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref1P35:
          if (SystemInfor(20, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT,
                              (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref3V3A:
          if (SystemInfor(21, 0) != "")
          {
            int setVoltage = (int)vt.DDRRef5[pos];
            // Ref3V3A sends a voltage value to the controller, as CLLPLL does. Position 0 sends
            // the leading -1 entry.
            up9506.setVccGT(0x8A, setVoltage);
          }          
          break;
        case (int)Mainboard.Vol.Ref0P8:
          if (SystemInfor(25, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT,
                              (vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : vt.DDRRef9ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref0P95:
          if (SystemInfor(22, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT,
                              (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref0P85:
          if (SystemInfor(23, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT,
                              (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref0P75:
          if (SystemInfor(24, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT,
                              (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Ref80:
          if (SystemInfor(26, 0) != "")
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT,
                              (vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : vt.DDRRef10ToSMBVal[pos]);
          break;
        case (int)Mainboard.Vol.Offset1:
          if (SystemInfor(27, 0) != "")
            setVolOffset(0, (int)vt.VolOffset1[pos]);
          break;

        case (int)Mainboard.Vol.Offset2:
          if (SystemInfor(28, 0) != "")
            setVolOffset(2, (int)vt.VolOffset2[pos]);
          break;
        case (int)Mainboard.Vol.Offset3:
          if (SystemInfor(29, 0) != "")
            setVolOffset(1, (int)vt.VolOffset3[pos]);
          break;
        case (int)Mainboard.Vol.Offset4:
          if (SystemInfor(30, 0) != "")
            setVolOffset(3, (int)vt.VolOffset4[pos]);
          break;
        case (int)Mainboard.Vol.Offset5:
          if (SystemInfor(31, 0) != "")
            setVolOffset(4, (int)vt.VolOffset5[pos]);
          break;

        case (int)Mainboard.Vol.Offset6:
          if (SystemInfor(32, 0) != "")
            setVolOffset(5, (int)vt.VolOffset6[pos]);
          break;
      }
    }

    /// <summary>
    /// Returns a label, a "1" flag, or "" for each item, and callers throughout this class treat
    /// any non-empty result as "supported". Items with no case, and the Offset and HWVOL6/HWVOL7
    /// cases, return "".
    /// </summary>
    public override string SystemInfor(int info, int index = 0)
    {
      string sInfor = "";
      byte bNewBios;
      // Case labels from `SYSTEMINFOR` and `Mainboard.Vol` are mixed as integers. A new case whose
      // value equals an existing one is a compile-time duplicate-label error.
      switch (info)
      {
        case (int)SYSTEMINFOR.SMBUS_MB:
          sInfor = "Intel";
          break;
        case (int)SYSTEMINFOR.MB_NAME:
          sInfor = sMB;
          break;
        case (int)SYSTEMINFOR.SMBUS_CPU:
          sInfor = "Intel";
          break;
        case (int)SYSTEMINFOR.VID_CPU_NAME:
          sInfor = sMB;
          break;
        case (int)SYSTEMINFOR.VID_MOD_NAME:
          sInfor = "Nuvoton";
          break;
        case (int)SYSTEMINFOR.VID_SIO_NAME:
          sInfor = this.GetSuperIO();
          break;

        case (int)Mainboard.Vol.Ring:
          // Ring is disabled whenever the CPU reports its mailbox locked.
          sInfor = this.CPU.LockMailBox() ? "" : "Ring Ratio";
          break;
        case (int)Mainboard.Vol.CPU:
          sInfor = "CPU Ratio";
          break;
        case (int)Mainboard.Vol.GT:
          sInfor = "1";
          break;
        case (int)Mainboard.Vol.HWV1:
          sInfor = "1";
          break;
        case (int)Mainboard.Vol.FSB:
          // FSB, CLLPLL, Ref3V3A and LoadLine are enabled only when the board name contains "Z2".
          sInfor = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
          break;

        case (int)Mainboard.Vol.Offset:
          sInfor = "1";
          break;


        case (int)Mainboard.Vol.CVCC:
          sInfor = "1";
          break;
        case (int)Mainboard.Vol.CLLPLL:
          sInfor = sMB.Contains("Z2") ? "CPU Core voltage" : "";
          break;
        case (int)Mainboard.Vol.SA:
          sInfor = "SA voltage";
          break;
        case (int)Mainboard.Vol.IO:
          sInfor = "IO voltage";
          break;
        case (int)Mainboard.Vol.ST:
          sInfor = "";
          break;
        case (int)Mainboard.Vol.IACL:
          sInfor = "PLL OC voltage";
          break;
        case (int)Mainboard.Vol.DRAM:
          sInfor = "DRAM voltage";
          break;
        case (int)Mainboard.Vol.DDRR0:
          sInfor = "DDR VREF";
          break;
        case (int)Mainboard.Vol.Ref3V3A:
          sInfor = sMB.Contains("Z2") ? "GT voltage" : "";
          break;
        case (int)Mainboard.Vol.Ref0P85:
          sInfor = "PCH voltage";
          break;
        case (int)Mainboard.Vol.Ref0P75:
          sInfor = "ST PLL voltage";
          break;
        case (int)Mainboard.Vol.DDRV0:
          sInfor = "1";
          break;
        case (int)Mainboard.Vol.DDRV1:
          sInfor = "1";
          break;
        case (int)Mainboard.Vol.VCCGTA:
          sInfor = "";
          break;
        case (int)Mainboard.Vol.LoadLine:
          sInfor = sMB.Contains("Z2") ? "1" : "";
          break;
        // Returning "" disables all six offset rails, so their tables are not built and `getVol`
        // and `setVol` skip them.
        case (int)Mainboard.Vol.Offset1:
          break;
        case (int)Mainboard.Vol.Offset2:
          break;
        case (int)Mainboard.Vol.Offset3:
          break;
        case (int)Mainboard.Vol.Offset4:
          break;
        case (int)Mainboard.Vol.Offset5:
          break;
        case (int)Mainboard.Vol.Offset6:
          break;

        case (int)Mainboard.Vol.HWVOL1:
          sInfor = "GT voltage";
          break;
        case (int)Mainboard.Vol.HWVOL2:
          sInfor = "DRAM voltage";
          break;
        case (int)Mainboard.Vol.HWVOL3:
          sInfor = "CPU IO voltage";
          break;
        case (int)Mainboard.Vol.HWVOL4:
          sInfor = "CPU SA voltage";
          break;
        case (int)Mainboard.Vol.HWVOL5:
          sInfor = "PCH voltage";
          break;
        case (int)Mainboard.Vol.HWVOL6:
          break;
        case (int)Mainboard.Vol.HWVOL7:
          break;
        case (int)SYSTEMINFOR.SMART_FAN_SPEED:
          break;
        case (int)SYSTEMINFOR.SMART_FAN_TEMP_FRQ:
          sInfor = "CPU fan 1";
          break;
        case (int)SYSTEMINFOR.SMART_FAN_MIN_TEMP:
          sInfor = "PUMP fan 1";
          break;
        case (int)SYSTEMINFOR.FAN_Q_CHIP1:
          sInfor = "SYS fan 1";
          break;
        case (int)SYSTEMINFOR.FAN_Q_CHIP2:
          sInfor = "SYS fan 2";
          break;
        case (int)SYSTEMINFOR.SYS_FAN3:
          sInfor = "SYS fan 3";
          break;
        case (int)SYSTEMINFOR.SYS_FAN4:
          sInfor = "SYS fan 4";
          break;
        case (int)SYSTEMINFOR.TEMP_CPU:
          sInfor = "CPU";
          break;
        case (int)SYSTEMINFOR.TEMP_SYSTEM:
          sInfor = "System";
          break;
        case (int)SYSTEMINFOR.TEMP_VGA:
          sInfor = "";
          break;
        case (int)SYSTEMINFOR.SMBUS_GPU:
          sInfor = "Intel";
          break;
        case (int)SYSTEMINFOR.GPU_CHIP_NAME:
          sInfor = "";
          break;
        case (int)SYSTEMINFOR.AUDIO_NAME:

          sInfor = "Realtek";
          break;
        case (int)SYSTEMINFOR.SMART_BOOST:
          sInfor = "1";
          break;
        case (int)SYSTEMINFOR.UNIBIOS_SUPPORT:
          bNewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
          // Only bit 7 of the byte decides the result: 0x80 through 0xFF give "1", and lower
          // values give "".
          sInfor = ((bNewBios >> 7) == 1) ? "1" : "";

          break;
        case (int)SYSTEMINFOR.BIOS_FLAG:
          bNewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
          // Masking with 0x40 then shifting right by 6 yields 1 only when bit 6 is set. For
          // example, 0x45 gives "1" and 0x85 gives "".
          bNewBios &= 0x40;
          sInfor = ((bNewBios >> 6) == 1) ? "1" : "";
          break;
      }
      return sInfor;
    }

    


    /// <summary>
    /// Returns the localized label shown for each item, or "" to hide it. Labels come from the
    /// application's resource dictionary, and `FindResource` throws if a key is missing. Fan names
    /// are fixed English strings.
    /// </summary>
    public override string OC_HW_Item(int info)
    {
      string sInfor = "";
      switch (info)
      {
        case (int)Mainboard.Vol.Ring:
          // This uses the same mailbox-lock condition as `SystemInfor` for Ring, so the label
          // disappears exactly when the rail is disabled.
          sInfor = this.CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
          break;
        case (int)Mainboard.Vol.CPU:
          break;
        case (int)Mainboard.Vol.FSB:
          break;
        case (int)Mainboard.Vol.CLLPLL:
          sInfor = sMB.Contains("Z2") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
          break;
        case (int)Mainboard.Vol.SA:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_SA_V");
          break;
        case (int)Mainboard.Vol.IO:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_IO_V");
          break;
        case (int)Mainboard.Vol.ST:
          sInfor = "";
          break;
        case (int)Mainboard.Vol.IACL:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
          break;
        case (int)Mainboard.Vol.DRAM:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
          break;
        case (int)Mainboard.Vol.Ref1P0:
          sInfor = "";
          break;
        case (int)Mainboard.Vol.Ref3V3A:
          sInfor = sMB.Contains("Z2") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
          break;
        case (int)Mainboard.Vol.Ref0P85:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
          break;
        case (int)Mainboard.Vol.Ref0P75:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_STPLL_V");
          break;
        case (int)Mainboard.Vol.Offset1:
          break;
        case (int)Mainboard.Vol.Offset2:
          break;
        case (int)Mainboard.Vol.Offset3:
          break;
        case (int)Mainboard.Vol.Offset4:
          break;
        case (int)Mainboard.Vol.Offset5:
          break;
        case (int)Mainboard.Vol.Offset6:
          break;

        case (int)Mainboard.Vol.HWVOL1:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_GT_V");
          break;
        case (int)Mainboard.Vol.HWVOL2:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
          break;
        case (int)Mainboard.Vol.HWVOL3:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_IO_V");
          break;
        case (int)Mainboard.Vol.HWVOL4:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_SA_V");
          break;
        case (int)Mainboard.Vol.HWVOL5:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
          break;
        case (int)Mainboard.Vol.HWVOL6:
          break;
        case (int)Mainboard.Vol.HWVOL7:
          break;


        // Fan and pump names are not looked up in resources and appear in English whatever the UI
        // language.
        case (int)SYSTEMINFOR.SMART_FAN_TEMP_FRQ:
          sInfor = "CPU fan 1";
          break;
        case (int)SYSTEMINFOR.SMART_FAN_MIN_TEMP:
          sInfor = "PUMP fan 1";
          break;
        case (int)SYSTEMINFOR.FAN_Q_CHIP1:
          sInfor = "SYS fan 1";
          break;
        case (int)SYSTEMINFOR.FAN_Q_CHIP2:
          sInfor = "SYS fan 2";
          break;
          case (int)SYSTEMINFOR.SYS_FAN3:
         sInfor = "SYS fan 3";
          break;
          case (int)SYSTEMINFOR.SYS_FAN4:
          sInfor = "SYS fan 4";
          break;
        case (int)SYSTEMINFOR.TEMP_CPU:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_CPU");
          break;
        case (int)SYSTEMINFOR.TEMP_SYSTEM:
          sInfor = (string)System.Windows.Application.Current.FindResource("m_SYS");
          break;
        case (int)SYSTEMINFOR.TEMP_VGA:
          sInfor = "";
          break;
      }
      return sInfor;
    }
      /// <summary>
      /// Sensor identifiers passed to `hw_GetnVolt`. Members after `GT` take consecutive values, so
      /// inserting or reordering a member shifts the identifiers of all the ones after it.
      /// </summary>
      public enum SensorVoltage
      {
          GT = 21300000,
          DRAM2,
          CPU_IO,
          SA,
          PCH
      }
  }
}
