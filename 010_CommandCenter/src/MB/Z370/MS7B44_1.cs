/*
 * Drives the voltage, ratio and fan settings for one mainboard model. It builds lookup tables that
 * pair each selectable value with the raw code a regulator expects, then reads and writes those
 * codes over SMBus, through the up9506 accessor, or through Super I/O sensor reads. The
 * constructor fills the tables first by running buildTable for 32 indices in parallel, then
 * creates up9506 and stores the DRAM frequency that later picks some defaults. Callers work in
 * table indices: getVol reads hardware and returns the index through pos1, setVol writes the code
 * at an index, getVolDefault returns a default index, and IsWarningLevel and getWarningLevel
 * compare table values with VOLTAGE_THRESHOLD. A non-empty string from SystemInfor is the switch
 * that lets an item's table be built and its hardware be touched.
 */
namespace CommandCenter.MB.Z370
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// For SMBus items each vt value list has a code list of the same length, such as Vol2 and
    /// Vol2ToSMBVal, and one index addresses both: the value at index k is produced by writing the
    /// code at index k. Values are integers that getVol divides by 100000 on return, so 120000
    /// comes back as 1.2.
    /// </summary>
    class MS7B44_1 : Mainboard
    {
        /// <summary>
        /// Pairs an SMBus slave address with a port for each regulator that getVol and setVol reach
        /// through ByteRead and ByteWrite. Enum members may share a value, so several items sit on
        /// one slave at different ports, and a few items resolve to exactly the same slave and port
        /// pair.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,

            /// <summary>
            /// getVol and setVol reach VOL1 and REFVOL5 through up9506 with the literal 0x8a, the
            /// same value as this slave entry, instead of through ByteRead and ByteWrite.
            /// </summary>
            VOL1_SLV = 0x8a,
            VOL1_PORT = 0xff,

            /// <summary>
            /// Slave 0x20 carries VOL2, VOL3 and REFVOL8 on ports 1, 2 and 3.
            /// </summary>
            VOL2_SLV = 0x20,
            VOL2_PORT = 1,

            VOL3_SLV = 0x20,
            VOL3_PORT = 2,

            VOL4_SLV = 0x2a,
            VOL4_PORT = 2,

            /// <summary>
            /// Slave 0x26 carries VOL5 on port 3, VOL6 on port 1 and REFVOL7 on port 2.
            /// </summary>
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,

            VOL6_SLV = 0x26,
            VOL6_PORT = 1,

            /// <summary>
            /// Slave 0x28 carries REFVOL1, REFVOL2 and REFVOL3 on ports 3, 1 and 2.
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,

            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 1,

            REFVOL5_SLV = 0x8a,
            REFVOL5_PORT = 0xff,

            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 3,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,

            /// <summary>
            /// REFVOL9 uses the same slave and port as REFVOL6, so a write to either changes the
            /// register both read back.
            /// </summary>
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 3,

            /// <summary>
            /// REFVOL10 uses the same slave and port as VOL6, so a write to either changes the
            /// register both read back.
            /// </summary>
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        };

        /// <summary>
        /// Limits in the same integer units as the vt tables that mark a setting as risky.
        /// IsWarningLevel and getWarningLevel read only the _Upper values for voltages and both
        /// bounds for FSB; a voltage warns once it reaches the upper value, so Vol2 first warns at
        /// 121000, which is index 61 of the Vol2 table.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel uses strict comparisons, so 97 and 103 themselves are allowed;
            /// getWarningLevel looks both up as float entries of vt.FSB.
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

            Vol6_Upper = 146000,
            Vol6_Lower = 0,

            /// <summary>
            /// RefVol_Upper belongs to REFVOL1 and is compared against vt.DDRRef, whose values run
            /// from 124000 to 377000, so 281000 is first reached at index 157.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,

            /// <summary>
            /// RefVol2_Upper and RefVol3_Upper are both tested against vt.DDRRef2, the table that
            /// buildRefVolTable2 derives from the DRAM voltage.
            /// </summary>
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
            /// In IsWarningLevel and getWarningLevel, offsets 1 and 2 both use the VolOffset2
            /// limit, and offsets 4, 5 and 6 all use the VolOffset4 limit.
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
        };

        //variables defination
        float fdramfreq = 0.0f;

        /// <summary>
        /// An exception thrown in any buildTable call surfaces from Parallel.For as an
        /// AggregateException, so a failing SMBus read during table building stops construction.
        /// </summary>
        public MS7B44_1()
        {
            // The INI file under the Windows directory supplies overrides; getVol reads its VOL
            // section for the ring ratio before it asks the BIOS.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for the integers 0 to 31 concurrently, each taken as a SYSTEMINFOR
            // value, so tables fill in no fixed order. buildRefVolTable2 reads vt.Vol6 through
            // getVol and sees whatever state that table is in at that moment, falling back to a
            // 60000 base when the lookup yields index -1.
            Parallel.For(0, 32, delegate(int i)
            {
                // Logs the SYSTEMINFOR name of each index before its table is built, so log order
                // follows thread scheduling rather than index order.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            
            // up9506 is built on the SMBus service; in this class getVol and setVol call it only
            // for VOL1 and REFVOL5.
            up9506 = new UPI.uP9506(Class_MSISMBService);
            double ret = 0.0;
            // Only the returned frequency is stored; getVolDefault compares it with 2300 to choose
            // the VOL2 and VOL3 defaults.
            fdramfreq = GetDRAMFrequency(ref ret, getCPUClock(true));
        }

        /// <summary>
        /// Returns the current value of one item divided by 100000 and sets pos1 to its table
        /// index. With bHWAction false, or when SystemInfor reports the item as unsupported,
        /// nothing is read: pos1 stays 0 and the last cached m_ value is returned. When a read code
        /// is not in its table, pos1 becomes -1 and the cached value is kept.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float pos = 0.0f;
            byte tmp = 0;
            List<string> VMODE = new List<string>();
            string strTemp = "";
            bool flag = false;

            // pos1 starts at 0 so callers get index 0 whenever no hardware read takes place.
            pos1 = 0;
            switch (Vol)
            {
                // The ring ratio result is the index, not the ratio: pos1 is copied into pos, so
                // index 12 returns 12 / 100000 = 0.00012.
                case ((int)VolType.RING_RATIO):
                    //RING access
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_Ratio) != "")
                    {
                        // A non-blank Ring entry in the INI file wins over the BIOS value; it is
                        // parsed with Convert.ToInt16, so a non-numeric entry throws out of
                        // getVol.
                        strTemp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strTemp))
                        {
                            // flag reports whether the BIOS item was found; a missing item, or a
                            // string StringToInt rejects, sets pos to -1, which is then looked up
                            // in vt.RingRatio like any other ratio.
                            strTemp = Class_MSIBIOSDataService.GetBIOS(ref VMODE, "Ring Ratio", ref flag);
                            if (flag)
                            {
                                try
                                {
                                    pos = Class_LogMessage.StringToInt(strTemp);
                                }
                                catch (Exception err)
                                {
                                    pos = -1;
                                }
                            }
                            else
                                pos = -1;
                        }
                        else
                            pos = Convert.ToInt16(strTemp);

                        // pos1 is -1 when the ratio is not an entry of vt.RingRatio.
                        pos1 = vt.RingRatio.IndexOf(pos);
                    }
                    pos = (float)pos1;
                    break;
                 case ((int)VolType.VOL1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // The reading need not equal a table entry, so it is snapped to the
                        // vt.Vol1 entry ranked first by GetVoltageDiscount, and m_Vol1 then caches
                        // that table value rather than the raw reading.
                        m_Vol1 = up9506.getVCoreVoltage(0x8a);
                        
                        // First() throws on an empty vt.Vol1; the table is built only when
                        // SystemInfor(VOL1) is non-empty, the same test that guards this read.
                        // Index 0 is the -1 entry from buildVolTable1.
                        pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    pos = m_Vol1;
                    break;
                case ((int)VolType.VOL2):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        // Codes 0 and 128 name one setting on this regulator: the table stores 128
                        // and setVol sends 0 for it, so a read of 0 is turned back into 128 before
                        // the lookup. Example: a read of 0 finds code 128 at index 45, value
                        // 105000, returned as 1.05.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (tmp == 0)
                            tmp = 128;

                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)tmp);
                        // Index -1 leaves m_Vol2 unchanged, so the previous value is returned
                        // together with pos1 = -1.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count<long>())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    pos = m_Vol2;
                    break;
                case ((int)VolType.VOL3):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                    {
                        // Here the folding runs the other way: this table holds code 0 and no 128,
                        // so a read of 128 is looked up as 0. Example: a read of 15 is index 35 +
                        // 15 = 50, value 110000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (tmp == 128)
                            tmp = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count<long>())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    pos = m_Vol3;
                    break;
                case ((int)VolType.VOL4):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                    {
                        // Same 128-to-0 folding as VOL3; codes 168 down to 129 cover 60000 to
                        // 99000 and codes 0 to 100 cover 100000 to 200000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (tmp == 128)
                            tmp = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count<long>())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    pos = m_Vol4;
                    break;
                case ((int)VolType.VOL5):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                    {
                        // Same folding; code 10 sits at index 60 + 10 = 70, value 130000, returned
                        // as 1.3.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tmp == 128)
                            tmp = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count<long>())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    pos = m_Vol5;
                    break;
                case ((int)VolType.VOL6):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        // Uses the 0-to-128 folding like VOL2, since vt.Vol6ToSMBVal holds 60 down
                        // to 1 and 128 to 188 but no 0; a read of 0 lands on index 60, value
                        // 120000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (tmp == 0) tmp = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count<long>())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    pos = m_Vol6;
                    break;
                case ((int)VolType.REFVOL1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                    {
                        // Folds 128 into 0; code 0 is index 126 of vt.DDRRef, value 250000,
                        // returned as 2.5.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tmp == 128)
                            tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count<long>())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    pos = m_RefVol1;
                    break;
                case ((int)VolType.REFVOL2):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                    {
                        // Decodes through vt.DDRRef2, whose codes and values buildRefVolTable2
                        // derived from the DRAM voltage at build time, so the same code maps to a
                        // different value once that table is rebuilt for another DRAM setting.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (tmp == 0)
                            tmp = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count<long>())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    pos = m_RefVol2;
                    break;
                case ((int)VolType.REFVOL3):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                    {
                        // REFVOL3 reads its own port but decodes through the same DDRRef2 lists as
                        // REFVOL2, storing the result in m_RefVol3.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmp == 0)
                            tmp = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count<long>())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    pos = m_RefVol3;
                    break;
                case ((int)VolType.REFVOL4):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                    {
                        // Same layout as VOL4: codes 168 down to 129, then 0 to 100, with 128
                        // folded into 0.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count<long>())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    pos = m_RefVol4;
                    break;
                case ((int)VolType.REFVOL5):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                    {
                        // The reading from up9506 is snapped to the vt.DDRRef5 entry ranked first
                        // by GetVoltageDiscount, as VOL1 does; that table also starts with a -1
                        // entry.
                        m_RefVol5 = up9506.getGPUVoltage(0x8a);

                        pos1 = vt.DDRRef5.IndexOf((long)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    pos = m_RefVol5;
                    break;
                case ((int)VolType.REFVOL6):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                    {
                        // Decoded with the REFVOL4 layout: codes 168 down to 129 give 60000 to
                        // 99000 and codes 0 to 100 give 100000 to 200000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count<long>())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    pos = m_RefVol6;
                    break;
                case ((int)VolType.REFVOL7):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                    {
                        // Folds 0 into 128; vt.DDRRef7 holds codes 40 down to 1 and then 128 to
                        // 228, so a read of 0 gives index 40, value 100000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (tmp == 0)
                            tmp = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count<long>())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    pos = m_RefVol7;
                    break;
                case ((int)VolType.REFVOL8):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                    {
                        // Folds 128 into 0; code 0 is index 45 of vt.DDRRef8, value 105000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        if (tmp == 128)
                            tmp = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count<long>())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    pos = m_RefVol8;
                    break;
                case ((int)VolType.REFVOL9):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                    {
                        // Decoded with the VOL3 layout: codes 163 down to 129, then 0 to 105.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (tmp == 128)
                            tmp = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count<long>())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    pos = m_RefVol9;
                    break;
                case ((int)VolType.REFVOL10):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                    {
                        // vt.DDRRef10 spans 320000 to 410000: codes 138 down to 129 give 320000 to
                        // 329000 and codes 0 to 80 give 330000 to 410000, so code 0 is index 10.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (tmp == 128)
                            tmp = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count<long>())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    pos = m_RefVol10;
                    break;
                case ((int)VolType.VOLTAGEOFFSET1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET1) != "")
                    {
                        // Offsets are read by channel number: VOLTAGEOFFSET1 to 6 use channels 0,
                        // 2, 1, 3, 4 and 5, and setVol uses the same mapping, so a value written
                        // to an offset is read back from the same channel.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset must equal a table entry exactly, a multiple of 100 up to
                        // 99000, or pos1 becomes -1; unlike VOL1, m_VolOffset1 is not snapped to
                        // the table.
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }
                    pos = m_VolOffset1;
                    break;
                case ((int)VolType.VOLTAGEOFFSET2):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }
                    pos = m_VolOffset2;
                    break;
                case ((int)VolType.VOLTAGEOFFSET3):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }

                    pos = m_VolOffset3;
                    break;
                case ((int)VolType.VOLTAGEOFFSET4):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }

                    pos = m_VolOffset4;
                    break;
                case ((int)VolType.VOLTAGEOFFSET5):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }
                    pos = m_VolOffset5;
                    break;
                case ((int)VolType.VOLTAGEOFFSET6):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }
                    pos = m_VolOffset6;
                    break;
                case ((int)VolType.VOLTAGEINFO1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEINFO1) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    // Sensor readings are multiplied by 100 here and divided by 100000 at the end,
                    // a net division by 1000: a reading of 1200 returns 1.2. This item reads once
                    // with no retry and leaves pos1 at 0.
                    pos = m_HWVol1 * 100;
                    break;
                case ((int)VolType.VOLTAGEINFO2):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEINFO2) != "")
                    {
                        // Retries while the reading is zero or negative, up to seven reads: nTimes
                        // is tested after each read and the loop breaks once it passes 5, so a
                        // sensor that stays at 0 makes getVol return 0.
                        int nTimes = 0;
                        do
                        {
                            // The reading is doubled before the <= 0 test and before it is cached
                            // in m_HWVol2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (nTimes > 5)
                            {
                                break;
                            }
                            nTimes++;
                        } while (m_HWVol2 <= 0);
                    }
                    pos = m_HWVol2 * 100;
                    break;
                case ((int)VolType.VOLTAGEINFO3):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEINFO3) != "")
                    {
                        int nTimes = 0;
                        do
                        {
                            // VOLTAGEINFO3, 6 and 7 all pass the same argument to hw_GetnVolt,
                            // each caching into its own m_HWVol field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTimes > 5)
                            {
                                break;
                            }
                            nTimes++;
                        } while (m_HWVol3 <= 0);
                    }
                    pos = m_HWVol3 * 100;
                    break;
                case ((int)VolType.VOLTAGEINFO4):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEINFO4) != "")
                    {
                        int nTimes = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (nTimes > 5)
                            {
                                break;
                            }
                            nTimes++;
                        } while (m_HWVol4 <= 0);
                    }
                    pos = m_HWVol4 * 100;
                    break;
                case ((int)VolType.VOLTAGEINFO5):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEINFO5) != "")
                    {
                        int nTimes = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (nTimes > 5)
                            {
                                break;
                            }
                            nTimes++;
                        } while (m_HWVol5 <= 0);
                    }
                    pos = m_HWVol5 * 100;
                    break;
                case ((int)VolType.VOLTAGEINFO6):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEINFO6) != "")
                    {
                        int nTimes = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTimes > 5)
                            {
                                break;
                            }
                            nTimes++;
                        } while (m_HWVol6 <= 0);
                    }
                    pos = m_HWVol6 * 100;
                    break;
                case ((int)VolType.VOLTAGEINFO7):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGEINFO7) != "")
                    {
                        int nTimes = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTimes > 5)
                            {
                                break;
                            }
                            nTimes++;
                        } while (m_HWVol7 <= 0);
                    }
                    pos = m_HWVol7 * 100;
                    break;
            }

            // Float division: 121000 becomes 1.21. A VolType without a case leaves pos at 0 and
            // returns 0.
            float posf = pos / 100000; ;
            return posf;
        }

        /// <summary>
        /// Returns a default as a table index stored in a double, not as a value. It is -1 for a
        /// VolType without a case, and also when the default value or code is not found in its
        /// table, for instance when that table was never built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                case ((int)VolType.RING_RATIO):
                    //RING access
                    value = 0;
                    break;
                case ((int)VolType.VRATIO):
                    //CPU VID(ratio) access
                    int m = 0, min = 0;
                    // Only m, the highest non-turbo ratio, chooses the default; the result is its
                    // index in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref m, ref min);
                    value = vt.Multiplier.IndexOf((float)m);
                    break;
                case ((int)VolType.GRATIO):
                    //GPU VID(ratio) access
                    if (SystemInfor((int)SYSTEMINFOR.GRATIO) != "")
                    {
                        int micVid = 0;
                        // The current GPU ratio is read from a fixed memory-mapped address and
                        // returned as its index in vt.GPURatio; SystemInfor returns "1" for
                        // GRATIO, so this guard passes.
                        micVid = Class_PELRAVELCommService.readMemory(0xfed15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(micVid));
                    }
                    break;
                case ((int)VolType.VOL1):
                    // buildVolTable1 puts -1 at index 0, so the test below swaps 120000 for -1 and
                    // the default becomes index 0; an empty vt.Vol1 makes vt.Vol1[0] throw.
                    long pos1 = 120000;
                    if (vt.Vol1[0] < 0) pos1 = -1;
                    value = vt.Vol1.IndexOf(pos1);
                    break;
                case ((int)VolType.VOL2):
                    // fdramfreq from the constructor decides: at 2300 or above the default is the
                    // index of 115000, index 55; below that it is the index of code 128, index 45,
                    // value 105000.
                    if (fdramfreq >= 2300.0f)
                    {
                        value = vt.Vol2.IndexOf(115000);
                    }
                    else
                        value = vt.Vol2ToSMBVal.IndexOf((int)128);
                    break;
                case ((int)VolType.VOL3):
                    // Likewise, at 2300 or above the default is 110000 at index 50, otherwise code
                    // 0 at index 35, value 95000.
                    if (fdramfreq >= 2300.0f)
                    {
                        value = vt.Vol3.IndexOf(110000);
                    }
                    else
                        value = vt.Vol3ToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.VOL4):
                    // Code 0 is index 40 of vt.Vol4, value 100000.
                    value = vt.Vol4ToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.VOL5):
                    // bNewCPU picks 130000 at index 70 over 120000 at index 60.
                    value = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case ((int)VolType.VOL6):
                    // Code 128 is index 60 of vt.Vol6, value 120000.
                    value = vt.Vol6ToSMBVal.IndexOf((int)128);
                    break;
                case ((int)VolType.REFVOL1):
                    // Code 0 is index 126 of vt.DDRRef, value 250000.
                    value = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.REFVOL2):
                    // Code 128 is the first upper entry of vt.DDRRef2 and carries base_vol; with
                    // the DRAM at 120000 it is index 96, value 60000.
                    value = vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case ((int)VolType.REFVOL3):
                    // REFVOL3 shares the DDRRef2 default with REFVOL2.
                    value = vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case ((int)VolType.REFVOL4):
                    // Code 0 is index 40 of vt.DDRRef4, value 100000.
                    value = vt.DDRRef4ToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.REFVOL5):
                    // Same -1 handling as VOL1, so the default resolves to index 0.
                    long pos2 = 100000;
                    if (vt.DDRRef5[0] < 0) pos2 = -1;
                    value = vt.DDRRef5.IndexOf(pos2);
                    break;
                case ((int)VolType.REFVOL6):
                    // Code 0 is index 40 of vt.DDRRef6, value 100000.
                    value = vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.REFVOL7):
                    // Code 128 is index 40 of vt.DDRRef7, value 100000.
                    value = vt.DDRRef7ToSMBVal.IndexOf((int)128);
                    break;
                case ((int)VolType.REFVOL8):
                    // Code 0 is index 45 of vt.DDRRef8, value 105000.
                    value = vt.DDRRef8ToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.REFVOL9):
                    // Code 0 is index 35 of vt.DDRRef9, value 95000.
                    value = vt.DDRRef9ToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.REFVOL10):
                    // Code 0 is index 10 of vt.DDRRef10, value 330000.
                    value = vt.DDRRef10ToSMBVal.IndexOf((int)0);
                    break;
                case ((int)VolType.VOLTAGEOFFSET1):
                case ((int)VolType.VOLTAGEOFFSET2):
                case ((int)VolType.VOLTAGEOFFSET3):
                case ((int)VolType.VOLTAGEOFFSET4):
                case ((int)VolType.VOLTAGEOFFSET5):
                case ((int)VolType.VOLTAGEOFFSET6):
                    // All six offsets default to the position of 0 in vt.VolOffset2: index 0 when
                    // that table was built, -1 when it is empty.
                    value = vt.VolOffset2.IndexOf((long)0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Tells whether the value at table index pos reaches the item's upper limit, or for FSB
        /// lies outside 97 to 103. pos indexes the list directly, so an index outside the table
        /// throws; a VolType without a case, such as REFVOL9 or REFVOL10, returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case ((int)VolType.FSB):
                    // Strict comparisons: 97 and 103 themselves do not warn.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;
                case ((int)VolType.VOL1):
                    // Index 0 of vt.Vol1 holds -1 and does not warn; 136000 is index 153, the
                    // first that does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOL2):
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOL3):
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOL4):
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOL5):
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOL6):
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL1):
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL2):
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL3):
                    // REFVOL3 is checked against DDRRef2 like REFVOL2, using its own 81000 limit.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL4):
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL5):
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL6):
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL7):
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.REFVOL8):
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOLTAGEOFFSET1):
                // Offsets 1 and 2 share vt.VolOffset2 and its 5000 limit, which is index 50 in a
                // table of 100-unit steps.
                case ((int)VolType.VOLTAGEOFFSET2):
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOLTAGEOFFSET3):
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case ((int)VolType.VOLTAGEOFFSET4):
                // Offsets 4 to 6 share vt.VolOffset4 and its 20000 limit, index 200.
                case ((int)VolType.VOLTAGEOFFSET5):
                case ((int)VolType.VOLTAGEOFFSET6):
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Gives the index range treated as within limits: for voltages minIndex is 0 and maxIndex
        /// is the index of the entry ranked first by GetVoltageDiscount against the upper limit.
        /// For a VolType without a case both ref values are left as the caller passed them, and
        /// First() throws on an empty table.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string res;

            switch (Vtype)
            {
                case ((int)VolType.FSB):
                    // The FSB limits are looked up as exact float entries; when 97 or 103 is
                    // absent from vt.FSB the range falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case ((int)VolType.VOL1):
                    // The chosen long is passed through a string and a double before IndexOf;
                    // whole numbers of this size come through unchanged.
                    res = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    long nVol1 = (long)Convert.ToDouble(res);
                    maxIndex = vt.Vol1.IndexOf(nVol1) > -1 ? vt.Vol1.IndexOf(nVol1) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOL2):
                    long nVol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(nVol2) > -1 ? vt.Vol2.IndexOf(nVol2) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOL3):
                    long nVol3 = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(nVol3) > -1 ? vt.Vol3.IndexOf(nVol3) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOL4):
                    long nVol4 = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(nVol4) > -1 ? vt.Vol4.IndexOf(nVol4) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOL5):
                    long nVol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(nVol5) > -1 ? vt.Vol5.IndexOf(nVol5) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOL6):
                    long nVol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(nVol6) > -1 ? vt.Vol6.IndexOf(nVol6) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL1):
                    // REFVOL1 uses the RefVol_Upper limit against vt.DDRRef.
                    long nRefVol1 = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(nRefVol1) > -1 ? vt.DDRRef.IndexOf(nRefVol1) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL2):
                    long nRefVol2 = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(nRefVol2) > -1 ? vt.DDRRef2.IndexOf(nRefVol2) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL3):
                    // REFVOL3 shares DDRRef2 with REFVOL2, so its range moves with the table built
                    // from the DRAM voltage.
                    long nRefVol3 = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(nRefVol3) > -1 ? vt.DDRRef2.IndexOf(nRefVol3) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL4):
                    long nRefVol4 = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = vt.DDRRef4.IndexOf(nRefVol4) > -1 ? vt.DDRRef4.IndexOf(nRefVol4) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL5):
                    long nRefVol5 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(nRefVol5) > -1 ? vt.DDRRef5.IndexOf(nRefVol5) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL6):
                    long nRefVol6 = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(nRefVol6) > -1 ? vt.DDRRef6.IndexOf(nRefVol6) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL7):
                    long nRefVol7 = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(nRefVol7) > -1 ? vt.DDRRef7.IndexOf(nRefVol7) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.REFVOL8):
                    long nRefVol8 = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = vt.DDRRef8.IndexOf(nRefVol8) > -1 ? vt.DDRRef8.IndexOf(nRefVol8) : 0;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOLTAGEOFFSET1):
                case ((int)VolType.VOLTAGEOFFSET2):
                    // Offsets 1 and 2 search vt.VolOffset1 with the VolOffset2 limit, and fall
                    // back to the last index rather than 0 when the value is not found.
                    long nVolOffset2 = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    maxIndex = vt.VolOffset1.IndexOf(nVolOffset2) > -1 ? vt.VolOffset1.IndexOf(nVolOffset2) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOLTAGEOFFSET3):
                    long nVolOffset3 = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(nVolOffset3) > -1 ? vt.VolOffset3.IndexOf(nVolOffset3) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case ((int)VolType.VOLTAGEOFFSET4):
                case ((int)VolType.VOLTAGEOFFSET5):
                case ((int)VolType.VOLTAGEOFFSET6):
                    // Offsets 4 to 6 share vt.VolOffset4 and the VolOffset4 limit.
                    long nVolOffset4 = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(nVolOffset4) > -1 ? vt.VolOffset4.IndexOf(nVolOffset4) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        //build table
        void buildVolTable1()
        {
            // Builds vt.Vol1 as -1 followed by 60000 to 155000 in steps of 500, 192 entries; the
            // loop ends only when tmp equals max exactly, so max minus min must stay a multiple of
            // 500.
            long min = 60000;
            long max = 155000;
            long tmp = 0;
            int i = 0;

            // The -1 entry at index 0 is what getVolDefault returns as the default and what setVol
            // passes to setVCore for index 0.
            vt.Vol1.Add(-1);

            do
            {
                tmp = (min + 500 * i);
                vt.Vol1.Add(tmp);
                i++;
            } while (tmp != max);
        }

        /// <summary>
        /// Builds vt.Vol2 in ascending order with 1000-unit steps from two code ranges: codes 45
        /// down to 1 give 60000 to 104000 (indices 0 to 44), then codes 128 to 223 give 105000 to
        /// 200000 (indices 45 to 140). Example: code 40 is index 5, 60000 + |(40 - 45) * 44000 /
        /// -44| = 65000.
        /// </summary>
        void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The product is formed before the division, and 44000 / 44 is a whole 1000, so
                // integer division stays exact.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / -44));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (indices 0 to 34), then codes 0 to 105 give
        /// 95000 to 200000 (indices 35 to 140).
        /// </summary>
        void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }

            for (int i = 0; i <= 105; i ++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 (indices 0 to 39), then codes 0 to 100 give
        /// 100000 to 200000 (indices 40 to 140).
        /// </summary>
        void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (indices 0 to 59), then codes 0 to 80 give
        /// 120000 to 200000 (indices 60 to 140).
        /// </summary>
        void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 (indices 0 to 59), then codes 128 to 188 give
        /// 120000 to 180000 (indices 60 to 120); setVol ramps through this table five indices, 5000
        /// units, per write.
        /// </summary>
        void buildVolTable6()
        {
            for (int i = 60; i > 0; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * 59000 / -59));
            }
            for (int i = 128; i <= 188; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * 60000 / 60));
            }

        }

        /// <summary>
        /// Each offset table maps code i to i * 100 for i from 0 to 990, so index, code and value /
        /// 100 coincide: index 50 is code 50, value 5000.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i*100);
            }
        }

        /// <summary>
        /// Same 0 to 99000 layout for vt.VolOffset2, which also supplies the offset defaults and
        /// the warning checks for offsets 1 and 2.
        /// </summary>
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout for vt.VolOffset3, read and written through offset channel 1.
        /// </summary>
        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout; IsWarningLevel and getWarningLevel also use this table for offsets 5 and 6.
        /// </summary>
        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout for vt.VolOffset5, channel 4.
        /// </summary>
        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout for vt.VolOffset6, channel 5.
        /// </summary>
        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the tables for one SYSTEMINFOR index. Voltage tables are built only when
        /// SystemInfor gives a non-empty name, the same test getVol and setVol apply before
        /// touching hardware, so an item SystemInfor leaves empty keeps an empty table. The
        /// constructor calls this from several threads at once.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case ((int)VolType.GRATIO):
                    // Ratio tables are built only when empty, so a repeated call leaves them as
                    // they are; the FSB case has no such test and calls BuildFSBTable each time.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case ((int)SYSTEMINFOR.Ring_Ratio):
                    //RING
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case ((int)SYSTEMINFOR.VRATIO):
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                     break;
                case ((int)SYSTEMINFOR.FSB):
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case ((int)SYSTEMINFOR.VOL1):
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                        buildVolTable1();
                    break;
                case ((int)SYSTEMINFOR.VOL2):
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        buildVolTable2();
                    break;
                case ((int)SYSTEMINFOR.VOL3):
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        buildVolTable3();
                    break;
                case ((int)SYSTEMINFOR.VOL4):
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        buildVolTable4();
                    break;
                case ((int)SYSTEMINFOR.VOL5):
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        buildVolTable5();
                    break;
                case ((int)SYSTEMINFOR.VOL6):
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                        buildVolTable6();
                    break;
                case ((int)SYSTEMINFOR.REFVOL1):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        buildRefVolTable();
                    break;
                case ((int)SYSTEMINFOR.REFVOL2):
                    // buildRefVolTable2 reads the DRAM regulator through getVol, so this index
                    // causes an SMBus read during construction.
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case ((int)SYSTEMINFOR.REFVOL3):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case ((int)SYSTEMINFOR.REFVOL4):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case ((int)SYSTEMINFOR.REFVOL5):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case ((int)SYSTEMINFOR.REFVOL6):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        buildRefVolTable6();
                    break;
                case ((int)SYSTEMINFOR.REFVOL7):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                        buildRefVolTable7();
                    break;
                case ((int)SYSTEMINFOR.REFVOL8):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                        buildRefVolTable8();
                    break;
                case ((int)SYSTEMINFOR.REFVOL9):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                        buildRefVolTable9();
                    break;
                case ((int)SYSTEMINFOR.REFVOL10):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                        buildRefVolTable10();
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET1):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET2):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET3):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET4):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET5):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET6):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                // Appends 50 labels, "100 rpm" to "5000 rpm" in steps of 100, to csFanThreshold.
                case ((int)SYSTEMINFOR.FANCTLOPTIONS):
                    string tmp;
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = (i * 100) + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;
                // CPU_FAN_CTL and PUMP_FAN_CTL each append the same four percentages to csFanCtl,
                // so when both indices run the list holds eight entries.
                case ((int)SYSTEMINFOR.CPU_FAN_CTL):
                case ((int)SYSTEMINFOR.PUMP_FAN_CTL):
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (indices 0 to 125), then codes 0 to 127 give
        /// 250000 to 377000 (indices 126 to 253).
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Derives the DDRRef2 lists from the DRAM voltage: base_vol is half the current vt.Vol6
        /// value, the lower range climbs in 500 steps from 12000 to base_vol - 500, and the upper
        /// range climbs from base_vol to 123500 starting at code 128. With the DRAM at 120000,
        /// base_vol is 60000, codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give
        /// 60000 to 123500, 224 entries.
        /// </summary>
        void buildRefVolTable2()
        {
            int nvol = 0;
            long base_vol;

            // Reads the hardware DRAM code; nvol is -1 when the code is not in vt.Vol6ToSMBVal,
            // and the base then falls back to 60000.
            getVol((int)VolType.VOL6, ref nvol, true);
            base_vol = nvol >= 0 ? vt.Vol6[nvol] / 2 : 60000;

            long y = 1;
            long minVol = base_vol - 500*1;
            long middle =  128;
            long maxVol = base_vol;

            // Clearing first lets the lists be rebuilt for a new DRAM voltage without keeping old
            // entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Lower entry count: (59500 - 12000) / 500 + 1 = 96 for a 60000 base.
            int middle1 = (int)((minVol - 12000) / 500) + 1;
            int middle2 = middle1;

            for (int i = middle2; i >= y; i--)
            {
                // Codes above 127 are clamped to 127, which happens only when minVol is 75500 or
                // more, that is a DRAM value of 152000 or more.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // (i - middle2) / (y - middle2) runs from 0 at the top code to 1 at code 1,
                // scaling 12000 up to minVol; with a 60000 base each step is 47500 / 95 = 500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - middle2) * (minVol - 12000) / (y - middle2)));
            }

            // Upper end: (123500 - 60000) / 500 + 128 = 255 for a 60000 base, so codes 128 to 255
            // are produced.
            int middle3 = (int)((123500 - maxVol) / 500) + (int)middle;
            int middle4 = middle3;
            for (int i = (int)middle; i <= middle4; i++)
            {
                // Codes above 254 are clamped, so with a 60000 base code 255 is stored as 254 and
                // shares it with the entry before it; a read of 254 then resolves to the first of
                // the two.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(maxVol + Math.Abs((i - middle) * (123500 - maxVol) / (middle4 - middle)));
            }
        }

        /// <summary>
        /// Fills vt.DDRRef3 with the values buildRefVolTable2 gives for a 60000 base, but keeps
        /// code 255: codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to
        /// 123500.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, for vt.DDRRef4.
        /// </summary>
        void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same as buildVolTable1, for vt.DDRRef5: -1, then 60000 to 155000 in steps of 500, and
        /// the span must stay a multiple of 500 for the loop to end.
        /// </summary>
        void buildRefVolTable5()
        {
            long min = 60000;
            long max = 155000;
            long tmp = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                tmp = (min + 500 * i);
                vt.DDRRef5.Add(tmp);
                i++;
            } while (tmp != max);
        }

        /// <summary>
        /// Same layout as buildVolTable4, for vt.DDRRef6.
        /// </summary>
        void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000 (indices 0 to 39), then codes 128 to 228 give
        /// 100000 to 200000 (indices 40 to 140).
        /// </summary>
        void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * 39000 / -39));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000 (indices 0 to 44), then codes 0 to 95 give
        /// 105000 to 200000 (indices 45 to 140).
        /// </summary>
        void buildRefVolTable8()
        {
            for (int i = 173; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 173) * 44000 / -44));
            }

            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(105000 + Math.Abs(i * 95000 / 95));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3, for vt.DDRRef9.
        /// </summary>
        void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 (indices 0 to 9), then codes 0 to 80 give
        /// 330000 to 410000 (indices 10 to 90).
        /// </summary>
        void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * 9000 / -9));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Writes the setting at table index pos for one item, each write gated on SystemInfor
        /// being non-empty; pos indexes the lists directly, so an index outside the table throws.
        /// SMBus items send the code at pos, with code 128 sent as 0, the reverse of the folding
        /// getVol applies on read.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case ((int)VolType.RING_RATIO):
                    //RING access
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Ratio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case ((int)VolType.VOL1):
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // Index 0 of vt.Vol1 holds -1, which is passed to setVCore as it is.
                        int CPUVol = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8a, CPUVol);
                    }
                    break;
                case ((int)VolType.VOL2):
                    // Example: index 45 holds code 128, so 0 is sent; index 50 sends code 133 for
                    // 110000.
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case ((int)VolType.VOL3):
                    // vt.Vol3ToSMBVal contains no 128, so the code at pos goes out unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case ((int)VolType.VOL4):
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case ((int)VolType.VOL5):
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case ((int)VolType.VOL6):
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        int nvol = 0;
                        // The current DRAM index is read from hardware first so the change can be
                        // ramped from where the regulator stands.
                        getVol((int)VolType.VOL6, ref nvol, true);
                        if (nvol < 0)
                            nvol = pos;

                        //commit parameter which range i belongs [-5,5]
                        if (pos >= nvol)
                        {
                            // Example of the ramp: going from index 10 to 27 writes indices 15,
                            // 20, 25 and then 27; a move of 5 or fewer writes pos at once. If the
                            // current code is not in Vol6ToSMBVal, nvol is -1, and pos is then
                            // written directly.
                            while (true)
                            {
                                // nvol += 5 both advances the index and yields the new value; the
                                // last step lands exactly on pos, which ends the loop.
                                nvol = (pos > nvol + 5) ? (nvol += 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                                             vt.Vol6ToSMBVal[nvol] == 128 ? 0 : vt.Vol6ToSMBVal[nvol]);

                                if (pos == nvol) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward moves mirror the upward ramp: going from index 30 to 18
                                // writes 25, 20 and then 18.
                                nvol = (pos < nvol - 5) ? (nvol -= 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                                             vt.Vol6ToSMBVal[nvol] == 128 ? 0 : vt.Vol6ToSMBVal[nvol]);

                                if (pos == nvol) break;
                            }
                        }
                    }
                    break;
                case ((int)VolType.REFVOL1):
                    // The Super I/O GPIO call runs before the SystemInfor check, so it happens
                    // even when the REFVOL1 write is skipped; REFVOL2 and REFVOL3 follow the same
                    // order.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL2):
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL3):
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // REFVOL3 sends codes from DDRRef2ToSMBVal, the lists built for REFVOL2.
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL4):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL5):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                    {
                        // Index 0 of vt.DDRRef5 holds -1, passed to setVccGT unchanged.
                        int GPUVol = (int)vt.DDRRef5[pos];
                        up9506.setVccGT(0x8a, GPUVol);
                    }
                    break;
                case ((int)VolType.REFVOL6):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL7):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL8):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL9):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case ((int)VolType.REFVOL10):
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case ((int)VolType.VOLTAGEOFFSET1):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case ((int)VolType.VOLTAGEOFFSET2):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case ((int)VolType.VOLTAGEOFFSET3):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case ((int)VolType.VOLTAGEOFFSET4):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case ((int)VolType.VOLTAGEOFFSET5):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case ((int)VolType.VOLTAGEOFFSET6):
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a display name or flag string for each SYSTEMINFOR item; an empty string marks
        /// the item as unsupported, and buildTable, getVol and setVol all test for it before
        /// building a table or touching hardware. Items with no case also return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {

            string fTemp = "";

            switch	( info )
            {
                case ((int)SYSTEMINFOR.VENDOR):
                    fTemp = "Intel";
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_BOARD):
                    fTemp = sMB;
                    break;
                case ((int)SYSTEMINFOR.VENDOR_CPU):
                    fTemp = "Intel";
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_BOARD_CPU):
                    fTemp = sMB;
                    break;
                case ((int)SYSTEMINFOR.VENDOR_SUPER_IO):
                    fTemp = "Nuvoton";
                    break;
                case ((int)SYSTEMINFOR.SUPER_IO):
                    fTemp = GetSuperIO();
                    break;
                case ((int)SYSTEMINFOR.Ring_Ratio):
                    // The ring ratio is offered only while CPU.LockMailBox() returns false.
                    fTemp = (this.CPU.LockMailBox() ? "" : "Ring Ratio");
                    break;
                case ((int)SYSTEMINFOR.VRATIO):
                    fTemp = "CPU Ratio";
                    break;
                case ((int)SYSTEMINFOR.GRATIO):
                    fTemp = "1";
                    break;
                case ((int)SYSTEMINFOR.VDXE):
                    fTemp = "1";
                    break;
                case ((int)SYSTEMINFOR.FSB):
                    // FSB, VOL1, REFVOL5 and ETC8 are offered only when sMB contains "Z3".
                    fTemp = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case ((int)SYSTEMINFOR.VOL7):
                    fTemp = "1";
                    break;
                case ((int)SYSTEMINFOR.VOL10):
                    fTemp = "1";
                    break;
                case ((int)SYSTEMINFOR.VOL1):
                    fTemp = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case ((int)SYSTEMINFOR.VOL2):
                    fTemp = "SA voltage";
                    break;
                case ((int)SYSTEMINFOR.VOL3):
                    fTemp = "IO voltage";
                    break;
                // VOL4 has no name, so its table is not built and setVol does not write it.
                case ((int)SYSTEMINFOR.VOL4):
                    break;
                case ((int)SYSTEMINFOR.VOL5):
                    fTemp = "PLL OC voltage";
                    break;
                case ((int)SYSTEMINFOR.VOL6):
                    fTemp = "DRAM voltage";
                    break;
                case ((int)SYSTEMINFOR.DDRREF):
                    fTemp = "DDR VREF";
                    break;
                case ((int)SYSTEMINFOR.DDRREF1):
                    break;
                case ((int)SYSTEMINFOR.DDRREF2):
                    break;
                case ((int)SYSTEMINFOR.DDRREF3):
                    break;
                case ((int)SYSTEMINFOR.REFVOL4):
                    break;
                case ((int)SYSTEMINFOR.REFVOL5):
                    fTemp = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case ((int)SYSTEMINFOR.REFVOL6):
                    break;
                case ((int)SYSTEMINFOR.REFVOL7):
                    fTemp = "PCH voltage";
                    break;
                case ((int)SYSTEMINFOR.REFVOL8):
                    fTemp = "ST PLL voltage";
                    break;
                case ((int)SYSTEMINFOR.REFVOL9):
                    break;
                case ((int)SYSTEMINFOR.REFVOL10):
                    break;
                // All six voltage offsets return empty, so buildTable leaves their tables unfilled
                // and getVol and setVol skip their hardware calls.
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET1):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET2):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET3):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET4):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET5):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET6):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO1):
                    fTemp = "GT voltage";
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO2):
                    fTemp = "DRAM voltage";
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO3):
                    fTemp = "CPU IO voltage";
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO4):
                    fTemp = "CPU SA voltage";
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO5):
                    fTemp = "PCH voltage";
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO6):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO7):
                    break;

                case ((int)SYSTEMINFOR.FANCTLOPTIONS):
                    break;
                case ((int)SYSTEMINFOR.CPU_FAN_CTL):
                    fTemp = "CPU fan 1";
                    break;
                case ((int)SYSTEMINFOR.PUMP_FAN_CTL):
                    fTemp = "PUMP fan 1";
                    break;
                case ((int)SYSTEMINFOR.SYS_FAN_CTL):
                    fTemp = "SYS fan 1";
                    break;
                case ((int)SYSTEMINFOR.SYS_FAN2_CTL):
                    fTemp = "SYS fan 2";
                    break;
                case ((int)SYSTEMINFOR.SYS_FAN3_CTL):
                    fTemp = "SYS fan 3";
                    break;
                case ((int)SYSTEMINFOR.FANTHRESHOLD):
                    break;
                case ((int)SYSTEMINFOR.OPTIMIZED_voltages):
                    break;

                case ((int)SYSTEMINFOR.ETC1):
                    fTemp = "1";
                    break;
                case ((int)SYSTEMINFOR.ETC7):
                    fTemp = "1";
                    break;
                case ((int)SYSTEMINFOR.ETC8):
                    fTemp = sMB.Contains("Z3") ? "1" : "";
                    break;
                case ((int)SYSTEMINFOR.ETC10):
                    fTemp = "";
                    break;
                case ((int)SYSTEMINFOR.ETC20):
                    fTemp = "CPU";
                    break;
                case ((int)SYSTEMINFOR.ETC21):
                    fTemp = "System";
                    break;
                case ((int)SYSTEMINFOR.ETC22):
                    fTemp = "MOS";
                    break;
                case ((int)SYSTEMINFOR.ETC30):
                    fTemp = "Intel";
                    break;
                case ((int)SYSTEMINFOR.ETC31):
                    fTemp = "";
                    break;
                case ((int)SYSTEMINFOR.ETC33):
                    fTemp = "Realtek";
                    break;
                case ((int)SYSTEMINFOR.ETC43):
                    fTemp = "1";
                    break;
                case ((int)SYSTEMINFOR.ETC45):
                    // get_NewBios must convert to a byte, 0 to 255, or Convert.ToByte throws; bit
                    // 7 set yields "1", so 0x80 gives "1" and 0x7F gives "".
                    byte cpuid = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    fTemp = ((cpuid >> 7) == 1) ? "1" : "";
                    break;
                case ((int)SYSTEMINFOR.ETC44):
                    byte bb = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // After masking, bb >> 6 is 1 exactly when bit 6 is set.
                    bb = (byte)(bb & 0x40);//0x00: can't OC ; 0x40 :can OC
                    fTemp = ((bb >> 6) == 1) ? "1" : "";
                    break;
            }
            return fTemp;

        }

        /// <summary>
        /// Returns the localized name of an overclocking item through FindResource in the running
        /// WPF application, which throws when a key is missing. Ring ratio, VOL1 and REFVOL5 use
        /// the same LockMailBox and "Z3" gates as SystemInfor; fan names and MOS are literal
        /// strings.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string fTemp = "";

            switch	( info )
            {
                case ((int)SYSTEMINFOR.Ring_Ratio):
                    fTemp = (this.CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio"));
                    break;
                case ((int)SYSTEMINFOR.VOL1):
                    fTemp = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : ""; 
                    break;
                case ((int)SYSTEMINFOR.VOL2):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case ((int)SYSTEMINFOR.VOL3):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case ((int)SYSTEMINFOR.VOL4):
                    break;
                case ((int)SYSTEMINFOR.VOL5):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case ((int)SYSTEMINFOR.VOL6):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_DRAM_V"); 
                    break;
                case ((int)SYSTEMINFOR.REFVOL1):
                    break;
                case ((int)SYSTEMINFOR.REFVOL2):
                    break;
                case ((int)SYSTEMINFOR.REFVOL3):
                    break;
                case ((int)SYSTEMINFOR.REFVOL4):
                    break;
                case ((int)SYSTEMINFOR.REFVOL5):
                    fTemp = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : ""; 
                    break;
                case ((int)SYSTEMINFOR.REFVOL6):
                    break;
                case ((int)SYSTEMINFOR.REFVOL7):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_PCH_V"); 
                    break;
                case ((int)SYSTEMINFOR.REFVOL8):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_STPLL_V"); 
                    break;
                case ((int)SYSTEMINFOR.REFVOL9):
                    break;
                case ((int)SYSTEMINFOR.REFVOL10):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET1):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET2):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET3):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET4):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET5):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEOFFSET6):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO1):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_GT_V"); 
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO2):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_DRAM_V"); 
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO3):
                    // VOLTAGEINFO3 reuses the m_IO_V resource, and VOLTAGEINFO4 below reuses
                    // m_SA_V.
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO4):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_SA_V"); 
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO5):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_PCH_V"); 
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO6):
                    break;
                case ((int)SYSTEMINFOR.VOLTAGEINFO7):
                    break;
                case ((int)SYSTEMINFOR.CPU_FAN_CTL):
                    fTemp = "CPU fan 1";
                    break;
                case ((int)SYSTEMINFOR.PUMP_FAN_CTL):
                    fTemp = "PUMP fan 1";
                    break;
                case ((int)SYSTEMINFOR.SYS_FAN_CTL):
                    fTemp = "SYS fan 1";
                    break;
                case ((int)SYSTEMINFOR.SYS_FAN2_CTL):
                    fTemp = "SYS fan 2";
                    break;
                case ((int)SYSTEMINFOR.SYS_FAN3_CTL):
                    fTemp = "SYS fan 3";
                    break;
                case ((int)SYSTEMINFOR.FANTHRESHOLD):
                    break;
                case ((int)SYSTEMINFOR.OPTIMIZED_voltages):
                    break;
                case ((int)SYSTEMINFOR.ETC20):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case ((int)SYSTEMINFOR.ETC21):
                    fTemp = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case ((int)SYSTEMINFOR.ETC22):
                    fTemp = "MOS";
                    break;

                // VRATIO and FSB have names in SystemInfor but return empty here.
                case ((int)SYSTEMINFOR.VRATIO):
                    break;
                case ((int)SYSTEMINFOR.FSB):
                    break;
                case ((int)SYSTEMINFOR.VOL7):
                    break;
                case ((int)SYSTEMINFOR.VOL10):
                    break;
                case ((int)SYSTEMINFOR.DDRREF):
                    break;
                case ((int)SYSTEMINFOR.FANCTLOPTIONS):
                    break;
                case ((int)SYSTEMINFOR.FRD_Control):
                    break;
                case ((int)SYSTEMINFOR.FRD_Back_To_Bios_Setup):
                    break;
            }

            return fTemp;
        }
        /// <summary>
        /// Ids taken by getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel. They
        /// start at 22400000 and count up by one, so VOL6 is 22400001 and FSB is 22400032, and
        /// inserting or moving a member renumbers every member after it.
        /// </summary>
        public enum VolType
        {
            GRATIO = 22400000,
            VOL6,
            RING_RATIO,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            REFVOL1,
            REFVOL2,
            REFVOL3,
            REFVOL4,
            REFVOL5,
            REFVOL6,
            REFVOL7,
            REFVOL8,
            REFVOL9,
            REFVOL10,
            VOLTAGEOFFSET1,
            VOLTAGEOFFSET2,
            VOLTAGEOFFSET3,
            VOLTAGEOFFSET4,
            VOLTAGEOFFSET5,
            VOLTAGEOFFSET6,
            VOLTAGEINFO1,
            VOLTAGEINFO2,
            VOLTAGEINFO3,
            VOLTAGEINFO4,
            VOLTAGEINFO5,
            VOLTAGEINFO6,
            VOLTAGEINFO7,
            VRATIO,
            FSB
        }
    }
}
