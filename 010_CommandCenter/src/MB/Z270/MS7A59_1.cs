/*
 * Adapts the shared mainboard voltage, ratio and fan interface to one board. It builds per-item
 * lookup tables, reads current hardware settings back as table positions, writes chosen positions
 * to hardware, and reports which items the board offers. SystemInfor acts as the feature switch:
 * an empty string for an item stops buildTable from filling its table and stops getVol and setVol
 * from touching hardware for it. Each register-backed voltage item pairs a value list such as
 * vt.Vol2 with a code list such as vt.Vol2ToSMBVal at the same indexes, so a table position is the
 * common unit shared by getVol, setVol, getVolDefault and the warning methods. Table values use a
 * scale that getVol divides by 100000, so 120000 comes back as 1.2, and the tables must be built,
 * as the constructor does, before those methods index into them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Class MS7A59(v1.0) (Z270 Gaming 5)
    /// </summary>
    class MS7A59_1 : Mainboard
    {
        /// <summary>
        /// Creates the up9506 helper over Class_MSISMBService before any table exists, because
        /// getVol and setVol use it for CPUCore_V and HW_Item_RefoVoltage5. It then calls
        /// buildTable for every SYSTEMINFOR value from 0 to 31 on parallel workers, so the table
        /// builders run concurrently and in no fixed order. Items whose enum value lies outside 0
        /// to 31 get no table from here.
        /// </summary>
        public MS7A59_1()
        {
            //// for uP9506
            up9506 = new UPI.uP9506(Class_MSISMBService);

            Parallel.For(0, 32, i =>
            {
                // Logged from whichever worker handles the value; casting to SYSTEMINFOR gives the
                // member name, or the plain number when no member has that value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        #region enum
        /// <summary>
        /// Address and register pairs for the board's voltage devices. The values match the literal
        /// arguments getVol and setVol pass, for example VOL2 (0x20, register 1) for SA_V and
        /// REFVOL8 (0x20, register 3) for HW_Item_RefoVoltage8. Several members share a value,
        /// which C# enums allow, so turning a number back into a member name does not give a unique
        /// answer.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,      VOL1_PORT = 0xFF,
            VOL2_SLV = 0x20,      VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,      VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,      VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,      VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,      VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,   REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,   REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,   REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,   REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x8A,   REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x2A,   REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,   REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,   REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,   REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,  REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Warning limits in the same scale as the voltage tables, so Vol1_Upper of 136000 matches
        /// the vt.Vol1 entry that getVol would return as 1.36. IsWarningLevel flags a position
        /// whose value is at or above an _Upper member, and getWarningLevel turns the same member
        /// into a maximum index. FSB_Upper and FSB_Lower are compared directly with vt.FSB entries
        /// and bound them on both sides.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,        FSB_Lower = 97,
            Vol1_Upper = 136000,    Vol1_Lower = 0,
            Vol2_Upper = 121000,    Vol2_Lower = 0,
            Vol3_Upper = 116000,    Vol3_Lower = 0,
            Vol4_Upper = 131000,    Vol4_Lower = 0,
            Vol5_Upper = 131000,    Vol5_Lower = 0,
            Vol6_Upper = 141000,    Vol6_Lower = 0,
            RefVol_Upper = 281000,   RefVol_Lower = 0,
            RefVol2_Upper = 81000,   RefVol2_Lower = 0,
            RefVol3_Upper = 81000,   RefVol3_Lower = 0,
            RefVol4_Upper = 131000,   RefVol4_Lower = 0,
            RefVol5_Upper = 136000,   RefVol5_Lower = 0,
            RefVol6_Upper = 131000,   RefVol6_Lower = 0,
            RefVol7_Upper = 121000,   RefVol7_Lower = 0,
            RefVol8_Upper = 131000,   RefVol8_Lower = 0,
            RefVol9_Upper = 116000,   RefVol9_Lower = 0,
            RefVol10_Upper = 350000,  RefVol10_Lower = 0,
            VolOffset1_Upper = 5000,  VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,  VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0
        }
        #endregion enum
        #region Override Method
        /// <summary>
        /// Returns the current setting of item Vol and its table position in pos1. When bHWAction
        /// is true and SystemInfor reports the item, the case reads hardware and updates the
        /// matching cached field such as m_Vol2; otherwise the cached field is returned unchanged.
        /// When a hardware reading has no table entry, pos1 ends as -1 and the cached field keeps
        /// its previous value, so the method returns the last known setting.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float voltage = 0;
            byte iVoltageVal = 0;
            List<string> myQuerySection = new List<string>();
            string myQueryVal = "";
            bool myQueryCheck = false;

            // Cleared first so that items not read from hardware, and Vol values no case handles,
            // report position 0; an unhandled Vol also returns 0.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        // The ring ratio comes from key Ring in section VOL of the INI file when
                        // that key has text, and only otherwise from the BIOS setting named Ring
                        // Ratio. A BIOS value that cannot be parsed, or a failed BIOS query,
                        // becomes -1, which gives pos1 = -1 unless vt.RingRatio holds -1. The INI
                        // text goes straight to Convert.ToInt16, which throws FormatException on
                        // non-numeric text; only the BIOS path is inside a try.
                        myQueryVal = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(myQueryVal))
                        {
                            myQueryVal = Class_MSIBIOSDataService.GetBIOS(ref myQuerySection, "Ring Ratio", ref myQueryCheck);
                            if (myQueryCheck == true)
                            {
                                try
                                {
                                    voltage = Class_LogMessage.StringToInt(myQueryVal);
                                }
                                catch (Exception) { voltage = -1; }
                            }
                            else
                                voltage = -1;
                        }
                        else
                            voltage = Convert.ToInt16(myQueryVal);
                        pos1 = vt.RingRatio.IndexOf(voltage);
                    }
                    // Unlike the voltage cases, the ring case returns the position itself, so
                    // after the final division position 30 comes back as 0.0003. When hardware is
                    // not read the result is 0.
                    voltage = pos1;
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.CPUCore_V) != "")
                    {
                        // The measured VCore is snapped to the vt.Vol1 entry ranked first by
                        // GetVoltageDiscount against it, pos1 becomes that entry's index, and
                        // m_Vol1 is replaced by the table value. The -1 entry at index 0 also
                        // takes part in the ranking. With an empty vt.Vol1, First throws
                        // InvalidOperationException, so the table must exist before this read.
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    voltage = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                    {
                        // Each register-backed table holds only one of the codes 0 and 128 for the
                        // same setting, and setVol writes 0 in place of 128. The read therefore
                        // rewrites whichever of the two comes back into the code this table holds.
                        // Vol2 holds 128, so a raw 0 becomes 128, which is index 45 and the 105000
                        // entry, returned as 1.05.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        if (iVoltageVal == 0) { iVoltageVal = 128; }
                        pos1 = vt.Vol2ToSMBVal.IndexOf(iVoltageVal);
                        // The index came from the code list while the bound uses the value list;
                        // every builder fills both lists in the same loop, so their lengths match.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    voltage = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.IO_V) != "")
                    {
                        // Vol3 holds code 0 and no 128, so the rewrite runs the other way. Raw 128
                        // becomes 0, which is index 35 after the 35 codes 163 down to 129, holding
                        // 95000 (0.95).
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.Vol3ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    voltage = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_Vol4) != "")
                    {
                        // Register 2 of device 0x2A. Code 0 sits at index 40 after the forty codes
                        // 168 down to 129 and holds 100000 (1.0).
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.Vol4ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    voltage = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_Vol5) != "")
                    {
                        // Code 0 sits at index 60 after the sixty codes 188 down to 129 and holds
                        // 120000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.Vol5ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    voltage = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_Vol6) != "")
                    {
                        // Vol6 holds code 128 after the sixty codes 60 down to 1, so a raw 0
                        // becomes 128, index 60, value 120000. buildRefVolTable2 and the Vol6 ramp
                        // in setVol both call this case to learn the current position.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (iVoltageVal == 0) { iVoltageVal = 128; }
                        pos1 = vt.Vol6ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    voltage = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage1) != "")
                    {
                        // DDRRef keeps code 0 at index 126, after the 126 codes 254 down to 129,
                        // where the value is 250000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    voltage = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage2) != "")
                    {
                        // RefoVoltage2 and RefoVoltage3 both look up vt.DDRRef2ToSMBVal but read
                        // registers 1 and 2 of device 0x28 and cache into separate fields. DDRRef2
                        // holds 128, so a raw 0 is rewritten to 128.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (iVoltageVal == 0) { iVoltageVal = 128; }
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    voltage = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage3) != "")
                    {
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (iVoltageVal == 0) { iVoltageVal = 128; }
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    voltage = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage4) != "")
                    {
                        // DDRRef4 has the same layout as Vol4, so code 0 is index 40 with value
                        // 100000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    voltage = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage5) != "")
                    {
                        // Same snapping as CPUCore_V, using the GPU reading from up9506 and
                        // vt.DDRRef5, whose index 0 also holds -1.
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    voltage = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage6) != "")
                    {
                        // DDRRef6 follows the Vol4 layout: codes 168 to 129 come first, and code 0
                        // at index 40 maps to 100000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    voltage = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage7) != "")
                    {
                        // DDRRef7 holds 128 after the forty codes 40 down to 1, so raw 0 becomes
                        // 128, index 40, value 100000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (iVoltageVal == 0) { iVoltageVal = 128; }
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    voltage = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage8) != "")
                    {
                        // Register 3 of device 0x20. DDRRef8 uses the Vol4 layout, so code 0 maps
                        // to 100000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    voltage = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage9:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage9) != "")
                    {
                        // DDRRef9 uses the Vol3 layout, so code 0 is index 35 with value 95000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    voltage = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage10:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage10) != "")
                    {
                        // DDRRef10 begins at 320000: codes 138 down to 129 give 320000 to 329000,
                        // and code 0 follows at index 10 with 330000.
                        iVoltageVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (iVoltageVal == 128) { iVoltageVal = 0; }
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(iVoltageVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    voltage = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset1) != "")
                    {
                        // Offset items read slots through getVolOffset in the order 0, 2, 1, 3, 4,
                        // 5 for items 1 to 6, and setVol writes the same slots, so the two
                        // mappings must stay matched. The offset tables hold multiples of 100 from
                        // 0 to 99000, so a reading that is not such a multiple gives pos1 = -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    voltage = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    voltage = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    voltage = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    voltage = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    voltage = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    voltage = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_CPUSys_Volage1) != "")
                    {
                        // These readings use another scale: multiplied by 100 here and divided by
                        // 100000 below, a net division by 1000, so a reading of 1200 returns 1.2.
                        // This item is read once, with no retry on zero.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    voltage = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_CPUSys_Volage2) != "")
                    {
                        // The read is retried while it is zero or negative. The i > 5 check comes
                        // after each read, so there are at most seven reads (i from 0 to 6), and
                        // the last one is kept even if it is still not positive. This channel's
                        // reading is doubled first, so 600 becomes 1200 and returns 1.2.
                        int i = 0;
		                do
		                {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
			                if (i > 5)
			                {
				                break;
			                }
			                i++;
		                } while (m_HWVol2 <= 0.0);
                    }
                    voltage = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_CPUSys_Volage3) != "")
                    {
                        // Same bounded retry of up to seven reads as above, without doubling.
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0.0);
                    }
                    voltage = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_CPUSys_Volage4) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0.0);
                    }
                    voltage = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_CPUSys_Volage5) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0.0);
                    }
                    voltage = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_CPUSys_Volage6) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0.0);
                    }
                    voltage = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage7:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.HW_Item_CPUSys_Volage7) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol7 <= 0.0);
                    }
                    voltage = m_HWVol7 * 100;
                    break;
            }

            // One scaling step for every case: table values such as 120000 return 1.2, and the
            // ring case's position is divided too.
            voltage = voltage / 100000.0f;
            return voltage;
        }

        /// <summary>
        /// Returns the table index of an item's default setting as a double, or -1 for items no
        /// case handles. Most register-backed items look up 0x00 or 0x80 in their code list,
        /// whichever that list holds, which lands where its two code ranges meet. For example, SA_V
        /// finds 0x80 at index 45, holding 105000.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double volDefault = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    volDefault = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int iCurMaxNonTurboRatio = 0;
                    int iMaxNonTurboRatio = 0;
                    // The current maximum non-turbo ratio from the CPU service is located in
                    // vt.Multiplier; a ratio missing from the table yields -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iCurMaxNonTurboRatio, ref iMaxNonTurboRatio);
                    volDefault = vt.Multiplier.IndexOf(iCurMaxNonTurboRatio);
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_RATIO_SUPPORT) != "")
                    {
                        int iGT_Status = 0;
                        // The value read from this fixed memory address is looked up in
                        // vt.GPURatio. SystemInfor always returns "1" for GPU_RATIO_SUPPORT, so
                        // this read always happens for the GPU ratio item.
                        iGT_Status = Class_PELRAVELCommService.readMemory(0xFED15998);
                        volDefault = Convert.ToDouble(vt.GPURatio.IndexOf(iGT_Status));
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    // 120000 would sit at index 121, after the -1 entry and 120 steps of 500 from
                    // 60000. buildVolTable1 always puts -1 at index 0, though, so voltageInit
                    // becomes -1 and the default resolves to index 0.
                    int voltageInit = 120000;
                    if (vt.Vol1[0] < 0) { voltageInit = -1; }
                    volDefault = vt.Vol1.IndexOf(voltageInit);
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    volDefault = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    volDefault = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    volDefault = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol5:
                    volDefault = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol6:
                    volDefault = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    volDefault = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                    volDefault = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    volDefault = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    volDefault = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    // Same pattern as CPUCore_V: 100000 would be index 81 in vt.DDRRef5, but the
                    // -1 entry at index 0 turns the lookup into -1 and the default into index 0.
                    int voltageInit1 = 100000;
                    if (vt.DDRRef5[0] < 0) { voltageInit1 = -1; }
                    volDefault = vt.DDRRef5.IndexOf(voltageInit1);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    volDefault = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    volDefault = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    volDefault = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage9:
                    volDefault = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage10:
                    volDefault = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                // All six offset items share one default: the index of 0 in vt.VolOffset2, which
                // is 0 because that table starts at 0. The six offset builders produce identical
                // layouts, so the index points at 0 in each.
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    volDefault = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return volDefault;
        }

        /// <summary>
        /// Tells whether position pos of item Vtype is in the warning band. For voltages that means
        /// the entry is at or above the item's _Upper threshold; for FSB it means outside FSB_Lower
        /// to FSB_Upper. Items without a case return false, and an out-of-range pos throws from the
        /// list indexer. Example: vt.Vol1 index 153 holds 136000 and is flagged, while index 152
        /// holds 135500 and is not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) { bRet = true; }
                    break;
                // RefoVoltage2 and RefoVoltage3 share the vt.DDRRef2 list and its 81000 limit.
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper) { bRet = true; }
                    break;
                // Offset items 1 and 2 check vt.VolOffset2 against 5000, first reached at index
                // 50. Items 4 to 6 check vt.VolOffset4 against 20000, first reached at index 200.
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper) { bRet = true; }
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper) { bRet = true; }
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Sets minIndex and maxIndex, the range of positions for item Vtype. For voltages minIndex
        /// is 0 and maxIndex is the index of the entry ranked first by GetVoltageDiscount against
        /// the item's _Upper threshold. If that value cannot be found again, maxIndex falls back to
        /// 0, or to the last index for offset items. Items without a case leave both ref arguments
        /// as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string myLowVoltageStr;
            int myLowVoltage;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB bounds are looked up as exact values; when 97 or 103 is missing from
                    // vt.FSB, the range opens to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    minIndex = 0;
                    myLowVoltageStr = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    myLowVoltage = (int)Convert.ToDouble(myLowVoltageStr);
                    if (vt.Vol1.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.Vol1.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    minIndex = 0;
                    // If the ranking picks 121000, it is found at index 61 of vt.Vol2: the 45 low
                    // codes plus 16 steps of 1000 from 105000.
                    myLowVoltage = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.Vol2.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    minIndex = 0;
                    myLowVoltage = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.Vol3.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    minIndex = 0;
                    myLowVoltage = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.Vol4.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol5:
                    minIndex = 0;
                    myLowVoltage = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.Vol5.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol6:
                    minIndex = 0;
                    myLowVoltage = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.Vol6.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    minIndex = 0;
                    myLowVoltage = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(myLowVoltage)  > -1)
                        maxIndex = vt.DDRRef.IndexOf(myLowVoltage);
                    else 
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    minIndex = 0;
                    myLowVoltage = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    minIndex = 0;
                    myLowVoltage = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    minIndex = 0;
                    myLowVoltage = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    minIndex = 0;
                    myLowVoltage = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    minIndex = 0;
                    myLowVoltage = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    minIndex = 0;
                    myLowVoltage = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(myLowVoltage);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                    minIndex = 0;
                    // For offset items a value that cannot be found sets maxIndex to the last
                    // index rather than 0, so the range spans the whole table. If the ranking
                    // picks 5000, maxIndex is 50.
                    myLowVoltage = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(myLowVoltage);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                    minIndex = 0;
                    myLowVoltage = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(myLowVoltage);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    minIndex = 0;
                    myLowVoltage = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(myLowVoltage) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(myLowVoltage);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    break;
            }

        }

        /// <summary>
        /// Fills vt.Vol1 with -1 at index 0 and then 60000 to 152000 in steps of 500, 186 entries
        /// in all. It has no code list because CPUCore_V is read and set through up9506 by value.
        /// The loop stops only when the value equals end_vol exactly, so end_vol - start_vol must
        /// stay a multiple of 500 or the loop will not stop at end_vol.
        /// </summary>
        private void buildVolTable1()
        {
            int start_vol = 60000;
            int end_vol = 152000;
            long tmp_voltage = 0;
            int pos = 0;
            vt.Vol1.Add(-1);
            do
            {
                tmp_voltage = start_vol + (500 * pos);
                vt.Vol1.Add(tmp_voltage);
                pos++;
            } while (tmp_voltage != end_vol);
        }

        /// <summary>
        /// Builds parallel lists: codes 45 down to 1 map to 60000 to 104000, then codes 128 to 223
        /// map to 105000 to 200000, 141 entries. Values rise with the index even though the code
        /// order jumps from 1 to 128. For example, code 1 is index 44 with 104000, and code 128 is
        /// index 45 with 105000.
        /// </summary>
        private void buildVolTable2()
        {
            Int32 iVoltage = 45;
            do
            {
                vt.Vol2ToSMBVal.Add(iVoltage);
                // (iVoltage - 45) * 44000 / -44 is exactly (45 - iVoltage) * 1000 in integer
                // arithmetic, so code 45 gives 60000 and code 1 gives 104000.
                vt.Vol2.Add(60000 + Math.Abs((((iVoltage - 45) * (44000)) / (-44))));       // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 1);
            iVoltage = 128;
            do
            {
                vt.Vol2ToSMBVal.Add(iVoltage);
                vt.Vol2.Add(105000 + Math.Abs((((iVoltage - 128) * (95000)) / (95))));      // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 223);
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000, 141
        /// entries. Code 0 at index 35 is the default getVolDefault picks.
        /// </summary>
        private void buildVolTable3()
        {
            Int32 iVoltage = 163;
            do
            {
                vt.Vol3ToSMBVal.Add(iVoltage);
                vt.Vol3.Add(60000 + Math.Abs((((iVoltage - 163) * (34000)) / (-34))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.Vol3ToSMBVal.Add(iVoltage);
                vt.Vol3.Add(95000 + Math.Abs(((iVoltage * (105000)) / (105))));                 // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 105);
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000, 141
        /// entries. buildRefVolTable4, 6 and 8 produce the same layout in their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            Int32 iVoltage = 168;
            do
            {
                vt.Vol4ToSMBVal.Add(iVoltage);
                vt.Vol4.Add(60000 + Math.Abs((((iVoltage - 168) * (39000)) / (-39))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.Vol4ToSMBVal.Add(iVoltage);
                vt.Vol4.Add(100000 + Math.Abs(((iVoltage * (100000)) / (100))));                // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 100);
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 and codes 0 to 80 give 120000 to 200000,
        /// again 141 entries in steps of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            Int32 iVoltage = 188;
            do
            {
                vt.Vol5ToSMBVal.Add(iVoltage);
                vt.Vol5.Add(60000 + Math.Abs((((iVoltage - 188) * (59000)) / (-59))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.Vol5ToSMBVal.Add(iVoltage);
                vt.Vol5.Add(120000 + Math.Abs(((iVoltage * (80000)) / (80))));                  // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 80);
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 and codes 128 to 228 give 120000 to 220000, 161
        /// entries. Like Vol2, this table keeps code 128 rather than 0, which is why getVol
        /// rewrites a raw 0 to 128 here.
        /// </summary>
        private void buildVolTable6()
        {
            Int32 iVoltage = 60;
            do
            {
                vt.Vol6ToSMBVal.Add(iVoltage);
                vt.Vol6.Add(60000 + Math.Abs((((iVoltage - 60) * (59000)) / (-59))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 1);
            iVoltage = 128;
            do
            {
                vt.Vol6ToSMBVal.Add(iVoltage);
                vt.Vol6.Add(120000 + Math.Abs((((iVoltage - 128) * (100000)) / (100))));       // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 228);
        }

        /// <summary>
        /// Fills code i with value i * 100 for i from 0 to 990, 991 entries from 0 to 99000. The
        /// six offset builders differ only in the lists they fill, so an offset's index equals its
        /// code and its value divided by 100; 5000 is index and code 50.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            Int32 iVoltage = 0;
            do
            {
                vt.VolOffset1ToSMBVal.Add(iVoltage);
                vt.VolOffset1.Add(iVoltage * 100);                                              // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 990);
        }

        private void buildVolOffsetTable2()
        {
            Int32 iVoltage = 0;
            do
            {
                vt.VolOffset2ToSMBVal.Add(iVoltage);
                vt.VolOffset2.Add(iVoltage * 100);                                              // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 990);
        }

        private void buildVolOffsetTable3()
        {
            Int32 iVoltage = 0;
            do
            {
                vt.VolOffset3ToSMBVal.Add(iVoltage);
                vt.VolOffset3.Add(iVoltage * 100);                                              // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 990);
        }

        private void buildVolOffsetTable4()
        {
            Int32 iVoltage = 0;
            do
            {
                vt.VolOffset4ToSMBVal.Add(iVoltage);
                vt.VolOffset4.Add(iVoltage * 100);                                              // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 990);
        }

        private void buildVolOffsetTable5()
        {
            Int32 iVoltage = 0;
            do
            {
                vt.VolOffset5ToSMBVal.Add(iVoltage);
                vt.VolOffset5.Add(iVoltage * 100);                                              // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 990);
        }

        private void buildVolOffsetTable6()
        {
            Int32 iVoltage = 0;
            do
            {
                vt.VolOffset6ToSMBVal.Add(iVoltage);
                vt.VolOffset6.Add(iVoltage * 100);                                              // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 990);
        }

        /// <summary>
        /// Builds the table for one SYSTEMINFOR item; the constructor calls it for 0 to 31 in
        /// parallel. Ratio tables come from this.CPU and are built only while empty, while vt.FSB
        /// goes to BuildFSBTable on every call. Each voltage builder runs only when SystemInfor
        /// gives a non-empty string for its item, so other items keep empty lists, and nothing may
        /// index into them.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count() == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count() == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count() == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCore_V) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    if (SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.IO_V) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_Vol6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage9:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage9) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage10:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage10) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                // The temperature item fills csFanThreshold with "100 rpm" to "5000 rpm" in steps
                // of 100, 50 strings.
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Temperaturε1:
                    string TempVal1;
                    Int32 i = 1;
                    do
                    {
                        TempVal1 = (i * 100) + " rpm";
                        csFanThreshold.Add(TempVal1);
                        i++;
                    } while (i <= 50);
                    break;
                // Both fan items append the four duty strings 100, 75, 50 and 25 to the same
                // csFanCtl list, so each call adds four more entries.
                case (int)SYSTEMINFOR.HW_Item_CPU_Fan:
                case (int)SYSTEMINFOR.HW_Item_Pump_Fan:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give 250000 to 377000,
        /// 254 entries in steps of 1000. RangeIndex is a uint, so the divisions run in long
        /// arithmetic. In the first loop RangeIndex * -1 is -125, making each code step 125000 /
        /// 125 = 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            Int32 iVoltage = 254;
            uint RangeIndex = 125;
            do
            {
                vt.DDRRefToSMBVal.Add(iVoltage);
                // Code 129, the last of the first loop, gives 124000 + 125 * 1000 = 249000, one
                // step below the 250000 that code 0 starts at.
                vt.DDRRef.Add(124000 + Math.Abs((((iVoltage - 254) * (125000)) / (RangeIndex * -1))));   // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);

            // The second loop also runs to RangeIndex, so changing RangeIndex changes both the
            // last code and the step size.
            RangeIndex = 127;
            iVoltage = 0;
            do
            {
                vt.DDRRefToSMBVal.Add(iVoltage);
                vt.DDRRef.Add(250000 + Math.Abs(((iVoltage * (127000)) / (RangeIndex))));       // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= RangeIndex);
        }

        /// <summary>
        /// Builds DDRRef2 around half of the current Vol6 setting instead of fixed limits, clearing
        /// both lists first so it can be rerun. The position comes from getVol for HW_Item_Vol6,
        /// which leaves it at 0 when Vol6 is not read, so vt.Vol6 must already hold entries. With
        /// Vol6 at 120000, codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000
        /// to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            getVol((int)SYSTEMINFOR.HW_Item_Vol6, ref pos, true);
            // A Vol6 reading missing from its table gives pos -1 and a fixed midpoint of 60000.
            long iMiddleVref = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;
            long LV_StartVol = 1;
            long LV_EndVol = iMiddleVref - 500;
            long HV_StartVol = 128;
            long HV_EndVol = iMiddleVref;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Low Vref range
            Int32 loopRange = (Int32)((((LV_EndVol -  12000) / 500) + 1));
            // loopRange counts the 500 steps from 12000 to LV_EndVol, plus one. With LV_EndVol
            // 59500 it is 96, so codes run from 96 down to 1 and each code step is (59500 - 12000)
            // / 95 = 500. Codes above 127 are stored as 127.
            Int32 iVoltage = loopRange;
            do
            {
                vt.DDRRef2ToSMBVal.Add(iVoltage > 127 ? 127 : iVoltage);
                vt.DDRRef2.Add(12000 + Math.Abs((((iVoltage - loopRange) * (LV_EndVol - 12000)) / (LV_StartVol - loopRange))));       // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= LV_StartVol);
            // High Vref range
            Int32 loopRange1 = (Int32)((((123500 -  HV_EndVol) / 500) + HV_StartVol));
            // loopRange1 is the last high code: 128 plus the number of 500 steps from HV_EndVol to
            // 123500, which is 255 for a midpoint of 60000. Codes above 254 are stored as 254, so
            // trailing entries can share code 254, and IndexOf on 254 finds only the first of
            // them.
            iVoltage = (Int32)HV_StartVol;
            do
            {
                vt.DDRRef2ToSMBVal.Add(iVoltage > 254 ? 254 : iVoltage);
                vt.DDRRef2.Add(HV_EndVol + Math.Abs((((iVoltage - HV_StartVol) * (123500 -  HV_EndVol)) / (loopRange1 - HV_StartVol))));        // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= loopRange1);
        }

        /// <summary>
        /// Same layout buildRefVolTable2 produces for a 60000 midpoint, with fixed numbers. Codes
        /// 96 down to 1 give 12000 to 59500 in steps of 500, and codes 128 to 255 give 60000 to
        /// 123500, filling vt.DDRRef3 and its code list.
        /// </summary>
        private void buildRefVolTable3()
        {
            Int32 iVoltage = 96;
            do
            {
                vt.DDRRef3ToSMBVal.Add(iVoltage);
                // (iVoltage - 96) * 47500 / -95 is exactly (96 - iVoltage) * 500, so code 1 gives
                // 12000 + 47500 = 59500.
                vt.DDRRef3.Add(12000 + Math.Abs((((iVoltage - 96) * (47500)) / (-95))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 1);
            iVoltage = 128;
            do
            {
                vt.DDRRef3ToSMBVal.Add(iVoltage);
                vt.DDRRef3.Add(60000 + Math.Abs((((iVoltage - 128) * (63500)) / (127))));       // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 255);
        }

        /// <summary>
        /// Same layout as buildVolTable4, in vt.DDRRef4: codes 168 to 129 give 60000 to 99000, and
        /// codes 0 to 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            Int32 iVoltage = 168;
            do
            {
                vt.DDRRef4ToSMBVal.Add(iVoltage);
                vt.DDRRef4.Add(60000 + Math.Abs((((iVoltage - 168) * (39000)) / (-39))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.DDRRef4ToSMBVal.Add(iVoltage);
                vt.DDRRef4.Add(100000 + Math.Abs(((iVoltage * (100000)) / (100))));                // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 100);
        }

        /// <summary>
        /// Fills vt.DDRRef5 with -1 at index 0 and then 60000 to 215500 in steps of 500, 313
        /// entries. Like buildVolTable1 it has no code list, since HW_Item_RefoVoltage5 goes
        /// through up9506 by value. The loop ends only on an exact match with end_vol.
        /// </summary>
        private void buildRefVolTable5()
        {
            int start_vol = 60000;
            int end_vol = 215500;
            int tmp_voltage = 0;
            int pos = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                tmp_voltage = start_vol + (500 * pos);
                vt.DDRRef5.Add(tmp_voltage);
                pos++;
            } while (tmp_voltage != end_vol);
        }

        /// <summary>
        /// Same layout as buildVolTable4, in vt.DDRRef6, with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            Int32 iVoltage = 168;
            do
            {
                vt.DDRRef6ToSMBVal.Add(iVoltage);
                vt.DDRRef6.Add(60000 + Math.Abs((((iVoltage - 168) * (39000)) / (-39))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.DDRRef6ToSMBVal.Add(iVoltage);
                vt.DDRRef6.Add(100000 + Math.Abs(((iVoltage * (100000)) / (100))));                // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 100);
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000 and codes 128 to 228 give 100000 to 200000, 141
        /// entries. Code 128 at index 40 is the default.
        /// </summary>
        private void buildRefVolTable7()
        {
            Int32 iVoltage = 40;
            do
            {
                vt.DDRRef7ToSMBVal.Add(iVoltage);
                vt.DDRRef7.Add(60000 + Math.Abs((((iVoltage - 40) * (39000)) / (-39))));       // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 1);
            iVoltage = 128;
            do
            {
                vt.DDRRef7ToSMBVal.Add(iVoltage);
                vt.DDRRef7.Add(100000 + Math.Abs((((iVoltage - 128) * (100000)) / (100))));    // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 228);
        }

        /// <summary>
        /// Same layout as buildVolTable4, in vt.DDRRef8, which getVol and setVol pair with register
        /// 3 of device 0x20.
        /// </summary>
        private void buildRefVolTable8()
        {
            Int32 iVoltage = 168;
            do
            {
                vt.DDRRef8ToSMBVal.Add(iVoltage);
                vt.DDRRef8.Add(60000 + Math.Abs((((iVoltage - 168) * (39000)) / (-39))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.DDRRef8ToSMBVal.Add(iVoltage);
                vt.DDRRef8.Add(100000 + Math.Abs(((iVoltage * (100000)) / (100))));                // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 100);
        }

        /// <summary>
        /// Same layout as buildVolTable3: codes 163 to 129 give 60000 to 94000, and codes 0 to 105
        /// give 95000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            Int32 iVoltage = 163;
            do
            {
                vt.DDRRef9ToSMBVal.Add(iVoltage);
                vt.DDRRef9.Add(60000 + Math.Abs((((iVoltage - 163) * (34000)) / (-34))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.DDRRef9ToSMBVal.Add(iVoltage);
                vt.DDRRef9.Add(95000 + Math.Abs(((iVoltage * (105000)) / (105))));                 // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 105);
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 and codes 0 to 80 give 330000 to 410000, 91
        /// entries; the default code 0 is index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            Int32 iVoltage = 138;
            do
            {
                vt.DDRRef10ToSMBVal.Add(iVoltage);
                vt.DDRRef10.Add(320000 + Math.Abs((((iVoltage - 138) * (9000)) / (-9))));          // For Voltage Table Mapping
                iVoltage--;
            } while (iVoltage >= 129);
            iVoltage = 0;
            do
            {
                vt.DDRRef10ToSMBVal.Add(iVoltage);
                vt.DDRRef10.Add(330000 + Math.Abs(((iVoltage * (80000)) / (80))));                 // For Voltage Table Mapping
                iVoltage++;
            } while (iVoltage <= 80);
        }
        /// <summary>
        /// Applies position pos of item Vol to hardware, skipping items SystemInfor leaves empty.
        /// Register-backed items write the code stored at pos, sending 128 as 0, so ByteWrite never
        /// receives 128 from here. The up9506 items send the table value, and offset items send the
        /// value to the matching getVolOffset slot. pos is not range-checked, so an out-of-range
        /// index throws from the list indexer.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCore_V) != "")
                    {
                        // up9506 receives the table value itself; position 0 holds -1, which is
                        // passed on as is.
                        int voltage = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, voltage);
                    }
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    if (SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                        Class_MSISMBService.ByteWrite(0x20, 1, (vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.IO_V) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, (vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_Vol4) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 2, (vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_Vol5) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, (vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_Vol6) != "")
                    {
                        int iFind_1mv = 0;
                        // The ramp starts from the current hardware position. If that reading is
                        // not in the table it is -1, and pos is then written directly.
                        getVol((int)SYSTEMINFOR.HW_Item_Vol6, ref iFind_1mv, true);
                        if (iFind_1mv < 0) iFind_1mv = pos;

                        // Vol6 is moved toward pos at most five positions per write, each step a
                        // separate ByteWrite of the intermediate code. From index 60 to 72 the
                        // writes go to 65, 70 and 72; from 72 down to 60 they go to 67, 62 and 60.
                        // When pos equals the current position, one write of pos is made.
                        if (pos >= iFind_1mv)
                        {
                            while (true)
                            {
                                iFind_1mv = (pos > (iFind_1mv + 5)) ? (iFind_1mv + 5) : (pos);
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[iFind_1mv] == 128 ? 0 : vt.Vol6ToSMBVal[iFind_1mv]));
                                if (pos == iFind_1mv)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                iFind_1mv = (pos < (iFind_1mv - 5)) ? (iFind_1mv - 5) : (pos);
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[iFind_1mv] == 128 ? 0 : vt.Vol6ToSMBVal[iFind_1mv]));
                                if (pos == iFind_1mv)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    // The GPIO output is set before the SystemInfor check, so it happens even when
                    // the item is not offered and no register is written. RefoVoltage2 and
                    // RefoVoltage3 do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage1) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, (vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    // RefoVoltage2 and RefoVoltage3 both take their code from vt.DDRRef2ToSMBVal,
                    // writing registers 1 and 2 of device 0x28.
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage2) != "")
                        Class_MSISMBService.ByteWrite(0x28, 1, (vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage3) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, (vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage4) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, (vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage5) != "")
                    {
                        int voltage = (int)vt.DDRRef5[pos];
                        // The GT voltage is sent to up9506 by value, matching the snapping in
                        // getVol; position 0 sends the -1 entry.
                        up9506.setVccGT(0x8A, voltage);
                    }
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage6) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, (vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage7) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, (vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage8) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, (vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage9:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage9) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, (vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage10:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_RefoVoltage10) != "")
                        Class_MSISMBService.ByteWrite(0x26, 1, (vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.HW_Item_VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Answers capability and label queries: a non-empty string means the board offers the
        /// item, and for voltage items it is also the English label. Unlisted items, and cases with
        /// only a break, return "", which disables them in buildTable, getVol and setVol. Some
        /// answers depend on state: sMB containing Z2 enables FSB, CPU core voltage, GT voltage and
        /// PWM 8, and RING_RATIO is empty while this.CPU.LockMailBox() returns true.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string myInforVal = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    myInforVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.RING_VENDOR:
                    myInforVal = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO_TYPE:
                    myInforVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO_VENDOR:
                    myInforVal = sMB;
                    break;
                case (int)SYSTEMINFOR.SUPERIO_TYPE:
                    myInforVal = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPERIO_MODEL:
                    myInforVal = this.GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The mailbox lock is queried on every call rather than cached.
                    myInforVal = (this.CPU.LockMailBox() ? "" : "Ring Ratio");
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    myInforVal = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO_SUPPORT:
                    myInforVal = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_VOLTAGE_SUPPORT:
                    myInforVal = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    myInforVal = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.HW_Item_GPU_Ratio:
                    myInforVal = "1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_GPU_Voltage:
                    myInforVal = "1";
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    myInforVal = (sMB.Contains("Z2") ? "CPU Core voltage" : "");
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    myInforVal = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    myInforVal = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    break;
                case (int)SYSTEMINFOR.HW_Item_PLLOC:
                    myInforVal = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_DRAM_V:
                    myInforVal = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_ReferenceVoltage:
                    myInforVal = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    myInforVal = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    myInforVal = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    myInforVal = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage9:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage10:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Temperaturε1:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage1:
                    myInforVal = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage2:
                    myInforVal = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage3:
                    myInforVal = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage4:
                    myInforVal = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage5:
                    myInforVal = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage6:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage7:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_Fan:
                    myInforVal = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_Pump_Fan:
                    myInforVal = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan1:
                    myInforVal = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan2:
                    myInforVal = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan3:
                    myInforVal = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan4:
                    myInforVal = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Fanε1:
                    break;
                case (int)SYSTEMINFOR.HW_Item_PWM_Val1:
                    myInforVal = "1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_PWM_Val7:
                    myInforVal = "1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_PWM_Val8:
                    myInforVal = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_Thermal:
                    myInforVal = "";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_Temp:
                    myInforVal = "CPU";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Temp:
                    myInforVal = "System";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Thermal:
                    myInforVal = "";
                    break;
                case (int)SYSTEMINFOR.INTEL_LED_VENDOR:
                    myInforVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.HW_Item_Wallpaper:
                    break;
                case (int)SYSTEMINFOR.REALTEK_VENDOR:
                    myInforVal = "Realtek";
                    break;
                case (int)SYSTEMINFOR.HW_Item_ProCooling:
                    myInforVal = "1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_NewBiosTag2:
                    {
                        // Only bit 7 of the byte matters: 0x80 and above give "1", anything lower
                        // gives "".
                        byte NewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        myInforVal = (NewBios >> 7) == 1 ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.HW_Item_NewBiosTag:
                    {
                        // Bit 6 is masked and shifted down, so for example 0x40 or 0xC0 give "1"
                        // and 0x80 gives "".
                        byte NewFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        NewFlag &= 0x40;
                        myInforVal = (NewFlag >> 6) == 1 ? "1" : "";
                    }
                    break;
            }

            return myInforVal;
        }
        /// <summary>
        /// Returns display names for the overclocking view, mostly from WPF resources under keys
        /// such as m_SA_V. The ring, CPU core and GT entries use the same LockMailBox and Z2
        /// conditions as SystemInfor, so the two methods agree on those items. FindResource throws
        /// when a key is missing, and the string cast fails for a resource that is not a string.
        /// Fan names are fixed English strings; other items return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string myInforVal = "";
            switch (info) 
	        {
                case (int)SYSTEMINFOR.RING_RATIO:
                    myInforVal = (this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio"));
                    break;
                case (int)SYSTEMINFOR.CPUCore_V:
                    myInforVal = (sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : "");
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    myInforVal = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    myInforVal = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_Vol4:
                    break;
                case (int)SYSTEMINFOR.HW_Item_PLLOC:
                    myInforVal = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_DRAM_V:
                    myInforVal = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_ReferenceVoltage:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage1:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage2:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage3:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage4:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage5:
                    myInforVal = (sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V") : "");
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage6:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage7:
                    myInforVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage8:
                    myInforVal = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage9:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage10:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset1:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset2:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset3:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset4:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset5:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset6:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage1:
                    // Monitoring voltage items reuse the labels of the settable ones; for example,
                    // HW_Item_CPUSys_Volage4 shares m_SA_V with SA_V.
                    myInforVal = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage2:
                    myInforVal = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage3:
                    myInforVal = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage4:
                    myInforVal = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage5:
                    myInforVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage6:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Volage7:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_Fan:
                    myInforVal = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_Pump_Fan:
                    myInforVal = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan1:
                    myInforVal = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan2:
                    myInforVal = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan3:
                    myInforVal = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Fan4:
                    myInforVal = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPUSys_Fanε1:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_Temp:
                    myInforVal = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Temp:
                    myInforVal = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYS_Thermal:
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage11:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage12:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage13:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage14:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage15:
                    break;
                case (int)SYSTEMINFOR.HW_Item_RefoVoltage16:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset7:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset8:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset9:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset10:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset11:
                    break;
                case (int)SYSTEMINFOR.HW_Item_VolOffset12:
                    break;
	        }
            return myInforVal;
        }
        #endregion Override Method
    }
}
