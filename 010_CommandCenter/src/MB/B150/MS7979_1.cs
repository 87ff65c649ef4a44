/*
 * Implements the overclocking back end for one mainboard model. It builds lookup lists that pair
 * raw register codes with voltage values, reads current settings from ByteRead devices, the
 * isl95858 path, BIOS data or the SuperIO voltage reading, and writes a chosen list position back.
 * The constructor loads a config file, probes isl95858 support and calls buildTable for indices 0
 * to 27. After that, getVol, getVolDefault, IsWarningLevel, getWarningLevel and setVol all work in
 * list indices, so a UI position is an index into parallel vt lists such as Vol2 and Vol2ToSMBVal.
 * SystemInfor returns display labels, and an empty label switches off reading, writing and list
 * building for an item. Voltages are integers in units where dividing by 100000 gives what getVol
 * returns.
 */
#pragma warning disable 1591

namespace CommandCenter.MB.B150
{

    using CommandCenter.Class;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Keeps the last value read for each item in the m_ fields, so getVol without bHWAction
    /// returns the cached value, and keeps index-to-code and index-to-value lists in vt; both come
    /// from Mainboard, and each code list must stay the same length and order as its value list for
    /// one index to mean one setting.
    /// </summary>
    internal class MS7979_1 : Mainboard
    {
        #region -  DECLARATIONS  -

        /// <summary>
        /// Address and port pairs handed to ByteRead, ByteWrite and the isl95858 calls, with an
        /// _SLV value as the address and the matching _PORT value as the port. Several members
        /// share a value, which C# allows; the code only casts them to int, so the duplicates
        /// matter only if a value is ever converted back to a name, which then cannot tell the
        /// members apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 128,
            /// <summary>
            /// A _PORT value selects the port on its _SLV address, so VOL2 and VOL3 share one
            /// address and differ only by port.
            /// </summary>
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

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits in the same units as the vt value lists, so Vol1_Upper of 136000 compares
        /// with a Vol1 entry of 136000, which getVol reports as 1.36. Only the FSB pair is tested
        /// from both sides; the voltage and offset entries are tested as upper limits in
        /// IsWarningLevel and getWarningLevel.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared directly with vt.FSB entries with no scaling, and also searched for as
            /// exact members of that list by getWarningLevel.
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
            /// <summary>
            /// Offset limits refer to the VolOffset lists, whose entries step by 100, so
            /// VolOffset1_Upper of 5000 is the entry at index 50.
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
        #endregion
        //
        #region -  FUNCTIONS  -

        public MS7979_1()
        {
            // The config file opened here holds the VOL section flags that setVol writes as on and
            // that getVol checks before asking BIOS data for the current setting.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Probed once at the VOL1 address and port; the result chooses between the isl95858
            // register path and the BIOS and offset path for both VOL_1 and REFVOL5 in getVol and
            // setVol, so it has to be set before any read or write.
            bSupportISL = isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);   

