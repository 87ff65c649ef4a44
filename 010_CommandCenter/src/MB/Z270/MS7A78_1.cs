/*
 * Sets up one board's overclocking items: it builds lists that pair each selectable voltage,
 * offset or ratio step with the register byte or value that selects it, turns hardware readings
 * into positions in those lists, and writes a chosen position back. The constructor creates up9506
 * over Class_MSISMBService and passes each integer from 0 to 31 to buildTable in parallel;
 * buildTable fills the vt lists only for items whose SystemInfor text is non-empty. getVol reads a
 * register, up9506, the INI/BIOS ring ratio, getVolOffset or hw_GetnVolt, caches the result in an
 * m_ field, and returns the position through pos1 and the value divided by 100000; setVol maps a
 * position back to hardware. getVolDefault, IsWarningLevel and getWarningLevel read positions in
 * the same lists against VOLTAGE_THRESHOLD, and OC_HW_Item supplies display names. A value list
 * and its ...ToSMBVal list are filled in the same loop and must stay index-aligned, because a
 * position found in one is used to index the other.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Voltage values in the tables are integers that getVol divides by 100000 on return, so an
    /// entry of 120000 comes back as 1.2. The m_Vol..., m_RefVol..., m_VolOffset... and m_HWVol...
    /// fields this class reads and writes hold the last reading. They are returned unchanged
    /// whenever no hardware read happens, so they act as a cache shared by getVol calls.
    /// </summary>
    class MS7A78_1 : Mainboard
    {

        /// <summary>
        /// up9506 is handed the same Class_MSISMBService object that the direct ByteRead and
        /// ByteWrite calls use. Once it is created, each table-building call is logged and run.
        /// Parallel.For may run these calls at the same time and in any order, so no buildTable
        /// call may depend on another having finished.
        /// </summary>
        public MS7A78_1()
        {
            up9506 = new UPI.uP9506(Class_MSISMBService);

            // The number is cast to SYSTEMINFOR only to get a name for the log line. buildTable
            // receives the raw number, and its switch compares that number with both IAMain.UNIT
            // values and the plain item numbers 27 to 32.
            Action<int> check = (i) => {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
            buildTable(i);
            };

            // The upper bound is exclusive, so 0 through 31 are processed. An exception thrown in
            // any iteration surfaces from Parallel.For as an AggregateException once the loop has
            // finished, and that exception escapes the constructor.
            Parallel.For(0, 32, check);
        }


        /// <summary>
        /// Get Voltage value.
        /// 
        /// 0: GPU ratio
        /// 1: VGA core voltage
        /// 2: GPU voltage
        /// 3: Ring ratio
        /// 4: CPU ratio
        /// 
        /// 
        /// 6: CPU core voltage
        /// 7: SA voltage
        /// 8: IO voltage
        /// 
        /// 10: PLL OC voltage
        /// 11: DRAM voltage
        /// 
        /// 17: DRAM VPP voltage
        /// 18: DDR ref voltage 0
        /// 19: DDR ref voltage 2
        /// 20: PCH 1-05 voltage
        /// 21: VCCGT voltage
        /// 22: VDD2 voltage
        /// 23: PCH(S0) voltage
        /// 24: ST PLL voltage
        /// 25: 3V3 voltage
        /// 26: DRAM 1V2 voltage
        /// 
        /// 27: CPU Vcore Offset
        /// 28: CPU SA Offset
        /// 29: CPU IO Offset
        /// 30: GT Offset
        /// 31: DRAM Offset
        /// 32: PCH Offset
        /// 
        /// 42: GT voltage
        /// 43: DRAM voltage
        /// 44: CPU IO voltage
        /// 45: CPU SA voltage
        /// 46: PCH voltage
        /// 47: ST PLL voltage
        /// 48: PCH 1.05 voltage
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos1">pos1 = value of ListBoux.SelectedIndex</param>
        /// <param name="bHWAction">bHWAction = true then read value from motherboard. bHWAction = false then get value from os application</param>
        /// <returns>Value of item</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Every item follows the same shape. pos1 starts at 0, and a hardware read happens
            // only when bHWAction is true and SystemInfor returns text for the item. The result is
            // the item's cached field divided by 100000. Without a read, pos1 stays 0 and the last
            // cached value comes back, so pos1 means nothing in that case. An item number that has
            // no case returns 0 with pos1 set to 0.
            pos1 = 0;
            float value = 0;
            byte buffer = 0;
            List<string> data = new List<string>();
            string strBios = "";
            bool status = false;

            switch (Vol)
            {
                case 3:
                    // A non-blank INI value under VOL/Ring takes precedence over the BIOS setting
                    // "Ring Ratio". When the BIOS query reports failure, or StringToInt throws,
                    // value becomes -1. That value is then searched in vt.RingRatio, and -1
                    // normally finds no entry, so pos1 becomes -1.
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        strBios = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strBios))
                        {
                            strBios = Class_MSIBIOSDataService.GetBIOS(ref data, "Ring Ratio", ref status);

                            if (status)
                            {
                                try
                                {
                                    value = Class_LogMessage.StringToInt(strBios);
                                }
                                catch (Exception)
                                {
                                    value = -1;
                                }
                            }
                            else value = -1;
                        }
                        else value = Convert.ToInt16(strBios);

                        pos1 = vt.RingRatio.IndexOf(value);
                    }
                    // This item returns the position rather than a ratio: value is overwritten by
                    // pos1. A ratio found at position 4 therefore returns 4 / 100000 = 0.00004,
                    // while pos1 carries the same position unscaled.
                    value = pos1;
                    break;
                case 6:
                    // The reading from up9506 is snapped to a table step. vt.Vol1 is ordered by
                    // GetVoltageDiscount against the reading and the first entry is taken; OrderBy
                    // is stable, so ties go to the earlier entry. Because that entry comes from
                    // the same list, IndexOf always finds it, so m_Vol1 becomes a listed step
                    // rather than the raw reading. An empty vt.Vol1 makes First throw.
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // Voltage discount
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                        // The register reads 0 for the step that the table lists as byte 128;
                        // setVol writes 0 for that step. Folding 0 to 128 lets a read land on
                        // position 45, which is the position getVolDefault returns. A byte missing
                        // from vt.Vol2ToSMBVal (46 to 127 or above 223) leaves pos1 at -1 and
                        // m_Vol2 unchanged.
                        if (buffer == 0) buffer = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(buffer);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // This table folds the other way. vt.Vol3ToSMBVal contains byte 0 but not
                        // 128, so a read of 128 becomes 0. For example, byte 5 is found at
                        // position 40 and gives 95000 + 5000 = 100000, which is returned as 1.0.
                        if (buffer == 128) buffer = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case 9:
                    // Item 9 follows the same folding as the IO item, using vt.Vol4ToSMBVal.
                    // SystemInfor returns an empty string for 9 in this class, so the read is
                    // skipped and the cached m_Vol4 is returned.
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (buffer == 128) buffer = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Byte 0 is at position 60 in vt.Vol5ToSMBVal, with value 120000. A read
                        // of byte 20 lands on position 80 and gives 140000, which is returned as
                        // 1.4.
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (buffer == 128) buffer = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // DRAM uses the same 0-to-128 folding as SA. Byte 128 is at position 60
                        // (120000) and byte 140 at position 72 (132000). Bytes 61 to 127 are not
                        // in the table, so they leave pos1 at -1; setVol's DRAM ramp checks for
                        // that value.
                        if (buffer == 0) buffer = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    break;

                case 17: // DDR Ref
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // vt.DDRRefToSMBVal lists bytes 254 down to 129 and then 0 to 127. With
                        // 128 folded to 0, every byte except 255 can be found. Byte 0 sits at
                        // position 126 with value 250000.
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (buffer == 128) buffer = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        // Items 18 and 19 both search vt.DDRRef2, the table that buildRefVolTable2
                        // derives from a DRAM entry. That builder caps its bytes at 127 and 254,
                        // so several positions can share one byte, and IndexOf returns the first
                        // of them.
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (buffer == 0) buffer = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        // Channel B reads its own register pair but looks the byte up in
                        // vt.DDRRef2ToSMBVal and takes its value from vt.DDRRef2, not from the
                        // DDRRef3 lists. m_RefVol3 therefore uses the same table as channel A.
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (buffer == 0) buffer = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case 20:
                    // Items 20, 22, 25 and 26 follow the IO pattern with their own tables.
                    // SystemInfor returns an empty string for all four in this class, so each of
                    // them returns its cached field without reading.
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (buffer == 128) buffer = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        // Voltage discount
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (buffer == 128) buffer = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // This table has no byte 0, so a read of 0 becomes 128, which sits at
                        // position 40 with value 100000. Bytes 41 to 127 are absent and leave pos1
                        // at -1.
                        if (buffer == 0) buffer = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        // Bytes 168 down to 129 occupy positions 0 to 39, with values 60000 up to
                        // 99000. Byte 0 follows at position 40 (100000), and a read of 128 is
                        // folded onto it.
                        if (buffer == 128) buffer = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count)
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    value = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && SystemInfor(25) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        if (buffer == 128) buffer = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count)
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    value = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor(26) != "")
                    {
                        buffer = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (buffer == 128) buffer = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(buffer);

                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count)
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    value = m_RefVol10;
                    break;


                case 27:
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        // The offset items pass getVolOffset a number that does not follow item
                        // order: 27 uses 0, 28 uses 2, 29 uses 1, 30 uses 3, 31 uses 4 and 32 uses
                        // 5. The result is cast to int and searched in a table of multiples of
                        // 100, so a reading that is not divisible by 100 leaves pos1 at -1.
                        // SystemInfor returns an empty string for 27 to 32 in this class, so these
                        // reads are skipped.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor(29) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor(30) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor(31) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor(32) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;

                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // Monitor readings are multiplied by 100 before the shared divide by
                        // 100000, so overall they are divided by 1000; a reading of 1200 returns
                        // 1.2. Item 42 reads once, without the retry loop the other monitor items
                        // use.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    value = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // The read repeats while the result is not positive, up to seven reads in
                        // all. retry is tested before it is incremented, so the break happens on
                        // the read made when retry is 6. The last reading is kept even if it is
                        // still zero or negative. This item doubles the raw reading, so a raw 600
                        // returns 600 × 2 × 100 / 100000 = 1.2.
                        int retry = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (retry > 5)
                            {
                                break;
                            }
                            retry += 1;
                        }
                        while (!(m_HWVol2 > 0));
                    }
                    value = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        // Items 44, 47 and 48 pass the same argument, 0x86, to hw_GetnVolt, so
                        // they report the same reading. Items 45 and 46 each use their own
                        // argument.
                        int retry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry += 1;
                        }
                        while (!(m_HWVol3 > 0));
                    }
                    value = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry += 1;
                        }
                        while (!(m_HWVol4 > 0));
                    }
                    value = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry += 1;
                        }
                        while (!(m_HWVol5 > 0));
                    }
                    value = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry += 1;
                        }
                        while (!(m_HWVol6 > 0));
                    }
                    value = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry += 1;
                        }
                        while (!(m_HWVol7 > 0));
                    }
                    value = m_HWVol7 * 100;
                    break;
            }

            // Each case leaves value in table units, or in hundredths of a monitor reading. The
            // single divide here turns that into the float callers receive; for example, m_Vol6 =
            // 132000 returns 1.32.
            return value / 100000.0f;
        }

        /// <summary>
        /// Returns, as a double, the table position an item resets to, or -1 for a type with no
        /// case. Most items are matched by IAMain.UNIT value, but the offsets use the plain numbers
        /// 27 to 32. Each lookup searches the lists that setVol indexes, so the table must already
        /// be built. For example, STEP_VCORE finds byte 128 at position 45 of vt.Vol2ToSMBVal,
        /// which holds 105000.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defIndex = -1;
            switch (Vol)
            {
                case (int)IAMain.UNIT.STEP_RATIO: // RingRatio
                    defIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_MULTIPLIER: // Multiplier  
                    int MulVal = 0;
                    int MinMultplierRatio = 0;
                    // The first value that getCPUMaxMinNonTurboRatio returns by reference is
                    // searched in vt.Multiplier; the second is not used. A ratio that is not in
                    // the list gives -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MulVal, ref MinMultplierRatio);
                    defIndex = vt.Multiplier.IndexOf(MulVal);
                    break;
                case (int)IAMain.UNIT.STEP_GPU_RATIO: // GPU eUnit
                    // SystemInfor(1) is "1" in this class, so the value from readMemory at
                    // 0xFED15998 is always looked up in vt.GPURatio. A value that is not in the
                    // list yields -1.
                    if (SystemInfor(1) != "")
                    {
                        int buffer = 0;
                        buffer = Class_PELRAVELCommService.readMemory(0xFED15998u);
                        defIndex = Convert.ToDouble(vt.GPURatio.IndexOf(buffer));
                    }
                    break;
                case (int)IAMain.UNIT.STEP_VOLT: // Core Voltage
                    long defaultVCore = 120000L;
                    // buildVolTable1 always puts -1 first, so in a table it built this check picks
                    // -1 and the default is position 0. An empty vt.Vol1 throws on the [0] access.
                    // Without the leading -1, 120000 would be searched; in a 500-step table
                    // starting at 60000 with no -1, that value sits at position 120.
                    if (vt.Vol1[0] < 0) defaultVCore = -1;
                    defIndex = vt.Vol1.IndexOf(defaultVCore);
                    break;
                case (int)IAMain.UNIT.STEP_VCORE: // SA Voltage
                    // Each register-based item defaults to the position where its table's second
                    // loop begins. That is byte 128 for the SA, DRAM and PCH-S0 tables and byte 0
                    // for the rest; for example, vt.Vol6ToSMBVal has 128 at position 60 (120000)
                    // and vt.Vol3ToSMBVal has 0 at position 35 (95000).
                    defIndex = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)IAMain.UNIT.STEP_SA: // IO Voltage
                    defIndex = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_IO: // PLL Voltage
                    defIndex = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_VPLL: // PLL OC Voltage
                    defIndex = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_DRAM_VOLT: // DRAM Voltage
                    defIndex = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT:
                    defIndex = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT2: // DRAM CHA REF
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT3: // DRAM CHB REF
                    // Both channel references are searched by the value 60000 rather than by a
                    // byte, so the default does not depend on which bytes buildRefVolTable2
                    // produced. When the table is built from a 120000 DRAM entry, 60000 is at
                    // position 96.
                    defIndex = vt.DDRRef2.IndexOf(60000);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT4: // PCH
                    defIndex = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT5: // VCCGT
                    long defaultVccGT = 100000L;
                    // This works the same way as the core voltage default: with the leading -1
                    // that buildRefVolTable5 adds, the default is position 0.
                    if (vt.DDRRef5[0] < 0) defaultVccGT = -1;
                    defIndex = vt.DDRRef5.IndexOf(defaultVccGT);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT6: // PCH VDD2
                    defIndex = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT7: // PCH-S0
                    defIndex = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT8:
                    defIndex = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT9:
                    defIndex = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT10: // DDR 1V2
                    defIndex = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset items use this lookup in vt.VolOffset2. Every offset table
                    // starts with 0, so the answer is position 0 whichever table the item actually
                    // uses, provided vt.VolOffset2 has been built; otherwise it is -1.
                    defIndex = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return defIndex;
        }


        /// <summary>
        /// Returns true when the value at pos in the item's table reaches the item's upper
        /// threshold, using &gt;=. For example, position 81 of vt.Vol6 holds 141000, equal to
        /// Vol6_Upper, so it warns, while position 80 (140000) does not. Types without a case, such
        /// as STEP_DDR_REF_VOLT9, STEP_DDR_REF_VOLT10 and the GPU ratio, never warn. pos must be a
        /// valid index into that table, or the indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;

            switch (Vtype)
            {
                case (int)IAMain.UNIT.STEP_BCLK:
                    // Only BCLK has a lower bound, and both bounds are exclusive: 97 and 103 do
                    // not warn, while 96 and 104 do.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_VOLT:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_VCORE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_SA:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_IO:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_VPLL:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DRAM_VOLT:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT2:
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                // Offset items are checked against tables that do not follow the item number: 27
                // and 28 use vt.VolOffset2, 29 uses vt.VolOffset3, and 30 to 32 use vt.VolOffset4.
                // All offset tables hold position × 100, so position 50 gives 5000 and warns for
                // 27 and 28.
                case 27:
                case 28:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns through minIndex and maxIndex the range of positions bounded by the item's
        /// thresholds. For voltage items minIndex is always 0, and maxIndex is the position of the
        /// entry that GetVoltageDiscount ranks first against the upper threshold. If that entry
        /// cannot be found again, maxIndex falls back to 0 for voltages and to the last position
        /// for offsets. Types without a case leave both ref values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strVol;
            int Vol1 = 0;
            int Vol2 = 0;
            int Vol3 = 0;
            int Vol4 = 0;
            int Vol5 = 0;
            int Vol6 = 0;
            int Vol11 = 0;
            int Vol31 = 0;
            int Vol41 = 0;
            int Vol51 = 0;
            int Vol61 = 0;
            int Vol12 = 0;
            int Vol22 = 0;
            int Vol42 = 0;
            int Vol62 = 0;
            switch (Vtype)
            {
                case (int)IAMain.UNIT.STEP_BCLK:
                    // The positions of 97 and 103 in vt.FSB bound the range. A missing lower value
                    // becomes position 0 and a missing upper value becomes the last position, so a
                    // table that lacks both spans its full length.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)IAMain.UNIT.STEP_VOLT:
                    // Lowest value of All Voltage elements 
                    strVol = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();

                    Vol1 = (int)(Convert.ToDouble(strVol));

                    maxIndex = vt.Vol1.IndexOf(Vol1);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_VCORE:
                    // Lowest value of All Voltage elements 
                    strVol = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();

                    Vol2 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.Vol2.IndexOf(Vol2);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_SA:
                    // Lowest value of All Voltage elements 
                    strVol = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();

                    Vol3 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.Vol3.IndexOf(Vol3);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_IO:
                    // Lowest value of All Voltage elements 
                    strVol = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();

                    Vol4 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.Vol4.IndexOf(Vol4);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_VPLL:
                    // Lowest value of All Voltage elements 
                    // PLL OC
                    strVol = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();

                    Vol5 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.Vol5.IndexOf(Vol5);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DRAM_VOLT:
                    // Lowest value of All Voltage elements
                    strVol = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();

                    Vol6 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.Vol6.IndexOf(Vol6);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT:
                    strVol = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();

                    Vol11 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.DDRRef.IndexOf(Vol11);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT2: // DRAM CH__A VREF (V)
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT3: // DRAM CH__B VREF (V)
                    // Channels A and B share vt.DDRRef2 and use RefVol3_Upper (81000);
                    // RefVol2_Upper is not used here.
                    strVol = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First().ToString();

                    Vol31 = (int)(Convert.ToDouble(strVol));

                    maxIndex = vt.DDRRef2.IndexOf(Vol31);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT4: // PCH
                    strVol = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();

                    Vol41 = (int)(Convert.ToDouble(strVol));

                    maxIndex = vt.DDRRef4.IndexOf(Vol41);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT5: // VCCGT
                    strVol = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();

                    Vol51 = (int)(Convert.ToDouble(strVol));

                    maxIndex = vt.DDRRef5.IndexOf(Vol51);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT6: // PCH VDD2
                    strVol = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();

                    Vol61 = (int)(Convert.ToDouble(strVol));

                    maxIndex = vt.DDRRef6.IndexOf(Vol61);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT7: // PCH_S0
                    strVol = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();

                    Vol12 = (int)(Convert.ToDouble(strVol));

                    maxIndex = vt.DDRRef7.IndexOf(Vol12);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT8: // ST PLL Voltage
                    strVol = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();

                    Vol22 = (int)(Convert.ToDouble(strVol));

                    maxIndex = vt.DDRRef8.IndexOf(Vol22);
                    if (maxIndex < 0)
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                    // Items 27 and 28 search vt.VolOffset1 against VolOffset1_Upper, while
                    // IsWarningLevel checks the same items in vt.VolOffset2. Both tables hold
                    // position × 100, so 5000 is at position 50 in either.
                    strVol = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();

                    Vol62 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.VolOffset1.IndexOf(Vol62);
                    // Unlike the voltage items, an offset bound that cannot be found leaves the
                    // whole table selectable: maxIndex becomes the last position, 990 for a full
                    // offset table.
                    if (maxIndex < 0)
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 29:
                    strVol = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();

                    Vol42 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.VolOffset3.IndexOf(Vol42);
                    if (maxIndex < 0)
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    strVol = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();

                    Vol42 = (int)Convert.ToDouble(strVol);

                    maxIndex = vt.VolOffset4.IndexOf(Vol42);
                    if (maxIndex < 0)
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Table's voltage.
        /// 
        /// Table start: 60000mV
        /// 
        /// max: 152000
        /// step: 500
        /// 
        /// Index:
        /// 0      : Auto
        /// 1      : 60000 
        /// 2      : 60500
        /// 3      : 61000
        /// </summary>
        private void buildVolTable1()
        {
            // The do-while stops only when result equals Maximum exactly, so Maximum minus the
            // start must be a multiple of 500 or the loop never ends. Here 92000 / 500 = 184
            // steps, which gives 185 values plus the leading -1, or 186 entries. There is no
            // ...ToSMBVal partner, because setVol sends the value itself to up9506.setVCore.
            long VolValue = 60000;
            long Maximum = 152000;
            long result = 0;
            int index = 0;
            // The -1 at position 0 is what getVolDefault looks for as the default and what setVol
            // passes unchanged to setVCore.
            vt.Vol1.Add(-1);

            do
            {
                result = VolValue + (500 * index);
                vt.Vol1.Add(result);
                index++;
            }
            while (result != Maximum);
        }


        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildVolTable2()
        {
            // Builds 141 aligned pairs. Bytes 45 down to 1 give 60000 + (45 − index) × 1000, which
            // runs from 60000 to 104000. Bytes 128 to 223 then give 105000 to 200000. Values rise
            // with position, which the 0-to-maxIndex range from getWarningLevel relies on.
            for (int index = 45; index >= 1; index--)
            {
                vt.Vol2ToSMBVal.Add(index);
                vt.Vol2.Add(60000 + Math.Abs((index - 45) * 44000 / -44));
            }

            for (int index = 128; index <= 223; index++)
            {
                vt.Vol2ToSMBVal.Add(index);
                vt.Vol2.Add(105000 + Math.Abs((index - 128) * 95000 / 95)); // from 105V -> 200V
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildVolTable3()
        {
            // Bytes 163 down to 129 fill positions 0 to 34 with 60000 to 94000, and bytes 0 to 105
            // follow with 95000 to 200000, for 141 entries. Byte 128 is absent; getVol folds a
            // read of 128 to 0 so that it lands on position 35.
            for (int index = 163; index >= 129; index--)
            {
                vt.Vol3ToSMBVal.Add(index);
                vt.Vol3.Add(60000 + Math.Abs((index - 163) * 34000 / -34));
            }

            for (int index = 0; index <= 105; index++)
            {
                vt.Vol3ToSMBVal.Add(index);
                vt.Vol3.Add(95000 + Math.Abs(index * 105000 / 105)); // from 95V -> 200V
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildVolTable4()
        {
            // Bytes 168 down to 129 give 40 entries from 60000 to 99000. Bytes 0 to 100 give 101
            // entries from 100000 to 200000. Byte 0 at position 40 is the default position.
            for (int index = 168; index >= 129; index--)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(60000 + Math.Abs((index - 168) * 39000 / -39)); // from 60V -> 99V
            }

            for (int index = 0; index <= 100; index++)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }

        /// <summary>
        /// Table's voltage. 
        /// </summary>
        private void buildVolTable5()
        {
            // Bytes 188 down to 129 give 60 entries from 60000 to 119000, and bytes 0 to 80 give
            // 120000 to 200000, for 141 entries. Each formula reduces to 1000 per byte step.
            for (int index = 188; index >= 129; index--)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(60000 + Math.Abs((index - 188) * 59000 / -59));
            }

            for (int index = 0; index <= 80; index++)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(120000 + Math.Abs(index * 80000 / 80));
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildVolTable6()
        {
            // Bytes 60 down to 1 give 60 entries from 60000 to 119000, and bytes 128 to 228 give
            // 120000 to 220000, for 161 entries. Vol6_Upper (141000) falls at position 81.
            for (int index = 60; index >= 1; index--)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(60000 + Math.Abs((index - 60) * 59000 / -59));
            }

            for (int index = 128; index <= 228; index++)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(120000 + Math.Abs((index - 128) * 100000 / 100));
            }
        }

        /// <summary>
        /// Every offset builder makes 991 aligned entries: the byte list holds 0 to 990, and the
        /// value list holds position × 100, from 0 to 99000. getVol and setVol work on the value
        /// through getVolOffset and setVolOffset, not on the byte list. This table belongs to item
        /// 27, which passes 0 to those calls.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset1ToSMBVal.Add(index);
                vt.VolOffset1.Add(index * 100);
            }
        }

        /// <summary>
        /// This has the same 991-entry layout and belongs to item 28, which passes 2 to
        /// getVolOffset and setVolOffset.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset2ToSMBVal.Add(index);
                vt.VolOffset2.Add(index * 100);
            }
        }

        /// <summary>
        /// This has the same 991-entry layout and belongs to item 29, which passes 1 to
        /// getVolOffset and setVolOffset.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset3ToSMBVal.Add(index);
                vt.VolOffset3.Add(index * 100);
            }
        }
        /// <summary>
        /// This has the same 991-entry layout and belongs to item 30, which passes 3.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset4ToSMBVal.Add(index);
                vt.VolOffset4.Add(index * 100);
            }
        }
        /// <summary>
        /// This has the same 991-entry layout and belongs to item 31, which passes 4.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset5ToSMBVal.Add(index);
                vt.VolOffset5.Add(index * 100);
            }
        }

        /// <summary>
        /// This has the same 991-entry layout and belongs to item 32, which passes 5.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset6ToSMBVal.Add(index);
                vt.VolOffset6.Add(index * 100);
            }
        }

        /// <summary>
        /// Build table of motherboard.
        /// </summary>
        /// <param name="Vol">refer to getVol, setVol</param>
        private void buildTable(int Vol)
        {
            // Dispatches on an IAMain.UNIT value or a plain offset number from 27 to 32. Each
            // voltage builder runs only when SystemInfor returns text for the matching getVol item
            // number; for example, STEP_VOLT checks 6 and STEP_VCORE checks 7. A switched-off item
            // keeps an empty table. The voltage builders append without clearing, except
            // buildRefVolTable2, so each may run only once per table.
            string strfan;
            switch (Vol)
            {
                case (int)IAMain.UNIT.STEP_GPU_RATIO: // GPU ratio
                    {
                        // The GPU, ring and multiplier lists are filled by CPU through ref and are
                        // skipped when they already have entries, so repeated calls leave them
                        // alone. FSB has no such check, so BuildFSBTable runs on every call.
                        if (vt.GPURatio.Count == 0)
                            CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    }
                case (int)IAMain.UNIT.STEP_RATIO: // RingRatio
                    {

                        if (vt.RingRatio.Count == 0)
                            CPU.BuildRingRatioTable(ref vt.RingRatio);
                        break;
                    }
                case (int)IAMain.UNIT.STEP_MULTIPLIER: // Multiplier   
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)IAMain.UNIT.STEP_BCLK: // FSB Table
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)IAMain.UNIT.STEP_VOLT: // Core Voltage
                    // SystemInfor(6) has text only when sMB contains "Z2", so on other boards
                    // vt.Vol1 stays empty. The core voltage lookups in getVol, getVolDefault and
                    // setVol rely on it being filled.
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case (int)IAMain.UNIT.STEP_VCORE: // SA Voltage
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case (int)IAMain.UNIT.STEP_SA: // IO Voltage
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case (int)IAMain.UNIT.STEP_IO: // PLL Voltage
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case (int)IAMain.UNIT.STEP_VPLL: // PLL OC Voltage
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case (int)IAMain.UNIT.STEP_DRAM_VOLT: // DRAM Voltage
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                // The UNIT names and the tables they build do not match one to one by name.
                // STEP_DDR_REF_VOLT builds the VPP table gated by item 17, and STEP_DDR_REF_VOLT2
                // and STEP_DDR_REF_VOLT3 are gated by items 18 and 19.
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT: // DRAM VPP
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT2: // DRAM CHA REF                
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT3: // DRAM CHB REF
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT4: // PCH 1.05
                    if (SystemInfor(20) != "")
                        buildRefVolTable4();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT5: // VCCGT
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT6: // VDD2
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT7: // PCH-S0
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT8: // ST PLL Voltage 
                    if (SystemInfor(24) != "")
                        buildRefVolTable8();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT9:
                    if (SystemInfor(25) != "")
                        buildRefVolTable9();
                    break;
                case (int)IAMain.UNIT.STEP_DDR_REF_VOLT10: // DDR 1V2
                    if (SystemInfor(26) != "")
                        buildRefVolTable10();
                    break;
                // Offset tables are built only for their plain item numbers. SystemInfor returns
                // an empty string for 27 to 32 in this class, so these branches add nothing.
                case 27:
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable1();
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable2();
                    break;
                case 29:
                    if (SystemInfor(29) != "")
                        buildVolOffsetTable3();
                    break;
                case 30:
                    if (SystemInfor(30) != "")
                        buildVolOffsetTable4();
                    break;
                case 31:
                    if (SystemInfor(31) != "")
                        buildVolOffsetTable5();
                    break;
                case 32:
                    if (SystemInfor(32) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)IAMain.UNIT.STEP_CPUFAN_THRESHOLD:
                    // Produces 50 threshold strings, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (var i = 1; i <= 50; i++)
                    {
                        strfan = string.Format("{0} rpm", i * 100);
                        csFanThreshold.Add(strfan);
                    }
                    break;
                // Both fan control types add the same four duty strings to the single csFanCtl
                // list, so building both gives eight entries.
                case (int)IAMain.UNIT.STEP_CPUFAN_CTL:
                case (int)IAMain.UNIT.STEP_FAN2_CTL:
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
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable()
        {
            // Bytes 254 down to 129 give 126 entries from 124000 to 249000, and bytes 0 to 127
            // give 250000 to 377000, for 254 entries. Bytes 128 and 255 are absent; getVol folds a
            // read of 128 to 0.
            for (int index = 254; index >= 129; index--)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(124000 + Math.Abs((index - 254) * 125000 / -125));
            }

            for (int index = 0; index <= 127; index++)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(250000 + Math.Abs(index * 127000 / 127)); // from 250V -> 377V                
            }
        }

        /// <summary>
        /// Table's voltage, built from half of the current DRAM voltage.
        /// </summary>
        private void buildRefVolTable2()
        {
            // CoreVoltage is half of the vt.Vol6 entry at the index that getVol writes into
            // CoreVoltageIdx, or 60000 if that index is negative. vt.Vol6 must therefore be built
            // first. For a 120000 entry: CoreVoltage is 60000, Min is 59500, Range is 96, and
            // MaxVolTable is 127 + 128 = 255. The first loop then writes bytes 96 down to 1 and
            // the second writes bytes 128 to 254.
            int CoreVoltageIdx = 0;
            int CoreVoltage = 60000;
            getVol((int)IAMain.UNIT.STEP_DRAM_VOLT, ref CoreVoltageIdx, true);
            if (CoreVoltageIdx >= 0)
                CoreVoltage = (int)vt.Vol6[CoreVoltageIdx] / 2;
            long Max = 1;
            long Min = CoreVoltage - 500;
            long MaxIdx = 128;
            long MinIdx = CoreVoltage;

            // Clearing first makes a repeated build replace the table rather than append to it,
            // unlike the other builders.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Set value x 127 - Min
            int Range = (int)(((int)Min - 12000) / 500) + 1;
            for (int index = Range; index >= Max; index--)
            {
                vt.DDRRef2ToSMBVal.Add(Math.Min(index, 127));
                // The formula reduces to 12000 + (Range − index) × (Min − 12000) / (Range − 1), a
                // straight line from 12000 at index Range to Min at index 1. Integer division
                // truncates, so the steps are exactly 500 only when Min − 12000 is a multiple of
                // 500; 59500 gives 47500 / 95 = 500.
                vt.DDRRef2.Add(12000 + Math.Abs(((index - Range) * ((int)Min - 12000)) / (Max - Range))); // from 12V -> Min
            }

            // Set value x 127-256 - Max
            int MaxVolTable = ((int)(123500 - MinIdx) / 500) + (int)MaxIdx;
            for (int index = (int)MaxIdx; index <= MaxVolTable; index++)
            {
                vt.DDRRef2ToSMBVal.Add(Math.Min(index, 254));
                // Values run from CoreVoltage at byte 128 up to 123500. With CoreVoltage 60000,
                // byte 128 maps to 60000, the value getVolDefault searches for the reference
                // items.
                vt.DDRRef2.Add(MinIdx + Math.Abs((index - MaxIdx) * (123500 - MinIdx) / (MaxVolTable - MaxIdx))); // from MinIdx -> 123.5V
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable3()
        {
            // Bytes 96 down to 1 give 12000 + (96 − index) × 47500 / 95, which runs from 12000 to
            // 59500 in 500 steps. Bytes 128 to 255 give 60000 to 123500. This matches what
            // buildRefVolTable2 produces from a 120000 DRAM entry, except that byte 255 appears
            // here uncapped.
            for (int index = 96; index >= 1; index--)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(12000 + Math.Abs((index - 96) * 47500 / -95));
            }
            for (int index = 128; index <= 255; index++)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(60000 + Math.Abs((index - 128) * 63500 / 127)); // from 60V -> 123.5V
            }
        }

        /// <summary>
        /// Table's voltage. 
        /// </summary>
        private void buildRefVolTable4()
        {
            // This uses the same layout as buildVolTable4: 40 entries for bytes 168 to 129, then
            // 101 entries for bytes 0 to 100, with values from 60000 to 200000.
            for (int index = 168; index >= 129; index--)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add(60000 + Math.Abs((index - 168) * 39000 / -39)); // from 60V -> 99V
            }

            for (int index = 0; index <= 100; index++)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable5()
        {
            // This works like buildVolTable1 with a top of 215500. The 155500 / 500 = 311 steps
            // give 312 values, plus the leading -1, for 313 entries. The loop ends only on exact
            // equality with Maximum.
            long Default = 60000;
            long Maximum = 215500;
            long result = 0;
            int index = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                result = Default + (500 * index);
                vt.DDRRef5.Add(result);
                index++;
            }
            while (result != Maximum);
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable6()
        {
            // This uses the same 141-entry layout as buildRefVolTable4. SystemInfor(22) returns an
            // empty string in this class, so buildTable does not call it.
            for (int index = 168; index >= 129; index--)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add(60000 + Math.Abs((index - 168) * 39000 / -39)); // from 60V -> 99V
            }

            for (int index = 0; index <= 100; index++)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable7()
        {
            // Bytes 40 down to 1 give 60000 to 99000, and bytes 128 to 228 give 100000 to 200000,
            // for 141 entries. Byte 0 is absent, so getVol folds a read of 0 to 128, and setVol
            // writes 0 for byte 128.
            for (int index = 40; index >= 1; index--)
            {
                vt.DDRRef7ToSMBVal.Add(index);
                vt.DDRRef7.Add(60000 + Math.Abs((index - 40) * 39000 / -39));
            }
            for (int index = 128; index <= 228; index++)
            {
                vt.DDRRef7ToSMBVal.Add(index);
                vt.DDRRef7.Add(100000 + Math.Abs((index - 128) * 100000 / 100));
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable8()
        {
            // This uses the same layout as buildRefVolTable4, with byte 0 at position 40 (100000).
            for (int index = 168; index >= 129; index--)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add(60000 + Math.Abs((index - 168) * 39000 / -39)); // from 60V -> 99V
            }
            for (int index = 0; index <= 100; index++)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }

        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable9()
        {
            // This uses the same layout as buildVolTable3. SystemInfor(25) returns an empty string
            // in this class, so buildTable does not call it.
            for (int index = 163; index >= 129; index--)
            {
                vt.DDRRef9ToSMBVal.Add(index);
                vt.DDRRef9.Add(60000 + Math.Abs((index - 163) * 34000 / -34));// from 60V -> 94V
            }

            for (int index = 0; index <= 105; index++)
            {
                vt.DDRRef9ToSMBVal.Add(index);
                vt.DDRRef9.Add(95000 + Math.Abs(index * 105000 / 105)); // from 95V -> 200V
            }
        }
        /// <summary>
        /// Table's voltage.
        /// </summary>
        private void buildRefVolTable10()
        {
            // Bytes 138 down to 129 give 10 entries from 320000 to 329000, and bytes 0 to 80 give
            // 330000 to 410000, for 91 entries. Byte 0 sits at position 10.
            for (int index = 138; index >= 129; index--)
            {
                vt.DDRRef10ToSMBVal.Add(index);
                vt.DDRRef10.Add(320000 + Math.Abs((index - 138) * 9000 / -9));
            }
            for (int index = 0; index <= 80; index++)
            {
                vt.DDRRef10ToSMBVal.Add(index);
                vt.DDRRef10.Add(330000 + Math.Abs(index * 80000 / 80)); // from 330V -> 410V
            }
        }

        /// <summary>
        /// Write Voltage
        /// 
        /// 3: Ring ratio
        /// 
        /// 6: CPU core voltage
        /// 7: SA voltage
        /// 8: IO voltage
        /// 
        /// 10: PLL OC voltage
        /// 11: DRAM voltage
        /// 
        /// 17: DRAM VPP voltage
        /// 18: DDR ref voltage 0
        /// 19: DDR ref voltage 2
        /// 20: PCH 1-05 voltage
        /// 21: VCCGT voltage
        /// 22: VDD2 voltage
        /// 23: PCH(S0) voltage
        /// 24: ST PLL voltage
        /// 25: 3V3 voltage
        /// 26: DRAM 1V2 voltage
        /// 
        /// 27: CPU Vcore Offset
        /// 28: CPU SA Offset
        /// 29: CPU IO Offset
        /// 30: GT Offset
        /// 31: DRAM Offset
        /// 32: PCH Offset
        /// </summary>
        /// <param name="Vol">Vol type</param>
        /// <param name="pos">pos of Voltage item</param>
        public override void setVol(int Vol, int pos)
        {
            // Each case turns a table position back into what the hardware takes. That is a
            // register byte through ...ToSMBVal, with 128 written as 0 to reverse getVol's
            // folding, or a value for up9506, a ratio, or an offset. pos is used as an index with
            // no range check, so it must be a position in the same table; an out-of-range pos
            // throws from the list indexer.
            switch (Vol)
            {
                case 3:
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // The table value, not a byte, goes to setVCore, so position 0 sends -1.
                        int voltage = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, voltage);
                    }
                    break;
                case 7:
                    // For SA the 128-to-0 swap applies: position 45 holds byte 128 and writes 0.
                    // Tables without byte 128, such as IO, PLL and PLL OC, never match the
                    // comparison, so their bytes pass through unchanged.
                    if (SystemInfor(7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                    {
                        // DRAM voltage changes ramp in steps. The index moves at most 5 entries
                        // (5000 units) per write until it reaches pos, so going from index 60
                        // (120000) to 72 writes 65, 70 and then 72. Going down from 60 to 50
                        // writes 55 and then 50. If the current register is not in the table,
                        // capNow is -1 and pos is written directly.
                        int capNow = 0;
                        // get current value
                        getVol(11, ref capNow, true);
                        if (capNow < 0) capNow = pos;
                        if (pos >= capNow)
                        {
                            while (true)
                            {
                                // Each pass moves capNow toward pos by up to five positions and
                                // writes that position's byte. The loop exits right after the
                                // write that reaches pos, so pos is always written last. When pos
                                // already equals the current position, exactly one write is made.
                                capNow = (pos > (capNow + 5)) ? capNow + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[capNow] == 128 ? 0 : vt.Vol6ToSMBVal[capNow]);
                                if (pos == capNow)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                capNow = (pos < (capNow - 5)) ? capNow - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[capNow] == 128 ? 0 : vt.Vol6ToSMBVal[capNow]);
                                if (pos == capNow)
                                    break;
                            }
                        }
                    }
                    break;



                case 17:
                    // The GPIO output is set before the SystemInfor check, so it happens even when
                    // the item is switched off. Cases 17, 18 and 19 all make the same
                    // hw_setOutputGPIO(1, 3, 0) call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    // Channel B writes to its own register pair but takes the byte from
                    // vt.DDRRef2ToSMBVal, matching the lookup getVol uses for item 19.
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case 21:
                    if (SystemInfor(21) != "")
                    {
                        // The vt.DDRRef5 value is passed to setVccGT as it stands, so position 0
                        // sends -1.
                        int volVal = (int)vt.DDRRef5[pos];

                        up9506.setVccGT(0x8A, volVal);
                    }
                    break;

                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case 24:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case 25:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case 26:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case 27:
                    // Uses the same item-to-number mapping as getVol. The value is position × 100,
                    // so position 25 sends 2500.
                    if (SystemInfor(27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 29:
                    if (SystemInfor(29) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 30:
                    if (SystemInfor(30) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 31:
                    if (SystemInfor(31) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 32:
                    if (SystemInfor(32) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps an item number to a caption or flag. An empty string means the item is switched
        /// off, and getVol, setVol and buildTable test != "" before touching hardware or building
        /// tables. The ifs are independent and each number is assigned once, so the result is that
        /// one assignment, or "" for numbers not listed. Items 5, 6, 21 and 77 have text only when
        /// sMB contains "Z2".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strOut = "";

            // Motherboard
            if (info == 100)
                strOut = "Intel";
            if (info == 101)
                strOut = this.sMB;

            // CPU
            if (info == 102)
                strOut = "Intel";
            if (info == 103)
                strOut = this.sMB;

            // IC Monitor
            if (info == 104)
                strOut = "Nuvoton";
            if (info == 105)
                strOut = GetSuperIO();

            // Overclock
            if (info == 3)
                strOut = this.CPU.LockMailBox() ? "" : "Ring Ratio";
            if (info == 4)
                strOut = "CPU Ratio";
            if (info == 1)
                strOut = "1";
            if (info == 2)
                strOut = "1";
            if (info == 5)
                strOut = (this.sMB.Contains("Z2")) ? "Base Clock (MHz)" : ""; // base clock
            if (info == 36)
                strOut = "1";
            if (info == 39)
                strOut = "1";
            if (info == 6)
                strOut = (this.sMB.Contains("Z2")) ? "CPU Core voltage" : ""; // CPU voltage
            if (info == 7)
                strOut = "SA voltage"; // SA voltage
            if (info == 8)
                strOut = "IO voltage"; // IO
            // Items that return "" here, including 9, 20, 22, 25 to 32, 47 and 48, keep their
            // tables unbuilt and have their getVol and setVol cases skipped.
            if (info == 9)
                strOut = ""; // PLL voltage
            if (info == 10)
                strOut = "PLL OC voltage"; // PLL
            if (info == 11)
                strOut = "DRAM voltage";// DRAM
            if (info == 16)
                strOut = "DDR VREF";
            if (info == 17)
                strOut = "DRAM VPP voltage"; // DRAM VPP
            if (info == 18)
                strOut = "DRAM CH__A VREF (V)"; // DRAM CHA REF
            if (info == 19)
                strOut = "DRAM CH__B VREF (V)"; // DRAM CHB REF
            if (info == 20)
                strOut = "";
            if (info == 21)
                strOut = (this.sMB.Contains("Z2")) ? "GT voltage" : ""; // VCCGT
            if (info == 22)
                strOut = ""; // VDD2
            if (info == 23)
                strOut = "PCH voltage"; // PCH
            if (info == 24)
                strOut = "ST PLL voltage"; // ST PLL    
            if (info == 25)
                strOut = ""; // 3V3  
            if (info == 26)
                strOut = ""; // DDR 1V2
            if (info == 27)
                strOut = "";
            if (info == 28)
                strOut = "";
            if (info == 29)
                strOut = "";
            if (info == 30)
                strOut = "";
            if (info == 31)
                strOut = "";
            if (info == 32)
                strOut = "";

            // HW monitor
            if (info == 42)
                strOut = "GT voltage";
            if (info == 43)
                strOut = "DRAM voltage";
            if (info == 44)
                strOut = "CPU IO voltage";
            if (info == 45)
                strOut = "CPU SA voltage";
            if (info == 46)
                strOut = "PCH voltage";
            if (info == 47)
                strOut = "";
            if (info == 48)
                strOut = "";

            // Fan Speed
            if (info == 33)
                strOut = "";
            if (info == 59)
                strOut = "CPU fan 1";
            if (info == 60)
                strOut = "PUMP fan 1";
            if (info == 61)
                strOut = "SYS fan 1";
            if (info == 62)
                strOut = "SYS fan 2";
            if (info == 63)
                strOut = "SYS fan 3";
            if (info == 64)
                strOut = "SYS fan 4";
            if (info == 65)
                strOut = "";

            // Miscellaneous
            if (info == 70)
                strOut = "1";
            if (info == 76)
                strOut = "1";
            if (info == 77)
                strOut = (this.sMB.Contains("Z2")) ? "1" : "";
            if (info == 79)
                strOut = "";

            // Over clock table            
            if (info == 81)
                strOut = "CPU";
            if (info == 82)
                strOut = "System";
            if (info == 83)
                strOut = "";

            if (info == 96)
                strOut = "Intel";
            if (info == 97)
                strOut = "";
            if (info == 99)
                strOut = "Realtek";

            // compatible
            if (info == 109)
                strOut = "1";

            if (info == 111)
            {
                // Item 111 is "1" only when bit 7 of the get_NewBios byte is set. Shifting a byte
                // right by 7 leaves 1 for values 0x80 and above and 0 below that.
                byte data1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                strOut = data1 >> 7 == 1 ? "1" : "";
            }

            if (info == 110)
            {
                // Item 110 masks bit 6 first, so the shift yields 1 exactly when that bit is set.
                // For example, 0x4C becomes 0x40, which shifts to 1 and gives "1".
                byte data1 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                data1 = Convert.ToByte(data1 & 0x40);
                strOut = data1 >> 6 == 1 ? "1" : "";
            }

            return strOut;
        }

        /// <summary>
        /// Item's name
        /// </summary>
        public override string OC_HW_Item(int info)
        {

            // Returns a display name looked up from the application's resources, or "" for
            // unlisted or switched-off numbers. Items 3, 6 and 21 use the same conditions as in
            // SystemInfor. FindResource throws ResourceNotFoundException when a key is missing, so
            // every key named here must exist in the loaded resources. Fan captions are plain
            // strings.
            string strItem = "";


            if (info == 3)
                strItem = (this.CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
            if (info == 6)
                strItem = (this.sMB.Contains("Z2")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
            if (info == 7)
                strItem = (string)Application.Current.FindResource("m_SA_V");
            if (info == 8)
                strItem = (string)Application.Current.FindResource("m_IO_V");
            if (info == 9)
                strItem = "";
            if (info == 10)
                strItem = (string)Application.Current.FindResource("m_PLLOC_V");
            if (info == 11)
                strItem = (string)Application.Current.FindResource("m_DRAM_V");
            if (info == 17)
                strItem = (string)Application.Current.FindResource("m_DRAMVPP_V");
            if (info == 18)
                strItem = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
            if (info == 19)
                strItem = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
            if (info == 20)
                strItem = "";
            if (info == 21)
                strItem = (this.sMB.Contains("Z2")) ? (string)Application.Current.FindResource("m_GT_V") : "";
            if (info == 22)
                strItem = "";
            if (info == 23)
                strItem = (string)Application.Current.FindResource("m_PCH_V");
            if (info == 24)
                strItem = (string)Application.Current.FindResource("m_STPLL_V");
            if (info == 25)
                strItem = "";
            if (info == 26)
                strItem = "";
            if (info == 27)
                strItem = "";
            if (info == 28)
                strItem = "";
            if (info == 29)
                strItem = "";
            if (info == 30)
                strItem = "";
            if (info == 31)
                strItem = "";
            if (info == 32)
                strItem = "";

            if (info == 42)
                strItem = (string)Application.Current.FindResource("m_GT_V");
            if (info == 43)
                strItem = (string)Application.Current.FindResource("m_DRAM_V");
            if (info == 44)
                strItem = (string)Application.Current.FindResource("m_IO_V");
            if (info == 45)
                strItem = (string)Application.Current.FindResource("m_SA_V");
            if (info == 46)
                strItem = (string)Application.Current.FindResource("m_PCH_V");
            if (info == 47)
                strItem = "";
            if (info == 48)
                strItem = "";

            // Fan
            if (info == 33)
                strItem = "";
            if (info == 59)
                strItem = "CPU fan 1";
            if (info == 60)
                strItem = "PUMP fan 1";
            if (info == 61)
                strItem = "SYS fan 1";
            if (info == 62)
                strItem = "SYS fan 2";
            if (info == 63)
                strItem = "SYS fan 3";
            if (info == 64)
                strItem = "SYS fan 4";
            if (info == 65)
                strItem = "";
            if (info == 81)
                strItem = (string)Application.Current.FindResource("m_CPU");
            if (info == 82)
                strItem = (string)Application.Current.FindResource("m_SYS");
            if (info == 83)
                strItem = "";

            // Other
            if (info == 4)
                strItem = "";
            if (info == 5)
                strItem = (this.sMB.Contains("Z2")) ? "" : "";
            if (info == 12)
                strItem = "";
            if (info == 13)
                strItem = "";
            if (info == 14)
                strItem = "";
            if (info == 15)
                strItem = "";
            if (info == 16)
                strItem = "";
            if (info == 33)
                strItem = "";
            if (info == 34)
                strItem = "";
            if (info == 35)
                strItem = "";
            if (info == 36)
                strItem = "";
            if (info == 37)
                strItem = "";
            if (info == 38)
                strItem = "";
            if (info == 39)
                strItem = "";
            if (info == 40)
                strItem = "";
            if (info == 41)
                strItem = "";
            if (info == 49)
                strItem = "";
            if (info == 50)
                strItem = "";
            if (info == 51)
                strItem = "";
            if (info == 52)
                strItem = "";
            if (info == 53)
                strItem = "";
            if (info == 54)
                strItem = "";
            if (info == 55)
                strItem = "";
            if (info == 56)
                strItem = "";
            if (info == 57)
                strItem = "";
            if (info == 58)
                strItem = "";
           
            return strItem;
        }

        

        /// <summary>
        /// Pairs of slave address and register (port) numbers, passed to ByteRead and ByteWrite as
        /// (slave, port). Some members share a pair, so they address the same target: VOL6 and
        /// REFVOL10 (0x26/0x01), REFVOL6 and REFVOL9 (0x2A/0x03), and VOL1 and REFVOL5 (0x8A/0xff).
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xff,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,

            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,

            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,

            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xff,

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

            // HW Monitor 
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Values are in table units, so 141000 is 1.41 after getVol's divide by 100000.
        /// IsWarningLevel treats an entry equal to an Upper value as a warning, and in this class
        /// only the FSB pair's Lower bound is checked.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 136000,
            Vol1_Lower = 00,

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
            VolOffset6_Lower = 0
        }

        /// <summary>
        /// Because it is nested in this class, an unqualified IAMain inside MS7A78_1 resolves to
        /// this type.
        /// </summary>
        public static class IAMain
        {
            /// <summary>
            /// Values are consecutive from 22200000: STEP_MULTIPLIER is 22200001 and STEP_FAN2_CTL
            /// is 22200022. They sit far above the item numbers 0 to 111 used by getVol, setVol and
            /// SystemInfor, so buildTable, getVolDefault and IsWarningLevel can accept both kinds
            /// of number in one switch without overlap. Inserting a member shifts every later
            /// value. Names do not match items: STEP_VCORE is paired with item 7 and STEP_SA with
            /// item 8.
            /// </summary>
            public enum UNIT
            {
                STEP_RATIO = 22200000,
                STEP_MULTIPLIER,
                STEP_GPU_RATIO,
                STEP_VOLT,
                STEP_VCORE,
                STEP_SA,
                STEP_IO,
                STEP_VPLL,
                STEP_DRAM_VOLT,
                STEP_DDR_REF_VOLT,
                STEP_DDR_REF_VOLT2,
                STEP_DDR_REF_VOLT3,
                STEP_DDR_REF_VOLT4,
                STEP_DDR_REF_VOLT5,
                STEP_DDR_REF_VOLT6,
                STEP_DDR_REF_VOLT7,
                STEP_DDR_REF_VOLT8,
                STEP_DDR_REF_VOLT9,
                STEP_DDR_REF_VOLT10,
                STEP_BCLK,
                STEP_CPUFAN_THRESHOLD,
                STEP_CPUFAN_CTL,
                STEP_FAN2_CTL
            }
        }
    }
}
