/*
 * Describes one mainboard to the rest of the program: each numbered item gets a table of
 * positions, values and, for register-driven items, register codes, and the hardware is read and
 * written through those tables. The constructor fills the tables through buildTable. getVol reads
 * the live register, controller or monitor value, finds its table position and caches the value in
 * the base class's m_ fields. setVol takes a position and writes the matching code or value.
 * getVolDefault, IsWarningLevel and getWarningLevel answer questions about positions in the same
 * tables, and SystemInfor's empty string makes readers, writers and builders skip an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Voltage table entries are whole numbers that getVol divides by 100000 before returning, so
    /// an entry of 120000 is reported as 1.2; every position-based method here indexes the same vt
    /// lists.
    /// </summary>
    internal class MS7A59_2 : Mainboard
    {
        #region Constructors

        public MS7A59_2()
        {
            // up9506 shares Class_MSISMBService with the direct ByteRead and ByteWrite calls;
            // getVol and setVol use it for items 6 and 21 instead of register code tables.
            up9506 = new uP9506(Class_MSISMBService);
            // Parallel.For runs buildTable for indices 0 through 31 concurrently and in no fixed
            // order, so the log lines can appear in any order and no builder can count on another
            // item's table being filled first.
            Parallel.For(0, 32, (i) =>
            {
                // The loop index is cast to SYSTEMINFOR only to log the item's name before its
                // table is built.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns an item's value divided by 100000 and reports its table position through pos1.
        /// With bHWAction true and the item present per SystemInfor, the hardware is read, the raw
        /// value or code is matched to the item's table and the matching value is cached in its m_
        /// field; otherwise the cached field is returned unchanged. An unknown code leaves pos1 at
        /// -1 and keeps the previous cached value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset to 0 first, so a call with bHWAction false reports position 0 rather
            // than the position of the cached value; callers that need the real position must pass
            // true.
            pos1 = 0;
            var result = 0f;
            byte byteValue = 0;
            var listTemp = new List<string>();
            var sTemp1 = "";
            var bSeeking = false;
            // Numbers without a case leave result at 0, so the method returns 0 for them.
            switch (Vol)
            {
                case 3:
                    // The ring ratio comes from the VOL/Ring key of the INI file first, and from
                    // the BIOS data item named Ring Ratio only when that key is blank. A BIOS
                    // lookup that leaves bSeeking false, or text that StringToInt cannot parse,
                    // gives -1, which is then looked up in RingRatio like any ratio.
                    if (bHWAction && SystemInfor(3, 0) != "")
                    {
                        sTemp1 = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sTemp1))
                        {
                            sTemp1 = Class_MSIBIOSDataService.GetBIOS(ref listTemp, "Ring Ratio", ref bSeeking);
                            if (bSeeking)
                            {
                                try
                                {
                                    result = (float)Class_LogMessage.StringToInt(sTemp1);
                                }
                                catch (Exception)
                                {
                                    result = -1f;
                                }
                            }
                            else
                            {
                                result = -1f;
                            }
                        }
                        else
                        {
                            // Non-numeric INI text makes Convert.ToInt16 throw out of getVol,
                            // because only the BIOS path sits inside the try block.
                            result = Convert.ToInt16(sTemp1);
                        }

                        pos1 = vt.RingRatio.IndexOf(result);
                    }

                    // For item 3 the result is the position, not the ratio; it still goes through
                    // the final division, so position 20 comes back as 0.0002, and the ratio
                    // itself is vt.RingRatio[pos1].
                    result = pos1;
                    break;

                case 6:
                    if (bHWAction && SystemInfor(6, 0) != "")
                    {
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);
                        // The controller reading rarely hits a table step exactly, so Vol1 is
                        // ordered by GetVoltageDiscount against the reading and the first entry is
                        // taken; OrderBy is stable, so ties keep table order. m_Vol1 is then
                        // replaced by that table value, snapping the cache to a step. The -1 entry
                        // at position 0 also takes part in the ordering.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                        {
                            m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    result = m_Vol1;
                    break;

                case 7:
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        // A code of 0 is read as 128 because Vol2ToSMBVal holds 128 for its 105000
                        // step while setVol writes that step as 0; both codes therefore land on
                        // the same position, 45.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (byteValue == 0)
                        {
                            byteValue = 128;
                        }

                        pos1 = vt.Vol2ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                        {
                            m_Vol2 = vt.Vol2[pos1];
                        }
                    }

                    result = m_Vol2;
                    break;

                case 8:
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        // Here the folding runs the other way: Vol3ToSMBVal contains 0 and not
                        // 128, so a read of 128 is taken as 0, the 95000 step at position 35.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.Vol3ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }

                    result = m_Vol3;
                    break;

                case 9:
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        // Same folding as item 8; code 0 is the 100000 step of Vol4, at position
                        // 40.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.Vol4ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }

                    result = m_Vol4;
                    break;

                case 10:
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        // Same folding as item 8; code 0 is the 120000 step of Vol5, at position
                        // 60.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.Vol5ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }

                    result = m_Vol5;
                    break;

                case 11:
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        // Like item 7: Vol6 holds 128 for its 120000 step at position 60, so a
                        // read of 0 is taken as 128.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (byteValue == 0)
                        {
                            byteValue = 128;
                        }

                        pos1 = vt.Vol6ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }
                    }

                    result = m_Vol6;
                    break;

                case 17:
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        // DDRRef holds 0 for its 250000 step at position 126, so a read of 128 is
                        // taken as 0.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.DDRRefToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }

                    result = m_RefVol1;
                    break;

                case 18:
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        // DDRRef2 is built by buildRefVolTable2 from the item 11 value at build
                        // time, so the same register code can stand for a different value after
                        // that table is rebuilt.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (byteValue == 0)
                        {
                            byteValue = 128;
                        }

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }

                    result = m_RefVol2;
                    break;

                case 19:
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        // Items 18 and 19 read different register addresses but share the DDRRef2
                        // lists, both for the code lookup and for the value.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (byteValue == 0)
                        {
                            byteValue = 128;
                        }

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }

                    result = m_RefVol3;
                    break;

                case 20:
                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        // Code 0 is the 100000 step of DDRRef4, at position 40.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                        {
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }

                    result = m_RefVol4;
                    break;

                case 21:
                    if (bHWAction && SystemInfor(21, 0) != "")
                    {
                        // Works like item 6, but through getGPUVoltage and DDRRef5, whose position
                        // 0 also holds -1.
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                        {
                            m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }

                    result = m_RefVol5;
                    break;

                case 22:
                    if (bHWAction && SystemInfor(22, 0) != "")
                    {
                        // Code 0 is the 100000 step of DDRRef6, at position 40.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                        {
                            m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }

                    result = m_RefVol6;
                    break;

                case 23:
                    if (bHWAction && SystemInfor(23, 0) != "")
                    {
                        // DDRRef7 holds 128 for its 100000 step at position 40, so a read of 0 is
                        // taken as 128.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (byteValue == 0)
                        {
                            byteValue = 128;
                        }

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                        {
                            m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }

                    result = m_RefVol7;
                    break;

                case 24:
                    if (bHWAction && SystemInfor(24, 0) != "")
                    {
                        // Code 0 is the 100000 step of DDRRef8, at position 40.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                        {
                            m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }

                    result = m_RefVol8;
                    break;

                case 25:
                    if (bHWAction && SystemInfor(25, 0) != "")
                    {
                        // Code 0 is the 95000 step of DDRRef9, at position 35.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                        {
                            m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }

                    result = m_RefVol9;
                    break;

                case 26:
                    if (bHWAction && SystemInfor(26, 0) != "")
                    {
                        // Code 0 is the 330000 step of DDRRef10, at position 10.
                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (byteValue == 128)
                        {
                            byteValue = 0;
                        }

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(byteValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                        {
                            m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }

                    result = m_RefVol10;
                    break;
                // The position of the default label inside the switch has no effect in C#;
                // unmatched numbers still skip every case below it.
                default:
                    break;
                case 27:
                    if (bHWAction && SystemInfor(27, 0) != "")
                    {
                        // getVolOffset takes its own index, not in item order: 27 uses 0, 28 uses
                        // 2, 29 uses 1, 30 uses 3, 31 uses 4 and 32 uses 5. setVol uses the same
                        // mapping, so the two must change together. The position is an exact match
                        // after casting to long, so a value that is not a multiple of 100 between
                        // 0 and 99000 gives -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }

                    result = m_VolOffset1;
                    break;

                case 28:
                    if (bHWAction && SystemInfor(28, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }

                    result = m_VolOffset2;
                    break;

                case 29:
                    if (bHWAction && SystemInfor(29, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }

                    result = m_VolOffset3;
                    break;

                case 30:
                    if (bHWAction && SystemInfor(30, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }

                    result = m_VolOffset4;
                    break;

                case 31:
                    if (bHWAction && SystemInfor(31, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }

                    result = m_VolOffset5;
                    break;

                case 32:
                    if (bHWAction && SystemInfor(32, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }

                    result = m_VolOffset6;
                    break;

                case 42:
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        // Read once with no retry; multiplying by 100 before the shared division
                        // by 100000 divides the reading by 1000 overall, so 1200 is returned as
                        // 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }

                    result = m_HWVol1 * 100;
                    break;

                case 43:
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        var countSeek = 0;
                        // Retries while the reading is not positive. countSeek is tested before it
                        // is incremented, so at most seven reads are made (countSeek 0 to 6), and
                        // the last reading is kept even if it is still 0 or negative.
                        do
                        {
                            // This channel's reading is doubled before caching, as for item 46;
                            // the other monitor items use the raw reading.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (countSeek > 5)
                                break;

                            countSeek++;
                        }
                        while (m_HWVol2 <= 0);
                    }

                    result = m_HWVol2 * 100;
                    break;

                case 44:
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
                        var countSeek = 0;
                        do
                        {
                            // Items 44, 47 and 48 all read channel 134 but cache the result in
                            // separate fields, so each keeps the value from its own last read.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (countSeek > 5)
                                break;

                            countSeek++;
                        }
                        while (m_HWVol3 <= 0);
                    }

                    result = m_HWVol3 * 100;
                    break;

                case 45:
                    if (bHWAction && SystemInfor(45, 0) != "")
                    {
                        var countSeek = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (countSeek > 5)
                                break;

                            countSeek++;
                        }
                        while (m_HWVol4 <= 0);
                    }

                    result = m_HWVol4 * 100;
                    break;

                case 46:
                    if (bHWAction && SystemInfor(46, 0) != "")
                    {
                        var countSeek = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (countSeek > 5)
                                break;

                            countSeek++;
                        }
                        while (m_HWVol5 <= 0);
                    }

                    result = m_HWVol5 * 100;
                    break;

                case 47:
                    if (bHWAction && SystemInfor(47, 0) != "")
                    {
                        var countSeek = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (countSeek > 5)
                                break;

                            countSeek++;
                        }
                        while (m_HWVol6 <= 0);
                    }

                    result = m_HWVol6 * 100;
                    break;

                case 48:
                    if (bHWAction && SystemInfor(48, 0) != "")
                    {
                        var countSeek = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (countSeek > 5)
                                break;

                            countSeek++;
                        }
                        while (m_HWVol7 <= 0);
                    }

                    result = m_HWVol7 * 100;
                    break;
            }

            // Every case ends here: a table value such as 105000 becomes 1.05, a monitor value
            // multiplied by 100 is scaled back by 1000, and a case that did nothing returns 0.
            var result1 = (result / 100000);
            return result1;
        }

        /// <summary>
        /// Returns the table position of an item's default setting as a double, or -1 when the item
        /// has no case or its table does not contain the default. Most cases use IndexOf on the
        /// lists filled by buildTable, so for them an unbuilt table also gives -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case 3:
                    result = 0;
                    break;

                case 4:
                    int ccMaxRatio = 0, ccMinRatio = 0;
                    // The ref arguments receive the CPU's maximum and minimum non-turbo ratios;
                    // only the maximum is looked up, so a maximum ratio of 40 gives the position
                    // of 40 in Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ccMaxRatio, ref ccMinRatio);
                    result = vt.Multiplier.IndexOf(ccMaxRatio);
                    break;

                case 0:
                    // Gated on item 1, which SystemInfor always reports present; the value read
                    // from a fixed address through readMemory is treated as a GPU ratio and looked
                    // up in GPURatio.
                    if (SystemInfor(1, 0) != "")
                    {
                        var GPURatio = 0;
                        GPURatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(GPURatio));
                    }

                    break;

                case 6:
                    long ddefault = 120000;
                    // buildVolTable1 puts -1 at position 0, so with that table the check selects
                    // -1 and the result is 0; a table starting with a non-negative entry would
                    // instead give the position of 120000.
                    if (vt.Vol1[0] < 0) ddefault = -1;
                    result = vt.Vol1.IndexOf(ddefault);
                    break;

                case 7:
                    // Code 128 is the 105000 step of Vol2, at position 45 because the 45 lower
                    // codes come first.
                    result = Convert.ToDouble(vt.Vol2ToSMBVal.IndexOf(128));
                    break;

                case 8:
                    // Code 0 is position 35 of Vol3, value 95000. The same pattern gives position
                    // 40 (100000) for Vol4 and position 60 (120000) for Vol5 below.
                    result = Convert.ToDouble(vt.Vol3ToSMBVal.IndexOf(00));
                    break;

                case 9:
                    result = Convert.ToDouble(vt.Vol4ToSMBVal.IndexOf(00));
                    break;

                case 10:
                    result = Convert.ToDouble(vt.Vol5ToSMBVal.IndexOf(00));
                    break;

                case 11:
                    // Code 128 is position 60 of Vol6, value 120000.
                    result = Convert.ToDouble(vt.Vol6ToSMBVal.IndexOf(128));
                    break;

                case 17:
                    // Code 0 is position 126 of DDRRef, value 250000.
                    result = Convert.ToDouble(vt.DDRRefToSMBVal.IndexOf(00));
                    break;

                case 18:
                case 19:
                    // Code 128 is the first upper entry of DDRRef2, whose value is half the item
                    // 11 value at build time; with item 11 at 120000 that is position 96, value
                    // 60000.
                    result = Convert.ToDouble(vt.DDRRef2ToSMBVal.IndexOf(128));
                    break;

                case 20:
                    result = Convert.ToDouble(vt.DDRRef4ToSMBVal.IndexOf(00));
                    break;

                case 21:
                    long qdefault1 = 100000;
                    if (vt.DDRRef5[0] < 0) qdefault1 = -1;
                    // Same rule as item 6: DDRRef5 starts with -1, so the default found is
                    // position 0.
                    result = vt.DDRRef5.IndexOf(qdefault1);
                    break;

                case 22:
                    result = Convert.ToDouble(vt.DDRRef6ToSMBVal.IndexOf(00));
                    break;

                case 23:
                    // Code 128 is position 40 of DDRRef7, value 100000; the neighbouring DDRRef6,
                    // 8, 9 and 10 cases give positions 40, 40, 35 and 10.
                    result = Convert.ToDouble(vt.DDRRef7ToSMBVal.IndexOf(128));
                    break;

                case 24:
                    result = Convert.ToDouble(vt.DDRRef8ToSMBVal.IndexOf(00));
                    break;

                case 25:
                    result = Convert.ToDouble(vt.DDRRef9ToSMBVal.IndexOf(00));
                    break;

                case 26:
                    result = Convert.ToDouble(vt.DDRRef10ToSMBVal.IndexOf(00));
                    break;

                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset defaults are position 0 of VolOffset2, value 0; the six
                    // offset tables are built with identical contents, so the position is the same
                    // for each.
                    result = Convert.ToDouble(vt.VolOffset2.IndexOf(0));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Tells whether the value at pos in an item's table is at or above that item's warning
        /// limit; for FSB, values outside 97 to 103 are flagged. pos is not range-checked here.
        /// Items without a case, such as 25 and 26, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            var result = false;
            switch (Vtype)
            {
                case 5:
                    // Example: FSB values 96 and 104 are flagged, while 97 to 103 inclusive are
                    // not.
                    if (vt.FSB[pos] > 103 || vt.FSB[pos] < 97)
                    {
                        result = true;
                    }

                    break;

                case 6:
                    // Position 153 of Vol1 holds 60000 + 152 * 500 = 136000, because position 0
                    // holds -1, so it is the first flagged position.
                    if (vt.Vol1[pos] >= 136000)
                    {
                        result = true;
                    }

                    break;

                case 7:
                    // The 121000 step of Vol2 is position 61 (45 lower entries, then 105000 + 16 *
                    // 1000), the first flagged one.
                    if (vt.Vol2[pos] >= 121000)
                    {
                        result = true;
                    }

                    break;

                case 8:
                    if (vt.Vol3[pos] >= 116000)
                    {
                        result = true;
                    }

                    break;

                case 9:
                    if (vt.Vol4[pos] >= 131000)
                    {
                        result = true;
                    }

                    break;

                case 10:
                    if (vt.Vol5[pos] >= 131000)
                    {
                        result = true;
                    }

                    break;

                case 11:
                    if (vt.Vol6[pos] >= 141000)
                    {
                        result = true;
                    }

                    break;

                case 17:
                    if (vt.DDRRef[pos] >= 281000)
                    {
                        result = true;
                    }

                    break;

                case 18:
                case 19:
                    // Items 18 and 19 share DDRRef2 and its 81000 limit, whose position depends on
                    // how buildRefVolTable2 laid out that table.
                    if (vt.DDRRef2[pos] >= 81000)
                    {
                        result = true;
                    }

                    break;

                case 20:
                    if (vt.DDRRef4[pos] >= 131000)
                    {
                        result = true;
                    }

                    break;

                case 21:
                    if (vt.DDRRef5[pos] >= 136000)
                    {
                        result = true;
                    }

                    break;

                case 22:
                    if (vt.DDRRef6[pos] >= 131000)
                    {
                        result = true;
                    }

                    break;

                case 23:
                    if (vt.DDRRef7[pos] >= 121000)
                    {
                        result = true;
                    }

                    break;

                case 24:
                    if (vt.DDRRef8[pos] >= 131000)
                    {
                        result = true;
                    }

                    break;

                case 27:
                case 28:
                    // Items 27 and 28 are both checked against VolOffset2; its 5000 entry is
                    // position 50.
                    if (vt.VolOffset2[pos] >= 5000)
                    {
                        result = true;
                    }

                    break;

                case 29:
                    // The 10000 entry of VolOffset3 is position 100.
                    if (vt.VolOffset3[pos] >= 10000)
                    {
                        result = true;
                    }

                    break;

                case 30:
                case 31:
                case 32:
                    // Items 30 to 32 share VolOffset4's limit; its 20000 entry is position 200.
                    if (vt.VolOffset4[pos] >= 20000)
                    {
                        result = true;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Sets the position range treated as normal for an item: minIndex is the first allowed
        /// position and maxIndex the position of the entry closest to the warning limit by
        /// GetVoltageDiscount. For the voltage items minIndex is 0. If the closest entry is not
        /// found again, maxIndex falls back to 0 for voltages and to the last position for offsets.
        /// For Vtype values without a case, both refs keep what the caller passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // Example: with an FSB table containing 97 and 103, the range is their two
                    // positions; if either is missing, the range opens to the first or last
                    // position.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;

                    break;

                case 6:
                    {
                        string temp = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                        int index = Convert.ToInt32(Convert.ToDouble(temp));
                        if (vt.Vol1.IndexOf(index) > -1)
                        {
                            maxIndex = vt.Vol1.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 7:
                    {
                        // For Vol2 the closest entry to 121000 is at position 61, so positions 0
                        // to 61 are the normal range.
                        int index = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                        if (vt.Vol2.IndexOf(index) > -1)
                        {
                            maxIndex = vt.Vol2.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 8:
                    {
                        // In Vol3, 116000 lies at position 35 + 21 = 56, since the upper block
                        // starts at 95000 on position 35.
                        int index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                        if (vt.Vol3.IndexOf(index) > -1)
                        {
                            maxIndex = vt.Vol3.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 9:
                    {
                        // In Vol4, 131000 lies at position 40 + 31 = 71; Vol5 below gives 60 + 11
                        // = 71 for the same limit.
                        int index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.Vol4.IndexOf(index) > -1)
                        {
                            maxIndex = vt.Vol4.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 10:
                    {
                        int index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.Vol5.IndexOf(index) > -1)
                        {
                            maxIndex = vt.Vol5.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 11:
                    {
                        // In Vol6, 141000 lies at position 60 + 21 = 81.
                        int index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();
                        if (vt.Vol6.IndexOf(index) > -1)
                        {
                            maxIndex = vt.Vol6.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 17:
                    {
                        // In DDRRef, 281000 lies at position 126 + 31 = 157.
                        int index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                        if (vt.DDRRef.IndexOf(index) > -1)
                        {
                            maxIndex = vt.DDRRef.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 18:
                case 19:
                    {
                        // With item 11 at 120000 when DDRRef2 was built, the upper block starts at
                        // 60000 on position 96 in steps of 500, so 81000 lies at 96 + 42 = 138.
                        int index = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                        if (vt.DDRRef2.IndexOf(index) > -1)
                        {
                            maxIndex = vt.DDRRef2.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 20:
                    {
                        int index = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef4.IndexOf(index) > -1)
                        {
                            maxIndex = vt.DDRRef4.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 21:
                    {
                        // In DDRRef5, 136000 lies at position (136000 - 60000) / 500 + 1 = 153,
                        // the same as Vol1.
                        int index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                        if (vt.DDRRef5.IndexOf(index) > -1)
                        {
                            maxIndex = vt.DDRRef5.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 22:
                    {
                        int index = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef6.IndexOf(index) > -1)
                        {
                            maxIndex = vt.DDRRef6.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 23:
                    {
                        // In DDRRef7, 121000 lies at position 40 + 21 = 61.
                        int index = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                        if (vt.DDRRef7.IndexOf(index) > -1)
                        {
                            maxIndex = vt.DDRRef7.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 24:
                    {
                        int index = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef8.IndexOf(index) > -1)
                        {
                            maxIndex = vt.DDRRef8.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = 0;
                        }

                        minIndex = 0;
                    }

                    break;

                case 27:
                case 28:
                    {
                        // Items 27 and 28 take their range from VolOffset1 here, while
                        // IsWarningLevel checks them against VolOffset2; both tables hold 0 to
                        // 99000, so 5000 is position 50 in either. The fallback is the last
                        // position, 990.
                        int index = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                        if (vt.VolOffset1.IndexOf(index) > -1)
                        {
                            maxIndex = vt.VolOffset1.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = vt.VolOffset1.Count - 1;
                        }

                        minIndex = 0;
                    }

                    break;

                case 29:
                    {
                        // The 10000 entry is position 100 of VolOffset3.
                        int index = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                        if (vt.VolOffset3.IndexOf(index) > -1)
                        {
                            maxIndex = vt.VolOffset3.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = vt.VolOffset3.Count - 1;
                        }

                        minIndex = 0;
                    }

                    break;

                case 30:
                case 31:
                case 32:
                    {
                        // The 20000 entry is position 200 of VolOffset4, shared by items 30 to 32.
                        int index = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                        if (vt.VolOffset4.IndexOf(index) > -1)
                        {
                            maxIndex = vt.VolOffset4.IndexOf(index);
                        }
                        else
                        {
                            maxIndex = vt.VolOffset4.Count - 1;
                        }

                        minIndex = 0;
                    }

                    break;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 to 152000 in steps of 500, 186 entries in
        /// all; position p of 1 or more holds 60000 + (p - 1) * 500. The loop stops only on
        /// equality with end, so end minus start must stay a multiple of 500. No code list is built
        /// because item 6 goes through up9506.
        /// </summary>
        private void buildVolTable1()
        {
            Int64 start = 60000;
            Int64 end = 152000;
            Int64 v = 0;
            int i = 0;

            // The -1 at position 0 is what getVolDefault finds as item 6's default and what setVol
            // sends for pos 0.
            vt.Vol1.Add(-1);
            do
            {
                v = start + 500 * i;
                vt.Vol1.Add(v);

                i++;
            } while (v != end);
        }

        /// <summary>
        /// Builds parallel lists in which Vol2ToSMBVal[p] is the register code for Vol2[p]. Codes
        /// 45 down to 1 give 60000 to 104000, and codes 128 to 223 give 105000 to 200000, all in
        /// steps of 1000. Values therefore ascend with position while the lower codes descend, for
        /// 141 entries.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) * 44000 / -44 is exactly (45 - i) * 1000 in integer arithmetic; for
                // example, code 1 gives 60000 + 44000 = 104000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (44000) / (-44)));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // For example, code 223 gives 105000 + 95 * 1000 = 200000.
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (95000) / (223 - 128)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, in
        /// steps of 1000; the upper block starts at position 35.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (34000) / (-34)));
            }

            for (int i = 000; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i) * (105000) / (105)));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, in
        /// steps of 1000; the upper block starts at position 40.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 000; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000; the
        /// upper block starts at position 60.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (59000) / (-59)));
            }

            for (int i = 000; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i) * (80000) / (80)));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to 220000, in
        /// steps of 1000; code 128 sits at position 60.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * (59000) / (-59)));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Code i and value i * 100 for i from 0 to 990, so 991 entries from 0 to 99000 in which
        /// position equals code. The other five offset builders produce the same contents in their
        /// own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the table for one item number. The GPU, ring and CPU ratio tables are filled only
        /// when empty, while FSB is passed to BuildFSBTable on every call. Voltage and offset
        /// tables are built only when SystemInfor reports the item, and their builders append
        /// without clearing, except buildRefVolTable2, so a second call for the same item adds a
        /// second copy of its entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case 3:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case 4:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case 6:
                    if (SystemInfor(6, 0) != "") buildVolTable1();
                    break;

                case 7:
                    if (SystemInfor(7, 0) != "") buildVolTable2();
                    break;

                case 8:
                    if (SystemInfor(8, 0) != "") buildVolTable3();
                    break;

                case 9:
                    if (SystemInfor(9, 0) != "") buildVolTable4();
                    break;

                case 10:
                    if (SystemInfor(10, 0) != "") buildVolTable5();
                    break;

                case 11:
                    if (SystemInfor(11, 0) != "") buildVolTable6();
                    break;

                case 17:
                    if (SystemInfor(17, 0) != "") buildRefVolTable();
                    break;

                case 18:
                    if (SystemInfor(18, 0) != "") buildRefVolTable2();
                    break;

                case 19:
                    if (SystemInfor(19, 0) != "") buildRefVolTable3();
                    break;

                case 20:
                    if (SystemInfor(20, 0) != "") buildRefVolTable4();
                    break;

                case 21:
                    if (SystemInfor(21, 0) != "") buildRefVolTable5();
                    break;

                case 22:
                    if (SystemInfor(22, 0) != "") buildRefVolTable6();
                    break;

                case 23:
                    if (SystemInfor(23, 0) != "") buildRefVolTable7();
                    break;

                case 24:
                    if (SystemInfor(24, 0) != "") buildRefVolTable8();
                    break;

                case 25:
                    if (SystemInfor(25, 0) != "") buildRefVolTable9();
                    break;

                case 26:
                    if (SystemInfor(26, 0) != "") buildRefVolTable10();
                    break;

                case 27:
                    if (SystemInfor(27, 0) != "") buildVolOffsetTable1();
                    break;

                case 28:
                    if (SystemInfor(28, 0) != "") buildVolOffsetTable2();
                    break;

                case 29:
                    if (SystemInfor(29, 0) != "") buildVolOffsetTable3();
                    break;

                case 30:
                    if (SystemInfor(30, 0) != "") buildVolOffsetTable4();
                    break;

                case 31:
                    if (SystemInfor(31, 0) != "") buildVolOffsetTable5();
                    break;

                case 32:
                    if (SystemInfor(32, 0) != "") buildVolOffsetTable6();
                    break;

                case 33:
                    string temp;
                    for (int i = 1; i <= 50; i++)
                    {
                        // Labels run from "100 rpm" to "5000 rpm" in 100 rpm steps, 50 entries,
                        // appended on each call.
                        temp = i * 100 + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;

                case 59:
                case 60:
                    // Items 59 and 60 each append the same four percentages, so handling both puts
                    // each value in csFanCtl twice.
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
        /// Codes 254 down to 129 give 124000 to 249000, because the divisor 254 - 379 is -125 and
        /// each code step is worth 1000. Codes 0 to 127 give 250000 to 377000. The upper block
        /// starts at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (125000) / (254 - 379)));
            }

            for (int i = 000; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i - 000) * (127000) / (127)));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half of item 11's current value (mVcore). The lower block runs
        /// from 12000 up to mVcore - 500 in steps of 500, on codes counting down to 1, and the
        /// upper block runs from mVcore up to 123500, on codes counting up from 128. With item 11
        /// at 120000, mVcore is 60000 and the result is 96 lower and 128 upper entries.
        /// </summary>
        private void buildRefVolTable2()
        {
            int mVcorepos = 0;
            // Item 11 is read live (bHWAction true) to get its position; -1 means the register
            // code is not in Vol6, and mVcore then falls back to 60000.
            getVol(11, ref mVcorepos, true);
            Int64 mVcore = mVcorepos >= 0 ? vt.Vol6[mVcorepos] / 2 : 60000;
            Int64 lower_min = 1, lower_max = mVcore - 500;
            Int64 upper_min = 128, upper_max = mVcore;
            // The lists are cleared first, so rebuilding after item 11 changes replaces the table
            // instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // start_i is the number of 500-wide steps from 12000 to lower_max, plus one; with
            // lower_max 59500 it is 47500 / 500 + 1 = 96.
            int start_i = (int)((lower_max - 12000) / 500) + 1;
            for (int i = start_i; i >= lower_min; i--)
            {
                // Codes above 127 are clamped to 127, so a high item 11 value makes several lower
                // entries share code 127.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                // Values run from 12000 at code start_i to lower_max at code 1; in the example,
                // (96 - i) * 47500 / 95 adds 500 per code, so code 1 gives 59500.
                vt.DDRRef2.Add((12000) + (Math.Abs((i - start_i) * (lower_max - 12000) / (lower_min - start_i))));
            }

            // In the example, the last upper code is (123500 - 60000) / 500 + 128 = 255, which the
            // clamp turns into 254, so the final two entries share code 254. Each code step adds
            // 500 from mVcore upward.
            for (int i = (int)upper_min; i <= (123500 - upper_max) / 500 + upper_min; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                vt.DDRRef2.Add(upper_max + (Math.Abs((i - upper_min) * (123500 - upper_max) / ((123500 - upper_max) / 500))));
            }
        }

        /// <summary>
        /// Uses the same layout with fixed bounds: codes 96 down to 1 give 12000 to 59500 in steps
        /// of 500, and codes 128 to 255 give 60000 to 123500. These match what buildRefVolTable2
        /// produces when item 11 is at 120000.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (47500) / (-95)));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500) / 127));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000; the
        /// same layout as Vol4.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 000; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Fills DDRRef5 with a leading -1 followed by 60000 to 215500 in steps of 500, 313
        /// entries. As with Vol1, the loop ends only on equality with end.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 start = 60000;
            Int64 end = 215500;
            Int64 v = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                v = start + 500 * i;
                vt.DDRRef5.Add(v);

                i++;
            } while (v != end);
        }

        /// <summary>
        /// Same layout as buildRefVolTable4: codes 168 down to 129 give 60000 to 99000, and codes 0
        /// to 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 000; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000; code
        /// 128 sits at position 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * (39000) / (-39)));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, filling DDRRef8.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 000; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3: codes 163 down to 129 give 60000 to 94000, and codes 0 to
        /// 105 give 95000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (34000) / (-34)));
            }

            for (int i = 000; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i) * (105000) / (105)));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000, in
        /// steps of 1000; the upper block starts at position 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (9000) / (-9)));
            }

            for (int i = 000; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i) * (80000) / (80)));
            }
        }

        /// <summary>
        /// Applies table position pos to an item; pos must be a valid index into that item's table,
        /// such as one returned by getVol or bounded by getWarningLevel. Register-driven items
        /// write the code at pos, items 6 and 21 send the table value to up9506, and the offsets go
        /// through setVolOffset. Items that SystemInfor reports absent are not written.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    // The ratio value at pos, not the position, is passed to setRingMutilper.
                    if (SystemInfor(3, 0) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;

                case 6://CPU VORE
                    if (SystemInfor(6, 0) != "")
                    {
                        // Position 0 of Vol1 holds -1, so pos 0 sends -1 to setVCore.
                        int   value1 = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, value1);
                    }
                    break;

                case 7://SA
                    // A table code of 128 is written as 0. In the tables that contain 128 (Vol2,
                    // Vol6, DDRRef2 and DDRRef7), getVol folds a read of 0 back onto that step.
                    if (SystemInfor(7, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (int)vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case 8://IO
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (int)vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case 9:
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (int)vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case 10:
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (int)vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case 11:
                    if (SystemInfor(11, 0) != "")
                    {
                        int currentPos = 0;
                        // If the current code is not in Vol6, currentPos is -1 and pos is written
                        // directly.
                        getVol(11, ref currentPos, true);
                        if (currentPos < 0) currentPos = pos;
                        // The write is ramped: each pass moves at most five positions toward pos
                        // and writes that code. From 60 to 72 it writes 65, 70 and 72, and from 72
                        // to 60 it writes 67, 62 and 60. When pos equals the current position, a
                        // single write of pos is made.
                        if (pos >= currentPos)
                        {
                            while (true)
                            {
                                currentPos = (pos > (currentPos + 5)) ? currentPos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)vt.Vol6ToSMBVal[currentPos] == 128 ? 0 : vt.Vol6ToSMBVal[currentPos]);
                                if (pos == currentPos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                currentPos = (pos < (currentPos - 5)) ? currentPos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)vt.Vol6ToSMBVal[currentPos] == 128 ? 0 : vt.Vol6ToSMBVal[currentPos]);
                                if (pos == currentPos)
                                    break;
                            }
                        }
                    }
                    break;

                case 17:
                    //GPIO3=0
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (int)vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case 18:
                    //GPIO3=0
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (int)vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 19:
                    //GPIO3=0
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Item 19 writes codes from DDRRef2ToSMBVal, the same list getVol uses to read
                    // it back.
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (int)vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 20:
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (int)vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case 21://GT
                    if (SystemInfor(21, 0) != "")
                    {
                        int value2 = (int)vt.DDRRef5[pos];
                        // The table value is sent to up9506 as an int, like item 6; position 0 of
                        // DDRRef5 sends -1.
                        up9506.setVccGT(0x8A, value2);
                    }
                    break;

                case 22:
                    if (SystemInfor(22, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (int)vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case 23://PCH
                    if (SystemInfor(23, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (int)vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case 24:
                    if (SystemInfor(24, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (int)vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case 25:
                    if (SystemInfor(25, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (int)vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case 26:
                    if (SystemInfor(26, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (int)vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case 27:
                    // The getVolOffset index mapping from getVol is repeated here (27 uses 0, 28
                    // uses 2, 29 uses 1, and so on); the value sent is the offset at pos, pos *
                    // 100.
                    if (SystemInfor(27, 0) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case 28:
                    if (SystemInfor(28, 0) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case 29:
                    if (SystemInfor(29, 0) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case 30:
                    if (SystemInfor(30, 0) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case 31:
                    if (SystemInfor(31, 0) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case 32:
                    if (SystemInfor(32, 0) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a non-empty string for items this board has and the empty string otherwise. Any
        /// number without a case, such as 9 or 17, returns the empty string, so getVol, setVol and
        /// buildTable skip those items. Some strings are display names, while "1" marks presence or
        /// a flag.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            var temp = "";
            byte bytetemp;
            switch (info)
            {
                case 100:
                    //CPU1_Vendor
                    temp = "Intel";
                    break;

                case 101:
                    //CPU1_Brand
                    temp = sMB;
                    break;

                case 102:
                    //CPU2_Vendor
                    temp = "Intel";
                    break;

                case 103:
                    //CPU2_Brand
                    temp = sMB;
                    break;

                case 104:
                    //HWMntor
                    temp = "Nuvoton";
                    break;

                case 105:
                    //SuperIO
                    temp = GetSuperIO();
                    break;

                case 3:
                    // The ring ratio is reported absent whenever CPU.LockMailBox() returns true,
                    // which makes getVol and setVol skip item 3 and hides it in OC_HW_Item.
                    temp = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case 4:
                    temp = "CPU Ratio";
                    break;

                case 5:
                    // Items 5, 6, 21 and 77 are present only when sMB contains "Z2".
                    temp = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;

                case 6:
                    temp = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;

                case 7:
                    temp = "SA voltage";
                    break;

                case 8:
                    temp = "IO voltage";
                    break;

                case 10:
                    temp = "PLL OC voltage";
                    break;

                case 11:
                    temp = "DRAM voltage";
                    break;

                case 16:
                    temp = "DDR VREF";
                    break;

                case 21:
                    temp = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;

                case 23:
                    temp = "PCH voltage";
                    break;

                case 24:
                    temp = "ST PLL voltage";
                    break;

                case 42:
                    temp = "GT voltage";
                    break;

                case 43:
                    temp = "DRAM voltage";
                    break;

                case 44:
                    temp = "CPU IO voltage";
                    break;

                case 45:
                    temp = "CPU SA voltage";
                    break;

                case 59:
                    temp = "CPU fan 1";
                    break;

                case 60:
                    temp = "PUMP fan 1";
                    break;

                case 61:
                    temp = "SYS fan 1";
                    break;

                case 62:
                    temp = "SYS fan 2";
                    break;

                case 63:
                    temp = "SYS fan 3";
                    break;

                case 64:
                    temp = "SYS fan 4";
                    break;

                case 77:
                    temp = sMB.Contains("Z2") ? "1" : "";
                    break;

                case 79:
                    temp = "";
                    break;

                case 81:
                    temp = "CPU";
                    break;

                case 82:
                    temp = "System";
                    break;

                case 83:
                    temp = "";
                    break;

                case 96:
                    //VGA Vendor
                    temp = "Intel";
                    break;

                case 97:
                    //VGA Brand
                    break;

                case 99:
                    //NW vendor
                    temp = "Realtek";
                    break;

                case 1:
                case 2:
                case 36:
                case 39:
                case 70:
                case 76:
                case 109:
                    temp = "1";
                    break;

                case 111:
                    bytetemp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Only bit 7 of the byte is tested: values 0x80 and above give "1", lower
                    // values give the empty string.
                    temp = (bytetemp >> 7) == 1 ? "1" : "";
                    break;

                case 110:
                    bytetemp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 keeps only bit 6, so 0x41 gives "1" and 0x3F gives the
                    // empty string.
                    bytetemp &= 0x40;
                    temp = (bytetemp >> 6) == 1 ? "1" : "";
                    break;
            }

            return temp;
        }

        /// <summary>
        /// Returns the user-visible label for an item, mostly looked up by key in the WPF
        /// application resources. FindResource throws when a key is missing, and the cast requires
        /// a string resource. Items 3, 6 and 21 follow the same presence rules as SystemInfor, and
        /// listed or unknown numbers return the empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            var temp = "";
            switch (info)
            {
                case 3:
                    temp = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;

                case 6:
                    temp = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;

                case 7:
                    temp = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case 8:
                    temp = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case 10:
                    temp = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;

                case 11:
                    temp = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case 22:
                case 25:
                    break;

                case 21:
                    temp = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;

                case 23:
                    temp = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case 24:
                    temp = (string)Application.Current.FindResource("m_STPLL_V");
                    break;

                case 42:
                    // Monitor items 42 to 45 reuse the resource keys of the settable GT, DRAM, IO
                    // and SA items.
                    temp = (string)Application.Current.FindResource("m_GT_V");
                    break;

                case 43:
                    temp = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case 44:
                    temp = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case 45:
                    temp = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case 46:
                case 47:
                case 48:
                    break;

                case 59:
                    // Fan labels are literal strings, not resource lookups, so they are not
                    // localized.
                    temp = "CPU fan 1";
                    break;

                case 60:
                    temp = "PUMP fan 1";
                    break;

                case 61:
                    temp = "SYS fan 1";
                    break;

                case 62:
                    temp = "SYS fan 2";
                    break;

                case 63:
                    temp = "SYS fan 3";
                    break;

                case 64:
                    temp = "SYS fan 4";
                    break;

                case 65:
                    break;

                case 81:
                    temp = (string)Application.Current.FindResource("m_CPU");
                    break;

                case 82:
                    temp = (string)Application.Current.FindResource("m_SYS");
                    break;

                case 83:
                    break;

                case 4:
                case 5:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                case 17:
                case 18:
                case 19:
                case 20:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                default:
                    break;
            }

            return temp;
        }

        #endregion Private Methods

        /// <summary>
        /// Slave address and port pairs passed to Class_MSISMBService.ByteRead and ByteWrite; each
        /// register-driven item uses its own _SLV and _PORT members. Several items share a slave
        /// address with different ports. Some pairs are identical (REFVOL6 and REFVOL9 at 42 and 3,
        /// VOL6 and REFVOL10 at 38 and 1), so those items read and write the same register.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 138,
            VOL1_PORT = 255,
            VOL2_SLV = 32,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 38,
            VOL6_PORT = 1,
            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 138,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }

        /// <summary>
        /// Upper warning limits per item in table units, with FSB given as a range. IsWarningLevel
        /// and getWarningLevel repeat the same numbers as literals, so a limit change has to be
        /// made in those methods as well.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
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
            VolOffset6_Lower = 0,
        }
    }
}
