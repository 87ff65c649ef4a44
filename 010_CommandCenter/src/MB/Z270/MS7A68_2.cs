/*
 * Describes one mainboard model to the rest of the program. It builds lookup tables that map list
 * positions to voltages, ratios and register codes, reads current settings from hardware, writes
 * new ones, and supplies labels, defaults and warning limits. The constructor fills the tables
 * through buildTable, and most voltage tables are filled only when SystemInfor returns a non-empty
 * label for their id. getVol and setVol then translate between a list position and one of four
 * things: a code byte at a slave/register pair (ByteRead/ByteWrite), a value handed to the up9506
 * object, a voltage offset, or an hw_GetnVolt reading. getVolDefault, IsWarningLevel and
 * getWarningLevel work purely on positions in the same vt tables, so every position a caller
 * passes must come from a table built here.
 */
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Declares no fields of its own. Every table lives in the inherited vt object and every cached
    /// reading in the inherited m_* fields, so getVol, setVol and the warning methods agree only
    /// while they index the same vt list for a given id.
    /// </summary>
    internal class MS7A68_2 : Mainboard
    {
        /// <summary>
        /// Slave/register pairs for the code-byte reads and writes. getVol and setVol pass the same
        /// numbers as literals; for example VOL2_SLV/VOL2_PORT = 32/1 is the ByteRead(32, 1) of
        /// getVol id 7 and the ByteWrite(32, 1, …) of setVol id 7.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            /// <summary>
            /// VOL1 and REFVOL5 share 138/255. The 138 is the first argument of the up9506 calls
            /// for ids 6 and 21, which go through that object instead of ByteRead/ByteWrite.
            /// </summary>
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
            /// <summary>
            /// REFVOL6 and REFVOL9 both name 42/3, and VOL6 and REFVOL10 both name 38/1, so the
            /// matching getVol/setVol ids read and write the same register, each through its own
            /// table.
            /// </summary>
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
            HW_MONITOR3 = 90
        }

        /// <summary>
        /// Warning limits per item. IsWarningLevel flags a table entry at or above the upper value,
        /// and getWarningLevel finds the entry nearest to it; both use these numbers as literals.
        /// FSB is the only item whose lower bound is checked.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB is checked on both sides: an entry above 103 or below 97 is a warning, so 97 and
            /// 103 themselves still count as normal.
            /// </summary>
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
            /// <summary>
            /// Offset tables start at 0 and rise by 100, so 5000 is position 50, 10000 is position
            /// 100 and 20000 is position 200.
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
            VolOffset6_Lower = 0
        }

        /// <summary>
        /// Creates the up9506 object over the same service used for byte access, then builds each
        /// table id from 0 to 31. This must finish before any getVol or setVol call, since those
        /// index the tables it fills.
        /// </summary>
        public MS7A68_2()
        {
            this.up9506 = new uP9506(Class_MSISMBService);
            int fromIndex = 0;
            int toIndex = 32;
            // Parallel.For treats toIndex as exclusive, so i runs from 0 to 31. Iterations may run
            // at the same time and in any order; each id appends only to its own lists.
            Parallel.For(fromIndex, toIndex, delegate(int i)
            {
                // The id is cast to Mainboard.SYSTEMINFOR only so the log shows its enum name.
                // buildTable still switches on the plain int.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (Mainboard.SYSTEMINFOR)i), false);
                this.buildTable(i);
            });
        }

        /// <summary>
        /// Returns the current setting for item Vol as value/100000 and reports its table position
        /// through pos1. When bHWAction is true and SystemInfor labels the item, the hardware is
        /// read, matched to a table entry and cached in the matching m_* field. Otherwise the
        /// cached value is returned and pos1 stays 0. Example: a cached m_Vol2 of 105000 returns
        /// 1.05. Ids not in the switch return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0f;
            // pos1 is cleared first, so a skipped hardware read, an unsupported item or an unknown
            // id all report position 0 rather than whatever the caller passed in.
            pos1 = 0;
            byte smbValue = 0;
            List<string> biosValues = new List<string>();
            string s = "";
            bool biosFound = false;
            switch (Vol)
            {
                // The ring ratio is a ratio, not a voltage. The caller gets its position in
                // RingRatio in pos1 and also, divided by 100000, as the return value.
                case 3:
                    if (bHWAction && this.SystemInfor(3, 0) != "")
                    {
                        // A non-blank Ring entry under VOL in the INI file takes priority. GetBIOS
                        // is asked only when that entry is blank or whitespace.
                        s = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(s))
                        {
                            // GetBIOS reports through biosFound whether the item exists. If it is
                            // missing, or if StringToInt throws on the returned string, the ratio
                            // becomes -1 and is then looked up like any other value.
                            s = Class_MSIBIOSDataService.GetBIOS(ref biosValues, "Ring Ratio", ref biosFound);
                            if (biosFound)
                            {
                                try
                                {
                                    result = (float)Class_LogMessage.StringToInt(s);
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
                            // The INI path converts with Convert.ToInt16 outside the try block, so
                            // a non-numeric INI value throws FormatException out of getVol instead
                            // of becoming -1.
                            result = (float)System.Convert.ToInt16(s);
                        }
                        // IndexOf gives -1 when the ratio is not in RingRatio, and that -1 reaches
                        // both pos1 and the return value.
                        pos1 = this.vt.RingRatio.IndexOf(result);
                    }
                    // This line also runs when no hardware read happened; pos1 is then still 0 and
                    // the method returns 0.
                    result = (float)pos1;
                    break;
                case 6:
                    if (bHWAction && this.SystemInfor(6, 0) != "")
                    {
                        // Core voltage comes from the up9506 object rather than a code byte, so it
                        // is snapped to the Vol1 table afterwards instead of being looked up by
                        // code.
                        this.m_Vol1 = this.up9506.getVCoreVoltage(138);
                        // Orders Vol1 by GetVoltageDiscount against the reading and takes the
                        // first entry's position. The entry comes from the list itself and fits in
                        // an int, so IndexOf finds it. First throws InvalidOperationException if
                        // Vol1 is empty, which is the case when buildTable skipped it.
                        pos1 = this.vt.Vol1.IndexOf((long)((int)this.vt.Vol1.OrderBy(new Func<long, int>(p => GetVoltageDiscount(this.m_Vol1, p))).First<long>()));
                        // Replacing the raw reading with the table entry keeps m_Vol1 equal to a
                        // value that setVol can write back.
                        if (pos1 >= 0 && pos1 < this.vt.Vol1.Count)
                        {
                            this.m_Vol1 = this.vt.Vol1[pos1];
                        }
                    }
                    result = (float)this.m_Vol1;
                    break;
                case 7:
                    if (bHWAction && this.SystemInfor(7, 0) != "")
                    {
                        // Reads the code byte at slave 32, register 1, the VOL2 pair in
                        // DEVICE_SLAVE_ADDRESS.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(32, 1));
                        // Vol2ToSMBVal holds 128 for 105000 but has no 0, and setVol writes code
                        // 128 as 0. A 0 read back is therefore turned into 128 before the lookup;
                        // without this step the default setting would not be found.
                        if (smbValue == 0)
                        {
                            smbValue = 128;
                        }
                        // A position in the code table is the same position in Vol2, because
                        // buildVolTable2 appends to both lists in step. A code that is not in the
                        // table leaves pos1 at -1 and m_Vol2 unchanged.
                        pos1 = this.vt.Vol2ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.Vol2.Count<long>())
                        {
                            this.m_Vol2 = this.vt.Vol2[pos1];
                        }
                    }
                    result = (float)this.m_Vol2;
                    break;
                case 8:
                    if (bHWAction && this.SystemInfor(8, 0) != "")
                    {
                        // Here the mapping runs the other way: Vol3ToSMBVal holds 0 (for 95000)
                        // and has no 128, so a 128 read becomes 0. Ids 8, 9, 10, 17, 20, 22, 24,
                        // 25 and 26 map 128 to 0; ids 7, 11, 18, 19 and 23 map 0 to 128.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol3ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count<long>())
                        {
                            this.m_Vol3 = this.vt.Vol3[pos1];
                        }
                    }
                    result = (float)this.m_Vol3;
                    break;
                case 9:
                    if (bHWAction && this.SystemInfor(9, 0) != "")
                    {
                        // Same pattern as id 8, on slave 42, register 2. Code 0 sits at position
                        // 40 in Vol4, value 100000.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(42, 2));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.Vol4.Count<long>())
                        {
                            this.m_Vol4 = this.vt.Vol4[pos1];
                        }
                    }
                    result = (float)this.m_Vol4;
                    break;
                case 10:
                    if (bHWAction && this.SystemInfor(10, 0) != "")
                    {
                        // Slave 38, register 3. Code 0 sits at position 60 in Vol5ToSMBVal, value
                        // 120000.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count<long>())
                        {
                            this.m_Vol5 = this.vt.Vol5[pos1];
                        }
                    }
                    result = (float)this.m_Vol5;
                    break;
                case 11:
                    if (bHWAction && this.SystemInfor(11, 0) != "")
                    {
                        // DRAM voltage register. A read of 0 becomes 128, which is position 60
                        // (120000) in Vol6. This read also feeds buildRefVolTable2 and the
                        // stepwise write in setVol id 11.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                        if (smbValue == 0)
                        {
                            smbValue = 128;
                        }
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.Vol6.Count<long>())
                        {
                            this.m_Vol6 = this.vt.Vol6[pos1];
                        }
                    }
                    result = (float)this.m_Vol6;
                    break;
                case 17:
                    if (bHWAction && this.SystemInfor(17, 0) != "")
                    {
                        // Slave 40, register 3, resolved through the DDRRef tables. Code 0 is
                        // position 126 there, value 250000.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                        {
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                        }
                    }
                    result = (float)this.m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && this.SystemInfor(18, 0) != "")
                    {
                        // Looks the code up in DDRRef2. buildRefVolTable2 rebuilds that table from
                        // the DRAM voltage, so the same byte can map to a different value after
                        // the DRAM setting changes.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                        if (smbValue == 0)
                        {
                            smbValue = 128;
                        }
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count<long>())
                        {
                            this.m_RefVol2 = this.vt.DDRRef2[pos1];
                        }
                    }
                    result = (float)this.m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && this.SystemInfor(19, 0) != "")
                    {
                        // Reads register 2 of slave 40 but resolves it through the same DDRRef2
                        // tables as id 18, so ids 18 and 19 share one table here and in
                        // IsWarningLevel and getVolDefault.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                        if (smbValue == 0)
                        {
                            smbValue = 128;
                        }
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count<long>())
                        {
                            this.m_RefVol3 = this.vt.DDRRef2[pos1];
                        }
                    }
                    result = (float)this.m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && this.SystemInfor(20, 0) != "")
                    {
                        // Slave 42, register 1, resolved through DDRRef4, which has the same
                        // layout as Vol4.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef4ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef4.Count<long>())
                        {
                            this.m_RefVol4 = this.vt.DDRRef4[pos1];
                        }
                    }
                    result = (float)this.m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && this.SystemInfor(21, 0) != "")
                    {
                        // As with id 6, a reading from the up9506 object is snapped to the DDRRef5
                        // entry ranked first by GetVoltageDiscount. First throws if DDRRef5 is
                        // empty.
                        this.m_RefVol5 = this.up9506.getGPUVoltage(138);
                        pos1 = this.vt.DDRRef5.IndexOf((long)((int)this.vt.DDRRef5.OrderBy(new Func<long, int>(p => GetVoltageDiscount(this.m_RefVol5, p))).First<long>()));
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef5.Count)
                        {
                            this.m_RefVol5 = this.vt.DDRRef5[pos1];
                        }
                    }
                    result = (float)this.m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && this.SystemInfor(22, 0) != "")
                    {
                        // Slave 42, register 3: the same pair that id 25 reads, each resolved
                        // through its own table.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef6ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef6.Count<long>())
                        {
                            this.m_RefVol6 = this.vt.DDRRef6[pos1];
                        }
                    }
                    result = (float)this.m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && this.SystemInfor(23, 0) != "")
                    {
                        // Slave 38, register 2. DDRRef7 holds 128 (100000) and has no 0, so a 0
                        // read becomes 128.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                        if (smbValue == 0)
                        {
                            smbValue = 128;
                        }
                        pos1 = this.vt.DDRRef7ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef7.Count<long>())
                        {
                            this.m_RefVol7 = this.vt.DDRRef7[pos1];
                        }
                    }
                    result = (float)this.m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && this.SystemInfor(24, 0) != "")
                    {
                        // Slave 32, register 3, resolved through DDRRef8, where code 0 is position
                        // 40.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef8ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef8.Count<long>())
                        {
                            this.m_RefVol8 = this.vt.DDRRef8[pos1];
                        }
                    }
                    result = (float)this.m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && this.SystemInfor(25, 0) != "")
                    {
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef9ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef9.Count<long>())
                        {
                            this.m_RefVol9 = this.vt.DDRRef9[pos1];
                        }
                    }
                    result = (float)this.m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && this.SystemInfor(26, 0) != "")
                    {
                        // Slave 38, register 1, the DRAM register of id 11, but with the 128-to-0
                        // mapping and the DDRRef10 tables.
                        smbValue = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                        if (smbValue == 128)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef10ToSMBVal.IndexOf(smbValue);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef10.Count<long>())
                        {
                            this.m_RefVol10 = this.vt.DDRRef10[pos1];
                        }
                    }
                    result = (float)this.m_RefVol10;
                    break;
                case 27:
                    if (bHWAction && this.SystemInfor(27, 0) != "")
                    {
                        // Offsets come from getVolOffset rather than a code byte and are looked up
                        // by value in VolOffset1. An offset that is not a multiple of 100, or lies
                        // outside 0 to 99000, gives pos1 = -1 while m_VolOffset1 keeps the raw
                        // value.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((long)this.m_VolOffset1);
                    }
                    result = (float)this.m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && this.SystemInfor(28, 0) != "")
                    {
                        // The channel numbers do not follow id order: id 28 uses channel 2 and id
                        // 29 uses channel 1. setVol uses the same pairing, so both methods must
                        // change together.
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((long)this.m_VolOffset2);
                    }
                    result = (float)this.m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && this.SystemInfor(29, 0) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((long)this.m_VolOffset3);
                    }
                    result = (float)this.m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && this.SystemInfor(30, 0) != "")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((long)this.m_VolOffset4);
                    }
                    result = (float)this.m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && this.SystemInfor(31, 0) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((long)this.m_VolOffset5);
                    }
                    result = (float)this.m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && this.SystemInfor(32, 0) != "")
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((long)this.m_VolOffset6);
                    }
                    result = (float)this.m_VolOffset6;
                    break;
                case 42:
                    if (bHWAction && this.SystemInfor(42, 0) != "")
                    {
                        // A single hw_GetnVolt reading with no retry. The return multiplies by 100
                        // and then divides by 100000, so a reading of 1.2 returns 0.0012.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    result = this.m_HWVol1 * 100f;
                    break;
                case 43:
                    if (bHWAction && this.SystemInfor(43, 0) != "")
                    {
                        int retries = 0;
                        // The read repeats while the reading is zero or negative, up to seven
                        // reads in all (retries 0..6). The last reading is kept even if it is still
                        // not positive.
                        do
                        {
                            // The reading is doubled before it is cached. For example, raw 0.6
                            // becomes 1.2 in m_HWVol2, and 120 / 100000 = 0.0012 is returned.
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol2 <= 0f);
                    }
                    result = this.m_HWVol2 * 100f;
                    break;
                case 44:
                    if (bHWAction && this.SystemInfor(44, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            // Same seven-read retry as id 43, without doubling. Ids 47 and 48 read
                            // the same channel as this one.
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol3 <= 0f);
                    }
                    result = this.m_HWVol3 * 100f;
                    break;
                case 45:
                    if (bHWAction && this.SystemInfor(45, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            // Ids 45 and 46 use the same retry on their own channels. A reading
                            // that is still zero or negative after seven tries is cached and
                            // returned as it is.
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol4 <= 0f);
                    }
                    result = this.m_HWVol4 * 100f;
                    break;
                case 46:
                    if (bHWAction && this.SystemInfor(46, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol5 <= 0f);
                    }
                    result = this.m_HWVol5 * 100f;
                    break;
                case 47:
                    if (bHWAction && this.SystemInfor(47, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol6 <= 0f);
                    }
                    result = this.m_HWVol6 * 100f;
                    break;
                case 48:
                    if (bHWAction && this.SystemInfor(48, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol7 <= 0f);
                    }
                    result = this.m_HWVol7 * 100f;
                    break;
            }
            // Every branch ends here, so all cached values are scaled down by 100000: a table
            // value of 120000 becomes 1.2. The ring and hw_GetnVolt branches go through the same
            // division.
            return result / 100000f;
        }

        /// <summary>
        /// Returns the table position of the default setting for item Vol as a double, or -1 for
        /// ids not handled. Positions are found by searching the tables, so they follow a changed
        /// table layout. They come out as -1 when the table was not built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1.0;
            switch (Vol)
            {
                case 3:
                    result = 0.0;
                    break;
                case 4:
                    {
                        int maxRatio = 0;
                        int minRatio = 0;
                        // The default CPU ratio is the highest non-turbo ratio the CPU reports,
                        // expressed as its position in Multiplier; the result is -1 if that ratio
                        // is not listed.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                        result = (double)this.vt.Multiplier.IndexOf((float)maxRatio);
                        break;
                    }
                case 0:
                    // SystemInfor(1) returns "1", so this branch always runs. The GPU ratio is
                    // read with readMemory at a fixed address and located in GPURatio.
                    if (this.SystemInfor(1, 0) != "")
                    {
                        int gpuRatio = Class_PELRAVELCommService.readMemory(4275132824u);
                        result = System.Convert.ToDouble(this.vt.GPURatio.IndexOf(gpuRatio));
                    }
                    break;
                case 6:
                    {
                        // The default target is 120000. Vol1 is built with -1 first, so the check
                        // switches the target to -1 and the default position becomes 0, the -1
                        // entry.
                        long value = 120000L;
                        if (this.vt.Vol1[0] < 0L)
                        {
                            value = -1L;
                        }
                        result = (double)this.vt.Vol1.IndexOf(value);
                        break;
                    }
                case 7:
                    // Code 128 is position 45 in Vol2ToSMBVal, value 105000, the first entry of
                    // the upper run.
                    result = (double)this.vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 8:
                    // Code 0 is position 35 in Vol3ToSMBVal, value 95000. The ids below use the
                    // same search, each with its own split point between the two code runs.
                    result = (double)this.vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    result = (double)this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    result = (double)this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // Code 128 is position 60 in Vol6ToSMBVal, value 120000.
                    result = (double)this.vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case 17:
                    result = (double)this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Ids 18 and 19 share DDRRef2. With DRAM at 120000 the table is rebuilt around
                    // 60000, and code 128 sits at position 96, right after the 96 lower entries.
                    result = (double)this.vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 20:
                    result = (double)this.vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    {
                        // Same as id 6: DDRRef5 starts with -1, so the 100000 target is replaced
                        // by -1 and the default position is 0.
                        long defaultVoltage = 100000L;
                        if (this.vt.DDRRef5[0] < 0L)
                        {
                            defaultVoltage = -1L;
                        }
                        result = (double)this.vt.DDRRef5.IndexOf(defaultVoltage);
                        break;
                    }
                case 22:
                    result = (double)this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    result = (double)this.vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24:
                    result = (double)this.vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    result = (double)this.vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    // Code 0 is position 10 in DDRRef10, value 330000.
                    result = (double)this.vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // Every offset id takes its default from VolOffset2. Code 0 is position 0
                    // there, so the result is 0 when that table is built and -1 when it is empty.
                    result = (double)this.vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reports whether the entry at pos in Vtype's table reaches that item's warning limit. pos
        /// indexes the list directly, so a position outside the table throws; an unknown Vtype
        /// gives false. Example: Vol1 position 153 holds 60000 + 152 × 500 = 136000, which meets
        /// the 136000 limit.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5:
                    // FSB holds floats. 97 and 103 are still normal; anything strictly outside
                    // that range is flagged.
                    if (this.vt.FSB[pos] > 103f || this.vt.FSB[pos] < 97f)
                    {
                        result = true;
                    }
                    break;
                case 6:
                    if (this.vt.Vol1[pos] >= 136000L)
                    {
                        result = true;
                    }
                    break;
                case 7:
                    if (this.vt.Vol2[pos] >= 121000L)
                    {
                        result = true;
                    }
                    break;
                case 8:
                    if (this.vt.Vol3[pos] >= 116000L)
                    {
                        result = true;
                    }
                    break;
                case 9:
                    if (this.vt.Vol4[pos] >= 131000L)
                    {
                        result = true;
                    }
                    break;
                case 10:
                    if (this.vt.Vol5[pos] >= 131000L)
                    {
                        result = true;
                    }
                    break;
                case 11:
                    if (this.vt.Vol6[pos] >= 141000L)
                    {
                        result = true;
                    }
                    break;
                case 17:
                    if (this.vt.DDRRef[pos] >= 281000L)
                    {
                        result = true;
                    }
                    break;
                case 18:
                case 19:
                    // Ids 18 and 19 both test DDRRef2, the table rebuilt from the DRAM voltage, so
                    // the flagged positions shift with that voltage.
                    if (this.vt.DDRRef2[pos] >= 81000L)
                    {
                        result = true;
                    }
                    break;
                case 20:
                    if (this.vt.DDRRef4[pos] >= 131000L)
                    {
                        result = true;
                    }
                    break;
                case 21:
                    if (this.vt.DDRRef5[pos] >= 136000L)
                    {
                        result = true;
                    }
                    break;
                case 22:
                    if (this.vt.DDRRef6[pos] >= 131000L)
                    {
                        result = true;
                    }
                    break;
                case 23:
                    if (this.vt.DDRRef7[pos] >= 121000L)
                    {
                        result = true;
                    }
                    break;
                case 24:
                    if (this.vt.DDRRef8[pos] >= 131000L)
                    {
                        result = true;
                    }
                    break;
                case 27:
                case 28:
                    // Ids 27 and 28 test VolOffset2, and ids 30 to 32 test VolOffset4. Both tables
                    // hold 0, 100, … 99000, so position 50 (5000) and position 200 (20000) are the
                    // first positions flagged.
                    if (this.vt.VolOffset2[pos] >= 5000L)
                    {
                        result = true;
                    }
                    break;
                case 29:
                    if (this.vt.VolOffset3[pos] >= 10000L)
                    {
                        result = true;
                    }
                    break;
                case 30:
                case 31:
                case 32:
                    if (this.vt.VolOffset4[pos] >= 20000L)
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets maxIndex to the position of the entry nearest the item's warning limit and minIndex
        /// to 0, giving the caller a range of positions. Ids not in the switch leave both refs as
        /// passed in. Each lookup sorts the whole table with OrderBy and takes First, which throws
        /// when the table is empty.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // The FSB bounds are found by exact float match. If 97 or 103 is missing, the
                    // range opens to the first or last position instead.
                    minIndex = ((this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0);
                    maxIndex = ((this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1));
                    break;
                case 6:
                    {
                        string nearestText = this.vt.Vol1.OrderBy(new Func<long, int>(p => GetVoltageDiscount(136000L, p))).First<long>().ToString();
                        int nearest = (int)System.Convert.ToDouble(nearestText);
                        if (this.vt.Vol1.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol1.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 7:
                    {
                        // The entry is cast to int, and IndexOf widens it back to long. Every
                        // entry fits in an int, so the original position is found; for example,
                        // 121000, if chosen, is position 61.
                        int nearest = (int)this.vt.Vol2.OrderBy(new Func<long, int>(p => GetVoltageDiscount(121000L, p))).First<long>();
                        if (this.vt.Vol2.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol2.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 8:
                    {
                        int nearest = (int)this.vt.Vol3.OrderBy(new Func<long, int>(p => GetVoltageDiscount(116000L, p))).First<long>();
                        if (this.vt.Vol3.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol3.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 9:
                    {
                        int nearest = (int)this.vt.Vol4.OrderBy(new Func<long, int>(p => GetVoltageDiscount(131000L, p))).First<long>();
                        if (this.vt.Vol4.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol4.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 10:
                    {
                        int nearest = (int)this.vt.Vol5.OrderBy(new Func<long, int>(p => GetVoltageDiscount(131000L, p))).First<long>();
                        if (this.vt.Vol5.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol5.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 11:
                    {
                        int nearest = (int)this.vt.Vol6.OrderBy(new Func<long, int>(p => GetVoltageDiscount(141000L, p))).First<long>();
                        if (this.vt.Vol6.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol6.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 17:
                    {
                        int nearest = (int)this.vt.DDRRef.OrderBy(new Func<long, int>(p => GetVoltageDiscount(281000L, p))).First<long>();
                        if (this.vt.DDRRef.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 18:
                case 19:
                    {
                        int nearest = (int)this.vt.DDRRef2.OrderBy(new Func<long, int>(p => GetVoltageDiscount(81000L, p))).First<long>();
                        if (this.vt.DDRRef2.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef2.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 20:
                    {
                        int nearest = (int)this.vt.DDRRef4.OrderBy(new Func<long, int>(p => GetVoltageDiscount(131000L, p))).First<long>();
                        if (this.vt.DDRRef4.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef4.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 21:
                    {
                        int nearest = (int)this.vt.DDRRef5.OrderBy(new Func<long, int>(p => GetVoltageDiscount(136000L, p))).First<long>();
                        if (this.vt.DDRRef5.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef5.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 22:
                    {
                        int nearest = (int)this.vt.DDRRef6.OrderBy(new Func<long, int>(p => GetVoltageDiscount(131000L, p))).First<long>();
                        if (this.vt.DDRRef6.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef6.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 23:
                    {
                        int nearest = (int)this.vt.DDRRef7.OrderBy(new Func<long, int>(p => GetVoltageDiscount(121000L, p))).First<long>();
                        if (this.vt.DDRRef7.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef7.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 24:
                    {
                        int nearest = (int)this.vt.DDRRef8.OrderBy(new Func<long, int>(p => GetVoltageDiscount(131000L, p))).First<long>();
                        if (this.vt.DDRRef8.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef8.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 27:
                case 28:
                    {
                        // Ids 27 and 28 measure against VolOffset1, while IsWarningLevel uses
                        // VolOffset2 for them. Both tables hold the same values, so 5000 is
                        // position 50 either way.
                        int nearest = (int)this.vt.VolOffset1.OrderBy(new Func<long, int>(p => GetVoltageDiscount(5000L, p))).First<long>();
                        if (this.vt.VolOffset1.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.VolOffset1.IndexOf(nearest);
                        }
                        else
                        {
                            // For the offset tables a missing entry opens the range to the last
                            // position, whereas the voltage cases fall back to 0.
                            maxIndex = this.vt.VolOffset1.Count - 1;
                        }
                        minIndex = 0;
                        break;
                    }
                case 29:
                    {
                        int nearest = (int)this.vt.VolOffset3.OrderBy(new Func<long, int>(p => GetVoltageDiscount(10000L, p))).First<long>();
                        if (this.vt.VolOffset3.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.VolOffset3.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = this.vt.VolOffset3.Count - 1;
                        }
                        minIndex = 0;
                        break;
                    }
                case 30:
                case 31:
                case 32:
                    {
                        int nearest = (int)this.vt.VolOffset4.OrderBy(new Func<long, int>(p => GetVoltageDiscount(20000L, p))).First<long>();
                        if (this.vt.VolOffset4.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.VolOffset4.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = this.vt.VolOffset4.Count - 1;
                        }
                        minIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills Vol1 with a -1 entry followed by 60000 to 152000 in steps of 500, 1 + 185 = 186
        /// entries in all, so position k ≥ 1 holds 60000 + 500 × (k − 1). There is no code table;
        /// setVol passes the value itself to the up9506 object.
        /// </summary>
        private void buildVolTable1()
        {
            long value = 60000L;
            long endValue = 152000L;
            long entry = 0L;
            int stepIndex = 0;
            // The leading -1 is what makes getVolDefault choose position 0 for this item.
            this.vt.Vol1.Add(-1L);
            do
            {
                // The do-while stops only when entry equals endValue exactly, so endValue must be
                // 60000 plus a multiple of 500, or the loop never ends.
                entry = value + 500L * stepIndex;
                this.vt.Vol1.Add(entry);
                stepIndex++;
            }
            while (entry != endValue);
        }

        /// <summary>
        /// Fills Vol2ToSMBVal and Vol2 side by side, so a position in one matches the other. Codes
        /// 45 down to 1 give 60000 to 104000 in steps of 1000, then codes 128 to 223 give 105000 to
        /// 200000: 45 + 96 = 141 entries in rising order.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 45;
            while (i >= 1)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                // (i − 45) × 44000 / −44 is exactly (45 − i) × 1000, because 44000 is a multiple
                // of 44; for example, code 40 gives 60000 + 5000 = 65000.
                this.vt.Vol2.Add(60000L + (long)Math.Abs((i - 45) * 44000 / -44));
                i--;
            }
            i = 128;
            while (i <= 223)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                // Code 128 starts the upper run at 105000 and each code adds 1000, so code 223
                // gives 200000.
                this.vt.Vol2.Add(105000L + (long)Math.Abs((i - 128) * 95000 / 95));
                i++;
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000, 35
        /// + 106 = 141 entries. Code 0 is the 95000 entry, which is why getVol maps a read of 128
        /// to 0 for this item.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            while (i >= 129)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(60000L + (long)Math.Abs((i - 163) * 34000 / -34));
                i--;
            }
            i = 0;
            while (i <= 105)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(95000L + (long)Math.Abs(i * 105000 / 105));
                i++;
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, 40
        /// + 101 entries; code 0 is position 40. buildRefVolTable4, 6 and 8 build the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(60000L + (long)Math.Abs((i - 168) * 39000 / -39));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(100000L + (long)Math.Abs(i * 100000 / 100));
                i++;
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000;
        /// code 0 is position 60.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            while (i >= 129)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(60000L + (long)Math.Abs((i - 188) * 59000 / -59));
                i--;
            }
            i = 0;
            while (i <= 80)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(120000L + (long)Math.Abs(i * 80000 / 80));
                i++;
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to 220000;
        /// code 128 is position 60, value 120000. setVol id 11 walks this table in steps of up to
        /// five positions.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 60;
            while (i >= 1)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(60000L + (long)Math.Abs((i - 60) * 59000 / -59));
                i--;
            }
            i = 128;
            while (i <= 228)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(120000L + (long)Math.Abs((i - 128) * 100000 / 100));
                i++;
            }
        }

        /// <summary>
        /// Builds 991 entries of code i and offset i × 100, so position, code and offset/100 are
        /// the same number, running from 0 to 990 (offsets 0 to 99000).
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add((long)(i * 100));
            }
        }

        /// <summary>
        /// Same content as buildVolOffsetTable1, written into the VolOffset2 lists that
        /// getVolDefault and IsWarningLevel read.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add((long)(i * 100));
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add((long)(i * 100));
            }
        }

        /// <summary>
        /// Same content again; VolOffset4 is the table that IsWarningLevel and getWarningLevel use
        /// for ids 30 to 32.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add((long)(i * 100));
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add((long)(i * 100));
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add((long)(i * 100));
            }
        }

        /// <summary>
        /// Builds the table or list for one item id. The CPU-derived tables for ids 0, 3 and 4 are
        /// built only while empty, so a repeated call adds nothing. The voltage and offset tables
        /// are built only when SystemInfor labels the item, and their build methods append. Calling
        /// the same id twice would double those tables, except buildRefVolTable2, which clears
        /// first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if (this.vt.GPURatio.Count == 0)
                    {
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    }
                    break;
                case 3:
                    if (this.vt.RingRatio.Count == 0)
                    {
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    }
                    break;
                case 4:
                    if (this.vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    }
                    break;
                case 5:
                    // FSB has no emptiness check here; what a repeated call does depends on
                    // BuildFSBTable.
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case 6:
                    // An empty label from SystemInfor leaves the table empty. Later lookups in it
                    // then give -1 positions, and the OrderBy(...).First calls throw.
                    if (this.SystemInfor(6, 0) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;
                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;
                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;
                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;
                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;
                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;
                case 17:
                    if (this.SystemInfor(17, 0) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;
                case 18:
                    if (this.SystemInfor(18, 0) != "")
                    {
                        this.buildRefVolTable2();
                    }
                    break;
                case 19:
                    if (this.SystemInfor(19, 0) != "")
                    {
                        this.buildRefVolTable3();
                    }
                    break;
                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        this.buildRefVolTable4();
                    }
                    break;
                case 21:
                    if (this.SystemInfor(21, 0) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;
                case 22:
                    if (this.SystemInfor(22, 0) != "")
                    {
                        this.buildRefVolTable6();
                    }
                    break;
                case 23:
                    if (this.SystemInfor(23, 0) != "")
                    {
                        this.buildRefVolTable7();
                    }
                    break;
                case 24:
                    if (this.SystemInfor(24, 0) != "")
                    {
                        this.buildRefVolTable8();
                    }
                    break;
                case 25:
                    if (this.SystemInfor(25, 0) != "")
                    {
                        this.buildRefVolTable9();
                    }
                    break;
                case 26:
                    if (this.SystemInfor(26, 0) != "")
                    {
                        this.buildRefVolTable10();
                    }
                    break;
                case 27:
                    if (this.SystemInfor(27, 0) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;
                case 28:
                    if (this.SystemInfor(28, 0) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;
                case 29:
                    if (this.SystemInfor(29, 0) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;
                case 30:
                    if (this.SystemInfor(30, 0) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;
                case 31:
                    if (this.SystemInfor(31, 0) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;
                case 32:
                    if (this.SystemInfor(32, 0) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;
                case 33:
                    {
                        // The fan thresholds are 50 text entries, "100 rpm" through "5000 rpm" in
                        // steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            string item = i * 100 + " rpm";
                            this.csFanThreshold.Add(item);
                        }
                        break;
                    }
                case 59:
                case 60:
                    // Shared by ids 59 and 60, and each call appends all four duty strings, so
                    // building both ids leaves eight entries in csFanCtl.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
        /// 126 + 128 = 254 entries; code 0 is position 126, value 250000.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            while (i >= 129)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(124000L + (long)Math.Abs((i - 254) * 125000 / -125));
                i--;
            }
            i = 0;
            while (i <= 127)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(250000L + (long)Math.Abs(i * 127000 / 127));
                i++;
            }
        }

        /// <summary>
        /// Rebuilds DDRRef2 around half the current DRAM voltage. The lower run uses codes counting
        /// down to 1 and steps by 500 from 12000 up to 500 below the centre. The upper run starts
        /// at the centre with code 128 and steps by 500 up to 123500. Example with DRAM at 120000:
        /// the centre is 60000, codes 96..1 give 12000..59500, and codes 128..255 give
        /// 60000..123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int dramIndex = 0;
            // Reads the DRAM register now (bHWAction true) to learn the current Vol6 position.
            // This needs the Vol6 tables from buildVolTable6 to be filled; otherwise the lookup
            // gives -1.
            this.getVol(11, ref dramIndex, true);
            // A -1 position (code not found) falls back to a centre of 60000, the same centre a
            // DRAM setting of 120000 gives.
            long centreVoltage = (dramIndex >= 0) ? (this.vt.Vol6[dramIndex] / 2L) : 60000L;
            long lowerEndCode = 1L;
            long lowerTop = centreVoltage - 500L;
            long upperStartCode = 128L;
            long upperStart = centreVoltage;
            // Clearing first lets this method run again after a DRAM change without appending a
            // second copy.
            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();
            // Counts the 500 steps from 12000 to lowerTop and adds one: (59500 − 12000) / 500 + 1
            // = 96 in the example, so the lower run has 96 entries.
            int lowerStartCode = (int)((lowerTop - 12000L) / 500L) + 1;
            int result = lowerStartCode;
            while (result >= lowerEndCode)
            {
                // Codes above 127 are clamped to 127. This starts once the centre reaches 76000,
                // where lowerStartCode becomes 128. Clamped entries share a code, and IndexOf
                // returns the first of them.
                this.vt.DDRRef2ToSMBVal.Add((result > 127) ? 127 : result);
                // Interpolates linearly from 12000 at lowerStartCode to lowerTop at code 1. With
                // the example numbers each code step is 47500 / 95 = 500, so code 50 gives 12000 +
                // 46 × 500 = 35000.
                this.vt.DDRRef2.Add(12000L + Math.Abs((result - lowerStartCode) * (lowerTop - 12000L) / (lowerEndCode - lowerStartCode)));
                result--;
            }
            // Sets the upper run length: (123500 − 60000) / 500 + 128 = 255 in the example, so
            // codes 128 to 255 are generated.
            int upperEndCode = (int)((123500L - upperStart) / 500L) + (int)upperStartCode;
            result = (int)upperStartCode;
            while (result <= upperEndCode)
            {
                // Code 255 is clamped to 254. In the example the last two entries, 123000 and
                // 123500, both carry code 254, so a read of 254 resolves to 123000.
                this.vt.DDRRef2ToSMBVal.Add((result > 254) ? 254 : result);
                // The divisor upperEndCode − 128 is zero only if the centre comes within 500 of
                // 123500. Vol6 tops out at 220000, so the centre is at most 110000.
                this.vt.DDRRef2.Add(upperStart + Math.Abs((result - (int)upperStartCode) * (123500L - upperStart) / (long)(upperEndCode - (int)upperStartCode)));
                result++;
            }
        }

        /// <summary>
        /// A fixed layout of the same shape that buildRefVolTable2 produces for a 60000 centre:
        /// codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500. The
        /// result is stored in the DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            while (i >= 1)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(12000L + (long)Math.Abs((i - 96) * 47500 / -95));
                i--;
            }
            i = 128;
            while (i <= 255)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(60000L + (long)Math.Abs((i - 128) * 63500 / 127));
                i++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4 (60000 to 200000, code 0 at position 40), written into the
        /// DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.DDRRef4ToSMBVal.Add(i);
                this.vt.DDRRef4.Add(60000L + (long)Math.Abs((i - 168) * 39000 / -39));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.DDRRef4ToSMBVal.Add(i);
                this.vt.DDRRef4.Add(100000L + (long)Math.Abs(i * 100000 / 100));
                i++;
            }
        }

        /// <summary>
        /// Like buildVolTable1: a -1 entry, then 60000 to 215500 in steps of 500, 1 + 312 = 313
        /// entries. The values go to the up9506 object, so there is no code table.
        /// </summary>
        private void buildRefVolTable5()
        {
            long value = 60000L;
            long endValue = 215500L;
            long entry = 0L;
            int stepIndex = 0;
            this.vt.DDRRef5.Add(-1L);
            do
            {
                entry = value + 500L * stepIndex;
                this.vt.DDRRef5.Add(entry);
                stepIndex++;
            }
            while (entry != endValue);
        }

        /// <summary>
        /// A DDRRef6 copy of the buildVolTable4 layout; code 0 is position 40, value 100000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(60000L + (long)Math.Abs((i - 168) * 39000 / -39));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(100000L + (long)Math.Abs(i * 100000 / 100));
                i++;
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000. Code
        /// 128 is position 40, which is why getVol maps a read of 0 to 128 for id 23.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 40;
            while (i >= 1)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(60000L + (long)Math.Abs((i - 40) * 39000 / -39));
                i--;
            }
            i = 128;
            while (i <= 228)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(100000L + (long)Math.Abs((i - 128) * 100000 / 100));
                i++;
            }
        }

        /// <summary>
        /// A DDRRef8 copy of the buildVolTable4 layout; code 0 is position 40.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.DDRRef8ToSMBVal.Add(i);
                this.vt.DDRRef8.Add(60000L + (long)Math.Abs((i - 168) * 39000 / -39));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.DDRRef8ToSMBVal.Add(i);
                this.vt.DDRRef8.Add(100000L + (long)Math.Abs(i * 100000 / 100));
                i++;
            }
        }

        /// <summary>
        /// A DDRRef9 copy of the buildVolTable3 layout; code 0 is position 35, value 95000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 163;
            while (i >= 129)
            {
                this.vt.DDRRef9ToSMBVal.Add(i);
                this.vt.DDRRef9.Add(60000L + (long)Math.Abs((i - 163) * 34000 / -34));
                i--;
            }
            i = 0;
            while (i <= 105)
            {
                this.vt.DDRRef9ToSMBVal.Add(i);
                this.vt.DDRRef9.Add(95000L + (long)Math.Abs(i * 105000 / 105));
                i++;
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000, 10
        /// + 81 entries; code 0 is position 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 138;
            while (i >= 129)
            {
                this.vt.DDRRef10ToSMBVal.Add(i);
                this.vt.DDRRef10.Add(320000L + (long)Math.Abs((i - 138) * 9000 / -9));
                i--;
            }
            i = 0;
            while (i <= 80)
            {
                this.vt.DDRRef10ToSMBVal.Add(i);
                this.vt.DDRRef10.Add(330000L + (long)Math.Abs(i * 80000 / 80));
                i++;
            }
        }

        /// <summary>
        /// Applies the table entry at pos for item Vol to the hardware. pos must be a position in
        /// that item's table, as returned by getVol or getVolDefault; it indexes the lists
        /// directly, so -1 or an out-of-range value throws. Unsupported items are skipped, except
        /// for the GPIO call of ids 17 to 19, which runs first either way.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (this.SystemInfor(3, 0) != "")
                    {
                        // The ring ratio is written by value through setRingMutilper, not as a
                        // code.
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    }
                    break;
                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        // The voltage value itself goes to the up9506 object; the -1 entry at
                        // position 0 would be passed on as -1.
                        int value = (int)this.vt.Vol1[pos];
                        this.up9506.setVCore(138, value);
                    }
                    break;
                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        // The inverse of the read mapping: a table code of 128 is written as 0,
                        // matching the 0-to-128 conversion in getVol id 7. Tables that contain no
                        // 128 are written unchanged.
                        Class_MSISMBService.ByteWrite(32, 1, (this.vt.Vol2ToSMBVal[pos] == 128) ? 0 : this.vt.Vol2ToSMBVal[pos]);
                    }
                    break;
                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(32, 2, (this.vt.Vol3ToSMBVal[pos] == 128) ? 0 : this.vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(42, 2, (this.vt.Vol4ToSMBVal[pos] == 128) ? 0 : this.vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(38, 3, (this.vt.Vol5ToSMBVal[pos] == 128) ? 0 : this.vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        // DRAM voltage is moved in steps instead of one write. The current
                        // position is read back first, then each write moves at most five
                        // positions toward pos. Example: going from position 60 (120000) to 72
                        // (132000), the writes go to 65, 70 and then 72.
                        int result = 0;
                        this.getVol(11, ref result, true);
                        if (result < 0) result = pos;
                        if (pos >= result)
                        {
                            while (true)
                            {
                                // If the current value was not found (-1), pos is written
                                // directly.
                                result = ((pos > result + 5) ? (result + 5) : pos);
                                Class_MSISMBService.ByteWrite(38, 1, (this.vt.Vol6ToSMBVal[result] == 128) ? 0 : this.vt.Vol6ToSMBVal[result]);
                                if (pos == result)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Going down works the same way; for example, from 72 to 60 the writes
                            // go to 67, 62 and 60. A pos equal to the current position is written
                            // once, and the loop stops.
                            while (true)
                            {
                                result = ((pos < result - 5) ? (result - 5) : pos);
                                Class_MSISMBService.ByteWrite(38, 1, (this.vt.Vol6ToSMBVal[result] == 128) ? 0 : this.vt.Vol6ToSMBVal[result]);
                                if (pos == result)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case 17:
                    // A GPIO output is set before the write and before the support check, so it
                    // happens even when SystemInfor returns an empty string for the item.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(17, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(40, 3, (this.vt.DDRRefToSMBVal[pos] == 128) ? 0 : this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(18, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(40, 1, (this.vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(19, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(40, 2, (this.vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(42, 1, (this.vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case 21:
                    if (this.SystemInfor(21, 0) != "")
                    {
                        // As with id 6, the value goes straight to the up9506 object; DDRRef5
                        // position 0 holds -1.
                        int gtVoltage = (int)this.vt.DDRRef5[pos];
                        this.up9506.setVccGT(138, gtVoltage);
                    }
                    break;
                case 22:
                    if (this.SystemInfor(22, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(42, 3, (this.vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case 23:
                    if (this.SystemInfor(23, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(38, 2, (this.vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case 24:
                    if (this.SystemInfor(24, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(32, 3, (this.vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef8ToSMBVal[pos]);
                    }
                    break;
                case 25:
                    if (this.SystemInfor(25, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(42, 3, (this.vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;
                case 26:
                    if (this.SystemInfor(26, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(38, 1, (this.vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;
                case 27:
                    if (this.SystemInfor(27, 0) != "")
                    {
                        // Offset values are passed as ints to setVolOffset. The channel order for
                        // ids 27 to 32 is 0, 2, 1, 3, 4, 5, the same order getVol uses.
                        this.setVolOffset(0, (int)this.vt.VolOffset1[pos]);
                    }
                    break;
                case 28:
                    if (this.SystemInfor(28, 0) != "")
                    {
                        this.setVolOffset(2, (int)this.vt.VolOffset2[pos]);
                    }
                    break;
                case 29:
                    if (this.SystemInfor(29, 0) != "")
                    {
                        this.setVolOffset(1, (int)this.vt.VolOffset3[pos]);
                    }
                    break;
                case 30:
                    if (this.SystemInfor(30, 0) != "")
                    {
                        this.setVolOffset(3, (int)this.vt.VolOffset4[pos]);
                    }
                    break;
                case 31:
                    if (this.SystemInfor(31, 0) != "")
                    {
                        this.setVolOffset(4, (int)this.vt.VolOffset5[pos]);
                    }
                    break;
                case 32:
                    if (this.SystemInfor(32, 0) != "")
                    {
                        this.setVolOffset(5, (int)this.vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for item info. An empty string means the item is absent or not
        /// offered, and buildTable, getVol and setVol test for exactly that before touching
        /// hardware. Some answers depend on runtime checks: the CPU mailbox lock, whether sMB
        /// contains "Z2", and bits read through get_NewFlag and get_NewBios. Ids not listed return
        /// the initial empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            switch (info)
            {
                case 100:
                    result = "Intel";
                    break;
                case 101:
                    result = this.sMB;
                    break;
                case 102:
                    result = "Intel";
                    break;
                case 103:
                    result = this.sMB;
                    break;
                case 104:
                    result = "Nuvoton";
                    break;
                case 105:
                    result = this.GetSuperIO();
                    break;
                case 1:
                    result = "1";
                    break;
                case 2:
                    result = "1";
                    break;
                case 3:
                    // The ring ratio is offered only while LockMailBox returns false.
                    result = (this.CPU.LockMailBox() ? "" : "Ring Ratio");
                    break;
                case 4:
                    result = "CPU Ratio";
                    break;
                case 5:
                    // Base clock, core voltage (id 6), GT voltage (id 21) and id 77 are offered
                    // only when the mainboard string sMB contains "Z2".
                    result = (this.sMB.Contains("Z2") ? "Base Clock (MHz)" : "");
                    break;
                case 6:
                    result = (this.sMB.Contains("Z2") ? "CPU Core voltage" : "");
                    break;
                case 7:
                    result = "SA voltage";
                    break;
                case 8:
                    result = "IO voltage";
                    break;
                case 10:
                    result = "PLL OC voltage";
                    break;
                case 11:
                    result = "DRAM voltage";
                    break;
                case 16:
                    result = "DDR VREF";
                    break;
                case 21:
                    result = (this.sMB.Contains("Z2") ? "GT voltage" : "");
                    break;
                case 23:
                    result = "PCH voltage";
                    break;
                case 24:
                    result = "ST PLL voltage";
                    break;
                case 33:
                    break;
                case 34:
                    return result;
                case 35:
                    return result;
                case 36:
                    result = "1";
                    break;
                case 37:
                    return result;
                case 38:
                    return result;
                case 39:
                    result = "1";
                    break;
                case 40:
                    return result;
                case 41:
                    return result;
                case 42:
                    result = "GT voltage";
                    break;
                case 43:
                    result = "DRAM voltage";
                    break;
                case 44:
                    result = "CPU IO voltage";
                    break;
                case 45:
                    result = "CPU SA voltage";
                    break;
                case 46:
                    result = "PCH voltage";
                    break;
                case 59:
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 70:
                    result = "1";
                    break;
                case 76:
                    result = "1";
                    break;
                case 77:
                    result = (this.sMB.Contains("Z2") ? "1" : "");
                    break;
                case 79:
                    result = "";
                    break;
                case 81:
                    result = "CPU";
                    break;
                case 82:
                    result = "System";
                    break;
                case 83:
                    result = "";
                    break;
                case 96:
                    result = "Intel";
                    break;
                case 99:
                    result = "Realtek";
                    break;
                case 109:
                    result = "1";
                    break;
                case 110:
                    {
                        byte newFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masks bit 6 (value 64) and shifts it down; for example, 74 & 64 = 64,
                        // and 64 >> 6 = 1, so the result is "1".
                        newFlag &= 64;
                        result = ((newFlag >> 6 == 1) ? "1" : "");
                        break;
                    }
                case 111:
                    {
                        byte newBios = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // No mask is applied, but shifting a byte right by 7 leaves only its top
                        // bit: 192 >> 7 = 1 gives "1", and 127 >> 7 = 0 gives an empty string.
                        result = ((newBios >> 7 == 1) ? "1" : "");
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Returns the display name for item info, looked up by key in the WPF application
        /// resources through FindResource, which throws if a key is missing. It applies the same
        /// conditions as SystemInfor for ids 3, 6 and 21, so an item hidden there also gets an
        /// empty name here.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case 3:
                    // Depends on Application.Current, so this method works only inside the running
                    // WPF application.
                    result = ((!this.CPU.LockMailBox()) ? ((string)System.Windows.Application.Current.FindResource("m_Ringratio")) : "");
                    break;
                case 6:
                    result = (this.sMB.Contains("Z2") ? ((string)System.Windows.Application.Current.FindResource("m_CPUCore_V")) : "");
                    break;
                case 7:
                    result = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case 8:
                    result = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case 10:
                    result = (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case 11:
                    result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case 21:
                    result = (this.sMB.Contains("Z2") ? ((string)System.Windows.Application.Current.FindResource("m_GT_V")) : "");
                    break;
                case 23:
                    result = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:
                    result = (string)System.Windows.Application.Current.FindResource("m_STPLL_V");
                    break;
                case 33:
                    break;
                case 34:
                    return result;
                case 35:
                    return result;
                case 37:
                    return result;
                case 38:
                    return result;
                case 40:
                    return result;
                case 41:
                    return result;
                case 42:
                    result = (string)System.Windows.Application.Current.FindResource("m_GT_V");
                    break;
                case 43:
                    result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    result = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case 45:
                    result = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case 46:
                    result = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case 59:
                    // The fan names are fixed strings, identical to those in SystemInfor, and are
                    // not taken from resources.
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 81:
                    result = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case 82:
                    result = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
            }
            return result;
        }
    }
}
