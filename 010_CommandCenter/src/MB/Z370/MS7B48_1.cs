/*
 * Reads and sets voltages, ratios and fan choices for one mainboard model. Each adjustable rail
 * has two lists in vt that line up by index: the register codes written over SMBus, and the
 * voltage values those codes stand for. Dividing a value by 100000 gives the figure getVol returns
 * (120000 → 1.2). The build methods fill the lists. getVol reads a register or controller, maps
 * the code to an index and a value, and caches the value in an m_ field; setVol turns an index
 * back into a code or value and writes it. SystemInfor's label, empty or not, decides whether an
 * item is built, read or written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.UPI;



namespace CommandCenter.MB.Z370
{
    /// <summary>
    /// Board class that works through the vt lists, the m_ cache fields, up9506, read_INI and the
    /// SMBus, SuperIO, BIOS and CPU services, none of which it defines itself. Every index that its
    /// methods take or return refers to the list built for that item. A list must therefore exist
    /// before any index into it is used.
    /// </summary>
    class MS7B48_1 : Mainboard
    {
        /// <summary>
        /// DRAM frequency taken once in the constructor and not updated later in this class.
        /// getVolDefault compares it with 2300 to choose the SA and IO voltage defaults.
        /// </summary>
        float fdramfreq = 0;
        public MS7B48_1()
        {
            // Only receives GetDRAMFrequency's ratio output. The ratio is not kept; only the
            // returned frequency is stored.
            double ratio = 0;
            // Settings file under the Windows directory. getVol reads the Ring key of its VOL
            // section before it falls back to the BIOS setting.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            #region CheckTable
            // Passes each integer from 0 through 31 to buildTable on thread-pool threads, so the
            // log lines and builds come in no fixed order. Each iteration logs the number's name
            // as a Mainboard.SYSTEMINFOR member before building.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            #endregion

            #region CreateUPIClass
            // Created after the table loop. The core and GT voltage paths in getVol and setVol
            // call it with controller address 0x8A.
            up9506 = new uP9506(Class_MSISMBService);
            #endregion

            // Runs last. getVolDefault uses the frequency derived here from getCPUClock(true) at
            // construction time for as long as the object lives.
            fdramfreq = GetDRAMFrequency(ref ratio, getCPUClock(true));
        }

        /// <summary>
        /// Pairs of SMBus slave address and register (port) for ByteRead and ByteWrite. Several
        /// names share a number, for example VOL2_SLV, VOL3_SLV and REFVOL8_SLV are all 0x20. C#
        /// enums allow this, so the numeric casts below work, but the names are not unique per
        /// value.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1 and REFVOL5 are not read over SMBus in this file. Their 0x8A slave value
            /// matches the literal address passed to up9506 for core and GT voltage.
            /// </summary>
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x1,

            VOL3_SLV = 0x20,
            VOL3_PORT = 0x2,

            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x2,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x3,

            VOL6_SLV = 0x26,
            VOL6_PORT = 0x1,

            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,

            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1,

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x3,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,

            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x3,

            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits on the same scale as the voltage lists, so 136000 is 1.36 after getVol's
        /// division. IsWarningLevel flags list entries at or above an Upper value, and
        /// getWarningLevel turns an Upper value into a list index. The FSB pair bounds FSB list
        /// entries from both sides.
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

            /// <summary>
            /// Applies to the DDRRef list used by RefVol1, which runs from 124000 to 377000.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,

            RefVol2_Upper = 81000,
            RefVol2_Lower = 0,

            /// <summary>
            /// RefVol3 is checked against the DDRRef2 list, the same list as RefVol2, so both
            /// limits are compared with identical entries.
            /// </summary>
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
            /// Offset limits are compared with VolOffset entries, which go from 0 to 99000 in steps
            /// of 100. For offsets 1 and 2, IsWarningLevel uses the VolOffset2 limit while
            /// getWarningLevel uses the VolOffset1 limit; both are 5000. Both methods use
            /// VolOffset3 for offset 3 and VolOffset4 for offsets 4 to 6.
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
        /// Returns the value for item Vol divided by 100000 and passes the matching list index out
        /// through pos1. With bHWAction false, or when SystemInfor has no label for the item, no
        /// hardware is touched: pos1 stays 0 and the last cached m_ value is returned. Otherwise
        /// the code is read and mapped to an index, and the cache is updated only when that index
        /// is inside the value list. For an SMBus item, an unknown code gives pos1 = -1 and returns
        /// the old cached value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float retValue = 0;
            // Raw register code from ByteRead, before any folding between 0 and 128.
            byte pos2 = 0;
            // Output list for the BIOS lookup on the ring ratio path; its contents are not used
            // afterwards.
            List<string> t_strlist = new List<string>();
            string tGetValue = "";
            bool bRet = false;

            // Reset first so that every path which skips the hardware reports index 0.
            pos1 = 0;

            switch (Vol)
            {
                // Ring ratio: a non-blank Ring entry in the INI file wins. Otherwise the BIOS
                // setting named Ring Ratio is fetched and parsed, and -1 marks a failure.
                case (int)CLASS_CMD.getVc:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVc) != ""))
                    {
                        tGetValue = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(tGetValue))
                        {
                            // bRet reports whether the BIOS lookup worked. The text is parsed only
                            // when it did, and any parse exception becomes -1.
                            tGetValue = Class_MSIBIOSDataService.GetBIOS(ref t_strlist, "Ring Ratio", ref bRet);

                            if (bRet == true)
                            {
                                try
                                {
                                    retValue = Class_LogMessage.StringToInt(tGetValue);
                                }
                                catch (Exception)
                                {
                                    retValue = -1;
                                }

                            }
                            else
                            {
                                retValue = -1;
                            }
                        }
                        else
                        {
                            // Only the BIOS branch is inside a try, so a non-numeric Ring entry
                            // throws from Convert.ToInt16.
                            retValue = Convert.ToInt16(tGetValue);
                        }

                        // A ratio that RingRatio does not contain, such as the -1 failure marker,
                        // gives pos1 = -1.
                        pos1 = vt.RingRatio.IndexOf(retValue);
                    }

                    // This item returns the index rather than a voltage. After the shared
                    // division, index 40 comes back as 0.0004, so callers that need the ratio
                    // position read pos1.
                    retValue = pos1;
                    break;

                // Core voltage comes from the controller rather than a plain SMBus byte. The
                // reading is snapped to the Vol1 entry that sorts first by GetVoltageDiscount, so
                // pos1 is that entry's index and the cache holds a list value rather than the raw
                // reading.
                case (int)CLASS_CMD.getVol1:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVol1) != ""))
                    {
                        (m_Vol1) = up9506.getVCoreVoltage(0x8A);
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());//取出vt.Vol1中最接近m_Vol1的值
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    retValue = m_Vol1;
                    break;

                case (int)CLASS_CMD.getVol2:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVol2) != ""))
                    {
                        // Reads the VOL2 register code over SMBus at the slave and port from
                        // DEVICE_SLAVE_ADDRESS.
                        pos2 = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // The Vol2 code list holds 128 but not 0 (45 down to 1, then 128 to 223),
                        // and setVol writes 128 as 0. A read of 0 is therefore folded back to 128,
                        // the 105000 entry at index 45.
                        if (pos2 == 0)
                            pos2 = 128;
                        // IndexOf gives -1 for a code outside the list, for example 46 to 127. The
                        // range check below then leaves m_Vol2 unchanged.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(pos2);
                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                            m_Vol2 = (vt.Vol2.ElementAt(pos1));
                    }

                    retValue = m_Vol2;
                    break;

                case (int)CLASS_CMD.getVol3:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVol3) != ""))
                    {
                        // Reads the VOL3 register over SMBus; the mapping below is the same as for
                        // Vol2, with the folding reversed.
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Vol3 codes run from 163 down to 129 and then from 0 to 105, so 0x80 is
                        // not listed and is read as 0, the 95000 entry at index 35.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(pos2);
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3.ElementAt(pos1);
                    }
                    retValue = m_Vol3;
                    break;

                case (int)CLASS_CMD.getVol4:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVol4) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same folding for Vol4, whose codes run from 168 down to 129 and then
                        // from 0 to 100. Code 0 is the 100000 entry at index 40.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4.ElementAt(pos1);
                    }
                    retValue = m_Vol4;
                    break;

                case (int)CLASS_CMD.getVol5:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVol5) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Vol5 codes run from 188 down to 129 and then from 0 to 80. 0x80 folds to
                        // 0, which maps to 120000 at index 60.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5.ElementAt(pos1);
                    }
                    retValue = m_Vol5;
                    break;

                case (int)CLASS_CMD.getVol6:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVol6) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Vol6 follows the Vol2 pattern: codes 60 down to 1, then 128 to 188. A
                        // read of 0 becomes 128, the 120000 entry at index 60.
                        if (pos2 == 0)
                            pos2 = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6.ElementAt(pos1);
                    }
                    retValue = m_Vol6;
                    break;

                #region ReferencVol
                // DDRRef codes run from 254 down to 129 and then from 0 to 127. 0x80 folds to 0,
                // the 250000 entry at index 126.
                case (int)CLASS_CMD.getRefVol1:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol1) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(pos2);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef.ElementAt(pos1);
                    }
                    retValue = m_RefVol1;
                    break;

                case (int)CLASS_CMD.getRefVol2:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol2) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // DDRRef2 holds a run of codes from 1 upward and another from 128 upward.
                        // A read of 0 becomes 128, the first entry of the upper run, whose value
                        // is half the DRAM voltage that was read when the list was built.
                        if (pos2 == 0)
                            pos2 = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(pos2);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol2 = vt.DDRRef2.ElementAt(pos1);
                    }
                    retValue = m_RefVol2;
                    break;

                // RefVol3 reads its own slave and port but decodes with the DDRRef2 lists, so it
                // shares RefVol2's scale and its dependence on the DRAM voltage.
                case (int)CLASS_CMD.getRefVol3:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol3) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (pos2 == 0)
                            pos2 = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(pos2);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol3 = vt.DDRRef2.ElementAt(pos1);
                    }
                    retValue = m_RefVol3;
                    break;

                case (int)CLASS_CMD.getRefVol4:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol4) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // DDRRef4 has the same layout as Vol4, so 0x80 becomes 0, the 100000 entry
                        // at index 40.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                            m_RefVol4 = vt.DDRRef4.ElementAt(pos1);
                    }
                    retValue = m_RefVol4;
                    break;

                // GT voltage comes from the controller and is snapped to a DDRRef5 entry the same
                // way as core voltage. DDRRef5 has the same layout as Vol1: -1 first, then 60000
                // to 155000.
                case (int)CLASS_CMD.getRefVol5:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol5) != ""))
                    {
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());//取出DDRRef5中最接近m_RefVol5的值
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];

                    }
                    retValue = m_RefVol5;
                    break;

                case (int)CLASS_CMD.getRefVol6:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol6) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // DDRRef6 also has the Vol4 layout: 0x80 folds to 0, which is 100000 at
                        // index 40.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol6 = vt.DDRRef6.ElementAt(pos1);
                    }
                    retValue = m_RefVol6;
                    break;

                case (int)CLASS_CMD.getRefVol7:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol7) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7 codes run from 40 down to 1 and then from 128 to 228. A read of
                        // 0 becomes 128, the 100000 entry at index 40.
                        if (pos2 == 0)
                            pos2 = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                            m_RefVol7 = vt.DDRRef7.ElementAt(pos1);
                    }
                    retValue = m_RefVol7;
                    break;

                case (int)CLASS_CMD.getRefVol8:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol8) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // DDRRef8 codes run from 173 down to 129 and then from 0 to 95. 0x80 folds
                        // to 0, which is 105000 at index 45.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                            m_RefVol8 = vt.DDRRef8.ElementAt(pos1);
                    }
                    retValue = m_RefVol8;
                    break;

                case (int)CLASS_CMD.getRefVol9:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol9) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        // DDRRef9 repeats the Vol3 layout, so the folded 0 is 95000 at index 35.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                            m_RefVol9 = vt.DDRRef9.ElementAt(pos1);
                    }
                    retValue = m_RefVol9;
                    break;

                case (int)CLASS_CMD.getRefVol10:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getRefVol10) != ""))
                    {
                        pos2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        // DDRRef10 codes run from 138 down to 129 and then from 0 to 80, with
                        // values from 320000 to 410000. Code 0 is 330000 at index 10.
                        if (pos2 == 0x80)
                            pos2 = 0x0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(pos2);


                        if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count()))
                            m_RefVol10 = vt.DDRRef10.ElementAt(pos1);
                    }
                    retValue = m_RefVol10;
                    break;
                #endregion

                #region "VolOffset"
                // Offsets come from getVolOffset with a channel number, and the channels are not
                // in item order. Offset 1 uses channel 0, 2 uses 2, 3 uses 1, and 4 to 6 use 3 to
                // 5. setVol uses the same mapping, so the two must change together.
                case (int)CLASS_CMD.getVolOffset1:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVolOffset1) != ""))
                    {
                        m_VolOffset1 = getVolOffset(0);
                        // The raw offset is cached as read, without snapping. pos1 is -1 unless
                        // the value is a multiple of 100 between 0 and 99000.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    retValue = m_VolOffset1;
                    break;

                case (int)CLASS_CMD.getVolOffset2:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVolOffset2) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    retValue = m_VolOffset2;
                    break;

                case (int)CLASS_CMD.getVolOffset3:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVolOffset3) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    retValue = m_VolOffset3;
                    break;

                case (int)CLASS_CMD.getVolOffset4:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVolOffset4) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    retValue = m_VolOffset4;
                    break;

                case (int)CLASS_CMD.getVolOffset5:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVolOffset5) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    retValue = m_VolOffset5;
                    break;

                case (int)CLASS_CMD.getVolOffset6:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getVolOffset6) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);

                    }

                    retValue = m_VolOffset6;
                    break;
                #endregion

                #region "Voltmete by HW(SuperIO)"
                // SuperIO readings are multiplied by 100 here and divided by 100000 at the end, a
                // net division by 1000: a reading of 1200 returns 1.2. This item reads once, with
                // no retry.
                case (int)CLASS_CMD.getHWVol1:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getHWVol1) != ""))
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    retValue = (m_HWVol1 * 100);
                    break;
                case (int)CLASS_CMD.getHWVol2:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getHWVol2) != ""))
                    {
                        int count = 0;
                        // Retries while the reading is zero or negative. The break once count
                        // passes 5 stops the loop after seven reads, and the last reading stays
                        // cached even if it is still not positive.
                        do
                        {
                            // This channel's reading is doubled before caching, so a SuperIO value
                            // of 600 returns 1.2.
                            m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(141)) * 2;
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        } while (m_HWVol2 <= 0);
                    }

                    retValue = (m_HWVol2 * 100);
                    break;
                case (int)CLASS_CMD.getHWVol3:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getHWVol3) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // HWVol3, HWVol6 and HWVol7 all pass 134 to hw_GetnVolt with the same
                            // retry loop. They cache the same kind of reading in separate fields.
                            m_HWVol3 = (Class_PELRAVELSuperIOService.hw_GetnVolt(134));
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    retValue = (m_HWVol3 * 100);
                    break;

                case (int)CLASS_CMD.getHWVol4:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getHWVol4) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // Same retry pattern with argument 138; no scaling beyond the shared
                            // factor.
                            m_HWVol4 = (Class_PELRAVELSuperIOService.hw_GetnVolt(138));
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    retValue = (m_HWVol4 * 100);
                    break;

                case (int)CLASS_CMD.getHWVol5:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getHWVol5) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // Same retry pattern with argument 140.
                            m_HWVol5 = (Class_PELRAVELSuperIOService.hw_GetnVolt(140));
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    retValue = (m_HWVol5 * 100);
                    break;

                case (int)CLASS_CMD.getHWVol6:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getHWVol6) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = (Class_PELRAVELSuperIOService.hw_GetnVolt(134));
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    retValue = (m_HWVol6 * 100);
                    break;

                case (int)CLASS_CMD.getHWVol7:
                    if ((bHWAction) && (SystemInfor(CLASS_CMD.getHWVol7) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = (Class_PELRAVELSuperIOService.hw_GetnVolt(134));
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        } while (m_HWVol7 <= 0);
                    }
                    retValue = (m_HWVol7 * 100);
                    break;
                #endregion
            }
            // Shared final step for every item, including the index returned for getVc. An unknown
            // Vol code reaches this with 0 and returns 0.
            retValue = retValue / 100000;
            return retValue;
        }

        /// <summary>
        /// Returns the list index of the default setting for item Vol. It returns -1 when the item
        /// has no case or the default is missing from its list. Defaults are found either by value
        /// in the value list or by register code in the code list, so the lists from buildTable
        /// must already exist.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double retValue = -1;
            switch (Vol)
            {
                case (int)CLASS_CMD.getVc:
                    // The ring ratio default is always index 0 of RingRatio.
                    retValue = 0;
                    break;

                case (int)CLASS_CMD.getCPUmulti:
                    int min = 0;
                    int max = 0;
                    // The default multiplier is the lowest non-turbo CPU ratio reported by the CPU
                    // service. min is cast to float before the IndexOf lookup.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref min, ref max);
                    retValue = vt.Multiplier.IndexOf((float)min);
                    break;

                case (int)CLASS_CMD.getGPUratio:
                    if (SystemInfor(CLASS_CMD.getGPUclk) != "")
                    {
                        int regValue = 0;
                        // Reads a value from a fixed memory address through the comm service and
                        // looks it up directly in GPURatio. The getGPUclk gate always passes,
                        // since SystemInfor returns "1" for it.
                        regValue = Class_PELRAVELCommService.readMemory(0xfed15998);
                        retValue = (Convert.ToDouble(vt.GPURatio.IndexOf(regValue)));
                    }
                    break;
                case (int)CLASS_CMD.getVol1:
                    // The stated default is 120000. Because buildVolTable1 puts -1 first, Vol1[0]
                    // is negative, so the default becomes the -1 entry at index 0.
                    long vCoreVoltDefaultValue = 120000;
                    if (vt.Vol1[0] < 0)
                        vCoreVoltDefaultValue = -1;
                    retValue = vt.Vol1.IndexOf(vCoreVoltDefaultValue);
                    break;
                case (int)CLASS_CMD.getVol2:
                    // When the DRAM frequency read at construction is 2300 or more, the default is
                    // the 115000 entry (index 55, code 138). Below that it is code 128, the 105000
                    // entry at index 45.
                    if (fdramfreq >= 2300)
                    {
                        retValue = vt.Vol2.IndexOf(115000);
                    }
                    else
                        retValue = vt.Vol2ToSMBVal.IndexOf(128);
                    break;

                case (int)CLASS_CMD.getVol3:
                    if (fdramfreq >= 2300)
                    {
                        // At 2300 or more the default is 110000 (index 50, code 15); otherwise it
                        // is code 0, which is 95000 at index 35.
                        retValue = vt.Vol3.IndexOf(110000);
                    }
                    else
                        retValue = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)CLASS_CMD.getVol4:
                    // Code 0, the 100000 entry at index 40.
                    retValue = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)CLASS_CMD.getVol5:
                    // bNewCPU chooses 130000 (index 70, code 10) over 120000 (index 60, code 0).
                    retValue = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;

                case (int)CLASS_CMD.getVol6:
                    // Code 128, the 120000 entry at index 60.
                    retValue = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                #region ReferencVol
                case (int)CLASS_CMD.getRefVol1:
                    // Code 0 is the 250000 entry at index 126.
                    retValue = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)CLASS_CMD.getRefVol2:
                    // Code 128 starts the upper run of DDRRef2, whose value is half the DRAM
                    // voltage read at build time. With DRAM at 120000 this is index 96 and value
                    // 60000. RefVol3 uses the same lookup.
                    retValue = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)CLASS_CMD.getRefVol3:
                    retValue = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)CLASS_CMD.getRefVol4:
                    retValue = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)CLASS_CMD.getRefVol5:
                    // Same rule as core voltage: DDRRef5 starts with -1, so the default resolves
                    // to index 0.
                    long gtVoltDefaultValue = 100000;
                    if (vt.DDRRef5[0] < 0)
                        gtVoltDefaultValue = -1;
                    retValue = vt.DDRRef5.IndexOf(gtVoltDefaultValue);
                    break;

                case (int)CLASS_CMD.getRefVol6:
                    retValue = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)CLASS_CMD.getRefVol7:
                    // Code 128 in DDRRef7 is index 40, value 100000.
                    retValue = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case (int)CLASS_CMD.getRefVol8:
                    // Code 0 is 105000 at index 45.
                    retValue = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)CLASS_CMD.getRefVol9:
                    // Code 0 is 95000 at index 35.
                    retValue = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)CLASS_CMD.getRefVol10:
                    // Code 0 is 330000 at index 10.
                    retValue = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                #endregion

                #region "VolOffset"
                case (int)CLASS_CMD.getVolOffset1:
                case (int)CLASS_CMD.getVolOffset2:
                case (int)CLASS_CMD.getVolOffset3:
                case (int)CLASS_CMD.getVolOffset4:
                case (int)CLASS_CMD.getVolOffset5:
                case (int)CLASS_CMD.getVolOffset6:
                    // All six offsets default to the 0 entry found in VolOffset2, which is index
                    // 0. This relies on every offset list starting at 0.
                    retValue = vt.VolOffset2.IndexOf(0);
                    break;
                #endregion
            }

            return retValue;
        }

        /// <summary>
        /// Reports whether list entry pos for setting type Vtype is at or above that type's Upper
        /// limit. FSB is the only type that also has a lower bound. pos must be a valid index into
        /// the list for that type. Types without a case, such as RefVol9 and RefVol10, return
        /// false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool retValue = false;
            switch (Vtype)
            {
                case (int)CLASS_CMD.setFSB:
                    // FSB flags anything above 103 or below 97, so 97 through 103 is the quiet
                    // range.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVol1:
                    // Example: the Vol1 entry 136000 at index 153 and everything above it is
                    // flagged; 135500 is not.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVol2:
                    // Vol2 entries from 121000 up, index 61 onward, are flagged.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        retValue = true;
                    break;

                #region ReferencVol
                case (int)CLASS_CMD.setRefVol1:
                    // Compared with 281000, which is index 157 of DDRRef.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        retValue = true;
                    break;
                case (int)CLASS_CMD.setRefVol2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        retValue = true;
                    break;
                case (int)CLASS_CMD.setRefVol3:
                    // RefVol3 indexes DDRRef2, the same way getVol and setVol treat it.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        retValue = true;
                    break;
                case (int)CLASS_CMD.setRefVol4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        retValue = true;
                    break;
                case (int)CLASS_CMD.setRefVol5:
                    // DDRRef5 follows the Vol1 layout, so entries from index 153 (136000) up are
                    // flagged.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        retValue = true;
                    break;
                case (int)CLASS_CMD.setRefVol6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        retValue = true;
                    break;
                case (int)CLASS_CMD.setRefVol7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        retValue = true;
                    break;
                case (int)CLASS_CMD.setRefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        retValue = true;
                    break;
                #endregion

                #region "VolOffset"
                case (int)CLASS_CMD.setVolOffset1:
                case (int)CLASS_CMD.setVolOffset2:
                    // Offsets 1 and 2 both index VolOffset2 and use its 5000 limit, so pos 50
                    // (5000) and above is flagged.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVolOffset3:
                    // VolOffset3 flags 10000 and above, index 100 onward.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        retValue = true;
                    break;

                case (int)CLASS_CMD.setVolOffset4:
                case (int)CLASS_CMD.setVolOffset5:
                case (int)CLASS_CMD.setVolOffset6:
                    // Offsets 4 to 6 index VolOffset4 with the 20000 limit, so index 200 and above
                    // is flagged.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        retValue = true;
                    break;
                    #endregion
            }
            return retValue;
        }

        /// <summary>
        /// Returns through minIndex and maxIndex the index range for a setting type. maxIndex is
        /// the index of the list entry that sorts first by GetVoltageDiscount against the type's
        /// Upper limit. minIndex is 0 for every voltage and offset type. Types without a case leave
        /// both references as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string volValue;
            int Vol1_upperA = 0;
            int Vol2_upperA = 0;
            int Vol3_upperA = 0;
            int Vol4_upperA = 0;
            int Vol5_upperA = 0;
            int Vol6_upperA = 0;
            int RefVol1_upperA = 0;
            int RefVol2_upperA = 0;
            int RefVol4_upperA = 0;
            int RefVol5_upperA = 0;
            int RefVol6_upperA = 0;
            int RefVol7_upperA = 0;
            int RefVol8_upperA = 0;
            int VolOffset1_upperA = 0;
            int VolOffset3_upperA = 0;
            int VolOffset4_upperA = 0;

            switch (Vtype)
            {
                case (int)CLASS_CMD.setFSB:
                    // FSB uses exact matches for 97 and 103. If either is missing, it falls back
                    // to the first or last index.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;

                case (int)CLASS_CMD.setVol1:
                    {
                        bool bCalmaxIndex = true;
                        // The chosen entry is turned into a string and parsed back to a number
                        // before the lookup. For Vol1, the limit 136000 itself sits at index 153.
                        volValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        Vol1_upperA = (int)Convert.ToDouble(volValue);
                        if (vt.Vol1.IndexOf(Vol1_upperA) > -1)
                            maxIndex = vt.Vol1.IndexOf(Vol1_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setVol2:
                    {
                        bool bCalmaxIndex = true;
                        // Vol2's 121000 limit is in the list at index 61.
                        Vol2_upperA = (int)(vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First());
                        if (vt.Vol2.IndexOf(Vol2_upperA) > -1)
                            maxIndex = vt.Vol2.IndexOf(Vol2_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setVol3:
                    {
                        bool bCalmaxIndex = true;
                        // Vol3's 116000 limit is at index 56.
                        Vol3_upperA = (int)(vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());
                        if (vt.Vol3.IndexOf(Vol3_upperA) > -1)
                            maxIndex = vt.Vol3.IndexOf(Vol3_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setVol4:
                    {
                        bool bCalmaxIndex = true;
                        // Vol4's 131000 limit is at index 71.
                        Vol4_upperA = (int)(vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());
                        if (vt.Vol4.IndexOf(Vol4_upperA) > -1)
                            maxIndex = vt.Vol4.IndexOf(Vol4_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setVol5:
                    {
                        bool bCalmaxIndex = true;
                        // Vol5's 131000 limit is at index 71 as well, since its run starting at
                        // 120000 begins at index 60.
                        Vol5_upperA = (int)(vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());
                        if (vt.Vol5.IndexOf(Vol5_upperA) > -1)
                            maxIndex = vt.Vol5.IndexOf(Vol5_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setVol6:
                    {
                        bool bCalmaxIndex = true;
                        // Vol6's 146000 limit is at index 86.
                        Vol6_upperA = (int)(vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());
                        if (vt.Vol6.IndexOf(Vol6_upperA) > -1)
                            maxIndex = vt.Vol6.IndexOf(Vol6_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                #region ReferencVol
                case (int)CLASS_CMD.setRefVol1:
                    {
                        bool bCalmaxIndex = true;
                        // DDRRef ends at 377000, so the 281000 limit lies inside it, at index 157.
                        RefVol1_upperA = (int)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                        if (vt.DDRRef.IndexOf(RefVol1_upperA) > -1)
                            maxIndex = vt.DDRRef.IndexOf(RefVol1_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setRefVol2:
                // RefVol2 and RefVol3 share this branch and the 81000 limit. DDRRef2's layout
                // depends on the DRAM voltage at build time, so the index moves with it: with a
                // 60000 midpoint, 81000 is index 138.
                case (int)CLASS_CMD.setRefVol3:
                    {
                        bool bCalmaxIndex = true;
                        RefVol2_upperA = (int)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());
                        if (vt.DDRRef2.IndexOf(RefVol2_upperA) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(RefVol2_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setRefVol4:
                    {
                        bool bCalmaxIndex = true;
                        // DDRRef4's 131000 is at index 71.
                        RefVol4_upperA = (int)(vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First());
                        if (vt.DDRRef4.IndexOf(RefVol4_upperA) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(RefVol4_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setRefVol5:
                    {
                        bool bCalmaxIndex = true;
                        // DDRRef5's 136000 is at index 153, the same as in Vol1.
                        RefVol5_upperA = (int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First());
                        if (vt.DDRRef5.IndexOf(RefVol5_upperA) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(RefVol5_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setRefVol6:
                    {
                        bool bCalmaxIndex = true;
                        // DDRRef6 has the Vol4 layout, so 131000 is again index 71.
                        RefVol6_upperA = (int)(vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First());
                        if (vt.DDRRef6.IndexOf(RefVol6_upperA) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(RefVol6_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setRefVol7:
                    {
                        bool bCalmaxIndex = true;
                        // DDRRef7's 121000 is at index 61.
                        RefVol7_upperA = (int)(vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First());
                        if (vt.DDRRef7.IndexOf(RefVol7_upperA) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(RefVol7_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setRefVol8:
                    {
                        bool bCalmaxIndex = true;
                        // DDRRef8's 131000 is at index 71.
                        RefVol8_upperA = (int)(vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First());
                        if (vt.DDRRef8.IndexOf(RefVol8_upperA) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(RefVol8_upperA);
                        else
                            maxIndex = 0;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                #endregion

                #region "VolOffset"
                case (int)CLASS_CMD.setVolOffset1:
                case (int)CLASS_CMD.setVolOffset2:
                    {
                        bool bCalmaxIndex = true;
                        // Offsets 1 and 2 use the VolOffset1 list and its 5000 limit, index 50.
                        VolOffset1_upperA = (int)(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First());
                        if (vt.VolOffset1.IndexOf(VolOffset1_upperA) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(VolOffset1_upperA);
                        else
                            maxIndex = vt.VolOffset1.Count() - 1;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setVolOffset3:
                    {
                        bool bCalmaxIndex = true;
                        // VolOffset3's 10000 limit is index 100.
                        VolOffset3_upperA = (int)(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First());
                        if (vt.VolOffset3.IndexOf(VolOffset3_upperA) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(VolOffset3_upperA);
                        else
                            maxIndex = vt.VolOffset3.Count() - 1;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                case (int)CLASS_CMD.setVolOffset4:
                case (int)CLASS_CMD.setVolOffset5:
                case (int)CLASS_CMD.setVolOffset6:
                    {
                        bool bCalmaxIndex = true;
                        // Offsets 4 to 6 use VolOffset4's 20000 limit, index 200.
                        VolOffset4_upperA = (int)(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First());
                        if (vt.VolOffset4.IndexOf(VolOffset4_upperA) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(VolOffset4_upperA);
                        else
                            maxIndex = vt.VolOffset4.Count() - 1;
                        bCalmaxIndex = false;
                    }
                    minIndex = 0;
                    break;

                    #endregion
            }

        }

        #region BuildTable Functions

        #region Voltage1
        /// <summary>
        /// Fills Vol1 with a leading -1 entry followed by 60000 to 155000 in steps of 500, 192
        /// entries in all. The loop ends only on an exact match with EndValue, which works because
        /// 500 divides 95000 evenly. Vol1 has no code list, because the controller takes the value
        /// itself.
        /// </summary>
        private void buildVolTable1()
        {
            long StartValue = 60000, EndValue = 155000;
            long LastValue = 0;
            int Index = 0;
            // The -1 entry at index 0 is what getVolDefault selects, and setVol passes it
            // unchanged to setVCore.
            vt.Vol1.Add(-1);
            do
            {
                LastValue = ((long)(StartValue + 500 * (long)(Index)));
                vt.Vol1.Add(LastValue);
                Index += 1;
            } while (LastValue != EndValue);
        }
        #endregion

        #region Voltage2
        /// <summary>
        /// Builds Vol2 and its code list together, keeping them index-aligned. Codes 45 down to 1
        /// give 60000 to 104000, and codes 128 to 223 give 105000 to 200000: 1000 per code, 141
        /// entries, values ascending.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 45;
            for (; !(i < 1); i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Dividing by -44 inside Math.Abs turns (i - 45) * 44000 into a positive 1000 per
                // code below 45. For example, code 40 gives 60000 + 5000 = 65000.
                vt.Vol2.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 45) * 44000 / (long)-44)))));
            }
            i = 128;
            for (; !(i > 223); i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(((long)(105000 + (Math.Abs((long)((long)(i) - 128) * 95000 / 95)))));
            }
        }
        #endregion

        #region Voltage3
        /// <summary>
        /// Vol3: codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to
        /// 200000. That is 141 entries, 1000 apart.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            for (; !(i < 129); i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 163) * 34000 / (long)-34)))));
            }
            i = 0;
            for (; !(i > 105); i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(((long)(95000 + (Math.Abs((long)(i) * 105000 / 105)))));
            }
        }
        #endregion

        #region Voltage4
        /// <summary>
        /// Vol4: codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to
        /// 200000.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            for (; !(i < 129); i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 168) * 39000 / (long)-39)))));
            }
            i = 0;
            for (; !(i > 100); i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(((long)(100000 + (Math.Abs((long)(i) * 100000 / 100)))));
            }
        }
        #endregion

        #region Voltage5
        /// <summary>
        /// Vol5: codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to
        /// 200000. The products stay in int; the largest is 59 * 59000.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            for (; !(i < 129); i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(((long)(60000 + ((long)(Math.Abs((i - 188) * 59000 / (-59)))))));
            }
            i = 0;
            for (; !(i > 80); i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(((long)((120000) + (Math.Abs(i * 80000 / 80)))));
            }
        }
        #endregion

        #region Voltage6
        /// <summary>
        /// Vol6: codes 60 down to 1 give 60000 to 119000, and codes 128 to 188 give 120000 to
        /// 180000, 121 entries. buildRefVolTable2 and the stepped write in setVol both index this
        /// list.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 60;
            for (; !(i < 1); i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(((long)(60000 + ((long)(Math.Abs(((i - 60) * 59000) / (-59)))))));
            }
            i = 128;
            for (; !(i > 188); i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(((long)(((long)(120000) + (long)(Math.Abs((i - 128) * 60000 / 60))))));
            }
        }
        #endregion

        #region Voltage_Offset_1
        /// <summary>
        /// Offset lists pair codes 0 to 990 with values 0 to 99000 in steps of 100, 991 entries,
        /// where the code equals the index.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(((long)((i * 100)))); ;
            }
        }
        #endregion

        #region Voltage_Offset_2
        /// <summary>
        /// Same 0 to 99000 layout for VolOffset2, which getVolDefault and IsWarningLevel also use
        /// for other offsets.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(((long)((i * 100))));
            }
        }
        #endregion

        #region Voltage_Offset_3
        /// <summary>
        /// Same layout for VolOffset3.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(((long)((i * 100))));
            }
        }
        #endregion

        #region Voltage_Offset_4
        /// <summary>
        /// Same layout for VolOffset4, shared by the warning checks for offsets 4 to 6.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(((long)((i * 100))));
            }
        }
        #endregion

        #region Voltage_Offset_5
        private void buildVolOffsetTable5()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(((long)((i * 100))));
            }
        }
        #endregion

        #region Voltage_Offset_6
        private void buildVolOffsetTable6()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(((long)((i * 100))));
            }
        }
        #endregion

        /// <summary>
        /// Fills the list for one item code. CPU lists come from the CPU object and are skipped
        /// when already filled, except FSB, which is rebuilt on every call. Voltage builders run
        /// only when SystemInfor labels the item, and all of them except RefVol2 append without
        /// clearing, so running one twice doubles its list. Codes without a case do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                #region CPU
                case (int)CLASS_CMD.getGPUratio:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)CLASS_CMD.getVc:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)CLASS_CMD.getCPUmulti:
                    if (vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;

                case (int)CLASS_CMD.getCPUbclk:
                    // BuildFSBTable runs without the emptiness check used by the other CPU lists.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                #endregion

                #region Voltage
                // Builders run only for labeled items. SystemInfor leaves Vol4, RefVol1 to 4,
                // RefVol6, 9, 10 and all offsets empty, so those lists are not filled by this
                // switch.
                case (int)CLASS_CMD.getVol1:
                    if (SystemInfor(CLASS_CMD.getVol1) != "")
                        buildVolTable1();
                    break;

                case (int)CLASS_CMD.getVol2:
                    if (SystemInfor(CLASS_CMD.getVol2) != "")
                        buildVolTable2();
                    break;

                case (int)CLASS_CMD.getVol3:
                    if (SystemInfor(CLASS_CMD.getVol3) != "")
                        buildVolTable3();
                    break;

                case (int)CLASS_CMD.getVol4:
                    if (SystemInfor(CLASS_CMD.getVol4) != "")
                        buildVolTable4();
                    break;

                case (int)CLASS_CMD.getVol5:
                    if (SystemInfor(CLASS_CMD.getVol5) != "")
                        buildVolTable5();
                    break;

                case (int)CLASS_CMD.getVol6:
                    if (SystemInfor(CLASS_CMD.getVol6) != "")
                        buildVolTable6();
                    break;

                #region ReferencVol1
                case (int)CLASS_CMD.getRefVol1:
                    if (SystemInfor(CLASS_CMD.getRefVol1) != "")
                        buildRefVolTable();
                    break;

                case (int)CLASS_CMD.getRefVol2:
                    // RefVol2's list is derived from a live Vol6 register read, so building it
                    // touches SMBus.
                    if (SystemInfor(CLASS_CMD.getRefVol2) != "")
                        buildRefVolTable2();
                    break;

                case (int)CLASS_CMD.getRefVol3:
                    if (SystemInfor(CLASS_CMD.getRefVol3) != "")
                        buildRefVolTable3();
                    break;

                case (int)CLASS_CMD.getRefVol4:
                    if (SystemInfor(CLASS_CMD.getRefVol4) != "")
                        buildRefVolTable4();
                    break;

                case (int)CLASS_CMD.getRefVol5:
                    if (SystemInfor(CLASS_CMD.getRefVol5) != "")
                        buildRefVolTable5();
                    break;

                case (int)CLASS_CMD.getRefVol6:
                    if (SystemInfor(CLASS_CMD.getRefVol6) != "")
                        buildRefVolTable6();
                    break;

                case (int)CLASS_CMD.getRefVol7:
                    if (SystemInfor(CLASS_CMD.getRefVol7) != "")
                        buildRefVolTable7();
                    break;

                case (int)CLASS_CMD.getRefVol8:
                    if (SystemInfor(CLASS_CMD.getRefVol8) != "")
                        buildRefVolTable8();
                    break;
                case (int)CLASS_CMD.getRefVol9:
                    if (SystemInfor(CLASS_CMD.getRefVol9) != "")
                        buildRefVolTable9();
                    break;
                case (int)CLASS_CMD.getRefVol10:
                    if (SystemInfor(CLASS_CMD.getRefVol10) != "")
                        buildRefVolTable10();
                    break;
                #endregion

                #region "VolOffset"
                case (int)CLASS_CMD.getVolOffset1:
                    if (SystemInfor(CLASS_CMD.getVolOffset1) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)CLASS_CMD.getVolOffset2:
                    if (SystemInfor(CLASS_CMD.getVolOffset2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)CLASS_CMD.getVolOffset3:
                    if (SystemInfor(CLASS_CMD.getVolOffset3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)CLASS_CMD.getVolOffset4:
                    if (SystemInfor(CLASS_CMD.getVolOffset4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)CLASS_CMD.getVolOffset5:
                    if (SystemInfor(CLASS_CMD.getVolOffset5) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)CLASS_CMD.getVolOffset6:
                    if (SystemInfor(CLASS_CMD.getVolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion

                case (int)CLASS_CMD.getCPUThreshold:
                    string fanThresholdVal;
                    // Fan threshold choices from 100 rpm to 5000 rpm in steps of 100, 50 strings
                    // appended to csFanThreshold.
                    for (int i = 1; !(i > 50); i++)
                    {
                        fanThresholdVal = (i * 100) + " rpm";
                        csFanThreshold.Add(fanThresholdVal);
                    }
                    break;
                #endregion

                #region FAN
                // Both fan codes append the same four duty choices to the shared csFanCtl list, so
                // building both gives eight entries.
                case (int)CLASS_CMD.getCPUfan:
                case (int)CLASS_CMD.getPumpFan:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                    #endregion
            }
        }

        #region buildRefVolTable
        /// <summary>
        /// DDRRef: codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to
        /// 377000. That is 254 entries, 1000 apart, with the first loop's products kept in long.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            for (; !(i < 129); i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(((long)(124000 + (Math.Abs((i - (long)254) * 125000 / (long)-125)))));
            }
            i = 0;
            for (; !(i > 127); i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(((long)(250000 + (Math.Abs((i * 127000 / 127))))));
            }
        }
        #endregion

        #region buildRefVolTable2
        /// <summary>
        /// Builds DDRRef2 around half of the current DRAM voltage. It clears both lists first, so
        /// it can be rerun. A lower run of codes from 1 reaches up to 500 below that midpoint, and
        /// an upper run from code 128 starts at the midpoint and rises to 123500, both in roughly
        /// 500 steps. With DRAM at 120000: codes 96 down to 1 give 12000 to 59500, and codes 128 to
        /// 255 give 60000 to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int Index = 0;
            // Reads the live Vol6 register. Index comes back -1 for an unlisted code, which
            // selects the 60000 midpoint, and 0 when the DRAM item has no label, which takes
            // Vol6[0].
            getVol(CLASS_CMD.getVol6, ref Index, true);
            long vol6Val = Index >= 0 ? vt.Vol6[Index] / 2 : 60000 ;
            long StartValue = 1, MidValue = vol6Val - 500, MidValue2 = 128, MidValue3 = vol6Val;
            // The number of 500 steps from 12000 up to MidValue, plus one. With MidValue 59500
            // this is 95 + 1 = 96, the top code of the lower run.
            int i = (int)((MidValue - 12000) / 500) + 1;
            int tmp = i;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            for (; !(i < StartValue); i--)
            {
                // Codes above 127 are clamped to 127. That happens once the midpoint reaches
                // 76000, meaning DRAM at 152000 or more.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // Linear from 12000 at code tmp to MidValue at code 1. Long division truncates, so
                // midpoints off the 500 grid give slightly uneven steps.
                vt.DDRRef2.Add(12000 + (Math.Abs((i - tmp) * (MidValue - 12000) / (StartValue - tmp))));
            }
            // j is the last upper code: 128 plus the number of 500 steps from the midpoint to
            // 123500. With a 60000 midpoint, j = 127 + 128 = 255.
            int j = (int)(((123500 - MidValue3)) / 500) + (int)MidValue2;
            i = (int)(MidValue2);
            for (; !(i > j); i++)
            {
                // Codes above 254 are clamped. In the 60000 example, the final 123500 entry gets
                // code 254, the same as the entry before it, so IndexOf on code 254 finds the
                // earlier one.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // Linear from the midpoint at code 128 to 123500 at code j.
                vt.DDRRef2.Add(((long)((MidValue3) + (Math.Abs((i - (long)MidValue2) * (123500 - MidValue3) / (j - (long)MidValue2))))));
            }
        }
        #endregion

        #region buildRefVolTable3
        /// <summary>
        /// A fixed form of the DDRRef2 layout for a 60000 midpoint. Codes 96 down to 1 give 12000
        /// to 59500, and codes 128 to 255 give 60000 to 123500. getVol and setVol in this file
        /// decode RefVol3 through DDRRef2 instead.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            for (; !(i < 1); i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + ((Math.Abs((i - 96) * 47500 / -95))));
            }
            i = 128;
            for (; !(i > 255); i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + ((Math.Abs((i - 128) * 63500 / 127))));
            }
        }
        #endregion

        #region buildRefVolTable4
        /// <summary>
        /// Same layout as Vol4: 60000 to 99000 on codes 168 down to 129, then 100000 to 200000 on
        /// codes 0 to 100.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            for (; !(i < 129); i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 168) * 39000 / (long)-39)))));
            }
            i = 0;
            for (; !(i > 100); i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(((long)(100000 + (Math.Abs((long)(i) * 100000 / 100)))));
            }
        }
        #endregion

        #region buildRefVolTable5
        /// <summary>
        /// Same layout as Vol1, including the leading -1 that getVolDefault selects for GT voltage.
        /// </summary>
        private void buildRefVolTable5()
        {
            long StartValue = 60000, EndValue = 155000;
            long LastValue = 0;
            int Index = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                LastValue = ((long)(StartValue + 500 * (long)(Index)));
                vt.DDRRef5.Add(LastValue);
                Index += 1;
            } while (LastValue != EndValue);
        }
        #endregion

        #region buildRefVolTable6
        /// <summary>
        /// Same layout as Vol4 and DDRRef4.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            for (; !(i < 129); i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 168) * 39000 / (long)-39)))));
            }
            i = 0;
            for (; !(i > 100); i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(((long)(100000 + (Math.Abs((long)(i) * 100000 / 100)))));
            }
       
        }
        #endregion

        #region buildRefVolTable7
        /// <summary>
        /// DDRRef7: codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to
        /// 200000. Second-run values pass through int before being added.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 40;
            for (; !(i < 1); i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 40) * 39000 / (long)-39)))));
            }
            i = 128;
            for (; !(i > 228); i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((((int)(100000 + (Math.Abs((i - 128) * 100000 / 100))))));
            }
        }
        #endregion

        #region buildRefVolTable8
        /// <summary>
        /// DDRRef8: codes 173 down to 129 give 60000 to 104000, and codes 0 to 95 give 105000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 173;
            for (; !(i < 129); i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 173) * 44000 / (long)-44)))));
            }
            i = 0;
            for (; !(i > 95); i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(((long)(105000 + (Math.Abs((long)(i) * 95000 / 95)))));
            }
        }
        #endregion

        #region buildRefVolTable9
        /// <summary>
        /// Same layout as Vol3.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 163;
            for (; !(i < 129); i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(((long)(60000 + (Math.Abs((long)((long)(i) - 163) * 34000 / (long)-34)))));
            }
            i = 0;
            for (; !(i > 105); i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(((long)(95000 + (Math.Abs((long)(i) * 105000 / 105)))));
            }
        }
        #endregion

        #region buildRefVolTable10
        /// <summary>
        /// DDRRef10: codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to
        /// 410000.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 138;
            for (; !(i < 129); i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(((long)(320000 + (Math.Abs((long)((long)(i) - 138) * 9000 / (long)-9)))));
            }
            i = 0;
            for (; !(i > 80); i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(((long)(330000 + (Math.Abs((long)(i) * 80000 / 80)))));
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Applies list entry pos for setting type Vol; each branch is gated on SystemInfor
        /// returning a label for that set code. SMBus items look up the register code at pos and
        /// write it, turning 128 into 0, which reverses the folding in getVol. Core and GT voltage
        /// pass the list value to the controller, and offsets pass the value to setVolOffset. pos
        /// must index the list built for the item.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                #region CPU
                case (int)CLASS_CMD.setVc:
                    if (SystemInfor(CLASS_CMD.setVc) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                #endregion 

                #region VOL
                case (int)CLASS_CMD.setVol1:
                    if (SystemInfor(CLASS_CMD.setVol1) != "")
                    {
                        int voltage = (int)vt.Vol1[pos];
                        // The -1 entry at index 0 is passed through unchanged.
                        up9506.setVCore(0x8A, voltage);
                    }
                    break;

                case (int)CLASS_CMD.setVol2:
                    if (SystemInfor(CLASS_CMD.setVol2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (byte)((vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setVol3:
                    if (SystemInfor(CLASS_CMD.setVol3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)((vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setVol4:
                    if (SystemInfor(CLASS_CMD.setVol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)((vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setVol5:
                    if (SystemInfor(CLASS_CMD.setVol5) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)((vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setVol6:
                    if (SystemInfor(CLASS_CMD.setVol6) != "")
                    {
                        int currentIndex = 0;
                        // Vol6 is moved toward the target by at most five list entries (5000) per
                        // write rather than in one jump.
                        int targetIndex = pos;
                        int stepCount = 5;

                        // currentIndex becomes -1 when the register holds a code that is not in
                        // Vol6ToSMBVal. The target is then written directly.
                        getVol(CLASS_CMD.getVol6, ref currentIndex, true);
                        if (currentIndex < 0)
                            currentIndex = pos;

                        // When the current index already equals the target, this branch writes the
                        // target once.
                        if (targetIndex >= currentIndex)
                        {
                            // Increase step by step
                            do
                            {
                                // Example: from index 60 (120000) to 72, the loop writes indexes
                                // 65, 70 and 72, that is 125000, 130000 and 132000.
                                currentIndex = (targetIndex > (currentIndex + stepCount)) ? (currentIndex + stepCount) : targetIndex;

                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)((vt.Vol6ToSMBVal[currentIndex] == 128) ? 0 : vt.Vol6ToSMBVal[currentIndex]));
                            } while (targetIndex != currentIndex);
                        }
                        else
                        {
                            // Decrease step by step
                            do
                            {
                                // Going down from 72 to 60 writes 67, 62 and then 60.
                                currentIndex = (targetIndex < (currentIndex - stepCount)) ? (currentIndex - stepCount) : targetIndex;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)((vt.Vol6ToSMBVal[currentIndex] == 128) ? 0 : vt.Vol6ToSMBVal[currentIndex]));
                            } while (targetIndex != currentIndex);
                        }
                    }
                    break;
                #endregion

                #region ReferencVol
                case (int)CLASS_CMD.setRefVol1:
                    // This GPIO call runs before the label check, so it happens even when the
                    // register write is skipped. RefVol2 and RefVol3 make the same call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(CLASS_CMD.setRefVol1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)((vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setRefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(CLASS_CMD.setRefVol2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)((vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setRefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // RefVol3 writes to its own slave and port using a code from DDRRef2, matching
                    // getVol.
                    if (SystemInfor(CLASS_CMD.setRefVol3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)((vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setRefVol4:
                    if (SystemInfor(CLASS_CMD.setRefVol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)((vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setRefVol5:
                    if (SystemInfor(CLASS_CMD.setRefVol5) != "")
                    {
                        int gtvoltage = (int)vt.DDRRef5[pos];
                        // The GT voltage value, including the -1 entry, goes to the controller at
                        // 0x8A.
                        up9506.setVccGT(0x8A, gtvoltage);
                    }
                    break;

                case (int)CLASS_CMD.setRefVol6:
                    if (SystemInfor(CLASS_CMD.setRefVol6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)((vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setRefVol7:
                    if (SystemInfor(CLASS_CMD.setRefVol7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)((vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;

                case (int)CLASS_CMD.setRefVol8:
                    if (SystemInfor(CLASS_CMD.setRefVol8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (byte)((vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;
                case (int)CLASS_CMD.setRefVol9:
                    if (SystemInfor(CLASS_CMD.setRefVol9) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (byte)((vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : vt.DDRRef9ToSMBVal[pos]));
                    break;
                case (int)CLASS_CMD.setRefVol10:
                    if (SystemInfor(CLASS_CMD.setRefVol10) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (byte)((vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : vt.DDRRef10ToSMBVal[pos]));
                    }
                    break;
                #endregion

                #region "VolOffset"
                case (int)CLASS_CMD.setVolOffset1:
                    if (SystemInfor(CLASS_CMD.setVolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)CLASS_CMD.setVolOffset2:
                    if (SystemInfor(CLASS_CMD.setVolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)CLASS_CMD.setVolOffset3:
                    if (SystemInfor(CLASS_CMD.setVolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)CLASS_CMD.setVolOffset4:
                    if (SystemInfor(CLASS_CMD.setVolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)CLASS_CMD.setVolOffset5:
                    if (SystemInfor(CLASS_CMD.setVolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)CLASS_CMD.setVolOffset6:
                    if (SystemInfor(CLASS_CMD.setVolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                    #endregion
            }

        }

        /// <summary>
        /// Returns a display label for item info, or an empty string. Throughout this class, an
        /// empty string means the item is not offered, so buildTable, getVol and setVol skip it.
        /// Codes without a case return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string retStrValue = "";
            byte nNewFlag;
            #region CPU
            switch (info)
            {
                case (int)CLASS_CMD.getCPUVendor:
                    retStrValue = "Intel";
                    break;

                case (int)CLASS_CMD.getCPUModelName:
                    // The board name sMB is also returned as the CPU model name.
                    retStrValue = sMB;
                    break;

                case (int)CLASS_CMD.getMBVendor:
                    retStrValue = "Intel";
                    break;

                case (int)CLASS_CMD.getMBModelName:
                    retStrValue = sMB;
                    break;

                case (int)CLASS_CMD.getSioName:
                    retStrValue = "Nuvoton";
                    break;

                case (int)CLASS_CMD.getSIOModelName:
                    retStrValue = GetSuperIO();
                    break;

                case (int)CLASS_CMD.getVc:
                    // The ring ratio item is hidden when CPU.LockMailBox() returns true.
                    retStrValue = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case (int)CLASS_CMD.getCPUbclk:
                    // Base clock, core voltage, GT voltage and the old-VGA thermal zone are
                    // offered only when sMB contains Z3.
                    retStrValue = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case (int)CLASS_CMD.getCPUratio:
                    retStrValue = "CPU Ratio";
                    break;

                case (int)CLASS_CMD.getGPUclk:
                    // "1" marks an item as present without giving it a readable label.
                    retStrValue = "1";
                    break;

                case (int)CLASS_CMD.getGPUvol:
                    retStrValue = "1";
                    break;

                case (int)CLASS_CMD.getSharpness:
                    retStrValue = "1";
                    break;

                case (int)CLASS_CMD.getContrast:
                    retStrValue = "1";
                    break;
                #endregion

                #region VOL
                case (int)CLASS_CMD.getVol1:
                    retStrValue = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)CLASS_CMD.getVol2:
                    retStrValue = "SA voltage";
                    break;
                case (int)CLASS_CMD.getVol3:
                    retStrValue = "IO voltage";
                    break;
                case (int)CLASS_CMD.getVol4:
                    break;
                case (int)CLASS_CMD.getVol5:
                    retStrValue = "PLL OC voltage";
                    break;
                case (int)CLASS_CMD.getVol6:
                    retStrValue = "DRAM voltage";
                    break;
                case (int)CLASS_CMD.getRefVol:
                    retStrValue = "DDR VREF";
                    break;
                case (int)CLASS_CMD.getRefVol1:
                    break;
                case (int)CLASS_CMD.getRefVol2:
                    break;
                case (int)CLASS_CMD.getRefVol3:
                    break;
                case (int)CLASS_CMD.getRefVol4:
                    break;
                case (int)CLASS_CMD.getRefVol5:
                    retStrValue = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)CLASS_CMD.getRefVol6:
                    break;
                case (int)CLASS_CMD.getRefVol7:
                    retStrValue = "PCH voltage";
                    break;
                case (int)CLASS_CMD.getRefVol8:
                    retStrValue = "ST PLL voltage";
                    break;
                case (int)CLASS_CMD.getRefVol9:
                    break;
                case (int)CLASS_CMD.getRefVol10:
                    break;

                #region "VolOffset"
                case (int)CLASS_CMD.getVolOffset1:
                case (int)CLASS_CMD.getVolOffset2:
                case (int)CLASS_CMD.getVolOffset3:
                case (int)CLASS_CMD.getVolOffset4:
                case (int)CLASS_CMD.getVolOffset5:
                case (int)CLASS_CMD.getVolOffset6:
                    break;
                #endregion

                case (int)CLASS_CMD.getHWVol1:
                    retStrValue = "GT voltage";
                    break;
                case (int)CLASS_CMD.getHWVol2:
                    retStrValue = "DRAM voltage";
                    break;
                case (int)CLASS_CMD.getHWVol3:
                    retStrValue = "CPU IO voltage";
                    break;
                case (int)CLASS_CMD.getHWVol4:
                    retStrValue = "CPU SA voltage";
                    break;

                case (int)CLASS_CMD.getHWVol5:
                    retStrValue = "PCH voltage";
                    break;

                case (int)CLASS_CMD.getHWVol6:
                    break;

                case (int)CLASS_CMD.getHWVol7:
                    break;
                #endregion

                case (int)CLASS_CMD.getCPUThreshold:
                    break;

                #region FAN
                case (int)CLASS_CMD.getCPUfan:
                    retStrValue = "CPU fan 1";
                    break;

                case (int)CLASS_CMD.getPumpFan:
                    retStrValue = "PUMP fan 1";
                    break;

                case (int)CLASS_CMD.getSys1Fan:
                    retStrValue = "SYS fan 1";
                    break;

                case (int)CLASS_CMD.getSys2Fan:
                    retStrValue = "SYS fan 2";
                    break;

                case (int)CLASS_CMD.getSys3Fan:
                    retStrValue = "SYS fan 3";
                    break;

                case (int)CLASS_CMD.getSys4Fan:
                    retStrValue = "SYS fan 4";
                    break;

                case (int)CLASS_CMD.getThermalzonepatchinstalled:
                    break;
                #endregion

                #region OnOffUI
                case (int)CLASS_CMD.GetBclk:
                    retStrValue = "1";
                    break;

                case (int)CLASS_CMD.getThermalzone:
                    retStrValue = "1";
                    break;

                case (int)CLASS_CMD.getThermalzoneoldvga:
                    // Present only on Z3 boards that are not marked bAIO.
                    retStrValue = sMB.Contains("Z3") ? MOTHERBOARD_VARIABLE.bAIO ? "" : "1" : "";
                    break;
                    #endregion

                case (int)CLASS_CMD.getCOREFamily:
                    retStrValue = "";
                    break;
                case (int)CLASS_CMD.getCPUType:
                    retStrValue = "CPU";
                    break;
                case (int)CLASS_CMD.getSYSType:
                    retStrValue = "System";
                    break;
                case (int)CLASS_CMD.getPlatForm:
                    retStrValue = "";
                    break;
                case (int)CLASS_CMD.getAudioBrand:
                    retStrValue = "Intel";
                    break;
                case (int)CLASS_CMD.getAudioCodecModel:
                    break;

                case (int)CLASS_CMD.getAudioCodecBrand:
                    retStrValue = "Realtek";
                    break;
                case (int)CLASS_CMD.getForceSMBIOS:
                    retStrValue = "1";
                    break;

                case (int)CLASS_CMD.getNEWBIOS:
                    // Bit 7 of the new-BIOS byte decides the answer: 0x80 or above gives "1", and
                    // anything lower gives an empty string.
                    byte nNewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    retStrValue = ((nNewBios >> 0x7) == 0x1) ? "1" : "";
                    break;

                case (int)CLASS_CMD.getNEWFLAG:
                    nNewFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps bit 6 only, so 0x40 or 0xC0 gives "1" and 0x80 gives an empty string.
                    nNewFlag = (byte)(nNewFlag & 0x40);
                    retStrValue = ((nNewFlag >> 0x6) == 0x1) ? "1" : "";
                    break;
            }
            return retStrValue;
        }

        /// <summary>
        /// Returns the localized label for an item by looking up a string resource in the running
        /// WPF application, or an empty string for items without one. FindResource throws when a
        /// key is missing, so every key used here must exist in the application resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string retStrValue = "";
            #region CPU
            switch (info)
            {
                case (int)CLASS_CMD.getVc:
                    // Uses the same mailbox condition as SystemInfor, so the label and the item
                    // appear together.
                    retStrValue = CPU.LockMailBox() ? "" : (string)(System.Windows.Application.Current.FindResource("m_Ringratio"));
                    break;

                case (int)CLASS_CMD.getCPUbclk:
                    break;

                case (int)CLASS_CMD.getCPUratio:
                    break;

                #endregion

                #region VOL
                case (int)CLASS_CMD.getVol1:
                    // Core and GT voltage labels use the same Z3 condition as SystemInfor.
                    retStrValue = sMB.Contains("Z3") ? (string)(System.Windows.Application.Current.FindResource("m_CPUCore_V")) : "";
                    break;

                case (int)CLASS_CMD.getVol2:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_SA_V"));
                    break;

                case (int)CLASS_CMD.getVol3:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_IO_V"));
                    break;

                case (int)CLASS_CMD.getVol4:
                    break;

                case (int)CLASS_CMD.getVol5:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_PLLOC_V"));
                    break;

                case (int)CLASS_CMD.getVol6:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_DRAM_V"));
                    break;


                case (int)CLASS_CMD.getRefVol:
                    break;
                case (int)CLASS_CMD.getRefVol1:
                    break;
                case (int)CLASS_CMD.getRefVol2:
                    break;
                case (int)CLASS_CMD.getRefVol3:
                    break;
                case (int)CLASS_CMD.getRefVol4:
                    break;
                case (int)CLASS_CMD.getRefVol5:
                    retStrValue = sMB.Contains("Z3") ? (string)(System.Windows.Application.Current.FindResource("m_GT_V")) : "";
                    break;
                case (int)CLASS_CMD.getRefVol6:
                    break;
                case (int)CLASS_CMD.getRefVol7:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_PCH_V"));
                    break;
                case (int)CLASS_CMD.getRefVol8:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_STPLL_V"));
                    break;
                case (int)CLASS_CMD.getRefVol9:
                    break;
                case (int)CLASS_CMD.getRefVol10:
                    break;

                case (int)CLASS_CMD.getVolOffset1:
                    break;
                case (int)CLASS_CMD.getVolOffset2:
                    break;
                case (int)CLASS_CMD.getVolOffset3:
                    break;
                case (int)CLASS_CMD.getVolOffset4:
                    break;
                case (int)CLASS_CMD.getVolOffset5:
                    break;
                case (int)CLASS_CMD.getVolOffset6:
                    break;

                case (int)CLASS_CMD.getHWVol1:
                    // HW readings reuse the labels of the matching adjustable items; for example,
                    // HWVol1 shares the GT label.
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_GT_V"));
                    break;
                case (int)CLASS_CMD.getHWVol2:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_DRAM_V"));
                    break;
                case (int)CLASS_CMD.getHWVol3:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_IO_V"));
                    break;
                case (int)CLASS_CMD.getHWVol4:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_SA_V"));
                    break;

                case (int)CLASS_CMD.getHWVol5:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_PCH_V"));
                    break;

                case (int)CLASS_CMD.getHWVol6:
                    break;

                case (int)CLASS_CMD.getHWVol7:
                    break;
                #endregion

                #region FAN
                // Fan names are fixed English text rather than resources.
                case (int)CLASS_CMD.getCPUfan:
                    retStrValue = "CPU fan 1";
                    break;

                case (int)CLASS_CMD.getPumpFan:
                    retStrValue = "PUMP fan 1";
                    break;

                case (int)CLASS_CMD.getSys1Fan:
                    retStrValue = "SYS fan 1";
                    break;

                case (int)CLASS_CMD.getSys2Fan:
                    retStrValue = "SYS fan 2";
                    break;

                case (int)CLASS_CMD.getSys3Fan:
                    retStrValue = "SYS fan 3";
                    break;

                case (int)CLASS_CMD.getSys4Fan:
                    retStrValue = "SYS fan 4";
                    break;

                case (int)CLASS_CMD.getCPUThreshold:
                    break;
                #endregion

                case (int)CLASS_CMD.getCPUType:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_CPU"));
                    break;
                case (int)CLASS_CMD.getSYSType:
                    retStrValue = (string)(System.Windows.Application.Current.FindResource("m_SYS"));
                    break;
                case (int)CLASS_CMD.getPlatForm:
                    break;

                #region OnOffUI
                case (int)CLASS_CMD.getSharpness:
                    break;
                case (int)CLASS_CMD.getContrast:
                    break;
                #endregion
            }
            return retStrValue;
        }
        /// <summary>
        /// Integer codes for every item this class handles; all switches here compare against these
        /// values. Get and set codes for the same rail differ (getVol2 is 22700022, setVol2 is
        /// 22700048), so callers must pass the right family to each method. Every value must stay
        /// distinct for the switch statements to compile.
        /// </summary>
        public static class CLASS_CMD
        {
            public const int setVol4 = 22700000;
            public const int setVol5 = 22700001;
            public const int setVol6 = 22700002;
            public const int setRefVol1 = 22700003;
            public const int setRefVol2 = 22700004;
            public const int setRefVol3 = 22700005;
            public const int setRefVol4 = 22700006;
            public const int setRefVol5 = 22700007;
            public const int setRefVol6 = 22700008;
            public const int setRefVol7 = 22700009;
            public const int setRefVol8 = 22700010;
            public const int setVolOffset1 = 22700011;
            public const int setVolOffset2 = 22700012;
            public const int setVolOffset3 = 22700013;
            public const int setVolOffset4 = 22700014;
            public const int setVolOffset5 = 22700015;
            public const int setVolOffset6 = 22700016;
            public const int getGPUratio = 22700017;
            public const int getVc = 22700018;
            public const int getCPUmulti = 22700019;
            public const int getCPUbclk = 22700020;
            public const int getVol1 = 22700021;
            public const int getVol2 = 22700022;
            public const int getVol3 = 22700023;
            public const int getVol4 = 22700024;
            public const int getVol5 = 22700025;
            public const int getVol6 = 22700026;
            public const int getRefVol1 = 22700027;
            public const int getRefVol2 = 22700028;
            public const int getRefVol3 = 22700029;
            public const int getRefVol4 = 22700030;
            public const int getRefVol5 = 22700031;
            public const int getRefVol6 = 22700032;
            public const int getRefVol7 = 22700033;
            public const int getRefVol8 = 22700034;
            public const int getRefVol9 = 22700035;
            public const int getRefVol10 = 22700036;
            public const int getVolOffset1 = 22700037;
            public const int getVolOffset2 = 22700038;
            public const int getVolOffset3 = 22700039;
            public const int getVolOffset4 = 22700040;
            public const int getVolOffset5 = 22700041;
            public const int getVolOffset6 = 22700042;
            public const int getCPUThreshold = 22700043;
            public const int getCPUfan = 22700044;
            public const int getPumpFan = 22700045;
            public const int setVc = 22700046;
            public const int setVol1 = 22700047;
            public const int setVol2 = 22700048;
            public const int setVol3 = 22700049;
            public const int setRefVol9 = 22700050;
            public const int setRefVol10 = 22700051;
            public const int getCPUVendor = 22700052;
            public const int getCPUModelName = 22700053;
            public const int getMBVendor = 22700054;
            public const int getMBModelName = 22700055;
            public const int getSioName = 22700056;
            public const int getSIOModelName = 22700057;
            public const int getCPUratio = 22700058;
            public const int getGPUclk = 22700059;
            public const int getGPUvol = 22700060;
            public const int getSharpness = 22700061;
            public const int getContrast = 22700062;
            public const int getRefVol = 22700063;
            public const int getHWVol1 = 22700064;
            public const int getHWVol2 = 22700065;
            public const int getHWVol3 = 22700066;
            public const int getHWVol4 = 22700067;
            public const int getHWVol5 = 22700068;
            public const int getHWVol6 = 22700069;
            public const int getHWVol7 = 22700070;
            public const int getSys1Fan = 22700071;
            public const int getSys2Fan = 22700072;
            public const int getSys3Fan = 22700073;
            public const int getSys4Fan = 22700074;
            public const int getThermalzonepatchinstalled = 22700075;
            public const int GetBclk = 22700076;
            public const int getThermalzone = 22700077;
            public const int getThermalzoneoldvga = 22700078;
            public const int getCOREFamily = 22700079;
            public const int getCPUType = 22700080;
            public const int getSYSType = 22700081;
            public const int getPlatForm = 22700082;
            public const int getAudioBrand = 22700083;
            public const int getAudioCodecModel = 22700084;
            public const int getAudioCodecBrand = 22700085;
            public const int getForceSMBIOS = 22700086;
            public const int getNEWBIOS = 22700087;
            public const int getNEWFLAG = 22700088;
            public const int setFSB = 22700089;
        }
    };
}
