/*
 * Implements Mainboard for reading, writing and labelling tunable voltages, ratios and fan items,
 * each identified by an int from the nested ORGAN_VOLTAGE enum. SystemInfor is the gate: getVol
 * and setVol skip any item whose label is an empty string, and buildTable builds voltage lists
 * only for labelled items. Most voltages are kept in paired lists, one of register codes and one
 * of values in 1/100000 units, so index i of both lists describes the same step. getVol reads a
 * code through Class_MSISMBService, or a value through up9506, turns it into a list index and
 * caches the value in an m_ field. setVol takes an index and writes the code or value back, while
 * getVolDefault, IsWarningLevel and getWarningLevel answer in list indexes and read those lists
 * directly.
 */
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z370
{
    /// <summary>
    /// Each public method switches on an int that is one of the nested ORGAN_VOLTAGE values, or a
    /// SYSTEMINFOR value in SystemInfor. Keys a method does not list fall through to its starting
    /// result: 0 from getVol, "" for labels, -1 from getVolDefault and false from IsWarningLevel.
    /// </summary>
    class MS7B45_2 : Mainboard
    {
        /// <summary>
        /// DRAM frequency, computed once as the last step of the constructor. getVolDefault
        /// compares it with 2300 to choose the VOL2 and VOL3 defaults, and it stays 0 until that
        /// step has run.
        /// </summary>
        float fdramfreq = 0;
        /// <summary>
        /// The setup order is fixed: the INI reader comes first, then buildTable runs for every
        /// index from 0 to 31, then up9506 is created, and last the DRAM frequency is read.
        /// </summary>
        public MS7B45_2()
        {
            // Settings file under the Windows directory. getVol reads the "Ring" key of its "VOL"
            // section before asking the BIOS service.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Partitioner.Create(0, 32, 1) yields ranges of width one, from [0,1) up to [31,32).
            // Each inner Parallel.For therefore handles a single index, and the 32 buildTable
            // calls may run concurrently and in any order.
            var rangePartitioner = System.Collections.Concurrent.Partitioner.Create(0, 32, 1);

            Parallel.ForEach(rangePartitioner,
                     range => Parallel.For(range.Item1, range.Item2, index =>
                        {
                            // The index is cast to SYSTEMINFOR only to give the log line a
                            // readable name; buildTable receives the plain int.
                            Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)index).ToString()), false);
                            buildTable(index);
                        }
                     )
            );
            // up9506 shares this class's SMB service object. VOL1 and REFVOL5 reads and writes go
            // through it with address 0x8a.
            up9506 = new UPI.uP9506(this.Class_MSISMBService);
            double tmp = 0;
            // tmp receives a second result from GetDRAMFrequency that is not kept; only the
            // returned frequency is stored.
            this.fdramfreq = GetDRAMFrequency(ref tmp, this.getCPUClock(true));
        }

        /// <summary>
        /// Returns the current setting of item Vol divided by 100000 and reports its list index
        /// through pos1. With bHWAction false, or when SystemInfor gives "" for the item, no
        /// hardware is touched: the cached m_ field is returned and pos1 stays 0. With bHWAction
        /// true the register is read and its code looked up in the item's code list. When the code
        /// is found, the cached field takes the matching value, so a later call without bHWAction
        /// returns it.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float ret = 0;
            byte retVal = 0;
            List<string> tmpDataCollect = new List<string>();
            string tmpStr = "";
            bool tryReadData = false;
            // pos1 is reset first, so a caller gets 0 rather than its old value when no read
            // happens. A failed lookup sets it to -1.
            pos1 = 0;

            switch (Vol)
            {
                case (int)ORGAN_VOLTAGE._RING:
                    // The RING branch is skipped when SystemInfor returns "", which happens
                    // whenever CPU.LockMailBox() is true.
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._RING) != "")
                    {
                        // A non-blank INI value takes priority over the BIOS query. It is parsed
                        // with Convert.ToInt16 outside the try block, so a non-numeric entry such
                        // as "x" throws to the caller.
                        tmpStr = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(tmpStr))
                        {
                            // tryReadData reports whether the BIOS service produced a value. When
                            // it is false, or the text cannot be converted, ret becomes -1.
                            tmpStr = this.Class_MSIBIOSDataService.GetBIOS(ref tmpDataCollect, "Ring Ratio", ref tryReadData);
                            if (tryReadData)
                            {
                                try
                                {
                                    ret = Class_LogMessage.StringToInt(tmpStr);
                                }
                                catch (Exception)
                                {
                                    ret = -1;
                                }
                            }
                            else
                                ret = -1;
                        }
                        else
                            ret = Convert.ToInt16(tmpStr);

                        // ret holds the ratio itself at this point. What gets reported is the
                        // ratio's position in RingRatio, and a ratio missing from the list yields
                        // -1.
                        pos1 = vt.RingRatio.IndexOf(ret);
                    }
                    // RING returns the index rather than the ratio, so the float result is pos1 /
                    // 100000, for example 0.00005 for index 5. The position should be read from
                    // pos1, and without hardware action the result is 0.
                    ret = pos1;
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOL1) != "")
                    {
                        // Reads the live core value through up9506. The next step snaps that
                        // reading to a Vol1 entry.
                        this.m_Vol1 = up9506.getVCoreVoltage(0x8a);
                        // Picks the Vol1 entry with the smallest GetVoltageDiscount score against
                        // the reading. OrderBy is stable, so on a tie the earlier entry wins, and
                        // an empty Vol1 makes First() throw InvalidOperationException.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // After the match, m_Vol1 holds an exact Vol1 value instead of the raw
                        // reading; the bounds check guards the indexer.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            this.m_Vol1 = vt.Vol1[pos1];
                    }
                    ret = this.m_Vol1;
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOL2) != "")
                    {
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, 1));
                        // Register 0 stands for the base step, which Vol2 stores under code 128
                        // with value 105000. Codes 1 to 45 lie 1000 apart below it and codes 129
                        // to 223 above it. Example: a read of 0 becomes 128, index 45, value
                        // 105000, and getVol returns 1.05.
                        if (retVal == 0)
                            retVal = 128;
                        // A code missing from the list makes IndexOf return -1. pos1 is then -1
                        // and m_Vol2 keeps its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            this.m_Vol2 = vt.Vol2[pos1];
                    }
                    ret = this.m_Vol2;
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOL3) != "")
                    {
                        // VOL3 uses the opposite layout. Its base, 95000, sits under code 0; codes
                        // 1 to 105 rise 1000 each and 129 to 163 fall 1000 each, so a read of 128
                        // is folded onto 0. Example: code 5 is index 40, value 100000, returned as
                        // 1.0.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, 2));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            this.m_Vol3 = vt.Vol3[pos1];
                    }

                    ret = this.m_Vol3;
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOL4) != "")
                    {
                        // VOL4 at 0x2A, port 2, has its base 100000 under code 0. Codes 129 to 168
                        // step down from it and 1 to 100 step up, and 128 is folded onto 0.
                        // Example: code 130 is index 38, value 98000.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, 2));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            this.m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = this.m_Vol4;
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOL5) != "")
                    {
                        // VOL5 at 0x26, port 3, has its base 120000 under code 0. Codes 129 to 188
                        // lie below it and 1 to 80 above it, and 128 is folded onto 0. Example:
                        // code 10 is index 70, value 130000.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, 3));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            this.m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = this.m_Vol5;
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOL6) != "")
                    {
                        // VOL6 at 0x26, port 1, is laid out like Vol2. Register 0 means the base
                        // step, stored as code 128 with value 120000; codes 1 to 60 lie below it
                        // and 129 to 188 above. Example: a read of 0 gives index 60 and a result
                        // of 1.2. The REFVOL10 branch reads this same register.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, 1));
                        if (retVal == 0)
                            retVal = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            this.m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = this.m_Vol6;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL1) != "")
                    {
                        // REFVOL1 at 0x28, port 3, has its base 250000 under code 0 at index 126.
                        // Codes 129 to 254 lie below it and 1 to 127 above, and 128 is folded onto
                        // 0.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x28, 3));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            this.m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = this.m_RefVol1;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL2) != "")
                    {
                        // REFVOL2 at 0x28, port 1, is looked up in DDRRef2. buildRefVolTable2
                        // derives that list's values from the DRAM reading, and its code 128
                        // stands for register 0.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x28, 1));
                        if (retVal == 0)
                            retVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            this.m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = this.m_RefVol2;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL3) != "")
                    {
                        // REFVOL3 reads port 2 of the same 0x28 device but shares the DDRRef2 code
                        // and value lists with REFVOL2. setVol, getVolDefault and IsWarningLevel
                        // use the same lists for it.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x28, 2));
                        if (retVal == 0)
                            retVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            this.m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = this.m_RefVol3;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL4) != "")
                    {
                        // REFVOL4 at 0x2A, port 1, follows the Vol4 layout: base 100000 under code
                        // 0, with 128 folded onto 0.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, 1));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            this.m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ret = this.m_RefVol4;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL5) != "")
                    {
                        // The GT value comes from up9506 and is snapped to DDRRef5 the same way
                        // VOL1 is snapped to Vol1. The same rule applies: an empty DDRRef5 makes
                        // First() throw.
                        this.m_RefVol5 = up9506.getGPUVoltage(0x8a);
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            this.m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    ret = this.m_RefVol5;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL6) != "")
                    {
                        // REFVOL6 and REFVOL9 both read 0x2A, port 3. Their results come from the
                        // same register byte, looked up in different lists.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, 3));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            this.m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    ret = this.m_RefVol6;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL7) != "")
                    {
                        // REFVOL7 at 0x26, port 2, stores its base 100000 under code 128 for
                        // register 0. Codes 1 to 40 lie below it and 129 to 228 above.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, 2));
                        if (retVal == 0)
                            retVal = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            this.m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = this.m_RefVol7;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL8) != "")
                    {
                        // REFVOL8 at 0x20, port 3, has its base 105000 under code 0. Codes 129 to
                        // 173 lie below it and 1 to 95 above, and 128 is folded onto 0.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, 3));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            this.m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    ret = this.m_RefVol8;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL9:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL9) != "")
                    {
                        // Same register as REFVOL6, looked up in DDRRef9, where the base 95000
                        // sits under code 0.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, 3));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            this.m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    ret = this.m_RefVol9;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL10:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL10) != "")
                    {
                        // Same register as VOL6, but here 128 is folded onto 0, because DDRRef10
                        // keeps its base 330000 under code 0 at index 10.
                        retVal = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, 1));
                        if (retVal == 128)
                            retVal = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(retVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            this.m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    ret = this.m_RefVol10;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET1) != "")
                    {
                        // Offsets come from getVolOffset with selectors that are not in item
                        // order: offset 1 uses 0, offset 2 uses 2, offset 3 uses 1, then 3, 4 and
                        // 5. The value is cast to int and looked up in a list of multiples of 100,
                        // so 5000 is index 50 and a value that is not a multiple of 100 gives -1.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)this.m_VolOffset1);
                    }
                    ret = this.m_VolOffset1;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET2) != "")
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)this.m_VolOffset2);
                    }
                    ret = this.m_VolOffset2;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET3) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)this.m_VolOffset3);
                    }
                    ret = this.m_VolOffset3;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET4) != "")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)this.m_VolOffset4);
                    }
                    ret = this.m_VolOffset4;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET5) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)this.m_VolOffset5);
                    }
                    ret = this.m_VolOffset5;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET6) != "")
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)this.m_VolOffset6);
                    }
                    ret = this.m_VolOffset6;
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLCPU:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._HW_VOLCPU) != "")
                    {
                        // HW_VOLCPU reads channel 139 once, with no retry, and caches the raw
                        // reading.
                        this.m_HWVol1 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }

                    // The reading is multiplied by 100 here and divided by 100000 at the end, so a
                    // reading r comes back as r / 1000. For example, 1200 becomes 1.2.
                    ret = this.m_HWVol1 * 100f;
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLSYS:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._HW_VOLSYS) != "")
                    {
                        int iTryCount = 0;
                        // Retries while the reading is zero or negative. The counter is checked
                        // after each read, so there are at most seven reads (counts 0 to 6), and
                        // the last reading is kept even if it is still not positive.
                        do
                        {
                            // The reading is doubled before it is cached, so a raw 600 is stored
                            // as 1200 and returned as 1.2.
                            this.m_HWVol2 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (iTryCount > 5)
                            {
                                break;
                            }
                            iTryCount++;
                        } while (this.m_HWVol2 <= 0);
                    }
                    ret = this.m_HWVol2 * 100f;
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLCPU_PLL:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._HW_VOLCPU_PLL) != "")
                    {
                        int iTryCount = 0;
                        do
                        {
                            // HW_VOLCPU_PLL, HW_VOLPLL_SOC and HW_VOLPCH all read channel 134,
                            // each into its own cache field.
                            this.m_HWVol3 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (iTryCount > 5)
                            {
                                break;
                            }
                            iTryCount++;
                        } while (this.m_HWVol3 <= 0);
                    }
                    ret = this.m_HWVol3 * 100f;
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLGPU:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._HW_VOLGPU) != "")
                    {
                        int iTryCount = 0;
                        do
                        {
                            this.m_HWVol4 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (iTryCount > 5)
                            {
                                break;
                            }
                            iTryCount++;
                        } while (this.m_HWVol4 <= 0);
                    }
                    ret = this.m_HWVol4 * 100f;
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLDRAM:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._HW_VOLDRAM) != "")
                    {
                        int iTryCount = 0;
                        do
                        {
                            this.m_HWVol5 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (iTryCount > 5)
                            {
                                break;
                            }
                            iTryCount++;
                        } while (this.m_HWVol5 <= 0);
                    }
                    ret = this.m_HWVol5 * 100f;
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPLL_SOC:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._HW_VOLPLL_SOC) != "")
                    {
                        int iTryCount = 0;
                        do
                        {
                            this.m_HWVol6 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (iTryCount > 5)
                            {
                                break;
                            }
                            iTryCount++;
                        } while (this.m_HWVol6 <= 0);
                    }
                    ret = this.m_HWVol6 * 100f;
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPCH:
                    if (bHWAction && this.SystemInfor((int)ORGAN_VOLTAGE._HW_VOLPCH) != "")
                    {
                        int iTryCount = 0;
                        do
                        {
                            this.m_HWVol7 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (iTryCount > 5)
                            {
                                break;
                            }
                            iTryCount++;
                        } while (this.m_HWVol7 <= 0);
                    }
                    ret = this.m_HWVol7 * 100f;
                    break;
            }

            // All values are kept in 1/100000 units, so 120000 becomes 1.2. The division happens
            // once, here, for every branch.
            float result = ret / 100000;// round for UI.
            return result;
        }

        /// <summary>
        /// Returns the default as a list index, not a voltage, so the result only makes sense
        /// against the list of the same item. -1 means the default is not in the list or the key
        /// has no default. VOL1 and REFVOL5 read element 0 of their lists and throw when the list
        /// is empty.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case (int)ORGAN_VOLTAGE._RING:
                    ret = 0;
                    break;
                case (int)ORGAN_VOLTAGE._FSB:
                    int cpuClock = 0;
                    int cpuMinRatio = 0;

                    // The first value returned by getCPUMaxMinNonTurboRatio is located in
                    // Multiplier, which buildTable fills from the CPU object.
                    this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuClock, ref cpuMinRatio);
                    ret = vt.Multiplier.IndexOf(cpuClock);
                    break;
                case (int)ORGAN_VOLTAGE._GPU:
                    // The GPU default is gated on SystemInfor for _DRAMSPD, which this class
                    // always answers with "1". It reads a memory word at a fixed address, and that
                    // word's index in GPURatio is the result.
                    if (SystemInfor((int)ORGAN_VOLTAGE._DRAMSPD) != "")
                    {
                        int AdjGPUDefault = 0;
                        AdjGPUDefault = this.Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(AdjGPUDefault));
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    // The Vol1 list built in this class starts with a -1 entry, so Vol1[0] is
                    // negative and the default is that entry, at index 0. 120000 is used only when
                    // the list's first entry is not negative.
                    long tmp = 120000;
                    if (vt.Vol1[0] < 0)
                        tmp = -1;
                    ret = vt.Vol1.IndexOf(tmp);
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    // At a DRAM frequency of 2300 or more the default is 115000, index 55 (code
                    // 138). Below that it is the base code 128, index 45, value 105000.
                    if (this.fdramfreq >= 2300)
                    {
                        ret = vt.Vol2.IndexOf(115000);
                    }
                    else
                        ret = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    // At 2300 or more the default is 110000, at index 50. Otherwise it is the base
                    // code 0, at index 35, value 95000.
                    if (this.fdramfreq >= 2300)
                    {
                        ret = vt.Vol3.IndexOf(110000);
                    }
                    else
                        ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    // Code 0 is index 40, value 100000.
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    // MOTHERBOARD_VARIABLE.bNewCPU decides between 130000 at index 70 and 120000
                    // at index 60.
                    ret = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    // Code 128 is index 60, value 120000.
                    ret = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    // Code 0 is index 126, value 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    // Code 128 in DDRRef2 is the entry equal to half the DRAM reading. That is
                    // index 96 when the reading is 120000, and REFVOL3 uses the same lookup.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    ret = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:
                    // DDRRef5 is built like Vol1, with a leading -1, so this default also resolves
                    // to index 0.
                    long tmp5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        tmp5 = -1;
                    ret = vt.DDRRef5.IndexOf(tmp5);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    // Code 0 is index 40, value 100000, as for REFVOL4.
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    // Code 128 is index 40, value 100000.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    // REFVOL8 code 0 is index 45, value 105000; REFVOL9 code 0 is index 35, value
                    // 95000.
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL9:
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL10:
                    // Code 0 is index 10, value 330000.
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                    // Every offset default is index 0 of VolOffset2. The offset lists are all
                    // built with the same contents, so index 0 holds 0 in each of them.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;

                // The monitor-only HW items have no default and return -1.
                case (int)ORGAN_VOLTAGE._HW_VOLCPU:
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLSYS:
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLCPU_PLL:
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLGPU:
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLDRAM:
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPLL_SOC:
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPCH:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns true when the entry at pos in the item's list is at or above the item's upper
        /// threshold; for FSB, true when the entry is outside 97 to 103. pos must be a valid index
        /// into that list, or the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)ORGAN_VOLTAGE._FSB:
                    // FSB checks both ends: 97 and 103 are allowed, while 96 or 104 warn.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    // Example: Vol2 holds 121000 at index 61 (code 144). So pos 61 and above warn,
                    // while pos 60, value 120000, does not.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    // REFVOL3 is checked against DDRRef2, the list getVol and setVol use for it.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                    // Once built, all six offset lists hold 0, 100, ... 99000. With a 5000
                    // threshold, pos 50 and above warn.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        ret = true;
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Sets minIndex to 0, and sets maxIndex to the index of the list entry that scores lowest
        /// on GetVoltageDiscount against the item's upper threshold. This makes an index range end
        /// where IsWarningLevel starts warning. FSB instead looks up its two thresholds exactly,
        /// and keys not listed leave both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tempStr;
            int tmpVol = 0;
            bool tryGetWarningLevel = true;
            switch (Vtype)
            {
                case (int)ORGAN_VOLTAGE._FSB:
                    // IndexOf runs twice per bound. When 97 or 103 is missing from FSB, the bounds
                    // fall back to the first and last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    {
                        tryGetWarningLevel = true;
                        // Vol1's nearest entry passes through a string and a double before the int
                        // cast; the value is unchanged for these whole numbers. Because it comes
                        // from the list itself, IndexOf finds its first occurrence. Vol1 contains
                        // 136000 at index 153.
                        tempStr = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                        tmpVol = (int)Convert.ToDouble(tempStr);
                        if (vt.Vol1.IndexOf(tmpVol) > -1)
                            maxIndex = vt.Vol1.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    {
                        tryGetWarningLevel = true;
                        // OrderBy is stable, so when two entries score equally the earlier one
                        // wins, and an empty list makes First() throw. Vol2 contains 121000
                        // itself, at index 61.
                        tmpVol = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                        if (vt.Vol2.IndexOf(tmpVol) > -1)
                            maxIndex = vt.Vol2.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                        if (vt.Vol3.IndexOf(tmpVol) > -1)
                            maxIndex = vt.Vol3.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.Vol4.IndexOf(tmpVol) > -1)
                            maxIndex = vt.Vol4.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.Vol5.IndexOf(tmpVol) > -1)
                            maxIndex = vt.Vol5.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                        if (vt.Vol6.IndexOf(tmpVol) > -1)
                            maxIndex = vt.Vol6.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    {
                        tryGetWarningLevel = true;
                        // DDRRef contains 281000 at index 157 (code 31).
                        tmpVol = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                        if (vt.DDRRef.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    {
                        tryGetWarningLevel = true;
                        // DDRRef2 changes with the DRAM reading. At a reading of 120000 it
                        // contains 81000 at index 138 (code 170).
                        tmpVol = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                        if (vt.DDRRef2.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                        if (vt.DDRRef2.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef4.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:
                    {
                        tryGetWarningLevel = true;
                        // DDRRef5 contains 136000 at index 153, counting the leading -1 entry.
                        tmpVol = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                        if (vt.DDRRef5.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef6.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                        if (vt.DDRRef7.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    {
                        tryGetWarningLevel = true;
                        tmpVol = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef8.IndexOf(tmpVol) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(tmpVol);
                        else
                            maxIndex = 0;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    {
                        tryGetWarningLevel = true;
                        // OFFSET1 and OFFSET2 share the 5000 limit and read VolOffset1, where 5000
                        // is index 50. An item absent from an offset list falls back to the last
                        // index rather than 0.
                        tmpVol = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                        if (vt.VolOffset1.IndexOf(tmpVol) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(tmpVol);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    {
                        tryGetWarningLevel = true;
                        // 10000 is index 100 in VolOffset3.
                        tmpVol = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                        if (vt.VolOffset3.IndexOf(tmpVol) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(tmpVol);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    {
                        tryGetWarningLevel = true;
                        // OFFSET4 to OFFSET6 share the 20000 limit, which is index 200 in
                        // VolOffset4.
                        tmpVol = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                        if (vt.VolOffset4.IndexOf(tmpVol) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(tmpVol);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        tryGetWarningLevel = false;
                        minIndex = 0;
                    }
                    break;
            }
        }

        #region Private Method

        /// <summary>
        /// Fills Vol1 with a leading -1 and then 60000 to 155000 in steps of 500, 192 entries in
        /// all. It appends without clearing, so it must run only once per list.
        /// </summary>
        private void buildVolTable1()
        {
            long i = 60000;
            long lend = 155000;
            long liIncrease = 0;
            int j = 0;
            vt.Vol1.Add(-1);
            do
            {
                // The loop ends only when the value equals lend exactly, so lend minus the start
                // must stay a multiple of 500. Here the 191st value, 60000 + 500 * 190, is 155000
                // and ends it.
                liIncrease = i + 500 * j++;
                vt.Vol1.Add(liIncrease);
            } while (!(liIncrease == lend));
        }

        /// <summary>
        /// Appends to the Vol2 code list and value list together, so index i of one matches index i
        /// of the other. Codes 45 down to 1 give 60000 up to 104000, then codes 128 to 223 give
        /// 105000 up to 200000: 141 entries in ascending value, 1000 apart.
        /// </summary>
        private void buildVolTable2()
        {
            for (int a = 45; a >= 1; a--)
            {
                vt.Vol2ToSMBVal.Add(a);
                // The fraction (0 - 44000) / (0 - 44) works out to 1000 per code, and Math.Abs
                // turns the signed product into a distance. Code 40 gives 60000 + |(40 - 45) *
                // -44000 / -44| = 60000 + 5000 = 65000. The multiplication happens before the
                // integer division, and 44000 divides evenly by 44, so nothing is truncated.
                vt.Vol2.Add(60000 + Math.Abs((a - 45) * (0 - 44000) / (0 - 44)));
            }

            for (int a = 128; a <= 223; a++)
            {
                vt.Vol2ToSMBVal.Add(a);
                vt.Vol2.Add(105000 + Math.Abs((a - 128) * (0 - 95000) / (0 - 95)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000: 141
        /// entries, 1000 apart. Unlike Vol2, the base step is code 0.
        /// </summary>
        private void buildVolTable3()
        {
            for (int a = 163; a >= 129; a--)
            {
                vt.Vol3ToSMBVal.Add(a);
                vt.Vol3.Add(60000 + Math.Abs((a - 163) * (0 - 34000) / (0 - 34)));
            }

            for (int a = 0; a <= 105; a++)
            {
                vt.Vol3ToSMBVal.Add(a);
                vt.Vol3.Add(95000 + Math.Abs((a - 0) * (0 - 105000) / (0 - 105)));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildVolTable4()
        {
            for (int a = 168; a >= 129; a--)
            {
                vt.Vol4ToSMBVal.Add(a);
                vt.Vol4.Add(60000 + Math.Abs((a - 168) * (0 - 39000) / (0 - 39)));
            }

            for (int a = 0; a <= 100; a++)
            {
                vt.Vol4ToSMBVal.Add(a);
                vt.Vol4.Add(100000 + Math.Abs((a - 0) * (0 - 100000) / (0 - 100)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 and codes 0 to 80 give 120000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int a = 188; a >= 129; a--)
            {
                vt.Vol5ToSMBVal.Add(a);
                vt.Vol5.Add(60000 + Math.Abs((a - 188) * (0 - 59000) / (0 - 59)));
            }

            for (int a = 0; a <= 80; a++)
            {
                vt.Vol5ToSMBVal.Add(a);
                vt.Vol5.Add(120000 + Math.Abs((a - 0) * (0 - 80000) / (0 - 80)));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 and codes 128 to 188 give 120000 to 180000: 121
        /// entries, with the base step under code 128 as in Vol2.
        /// </summary>
        private void buildVolTable6()
        {
            for (int a = 60; a >= 1; a--)
            {
                vt.Vol6ToSMBVal.Add(a);
                vt.Vol6.Add(60000 + Math.Abs((a - 60) * (0 - 59000) / (0 - 59)));
            }

            for (int a = 128; a <= 188; a++)
            {
                vt.Vol6ToSMBVal.Add(a);
                vt.Vol6.Add(120000 + Math.Abs((a - 128) * (0 - 60000) / (0 - 60)));
            }
        }

        /// <summary>
        /// Pairs code i with value i * 100 for i from 0 to 990, 991 entries, so code 50 is 5000 and
        /// the top value is 99000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 0 to 990 layout as VolOffset1, for the second offset pair of lists.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout again. Each offset item gets its own pair of lists even though the contents
        /// are identical.
        /// </summary>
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
        /// Creates the lists for one key. Ratio lists are filled only while empty, and
        /// BuildFSBTable is called on every call with no emptiness check. A voltage list is built
        /// only when SystemInfor gives the item a label, so in this class VOL4, REFVOL1 to REFVOL4,
        /// REFVOL6, REFVOL9, REFVOL10 and the six offsets get no list.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)ORGAN_VOLTAGE._GPU:
                    // The Count check stops repeat calls from asking the CPU object again once a
                    // list has entries.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)ORGAN_VOLTAGE._RING:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)ORGAN_VOLTAGE._FSB:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)ORGAN_VOLTAGE._BCLK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    // VOL1 gets its list only when sMB contains "Z3", since only then does
                    // SystemInfor label it. REFVOL5 follows the same rule.
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOL3) != "")
                        buildVolTable3();
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOL4) != "")
                        buildVolTable4();
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOL5) != "")
                        buildVolTable5();
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOL6) != "")
                        buildVolTable6();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL1) != "")
                        buildRefVolTable();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL6) != "")
                        buildRefVolTable6();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL7) != "")
                        buildRefVolTable7();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL8) != "")
                        buildRefVolTable8();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL9:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL9) != "")
                        buildRefVolTable9();
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL10:
                    if (SystemInfor((int)ORGAN_VOLTAGE._REFVOL10) != "")
                        buildRefVolTable10();
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    if (SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)ORGAN_VOLTAGE._FANSTOP_THRE:
                    // Adds fifty strings, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int a = 1; a <= 50; a++)
                    {
                        string tmp = (a * 100) + " rpm";
                        this.csFanThreshold.Add(tmp);
                    }
                    break;
                // Both monitor keys append the same four strings to the one csFanCtl list, so
                // building both leaves eight entries.
                case (int)ORGAN_VOLTAGE._HW_MON2_IC_FANCTL:
                case (int)ORGAN_VOLTAGE._HW_MON3_IC_FANCTL:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000:
        /// 254 entries, 1000 apart, with the base under code 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int a = 254; a >= 129; a--)
            {
                vt.DDRRefToSMBVal.Add(a);
                vt.DDRRef.Add(124000 + Math.Abs((a - 254) * (0 - 125000) / (0 - 125)));
            }

            for (int a = 0; a <= 127; a++)
            {
                vt.DDRRefToSMBVal.Add(a);
                vt.DDRRef.Add(250000 + Math.Abs((a - 0) * (0 - 127000) / (0 - 127)));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the DRAM voltage. Below that midpoint, codes count down to 1
        /// in steps of 500 from 12000; from code 128 upward, values rise from the midpoint to
        /// 123500. Both lists are cleared first, so calling it again replaces them instead of
        /// appending.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // This is a live hardware read of VOL6, which also refreshes m_Vol6. pos comes back as
            // the Vol6 index, or -1.
            getVol((int)ORGAN_VOLTAGE._VOL6, ref pos, true);
            // A DRAM value missing from Vol6 falls back to a midpoint of 60000. A reading of
            // 120000 also gives a midpoint of 60000.
            long lihVAL = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;
            const long lcVoltDiffer = 500L;
            const int minSmbVal = 1;
            long lprefVolt = lihVAL - lcVoltDiffer;
            const int SmbvalOffset = 128;
            long vPostVolt = lihVAL;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();


            // Number of codes below the midpoint. With a midpoint of 60000, lprefVolt is 59500 and
            // (59500 - 12000) / 500 + 1 = 96, so codes 96 down to 1 map to 12000 up to 59500.
            int imaxsmbIndex1 = (int)((lprefVolt - 12000L) / lcVoltDiffer) + 1;
            int iSmbIndex = imaxsmbIndex1;
            for (; iSmbIndex >= minSmbVal; iSmbIndex--)
            {
                // Codes above 127 are stored as 127. That starts once the midpoint reaches 76000,
                // a DRAM reading of 152000 or more, and from then on several entries share code
                // 127.
                vt.DDRRef2ToSMBVal.Add(iSmbIndex > 127 ? 127 : iSmbIndex);
                // The value is 12000 plus the code's distance from the top code times the step.
                // With 96 codes the step is 47500 / 95 = 500, so code 96 is 12000 and code 1 is
                // 59500.
                vt.DDRRef2.Add(12000 + Math.Abs((iSmbIndex - imaxsmbIndex1) * (lprefVolt - 12000) / (minSmbVal - imaxsmbIndex1)));
            }

            // Top code of the upper range. With a midpoint of 60000 it is (123500 - 60000) / 500 +
            // 128 = 255, so codes 128 to 255 give 60000 to 123500.
            int imaxsmbIndex = (int)(((123500L - vPostVolt) / lcVoltDiffer) + SmbvalOffset);
            iSmbIndex = SmbvalOffset;
            for (; iSmbIndex <= imaxsmbIndex; iSmbIndex++)
            {
                // Codes above 254 are stored as 254. In the example, both 123000 and 123500 carry
                // code 254, and IndexOf matches a register reading of 254 to the earlier entry,
                // 123000.
                vt.DDRRef2ToSMBVal.Add(iSmbIndex > 254 ? 254 : iSmbIndex);
                vt.DDRRef2.Add(vPostVolt + Math.Abs((iSmbIndex - SmbvalOffset) * (123500L - vPostVolt) / (imaxsmbIndex - SmbvalOffset)));
            }
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, in
        /// steps of 500. These are the values buildRefVolTable2 yields for a 120000 DRAM reading,
        /// but with no codes clamped, and they go to DDRRef3 and DDRRef3ToSMBVal.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int a = 96; a >= 1; a--)
            {
                vt.DDRRef3ToSMBVal.Add(a);
                vt.DDRRef3.Add(12000 + Math.Abs((a - 96) * (0 - 47500) / (0 - 95)));
            }

            for (int a = 128; a <= 255; a++)
            {
                vt.DDRRef3ToSMBVal.Add(a);
                vt.DDRRef3.Add(60000 + Math.Abs((a - 128) * (0 - 63500) / (0 - 127)));
            }
        }

        /// <summary>
        /// Same codes and values as Vol4: base 100000 under code 0, 141 entries.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int a = 168; a >= 129; a--)
            {
                vt.DDRRef4ToSMBVal.Add(a);
                vt.DDRRef4.Add(60000 + Math.Abs((a - 168) * (0 - 39000) / (0 - 39)));
            }

            for (int a = 0; a <= 100; a++)
            {
                vt.DDRRef4ToSMBVal.Add(a);
                vt.DDRRef4.Add(100000 + Math.Abs((a - 0) * (0 - 100000) / (0 - 100)));
            }
        }

        /// <summary>
        /// Same as buildVolTable1 but into DDRRef5: a leading -1, then 60000 to 155000 in steps of
        /// 500, 192 entries. The exact-equality stop rule applies here too.
        /// </summary>
        private void buildRefVolTable5()
        {
            long i = 60000;
            long lend = 155000;
            long liIncrease = 0;
            int j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                liIncrease = i + 500 * j++;
                vt.DDRRef5.Add(liIncrease);
            } while (!(liIncrease == lend));
        }

        /// <summary>
        /// Same codes and values as Vol4 and DDRRef4, written into DDRRef6.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int a = 168; a >= 129; a--)
            {
                vt.DDRRef6ToSMBVal.Add(a);
                vt.DDRRef6.Add(60000 + Math.Abs((a - 168) * (0 - 39000) / (0 - 39)));
            }

            for (int a = 0; a <= 100; a++)
            {
                vt.DDRRef6ToSMBVal.Add(a);
                vt.DDRRef6.Add(100000 + Math.Abs((a - 0) * (0 - 100000) / (0 - 100)));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000: 141
        /// entries, with the base under code 128.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int a = 40; a >= 1; a--)
            {
                vt.DDRRef7ToSMBVal.Add(a);
                vt.DDRRef7.Add(60000 + Math.Abs((a - 40) * (0 - 39000) / (0 - 39)));
            }

            for (int a = 128; a <= 228; a++)
            {
                vt.DDRRef7ToSMBVal.Add(a);
                vt.DDRRef7.Add(100000 + Math.Abs((a - 128) * (0 - 100000) / (0 - 100)));
            }
        }

        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000, and codes 0 to 95 give 105000 to 200000: 141
        /// entries, with the base under code 0.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int a = 173; a >= 129; a--)
            {
                vt.DDRRef8ToSMBVal.Add(a);
                vt.DDRRef8.Add(60000 + Math.Abs((a - 173) * (0 - 44000) / (0 - 44)));
            }

            for (int a = 0; a <= 95; a++)
            {
                vt.DDRRef8ToSMBVal.Add(a);
                vt.DDRRef8.Add(105000 + Math.Abs((a - 0) * (0 - 95000) / (0 - 95)));
            }
        }

        /// <summary>
        /// Same codes and values as Vol3: base 95000 under code 0, 141 entries.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int a = 163; a >= 129; a--)
            {
                vt.DDRRef9ToSMBVal.Add(a);
                vt.DDRRef9.Add(60000 + Math.Abs((a - 163) * (0 - 34000) / (0 - 34)));
            }

            for (int a = 0; a <= 105; a++)
            {
                vt.DDRRef9ToSMBVal.Add(a);
                vt.DDRRef9.Add(95000 + Math.Abs((a - 0) * (0 - 105000) / (0 - 105)));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000: 91
        /// entries, with the base under code 0.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int a = 138; a >= 129; a--)
            {
                vt.DDRRef10ToSMBVal.Add(a);
                vt.DDRRef10.Add(320000 + Math.Abs((a - 138) * (0 - 9000) / (0 - 9)));
            }

            for (int a = 0; a <= 80; a++)
            {
                vt.DDRRef10ToSMBVal.Add(a);
                vt.DDRRef10.Add(330000 + Math.Abs((a - 0) * (0 - 80000) / (0 - 80)));
            }
        }

        #endregion

        /// <summary>
        /// Writes the setting at list index pos for item Vol. Most items send the stored register
        /// code through ByteWrite, while VOL1 and REFVOL5 send the list value itself to up9506. pos
        /// must be a valid index into that item's list. An item whose SystemInfor label is "" is
        /// not written, though the GPIO call for REFVOL1 to REFVOL3 still runs.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)ORGAN_VOLTAGE._RING:
                    // The ratio at pos goes to setRingMutilper. SystemInfor consults LockMailBox
                    // again on each call.
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._RING) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOL1) != "")
                    {
                        // Vol1 index 0 holds -1, and that value is passed on unchanged.
                        int tmp = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8a, tmp);
                    }
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    // This is the inverse of getVol's mapping: code 128, the base step, is written
                    // as register 0. Example: index 45 writes 0 for 105000, and index 55 writes
                    // 138 for 115000.
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOL2) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, 1,
                            (vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    // The Vol3, Vol4 and Vol5 lists contain no code 128, so the ternary here and
                    // in the next two branches leaves their codes unchanged.
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOL3) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, 2,
                            (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOL4) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, 2,
                            (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOL5) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, 3,
                            (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOL6) != "")
                    {
                        // Reads the current DRAM step from hardware before stepping toward the
                        // target; this also refreshes m_Vol6.
                        int pos1 = 0;
                        getVol((int)ORGAN_VOLTAGE._VOL6, ref pos1, true);
                        if (pos1 < 0)
                            pos1 = pos;
                        // Each register write moves at most 5 table steps, which is 5000 table
                        // units (0.05 once divided by 100000). Example: from index 60 to 72 the
                        // writes are 65, 70 and 72. Because this is a do-while, one write still
                        // happens when the target is already the current step. If the current code
                        // is not in the table, pos1 is -1 and pos is written directly.
                        if (pos >= pos1)
                        {
                            do
                            {
                                pos1 = (pos > (pos1 + 5) ? pos1 + 5 : pos);
                                this.Class_MSISMBService.ByteWrite(0x26, 1,
                                    (vt.Vol6ToSMBVal[pos1] == 128) ? 0 : vt.Vol6ToSMBVal[pos1]);
                            } while (pos != pos1);
                        }
                        else
                        {
                            do
                            {
                                pos1 = (pos < (pos1 - 5) ? pos1 - 5 : pos);
                                this.Class_MSISMBService.ByteWrite(0x26, 1,
                                (vt.Vol6ToSMBVal[pos1] == 128) ? 0 : vt.Vol6ToSMBVal[pos1]);
                            } while (pos != pos1);
                        }
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    // The GPIO output call runs before the SystemInfor check, so it happens even
                    // when the write does not. In this class REFVOL1 to REFVOL3 answer "", so only
                    // the GPIO call takes place.
                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL1) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, 3,
                            (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL2) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, 1,
                            (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL3) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, 2,
                            (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL4) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, 1,
                                (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL5) != "")
                    {
                        // DDRRef5 index 0 holds -1, which is passed on unchanged, as with VOL1.
                        int tmp5 = (int)vt.DDRRef5[pos];
                        up9506.setVccGT(0x8a, tmp5);
                    }
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL6) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, 3,
                                    (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL7) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, 2,
                                (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL8) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, 3,
                                (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL9:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL9) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, 3,
                                (vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL10:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._REFVOL10) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, 1,
                                (vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                    // setVolOffset gets the same selectors that getVol passes to getVolOffset, and
                    // the value is a multiple of 100 taken from the offset list.
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET1) != "")
                        this.setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET2) != "")
                        this.setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET3) != "")
                        this.setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET4) != "")
                        this.setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET5) != "")
                        this.setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    if (this.SystemInfor((int)ORGAN_VOLTAGE._VOLTVOLOFFSET6) != "")
                        this.setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label for each key, and an empty string marks the item as unsupported. getVol
        /// and setVol, and buildTable for voltage lists, test for that before touching a list or
        /// hardware. SYSTEMINFOR keys give fixed vendor strings, sMB or GetSuperIO(), several flags
        /// are "1", and keys not listed return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            switch (info)
            {
                case (int)SYSTEMINFOR._CPU:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR._MB:
                    ret = this.sMB;
                    break;
                case (int)SYSTEMINFOR.CPUS:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.MBS:
                    ret = this.sMB;
                    break;
                case (int)SYSTEMINFOR.SUPIO:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPIOS:
                    ret = GetSuperIO();
                    break;
                case (int)ORGAN_VOLTAGE._RING:
                    // RING gets no label whenever CPU.LockMailBox() returns true, which also stops
                    // getVol and setVol from touching it.
                    ret = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)ORGAN_VOLTAGE._FSB:
                    ret = "CPU Ratio";
                    break;
                case (int)ORGAN_VOLTAGE._DRAMSPD:
                    ret = "1";
                    break;
                case (int)ORGAN_VOLTAGE._DRAMSPDSec:
                    ret = "1";
                    break;
                case (int)ORGAN_VOLTAGE._BCLK:
                    // BCLK, VOL1, REFVOL5 and GPU_NOT_SUPPORT1 are offered only when sMB contains
                    // "Z3".
                    ret = this.sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)ORGAN_VOLTAGE._BCLKSEELP:
                    ret = "1";
                    break;
                case (int)ORGAN_VOLTAGE._BCLKSEELP1:
                    ret = "1";
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    ret = this.sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    ret = "SA voltage";
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    ret = "IO voltage";
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    ret = "PLL OC voltage";
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    ret = "DRAM voltage";
                    break;
                // Matches the value one below _REFVOL1, 22599999, which no member of the nested
                // enum holds.
                case (int)ORGAN_VOLTAGE._REFVOL1 - 1:
                    ret = "DDR VREF";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:// GT voltage
                    ret = this.sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    ret = "PCH voltage";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    ret = "ST PLL voltage";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL9:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL10:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    ret = "";
                    break;
                // HW_ keys label monitor readings. HW_VOLPLL_SOC and HW_VOLPCH have empty labels,
                // so getVol does not read them.
                case (int)ORGAN_VOLTAGE._HW_VOLCPU:
                    ret = "GT voltage";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLSYS:
                    ret = "DRAM voltage";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLCPU_PLL:
                    ret = "CPU IO voltage";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLGPU:
                    ret = "CPU SA voltage";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLDRAM:
                    ret = "PCH voltage";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPLL_SOC:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPCH:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._FANSTOP_THRE:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._FAN1:
                    ret = "CPU fan 1";
                    break;
                case (int)ORGAN_VOLTAGE._FAN2:
                    ret = "PUMP fan 1";
                    break;
                case (int)ORGAN_VOLTAGE._FAN3:
                    ret = "SYS fan 1";
                    break;
                case (int)ORGAN_VOLTAGE._FAN4:
                    ret = "SYS fan 2";
                    break;
                case (int)ORGAN_VOLTAGE._FAN5:
                    ret = "SYS fan 3";
                    break;
                case (int)ORGAN_VOLTAGE._FAN6:
                    ret = "SYS fan 4";
                    break;
                case (int)ORGAN_VOLTAGE._FAN_Q_FAN:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._CPU_VRM_MONITOR:
                    ret = "1";
                    break;
                case (int)ORGAN_VOLTAGE._SET_VCORE:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._GPU_NOT_SUPPORT:
                    ret = "1";
                    break;
                case (int)ORGAN_VOLTAGE._GPU_NOT_SUPPORT1:
                    ret = this.sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)ORGAN_VOLTAGE._CPU_CONTROLLER:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._OC_PANEL01:
                    ret = "CPU";
                    break;
                case (int)ORGAN_VOLTAGE._OC_PANEL02:
                    ret = "System";
                    break;
                case (int)ORGAN_VOLTAGE._OC_PANEL_AP:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE.__CPU:
                    ret = "Intel";
                    break;
                case (int)ORGAN_VOLTAGE.__MB:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE.__SupIO:
                    ret = "Realtek";
                    break;
                case (int)ORGAN_VOLTAGE.__OC_PANEL_AP:
                    ret = "1";
                    break;
                case (int)ORGAN_VOLTAGE.__GPU_NOT_SIT:
                    Byte tmp;
                    // Only the top bit of the byte decides: 0x80 gives "1" and 0x7F gives "".
                    tmp = Convert.ToByte(this.Class_PELRAVELCommService.get_NewBios());
                    ret = (tmp >> 7) == 0x01 ? "1" : "";
                    break;
                case (int)ORGAN_VOLTAGE.__OC_FLG_bit_6:
                    // Only bit 6 counts: 0x41 masks to 0x40, shifts to 1 and gives "1", while 0x3F
                    // gives "".
                    tmp = Convert.ToByte(this.Class_PELRAVELCommService.get_NewFlag());
                    tmp = (Byte)(tmp & 0x40);
                    ret = (tmp >> 6) == 0x01 ? "1" : "";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns display text for the same keys, taken from application resources with
        /// FindResource, which throws when a key is missing. RING, VOL1 and REFVOL5 follow the same
        /// lock and "Z3" rules as SystemInfor, fan names are fixed text, and any other key yields
        /// "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string ret = "";

            switch (info)
            {
                case (int)ORGAN_VOLTAGE._RING:
                    ret = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)ORGAN_VOLTAGE._VOL1:
                    ret = this.sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)ORGAN_VOLTAGE._VOL2:
                    ret = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)ORGAN_VOLTAGE._VOL3:
                    ret = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)ORGAN_VOLTAGE._VOL4:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOL5:
                    ret = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)ORGAN_VOLTAGE._VOL6:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL1:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL2:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL3:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL4:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL5:
                    ret = this.sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL6:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL7:
                    ret = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL8:
                    ret = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL9:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._REFVOL10:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET1:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET2:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET3:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET4:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET5:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._VOLTVOLOFFSET6:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLCPU:
                    ret = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLSYS:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLCPU_PLL:
                    ret = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLGPU:
                    ret = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLDRAM:
                    ret = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPLL_SOC:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._HW_VOLPCH:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._FANSTOP_THRE:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._FAN1:
                    ret = "CPU fan 1";
                    break;
                case (int)ORGAN_VOLTAGE._FAN2:
                    ret = "PUMP fan 1";
                    break;
                case (int)ORGAN_VOLTAGE._FAN3:
                    ret = "SYS fan 1";
                    break;
                case (int)ORGAN_VOLTAGE._FAN4:
                    ret = "SYS fan 2";
                    break;
                case (int)ORGAN_VOLTAGE._FAN5:
                    ret = "SYS fan 3";
                    break;
                case (int)ORGAN_VOLTAGE._FAN6:
                    ret = "SYS fan 4";
                    break;
                case (int)ORGAN_VOLTAGE._FAN_Q_FAN:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._OC_PANEL01:
                    ret = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)ORGAN_VOLTAGE._OC_PANEL02:
                    ret = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)ORGAN_VOLTAGE._OC_PANEL_AP:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._FSB:
                    ret = "";
                    break;
                case (int)ORGAN_VOLTAGE._BCLK:
                    ret = "";
                    break;
                // These keys have no display text and return the initial "".
                case (int)ORGAN_VOLTAGE._DRAMSPD:
                    break;
                case (int)ORGAN_VOLTAGE._DRAMSPDSec:
                    break;
                case (int)ORGAN_VOLTAGE._BCLKSEELP:
                    break;
                case (int)ORGAN_VOLTAGE._BCLKSEELP1:
                    break;
                case (int)ORGAN_VOLTAGE._SET_VCORE:
                    break;
                case (int)ORGAN_VOLTAGE._GPU:
                    break;
                case (int)ORGAN_VOLTAGE._GPU_NOT_SUPPORT:
                    break;
                case (int)ORGAN_VOLTAGE._GPU_NOT_SUPPORT1:
                    break;
                case (int)ORGAN_VOLTAGE._CPU_CONTROLLER:
                    break;
                case (int)ORGAN_VOLTAGE._FAN1_CTL_LINK:
                    break;
                case (int)ORGAN_VOLTAGE._CPU_VRM_MONITOR:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Register device and port pairs for each item. They match the literal numbers passed to
        /// ByteRead and ByteWrite in getVol and setVol, and to up9506 for VOL1 and REFVOL5. Several
        /// members share a value; for example, VOL6 and REFVOL10 are both 0x26 with port 1.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0XD2,
            VOL1_SLV = 0X8A,
            VOL1_PORT = 0XFF,
            VOL2_SLV = 0X20,
            VOL2_PORT = 0X01,
            VOL3_SLV = 0X20,
            VOL3_PORT = 0X02,
            VOL4_SLV = 0X2A,
            VOL4_PORT = 0X02,
            VOL5_SLV = 0X26,
            VOL5_PORT = 0X03,
            VOL6_SLV = 0X26,
            VOL6_PORT = 0X01,
            REFVOL1_SLV = 0X28,
            REFVOL1_PORT = 0X03,
            REFVOL2_SLV = 0X28,
            REFVOL2_PORT = 0X01,
            REFVOL3_SLV = 0X28,
            REFVOL3_PORT = 0X02,
            REFVOL4_SLV = 0X2A,
            REFVOL4_PORT = 0X01,
            REFVOL5_SLV = 0X8A,
            REFVOL5_PORT = 0XFF,
            REFVOL6_SLV = 0X2A,
            REFVOL6_PORT = 0X03,
            REFVOL7_SLV = 0X26,
            REFVOL7_PORT = 0X02,
            REFVOL8_SLV = 0X20,
            REFVOL8_PORT = 0X03,
            REFVOL9_SLV = 0X2A,
            REFVOL9_PORT = 0X03,
            REFVOL10_SLV = 0X26,
            REFVOL10_PORT = 0X01,
            HW_MONITOR2 = 0X5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Limits in the same 1/100000 units as the value lists, so Vol2_Upper 121000 reads as
        /// 1.21. FSB limits are compared with FSB entries directly.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
            Vol6_Upper = 146000,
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
        /// <summary>
        /// Integer keys for every switch in this class. Members count up by one from 22500000 to
        /// 22500060 at _FAN1_CTL_LINK.
        /// </summary>
        public enum ORGAN_VOLTAGE
        {
            _VOL1 = 22500000,
            _GPU,
            _RING,
            _FSB,
            _BCLK,
            _VOL2,
            _VOL3,
            _VOL4,
            _VOL5,
            _VOL6,
            _REFVOL2,
            _REFVOL3,
            _REFVOL4,
            _REFVOL5,
            _REFVOL6,
            _REFVOL7,
            _REFVOL8,
            _REFVOL9,
            _REFVOL10,
            _VOLTVOLOFFSET1,
            _VOLTVOLOFFSET2,
            _VOLTVOLOFFSET3,
            _VOLTVOLOFFSET4,
            _VOLTVOLOFFSET5,
            _VOLTVOLOFFSET6,
            _FANSTOP_THRE,
            _HW_MON2_IC_FANCTL,
            _HW_MON3_IC_FANCTL,
            _DRAMSPD,
            _DRAMSPDSec,
            _BCLKSEELP,
            _BCLKSEELP1,
            _HW_VOLCPU,
            _HW_VOLSYS,
            _HW_VOLCPU_PLL,
            _HW_VOLGPU,
            _HW_VOLDRAM,
            _HW_VOLPLL_SOC,
            _HW_VOLPCH,
            _FAN1,
            _FAN2,
            _FAN3,
            _FAN4,
            _FAN5,
            _FAN6,
            _FAN_Q_FAN,
            _CPU_VRM_MONITOR,
            _SET_VCORE,
            _GPU_NOT_SUPPORT,
            _GPU_NOT_SUPPORT1,
            _CPU_CONTROLLER,
            _OC_PANEL01,
            _OC_PANEL02,
            _OC_PANEL_AP,
            __CPU,
            __MB,
            __SupIO,
            __OC_PANEL_AP,
            __GPU_NOT_SIT,
            __OC_FLG_bit_6,
            _FAN1_CTL_LINK,
            /// <summary>
            /// Its explicit value sets it apart from the sequence above. It also keeps 22599999,
            /// the key SystemInfor uses for "DDR VREF", clear of every member.
            /// </summary>
            _REFVOL1 = 22600000
        }
    }
}
