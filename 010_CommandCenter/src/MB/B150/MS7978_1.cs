/*
 * Reads and writes one mainboard's voltage, ratio and fan settings. It builds lookup tables that
 * pair each selectable value with the raw code a device register holds. It reads the current
 * setting back from SMBus, a BIOS item, an INI flag or a sensor, and writes a chosen table
 * position out again. The constructor fills the shared vt lists through buildTable, and getVol,
 * setVol, getVolDefault, IsWarningLevel and getWarningLevel all exchange positions in those lists,
 * so a position must mean the same entry in each. SystemInfor works as the feature switch: an
 * empty string turns a type off, and the build, read and write paths test it first. Voltages are
 * longs where 100000 is one volt, and getVol divides by 100000 on the way out.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// vt, read_INI, bSupportISL and the m_ cached readings are not declared in this class, so they
    /// come from the Mainboard base; this class fills and interprets them for the type numbers
    /// handled below.
    /// </summary>
    class MS7978_1 : Mainboard
    {
        //TYPE for smb read
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80, VOL1_PORT = 0x00,
            VOL2_SLV = 0x20, VOL2_PORT = 0x01,
            VOL3_SLV = 0x20, VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A, VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A, REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80, REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A, REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            HW_MONITOR2 = 0x5C, HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Limits use the same units as the tables: voltages where 100000 is one volt (Vol1_Upper
        /// 136000 is 1.36 V), and FSB in the units of vt.FSB. The warning methods compare both FSB
        /// bounds but only the _Upper values of the voltage and offset types.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //FSB
            FSB_Upper = 103,
            FSB_Lower = 97,
            //Vol1
            Vol1_Upper = 136000,
            Vol1_Lower = 0,
            //Vol2
            Vol2_Upper = 121000,
            Vol2_Lower = 0,
            //Vol3
            Vol3_Upper = 116000,
            Vol3_Lower = 0,
            //Vol4
            Vol4_Upper = 131000,
            Vol4_Lower = 0,
            //Vol5
            Vol5_Upper = 131000,
            Vol5_Lower = 0,
            //Vol6
            Vol6_Upper = 141000,
            Vol6_Lower = 0,
            //Ref
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            //Ref2
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0,
            //Ref3
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0,
            //Ref4
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0,
            //Ref5
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0,
            //Ref6
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,
            //Ref7
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0,
            //Ref8
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0,
            //VolOffSet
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
        /// Loads the INI file that records whether this class has written the CPU or GT voltage,
        /// probes the isl95858 interface, then builds the lookup tables.
        /// </summary>
        public MS7978_1()
        {
            // The path is plain string concatenation with no separator added, so strWindir must
            // already end with one.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // bSupportISL decides, for types 6 and 17 in both getVol and setVol, between the
            // isl95858 register calls and the BIOS, INI and offset path.
            bSupportISL = isl95858.CheckSupport(0x80, 0);

            // Each call logs the type by its SYSTEMINFOR name and then fills that type's lists;
            // Parallel.For runs these calls concurrently on worker threads.
            Action<int> build = (i) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            };

            // The upper bound is exclusive, so buildTable receives type numbers 0 through 27.
            Parallel.For(0, 28, build);
        }

        /// <summary>
        /// Returns one type's setting divided by 100000 and reports its table position through
        /// pos1. With bHWAction false no device is touched: pos1 stays 0 and the last cached m_
        /// value for that type is returned, or 0 for a type without a case.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float RetVol = 0.0f;
            byte bData = 0x00;
            //for pos1 = -1 unknown;
            //for pos = > 0 valid value
            pos1 = 0;

            List<string> get_element = new List<string>();

            string Vol_Get = "";
            float GetFirst_RatioVol = 0.0f;
            bool bRet = false;

            // Every case follows one pattern: only when bHWAction is set and SystemInfor names the
            // type, read the raw value, find its position in the type's table and cache the
            // matching entry. The cached field is returned whether or not the read happened.
            switch ((SYSTEMINFOR)Vol)
            {
                // A ratio of 0 or 83 is turned into -1 before the search, and the position, not
                // the ratio, becomes the result; after the final division, a position of 5 comes
                // back as 0.00005.
                case ((SYSTEMINFOR)3):  //2.1.1 Ring Ratio
                    if (bHWAction && SystemInfor(3, 0) != "")
                    {
                        GetFirst_RatioVol = getRingsetMutilper(true);
                        if (GetFirst_RatioVol == 0 || GetFirst_RatioVol == 83)
                            GetFirst_RatioVol = -1.0f;
                        // IndexOf on the float list needs an exact match, so pos1 is -1 when
                        // RingRatio lacks the value.
                        pos1 = vt.RingRatio.IndexOf(GetFirst_RatioVol);
                    }
                    RetVol = (float)pos1;
                    break;

                case ((SYSTEMINFOR)6):  //2.1.4 CPU Vcore
                    if (bHWAction && SystemInfor(6, 0) != "")
                    {
                        // On this path the register value must equal a Vol1 entry exactly; if it
                        // does not, pos1 is -1 and m_Vol1 keeps the raw register value.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // After setVol writes Vcore, it stores CPU=on, so from then on this
                            // read skips the BIOS setup item and takes getVCoreOffset() instead.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // GetBIOSC reports success through bRet; only on success is the
                                // returned string parsed below.
                                Vol_Get = Class_MSIBIOSDataService.GetBIOSC(ref get_element, "CPU Core Voltage ", "Overclocking", ref bRet, "false", "", 1);

                                if (bRet)
                                {
                                    try
                                    {
                                        int CPUvol = (int)Class_LogMessage.StringToInt(Vol_Get);
                                        // The BIOS value is scaled by 100 into table units, so
                                        // 1200 becomes 120000, which the table reads as 1.20 V.
                                        // Zero or a negative value falls back to getVCoreOffset(),
                                        // and so does any exception thrown while parsing.
                                        m_Vol1 = CPUvol > 0 ? CPUvol * 100 : getVCoreOffset();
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

                            //find first close voltage
                            pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // The OrderBy picked the Vol1 entry with the smallest
                            // GetVoltageDiscount to m_Vol1, earliest first on ties because OrderBy
                            // is stable. IndexOf then gave its position, and m_Vol1 is snapped to
                            // that entry so it matches a value setVol can write. An empty Vol1
                            // would make First() throw.
                            if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    RetVol = (float)m_Vol1;
                    break;

                // Vol2ToSMBVal holds codes 50 down to 1 and 128 to 218 but not 0, and setVol sends
                // 0x00 for the table code 0x80. A reading of 0 is therefore mapped back to 0x80,
                // which is position 50 with value 110000 (1.10 V).
                case ((SYSTEMINFOR)7):  //2.1.6 SA Voltage Support Vol2~Vol6
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        // Convert.ToByte throws rather than truncating when the value read does
                        // not fit in 0 to 255.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (bData == 0)
                            bData = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bData);
                        // A code that is not in the table leaves pos1 at -1 and m_Vol2 unchanged,
                        // so the previous cached value is returned.
                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    RetVol = (float)m_Vol2;
                    break;

                case ((SYSTEMINFOR)8):
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        // Here the folding runs the other way: a reading of 128 becomes 0, which
                        // Vol3ToSMBVal holds at position 35 (after codes 163 to 129) with value
                        // 95000. The list holds no 0x80, so setVol's 0x80 test passes these codes
                        // through unchanged.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    RetVol = (float)m_Vol3;
                    break;

                case ((SYSTEMINFOR)9):
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        // Same 128-to-0 folding; code 0 sits at position 40, after codes 168 to
                        // 129, and reads 100000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    RetVol = (float)m_Vol4;
                    break;

                case ((SYSTEMINFOR)10):
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        // Code 0 sits at position 60, after codes 188 to 129, and reads 120000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    RetVol = (float)m_Vol5;

                    break;

                case ((SYSTEMINFOR)11):
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        // Like type 7, a reading of 0 becomes 0x80, which is position 60 (after
                        // codes 60 to 1) with value 120000. setVol for type 11 and
                        // buildRefVolTable2 both start from the pos1 this case reports.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (bData == 0)
                            bData = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    RetVol = (float)m_Vol6;

                    break;

                case ((SYSTEMINFOR)13):  //2.1.7 DDR Reference Voltage 1 Support DDRRef~DDRRef2
                    if (bHWAction && SystemInfor(13, 0) != "")
                    {
                        // DDRRefToSMBVal lists codes 254 to 129 and then 0 to 127; a reading of
                        // 128 is folded to 0, which is position 126 with value 250000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    RetVol = (float)m_RefVol1;

                    break;
                case ((SYSTEMINFOR)14):  //2.1.7 DDR Reference Voltage 2  Support DDRRef~DDRRef2
                    if (bHWAction && SystemInfor(14, 0) != "")
                    {
                        // A reading of 0 becomes 0x80, the first code of the upper DDRRef2
                        // segment, whose value is wHi from buildRefVolTable2.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (bData == 0)
                            bData = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    RetVol = (float)m_RefVol2;

                    break;
                case ((SYSTEMINFOR)15):  //2.1.7 DDR Reference Voltage 3  Support DDRRef~DDRRef2
                    if (bHWAction && SystemInfor(15, 0) != "")
                    {
                        // Type 15 reads its own register pair but looks the code up in the DDRRef2
                        // lists it shares with type 14, so a position means the same code for both
                        // types.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bData == 0)
                            bData = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    RetVol = (float)m_RefVol3;

                    break;
                case ((SYSTEMINFOR)16):
                    if (bHWAction && SystemInfor(16, 0) != "")
                    {
                        // Same layout as Vol4: codes 168 to 129, then 0 to 100, with 128 folded to
                        // 0 (position 40, value 100000).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    RetVol = (float)m_RefVol4;
                    break;

                case ((SYSTEMINFOR)17):
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        // Mirrors the Vcore path with register index 1, INI key GPU, the GT
                        // voltage BIOS item and getGTOffset(), and snaps the result to the nearest
                        // DDRRef5 entry.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                Vol_Get = Class_MSIBIOSDataService.GetBIOSC(ref get_element, "CPU GT Voltage ", "Overclocking", ref bRet, "false", "", 1);

                                if (bRet)
                                {
                                    try
                                    {
                                        int GPUvol = (int)Class_LogMessage.StringToInt(Vol_Get);
                                        m_RefVol5 = GPUvol > 0 ? GPUvol * 100 : getGTOffset();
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

                            //find first close voltage
                            pos1 = vt.DDRRef5.IndexOf((long)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            // Snapping keeps m_RefVol5 equal to an entry that setVol can write
                            // back at pos1.
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    RetVol = (float)m_RefVol5;

                    break;

                case ((SYSTEMINFOR)18):
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        // Same 128-to-0 folding over the codes 168 to 129 and 0 to 100 layout;
                        // types 19 and 20 below follow the same pattern with their own lists.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    RetVol = (float)m_RefVol6;

                    break;

                case ((SYSTEMINFOR)19):
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    RetVol = (float)m_RefVol7;

                    break;

                case ((SYSTEMINFOR)20):
                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (bData == 128)
                            bData = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bData);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    RetVol = (float)m_RefVol8;

                    break;

                case ((SYSTEMINFOR)23):  //2.1.7 Voltage Offset    Support Vol1Offset~Vol6Offset
                    if (bHWAction && SystemInfor(23, 0) != "")
                    {
                        // getVolOffset's index does not follow the type order: 23 to 0, 24 to 2,
                        // 25 to 1, 26 to 3, 27 to 4 and 28 to 5. setVol uses the same mapping, so
                        // any change must be made in both places.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset must equal a multiple of 100 between 0 and 99000 exactly, or
                        // pos1 is -1.
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }
                    RetVol = (float)m_VolOffset1;

                    break;

                case ((SYSTEMINFOR)24):
                    if (bHWAction && SystemInfor(24, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }
                    RetVol = (float)m_VolOffset2;
                    break;

                case ((SYSTEMINFOR)25):
                    if (bHWAction && SystemInfor(25, 0) != "")
                    {
                        // Index 1 here, not 2, per the mapping noted for type 23.
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }
                    RetVol = (float)m_VolOffset3;

                    break;

                case ((SYSTEMINFOR)26):
                    if (bHWAction && SystemInfor(26, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }

                    RetVol = (float)m_VolOffset4;

                    break;

                case ((SYSTEMINFOR)27):
                    if (bHWAction && SystemInfor(27, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }

                    RetVol = (float)m_VolOffset5;

                    break;

                case ((SYSTEMINFOR)28):
                    if (bHWAction && SystemInfor(28, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }

                    RetVol = (float)m_VolOffset6;
                    break;

                case ((SYSTEMINFOR)38):  //2.2.1.1  Support Voltage Sensor 1~6 
                    if (bHWAction && SystemInfor(38, 0) != "")
                    {
                        // Read once with no retry. The result is multiplied by 100 and later
                        // divided by 100000, a net division by 1000, so a reading of 1200 returns
                        // 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    RetVol = (m_HWVol1 * 100);
                    break;

                case ((SYSTEMINFOR)39):
                    if (bHWAction && SystemInfor(39, 0) != "")
                    {
                        // Retries while the reading is zero or negative, up to seven reads: icount
                        // runs from 0 to 6, and the break fires after the read taken at 6. If
                        // every read fails, the last non-positive value is kept and returned.
                        int icount = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;  //in 990813 HW_monitor need multi 2
                            if (icount > 5)
                                break;
                            icount++;
                        } while (m_HWVol2 <= 0);

                    }
                    RetVol = (m_HWVol2 * 100);
                    break;

                case ((SYSTEMINFOR)40):
                    if (bHWAction && SystemInfor(40, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (icount > 5)
                                break;
                            icount++;
                        } while (m_HWVol3 <= 0);
                    }
                    RetVol = (m_HWVol3 * 100);
                    break;

                case ((SYSTEMINFOR)41):
                    if (bHWAction && SystemInfor(41, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (icount > 5)
                                break;
                            icount++;
                        } while (m_HWVol4 <= 0);
                    }
                    RetVol = (m_HWVol4 * 100);
                    break;

                case ((SYSTEMINFOR)42):
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2; //in 990813 HW_monitor need multi 2
                            if (icount > 5)
                                break;
                            icount++;
                        } while (m_HWVol5 <= 0);

                    }
                    RetVol = (m_HWVol5 * 100);

                    break;

                case ((SYSTEMINFOR)43):
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (icount > 5)
                                break;
                            icount++;
                        } while (m_HWVol6 <= 0);
                    }
                    RetVol = (m_HWVol6 * 100);

                    break;

                case ((SYSTEMINFOR)44):
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (icount > 5)
                                break;
                            icount++;
                        } while (m_HWVol7 <= 0);
                    }
                    RetVol = (m_HWVol7 * 100);

                    break;
            }

            #region "transfer from KHz/mV/'C to MHz/V/suffix"
            // Applies to every case, including the ring ratio position and the sensor readings;
            // for example, 120000 becomes 1.2.
            RetVol = RetVol / 100000;    //We take XX.XX 
            #endregion

            return RetVol;
        }

        //return combobox index pos
        public override double getVolDefault(int Vol)
        {
            // -1 is returned for any type without a case, and also when a lookup below finds
            // nothing.
            double bGetIndex = -1;

            switch ((SYSTEMINFOR)Vol)
            {
                // A default ratio of 0 or 83 maps straight to position 0. Otherwise the (int) cast
                // drops any fraction, so the search compares whole ratios.
                case ((SYSTEMINFOR)3):
                    float Ratio = 0.0f;
                    Ratio = getDefaultRingMutilper();

                    if ((int)Ratio == 0 || (int)Ratio == 83)
                        bGetIndex = 0;
                    else
                        bGetIndex = vt.RingRatio.IndexOf((float)(int)Ratio);
                    break;
                case ((SYSTEMINFOR)4):
                    int MaxRatio = 0, MinRatio = 0;  //No matter to define turbo;
                    // Only MaxRatio is used, so the default CPU ratio is the highest non-turbo
                    // multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxRatio, ref MinRatio);
                    bGetIndex = vt.Multiplier.IndexOf((float)MaxRatio);
                    break;
                // Gated on SystemInfor for type 1, not type 0. It reads the current value from a
                // fixed memory address, and a value missing from GPURatio gives -1.
                case ((SYSTEMINFOR)0):
                    if (SystemInfor(1, 0) != "")
                    {
                        int nGBClock = 0;
                        nGBClock = Class_PELRAVELCommService.readMemory(0xFED15998);
                        bGetIndex = Convert.ToDouble(vt.GPURatio.IndexOf(nGBClock));
                    }
                    break;
                case ((SYSTEMINFOR)6):
                    long iVall = 120000L;
                    // buildVolTable1 always puts -1 first, so for a table it built this test holds
                    // and the default is position 0, the -1 entry; 120000 is searched only in a
                    // table without that first entry. An empty Vol1 throws here.
                    if (vt.Vol1[0] < 0)
                        iVall = -1;
                    bGetIndex = vt.Vol1.IndexOf((long)iVall); //1.2000V
                    break;
                case ((SYSTEMINFOR)7):
                    // Defaults are chosen by chip code, not by voltage: 0x80 is position 50
                    // (110000) in Vol2.
                    bGetIndex = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case ((SYSTEMINFOR)8):
                    // Code 0 is position 35 (95000) in Vol3, and position 40 (100000) in Vol4
                    // below.
                    bGetIndex = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case ((SYSTEMINFOR)9):
                    bGetIndex = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case ((SYSTEMINFOR)10):
                    bGetIndex = vt.Vol5ToSMBVal.IndexOf(0x00); //1.200V   
                    break;
                case ((SYSTEMINFOR)11):
                    bGetIndex = vt.Vol6ToSMBVal.IndexOf(0x80); //1.200V
                    break;
                case ((SYSTEMINFOR)13):
                    // Code 0 is position 126, value 250000.
                    bGetIndex = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case ((SYSTEMINFOR)14):
                case ((SYSTEMINFOR)15):
                    // Both types share the DDRRef2 lists; 0x80 is the first entry of the upper
                    // segment, whose value is wHi.
                    bGetIndex = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case ((SYSTEMINFOR)16):
                    bGetIndex = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case ((SYSTEMINFOR)17):
                    long iIGPUCoreVoltage = 100000L;
                    // Same first-entry test as type 6, over DDRRef5.
                    if (vt.DDRRef5[0] < 0)
                        iIGPUCoreVoltage = -1;
                    bGetIndex = vt.DDRRef5.IndexOf(iIGPUCoreVoltage);
                    break;
                case ((SYSTEMINFOR)18):
                    bGetIndex = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case ((SYSTEMINFOR)19):
                    bGetIndex = vt.DDRRef7ToSMBVal.IndexOf(0x00); //1.0v
                    break;
                case ((SYSTEMINFOR)20):
                    bGetIndex = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;

                case ((SYSTEMINFOR)23):
                case ((SYSTEMINFOR)24):
                case ((SYSTEMINFOR)25):
                case ((SYSTEMINFOR)26):
                case ((SYSTEMINFOR)27):
                case ((SYSTEMINFOR)28):
                    // All six offset types take the position of 0 in VolOffset2, which is 0
                    // because each offset table starts at value 0.
                    bGetIndex = vt.VolOffset2.IndexOf((long)0);
                    break;
                default:
                    break;
            }
            return bGetIndex;
        }

        /// <summary>
        /// Reports whether the entry at pos is past a limit. FSB warns outside 97 to 103, with both
        /// bounds allowed; voltage and offset types warn at or above their upper limit. pos is not
        /// range-checked, so an index outside the list throws ArgumentOutOfRangeException, and
        /// types without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;

            switch ((SYSTEMINFOR)Vtype)
            {
                case ((SYSTEMINFOR)5):
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)6):
                    // Vol1 position 153 holds 136000 (60000 + 152 × 500, counted after the -1 at
                    // position 0), so it is the first position that warns.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)7):
                    // In Vol2, code 139 gives 121000 at position 61, the first entry that warns.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)8):
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)9):
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)10):
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)11):
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)13):
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)14):
                case ((SYSTEMINFOR)15):
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)16):
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)17):
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)18):
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)19):
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)20):
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)23):
                case ((SYSTEMINFOR)24):
                    // Types 23 and 24 both check VolOffset2, and 26 to 28 check VolOffset4. The
                    // offset tables are all i × 100, so the limits fall at positions 50, 100 and
                    // 200.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)25):
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case ((SYSTEMINFOR)26):
                case ((SYSTEMINFOR)27):
                case ((SYSTEMINFOR)28):
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Returns through the refs the lowest and highest positions inside the limits. Types
        /// without a case leave both refs untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch ((SYSTEMINFOR)Vtype)
            {
                case ((SYSTEMINFOR)5):
                    // IndexOf needs an exact float match in FSB; if a bound is missing, the start
                    // or end of the whole table is used instead.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case ((SYSTEMINFOR)6):
                    // For voltages, the upper position is the entry nearest the limit and the
                    // lower position is always 0; the 0 fallback only applies if IndexOf misses.
                    maxIndex = getNearestIndex(vt.Vol1, (long)VOLTAGE_THRESHOLD.Vol1_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)7):
                    maxIndex = getNearestIndex(vt.Vol2, (long)VOLTAGE_THRESHOLD.Vol2_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)8):
                    maxIndex = getNearestIndex(vt.Vol3, (long)VOLTAGE_THRESHOLD.Vol3_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)9):
                    maxIndex = getNearestIndex(vt.Vol4, (long)VOLTAGE_THRESHOLD.Vol4_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)10):
                    maxIndex = getNearestIndex(vt.Vol5, (long)VOLTAGE_THRESHOLD.Vol5_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)11):
                    maxIndex = getNearestIndex(vt.Vol6, (long)VOLTAGE_THRESHOLD.Vol6_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)13):
                    maxIndex = getNearestIndex(vt.DDRRef, (long)VOLTAGE_THRESHOLD.RefVol_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)14):
                case ((SYSTEMINFOR)15):
                    maxIndex = getNearestIndex(vt.DDRRef2, (long)VOLTAGE_THRESHOLD.RefVol2_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)16):
                    maxIndex = getNearestIndex(vt.DDRRef4, (long)VOLTAGE_THRESHOLD.RefVol4_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)17):
                    maxIndex = getNearestIndex(vt.DDRRef5, (long)VOLTAGE_THRESHOLD.RefVol5_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)18):
                    maxIndex = getNearestIndex(vt.DDRRef6, (long)VOLTAGE_THRESHOLD.RefVol6_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)19):
                    maxIndex = getNearestIndex(vt.DDRRef7, (long)VOLTAGE_THRESHOLD.RefVol7_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)20):
                    maxIndex = getNearestIndex(vt.DDRRef8, (long)VOLTAGE_THRESHOLD.RefVol8_Upper, 0);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)23):
                case ((SYSTEMINFOR)24):
                    // Offsets fall back to the last position instead of 0, and types 23 and 24
                    // take their limit from VolOffset1 (5000, position 50).
                    maxIndex = getNearestIndex(vt.VolOffset1, (long)VOLTAGE_THRESHOLD.VolOffset1_Upper, vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)25):
                    maxIndex = getNearestIndex(vt.VolOffset3, (long)VOLTAGE_THRESHOLD.VolOffset3_Upper, vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;
                case ((SYSTEMINFOR)26):
                case ((SYSTEMINFOR)27):
                case ((SYSTEMINFOR)28):
                    maxIndex = getNearestIndex(vt.VolOffset4, (long)VOLTAGE_THRESHOLD.VolOffset4_Upper, vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
            }
        }

        //index of the table entry closest to the threshold
        private int getNearestIndex(List<long> table, long threshold, int notFoundIndex)
        {
            // Ranks every entry by GetVoltageDiscount against threshold and takes the first;
            // OrderBy is stable, so the earliest entry wins a tie. The value goes through int and
            // back to long, which keeps it unchanged for these tables, whose values all lie below
            // 400000. An empty table makes First() throw InvalidOperationException instead of
            // returning notFoundIndex.
            int nearest = (int)table.OrderBy(p => GetVoltageDiscount(threshold, p)).First();
            int index = table.IndexOf((long)nearest);
            // Because the value came from the table itself, IndexOf finds it whenever the table is
            // not empty.
            return index > -1 ? index : notFoundIndex;
        }

        /// <summary>
        /// Writes the entry at table position pos for one type. Each write is gated on SystemInfor
        /// except the GPIO calls for types 13 to 15. pos indexes the lists directly, so a position
        /// outside the list throws before anything is written.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case ((SYSTEMINFOR)3): //Ring Ratio
                    if (SystemInfor(3, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case ((SYSTEMINFOR)6):  //2.1.4 CPU Vcore
                    if (SystemInfor(6, 0) != "")
                    {
                        if (bSupportISL)
                        {
                            // The isl95858 path writes the voltage value to register index 0 and
                            // sets no INI flag.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // The Vcore value is written as both core and ring voltage. CPU=on
                            // makes later getVol calls take getVCoreOffset() rather than the BIOS
                            // item.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;

                #region " 990305 Support SMBus"
                case ((SYSTEMINFOR)7):  //2.1.6 SA Voltage  Support Vol2~Vol6
                    if (SystemInfor(7, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, ((vt.Vol2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol2ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)8):
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, ((vt.Vol3ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol3ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)9):
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, ((vt.Vol4ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol4ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)10):
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, ((vt.Vol5ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol5ToSMBVal[pos])); //just 0x00~0x80 normal use
                    break;
                case ((SYSTEMINFOR)11):
                    if (SystemInfor(11, 0) != "")
                    {
                        // DRAM voltage moves from its current position to pos in steps of at most
                        // five positions. getVol with bHWAction true reads the current code to
                        // find the starting position.
                        int iCurrentVol = 0;
                        getVol(11, ref iCurrentVol, true);
                        // getVol gives -1 when the chip code is not in the table. pos is then
                        // written directly.
                        if (iCurrentVol < 0) iCurrentVol = pos;
                        if (pos >= iCurrentVol)
                        {
                            while (true)
                            {
                                // Example: going from position 60 to 72 writes positions 65, 70
                                // and 72. Each write still maps table code 0x80 to 0x00.
                                iCurrentVol = pos > (iCurrentVol + 5) ? (iCurrentVol + 5) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, ((vt.Vol6ToSMBVal[iCurrentVol] == 0x80) ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[iCurrentVol]));   //just 0x80~0xA8 normal use, write 0 for test
                                if (pos == iCurrentVol)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Going down from 72 to 60 writes 67, 62 and 60. Both loops stop
                                // once the position just written equals pos.
                                iCurrentVol = pos < (iCurrentVol - 5) ? (iCurrentVol - 5) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, ((vt.Vol6ToSMBVal[iCurrentVol] == 0x80) ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[iCurrentVol]));   //just 0x80~0xA8 normal use, write 0 for test
                                if (pos == iCurrentVol)
                                    break;
                            }
                        }
                    }
                    break;

                case ((SYSTEMINFOR)13): //Select GPIOB0 to 0
                    // The GPIO output is set before the SystemInfor check, so it happens even when
                    // that check skips the SMBus write; SystemInfor returns empty for types 13, 14
                    // and 15.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    if (SystemInfor(13, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, ((vt.DDRRefToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRefToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)14): //Select GPIOB0 to 0
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    if (SystemInfor(14, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, ((vt.DDRRef2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)15): //Select GPIOB0 to 0
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    if (SystemInfor(15, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, ((vt.DDRRef2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)16):
                    if (SystemInfor(16, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, ((vt.DDRRef4ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef4ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)17):
                    if (SystemInfor(17, 0) != "")
                    {
                        if (bSupportISL)
                        {
                            // Register index 1, the same index getVol reads for this type.
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            // GPU=on makes getVol for type 17 take getGTOffset() rather than the
                            // BIOS item.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case ((SYSTEMINFOR)18):
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, ((vt.DDRRef6ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef6ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)19):
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, ((vt.DDRRef7ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef7ToSMBVal[pos]));
                    break;
                case ((SYSTEMINFOR)20):
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, ((vt.DDRRef8ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef8ToSMBVal[pos]));
                    break;
                #endregion

                case ((SYSTEMINFOR)23):  //2.1.8 Voltage Offset  Suppurt Vol1Offset~Vol6Offset
                    if (SystemInfor(23, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case ((SYSTEMINFOR)24):
                    if (SystemInfor(24, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case ((SYSTEMINFOR)25):
                    if (SystemInfor(25, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case ((SYSTEMINFOR)26):
                    if (SystemInfor(26, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case ((SYSTEMINFOR)27):
                    if (SystemInfor(27, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case ((SYSTEMINFOR)28):
                    if (SystemInfor(28, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        #region "Table build"
        /// <summary>
        /// Builds the Vcore list: -1 first, then 60000 to 155000 in steps of 500 (0.60 V to 1.55
        /// V), 192 entries in all. The do-while stops only when tmp equals MaxVol exactly, so the
        /// range must be a whole number of steps.
        /// </summary>
        private void buildVolTable1()
        {
            long MinVol = 60000;
            long MaxVol = 155000;
            long tmp = 0;
            int i = 0;
            vt.Vol1.Add(-1);

            do
            {
                tmp = MinVol + (500 * i);
                vt.Vol1.Add(tmp);
                i++;
            }
            while (tmp != MaxVol);

        }

        /// <summary>
        /// Pairs each code with a voltage in two segments. Codes 50 down to 1 give 60000 + (50 − i)
        /// × 1000, that is 60000 to 109000; code 40, for example, gives (−10 × 49000) / −49 =
        /// 10000, so 70000. Codes 128 to 218 then give 110000 to 200000, for 141 entries in all.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 50; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs(((i - 50) * (49000)) / -49));
            }
            for (int i = 128; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(110000 + Math.Abs(((i - 128) * (90000)) / 90));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000: 141
        /// entries in steps of 1000.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs(((i - 163) * (34000)) / -34));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i * 105000) / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs(((i - 168) * (39000)) / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs(((i - 188) * (59000)) / -59));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i * 80000) / 80));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, and codes 0x80 to 168 give 120000 to 160000:
        /// 101 entries.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs(((i - 60) * (59000)) / -59));
            }

            for (int i = 0x80; i <= 168; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(((i - 0x80) * 40000) / 40));
            }
        }


        /// <summary>
        /// 991 entries with value i × 100 (0 to 99000), and each code equals its position. All six
        /// offset builders produce the same values in their own vt lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((long)i * 100);
            }

        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((long)i * 100);
            }

        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {

                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((long)i * 100);
            }

        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((long)i * 100);
            }

        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((long)i * 100);
            }

        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((long)i * 100);
            }

        }

        /// <summary>
        /// Fills the vt lists for one type. CPU-derived tables come from this.CPU and are filled
        /// only while empty. Voltage tables are built only when SystemInfor names the type, and
        /// none of them is cleared except by buildRefVolTable2, so a second call for a voltage type
        /// adds a second copy to its list.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case (SYSTEMINFOR)(0):  //with IGP, can set ratio
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (SYSTEMINFOR)(3):  //2.1.1 Ring Ratio
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (SYSTEMINFOR)(4): //2.1.2 CPU Ratio
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (SYSTEMINFOR)(5):  //2.1.3 FSB/Freq. Control
                    // FSB is built with no emptiness check, unlike the other CPU tables.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case ((SYSTEMINFOR)6):  //2.1.4 Vcore
                    // SystemInfor names Vcore and GT voltage only when sMB contains Z1, so their
                    // tables stay empty on other boards.
                    if (SystemInfor(6, 0) != "")
                        buildVolTable1();
                    break;

                case ((SYSTEMINFOR)7):  //2.1.6 SA Voltage  Support Vol2~Vol6
                    if (SystemInfor(7, 0) != "")
                        buildVolTable2();
                    break;

                case ((SYSTEMINFOR)8):
                    if (SystemInfor(8, 0) != "")
                        buildVolTable3();
                    break;

                case ((SYSTEMINFOR)9):
                    if (SystemInfor(9, 0) != "")
                        buildVolTable4();
                    break;

                case ((SYSTEMINFOR)10):
                    if (SystemInfor(10, 0) != "")
                        buildVolTable5();
                    break;

                case ((SYSTEMINFOR)11):
                    if (SystemInfor(11, 0) != "")
                        buildVolTable6();
                    break;

                case ((SYSTEMINFOR)13):  //2.1.7 DDR Reference Voltage 1  Support DDRRef~DDRRef2
                    // SystemInfor returns empty for types 9, 13 to 16, 18 and 23 to 28, so those
                    // tables stay empty and getVol and setVol skip those types.
                    if (SystemInfor(13, 0) != "")
                        buildRefVolTable();
                    break;

                case ((SYSTEMINFOR)14):  //2.1.7 DDR Reference Voltage 2  Support DDRRef~DDRRef3
                    if (SystemInfor(14, 0) != "")
                        buildRefVolTable2();
                    break;

                case ((SYSTEMINFOR)15):  //2.1.7 DDR Reference Voltage 3  Support DDRRef~DDRRef3
                    if (SystemInfor(15, 0) != "")
                        buildRefVolTable3();
                    break;

                case ((SYSTEMINFOR)16):
                    if (SystemInfor(16, 0) != "")
                        buildRefVolTable4();
                    break;

                case ((SYSTEMINFOR)17):
                    if (SystemInfor(17, 0) != "")
                        buildRefVolTable5();
                    break;

                case ((SYSTEMINFOR)18):
                    if (SystemInfor(18, 0) != "")
                        buildRefVolTable6();
                    break;

                case ((SYSTEMINFOR)19):
                    if (SystemInfor(19, 0) != "")
                        buildRefVolTable7();
                    break;

                case ((SYSTEMINFOR)20):
                    if (SystemInfor(20, 0) != "")
                        buildRefVolTable8();
                    break;

                case ((SYSTEMINFOR)23):  //2.1.8 Voltage Offset  Suppurt Vol1Offset~Vol6Offset
                    if (SystemInfor(23, 0) != "")
                        buildVolOffsetTable1();
                    break;

                case ((SYSTEMINFOR)24):
                    if (SystemInfor(24, 0) != "")
                        buildVolOffsetTable2();
                    break;

                case ((SYSTEMINFOR)25):
                    if (SystemInfor(25, 0) != "")
                        buildVolOffsetTable3();
                    break;

                case ((SYSTEMINFOR)26):
                    if (SystemInfor(26, 0) != "")
                        buildVolOffsetTable4();
                    break;

                case ((SYSTEMINFOR)27):
                    if (SystemInfor(27, 0) != "")
                        buildVolOffsetTable5();
                    break;

                case ((SYSTEMINFOR)28):
                    if (SystemInfor(28, 0) != "")
                        buildVolOffsetTable6();
                    break;

                case ((SYSTEMINFOR)29):  //2.1.5 Fan Control
                    // Fifty entries, from 100 rpm to 5000 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        String treadFan = String.Concat((i * 100), " rpm");
                        csFanThreshold.Add(treadFan);
                    }
                    break;

                case ((SYSTEMINFOR)52):  //2.2.2.2 Support Fan Mode Adjust
                case ((SYSTEMINFOR)53):
                    // Four fan percentages, highest first.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                case ((SYSTEMINFOR)1): //MS7676 Entire Memory Freq. Info. is undefined.
                    break;

                case ((SYSTEMINFOR)2): //MS7676 Entire IGP Ratio Info. is undefined.
                    break;


                case ((SYSTEMINFOR)12): //Ring Cache Voltage
                    break;

                case ((SYSTEMINFOR)21): //IGPU Voltage
                    break;

                case ((SYSTEMINFOR)22): //PCIE Voltage
                    break;

            }
        }


        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000:
        /// 254 entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * (125000)) / -125));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * (127000)) / 127));
            }
        }

        /// <summary>
        /// Builds a list centred on the current DRAM voltage, cleared first so that a rebuild
        /// replaces the old entries rather than adding to them.
        /// </summary>
        private void buildRefVolTable2()
        {
            //Hi / Lo
            //0.140 / 0.750
            int wHi = 0, wLo = 0, wSAR32 = 0;
            int Hi = 128, Lo = 1;
            // wHi is half the Vol6 value at the position getVol reports for type 11, or 60000 when
            // that position is -1; wLo sits 500 below it.
            getVol(11, ref wSAR32, true);  //get_VccSAPosition32Value
            wHi = (wSAR32 >= 0) ? (int)(vt.Vol6[wSAR32] / 2) : 60000;
            wLo = wHi - (250 * 2);

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With wHi 60000: wLo is 59500 and wHighLevel is (59500 − 12000) / 500 + 1 = 96, so
            // codes 96 down to 1 map to 12000 + (96 − i) × 500, that is 12000 to 59500. Codes
            // above 127 are clamped to 127, so a higher wHi repeats that code.
            int wHighLevel = (int)((wLo - 12000) / (500)) + 1;
            for (int i = wHighLevel; i >= Lo; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs(((i - wHighLevel) * (wLo - 12000)) / (Lo - wHighLevel)));   //  (750 - 0 / 1 - 0 * 500) + 0 
            }

            // Continuing the example, wLowLevel is (123500 − 60000) / 500 + 128 = 255, so codes
            // 128 to 255 map to 60000 to 123500 in steps of 500. Code 255 is clamped to 254, so
            // 254 appears twice.
            int wLowLevel = (int)((123500 - wHi) / (500)) + Hi;
            for (int i = Hi; i <= wLowLevel; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(wHi + Math.Abs(((i - Hi) * (123500 - wHi)) / (wLowLevel - Hi)));
            }
        }

        /// <summary>
        /// Codes 0x60 down to 0x01 give 12000 + (96 − i) × 500 (12000 to 59500), and codes 0x80 to
        /// 0xFF give 60000 to 123500: the layout buildRefVolTable2 produces when wHi is 60000.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 0x60) * (47500)) / -95));
            }
            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 0x80) * (63500)) / 127));
            }
        }

        /// <summary>
        /// Same code and voltage layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs(((i - 168) * (39000)) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }

        /// <summary>
        /// Same list as buildVolTable1: -1 first, then 60000 to 155000 in steps of 500, which
        /// getVolDefault and the snapping in getVol rely on.
        /// </summary>
        private void buildRefVolTable5()
        {
            long MinVol = 60000;
            long MaxVol = 155000;
            long tmp = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                tmp = MinVol + (500 * i);
                vt.DDRRef5.Add(tmp);
                i++;
            }
            while (tmp != MaxVol);
        }

        /// <summary>
        /// Same layout as buildVolTable4, and so are buildRefVolTable7 and buildRefVolTable8 below.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs(((i - 168) * (39000)) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }

        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs(((i - 168) * (39000)) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }

        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs(((i - 168) * (39000)) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }

        #endregion "Table build"


        /// <summary>
        /// Returns a label or flag for each type; an empty string means the type is off, and
        /// getVol, setVol and buildTable test for that before reading, writing or building
        /// anything. Types without a case also return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string Vol_Infor = "";
            byte bData;
            switch ((SYSTEMINFOR)info)
            {
                case (SYSTEMINFOR)71:
                    Vol_Infor = "Intel";
                    break;

                case (SYSTEMINFOR)72:
                    Vol_Infor = this.sMB;
                    break;

                case (SYSTEMINFOR)73:
                    Vol_Infor = "Intel";
                    break;

                case (SYSTEMINFOR)74:
                    Vol_Infor = this.sMB;
                    break;

                case (SYSTEMINFOR)75:
                    Vol_Infor = "Nuvoton";
                    break;

                case (SYSTEMINFOR)76:
                    Vol_Infor = "NCT6793D";
                    break;

                case ((SYSTEMINFOR)3):  //2.1.1 Ring Ratio
                    // Ring ratio is offered only when the CPU mailbox is not locked and the last
                    // Multiplier entry is 83; an empty Multiplier list makes the index −1 and
                    // throws.
                    Vol_Infor = this.CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals((float)83) ? "Ring Ratio" : "";
                    break;

                case ((SYSTEMINFOR)4):  //2.1.1 CPU Ratio
                    Vol_Infor = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;

                case ((SYSTEMINFOR)1):
                    Vol_Infor = "1";  //support new interface
                    break;

                case ((SYSTEMINFOR)2):
                    Vol_Infor = "1";  //support new interface
                    break;

                case ((SYSTEMINFOR)5):  //2.1.3 BCLK
                    // BCLK, Vcore (6), GT voltage (17) and Smart Fan III (60) are offered only
                    // when sMB contains Z1.
                    Vol_Infor = (this.sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;

                case ((SYSTEMINFOR)32): //CPU Cache Ratio
                    Vol_Infor = "1";
                    break;

                case ((SYSTEMINFOR)35): //CPU Cache Ratio
                    Vol_Infor = "1";
                    break;

                case ((SYSTEMINFOR)6):  //2.1.4 CPU Vcore
                    Vol_Infor = (this.sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;

                case ((SYSTEMINFOR)7):
                    Vol_Infor = "SA voltage";
                    break;

                case ((SYSTEMINFOR)8):
                    Vol_Infor = "IO voltage";
                    break;

                case ((SYSTEMINFOR)9):
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)10):
                    Vol_Infor = "PLL OC voltage";
                    break;

                case ((SYSTEMINFOR)11):
                    Vol_Infor = "DRAM voltage";
                    break;

                case ((SYSTEMINFOR)12):
                    Vol_Infor = "DDR VREF";
                    break;

                case ((SYSTEMINFOR)13):
                    Vol_Infor = "";  //2.1.7 DDR Reference Voltage
                    break;

                case ((SYSTEMINFOR)14):
                    Vol_Infor = "";  //2.1.7 DDR Reference Voltage
                    break;

                case ((SYSTEMINFOR)15):
                    Vol_Infor = ""; ;  //2.1.7 DDR Reference Voltage
                    break;

                case ((SYSTEMINFOR)16):
                    Vol_Infor = "";  //2.1.7 DDR Reference Voltage
                    break;

                case ((SYSTEMINFOR)17):
                    Vol_Infor = (this.sMB.Contains("Z1")) ? "GT voltage" : "";   //2.1.7 IGPU Voltage
                    break;

                case ((SYSTEMINFOR)18):
                    Vol_Infor = "";  //2.1.7 DDR Reference Voltage
                    break;

                case ((SYSTEMINFOR)19):
                    Vol_Infor = "PCH voltage";
                    break;

                case ((SYSTEMINFOR)20):
                    Vol_Infor = "ST PLL Voltage";  //2.1.7 ST PLL voltage
                    break;

                case ((SYSTEMINFOR)23):
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)24):
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)25):
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)26):
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)27):
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)28):
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)38): //2.2.1.1 Voltage Sensor HW 1
                    Vol_Infor = "GT voltage";
                    break;

                case ((SYSTEMINFOR)39): //2.2.1.1 HW 2
                    Vol_Infor = "DRAM voltage";
                    break;

                case ((SYSTEMINFOR)40):
                    Vol_Infor = "CPU IO voltage";  //2.2.1.1 HW 3
                    break;

                case ((SYSTEMINFOR)41):
                    Vol_Infor = "CPU SA voltage";  //2.2.1.1 HW 4
                    break;

                case ((SYSTEMINFOR)42):
                    Vol_Infor = "";  //2.2.1.1 HW 5
                    break;

                case ((SYSTEMINFOR)43):
                    Vol_Infor = "";  //2.2.1.1 HW 6
                    break;

                case ((SYSTEMINFOR)44):
                    Vol_Infor = "";  //2.2.1.1 HW 7
                    break;

                case ((SYSTEMINFOR)29):
                    Vol_Infor = "";  //2.2.4.1 System(Temperature Sensor 2) Temperature DIM1/2
                    break;

                case ((SYSTEMINFOR)52): //2.1.5 Fan 52: CPU Fan 
                    Vol_Infor = "CPU fan 1";
                    break;

                case ((SYSTEMINFOR)53): //53: CPU Fan 2
                    Vol_Infor = "CPU fan 2";
                    break;

                case ((SYSTEMINFOR)54): //54: System Fan 1
                    Vol_Infor = "SYS fan 1";
                    break;

                case ((SYSTEMINFOR)55): //55: System Fan 2
                    Vol_Infor = "SYS fan 2";
                    break;

                case ((SYSTEMINFOR)56): //56: System Fan 3
                    Vol_Infor = "SYS fan 3";
                    break;

                case ((SYSTEMINFOR)57): //57: CPU Fan HW monitor 1
                    Vol_Infor = "";
                    break;

                case ((SYSTEMINFOR)59): //59: SMART FAN MODE
                    Vol_Infor = "1";
                    break;

                case ((SYSTEMINFOR)60): //60: Support Smart Fan III
                    Vol_Infor = (this.sMB.Contains("Z1")) ? "1" : "";
                    break;

                case ((SYSTEMINFOR)61): //61: Support Smart Fan V
                    Vol_Infor = "1";
                    break;

                case ((SYSTEMINFOR)63): //63: Thermal Toggle Button
                    Vol_Infor = "CPU";
                    break;

                case ((SYSTEMINFOR)64): //64: Thermal Toggle Button
                    Vol_Infor = "System";
                    break;

                case ((SYSTEMINFOR)65):
                    Vol_Infor = "";  //2.2.4.2 System Fan HW monitor 2
                    break;

                case ((SYSTEMINFOR)68): //Offset 0x2000
                    Vol_Infor = "Intel";
                    break;

                case ((SYSTEMINFOR)70): //Offset 0x3000
                    Vol_Infor = "Realtek";
                    break;

                case ((SYSTEMINFOR)81): //Offset 0x5000
                    bData = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Shifting right by 7 leaves bit 7 alone, so any byte of 0x80 or more gives 1.
                    // Convert.ToByte throws rather than truncating if the value does not fit in a
                    // byte.
                    Vol_Infor = (bData >> 7) == 1 ? "1" : "";
                    break;

                case ((SYSTEMINFOR)80): //Offset 0x5000
                    bData = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 first leaves only bit 6, so the shift yields 1 exactly
                    // when that bit is set; for example, 0x4C gives 1 and 0x0C gives an empty
                    // string.
                    bData &= 0x40;
                    Vol_Infor = (bData >> 6) == 1 ? "1" : "";
                    break;

            }

            return Vol_Infor;
        }
    }
}