            // Logs each index as a SYSTEMINFOR name and builds the matching list, running the 28
            // indices 0 to 27 on parallel threads, so the order in which lists are filled is not
            // fixed.
            Parallel.For(0, 28, delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            });
            nSystemp = 146;
            nSysFan1 = 192;
            nSysFan2 = 196;

            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;

        }

        /// <summary>
        /// Set Auto Fan
        /// </summary>
        public override void setAutoFan()
        {//Set fan auto
            // Delegates entirely to hw_setnAutoFan4; setAutoFanEnd below calls the matching end
            // call and passes its success flag straight back.
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the current value of one item divided by 100000 and sets pos1 to that value's
        /// index in the item's vt list. When bHWAction is false, or SystemInfor gives an empty
        /// label for the item, nothing is read: pos1 stays 0 and the cached m_ field is returned.
        /// Register reads map the raw byte to an index through the ToSMBVal list and then to a
        /// value through the parallel value list; VOL_1 and REFVOL5 instead snap a value to the
        /// closest list entry.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fout = 0;

            byte buf = 0;
            // strLine and bState are filled through ref by GetBIOSC and are used only by the VOL_1
            // and REFVOL5 branches.
            List<string> strLine = new List<string>();
            string strvalue = "";
            bool bState = false;
            // Cleared first so a skipped read reports index 0 rather than a caller's old value; a
            // lookup that finds nothing sets it to -1, which the range checks below treat as no
            // change to the cached field.
            pos1 = 0;
            switch (Vol)
            {
                // The ring ratio path yields an index, not a voltage: fout is set from pos1 below,
                // so the method returns pos1 divided by 100000.
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.RING_RATIO) != "")
                        {
                            float fret = getRingsetMutilper(true);
                            // Readings of 0 or 83 become -1 before the search, which gives the
                            // index of a -1 entry if the ring list holds one, or -1 otherwise.
                            float mutil = fret == 0 || fret == 83 ? -1 : fret;
                            pos1 = vt.RingRatio.IndexOf(mutil);
                        }
                    }
                    fout = pos1;
                    break;
                case (int)VOLTAGE_INDEX.VOL_1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOL_1) != "")
                        {
                            // On the isl95858 path the register value is taken as is and must
                            // equal a Vol1 entry exactly; a value between entries leaves pos1 at
                            // -1 while m_Vol1 still takes the raw value.
                            if (bSupportISL)
                            {
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // Once setVol has written this voltage it stores CPU as on in the
                                // config file, and from then on the BIOS setting is skipped in
                                // favour of getVCoreOffset.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    // Looks up the BIOS item by its label text; bState reports
                                    // whether it was found and strvalue holds its text.
                                    strvalue = Class_MSIBIOSDataService.GetBIOSC(ref strLine, "CPU Core Voltage ", "Overclocking", ref bState, "false", "", 1);

                                    if (bState)
                                    {
                                        try
                                        {
                                            int iOut = (int)Class_LogMessage.StringToInt(strvalue);
                                            // A positive BIOS number is scaled by 100 into list
                                            // units, so 1200 becomes 120000 and is reported as
                                            // 1.2; zero or a negative number falls back to
                                            // getVCoreOffset.
                                            m_Vol1 = iOut > 0 ? iOut * 100 : getVCoreOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else
                                        m_Vol1 = getVCoreOffset();
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                                //如果此负电压单位值与表中单位差值小于m_Vol1单位差,pos则负电压单位值的索引
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy((p) => GetVoltageDiscount(m_Vol1, p)).First());
                                // The line above picks the Vol1 entry ranked first by
                                // GetVoltageDiscount against m_Vol1, because a BIOS or offset
                                // value rarely equals an entry; OrderBy is stable, so on a tie the
                                // earlier entry wins, and First throws on an empty Vol1. This
                                // check then replaces m_Vol1 with that entry.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    fout = m_Vol1;
                    break;
                case (int)VOLTAGE_INDEX.VOL_2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOL_2) != "")
                        {
                            // Reads one byte from the VOL2 address and port; the byte is the raw
                            // code, which must be found in Vol2ToSMBVal for the voltage to be
                            // known.
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            // A raw 0 is looked up as code 0x80, the inverse of setVol, which
                            // writes code 0x80 as 0; in the Vol2 list 0x80 is index 47, value
                            // 107000, reported as 1.07.
                            buf = (byte)(buf == 0 ? 0x80 : buf);
                            pos1 = vt.Vol2ToSMBVal.IndexOf(buf);
                        
                            // An unknown code gives pos1 of -1, which fails this test, so m_Vol2
                            // keeps and returns its previous value.
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    fout = m_Vol2;
                    break;
                case (int)VOLTAGE_INDEX.VOL_3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOL_3) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // The opposite mapping from VOL_2: a raw 0x80 is looked up as code 0,
                            // which in the Vol3 list is index 35, value 95000.
                            buf = (byte)(buf == 0x80 ? 0x00 : buf);
                            pos1 = vt.Vol3ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fout = m_Vol3;
                    break;
                case (int)VOLTAGE_INDEX.VOL_4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOL_4) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // Same mapping as VOL_3; in the Vol4 list code 0 is index 40, value
                            // 100000.
                            buf = (byte)(buf == 0x80 ? 0x00 : buf);
                            pos1 = vt.Vol4ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fout = m_Vol4;
                    break;
                case (int)VOLTAGE_INDEX.VOL_5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOL_5) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            // In the Vol5 list code 0 is index 60, value 120000.
                            buf = (byte)(buf == 0x80 ? 0x00 : buf);
                            pos1 = vt.Vol5ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fout = m_Vol5;
                    break;
                case (int)VOLTAGE_INDEX.VOL_6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOL_6) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            // As for VOL_2, a raw 0 stands for code 0x80, which in the Vol6 list
                            // is index 60, value 120000; buildRefVolTable2 and setVol both call
                            // this read to learn the current Vol6 index.
                            buf = (byte)(buf == 0 ? 0x80 : buf);
                            pos1 = vt.Vol6ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    fout = m_Vol6;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // In the DDRRef list code 0 is index 126, value 250000, reported as
                            // 2.5.
                            buf = (byte)(buf == 0x80 ? 0x00 : buf);
                            pos1 = vt.DDRRefToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fout = m_RefVol1;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL2) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            // DDRRef2 is built from a Vol6 reading in buildRefVolTable2, so the
                            // index a raw byte maps to depends on the Vol6 value at the time that
                            // list was built.
                            buf = (byte)(buf == 0 ? 0x80 : buf);
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    fout = m_RefVol2;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL3) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            buf = (byte)(buf == 0 ? 0x80 : buf);
                            // REFVOL3 reads its own address and port but decodes through the
                            // DDRRef2 lists, the same ones REFVOL2 uses; getVolDefault,
                            // IsWarningLevel, getWarningLevel and setVol treat the two items alike
                            // as well.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    fout = m_RefVol3;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL4) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            buf = (byte)(buf == 0x80 ? 0x00 : buf);
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    fout = m_RefVol4;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL5) != "")
                        {
                            // Same structure as the VOL_1 path, with the GPU flag in the config
                            // file, the CPU GT Voltage BIOS item and getGTOffset as the fallback,
                            // matched against DDRRef5.
                            if (bSupportISL)
                            {
                                m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    strvalue = Class_MSIBIOSDataService.GetBIOSC(ref strLine, "CPU GT Voltage ", "Overclocking", ref bState, "false", "", 1);

                                    if (bState)
                                    {
                                        try
                                        {
                                            int iOut = (int)Class_LogMessage.StringToInt(strvalue);
                                            m_RefVol5 = iOut > 0 ? iOut * 100 : getGTOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            m_RefVol5 = getGTOffset();
                                        }
                                    }
                                    else
                                        m_RefVol5 = getGTOffset();
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                                //如果此负电压单位值与表中单位差值小于m_RefVol5单位差,pos则负电压单位值的索引
                                pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy((p) => GetVoltageDiscount(m_RefVol5, p)).First());
                                // The line above snaps m_RefVol5 to the DDRRef5 entry ranked first
                                // by GetVoltageDiscount, as for VOL_1, and this check stores that
                                // entry.
                                if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    fout = m_RefVol5;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL6) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            buf = (byte)(buf == 0x80 ? 0x00 : buf);
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    fout = m_RefVol6;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL7) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            buf = (byte)(buf == 0 ? 0x80 : buf);
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    fout = m_RefVol7;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL8:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.REFVOL8) != "")
                        {
                            buf = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            buf = (byte)(buf == 0x80 ? 0x00 : buf);
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(buf);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    fout = m_RefVol8;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET) != "")
                        {
                            // Offset items pass getVolOffset a domain number that differs from
                            // their own suffix: VOLOFFSET uses 0, VOLOFFSET2 uses 2, VOLOFFSET3
                            // uses 1, and VOLOFFSET4 to VOLOFFSET6 use 3 to 5; setVol uses the
                            // same numbers, and both must change together.
                            m_VolOffset1 = getVolOffset(0);
                            // The offset is cast to int and must equal an entry exactly; entries
                            // step by 100, so 2500 gives index 25 and 2550 gives -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    fout = m_VolOffset1;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET2) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    fout = m_VolOffset2;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET3) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    fout = m_VolOffset3;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET4) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    fout = m_VolOffset4;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET5) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    fout = m_VolOffset5;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET6) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    fout = m_VolOffset6;
                    break;
                #region - HW voltage -
                case (int)SYSTEMINFOR.HW_VOLTAG1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOLTAG1) != "")
                        {//CPU_VCC
                            // Reads the SuperIO voltage once, with no retry, unlike the HW items
                            // below.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    // The reading is multiplied by 100 here and divided by 100000 at the end, a
                    // net division by 1000, so a reading of 1200 is returned as 1.2.
                    fout = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOLTAG2) != "")
                        {//CPU_VCCSA
                            int wait = 0;
                            // Retries while the reading is not positive: the wait check comes
                            // before the increment, so the read runs at most seven times, with
                            // wait 0 to 6, and a seventh zero or negative reading is kept.
                            do
                            {
                                // The reading is doubled before it is stored, so 600 becomes 1200
                                // and is returned as 1.2.
                                m_HWVol2 = 2 * Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D);
                                if (wait > 5)
                                {
                                    break;
                                }
                                wait++;
                                if (m_HWVol2 > 0) break;
                            } while (true);
                        }
                    }
                    fout = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOLTAG3) != "")
                        {//CPU_VDDQ
                            // Same seven-read retry as HW_VOLTAG2, without the doubling.
                            int wait = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (wait > 5)
                                {
                                    break;
                                }
                                wait++;
                                if (m_HWVol3 > 0) break;
                            } while (true);
                        }
                    }
                    fout = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOLTAG4) != "")
                        {
                            int wait = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (wait > 5)
                                {
                                    break;
                                }
                                wait++;
                                if (m_HWVol4 > 0) break;
                            } while (true);
                        }
                    }
                    fout = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOLTAG5) != "")
                        {//CPU_2.5V
                            int wait = 0;
                            do
                            {
                                // Doubled like HW_VOLTAG2 before the final scaling.
                                m_HWVol5 = 2 * Class_PELRAVELSuperIOService.hw_GetnVolt(0x80);
                                if (wait > 5)
                                {
                                    break;
                                }
                                wait++;
                                if (m_HWVol5 > 0) break;
                            } while (true);
                        }
                    }
                    fout = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOLTAG6) != "")
                        {//CPU_3.3V
                            int wait = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (wait > 5)
                                {
                                    break;
                                }
                                wait++;
                                if (m_HWVol6 > 0) break;
                            } while (true);
                        }
                    }
                    fout = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG7:
                    if (bHWAction)
                    {//CPU_3.3VSB
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOLTAG7) != "")
                        {
                            int wait = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (wait > 5)
                                {
                                    break;
                                }
                                wait++;
                                if (m_HWVol7 > 0) break;
                            } while (true);
                        }
                    }
                    fout = m_HWVol7 * 100;
                    break;
                #endregion
                default:
                    break;
            }
            // The voltage branches keep fout in list units and this single division gives the
            // returned value, so 120000 becomes 1.2; an unknown item returns 0.
            return (fout/100000);
        }

        /// <summary>
        /// Get Default Voltage
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            // getVolDefault returns the index of an item's default setting, found by searching for
            // a default value or raw code in the item's list. It stays -1 for an item without a
            // default, and IndexOf also gives -1 when the value or code is missing from a list.
            double dRet = -1;
            switch (Vol)
            {
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    float m_ratio = 0;
                    m_ratio = getDefaultRingMutilper();
                    if ((int)m_ratio == 0 || (int)m_ratio == 83) //BCLK也是83,GPU Ratio也是0,这样为了防止溢出
                    {
                        dRet = 0;
                    }
                    else
                    {
                        // Other ratios are truncated to int and searched in RingRatio, giving -1
                        // if absent.
                        dRet = vt.RingRatio.IndexOf((int)m_ratio);
                    }
                    break;
                case (int)VOLTAGE_INDEX.CPU_RATIO:
                    int dMaxRatio = 0;
                    int dMinRatio = 0;
                    // The default CPU ratio is the index of the maximum non-turbo ratio in
                    // Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref dMaxRatio, ref dMinRatio);
                    dRet = vt.Multiplier.IndexOf(dMaxRatio);
                    break;
                case (int)VOLTAGE_INDEX.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_RATIO) != "")
                    {
                        int iRet = 0;
                        // Reads a value from a fixed memory address and searches for it as a ratio
                        // in GPURatio; SystemInfor returns 1 for GPU_RATIO, so this branch runs on
                        // each call.
                        iRet = Class_PELRAVELCommService.readMemory(0xFED15998);
                        dRet = Convert.ToDouble(vt.GPURatio.IndexOf(iRet));
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOL_1:
                    // The search value starts as 120000, index 121 in a Vol1 from buildVolTable1,
                    // but that builder puts -1 first, so the check below switches to -1 and the
                    // default becomes index 0; an empty Vol1 throws at that check.
                    long lVol1 = 120000;
                    if (vt.Vol1[0] < 0) //第一个不会另做处理了
                        lVol1 = -1;
                    dRet = vt.Vol1.IndexOf(lVol1);
                    break;
                case (int)VOLTAGE_INDEX.VOL_2:
                    // These defaults are raw codes: VOL_2 and VOL_6 use 0x80, which a device
                    // reading of 0 maps to, giving indices 47 and 60; VOL_3, VOL_4 and VOL_5 use
                    // 0, giving 35, 40 and 60.
                    dRet = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INDEX.VOL_3:
                    dRet = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INDEX.VOL_4:
                    dRet = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INDEX.VOL_5:
                    dRet = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INDEX.VOL_6:
                    dRet = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL:
                    // Code 0 in DDRRef is index 126, value 250000.
                    dRet = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL2:
                case (int)VOLTAGE_INDEX.REFVOL3:
                    // With DDRRef2 built from a Vol6 value of 120000, code 0x80 is index 96, value
                    // 60000; the index moves when the list is built from a different Vol6 value.
                    dRet = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    dRet = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    // Same rule as VOL_1: 100000 is replaced by -1 when DDRRef5 starts with it, so
                    // a list from buildRefVolTable5 defaults to index 0.
                    long lREFVol5 = 100000;
                    if (vt.DDRRef5[0] < 0) //第一个不会另做处理了
                        lREFVol5 = -1;
                    dRet = vt.DDRRef5.IndexOf(lREFVol5);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL6:
                    // Code 0 is index 40 in DDRRef6, value 100000; DDRRef8 below is built with the
                    // same pairs.
                    dRet = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL7:
                    // Code 0x80 in DDRRef7 is index 40, value 100000.
                    dRet = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL8:
                    dRet = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET:
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    // All six offset items default to the index of 0 in VolOffset2, which is index
                    // 0 because each offset list starts at 0 and steps by 100.
                    dRet = vt.VolOffset2.IndexOf((0));
                    break;
                default:
                    dRet = -1;
                    break;
            }

            return dRet;
        }

        /// <summary>
        /// Tells whether the entry at pos is at or above the item's upper limit; FSB is also
        /// flagged below its lower limit. The -1 entry at the head of Vol1 and DDRRef5 never
        /// reaches a limit. pos must be a valid index, since the lists are indexed without a check.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case (int)VOLTAGE_INDEX.FSB:
                    // FSB is out of range strictly above 103 or strictly below 97, so 97 and 103
                    // themselves pass.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL_1:
                    // In a Vol1 from buildVolTable1 the 136000 limit is index 153, so index 153
                    // and above are flagged and 135500 at index 152 is not.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL_2:
                    // The 121000 limit is index 61 in the Vol2 list, 14 steps past the 107000
                    // entry at index 47.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL_3:
                    // The 116000 limit is index 56 in the Vol3 list, 21 steps past 95000 at index
                    // 35.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL_4:
                    // The 131000 limit is index 71 in the Vol4 list; in the Vol5 list below it is
                    // also index 71, and the Vol6 limit of 141000 is index 81.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL_5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL_6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL: //要做+ 轉換
                    // The 281000 limit is index 157 in the DDRRef list, 31 steps past 250000 at
                    // index 126.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL2:
                case (int)VOLTAGE_INDEX.REFVOL3:
                    // The 81000 limit moves with the DDRRef2 build; from a Vol6 value of 120000 it
                    // is index 138, 42 steps of 500 past 60000 at index 96.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    // DDRRef4, DDRRef6 and DDRRef8 share one layout, so their 131000 limits are
                    // index 71, and the DDRRef5 limit of 136000 is index 153, as for Vol1.
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) //允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL7:
                    // The 121000 limit is index 61 in DDRRef7, 21 steps past 100000 at index 40.
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)//允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)//允许为负数
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET: //要做+ 轉換
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    // VOLOFFSET is checked against the VolOffset2 list and its 5000 limit, so
                    // index 50 and above are flagged.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    // Limit 10000, so index 100 and above are flagged.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET4: //要做+ 轉換
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    // VOLOFFSET4 to VOLOFFSET6 share the VolOffset4 list and its 20000 limit, so
                    // index 200 and above are flagged.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRet = true;
                    break;
                default:
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Returns the index range the UI may offer without a warning. FSB takes the indices of its
        /// exact lower and upper limits, falling back to the whole list; each other item starts at
        /// 0 and ends at the entry GetVoltageDiscount ranks first against the upper limit. The iMax
        /// locals only carry that entry from the sort to the IndexOf search.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strMax="";
            int iMax = 0;
            int iMax2 = 0;
            int iMax3 = 0;
            int iMax4 = 0;
            int iMax5 = 0;
            int iMax6 = 0;
            int iMax7 = 0;
            int iMax8 = 0;
            int iMax9 = 0;
            int iMax10 = 0;
            int iMax11 = 0;
            int iMax12 = 0;
            int iMax13 = 0;
            int iMax14 = 0;
            int iMax15 = 0;
            int iMax16 = 0;
            switch (Vtype)
            {
                case (int)VOLTAGE_INDEX.FSB:
                    // IndexOf runs twice for each bound; a limit missing from FSB widens that side
                    // to the first or last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)VOLTAGE_INDEX.VOL_1:
                    strMax = vt.Vol1.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    iMax = (int)Convert.ToDouble(strMax);
                    if (vt.Vol1.IndexOf(iMax) > -1)
                        maxIndex = vt.Vol1.IndexOf(iMax);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL_2:
                    // First throws on an empty list, so this must run after the item's list has
                    // been built.
                    iMax2 = (int)vt.Vol2.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(iMax2) > -1)
                        maxIndex = vt.Vol2.IndexOf(iMax2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL_3:
                    iMax3 = (int)vt.Vol3.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(iMax3) > -1)
                        maxIndex = vt.Vol3.IndexOf(iMax3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL_4:
                    iMax4 = (int)vt.Vol4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(iMax4) > -1)
                        maxIndex = vt.Vol4.IndexOf(iMax4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL_5:
                    iMax5 = (int)vt.Vol5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(iMax5) > -1)
                        maxIndex = vt.Vol5.IndexOf(iMax5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL_6:
                    iMax6 = (int)vt.Vol6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(iMax6) > -1)
                        maxIndex = vt.Vol6.IndexOf(iMax6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL:
                    // If GetVoltageDiscount ranks an exact match first, the 281000 limit gives
                    // maxIndex 157 here.
                    iMax7 = (int)vt.DDRRef.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(iMax7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iMax7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL2:
                case (int)VOLTAGE_INDEX.REFVOL3:
                    iMax8 = (int)vt.DDRRef2.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(iMax8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iMax8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    iMax9 = (int)vt.DDRRef4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(iMax9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iMax9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    iMax10 = (int)vt.DDRRef5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(iMax10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iMax10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL6:
                    iMax11 = (int)vt.DDRRef6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(iMax11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iMax11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL7:
                    iMax12 = (int)vt.DDRRef7.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(iMax12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iMax12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL8:
                    iMax13 = (int)vt.DDRRef8.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(iMax13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(iMax13);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET:
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    // VOLOFFSET and VOLOFFSET2 use the VolOffset1 list and limit, which hold the
                    // same entries and number as VolOffset2 in the builders below; an unmatched
                    // search falls back to the last index rather than 0.
                    iMax14 = (int)vt.VolOffset1.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(iMax14) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iMax14);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    iMax15 = (int)vt.VolOffset3.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(iMax15) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iMax15);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    // VOLOFFSET4 to VOLOFFSET6 share the VolOffset4 list and its 20000 limit, as
                    // in IsWarningLevel.
                    iMax16 = (int)vt.VolOffset4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(iMax16) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iMax16);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the VCore list: a -1 entry first, then 60000 to 155000 in steps of 500, 192
        /// entries in all, which getVol reports as 0.6 to 1.55. There is no code list; setVol sends
        /// the value itself. The loop stops only on an exact hit of lmax, so the span between lmin
        /// and lmax must stay a multiple of 500.
        /// </summary>
        private void buildVolTable1()
        {//CPU_VCORE // Ref: Mainboard::REF_getVol1ToVol()
            long lmin = 60000;
            long lmax = 155000;
            long lOut = 0;
            int ii = 0;
            vt.Vol1.Add(-1);
            do
            {
                lOut = lmin + 500 * ii; //unit 0.5mv
                vt.Vol1.Add(lOut);
                ii++;
            } while (lOut != lmax);
        }

        /// <summary>
        /// Builds VCCSA as two runs of raw codes whose values both rise by 1000 per entry. Codes 47
        /// down to 1 give 60000 to 106000, and codes 0x80 to 0xDD give 107000 to 200000, 141
        /// entries in all. The first run lists codes in falling order while values rise, and index
        /// 47 holds code 0x80, the default.
        /// </summary>
        private void buildVolTable2()
        {//VCCSA // Ref: Mainboard::REF_getVol2ToVol()
            int conut = 47;
            while (1 <= conut) //論壇做法
            {
                vt.Vol2ToSMBVal.Add(conut);
                // (conut - 47) * 46000 / 46 is exact integer arithmetic, 1000 per step, so code 46
                // yields 61000.
                vt.Vol2.Add(60000 + Math.Abs((conut - 47) * (46000 - 0) / (47 - 1))); //倒敘
                conut--;
            }
            conut = 0x80;
            while ((int)0x80 + 93 >= conut)
            {
                vt.Vol2ToSMBVal.Add(conut);
                // For code 0x81 this gives 107000 + 1 * 93000 / 93 = 108000.
                vt.Vol2.Add(107000 + Math.Abs((conut - (int)0x80) * (93000 - 0) / (93 - 0)));
                conut++;
            }
  }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 and codes 0 to 105 give 95000 to 200000, both
        /// in steps of 1000, 141 entries; code 0 sits at index 35.
        /// </summary>
        private void buildVolTable3()
        {//VCCIO
            // Ref: Mainboard::REF_getVol3ToVol() 同VolTable2 負電壓另一套算法
            int conut = 163;
            while (129 <= conut)
            {
                vt.Vol3ToSMBVal.Add(conut);
                vt.Vol3.Add(60000 + Math.Abs((conut - 163) * (34000 - 0) / (163 - 129)));
                conut--;
            }
            conut = 0;
            while (conut <= 105)
            {
                vt.Vol3ToSMBVal.Add(conut);
                vt.Vol3.Add(95000 + Math.Abs((conut - 0) * (105000 - 0) / (105 - 0)));
                conut++;
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000, 141
        /// entries in steps of 1000; code 0 is index 40. buildRefVolTable4, 6 and 8 produce the
        /// same pairs.
        /// </summary>
        private void buildVolTable4()
        {//VCCST
            // Ref: Mainboard::REF_getVol3ToVol() 同VolTable2 負電壓另一套算法
            int conut = 168;
            while (129 <= conut)
            {
                vt.Vol4ToSMBVal.Add(conut);
                vt.Vol4.Add(60000 + Math.Abs((conut - 168) * (39000 - 0) / (168 - 129)));
                conut--;
            }
            conut = 0;
            while (conut <= 100)
            {
                vt.Vol4ToSMBVal.Add(conut);
                vt.Vol4.Add(100000 + Math.Abs((conut - 0) * (100000 - 0) / (100 - 0)));
                conut++;
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 and codes 0 to 30 give 120000 to 150000, 91
        /// entries in steps of 1000; code 0 is index 60.
        /// </summary>
        private void buildVolTable5()
        {//VCCIO
            // Ref: Mainboard::REF_getVol3ToVol() 同VolTable2 負電壓另一套算法
            int conut = 188;
            while (129 <= conut)
            {
                vt.Vol5ToSMBVal.Add(conut);
                vt.Vol5.Add(60000 + Math.Abs((conut - 188) * (59000 - 0) / (188 - 129)));
                conut--;
            }
            conut = 0;
            while (conut <= 30)
            {
                vt.Vol5ToSMBVal.Add(conut);
                vt.Vol5.Add(120000 + Math.Abs((conut - 0) * (30000 - 0) / (30 - 0)));
                conut++;
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 and codes 0x80 to 0xA8 give 120000 to 160000,
        /// 101 entries in steps of 1000; code 0x80 is index 60. buildRefVolTable2 derives its range
        /// from values in this list.
        /// </summary>
        private void buildVolTable6()
        {//VccDLL
            // Ref: Mainboard::REF_getVol2ToVol() 同VolTable1 
            int conut = 60;
            while (1 <= conut) //論壇做法
            {
                vt.Vol6ToSMBVal.Add(conut);
                vt.Vol6.Add(60000 + Math.Abs((conut - 60) * (59000 - 0) / (60 - 1))); //倒敘
                conut--;
            }
            conut = 0x80;
            while ((int)0x80 + 40 >= conut)
            {
                vt.Vol6ToSMBVal.Add(conut);
                vt.Vol6.Add(120000 + Math.Abs((conut - 0x80) * (40000 - 0) / (40 - 0)));
                conut++;
            }
        }

        /// <summary>
        /// Each offset list holds 991 pairs, code i with value i * 100 from 0 to 99000, so an index
        /// equals its code; the five builders below fill their own lists the same way.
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
        /// Fills the lists for one item index. The ratio lists are built only while empty, so a
        /// second call leaves them alone; the voltage lists are appended to, so a repeated call
        /// grows them, except DDRRef2, which is cleared first. Voltage and offset lists are built
        /// only when SystemInfor gives the item a label.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_INDEX.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio); //各种CPU都共用gpu ratio表, 可以不用分型号
                    break;
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)VOLTAGE_INDEX.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)VOLTAGE_INDEX.FSB:
                    // FSB has neither an empty check nor a label check; the CPU object fills
                    // vt.FSB through the ref argument.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VOLTAGE_INDEX.VOL_1:
                    // An item without a label keeps empty lists here, and later indexing of those
                    // lists by position finds nothing to read.
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_1) != "")
                        buildVolTable1();
                    break;
                case (int)VOLTAGE_INDEX.VOL_2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_2) != "")
                        buildVolTable2();
                    break;
                case (int)VOLTAGE_INDEX.VOL_3:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_3) != "")
                        buildVolTable3();
                    break;
                case (int)VOLTAGE_INDEX.VOL_4:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_4) != "")
                        buildVolTable4();
                    break;
                case (int)VOLTAGE_INDEX.VOL_5:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_5) != "")
                        buildVolTable5();
                    break;
                case (int)VOLTAGE_INDEX.VOL_6:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_6) != "")
                        buildVolTable6();
                    break;

                case (int)VOLTAGE_INDEX.REFVOL:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL) != "")
                        buildRefVolTable();
                    break;

                case (int)VOLTAGE_INDEX.REFVOL2:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL2) != "")
                        buildRefVolTable2();
                    break;

                case (int)VOLTAGE_INDEX.REFVOL3:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL6:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL6) != "")
                        buildRefVolTable6();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL7:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL7) != "")
                        buildRefVolTable7();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL8:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL8) != "")
                        buildRefVolTable8();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)VOLTAGE_INDEX.FAN_THRESHOLD:
                    string output;
                    for (int i = 1; i <= 50; i++)
                    {
                        // Adds 50 labels, 100 rpm to 5000 rpm in steps of 100.
                        output = (i * 100) + " rpm";
                        csFanThreshold.Add(output);
                    }
                    break;
                case (int)VOLTAGE_INDEX.FAN_STOP_DUTY:
                // Both duty items share csFanCtl, and each build appends the four percentages 100,
                // 75, 50 and 25 in falling order.
                case (int)VOLTAGE_INDEX.FAN_START_DUTY:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)VOLTAGE_INDEX.FAN_START_TEMP:
                case (int)VOLTAGE_INDEX.FAN_FULL_SPEED:
                case (int)VOLTAGE_INDEX.FAN_STEP_UP_TIME:
                case (int)VOLTAGE_INDEX.FAN_STEP_DOWN_TIME:
                default:
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give 250000 to 377000,
        /// 254 entries in steps of 1000; code 0 is index 126, the default.
        /// </summary>
        private void buildRefVolTable()
        {//DDRVREF CA
            int conut = 254;
            while (129 <= conut)
            {
                vt.DDRRefToSMBVal.Add(conut);
                // (conut - 254) * 125000 / 125 is 1000 per step, so code 253 gives 125000.
                vt.DDRRef.Add(124000 + Math.Abs((conut - 254) * (125000 - 0) / (254 - 129)));
                conut--;
            }
            conut = 0;
            while (conut <= 127)
            {
                vt.DDRRefToSMBVal.Add(conut);
                vt.DDRRef.Add(250000 + Math.Abs((conut - 0) * (127000 - 0) / (127 - 0)));//倒敘    
                conut++;
            }
        }

        /// <summary>
        /// Rebuilds DDRRef2 from the current Vol6 setting, so the split between its two runs
        /// follows half the Vol6 value. It reads Vol6 through getVol, which needs the Vol6 lists to
        /// be filled already.
        /// </summary>
        private void buildRefVolTable2()
        {//VDDQ CH0A/B
            int vol6Reg = 0; //先取得VDDQ CH1A/B 再根據CH1A/B(0x80無符號) 算CH0A/B
            // Only the index returned in vol6Reg is used here; getVol also updates m_Vol6 when the
            // code is found.
            getVol((int)VOLTAGE_INDEX.VOL_6, ref vol6Reg, true);

            // A known Vol6 index gives half its value, so 120000 becomes 60000; an index of -1
            // falls back to 60000 directly. Half of a Vol6 entry, a multiple of 1000, is a
            // multiple of 500, which the step arithmetic below relies on.
            long vol6Val = vol6Reg >=0 ? vt.Vol6[vol6Reg] / 2: (20000 + 40000);  //除2對應取樣電阻

            long min = 1;
            long max1 = vol6Val - 500;
            long aa = 128;
            long max = vol6Val;

            // Clearing first lets a repeated call replace the lists instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // The lower run has one code per 500 below vol6Val: with vol6Val 60000, max1 is 59500
            // and the count is (59500 - 12000) / 500 + 1 = 96, so codes 96 down to 1 get 12000 to
            // 59500.
            int conut = (int)((max1 - 12000) / 500) + 1;
            int bconut = conut;
            while (min <= conut)
            {
                // Codes are capped at 127 so the lower run stays below the 0x80 range; the cap
                // takes effect only from a vol6Val of 76000 up.
                vt.DDRRef2ToSMBVal.Add((int)(conut > 127 ? 127 : conut));
                // (conut - bconut) / (min - bconut) runs from 0 at the top code to 1 at code 1, so
                // values rise by 500 as codes fall; with a count of 96, code 95 gives 12000 + 1 *
                // 47500 / 95 = 12500.
                vt.DDRRef2.Add(12000 + Math.Abs((conut - bconut) * (max1 - 12000) / (min - bconut)));//倒敘
                conut--;
            }
            // The upper run starts at code 0x80 with vol6Val and ends at 123500: with vol6Val
            // 60000, conut2 is 127 + 128 = 255, so codes 128 to 255 give 60000 to 123500 in steps
            // of 500.
            int conut2 = (int)((123500 - max) / 500) + (int)aa;
            conut = (int)aa;
            while (aa <= conut2)
            {
                // Codes above 254 are stored as 254, so with conut2 at 255 the last two entries
                // share code 254 and a read of 254 finds the first of them.
                vt.DDRRef2ToSMBVal.Add((int)(conut > 254 ? 254 : conut));//倒敘 
                vt.DDRRef2.Add(max + Math.Abs((conut - aa) * (123500 - max) / (conut2 - aa)));//倒敘
                conut++;
            }
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, 224
        /// entries in steps of 500, the same layout buildRefVolTable2 produces from a Vol6 value of
        /// 120000.
        /// </summary>
        private void buildRefVolTable3()
        {//VDDQ CH0A/B
            int conut = 96;
            while (1 <= conut)
            {
                vt.DDRRef3ToSMBVal.Add(conut);
                vt.DDRRef3.Add(12000 + Math.Abs((conut - 96) * (47500 - 0) / (96 - 1)));
                conut--;
            }
            conut = 128;
            while (conut <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(conut);
                vt.DDRRef3.Add(60000 + Math.Abs((conut - 128) * (63500 - 0) / (255 - 128)));
                conut++;
            }
        }

        /// <summary>
        /// Same pairs as buildVolTable4: codes 168 down to 129 for 60000 to 99000, then 0 to 100
        /// for 100000 to 200000; code 0 is index 40.
        /// </summary>
        private void buildRefVolTable4()
        {//DDR3 Vref
            int conut = 168;
            while (129 <= conut)
            {
                vt.DDRRef4ToSMBVal.Add(conut);
                vt.DDRRef4.Add(60000 + Math.Abs((conut - 168) * (39000 - 0) / (168 - 129)));
                conut--;
            }
            conut = 0;
            while (conut <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(conut);
                vt.DDRRef4.Add(100000 + Math.Abs((conut - 0) * (100000 - 0) / (100 - 0)));
                conut++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable1, a -1 entry then 60000 to 155000 in steps of 500, with the
        /// same need for the span to be a multiple of 500; values go straight to the isl95858 path
        /// or setGTVol with no code list.
        /// </summary>
        private void buildRefVolTable5()
        {//VCCGT // Ref: Mainboard::REF_getVol10ToVol() 
            long min = 60000;
            long max = 155000;
            long outVol = 0;
            int ii = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                outVol = min + 500 * ii; //unit 0.5mv
                vt.DDRRef5.Add(outVol);
                ii++;
            } while (outVol != max);
        }

        /// <summary>
        /// Same pairs as buildVolTable4 and buildRefVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {//VDDQ CH1A
            int conut = 168;
            while (129 <= conut)
            {
                vt.DDRRef6ToSMBVal.Add(conut);
                vt.DDRRef6.Add(60000 + Math.Abs((conut - 168) * (39000 - 0) / (168 - 129)));
                conut--;
            }
            conut = 0;
            while (conut <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(conut);
                vt.DDRRef6.Add(100000 + Math.Abs((conut - 0) * (100000 - 0) / (100 - 0)));
                conut++;
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000 and codes 128 to 228 give 100000 to 200000, 141
        /// entries; code 0x80 is index 40, the default.
        /// </summary>
        private void buildRefVolTable7()
        {//VDDQ CH1B
            int conut = 40;
            while (1 <= conut)
            {
                vt.DDRRef7ToSMBVal.Add(conut);
                vt.DDRRef7.Add(60000 + Math.Abs((conut - 40) * (39000 - 0) / (40 - 1)));
                conut--;
            }
            conut = 128;
            while (conut <= 228)
            {
                vt.DDRRef7ToSMBVal.Add(conut);
                vt.DDRRef7.Add(100000 + Math.Abs((conut - 128) * (100000 - 0) / (228 - 128)));
                conut++;
            }
        }

        /// <summary>
        /// Same pairs as buildRefVolTable6.
        /// </summary>
        private void buildRefVolTable8()
        {//VDDQ PCH
            int conut = 168;
            while (129 <= conut)
            {
                vt.DDRRef8ToSMBVal.Add(conut);
                vt.DDRRef8.Add(60000 + Math.Abs((conut - 168) * (39000 - 0) / (168 - 129)));
                conut--;
            }
            conut = 0;
            while (conut <= 100)
            {
                vt.DDRRef8ToSMBVal.Add(conut);
                vt.DDRRef8.Add(100000 + Math.Abs((conut - 0) * (100000 - 0) / (100 - 0)));
                conut++;
            }
        }

        /// <summary>
        /// Applies the entry at pos for one item. pos indexes the item's vt lists with no range
        /// check, so an out-of-range value throws. Register items send the ToSMBVal code with 0x80
        /// turned into 0, the inverse of the read mapping in getVol; VOL_6 ramps toward pos in
        /// steps of five indices, and the VOL_1 and REFVOL5 paths set a config flag that changes
        /// how getVol reads them later.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    // The ring ratio value itself, not the index, goes to setRingMutilper.
                    if (SystemInfor((int)VOLTAGE_INDEX.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)VOLTAGE_INDEX.VOL_1:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_1) != "")
                    {
                        if (bSupportISL)
                        {
                            // The list value goes to the isl95858 call unchanged, so a pos of 0
                            // sends the -1 entry.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Without the isl95858 path the same value sets both VCore and ring
                            // voltage, and the CPU flag makes later getVol calls use
                            // getVCoreOffset instead of the BIOS setting.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOL_2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_2) != "")
                    {
                        // For example, index 47 holds code 0x80, so 0 is written; index 48 writes
                        // 0x81.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (int)(vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]));
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOL_3:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_3) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (int)(vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]));
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOL_4:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_4) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (int)(vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]));
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOL_5:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_5) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (int)(vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]));
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOL_6:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL_6) != "")
                    {
                        int vol6Rel=0;
                        // The current Vol6 index is read first so the change can be made in steps;
                        // if the current code is not in the list this is -1, and an upward ramp
                        // then starts from index 4.
                        getVol((int)VOLTAGE_INDEX.VOL_6, ref vol6Rel, true);
                        // Steps are five indices, 5000 in the Vol6 list, and the last step is
                        // clamped to pos: going from index 60 to 72 writes 65, 70 and 72, and a
                        // pos equal to the current index writes that index once.
                        if (pos >= vol6Rel)
                        {
                            while (true)
                            {
                                vol6Rel += 5;
                                vol6Rel = pos < vol6Rel ? pos : vol6Rel;
                                // Each intermediate index is written, not only the target, with
                                // the same 0x80-to-0 mapping.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)(vt.Vol6ToSMBVal[vol6Rel] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[vol6Rel]));//reverse volt.
                                if (pos == vol6Rel)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                vol6Rel -= 5;
                                // The downward ramp mirrors the upward one, clamping at pos from
                                // above.
                                vol6Rel = pos > vol6Rel ? pos : vol6Rel;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)(vt.Vol6ToSMBVal[vol6Rel] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[vol6Rel]));//reverse volt.
                                if (pos == vol6Rel)
                                    break;
                            }
                        }
                    }
                    break;

                case (int)VOLTAGE_INDEX.REFVOL:
                    // This GPIO call runs ahead of the label check, so it takes place even when no
                    // byte is written; REFVOL2 and REFVOL3 do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03 , 0X00, -1, -1, -1);   //啟動 Dram Ref. Voltage

                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (int)(vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]));
                    }
                    break;

                case (int)VOLTAGE_INDEX.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0X00, -1, -1, -1);   //啟動 Dram Ref. Voltage

                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL2) != "")
                    {
                        // The code comes from DDRRef2 as last built from a Vol6 reading, so pos
                        // must refer to that build.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (int)(vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    }
                    break;

                case (int)VOLTAGE_INDEX.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0X00, -1, -1, -1);   //啟動 Dram Ref. Voltage

                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL3) != "")
                    {
                        // REFVOL3 writes its own address and port but takes the code from DDRRef2,
                        // matching how getVol decodes it.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (int)(vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    }
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL4) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (int)(vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]));
                    }
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:     //VCCGT Voltage
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL5) != "")
                    {
                        if (bSupportISL)
                        {
                            // As for VOL_1, the DDRRef5 value goes straight to the isl95858 call;
                            // without it setGTVol receives the value and the GPU flag is set.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)VOLTAGE_INDEX.REFVOL6:     //VDDQ CH1A
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL6) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (int)(vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]));//reverse volt.
                    }
                    break;
                case (int)VOLTAGE_INDEX.REFVOL7:     //VDDQ CH1B
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL7) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (int)(vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]));//reverse volt.
                    }
                    break;
                case (int)VOLTAGE_INDEX.REFVOL8:     //VDDQ PCH
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL8) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (int)(vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]));
                    }
                    break;


                case (int)VOLTAGE_INDEX.VOLOFFSET:     // VDDQ VOLOFFSET
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET) != "")
                    {
                        // Offset domain numbers follow the same mapping as getVol, 0, 2, 1, 3, 4
                        // and 5 for VOLOFFSET to VOLOFFSET6, and the value sent is the list entry,
                        // i * 100 for index i.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET2:     // VDDQ VOLOFFSET
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET2) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET3:     // VCCIO VOLOFFSET
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET3) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET4:     // VCCSA VOLOFFSET
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET4) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET5:     // VCCST VOLOFFSET
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET5) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOLOFFSET6:     // VCCGT VOLOFFSET
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET6) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Returns the display label or flag text for one item, or an empty string. Empty means not
        /// offered: getVol, setVol and buildTable skip the read, write or build for an item whose
        /// label is empty. Several labels depend on whether the board name sMB contains Z1, and the
        /// ratio labels on whether the CPU mailbox is locked.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strOut = "";
            byte byt = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.MANU:
                    strOut ="Intel";
                    break;
                case (int)SYSTEMINFOR.PRODUCT:
                    strOut = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    strOut = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_NAME:
                    strOut = sMB;
                    break;
                case (int)SYSTEMINFOR.CHIP_MANU:
                    strOut = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.CHIP_MODEL:
                    strOut = "NCT5563D";
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Empty when the mailbox is locked; otherwise Ring Ratio only if the last
                    // Multiplier entry equals 83, which needs Multiplier to hold entries, since
                    // Last throws on an empty list.
                    strOut = this.CPU.LockMailBox() ? "" : vt.Multiplier.Last().Equals(83) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    strOut = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    strOut = "1";
                    break;
                case (int)SYSTEMINFOR.THREAD_NUM:
                    strOut = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // The FSB, VCore, GT and DOWN_NUM items are offered only on boards whose name
                    // contains Z1.
                    strOut = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.VGA_RING_RATIO:
                    strOut = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_GRAPH_RATIO:
                    strOut = "1";
                    break;
                case (int)SYSTEMINFOR.VCORE_READ:
                    strOut = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_READ:
                    strOut = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_READ:
                    strOut = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.ST_VOLTAGE_READ:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.VDDQ_READ:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRVOLA_READ:
                    strOut = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDRREF_READ:
                    strOut = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRVOLB_READ:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRVOLB2_READ:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRVOLB3_READ:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_READ:
                    strOut = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VDDQ2_READ:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_READ:
                    strOut = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.ST_PLL_VOLTAGE_READ:
                    strOut = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.VCORE_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.VCORE2_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.ST_VOLTAGE_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.VDDQ_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRVOLA_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRREF_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRVOL_B:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRVOLB2_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.DDRVOLB3_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.VDDQ2_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.PLL_VOLTAGE_VAL:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG1:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_FAN1:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG2:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_FAN2:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG3:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_FAN3:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG4:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_FAN4:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.HW_VOLTAG5:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.CPUFAN8:
                    strOut = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPUFANA8:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN8:
                    strOut = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEMFANA8:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.CPUFAN1_RPM:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_RPM:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1_RPM:
                    strOut = "";
                    break;

                case (int)SYSTEMINFOR.SYSTEMFAN2_RPM:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.UP_NUM:
                    strOut = "1";
                    break;
                case (int)SYSTEMINFOR.DOWN_NUM:
                    strOut = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SOUND:
                    strOut = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_THERMAL:
                    strOut = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_THERMAL:
                    strOut = "System";
                    break;
                case (int)SYSTEMINFOR.FW_VERSION:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.LAN_VENDOR:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.LAN_SPEED:
                    strOut = "";
                    break;
                case (int)SYSTEMINFOR.AUDIO_VENDOR:
                    strOut = "Realtek";
                    break;
                case (int)SYSTEMINFOR.AUDIO_CODEC:
                    strOut = "Realtek";
                    break;
                //CommandUpdate
                case (int)SYSTEMINFOR.PMHEXBIOS_VAL:
                    // Convert.ToByte throws if the returned value is outside 0 to 255; otherwise
                    // the top bit decides, so 0x80 and above give 1.
                    byt = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strOut = (byt >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PMHEXF_VAL:
                    byt = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 leaves only bit 6, so after the shift the test is whether
                    // that bit was set: 0xC0 gives 1 and 0x80 gives an empty string.
                    byt &= 0x40;
                    strOut = (byt >> 6) == 1 ? "1" : "";
                    break;
                default:
                    break;
            }
            return strOut;
        }

        #endregion
        /// <summary>
        /// Item keys for getVol, getVolDefault, setVol, IsWarningLevel, getWarningLevel and
        /// buildTable. Values start at 9400000 and rise by one in declaration order, so REFVOL5 is
        /// 9400001 and FAN_STEP_DOWN_TIME is 9400030; inserting or reordering members changes each
        /// later value. getVol mixes these with SYSTEMINFOR values in one switch, and C# rejects
        /// duplicate case labels, so the two sets must not overlap there.
        /// </summary>
        public enum VOLTAGE_INDEX
        {
            REFVOL4 = 9400000,
            REFVOL5,
            REFVOL6,
            REFVOL7,
            REFVOL8,
            VOLOFFSET,
            VOLOFFSET2,
            VOLOFFSET3,
            VOLOFFSET4,
            VOLOFFSET5,
            VOLOFFSET6,
            GPU_RATIO,
            RING_RATIO,
            CPU_RATIO,
            FSB,
            VOL_1,
            VOL_2,
            VOL_3,
            VOL_4,
            VOL_5,
            VOL_6,
            REFVOL,
            REFVOL2,
            REFVOL3,
            FAN_THRESHOLD,
            FAN_STOP_DUTY,
            FAN_START_DUTY,
            FAN_START_TEMP,
            FAN_FULL_SPEED,
            FAN_STEP_UP_TIME,
            FAN_STEP_DOWN_TIME
        }
    }
}
#pragma warning restore 1591
