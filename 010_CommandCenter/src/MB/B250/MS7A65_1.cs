/*
 * Models one board's tunable ratios and voltages as parallel lists in the inherited vt object. For
 * each item, one list holds the scaled value shown to the user, and a matching ToSMBVal list holds
 * the raw byte read or written at the same index. SystemInfor acts as the feature gate throughout:
 * an item whose label is empty gets no voltage table, and getVol and setVol skip it. The
 * constructor fills the tables through buildTable; getVol, setVol, getVolDefault, IsWarningLevel
 * and getWarningLevel then index those lists by position. Values are scaled so that getVol divides
 * by 100000, turning 120000 into 1.2.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System;

namespace CommandCenter.MB.B250
{

    /// <summary>
    /// Board-specific subclass of Mainboard. The vt tables, the cached m_ values, read_INI, sMB and
    /// CPU are not declared here and come from the base hierarchy, so their lifetime and sharing
    /// are decided there. Every public override dispatches on a SYSTEMINFOR value cast to int. An
    /// item with no matching case gets the method's neutral result: 0 from getVol, -1 from
    /// getVolDefault, false, an empty string, or no change.
    /// </summary>
    class MS7A65_1 : Mainboard
    {
        /// <summary>
        /// Builds the lookup tables at construction time so that later calls can index vt directly.
        /// The fan fields at the end are plain assignments and do not depend on the tables.
        /// </summary>
        public MS7A65_1()
        {
            // read_INI points at a config file under the directory held in
            // MOTHERBOARD_VARIABLE.strWindir. Its VOL section holds the Ring, CPU and GPU keys
            // that getVol consults and setVol writes, and it is assigned before the table builds.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Runs buildTable for SYSTEMINFOR values 0 through 31 concurrently, so values outside
            // that range get no table here and the fill order is not fixed. Parallel.For returns
            // only after every iteration has finished, so later statements see every table that
            // was built. An exception thrown inside a build surfaces from the constructor wrapped
            // in an AggregateException.
            System.Threading.Tasks.Parallel.For(0, 32, x =>
            {
                // Logs the enum name of each item as its table is built; because iterations run
                // concurrently, the log lines can appear in any order.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)x).ToString()), false);
                buildTable(x);
            });

            // These base-class fan fields get fixed values for this board; nothing in this class
            // reads them.
            nSysFan1 = 192;    //FSC location
            nSysFan2 = 196;    //FSC location
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 63;
            nDefaultSysFanSpeed_2 = 65;
        }

        /****************************************************
         * BIOS Getvoltage And Offset
         ***************************************************/
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // With bHWAction false, or when SystemInfor reports the item unsupported, no hardware
            // or BIOS is touched: the cached m_ field from the last read is returned and pos1
            // stays 0. With bHWAction true the value is read again, matched to a table entry where
            // a table exists, and cached in the m_ field before returning. Returns the current
            // value of item Vol divided by 100000 and sets pos1 to its index in the matching
            // table.
            float fVol = 0;
            byte tmp_value = 0;
            List<string> retArray = new List<string>();
            string strTemp = "";
            bool result = false;
            int v1 = 0;

            // pos1 is reset so callers never see a stale index. A case that does not search a
            // table leaves it at 0, and a search that finds nothing leaves -1.
            pos1 = 0;

            switch (Vol)
            {
                // For the ring ratio the result is an index, not a scaled value. fVol ends up as
                // pos1, so index 12 returns 0.00012, and callers are expected to use pos1.
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        // A Ring value saved in the INI file takes priority over the BIOS. It is
                        // parsed by Convert.ToInt16 outside any try block, so a non-numeric entry
                        // raises a FormatException to the caller. An empty or whitespace entry
                        // falls through to the BIOS query.
                        strTemp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strTemp))
                        {
                            // GetBIOS reports success through result. On failure, or when
                            // StringToInt throws, fVol becomes -1, so pos1 becomes the index of -1
                            // in vt.RingRatio, which is -1 unless that list contains -1.
                            strTemp = Class_MSIBIOSDataService.GetBIOS(ref retArray, "Ring Ratio", ref result);
                            if (result)
                            {
                                try {
                                    fVol = (float)Class_LogMessage.StringToInt(strTemp);
                                }
                                catch (Exception) {
                                    fVol = -1;
                                }
                            }
                            else
                                fVol = -1;
                        }
                        else
                            fVol = Convert.ToInt16(strTemp);

                        // The ratio is located in the list filled by CPU.BuildRingRatioTable; a
                        // ratio that is not listed gives -1.
                        pos1 = vt.RingRatio.IndexOf(fVol);
                    }
                    // fVol is overwritten with pos1 whether or not hardware was read, so the ratio
                    // found above serves only to locate the index; without bHWAction this returns
                    // 0.
                    fVol = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // Once setVol has written the core voltage, it stores CPU=on in the INI file.
                    // From then on the value comes from getVCoreOffset instead of the BIOS setup
                    // data.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // The plain GetBIOS lookup is tried first. Only if it fails is
                            // GetBIOSC asked, with a trailing-space label under Overclocking, and
                            // result reflects whichever call ran last.
                            strTemp = Class_MSIBIOSDataService.GetBIOS(ref retArray, "CPU Core Voltage", ref result);
                            if (!result)
                                strTemp = Class_MSIBIOSDataService.GetBIOSC(ref retArray, "CPU Core Voltage ", "Overclocking", ref result, "", "", 1);

                            if (result)
                            {
                                try {
                                    v1 = (int)Class_LogMessage.StringToInt(strTemp);
                                    // BIOS values are multiplied by 100 to reach table scale: a
                                    // reading of 1200 becomes 120000, which getVol returns as 1.2.
                                    // Zero or negative readings, parse exceptions and failed
                                    // lookups all fall back to getVCoreOffset.
                                    m_Vol1 = v1 > 0 ? v1 * 100 : getVCoreOffset();
                                }
                                catch (Exception) {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();


                        // Matches the value to the vt.Vol1 entry that sorts first by
                        // GetVoltageDiscount against m_Vol1 and stores that entry's index. First
                        // throws InvalidOperationException on an empty vt.Vol1, so this case
                        // relies on buildVolTable1 having run under the same SystemInfor gate.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // The searched entry was taken from vt.Vol1 itself, so IndexOf finds it
                        // and m_Vol1 is replaced by that exact table value.
                        if (pos1 >=0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    // Without bHWAction, this returns whatever m_Vol1 holds from the last hardware
                    // read or set elsewhere.
                    fVol = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        // Byte-based items read one raw byte from a slave/port pair and look it up
                        // in the ToSMBVal list. The VOL2 list holds bytes 45..1 and 128..223 but
                        // not 0, so a raw 0 is read as 128. setVol makes the reverse swap, so
                        // index 45 (105000) round-trips as raw 0.
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (tmp_value == 0) tmp_value = 128;

                        pos1 = vt.Vol2ToSMBVal.IndexOf(tmp_value);
                        // If the byte is not in the list, pos1 is -1 and this check leaves the
                        // cached m_Vol2 unchanged; Count() here is the LINQ extension.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    fVol = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                    {
                        // VOL3 uses the opposite convention: its list holds 0 but not 128, so a
                        // raw 128 is treated as 0 before the lookup.
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fVol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                    {
                        // VOL4, VOL5 and VOL6 follow the VOL3 pattern with their own slave/port
                        // pair and lists; only the table contents differ.
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fVol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fVol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fVol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                    {
                        // The reference-voltage items use the same byte lookup; REFVOL1 maps a raw
                        // 128 to 0, as VOL3 does.
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                    {
                        // REFVOL2 maps a raw 0 to 128, as VOL2 does. The DDRRef2 list built by
                        // buildRefVolTable2 starts its upper segment at 128 and holds no 0.
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (tmp_value == 0) tmp_value = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                    {
                        // REFVOL3 reads its own slave/port pair but looks the byte up in the
                        // DDRRef2 lists that REFVOL2 uses, and returns the DDRRef2 value.
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmp_value == 0) tmp_value = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fVol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                    {
                        // REFVOL5 mirrors the VOL1 path for the GT voltage. GPU=on in the INI file
                        // selects getGTOffset; otherwise the BIOS labels are tried, positive BIOS
                        // values are multiplied by 100, and failures fall back to getGTOffset.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            strTemp = Class_MSIBIOSDataService.GetBIOS(ref retArray, "CPU GT Voltage", ref result);
                            if (!result)
                                strTemp = Class_MSIBIOSDataService.GetBIOSC(ref retArray, "CPU GT Voltage ", "Overclocking", ref result, "false", "", 1);

                            if (result)
                            {
                                try
                                {
                                    v1 = (int)Class_LogMessage.StringToInt(strTemp);
                                    m_RefVol5 = v1 > 0 ? v1 * 100 : getGTOffset();
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();

                        // Same matching as VOL1: the DDRRef5 entry ranking first by
                        // GetVoltageDiscount replaces m_RefVol5, and an empty DDRRef5 makes First
                        // throw.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fVol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fVol = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (tmp_value == 0) tmp_value = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fVol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fVol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fVol = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                    {
                        tmp_value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (tmp_value == 128) tmp_value = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(tmp_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fVol = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
                    {
                        // Offset items call getVolOffset with an argument that is not the item
                        // number: VOLOFFSET1 uses 0, VOLOFFSET2 uses 2, VOLOFFSET3 uses 1, and
                        // VOLOFFSET4 to 6 use 3 to 5. setVol uses the same mapping. The offset is
                        // located in a table of multiples of 100, so 2500 gives index 25 and any
                        // other value gives -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fVol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fVol = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fVol = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fVol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fVol = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fVol = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL1) != "")
                    {
                        // HW_VOL1 takes a single reading from hw_GetnVolt. The reading is
                        // multiplied by 100 here and divided by 100000 on return, so the caller
                        // gets it divided by 1000; for example, 1200 gives 1.2. pos1 stays 0
                        // because no table is involved.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    fVol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL2) != "")
                    {
                        // Retries while the reading is zero or negative. Reads happen at i = 0
                        // through 6, so at most seven, and the last reading is kept even if it is
                        // still not positive.
                        for (int i = 0; ; i++)
                        {
                            // HW_VOL2 doubles each raw reading before caching it, so a reading of
                            // 600 is stored as 1200 and returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                                break;
                            if (m_HWVol2 > 0)
                                break;
                        }
                    }
                    fVol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL3) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // HW_VOL3, HW_VOL6 and HW_VOL7 all pass 134 to hw_GetnVolt and use the
                            // same retry loop, so they read the same input.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            if (m_HWVol3 > 0)
                                break;
                        }
                    }
                    fVol = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL4) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                                break;
                            if (m_HWVol4 > 0)
                                break;
                        }
                    }
                    fVol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL5) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                                break;
                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    fVol = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL6) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            if (m_HWVol6 > 0)
                                break;
                        }
                    }
                    fVol = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL7) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            if (m_HWVol7 > 0)
                                break;
                        }
                    }
                    fVol = m_HWVol7 * 100;
                    break;
            }
            // Single exit for all cases: tables and cached fields share one scale, so 120000
            // returns 1.2, and an unmatched Vol returns 0 because fVol starts at 0.
            return fVol / 100000;
        }
        public override double getVolDefault(int Vol)
        {
            // Returns the table index of the item's default setting as a double. The result is -1
            // for an unmatched item or for a default missing from its table. Only the GPU_RATIO
            // case reads hardware; every other case searches an already-built list.
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio defaults to the first entry of its table.
                    pos = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int nMaxRatio = 0, nMINRatio = 0;
                    // The CPU default is the maximum non-turbo ratio reported by the CPU service,
                    // located in vt.Multiplier; a ratio not in that table yields -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMaxRatio, ref nMINRatio);
                    pos = vt.Multiplier.IndexOf(nMaxRatio);
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_RATIO) != "")
                    {
                        int readValue = 0;
                        // The GPU default comes from a value read at a fixed memory address and
                        // located in vt.GPURatio. This is guarded by the SystemInfor label, and
                        // pos stays -1 when the label is empty.
                        readValue = Class_PELRAVELCommService.readMemory(0xFEDC13F8);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(readValue));
                    }
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // 120000 is the nominal default, but buildVolTable1 puts -1 at index 0, so the
                    // search switches to -1 and the result is index 0. vt.Vol1[0] throws
                    // ArgumentOutOfRangeException if the table was never built.
                    long data1 = 120000;
                    if (vt.Vol1[0] < 0)
                        data1 = -1;
                    pos = vt.Vol1.IndexOf(data1);
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // Byte-based defaults are found by raw byte, not by value: VOL2's byte 128
                    // sits at index 45, value 105000.
                    pos = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // VOL3's byte 0 follows the 35 bytes 163..129, so the default is index 35,
                    // value 95000. By the same layout, VOL4 gives index 40 (100000), and VOL5 and
                    // VOL6 give index 60 (120000).
                    pos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    // REFVOL1's byte 0 follows the 126 bytes 254..129, so the default is index
                    // 126, value 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                    // REFVOL2 and REFVOL3 share the DDRRef2 lists. Byte 128 starts the upper
                    // segment, whose first value is half the DRAM voltage; that is index 96
                    // (60000) when DRAM reads 120000.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    // Same pattern as VOL1: with -1 at DDRRef5[0], the default resolves to index
                    // 0.
                    long data2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        data2 = -1;
                    pos = vt.DDRRef5.IndexOf(data2);
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    // REFVOL7's byte 128 comes after the 40 bytes 40..1, so the default is index
                    // 40, value 100000.
                    pos = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    pos = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    // REFVOL10's byte 0 follows the 10 bytes 138..129, giving index 10, value
                    // 330000.
                    pos = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:
                case (int)SYSTEMINFOR.VOLOFFSET3:
                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    // All six offsets take their default from vt.VolOffset2, where 0 is at index
                    // 0. The six offset tables are built identically, so that index fits each of
                    // them.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }
        //
        // 摘要:檢查Voltage是否有過大或過小的情形
        //
        // 參數:
        // 目前值的對應index
        // Vtype目前的設定項目
        //
        // 傳回:
        //    true or false
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the item's list; an out-of-range pos throws from the
            // List indexer rather than returning false. Items without a case here, including
            // REFVOL9 and REFVOL10, return false.
            bool bValue = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB warns outside 97..103 in FSB table units; these literals equal FSB_Lower
                    // and FSB_Upper in VOLTAGE_THRESHOLD.
                    if (vt.FSB[pos] > 103 || vt.FSB[pos] < 97)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // Voltages warn only at or above their upper threshold; no lower check exists.
                    // In vt.Vol1, index k (k ≥ 1) holds 60000 + 500·(k − 1), so index 153 holds
                    // 136000 and is the first that warns.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // VOL2 warns from 121000, which is byte 144 at index 61 (45 + 16).
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                    // REFVOL2 and REFVOL3 share the DDRRef2 check against 81000. Because DDRRef2
                    // is rebuilt around the DRAM voltage, the index that crosses 81000 depends on
                    // that build.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    // VOLOFFSET1 and VOLOFFSET2 both test vt.VolOffset2 against 5000, so index 50
                    // and above warn. VOLOFFSET3 warns from index 100 (10000), and VOLOFFSET4 to 6
                    // test vt.VolOffset4, warning from index 200 (20000).
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bValue = true;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bValue = true;
                    break;
            }
            return bValue;
        }
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Fills minIndex and maxIndex with the index range treated as normal for Vtype; an
            // unmatched Vtype leaves both refs as passed in. maxIndex is the index of the entry
            // ranking first by GetVoltageDiscount against the item's upper threshold. minIndex is
            // set to the item's Lower threshold value, which is 0 for every entry, so it lands on
            // index 0.
            string retStr;
            int iMax, iMax2, iMax3, iMax4, iMax5, iMax6, iMax7, iMax8, iMax9, iMax10, iMax11, iMax12, iMax13, iMax14, iMax15, iMax17;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB looks the thresholds up as floats. When 97 or 103 is not an exact table
                    // entry, that end falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0 ;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1 ;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    retStr = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    iMax = (int)Convert.ToDouble(retStr);
                    if (vt.Vol1.IndexOf(iMax) > -1)
                        maxIndex = vt.Vol1.IndexOf(iMax);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // VOL2 to VOL6 and REFVOL1 to REFVOL8 repeat the same selection, each with its
                    // own list and upper threshold. The chosen value comes from the same list, so
                    // the fallback to 0 is not taken.
                    iMax2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(iMax2) > -1)
                        maxIndex = vt.Vol2.IndexOf(iMax2);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.Vol2_Lower;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    iMax3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(iMax3) > -1)
                        maxIndex = vt.Vol3.IndexOf(iMax3);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.Vol3_Lower;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    iMax4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(iMax4) > -1)
                        maxIndex = vt.Vol4.IndexOf(iMax4);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.Vol4_Lower;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    iMax5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(iMax5) > -1)
                        maxIndex = vt.Vol5.IndexOf(iMax5);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.Vol5_Lower;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    iMax6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(iMax6) > -1)
                        maxIndex = vt.Vol6.IndexOf(iMax6);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.Vol6_Lower;
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    iMax7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(iMax7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iMax7);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                    // REFVOL2 and REFVOL3 share DDRRef2 and RefVol2_Upper, consistent with getVol
                    // and IsWarningLevel.
                    iMax8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(iMax8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iMax8);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.RefVol2_Lower;
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    iMax9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(iMax9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iMax9);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.RefVol4_Lower;
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    iMax10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(iMax10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iMax10);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.RefVol5_Lower;
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    iMax11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(iMax11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iMax11);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.RefVol6_Lower;
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    iMax12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(iMax12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iMax12);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    iMax13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(iMax13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(iMax13);
                    else
                        maxIndex = 0;
                    minIndex = (int)VOLTAGE_THRESHOLD.RefVol8_Lower;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    // VOLOFFSET1 and VOLOFFSET2 both use vt.VolOffset1 with VolOffset1_Upper
                    // (5000). Unlike the voltage cases, a missing entry falls back to the last
                    // index, 990, instead of 0.
                    iMax14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(iMax14) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iMax14);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = (int)VOLTAGE_THRESHOLD.VolOffset1_Lower;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    // VOLOFFSET3 uses its own table and the 10000 threshold.
                    iMax15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(iMax15) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iMax15);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = (int)VOLTAGE_THRESHOLD.VolOffset3_Lower;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    // VOLOFFSET4 to 6 share vt.VolOffset4 and the 20000 threshold, matching
                    // IsWarningLevel.
                    iMax17 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(iMax17) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iMax17);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = (int)VOLTAGE_THRESHOLD.VolOffset4_Lower;
                    break;
            }
        }

        private void buildVolTable1()
        {
            // Builds vt.Vol1 in fixed 500 steps from 60000 to 152000: 185 values after the leading
            // -1, 186 entries in all. No ToSMBVal list is built because VOL1 is written through
            // setVol1 rather than as a raw byte.
            long iMin = 60000;
            long iMax = 152000;
            long iOld = 0;
            int i1 = 0;           

            //OC pos=-1 ==0xFF
            vt.Vol1.Add(-1);
            // The loop stops only on exact equality with iMax. iMax must therefore equal iMin plus
            // a multiple of 500, or the loop never ends.
            do
            {                
                iOld = iMin + (500 * i1);                
                vt.Vol1.Add(iOld);                
                i1++;

                if (iOld == iMax)
                    break;

            } while (true);
        }

        private void buildVolTable2()
        {
            //Range limited to -44 by HW behavior.  Because mCom IO register limitation.
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Each segment maps bytes linearly onto values. The first runs from byte 45 at
                // 60000 down to byte 1 at 104000 in 1000 steps; byte 40 gives 60000 +
                // |(−5)(44000)/(−44)| = 65000. Numerator and divisor are both zero or negative,
                // and 44000 divides evenly by 44, so no truncation occurs.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (104000 - 60000) / (1 - 45)));
            }
            //Range limited to 223 by HW behavior.  Because mCom don't have any code to handle the value from 223 to 255.
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The upper segment maps byte 128 to 105000 and byte 223 to 200000, again 1000 per
                // byte. vt.Vol2 thus has 45 + 96 = 141 entries, with the default byte 128 at index
                // 45.
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / (223 - 128)));
            }
        }

        private void buildVolTable3()
        {
            // VOL3 lists the 35 bytes 163..129 for 60000..94000, then bytes 0..105 for
            // 95000..200000, 1000 per byte in both. For example, byte 100 gives 95000 +
            // 100·105000/105 = 195000.
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (129 - 163)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i * (200000 - 95000) / (105))));
            }
        }

        private void buildVolTable4()
        {
            // Same shape for VOL4: 40 bytes 168..129 cover 60000..99000, and bytes 0..100 cover
            // 100000..200000, 141 entries.
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i * (200000 - 100000) / (100))));
            }
        }

        private void buildVolTable5()
        {
            // VOL5: 60 bytes 188..129 cover 60000..119000, then bytes 0..80 cover 120000..200000.
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (129 - 188)));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i * (200000 - 120000) / (80))));
            }
        }

        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (129 - 188)));
            }
            // VOL6 shares VOL5's lower segment but stops at byte 40, value 160000, so vt.Vol6 has
            // 101 entries. buildRefVolTable2 and setVol read this table through getVol.
            for (int i = 0; i <= 40; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i * (160000 - 120000) / (40))));
            }
        }

        private void buildVolOffsetTable1()
        {
            // Offset tables are identity maps: 991 entries whose byte equals the index and whose
            // value is index·100, from 0 to 99000. The six offset builders differ only in which vt
            // lists they append to.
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

        private void buildTable(int Vol)
        {
            // Builds the lookup data for one item. Voltage and offset builders run only when
            // SystemInfor gives a non-empty label, so unsupported items keep empty lists. Those
            // builders append without clearing (buildRefVolTable2 excepted), so a second call for
            // the same item would double its lists.
            switch (Vol)
            {
                //Ratio
                case (int)SYSTEMINFOR.GPU_RATIO:
                    // The ratio lists are filled by the CPU object, and only while they are still
                    // empty.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB has no empty check and no SystemInfor gate. Whether a repeated call
                    // duplicates entries depends on CPU.BuildFSBTable.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL3)) !="")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) !="")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) !="")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) !="")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                       buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                       buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.CPUFAN_THRESHOLD_VALUE:
                    // The condition !(p > 50) runs p from 1 to 50, appending labels "100 rpm"
                    // through "5000 rpm" in steps of 100.
                    int p = 1;
                    for (;!(p> 50);p++)
                    {
                        string strdata = String.Concat((p * 100)," rpm");
                        csFanThreshold.Add(strdata);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                case (int)SYSTEMINFOR.SYSFANCONTROL:
                    // Each call for either fan-control item appends the four labels 100, 75, 50
                    // and 25 to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        private void buildRefVolTable()
        {
            //Range limited to 254 by HW behavior.  Because mCom don't have any code to handle the value 255.
            for (int i = 254; i >= 129; i--)
            {
                // REFVOL1 lower segment: the 126 bytes 254..129 map to 124000..249000 at 1000 per
                // byte, so byte 200 gives 124000 + 54·1000 = 178000.
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)));
            }
            //Range limited to 127 by HW behavior.  Because the data beyond 127 is reserved by HW.
            for (int i = 0; i <= 127; i++)
            {
                // Upper segment: bytes 0..127 map to 250000..377000, making 254 entries in all,
                // with byte 0 at index 126.
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * (377000 - 250000) / (127))));
            }
        }

        private void buildRefVolTable2()
        {
            
            // Builds the DDRRef2 lists around half of the current DRAM voltage. getVol with
            // bHWAction true reads the DRAM byte and returns its index in vt.Vol6. If the byte is
            // not found, for instance while vt.Vol6 is still empty, pos is -1 and the midpoint
            // falls back to 60000.
            int pos = 0;
            getVol((int)SYSTEMINFOR.VOL6, ref pos, true);

            // iMedium is half the DRAM value: 120000 gives 60000, and 135000 gives 67500. The
            // lower segment ends one 500 step below it at blank, and the upper segment starts
            // exactly at it.
            long iMedium = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;
            long iLeft1 = 1;
            long blank = iMedium - 500;
            long iRight1 = 128;
            long iRight2 = iMedium;

            // Unlike the other builders, this one clears both lists first, so it can run again
            // after the DRAM voltage changes without duplicating entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With iMedium 60000, blank is 59500 and iRange = (59500 − 12000)/500 + 1 = 96, so
            // bytes 96..1 map to 12000..59500 in 500 steps. Bytes above 127 are clamped to 127,
            // which happens only when iMedium is 76000 or more.
            long iRange = ((blank - 12000) / 500) + 1;
            for (int i = (int)iRange; i >= iLeft1; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - iRange) * (blank - 12000) / (iLeft1 - iRange)));
            }

            // The upper segment runs from byte 128 at iMedium to 123500 in 500 steps. With iMedium
            // 60000, iRange2 = (123500 − 60000)/500 + 128 = 255, so bytes 128..255 are listed and
            // the 255 slot is written as 254, making 254 appear twice. A lookup of 254 then finds
            // the earlier index.
            long iRange2 = ((123500 - iRight2) / 500) + iRight1;
            for (int i = (int)iRight1; i <= iRange2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(iRight2 + Math.Abs((i - iRight1) * (123500 - iRight2) / (iRange2 - iRight1)));
            }
        }

        private void buildRefVolTable3()
        {
            // DDRRef3 has the same 12000..59500 and 60000..123500 layout that DDRRef2 gets when
            // DRAM reads 120000, without clamping: 96 + 128 = 224 entries.
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / (1 - 96)));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
            }
        }

        private void buildRefVolTable4()
        {
            // REFVOL4 uses the VOL4 layout: bytes 168..129 for 60000..99000, and bytes 0..100 for
            // 100000..200000.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i * (200000 - 100000) / (100))));
            }
        }

        private void buildRefVolTable5()
        {
            // DDRRef5 mirrors vt.Vol1: a leading -1, then 500 steps from 60000 to 215500, 312
            // values plus the -1. As in buildVolTable1, the loop ends only when iOld equals iMax
            // exactly.
            long iMin = 60000;
            long iMax = 215500;
            long iOld = 0;
            int i1 = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                iOld = iMin + (500 * i1);
                vt.DDRRef5.Add(iOld);
                i1++;

                if (iOld == iMax)
                    break;

            } while (true);
        }

        private void buildRefVolTable6()
        {
            // REFVOL6 and REFVOL8 repeat the VOL4 layout, each with its own lists.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * (200000 - 100000) / (100))));
            }
        }

        private void buildRefVolTable7()
        {
            //Range limited to -40 by HW behavior.  Because mCom IO register limitation.
            for (int i = 40; i >= 1; i--)
            {
                // REFVOL7: bytes 40..1 map to 60000..99000 at 1000 per byte, so byte 40 is 60000
                // and byte 1 is 99000.
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * (99000 - 60000) / (1 - 40)));
            }
            //Range limited to 228 by HW behavior.  Because mCom don't have any code to handle the value from 228 to 255.
            for (int i = 128; i <= 228; i++)
            {
                // Bytes 128..228 map to 100000..200000, for 141 entries in all, with the default
                // byte 128 at index 40.
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / (228 - 128)));
            }
        }

        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i * (200000 - 100000) / (100))));
            }
        }

        private void buildRefVolTable9()
        {
             // REFVOL9 repeats the VOL3 layout: bytes 163..129 for 60000..94000, and bytes 0..105
             // for 95000..200000.
             for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (129- 163)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i * (200000 - 95000) / (105))));
            }
        }

        private void buildRefVolTable10()
        {
            // REFVOL10 sits on a higher range: bytes 138..129 map to 320000..329000 and bytes
            // 0..80 to 330000..410000, 91 entries with byte 0 at index 10.
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (329000 - 320000) / (129 - 138)));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i * (410000 - 330000) / (80))));
            }
        }

        public override void setVol(int Vol, int pos)
        {
            // Applies table position pos to item Vol; an out-of-range pos throws from the List
            // indexer. Byte-based items write ToSMBVal[pos] through ByteWrite with 128 sent as 0,
            // the reverse of getVol's swap for VOL2, REFVOL2, REFVOL3 and REFVOL7. Lists without a
            // 128 entry pass their byte unchanged.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio is applied with the ratio value taken from the table, not
                    // with its index.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // VOL1 writes the same value to core and ring voltage, then records CPU=on
                        // so getVol reads it back through getVCoreOffset instead of the BIOS.
                        // Index 0 of vt.Vol1 holds -1, which is passed on as -1.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // VOL2 byte 128 (index 45, 105000) is written as 0, matching getVol's reading
                    // of 0 as 128.
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // VOL3's list holds no 128, so its byte goes out unchanged; byte 0 at index 35
                    // is written as 0 and read back at the same index.
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);               
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        //Apply at Manual,Balance, and Speed Change process
                        int pre_pos = 0;
                        // DRAM voltage is moved from the current position in steps of at most five
                        // table indices, one ByteWrite per step, ending exactly at pos. If the
                        // current byte is not in the list, pre_pos becomes pos and a single write
                        // is made.
                        getVol((int)SYSTEMINFOR.VOL6, ref pre_pos, true);
                        if (pre_pos < 0) pre_pos = pos;
                        if (pos >= pre_pos)
                        {
                            while (true)
                            {
                                // Upward example: moving from index 60 to 72 writes 65, then 70,
                                // then 72.
                                pre_pos = pos > pre_pos + 5 ? pre_pos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pre_pos] == 128 ? 0 : vt.Vol6ToSMBVal[pre_pos]);
                                if (pos == pre_pos)
                                    break;
                            }
                        }

                        else {
                            while (true)
                            {
                                // Downward example: moving from 72 to 60 writes 67, then 62, then
                                // 60. Each step is clamped to pos, so the loop always reaches pos
                                // and ends.
                                pre_pos = pos < pre_pos - 5 ? pre_pos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pre_pos] == 128 ? 0 : vt.Vol6ToSMBVal[pre_pos]);
                                if (pos == pre_pos)
                                    break;
                            }
                        }
                    }                        
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    // The GPIO output is set before and independently of the SystemInfor check for
                    // REFVOL1, REFVOL2 and REFVOL3.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // REFVOL3 writes the byte from the DDRRef2 list to its own slave/port pair,
                    // matching the lists getVol reads for it.
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                    {
                        // The GT voltage goes through setGTVol with the table value. GPU=on makes
                        // later getVol calls read it back through getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
 
        //由Command Center及上層應用程式呼叫
        public override string SystemInfor(int info, int index = 0)
        {
            // An empty string means the item is unsupported on this board. buildTable, getVol and
            // setVol check that before touching tables or hardware, so changing a label here turns
            // the matching feature on or off.
            string strRet = "";
            byte value;
            switch (info)
            {
                case (int)SYSTEMINFOR.MAINBOARD_VENDOR:
                    // Vendor and sensor entries are fixed strings; the model and PCH names both
                    // return sMB.
                    strRet = "Intel";
                    break;
                case (int)SYSTEMINFOR.MODEL_NAME:
                    strRet = sMB;
                    break;

                case (int)SYSTEMINFOR.PCH_VENDOR:
                    strRet = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH_NAME:
                    strRet = sMB;
                    break;

                case (int)SYSTEMINFOR.H_SENSOR_VENDOR:
                    strRet = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SUPERIO:
                    strRet = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio is offered only when CPU.LockMailBox() returns false. That
                    // call is made each time the label is requested, including from getVol and
                    // setVol.
                    strRet = this.CPU.LockMailBox() ? "" : "Ring Ratio";                    
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    strRet = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.FORCE_GPU_RATIO:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB, core voltage, GT voltage and OC_SUPPORT are enabled only when sMB
                    // contains Z2. On other models the core and GT voltage tables stay empty, and
                    // their get and set calls do nothing.
                    strRet = sMB.Contains("Z2") ? "Base Clock (MHz)" : ""; 
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MODE:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.FORCE_FSB:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    strRet = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    strRet = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    strRet = "IO voltage";
                    break;
                // Items with an empty case, such as VOL4 and VOL5, are reported unsupported just
                // like items with no case.
                case (int)SYSTEMINFOR.VOL4:
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    strRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    strRet = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    strRet = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    strRet = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    strRet = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    strRet = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    strRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    strRet = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    strRet = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    strRet = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    break;
                case (int)SYSTEMINFOR.HW_VOL8:
                    break;
                case (int)SYSTEMINFOR.CPUFAN_THRESHOLD_VALUE:
                    strRet = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_THRESHOLD_VALUE:
                    strRet = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_THRESHOLD_VALUE:
                    strRet = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFANCONTROL:
                    break;
                case (int)SYSTEMINFOR.POWERLIMIT:
                    break;
                case (int)SYSTEMINFOR.FANPVT:
                    break;
                case (int)SYSTEMINFOR.SAVE_PROFILE:
                    break;
                case (int)SYSTEMINFOR.UNIQUEID:
                    break;
                case (int)SYSTEMINFOR.FEATURE_SUPPORT:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.OC_SUPPORT:
                    strRet = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.OHFAN:
                    strRet = "CPU";
                    break;
                case (int)SYSTEMINFOR.OHSENSOR:
                    strRet = "System";
                    break;
                case (int)SYSTEMINFOR.MPSETTING:
                    break;
                case (int)SYSTEMINFOR.REPLAY_ACTION:
                    strRet = "";
                    break;

                //GAME
                case (int)SYSTEMINFOR.AUDIO_VENDOR:
                    strRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR.NIC_VENDOR:
                    break;
                case (int)SYSTEMINFOR.AUDIO_MODEL_NAME:
                    strRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR.HANDSET:
                    strRet = "1";
                    break;

                case (int)SYSTEMINFOR.IS_UEFI:
                    // IS_UEFI is "1" when bit 7 of the byte from get_NewBios is set. Shifting a
                    // byte right by 7 leaves only that bit, so 0x80 and 0xC1 both give "1".
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strRet = (value >> 7) == 0x01 ? "1":"";
                    break;

                case (int)SYSTEMINFOR.IS_WIN7_UEFI_BOOT:
                    // IS_WIN7_UEFI_BOOT masks bit 6 (0x40) before shifting, so only that bit
                    // decides: 0x40 or 0xC0 gives "1", while 0x80 gives "".
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    value &= 0x40;
                    strRet = (value >> 6) == 0x01 ? "1" : "";
                    break;   
            }
            return strRet;
        }

        //
        // 摘要:取得系統資訊
        // info 系統資訊代號
        //
        // 傳回:
        //     系統資訊
        public override string OC_HW_Item(int info)
        {
            // Returns the display name for an item, looked up with
            // Application.Current.FindResource, which throws if a key is missing from the
            // application's resources. For the ring, core and GT items it applies the same
            // conditions as SystemInfor.
            string strRet = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The (string) cast requires each resource to be a string; a resource of
                    // another type throws InvalidCastException.
                    strRet = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio"); 
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    strRet = sMB.Contains("Z2")? (string)Application.Current.FindResource("m_CPUCore_V"):"";
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    strRet = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    strRet = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    strRet = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    strRet = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V"): "";
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    strRet = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    strRet = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    strRet = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    strRet = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    strRet = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    strRet = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    strRet = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    break;
                case (int)SYSTEMINFOR.HW_VOL8:
                    break;
                case (int)SYSTEMINFOR.CPUFAN_THRESHOLD_VALUE:
                    // The fan threshold labels are returned as fixed English text, not looked up
                    // as resources.
                    strRet = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPUFANCONTROL:
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_THRESHOLD_VALUE:
                    strRet = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_THRESHOLD_VALUE:
                    strRet = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFANCONTROL:
                    break;
                case (int)SYSTEMINFOR.POWERLIMIT:
                    break;
                case (int)SYSTEMINFOR.FANPVT:
                    break;
                case (int)SYSTEMINFOR.SAVE_PROFILE:
                    break;
                case (int)SYSTEMINFOR.OHFAN:
                    strRet = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.OHSENSOR:
                    strRet = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.MPSETTING:
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    break;
                case (int)SYSTEMINFOR.FORCE_GPU_RATIO:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_MODE:
                    break;
                case (int)SYSTEMINFOR.FORCE_FSB:
                    break;
                case (int)SYSTEMINFOR.UNIQUEID:
                    break;
                case (int)SYSTEMINFOR.REPLAY_ACTION:
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// Slave and port pairs passed to ByteRead and ByteWrite. Several items share a slave and
        /// differ only by port; for example, VOL2, VOL3 and REFVOL8 all use slave 32, with ports 1,
        /// 2 and 3. Changing a slave value therefore moves every item that uses it.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,

            VOL1_SLV = 138,       //IO addresss 0x8A
            VOL1_PORT = 0xFF,

            VOL2_SLV = 32,       //0x20
            VOL2_PORT = 1,

            VOL3_SLV = 32, //0x20
            VOL3_PORT = 2,

            VOL4_SLV = 42, //0x2A
            VOL4_PORT = 2,

            VOL5_SLV = 38,  //0x26
            VOL5_PORT = 3,

            VOL6_SLV = 38, //0x26
            VOL6_PORT = 1,

            REFVOL1_SLV = 40, //0x28
            REFVOL1_PORT = 3,

            REFVOL2_SLV = 40, //0x28
            REFVOL2_PORT = 1,

            REFVOL3_SLV = 40, //0x28
            REFVOL3_PORT = 2,

            REFVOL4_SLV = 42, //0x2A
            REFVOL4_PORT = 1,

            REFVOL5_SLV = 138, //0x8A
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 42, //0x2A
            REFVOL6_PORT = 3,

            REFVOL7_SLV = 38, //0x26
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 32, //0x20
            REFVOL8_PORT = 3,

            REFVOL9_SLV = 42, //0x2A
            REFVOL9_PORT = 3,

            REFVOL10_SLV = 38, //0x26
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5C,

            HW_MONITOR3 = 0x5A
        }

        // 目前設定值過大的泛界
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Upper values use the table scale, so Vol1_Upper 136000 corresponds to 1.36 from
            /// getVol; FSB values are in FSB table units. getWarningLevel uses each Lower value
            /// directly as minIndex, so each must stay a valid index; all are 0 here.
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
