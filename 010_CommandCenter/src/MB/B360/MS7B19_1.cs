/*
 * Describes one mainboard model to the rest of the program: at construction it fills lookup lists
 * that pair each adjustable voltage or ratio with the raw code the hardware uses, and getVol,
 * setVol and the default and warning methods then translate between list positions, table values
 * and those codes. Each setting is identified by an integer id, and SystemInfor returns a
 * non-empty string for an id the board supports; that one test gates table building, hardware
 * reads and hardware writes alike. Reads go to SMB byte registers, BIOS setting queries, a
 * settings file or base-class helpers, and land in inherited m_ fields that getVol returns as a
 * cache whenever bHWAction is false. Writes of CPU core and GT voltage leave an "on" marker in the
 * settings file, which later reads check before consulting the BIOS. The two private enums record
 * the register pairs and warning limits that the methods spell out as literals.
 */
namespace CommandCenter.MB.B360
{
    using CommandCenter.Class;
    using CommandCenter.MB;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// Each vt value list and its ToSMBVal partner are parallel: position k in the value list and
    /// position k in the code list describe the same setting, so a position found with IndexOf on
    /// one list is used to index the other. Table values are integers scaled so that dividing by
    /// 100000 gives the float getVol returns; for example 120000 becomes 1.2. Lists for ids that
    /// SystemInfor rejects stay empty.
    /// </summary>
    internal class MS7B19_1 : Mainboard
    {
        /// <summary>
        /// Must complete before any other member is used, because getVol, setVol and the default
        /// and warning methods all index lists that only buildTable fills.
        /// </summary>
        public MS7B19_1()
        {
            // The settings file sits below the Windows directory taken from
            // MOTHERBOARD_VARIABLE.strWindir; its VOL section holds the Ring entry and the CPU and
            // GPU "on" markers that getVol reads and setVol writes.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Runs buildTable for ids 0 through 31, possibly concurrently and in no fixed order,
            // so the buildTable cases for 32 and above are not reached from here. Each iteration
            // logs the id cast to SYSTEMINFOR, which prints the enum name when one is defined and
            // the bare number otherwise.
            Parallel.For(0, 32, delegate(int i) {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR) i), false);
                this.buildTable(i);
            });
        }

        /// <summary>
        /// Returns the current value of setting Vol as a float and sets pos1 to its position in
        /// that setting's list. With bHWAction false, or when SystemInfor rejects the id, no
        /// hardware is touched: pos1 stays 0 and the cached m_ field is returned. Otherwise the
        /// hardware, BIOS or a base helper is read, the cache is updated, and pos1 becomes -1 when
        /// the value read has no entry in the list. Ids with no case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float num = 0f;
            // pos1 starts at 0 so a caller that skips the hardware path still receives a
            // non-negative position.
            pos1 = 0;
            float ringRatio = 0f;
            byte smbValue = 0;
            List<string> items = new List<string>();
            string bIOS = "";
            bool biosFound = false;
            switch (Vol)
            {
                case 3:
                    // The ring value comes from the settings file's Ring entry when one is stored,
                    // otherwise from the BIOS Ring Ratio setting; -1 stands for a failed lookup or
                    // parse, which IndexOf then turns into pos1 = -1 unless RingRatio itself
                    // contains -1.
                    if (bHWAction && (SystemInfor(3, 0) != ""))
                    {
                        bIOS = this.read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(bIOS))
                        {
                            // GetBIOS reports success through biosFound and also fills the shared
                            // items list; the string it returns is parsed only when biosFound is
                            // true.
                            bIOS = Class_MSIBIOSDataService.GetBIOS(ref items, "Ring Ratio", ref biosFound);
                            if (biosFound)
                            {
                                try
                                {
                                    // Any exception from the parse is caught and turned into -1,
                                    // so a malformed BIOS string behaves like a missing one.
                                    ringRatio = (float) Class_LogMessage.StringToInt(bIOS);
                                }
                                catch (Exception)
                                {
                                    ringRatio = -1f;
                                }
                            }
                            else
                            {
                                ringRatio = -1f;
                            }
                        }
                        else
                        {
                            // Convert.ToInt16 throws FormatException or OverflowException for a
                            // stored Ring entry that is not a whole number in range, and nothing
                            // in this method catches it.
                            ringRatio = Convert.ToInt16(bIOS);
                        }
                        pos1 = this.vt.RingRatio.IndexOf(ringRatio);
                    }
                    // Unlike every other case, num holds the list position here, so the float
                    // returned is pos1 / 100000: position 20 comes back as 0.0002, and without
                    // bHWAction the result is 0.
                    num = pos1;
                    break;

                case 6:
                    if (bHWAction && (SystemInfor(6, 0) != ""))
                    {
                        // After setVol has stored "on" under the CPU key, the BIOS is skipped and
                        // getVCoreOffset supplies the value; before that, the BIOS setting is
                        // tried under two lookups.
                        if (!this.read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            int biosValue;
                            bIOS = Class_MSIBIOSDataService.GetBIOS(ref items, "CPU Core Voltage", ref biosFound);
                            if (!biosFound)
                            {
                                // The second lookup uses the setting name with a trailing space
                                // plus an Overclocking section, and reports through the same
                                // biosFound flag.
                                bIOS = Class_MSIBIOSDataService.GetBIOSC(ref items, "CPU Core Voltage ", "Overclocking", ref biosFound, "", "", 1);
                            }
                            if (biosFound)
                            {
                                try
                                {
                                    biosValue = (int) Class_LogMessage.StringToInt(bIOS);
                                    // A positive BIOS number is multiplied by 100 into table
                                    // units, so 1200 becomes 120000; zero, a negative number or a
                                    // parse exception falls back to getVCoreOffset.
                                    this.m_Vol1 = (biosValue > 0) ? (biosValue * 100) : this.getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    this.m_Vol1 = this.getVCoreOffset();
                                }
                            }
                            else
                            {
                                this.m_Vol1 = this.getVCoreOffset();
                            }
                        }
                        else
                        {
                            this.m_Vol1 = this.getVCoreOffset();
                        }
                        // Snaps the value to a Vol1 entry: entries are ranked by
                        // GetVoltageDiscount against m_Vol1, the smallest key wins, and because
                        // OrderBy is stable a tie keeps the earlier entry. With m_Vol1 = 120000
                        // the match is position 121, since position 0 holds -1 and 60000 starts at
                        // position 1. Vol1 must be non-empty here, or First throws
                        // InvalidOperationException.
                        pos1 = this.vt.Vol1.IndexOf(this.vt.Vol1.OrderBy<long, int>(p => base.GetVoltageDiscount(this.m_Vol1, p)).First<long>());
                        // The chosen element came from Vol1 itself, so IndexOf finds it; this step
                        // then replaces the cache with the snapped table value rather than the raw
                        // reading.
                        if ((pos1 < this.vt.Vol1.Count) && (pos1 >= 0))
                        {
                            this.m_Vol1 = this.vt.Vol1[pos1];
                        }
                    }
                    num = this.m_Vol1;
                    break;

                case 7:
                    if (bHWAction && (SystemInfor(7, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        // The register pair matches VOL2_SLV and VOL2_PORT. Vol2ToSMBVal holds
                        // codes 45 down to 1 and 128 to 223 but never 0, so a read of 0 is treated
                        // as 128, the 105000 entry at position 45. Any other code missing from the
                        // list leaves pos1 at -1 and m_Vol2 unchanged.
                        if (smbValue == 0)
                        {
                            smbValue = 0x80;
                        }
                        pos1 = this.vt.Vol2ToSMBVal.IndexOf(smbValue);
                        // Vol2 and Vol2ToSMBVal are filled together and have equal lengths, so
                        // bounding pos1 by Vol2 also bounds the code position.
                        if ((pos1 < this.vt.Vol2.Count()) && (pos1 >= 0))
                        {
                            this.m_Vol2 = this.vt.Vol2[pos1];
                        }
                    }
                    num = this.m_Vol2;
                    break;

                case 8:
                    if (bHWAction && (SystemInfor(8, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        // The substitution runs the other way here: Vol3ToSMBVal holds 163 down to
                        // 129 and then 0 to 105, never 128, so 128 is read as 0, which is the
                        // 95000 entry at position 35.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol3ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.Vol3.Count()) && (pos1 >= 0))
                        {
                            this.m_Vol3 = this.vt.Vol3[pos1];
                        }
                    }
                    num = this.m_Vol3;
                    break;

                case 9:
                    if (bHWAction && (SystemInfor(9, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 2));
                        // Same scheme for Vol4, whose codes run 168 down to 129 and then 0 to 100;
                        // 128 is read as 0, the 100000 entry at position 40.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.Vol4.Count()) && (pos1 >= 0))
                        {
                            this.m_Vol4 = this.vt.Vol4[pos1];
                        }
                    }
                    num = this.m_Vol4;
                    break;

                case 10:
                    if (bHWAction && (SystemInfor(10, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        // Vol5 codes run 188 down to 129 and then 0 to 30; 128 is read as 0, the
                        // 120000 entry at position 60.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.Vol5.Count()) && (pos1 >= 0))
                        {
                            this.m_Vol5 = this.vt.Vol5[pos1];
                        }
                    }
                    num = this.m_Vol5;
                    break;

                case 11:
                    if (bHWAction && (SystemInfor(11, 0) != ""))
                    {
                        // Vol6 codes run 188 down to 129 and then 0 to 100, covering 60000 to
                        // 220000 in steps of 1000. setVol and buildRefVolTable2 both call this
                        // case to learn the current position before acting.
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.Vol6.Count()) && (pos1 >= 0))
                        {
                            this.m_Vol6 = this.vt.Vol6[pos1];
                        }
                    }
                    num = this.m_Vol6;
                    break;

                case 0x11:
                    if (bHWAction && (SystemInfor(0x11, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                        // DDRRef codes run 254 down to 129 and then 0 to 127; 128 is read as 0,
                        // the 250000 entry at position 126.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                        }
                    }
                    num = this.m_RefVol1;
                    break;

                case 0x12:
                    if (bHWAction && (SystemInfor(0x12, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                        // DDRRef2 is rebuilt around half the current Vol6 value, so the position
                        // found here depends on that table's latest build; 0 is read as 128, the
                        // first code of its upper half.
                        if (smbValue == 0)
                        {
                            smbValue = 0x80;
                        }
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef2.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol2 = this.vt.DDRRef2[pos1];
                        }
                    }
                    num = this.m_RefVol2;
                    break;

                case 0x13:
                    if (bHWAction && (SystemInfor(0x13, 0) != ""))
                    {
                        // Shares the DDRRef2 lists with id 0x12 while reading a different port, so
                        // both ids resolve their codes against one table.
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                        if (smbValue == 0)
                        {
                            smbValue = 0x80;
                        }
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef2.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol3 = this.vt.DDRRef2[pos1];
                        }
                    }
                    num = this.m_RefVol3;
                    break;

                case 20:
                    if (bHWAction && (SystemInfor(20, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 1));
                        // DDRRef4 uses the Vol4 layout, 168 down to 129 and then 0 to 100, so 128
                        // is again read as 0.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef4ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef4.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol4 = this.vt.DDRRef4[pos1];
                        }
                    }
                    num = this.m_RefVol4;
                    break;

                case 0x15:
                    if (bHWAction && (SystemInfor(0x15, 0) != ""))
                    {
                        // Mirrors the CPU core case for GT voltage: the GPU marker written by
                        // setVol skips the BIOS in favour of getGTOffset, positive BIOS numbers
                        // are scaled by 100, and the result snaps to a DDRRef5 entry through the
                        // same stable OrderBy ranking.
                        if (!this.read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            int biosValue;
                            bIOS = Class_MSIBIOSDataService.GetBIOS(ref items, "CPU GT Voltage", ref biosFound);
                            if (!biosFound)
                            {
                                bIOS = Class_MSIBIOSDataService.GetBIOSC(ref items, "CPU GT Voltage ", "Overclocking", ref biosFound, "false", "", 1);
                            }
                            if (biosFound)
                            {
                                try
                                {
                                    biosValue = (int) Class_LogMessage.StringToInt(bIOS);
                                    this.m_RefVol5 = (biosValue > 0) ? (biosValue * 100) : this.getGTOffset();
                                }
                                catch (Exception)
                                {
                                    this.m_RefVol5 = this.getGTOffset();
                                }
                            }
                            else
                            {
                                this.m_RefVol5 = this.getGTOffset();
                            }
                        }
                        else
                        {
                            this.m_RefVol5 = this.getGTOffset();
                        }
                        pos1 = this.vt.DDRRef5.IndexOf(this.vt.DDRRef5.OrderBy<long, int>(p => base.GetVoltageDiscount(this.m_RefVol5, p)).First<long>());
                        if ((pos1 < this.vt.DDRRef5.Count) && (pos1 >= 0))
                        {
                            this.m_RefVol5 = this.vt.DDRRef5[pos1];
                        }
                    }
                    num = this.m_RefVol5;
                    break;

                case 0x16:
                    if (bHWAction && (SystemInfor(0x16, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                        // DDRRef6 uses the Vol4 layout as well, with 128 read as 0.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef6ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef6.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol6 = this.vt.DDRRef6[pos1];
                        }
                    }
                    num = this.m_RefVol6;
                    break;

                case 0x17:
                    if (bHWAction && (SystemInfor(0x17, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        // DDRRef7 uses the Vol2 layout, codes 45 down to 1 and then 128 to 223, so
                        // here 0 is read as 128.
                        if (smbValue == 0)
                        {
                            smbValue = 0x80;
                        }
                        pos1 = this.vt.DDRRef7ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef7.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol7 = this.vt.DDRRef7[pos1];
                        }
                    }
                    num = this.m_RefVol7;
                    break;

                case 0x18:
                    if (bHWAction && (SystemInfor(0x18, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        // DDRRef8 uses the Vol4 layout, with 128 read as 0.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef8ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef8.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol8 = this.vt.DDRRef8[pos1];
                        }
                    }
                    num = this.m_RefVol8;
                    break;

                case 0x19:
                    if (bHWAction && (SystemInfor(0x19, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                        // DDRRef9 uses the Vol3 layout, codes 163 down to 129 and then 0 to 105,
                        // with 128 read as 0.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef9ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef9.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol9 = this.vt.DDRRef9[pos1];
                        }
                    }
                    num = this.m_RefVol9;
                    break;

                case 0x1a:
                    if (bHWAction && (SystemInfor(0x1a, 0) != ""))
                    {
                        smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        // DDRRef10 codes run 138 down to 129 and then 0 to 80, covering 320000 to
                        // 410000; 128 is read as 0, the 330000 entry at position 10.
                        if (smbValue == 0x80)
                        {
                            smbValue = 0;
                        }
                        pos1 = this.vt.DDRRef10ToSMBVal.IndexOf(smbValue);
                        if ((pos1 < this.vt.DDRRef10.Count()) && (pos1 >= 0))
                        {
                            this.m_RefVol10 = this.vt.DDRRef10[pos1];
                        }
                    }
                    num = this.m_RefVol10;
                    break;

                case 0x1b:
                    if (bHWAction && (SystemInfor(0x1b, 0) != ""))
                    {
                        // The offset cases ask the base getVolOffset for a numbered slot and look
                        // the result up directly in the value list, which holds multiples of 100
                        // from 0 to 99000; any other value gives pos1 = -1. Ids 0x1b to 0x20 use
                        // slots 0, 2, 1, 3, 4 and 5, and setVol passes the same slots to
                        // setVolOffset, so the two pairings must change together.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((long) this.m_VolOffset1);
                    }
                    num = this.m_VolOffset1;
                    break;

                case 0x1c:
                    if (bHWAction && (SystemInfor(0x1c, 0) != ""))
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((long) this.m_VolOffset2);
                    }
                    num = this.m_VolOffset2;
                    break;

                case 0x1d:
                    if (bHWAction && (SystemInfor(0x1d, 0) != ""))
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((long) this.m_VolOffset3);
                    }
                    num = this.m_VolOffset3;
                    break;

                case 30:
                    if (bHWAction && (SystemInfor(30, 0) != ""))
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((long) this.m_VolOffset4);
                    }
                    num = this.m_VolOffset4;
                    break;

                case 0x1f:
                    if (bHWAction && (SystemInfor(0x1f, 0) != ""))
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((long) this.m_VolOffset5);
                    }
                    num = this.m_VolOffset5;
                    break;

                case 0x20:
                    if (bHWAction && (SystemInfor(0x20, 0) != ""))
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((long) this.m_VolOffset6);
                    }
                    num = this.m_VolOffset6;
                    break;

                case 0x2a:
                    if (bHWAction && (SystemInfor(0x2a, 0) != ""))
                    {
                        // The monitoring cases read a live value from the super I/O service by
                        // channel argument and have no table, so pos1 stays 0. The reading is
                        // multiplied by 100 and later divided by 100000, so the float returned is
                        // the reading divided by 1000.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    num = this.m_HWVol1 * 100f;
                    break;

                case 0x2b:
                    if (bHWAction && (SystemInfor(0x2b, 0) != ""))
                    {
                        // Re-reads while the doubled reading is zero or negative: the condition
                        // reads at i = 0 through 6 and the break at i = 6 ends the loop, so there
                        // are at most seven reads and a non-positive final reading is kept as is.
                        for (int i = 0; (this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f) <= 0f; i++)
                        {
                            if (i > 5)
                            {
                                break;
                            }
                        }
                    }
                    num = this.m_HWVol2 * 100f;
                    break;

                case 0x2c:
                    if (bHWAction && (SystemInfor(0x2c, 0) != ""))
                    {
                        // Same retry pattern without the doubling, again at most seven reads; the
                        // remaining monitoring cases repeat it with their own channel and cache
                        // field.
                        for (int i = 0; (this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86)) <= 0f; i++)
                        {
                            if (i > 5)
                            {
                                break;
                            }
                        }
                    }
                    num = this.m_HWVol3 * 100f;
                    break;

                case 0x2d:
                    if (bHWAction && (SystemInfor(0x2d, 0) != ""))
                    {
                        for (int i = 0; (this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a)) <= 0f; i++)
                        {
                            if (i > 5)
                            {
                                break;
                            }
                        }
                    }
                    num = this.m_HWVol4 * 100f;
                    break;

                case 0x2e:
                    if (bHWAction && (SystemInfor(0x2e, 0) != ""))
                    {
                        for (int i = 0; (this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c)) <= 0f; i++)
                        {
                            if (i > 5)
                            {
                                break;
                            }
                        }
                    }
                    num = this.m_HWVol5 * 100f;
                    break;

                case 0x2f:
                    if (bHWAction && (SystemInfor(0x2f, 0) != ""))
                    {
                        for (int i = 0; (this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86)) <= 0f; i++)
                        {
                            if (i > 5)
                            {
                                break;
                            }
                        }
                    }
                    num = this.m_HWVol6 * 100f;
                    break;

                case 0x30:
                    if (bHWAction && (SystemInfor(0x30, 0) != ""))
                    {
                        for (int i = 0; (this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86)) <= 0f; i++)
                        {
                            if (i > 5)
                            {
                                break;
                            }
                        }
                    }
                    num = this.m_HWVol7 * 100f;
                    break;
            }
            // Every case leaves num in table units, so this one division is where the scale
            // changes for all of them; 146000 becomes 1.46.
            return (num / 100000f);
        }

        /// <summary>
        /// Returns the list position of the setting's default as a double, for callers that
        /// preselect a list entry. -1 means no default was found, either because the id has no case
        /// or because IndexOf found nothing, which includes the empty list of a setting that
        /// SystemInfor disables.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double selectedIndex = -1.0;
            switch (Vol)
            {
                case 3:
                    return 0.0;

                case 4:
                {
                    int maxRatio = 0;
                    int minRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    // Looks the CPU's maximum non-turbo ratio up in Multiplier as a float; a ratio
                    // missing from that list gives -1.
                    return this.vt.Multiplier.IndexOf((float) maxRatio);
                }
                case 0:
                    if (SystemInfor(1, 0) != "")
                    {
                        int gpuRatio = 0;
                        // Reads the current graphics ratio from a fixed memory address through the
                        // comm service and returns its GPURatio position, or -1 when the value is
                        // not listed.
                        gpuRatio = Class_PELRAVELCommService.readMemory(0xfed15998);
                        selectedIndex = Convert.ToDouble(this.vt.GPURatio.IndexOf(gpuRatio));
                    }
                    return selectedIndex;

                case 6:
                {
                    // The nominal default is 120000, but buildVolTable1 always stores -1 first, so
                    // once Vol1 is built this branch switches to -1 and returns position 0. An
                    // empty Vol1 makes the indexer throw.
                    long defaultVoltage = 0x1d4c0L;
                    if (this.vt.Vol1[0] < 0L)
                    {
                        defaultVoltage = -1L;
                    }
                    return this.vt.Vol1.IndexOf(defaultVoltage);
                }
                case 7:
                    // Code 128 is the first upper-half code of Vol2, the 105000 entry at position
                    // 45.
                    return (double) this.vt.Vol2ToSMBVal.IndexOf(0x80);

                case 8:
                    // Code 0 starts Vol3's upper run at position 35 (95000); the cases that follow
                    // apply the same rule to their own code lists.
                    return (double) this.vt.Vol3ToSMBVal.IndexOf(0);

                case 9:
                    return (double) this.vt.Vol4ToSMBVal.IndexOf(0);

                case 10:
                    return (double) this.vt.Vol5ToSMBVal.IndexOf(0);

                case 11:
                    // Picks by the CPU flag: 130000, position 70, when bNewCPU is set, otherwise
                    // 120000, position 60.
                    return (double) this.vt.Vol6.IndexOf((MOTHERBOARD_VARIABLE.bNewCPU ? ((long) 0x1fbd0) : ((long) 0x1d4c0)));

                case 0x11:
                    return (double) this.vt.DDRRefToSMBVal.IndexOf(0);

                case 0x12:
                case 0x13:
                    // Position of code 128 in the current DDRRef2 build, the first upper entry,
                    // which holds the Vol6 midpoint used when the table was built; for a 60000
                    // centre that is position 96.
                    return (double) this.vt.DDRRef2ToSMBVal.IndexOf(0x80);

                case 20:
                    return (double) this.vt.DDRRef4ToSMBVal.IndexOf(0);

                case 0x15:
                {
                    // Same rule as case 6, because buildRefVolTable5 also puts -1 first, so a
                    // built DDRRef5 yields position 0.
                    long defaultVoltage = 0x186a0L;
                    if (this.vt.DDRRef5[0] < 0L)
                    {
                        defaultVoltage = -1L;
                    }
                    return this.vt.DDRRef5.IndexOf(defaultVoltage);
                }
                case 0x16:
                    return (double) this.vt.DDRRef6ToSMBVal.IndexOf(0);

                case 0x17:
                    return (double) this.vt.DDRRef7ToSMBVal.IndexOf(0x80);

                case 0x18:
                    return (double) this.vt.DDRRef8ToSMBVal.IndexOf(0);

                case 0x19:
                    return (double) this.vt.DDRRef9ToSMBVal.IndexOf(0);

                case 0x1a:
                    // Code 0 sits at position 10 of DDRRef10, the 330000 entry.
                    return (double) this.vt.DDRRef10ToSMBVal.IndexOf(0);

                case 0x1b:
                case 0x1c:
                case 0x1d:
                case 30:
                case 0x1f:
                case 0x20:
                    // All six offset ids share one answer, the position of 0 in VolOffset2, which
                    // is 0 when that table is built and -1 when it is empty.
                    return (double) this.vt.VolOffset2.IndexOf(0L);
            }
            // Reached only by ids without a case, which return the initial -1.
            return selectedIndex;
        }

        /// <summary>
        /// Reports whether the entry at pos for setting Vtype is at or above that setting's upper
        /// limit; for FSB it warns outside 97 to 103 instead. pos must be a valid index into the
        /// list, or the indexer throws. Vtype 0x19, 0x1a and every id without a case return false.
        /// The literals equal the _Upper values in VOLTAGE_THRESHOLD.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarning = false;
            switch (Vtype)
            {
                case 5:
                    // Both comparisons are strict, so exactly 97 and exactly 103 do not warn.
                    if ((this.vt.FSB[pos] > 103f) || (this.vt.FSB[pos] < 97f))
                    {
                        return true;
                    }
                    return isWarning;

                case 6:
                    // Position 0 of Vol1 holds -1 and never warns; 136000, the first warning
                    // value, is position 153.
                    if (this.vt.Vol1[pos] >= 136000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 7:
                    if (this.vt.Vol2[pos] >= 121000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 8:
                    if (this.vt.Vol3[pos] >= 116000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 9:
                    if (this.vt.Vol4[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 10:
                    if (this.vt.Vol5[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 11:
                    if (this.vt.Vol6[pos] >= 146000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x11:
                    if (this.vt.DDRRef[pos] >= 281000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x12:
                case 0x13:
                    // Ids 0x12 and 0x13 share the DDRRef2 list and its 81000 limit, so the first
                    // position that warns moves whenever buildRefVolTable2 rebuilds around a new
                    // centre.
                    if (this.vt.DDRRef2[pos] >= 81000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 20:
                    if (this.vt.DDRRef4[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x15:
                    if (this.vt.DDRRef5[pos] >= 136000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x16:
                    if (this.vt.DDRRef6[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x17:
                    if (this.vt.DDRRef7[pos] >= 121000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x18:
                    if (this.vt.DDRRef8[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x1b:
                case 0x1c:
                    // Ids 0x1b and 0x1c both test VolOffset2, whose entries step by 100, so
                    // positions 50 and above warn.
                    if (this.vt.VolOffset2[pos] >= 0x1388L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 0x1d:
                    // Positions 100 and above warn, since 10000 divided by the step of 100 is 100.
                    if (this.vt.VolOffset3[pos] >= 0x2710L)
                    {
                        isWarning = true;
                    }
                    return isWarning;

                case 30:
                case 0x1f:
                case 0x20:
                    // Ids 30 through 0x20 all test VolOffset4; positions 200 and above warn.
                    if (this.vt.VolOffset4[pos] >= 0x4e20L)
                    {
                        isWarning = true;
                    }
                    return isWarning;
            }
            return isWarning;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the list positions that bound the non-warning range for
        /// Vtype, for callers that mark a warning zone on a list. minIndex is 0 except for FSB, and
        /// maxIndex is the entry nearest the limit as ranked by GetVoltageDiscount. Ids without a
        /// case leave both ref arguments as passed in, and an empty list makes First throw.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // Uses the positions of exactly 97 and 103 when FSB holds them, otherwise the
                    // first and last positions; an empty FSB gives minIndex 0 and maxIndex -1.
                    minIndex = (this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0;
                    maxIndex = (this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1);
                    break;

                case 6:
                {
                    string nearestText = this.vt.Vol1.OrderBy<long, int>(p => base.GetVoltageDiscount(136000L, p)).First<long>().ToString();
                    int nearest = (int) Convert.ToDouble(nearestText);
                    // The int passed to IndexOf on the long list widens back to the same long, so
                    // the element just picked is found by value.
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
                    // 121000 is position 61 of Vol2: 45 lower entries, then 105000 at position 45
                    // plus 16 steps of 1000.
                    int nearest = (int) this.vt.Vol2.OrderBy<long, int>(p => base.GetVoltageDiscount(121000L, p)).First<long>();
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
                    int nearest = (int) this.vt.Vol3.OrderBy<long, int>(p => base.GetVoltageDiscount(116000L, p)).First<long>();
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
                    int nearest = (int) this.vt.Vol4.OrderBy<long, int>(p => base.GetVoltageDiscount(131000L, p)).First<long>();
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
                    int nearest = (int) this.vt.Vol5.OrderBy<long, int>(p => base.GetVoltageDiscount(131000L, p)).First<long>();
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
                    // 146000 is position 86 of Vol6: 60 lower entries, then 120000 at position 60
                    // plus 26 steps of 1000.
                    int nearest = (int) this.vt.Vol6.OrderBy<long, int>(p => base.GetVoltageDiscount(146000L, p)).First<long>();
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
                case 0x11:
                {
                    // 281000 is position 157 of DDRRef: 126 lower entries, then 250000 at position
                    // 126 plus 31 steps of 1000.
                    int nearest = (int) this.vt.DDRRef.OrderBy<long, int>(p => base.GetVoltageDiscount(281000L, p)).First<long>();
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
                case 0x12:
                case 0x13:
                {
                    // With a 60000 centre the DDRRef2 upper half climbs in steps of 500 from
                    // position 96, so 81000 lands at position 96 + 42 = 138; a different centre
                    // moves this result.
                    int nearest = (int) this.vt.DDRRef2.OrderBy<long, int>(p => base.GetVoltageDiscount(81000L, p)).First<long>();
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
                    int nearest = (int) this.vt.DDRRef4.OrderBy<long, int>(p => base.GetVoltageDiscount(131000L, p)).First<long>();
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
                case 0x15:
                {
                    int nearest = (int) this.vt.DDRRef5.OrderBy<long, int>(p => base.GetVoltageDiscount(136000L, p)).First<long>();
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
                case 0x16:
                {
                    int nearest = (int) this.vt.DDRRef6.OrderBy<long, int>(p => base.GetVoltageDiscount(131000L, p)).First<long>();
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
                case 0x17:
                {
                    int nearest = (int) this.vt.DDRRef7.OrderBy<long, int>(p => base.GetVoltageDiscount(121000L, p)).First<long>();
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
                case 0x18:
                {
                    int nearest = (int) this.vt.DDRRef8.OrderBy<long, int>(p => base.GetVoltageDiscount(131000L, p)).First<long>();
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
                case 0x1b:
                case 0x1c:
                {
                    // For the offset ids the fallback is the last position rather than 0; 5000
                    // itself is position 50 of VolOffset1.
                    int nearest = (int) this.vt.VolOffset1.OrderBy<long, int>(p => base.GetVoltageDiscount(0x1388L, p)).First<long>();
                    if (this.vt.VolOffset1.IndexOf(nearest) > -1)
                    {
                        maxIndex = this.vt.VolOffset1.IndexOf(nearest);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset1.Count - 1;
                    }
                    minIndex = 0;
                    break;
                }
                case 0x1d:
                {
                    int nearest = (int) this.vt.VolOffset3.OrderBy<long, int>(p => base.GetVoltageDiscount(0x2710L, p)).First<long>();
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
                case 0x1f:
                case 0x20:
                {
                    // 20000 is position 200 of VolOffset4.
                    int nearest = (int) this.vt.VolOffset4.OrderBy<long, int>(p => base.GetVoltageDiscount(0x4e20L, p)).First<long>();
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
        /// Fills Vol1 with -1 followed by 60000 to 152000 in steps of 500, 186 entries in all. Vol1
        /// has no code list, because CPU core voltage is applied through setVol1 and setRingVol
        /// with the value itself rather than an SMB code.
        /// </summary>
        private void buildVolTable1()
        {
            long startValue = 0xea60L;
            long endValue = 152000L;
            long item = 0L;
            int stepIndex = 0;
            // The -1 at position 0 goes to the setters unchanged when that position is chosen.
            this.vt.Vol1.Add(-1L);
            do
            {
                // Each value is computed from the step count instead of accumulated; stepIndex 184
                // gives exactly 152000. The do-while stops only on equality, so endValue must be
                // startValue plus a whole number of 500 steps.
                item = startValue + (500L * stepIndex);
                this.vt.Vol1.Add(item);
                stepIndex++;
            }
            while (item != endValue);
        }

        /// <summary>
        /// Builds Vol2 and its codes in list order from the lowest value up: codes 45 down to 1
        /// give 60000 to 104000, then codes 128 to 223 give 105000 to 200000, all in steps of 1000,
        /// 141 entries in total.
        /// </summary>
        private void buildVolTable2()
        {
            int index = 0x2d;
            while (index >= 1L)
            {
                this.vt.Vol2ToSMBVal.Add(index);
                // Math.Abs turns the negative offset into a distance, so a falling code yields a
                // rising value; code 10 gives 60000 + |(10 - 45) * 44000 / -44| = 95000.
                this.vt.Vol2.Add(0xea60L + Math.Abs((long) (((index - 45L) * 44000L) / -44L)));
                index--;
            }
            // Codes 46 to 127 are skipped, and the upper run starts at 128 with a value 1000 above
            // the last lower one, so the value list has no gap.
            index = 0x80;
            while (index <= 0xdf)
            {
                this.vt.Vol2ToSMBVal.Add(index);
                this.vt.Vol2.Add(105000L + Math.Abs((long) (((index - 128L) * 95000L) / 95L)));
                index++;
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 and codes 0 to 105 give 95000 to 200000, 141
        /// entries; 128 belongs to neither run, which is why getVol reads it as 0.
        /// </summary>
        private void buildVolTable3()
        {
            int index = 0xa3;
            while (index >= 0x81)
            {
                this.vt.Vol3ToSMBVal.Add(index);
                this.vt.Vol3.Add(0xea60L + Math.Abs((long) (((index - 163L) * 34000L) / -34L)));
                index--;
            }
            index = 0;
            while (index <= 0x69)
            {
                this.vt.Vol3ToSMBVal.Add(index);
                this.vt.Vol3.Add(95000L + Math.Abs((long) ((index * 105000L) / 105L)));
                index++;
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000, 141
        /// entries; buildRefVolTable4, 6 and 8 repeat this layout for their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            int index = 0xa8;
            while (index >= 0x81)
            {
                this.vt.Vol4ToSMBVal.Add(index);
                this.vt.Vol4.Add(0xea60L + Math.Abs((long) (((index - 168L) * 39000L) / -39L)));
                index--;
            }
            index = 0;
            while (index <= 100)
            {
                this.vt.Vol4ToSMBVal.Add(index);
                this.vt.Vol4.Add(100000L + Math.Abs((long) ((index * 100000L) / 100L)));
                index++;
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 and codes 0 to 30 give 120000 to 150000, 91
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            int index = 0xbc;
            while (index >= 0x81)
            {
                this.vt.Vol5ToSMBVal.Add(index);
                this.vt.Vol5.Add(0xea60L + Math.Abs((long) (((index - 188L) * 59000L) / -59L)));
                index--;
            }
            index = 0;
            while (index <= 30)
            {
                this.vt.Vol5ToSMBVal.Add(index);
                this.vt.Vol5.Add(120000L + Math.Abs((long) ((index * 30000L) / 30L)));
                index++;
            }
        }

        /// <summary>
        /// Same lower run as Vol5, but the upper run continues to code 100, so values reach 220000
        /// across 161 entries; buildRefVolTable2 derives its centre from this list.
        /// </summary>
        private void buildVolTable6()
        {
            int index = 0xbc;
            while (index >= 0x81)
            {
                this.vt.Vol6ToSMBVal.Add(index);
                this.vt.Vol6.Add(0xea60L + Math.Abs((long) (((index - 188L) * 59000L) / -59L)));
                index--;
            }
            index = 0;
            while (index <= 100)
            {
                this.vt.Vol6ToSMBVal.Add(index);
                this.vt.Vol6.Add(120000L + Math.Abs((long) ((index * 100000L) / 100L)));
                index++;
            }
        }

        /// <summary>
        /// Pairs codes 0 to 990 with values 0 to 99000 in steps of 100, 991 entries; the six offset
        /// builders differ only in the pair of lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add((long) (i * 100));
            }
        }

        /// <summary>
        /// Fills the lists for one id. Ids 0, 3 and 4 ask the CPU object for ratio lists only while
        /// the list is empty, so a repeat call adds nothing; the voltage and offset builders append
        /// without clearing, except buildRefVolTable2, so running one of them twice doubles its
        /// lists.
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
                    // FSB is handed to the CPU object on every call, with no Count check.
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;

                case 6:
                    // The builders for ids 6 to 0x20 run only when SystemInfor returns a non-empty
                    // string for the same id that getVol and setVol test before touching hardware.
                    if (SystemInfor(6, 0) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;

                case 7:
                    if (SystemInfor(7, 0) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;

                case 8:
                    if (SystemInfor(8, 0) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;

                case 9:
                    if (SystemInfor(9, 0) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;

                case 10:
                    if (SystemInfor(10, 0) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;

                case 11:
                    if (SystemInfor(11, 0) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;

                case 0x11:
                    if (SystemInfor(0x11, 0) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;

                case 0x12:
                    if (SystemInfor(0x12, 0) != "")
                    {
                        this.buildRefVolTable2();
                    }
                    break;

                case 0x13:
                    if (SystemInfor(0x13, 0) != "")
                    {
                        this.buildRefVolTable3();
                    }
                    break;

                case 20:
                    if (SystemInfor(20, 0) != "")
                    {
                        this.buildRefVolTable4();
                    }
                    break;

                case 0x15:
                    if (SystemInfor(0x15, 0) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;

                case 0x16:
                    if (SystemInfor(0x16, 0) != "")
                    {
                        this.buildRefVolTable6();
                    }
                    break;

                case 0x17:
                    if (SystemInfor(0x17, 0) != "")
                    {
                        this.buildRefVolTable7();
                    }
                    break;

                case 0x18:
                    if (SystemInfor(0x18, 0) != "")
                    {
                        this.buildRefVolTable8();
                    }
                    break;

                case 0x19:
                    if (SystemInfor(0x19, 0) != "")
                    {
                        this.buildRefVolTable9();
                    }
                    break;

                case 0x1a:
                    if (SystemInfor(0x1a, 0) != "")
                    {
                        this.buildRefVolTable10();
                    }
                    break;

                case 0x1b:
                    if (SystemInfor(0x1b, 0) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;

                case 0x1c:
                    if (SystemInfor(0x1c, 0) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;

                case 0x1d:
                    if (SystemInfor(0x1d, 0) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;

                case 30:
                    if (SystemInfor(30, 0) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;

                case 0x1f:
                    if (SystemInfor(0x1f, 0) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;

                case 0x20:
                    if (SystemInfor(0x20, 0) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;

                case 0x21:
                {
                    // Appends 50 fan threshold labels, "100 rpm" through "5000 rpm" in steps of
                    // 100, to the inherited list.
                    for (int i = 1; i <= 50; i++)
                    {
                        string item = (i * 100) + " rpm";
                        this.csFanThreshold.Add(item);
                    }
                    break;
                }
                case 0x3b:
                case 60:
                    // Ids 0x3b and 60 share one list of four labels from "100" down to "25", so
                    // building both appends eight entries.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give 250000 to 377000,
        /// 254 entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int index = 0xfe;
            while (index >= 0x81)
            {
                this.vt.DDRRefToSMBVal.Add(index);
                this.vt.DDRRef.Add(124000L + Math.Abs((long) (((index - 254L) * 125000L) / -125L)));
                index--;
            }
            index = 0;
            while (index <= 0x7f)
            {
                this.vt.DDRRefToSMBVal.Add(index);
                this.vt.DDRRef.Add(250000L + Math.Abs((long) ((index * 127000L) / 127L)));
                index++;
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current Vol6 value: the lower half rises from 12000 to
        /// 500 below the centre and the upper half from the centre to 123500, both in steps of 500.
        /// Building therefore reads hardware and depends on the Vol6 lists being filled.
        /// </summary>
        private void buildRefVolTable2()
        {
            int volVal = 0;
            // getVol with bHWAction true reads the current Vol6 code from its register pair and
            // returns its position in volVal, or -1 when the code is not listed, including when
            // Vol6ToSMBVal is empty.
            getVol(11, ref volVal, true);
            // Vol6 values are multiples of 1000, so the centre is a multiple of 500 and every
            // division below is exact; Vol6 at 120000 gives a centre of 60000.
            long centreVoltage = (volVal >= 0) ? (this.vt.Vol6[volVal] / 2L) : 0xea60L;
            long lowerEndCode = 1L;
            // The lower half stops one step of 500 short of the centre, so the centre value
            // appears only once, as the first upper entry.
            long lowerTop = centreVoltage - 0x1f4L;
            long upperStartCode = 0x80L;
            long upperStart = centreVoltage;
            // Clearing lets this builder run again after a voltage change without leaving a second
            // copy of the table.
            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();
            // Counts the 500 steps from 12000 up to just below the midpoint, plus one. Vol6 spans
            // 60000 to 220000, so the midpoint stays within 30000 to 110000. Because of that,
            // neither lowerEndCode - lowerStartCode here nor upperEndCode - upperStartCode below can become zero.
            int lowerStartCode = (int) ((lowerTop - 0x2ee0L) / 500L) + 1;
            // With centre 60000, lowerStartCode is 96: code 96 gets 12000 and code 1 gets 12000 +
            // |(1 - 96) * 47500 / -95| = 59500, so values rise as codes fall.
            for (int i = lowerStartCode; i >= lowerEndCode; i--)
            {
                // Codes above 127 are clamped to 127, so a centre of 76000 or more gives several
                // entries the same code, and IndexOf on the code list returns the first of them.
                this.vt.DDRRef2ToSMBVal.Add((i > 0x7f) ? 0x7f : i);
                this.vt.DDRRef2.Add(0x2ee0L + Math.Abs(((i - lowerStartCode) * (lowerTop - 0x2ee0L)) / (lowerEndCode - lowerStartCode)));
            }
            // For centre 60000, upperEndCode is (123500 - 60000) / 500 + 128 = 255, so codes 128
            // to 255 cover 60000 to 123500.
            int upperEndCode = (int) ((123500L - upperStart) / 500L) + ((int) upperStartCode);
            for (int j = (int) upperStartCode; j <= upperEndCode; j++)
            {
                // Codes above 254 are clamped to 254; in the 60000 example code 255 becomes a
                // second 254, and a lower centre clamps more entries in the same way.
                this.vt.DDRRef2ToSMBVal.Add((j > 0xfe) ? 0xfe : j);
                this.vt.DDRRef2.Add(upperStart + Math.Abs(((j - upperStartCode) * (123500L - upperStart)) / (upperEndCode - upperStartCode)));
            }
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, both
        /// in steps of 500, the same values buildRefVolTable2 yields for a 60000 centre but without
        /// its code clamping; the result goes into the separate DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            int index = 0x60;
            while (index >= 1L)
            {
                this.vt.DDRRef3ToSMBVal.Add(index);
                this.vt.DDRRef3.Add(0x2ee0L + Math.Abs((long) (((index - 96L) * 47500L) / -95L)));
                index--;
            }
            index = 0x80;
            while (index <= 0xff)
            {
                this.vt.DDRRef3ToSMBVal.Add(index);
                this.vt.DDRRef3.Add(0xea60L + Math.Abs((long) (((index - 128L) * 63500L) / 127L)));
                index++;
            }
        }

        /// <summary>
        /// Vol4 layout for DDRRef4: 60000 to 99000 on codes 168 down to 129, then 100000 to 200000
        /// on codes 0 to 100.
        /// </summary>
        private void buildRefVolTable4()
        {
            int index = 0xa8;
            while (index >= 0x81)
            {
                this.vt.DDRRef4ToSMBVal.Add(index);
                this.vt.DDRRef4.Add(0xea60L + Math.Abs((long) (((index - 168L) * 39000L) / -39L)));
                index--;
            }
            index = 0;
            while (index <= 100)
            {
                this.vt.DDRRef4ToSMBVal.Add(index);
                this.vt.DDRRef4.Add(100000L + Math.Abs((long) ((index * 100000L) / 100L)));
                index++;
            }
        }

        /// <summary>
        /// Same as buildVolTable1 but for DDRRef5: -1, then 60000 to 152000 in steps of 500, with
        /// no code list, because GT voltage is applied through setGTVol with the value itself.
        /// </summary>
        private void buildRefVolTable5()
        {
            long startValue = 0xea60L;
            long endValue = 152000L;
            long item = 0L;
            int stepIndex = 0;
            this.vt.DDRRef5.Add(-1L);
            do
            {
                item = startValue + (500L * stepIndex);
                this.vt.DDRRef5.Add(item);
                stepIndex++;
            }
            while (item != endValue);
        }

        /// <summary>
        /// Vol4 layout again, here for DDRRef6 and its codes.
        /// </summary>
        private void buildRefVolTable6()
        {
            int index = 0xa8;
            while (index >= 0x81)
            {
                this.vt.DDRRef6ToSMBVal.Add(index);
                this.vt.DDRRef6.Add(0xea60L + Math.Abs((long) (((index - 168L) * 39000L) / -39L)));
                index--;
            }
            index = 0;
            while (index <= 100)
            {
                this.vt.DDRRef6ToSMBVal.Add(index);
                this.vt.DDRRef6.Add(100000L + Math.Abs((long) ((index * 100000L) / 100L)));
                index++;
            }
        }

        /// <summary>
        /// Vol2 layout for DDRRef7: codes 45 down to 1 and then 128 to 223, covering 60000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            int index = 0x2d;
            while (index >= 1L)
            {
                this.vt.DDRRef7ToSMBVal.Add(index);
                this.vt.DDRRef7.Add(0xea60L + Math.Abs((long) (((index - 45L) * 44000L) / -44L)));
                index--;
            }
            index = 0x80;
            while (index <= 0xdf)
            {
                this.vt.DDRRef7ToSMBVal.Add(index);
                this.vt.DDRRef7.Add(105000L + Math.Abs((long) (((index - 128L) * 95000L) / 95L)));
                index++;
            }
        }

        /// <summary>
        /// Vol4 layout for DDRRef8, 141 entries from 60000 to 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int index = 0xa8;
            while (index >= 0x81)
            {
                this.vt.DDRRef8ToSMBVal.Add(index);
                this.vt.DDRRef8.Add(0xea60L + Math.Abs((long) (((index - 168L) * 39000L) / -39L)));
                index--;
            }
            index = 0;
            while (index <= 100)
            {
                this.vt.DDRRef8ToSMBVal.Add(index);
                this.vt.DDRRef8.Add(100000L + Math.Abs((long) ((index * 100000L) / 100L)));
                index++;
            }
        }

        /// <summary>
        /// Vol3 layout for DDRRef9: codes 163 down to 129 and then 0 to 105, covering 60000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int index = 0xa3;
            while (index >= 0x81)
            {
                this.vt.DDRRef9ToSMBVal.Add(index);
                this.vt.DDRRef9.Add(0xea60L + Math.Abs((long) (((index - 163L) * 34000L) / -34L)));
                index--;
            }
            index = 0;
            while (index <= 0x69)
            {
                this.vt.DDRRef9ToSMBVal.Add(index);
                this.vt.DDRRef9.Add(95000L + Math.Abs((long) ((index * 105000L) / 105L)));
                index++;
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 and codes 0 to 80 give 330000 to 410000, 91
        /// entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable10()
        {
            int index = 0x8a;
            while (index >= 0x81)
            {
                this.vt.DDRRef10ToSMBVal.Add(index);
                this.vt.DDRRef10.Add(320000L + Math.Abs((long) (((index - 138L) * 9000L) / -9L)));
                index--;
            }
            index = 0;
            while (index <= 80)
            {
                this.vt.DDRRef10ToSMBVal.Add(index);
                this.vt.DDRRef10.Add(330000L + Math.Abs((long) ((index * 80000L) / 80L)));
                index++;
            }
        }

        /// <summary>
        /// Applies the entry at list position pos of setting Vol to the hardware; pos must be in
        /// range for that list, or the indexer throws. Ids that SystemInfor rejects write nothing,
        /// and ids without a case are ignored. The m_ caches are not updated here, so a following
        /// getVol with bHWAction true is what refreshes them.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (SystemInfor(3, 0) != "")
                    {
                        // The ratio chosen from RingRatio is passed straight to the base setter.
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    }
                    break;

                case 6:
                    if (SystemInfor(6, 0) != "")
                    {
                        // The same table value goes to both setters. The "on" marker makes later
                        // getVol calls take the value from getVCoreOffset instead of the BIOS
                        // setting.
                        this.setVol1((int)this.vt.Vol1[pos]);
                        this.setRingVol((int)this.vt.Vol1[pos]);
                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case 7:
                    if (SystemInfor(7, 0) != "")
                    {
                        // Applies the same 0-to-128 substitution that getVol uses on read, so both
                        // sides agree on which code stands for position 45.
                        Class_MSISMBService.ByteWrite(0x20, 1, (this.vt.Vol2ToSMBVal[pos] == 0) ? 0x80 : this.vt.Vol2ToSMBVal[pos]);
                    }
                    break;

                case 8:
                    if (SystemInfor(8, 0) != "")
                    {
                        // Writes the code paired with pos, substituting 0 for 128 as getVol does
                        // on read; the later SMB cases follow this pattern with their own register
                        // pair and code list.
                        Class_MSISMBService.ByteWrite(0x20, 2, (this.vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol3ToSMBVal[pos]);
                    }
                    break;

                case 9:
                    if (SystemInfor(9, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 2, (this.vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol4ToSMBVal[pos]);
                    }
                    break;

                case 10:
                    if (SystemInfor(10, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 3, (this.vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol5ToSMBVal[pos]);
                    }
                    break;

                case 11:
                    if (SystemInfor(11, 0) != "")
                    {
                        // Moves toward the target in jumps of at most five list positions, writing
                        // each intermediate code in turn.
                        int volVal = 0;
                        // Reads the present position first, so the ramp starts from the value the
                        // hardware currently holds.
                        getVol(11, ref volVal, true);
                        if (volVal < 0)
                        {
                            // The current code is not in the table, so the target is written directly.
                            volVal = pos;
                        }
                        // From position 60 to 72 the loop writes positions 65, 70 and 72; from 72
                        // to 60 it writes 67, 62 and 60. When pos equals the current position, a
                        // single write of that code happens.
                        if (pos >= volVal)
                        {
                            do
                            {
                                // The ternary caps each jump at five positions, and the last pass
                                // lands exactly on pos, which ends the loop.
                                volVal = ((pos > (volVal + 5)) ? (volVal + 5) : pos);
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[volVal] == 0x80) ? 0 : this.vt.Vol6ToSMBVal[volVal]);
                            }
                            while (pos != volVal);
                        }
                        else
                        {
                            do
                            {
                                volVal = ((pos < (volVal - 5)) ? (volVal - 5) : pos);
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[volVal] == 0x80) ? 0 : this.vt.Vol6ToSMBVal[volVal]);
                            }
                            while (pos != volVal);
                        }
                    }
                    break;

                case 0x11:
                    // The GPIO call runs before the SystemInfor test and regardless of it, for
                    // each of ids 0x11 to 0x13.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x11, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(40, 3, (this.vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 0x12:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x12, 0) != "")
                    {
                        // Ids 0x12 and 0x13 both use DDRRef2ToSMBVal and differ only in port, so
                        // pos must come from the current DDRRef2 build. Code 128 is written as 0,
                        // and getVol reads 0 back as 128, so the pair round-trips.
                        Class_MSISMBService.ByteWrite(40, 1, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;

                case 0x13:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x13, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(40, 2, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;

                case 20:
                    if (SystemInfor(20, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 1, (this.vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;

                case 0x15:
                    if (SystemInfor(0x15, 0) != "")
                    {
                        // Mirrors id 6 for GT voltage: the value goes to setGTVol, and the GPU
                        // marker redirects later reads to getGTOffset.
                        this.setGTVol((int)this.vt.DDRRef5[pos]);
                        this.read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case 0x16:
                    if (SystemInfor(0x16, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 3, (this.vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;

                case 0x17:
                    if (SystemInfor(0x17, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 2, (this.vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;

                case 0x18:
                    if (SystemInfor(0x18, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 3, (this.vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef8ToSMBVal[pos]);
                    }
                    break;

                case 0x19:
                    if (SystemInfor(0x19, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 3, (this.vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;

                case 0x1a:
                    if (SystemInfor(0x1a, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;

                case 0x1b:
                    if (SystemInfor(0x1b, 0) != "")
                    {
                        // Offset slots match getVol: ids 0x1b to 0x20 use slots 0, 2, 1, 3, 4 and
                        // 5, and the value written is the list entry, a multiple of 100 from 0 to
                        // 99000.
                        this.setVolOffset(0, (int)this.vt.VolOffset1[pos]);
                    }
                    break;

                case 0x1c:
                    if (SystemInfor(0x1c, 0) != "")
                    {
                        this.setVolOffset(2, (int)this.vt.VolOffset2[pos]);
                    }
                    break;

                case 0x1d:
                    if (SystemInfor(0x1d, 0) != "")
                    {
                        this.setVolOffset(1, (int)this.vt.VolOffset3[pos]);
                    }
                    break;

                case 30:
                    if (SystemInfor(30, 0) != "")
                    {
                        this.setVolOffset(3, (int)this.vt.VolOffset4[pos]);
                    }
                    break;

                case 0x1f:
                    if (SystemInfor(0x1f, 0) != "")
                    {
                        this.setVolOffset(4, (int)this.vt.VolOffset5[pos]);
                    }
                    break;

                case 0x20:
                    if (SystemInfor(0x20, 0) != "")
                    {
                        this.setVolOffset(5, (int)this.vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Answers capability and label queries by id. Ids missing from the switch return an empty
        /// string, which buildTable, getVol and setVol treat as an unsupported setting, while "1"
        /// and label strings both count as supported.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            switch (info)
            {
                case 100:
                    str = "Intel";
                    break;

                case 0x65:
                    // Ids 0x65 and 0x67 both return the board string sMB, which the "Z3" tests
                    // below also inspect.
                    str = sMB;
                    break;

                case 0x66:
                    str = "Intel";
                    break;

                case 0x67:
                    str = sMB;
                    break;

                case 0x68:
                    str = "Nuvoton";
                    break;

                case 0x69:
                    str = this.GetSuperIO();
                    break;

                case 3:
                    // Ring ratio support follows the CPU object's mailbox lock state at the moment
                    // of the call, so this answer can change while the program runs.
                    str = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case 4:
                    str = "CPU Ratio";
                    break;

                case 1:
                    str = "1";
                    break;

                case 2:
                    str = "1";
                    break;

                case 5:
                    // Base clock, CPU core voltage, GT voltage and id 0x4d are offered only when
                    // sMB contains "Z3"; otherwise their tables stay empty and their reads and
                    // writes are skipped.
                    str = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case 0x24:
                    str = "1";
                    break;

                case 0x27:
                    str = "1";
                    break;

                case 6:
                    str = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;

                case 11:
                    str = "DRAM voltage";
                    break;

                case 0x10:
                    str = "DDR VREF";
                    break;

                case 0x15:
                    str = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;

                case 0x17:
                    str = "PCH voltage";
                    break;

                case 0x2b:
                    str = "DRAM voltage";
                    break;

                case 0x2c:
                    str = "CPU IO voltage";
                    break;

                case 0x2d:
                    str = "CPU SA voltage";
                    break;

                case 0x2e:
                    str = "PCH voltage";
                    break;

                case 0x3b:
                    str = "CPU fan 1";
                    break;

                case 0x3d:
                    str = "SYS fan 1";
                    break;

                case 0x3e:
                    str = "SYS fan 2";
                    break;

                case 0x4c:
                    str = "1";
                    break;

                case 0x4d:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;

                case 0x51:
                    str = "CPU";
                    break;

                case 0x5d:
                    str = "CPU socket";
                    break;

                case 0x52:
                    str = "System";
                    break;

                case 0x60:
                    str = "Intel";
                    break;

                case 0x63:
                    str = "Realtek";
                    break;

                case 0x6D:
                    str = "1";
                    break;

                case 0x6F:
                {
                    byte newBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Shifting a byte right by seven leaves only its top bit, so 0x85 yields "1"
                    // and 0x7F yields "".
                    str = newBios >> 7 == 1 ? "1" : "";
                    break;
                }

                case 0x6E:
                {
                    byte newFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking bit 6 first makes the shift give exactly 0 or 1; 0x45 masks to 0x40,
                    // shifts to 1 and yields "1".
                    newFlag = (byte)(newFlag & 0x40);
                    str = newFlag >> 6 == 1 ? "1" : "";
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the display label for a setting id, looked up in the application's resources
        /// where a key is used. It applies the same LockMailBox and "Z3" conditions as SystemInfor,
        /// so a hidden setting gets an empty label; FindResource throws when a key is missing, and
        /// ids with no case return an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case 3:
                    str = this.CPU.LockMailBox() ? "" : ((string) Application.Current.FindResource("m_Ringratio"));
                    break;

                case 6:
                    str = sMB.Contains("Z3") ? ((string) Application.Current.FindResource("m_CPUCore_V")) : "";
                    break;

                case 11:
                    str = (string) Application.Current.FindResource("m_DRAM_V");
                    break;

                case 0x10:
                    str = "DDR VREF";
                    break;

                case 0x15:
                    str = sMB.Contains("Z3") ? ((string) Application.Current.FindResource("m_GT_V")) : "";
                    break;

                case 0x17:
                    str = (string) Application.Current.FindResource("m_PCH_V");
                    break;

                case 0x2b:
                    str = (string) Application.Current.FindResource("m_DRAM_V");
                    break;

                case 0x2c:
                    str = (string) Application.Current.FindResource("m_IO_V");
                    break;

                case 0x2d:
                    str = (string) Application.Current.FindResource("m_SA_V");
                    break;

                case 0x2e:
                    str = (string) Application.Current.FindResource("m_PCH_V");
                    break;

                case 0x3b:
                    str = "CPU fan 1";
                    break;

                case 0x3d:
                    str = "SYS fan 1";
                    break;

                case 0x3e:
                    str = "SYS fan 2";
                    break;

                case 0x51:
                    str = "CPU core";
                    break;

                case 0x5d:
                    str = "CPU socket";
                    break;

                case 0x52:
                    str = (string) Application.Current.FindResource("m_SYS");
                    break;
            }
            return str;
        }

        /// <summary>
        /// Records the SMB register pair behind each setting: every _SLV and _PORT pair equals the
        /// two literals passed to ByteRead and ByteWrite for that setting, for example 42 and 2 for
        /// Vol4. The methods pass the numbers directly, so a change to a register must be made in
        /// both places. Several members share a value, which C# allows.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 128,
            VOL1_PORT = 0,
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
            REFVOL5_SLV = 128,
            REFVOL5_PORT = 1,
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
        /// Upper warning limits per setting in table units, equal to the literals IsWarningLevel
        /// and getWarningLevel compare against; every _Lower member is 0, matching the fixed
        /// minIndex of 0, except FSB_Lower, which is the 97 used for FSB.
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
            VolOffset6_Lower = 0
        }
    }
}
